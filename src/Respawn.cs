/*
 * Publishes this object's current position every frame in the static respawnPos.
 */
using UnityEngine;

public class Respawn : MonoBehaviour {
    public static Vector2 respawnPos;
    void Update () {
		respawnPos = transform.position;
	}
}
