/*
 * Moves this object straight toward target at speed units per second, never overshooting.
 */
using UnityEngine;

public class Bird : MonoBehaviour {

	public Transform target;
	public float speed;

	void Update () {
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, target.position, step);
	}
}
