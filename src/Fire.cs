/*
 * Launches a cannonball using the cannon's shared angle, then shrinks it after five seconds and
 * destroys it by six.
 */
using UnityEngine;

public class Fire : MonoBehaviour {
    public float angle;
    public Vector2 velocity;
    public float power;
    private Rigidbody2D rb;

    private float startTime;

    void Start () {
        startTime = Time.time;
        rb = GetComponent<Rigidbody2D>();
		bool negative = false;
		angle = CannonAim.angle;
		// Angles over 90 aim left, for example 135 becomes 45, giving x = y = 0.5 × power; y is
		// negated and the axes are swapped, leaving x = -0.5 × power and y = 0.5 × power.
		if (angle > 90) {
			angle -= 90;
			negative = true;
		}
        velocity.y = angle / 90 * power;
        velocity.x = power - velocity.y;
		if (negative) {
			velocity.y *= -1;
			float temp = velocity.x;
			velocity.x = velocity.y;
			velocity.y = temp;
		}
        rb.AddForce(velocity * 10);
	}
	
	void Update () {
		if (Time.time-startTime > 5) {
			transform.localScale -= new Vector3(0.1f, 0.1f, 0);
		}
        if (Time.time-startTime > 6 || transform.localScale.x <= 0) {
            Destroy(gameObject);
        }
	}

}
