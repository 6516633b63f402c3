/*
 * Grows the explosion by three scale units and spins it 140 degrees per second, then destroys it
 * after 0.2 seconds.
 */
using UnityEngine;

public class explosion : MonoBehaviour {
    public float time;
    void Start () {
		time = Time.time;
	}

	void Update () {
        transform.localScale += Time.deltaTime * new Vector3 (3, 3, 3);
        transform.Rotate (Time.deltaTime * new Vector3 (0, 0, 140));
		if (Time.time - time > 0.2) {
			Destroy (gameObject);
		}
	}
}
