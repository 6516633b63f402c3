/*
 * Handles one player's bomb, gun and sword from a child of that player: it follows the parent,
 * moves its hitbox with facing, and spawns bombs and bullets on frame-counted cooldowns unless the
 * player is on the cannon. The sword works through this object's tag, since player damages anyone
 * touching a collider tagged attack and Flag resets it to passive on pickup. Player2 reads axis
 * names with _P2 appended.
 */
using UnityEngine;

public class attack : MonoBehaviour {
    private int cooldownBomb;
	private int cooldownSword;
	private int cooldownGun;
	public GameObject bomb;
	public GameObject bullet;
	private BoxCollider2D col;
	private player myParent;
	private Animator anim;
    private string shootkey = "Fire1";
    private string usekey = "Fire2";
    private string bombkey = "Fire3";
    private string swordKey = "Fire2";
    private string playerkey = "";
    void Start () {
		cooldownSword = 0;
		cooldownBomb = 0;
		cooldownGun = 0;
		col = GetComponent<BoxCollider2D> ();
		myParent = transform.parent.GetComponent<player> ();
		if (myParent.tag == "Player2") {
			playerkey = "_P2";
		}
		anim = GetComponentInParent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Pins this object at a fixed offset from the parent every frame, whichever way it faces.
		transform.position = transform.parent.transform.position + new Vector3 (-0.4f, 0.3f, 0);

		cooldownBomb--;
		cooldownSword--;
		cooldownGun--;
       
            // Only the hitbox's x offset changes with facing: 1.2 facing left, 3.5 facing right.
            if (myParent.faceingLeft) {
                col.offset = new Vector2(1.2f, col.offset.y);

            } else {
                col.offset = new Vector2(3.5f, col.offset.y);

            }
		// When nobody is on the cannon activeController is null, which never equals this player,
		// so attacks stay enabled.
		if (CannonAim.activeController != myParent.gameObject) {
			if (Input.GetAxis (bombkey + playerkey) == 1 && cooldownBomb < 0) {
				// Cooldowns drop by one per frame, so 30 leaves 31 frames between throws, and
				// their length in seconds follows the frame rate.
				cooldownBomb = 30;

				if (myParent.faceingLeft) {
					GameObject bomba = Instantiate (bomb, transform.parent.transform.position + new Vector3 (-1, 0, 0), Quaternion.identity);
					bomba.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (-10, 0, 0));
					// Keeps the thrower's box collider from colliding with its own bomb's circle
					// collider.
					Physics2D.IgnoreCollision (myParent.GetComponent<BoxCollider2D> (), bomba.GetComponent<CircleCollider2D> ());
				} else {
					GameObject bomba = Instantiate (bomb, transform.parent.transform.position + new Vector3 (1, 0, 0), Quaternion.identity);
					bomba.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (10, 0, 0));
					Physics2D.IgnoreCollision (myParent.GetComponent<BoxCollider2D> (), bomba.GetComponent<CircleCollider2D> ());
				}
			}

			if (Input.GetAxis (shootkey + playerkey) == 1 && cooldownGun < 0) {
				cooldownGun = 30;

				if (myParent.faceingLeft) {
					GameObject bull = Instantiate (bullet, myParent.transform.position - new Vector3 (1, 0, 0), Quaternion.identity);
					bull.GetComponent<Rigidbody2D> ().velocity = new Vector3 (-10, 0, 0);
					// Bullets travel at 10 units per second and are removed after two seconds if
					// nothing destroyed them first.
					Destroy (bull, 2);
				} else {
					GameObject bull = Instantiate (bullet, myParent.transform.position + new Vector3 (1, 0, 0), Quaternion.identity);
					bull.GetComponent<Rigidbody2D> ().velocity = new Vector3 (10, 0, 0);
					Destroy (bull, 2);
				}
			} 
		}
	}

	/// <summary>
	/// Runs for each overlap every physics step: a sword press off cooldown tags this attack for
	/// one step, otherwise it goes back to passive. The sword shares the Fire2 axis with flag
	/// pickup and cannon use, and a flag carrier's tag is left unchanged.
	/// </summary>
	void OnTriggerStay2D(Collider2D col) {
		if (!myParent.hasFlag) {
			if (Input.GetAxis (swordKey + playerkey) == 1 && cooldownSword < 0) {
				cooldownSword = 20;
				transform.gameObject.tag = "attack";
				anim.SetTrigger ("SwordAttack");
			} else {
				transform.gameObject.tag = "passive";
			}
		}

	}
}
