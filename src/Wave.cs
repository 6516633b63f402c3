/*
 * Bobs a wave between its spawn height and that plus Water.waveHeight, moving Water.speed per
 * frame, starting lower by offset steps so waves stay out of phase.
 */
using UnityEngine;

public class Wave : MonoBehaviour {
    private bool up;
    private Vector2 initPos;
    public float offset;
    void Start () {
        // Sets a target of 30 frames per second, which sets the bob speed because movement is per
        // frame.
        Application.targetFrameRate = 30;
        up = true;
		initPos = transform.position;
		transform.position += new Vector3(0, (Water.waveHeight - (offset*Water.offsetHeight)), 0);
    }
    void Update () {
		if (up)
			transform.position += new Vector3(0, Water.speed, 0);
		else
			transform.position -= new Vector3(0, Water.speed, 0);
		if (transform.position.y >= initPos.y + Water.waveHeight)
			up = false;
		if (transform.position.y < initPos.y)
			up = true;
	}
}
