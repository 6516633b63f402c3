/*
 * Sets the parent player's grounded flag while this trigger overlaps an object tagged ground and
 * clears it on exit; player reads it before jumping.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour {
    private player player;
	void Start () {
		this.player = gameObject.GetComponentInParent <player>();
	}
	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag == "ground") {
			this.player.grounded = true;
		}
	}
	void OnTriggerStay2D (Collider2D col) {
		if (col.gameObject.tag == "ground")
			this.player.grounded = true;
	}
	void OnTriggerExit2D (Collider2D col) {
		if (col.gameObject.tag == "ground")
			this.player.grounded = false;
	}

}
