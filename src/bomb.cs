/*
 * Spawns an explosion where the bomb is two seconds after it appears, then removes the bomb.
 */
using UnityEngine;

public class bomb : MonoBehaviour {
    private Rigidbody2D rb;
    public GameObject explosion;
    private float timer;
    void Start () {
		rb = GetComponent<Rigidbody2D> ();
		timer = Time.time;
    }
    void Update () {
		if ((Time.time - timer) > 2) {
			Instantiate (explosion, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
	}
}
