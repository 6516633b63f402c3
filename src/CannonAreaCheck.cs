/*
 * Gives the idle cannon to a player who presses use inside this trigger, using player's static
 * countdown as a 30-frame lock.
 */
using UnityEngine;

public class CannonAreaCheck : MonoBehaviour {

    void OnTriggerStay2D (Collider2D col) {
		if (col.gameObject.tag == "Player1" && Input.GetAxis ("Fire2") == 1
			|| col.gameObject.tag == "Player2" && Input.GetAxis ("Fire2_P2") == 1) {
			if (!CannonAim.active && player.countdown < 0) {
				player.countdown = 30;
				CannonAim.active = true;
				CannonAim.activeController = col.gameObject;
			}
		}
	}
}
