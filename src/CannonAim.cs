/*
 * While active, rotates the cannon with the controlling player's horizontal axis, clamps it to
 * 0–180 degrees, and fires cannonballs on a 30-frame cooldown. The static flag, controller and
 * firing angle are shared: CannonAreaCheck sets the controller, player clears it, and Fire reads
 * angle to aim each new ball.
 */
using UnityEngine;

public class CannonAim : MonoBehaviour {

	private int countdown;
	public static bool active;
	public static GameObject activeController;
	public GameObject cannonball;
	public static float angle;


		
	void Start () {
		active = false;
		countdown = 0;
	}
	
	void Update () {
		countdown--;
		if (active) {
			string suffix = activeController.tag == "Player1" ? "" : "_P2";
			if (Input.GetAxis ("Horizontal" + suffix) == -1) {
				transform.Rotate (Time.deltaTime * new Vector3 (0, 0, 100));
			}
			if (Input.GetAxis ("Horizontal" + suffix) == 1) {
				transform.Rotate (Time.deltaTime * new Vector3 (0, 0, -100));
			}
			// Turning left past 180 snaps back to 180, and turning right past 0 wraps to near 360,
			// which the next check snaps to 0.
			if (transform.eulerAngles.z > 180 && transform.eulerAngles.z < 275) {
				transform.eulerAngles = new Vector3 (0, 0, 180);
			}
			if (transform.eulerAngles.z > 275) {
				transform.eulerAngles = new Vector3 (0, 0, 0);
			}

			if (Input.GetAxis ("Fire1" + suffix) == 1 && countdown < 0) {
				countdown = 30;
				Instantiate (cannonball, new Vector3(transform.position.x, transform.position.y, 0.4f), Quaternion.identity);
				angle = transform.eulerAngles.z;
			}
		}
	}
}
