using UnityEngine;

public class Boat : MonoBehaviour {

	private Quaternion initialRot;
	private Vector3 initialLoc;
	// Use this for initialization
	void Start () {
		initialRot = transform.rotation;
		initialLoc = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Tilt swings between -5 and 5 degrees with a period of about 12.6 seconds.
		float theta = Mathf.Sin (Time.timeSinceLevelLoad / 2) * 5;
		// Rotation and position reset to the start each frame so the sway never accumulates drift.
		transform.rotation = initialRot;
		transform.Rotate (Vector3.forward, theta);
		transform.position = initialLoc;
		// Bob height follows tilt: at theta 5 the boat sits 0.5 units above its start.
		transform.Translate (Vector3.up * (theta / 10));
	}
}
