/*
 * Runs one player's movement, lives, flag scoring, cannon seat and damage. Update ticks
 * frame-counted cooldowns, parks a dead player off-screen, adds a point per second while the flag
 * is held, and makes the body kinematic while this player controls the cannon. Falling below y =
 * -10 or reaching zero health costs a life and respawns at a random object tagged Respawn, sending
 * the flag back. OnTriggerStay2D takes health for cannonballs, explosions, sword hits and bullets.
 * Player2 reads axis names with _P2 appended.
 */
using System;
using UnityEngine;

public class player : MonoBehaviour {

	private int cooldownExplosion;
	private int cooldownSword;
	private int cooldownBullet;
	public int health;
	public int lives;
	public bool dead;
	private Animator anim;
	private SpriteRenderer spr;
	public bool faceingLeft;
	public TextMesh scoreText;
	public bool hasFlag;
	public int time;
	private float timerStart;
	/// <summary>
	/// Static, so both players and CannonAreaCheck share one 30-frame lock for getting on and off
	/// the cannon.
	/// </summary>
	public static int countdown;
	public float speed;
	public float maxSpeed;
	public float jumpForce;
	private Rigidbody2D rb;
	public bool grounded;
	private Collider2D col;
	private GameObject[] respawns;
    private string shootkey = "Fire1";
    private string usekey = "Fire2";
    private string bombkey = "Fire3";
    private string playerkey = "";

    void Start () {
		cooldownExplosion = 0;
		cooldownSword = 0;
		cooldownBullet = 0;
		dead = false;
		anim = GetComponent<Animator> ();
		spr = GetComponent<SpriteRenderer> ();
		// The score label is looked up on this object or its parents.
		scoreText = GetComponentInParent<TextMesh> ();
		hasFlag = false;
		time = 0;
		countdown = 0;
		rb = GetComponent<Rigidbody2D> ();
		col = GetComponent<BoxCollider2D> ();

		if (this.tag == "Player2") {
			playerkey = "_P2";
		}

		// Respawn points are collected once at start; objects tagged later are never used.
		respawns = GameObject.FindGameObjectsWithTag("Respawn");
	}

	void Update () {
				
		cooldownExplosion--;
		cooldownSword--;
		cooldownBullet--;

		if (dead) {
			// A dead player is held at (-10, -10) and skips the rest of Update.
			transform.position = new Vector3 (-10, -10);
		} else {
			anim.SetBool ("faceingLeft", faceingLeft);

			if (faceingLeft) {
				// flipX is set when facing right, so the unflipped art faces left.
				spr.flipX = false;
			} else {
				spr.flipX = true;
			}

			anim.SetBool ("Walk", false);

			countdown--;





			// Carrying is read from the child count: exactly three children counts as holding the
			// flag, so adding other children changes this.
			if (transform.childCount == 3) {
                hasFlag = true;            		
			} else {
                hasFlag = false;
            }

            if (hasFlag) {
                // timerStart advances by whole seconds instead of resetting, e.g. after 2.5 s of
                // holding two points are scored and the half second carries over.
                if (Time.time - timerStart >= 1) {
                    timerStart++;
                    if (transform.tag == "Player1") {
                        pointHolder.p1Flag++;
                        scoreText.text = "" + pointHolder.p1Flag;
                    }
                    if (transform.tag == "Player2") {
                        pointHolder.p2Flag++;
                        scoreText.text = "" + pointHolder.p2Flag;
                    }
                    if (transform.tag == "Player3") {
                        pointHolder.p3Flag++;
                        scoreText.text = "P3: " + pointHolder.p3Flag;
                    }
                    if (transform.tag == "Player4") {
                        pointHolder.p4Flag++;
                        scoreText.text = "P4: " + pointHolder.p4Flag;
                    }
                }
            } else {
                timerStart = Time.time;
            }

			// While seated the body is kinematic and the collider a trigger; z is pushed to 0.4
			// here and set back to 0.1 on leaving.
			if (CannonAim.activeController == gameObject) {
				rb.isKinematic = true;
				col.isTrigger = true;
				
				transform.position = new Vector3(transform.position.x, transform.position.y, 0.4f);
				
				// Leaving checks the same shared countdown as boarding, so the press that boarded
				// can't release straight away.
				if (Input.GetAxis (usekey + playerkey) == 1 && countdown < 0) {
					countdown = 30;
					CannonAim.active = false;
					CannonAim.activeController = null;
					transform.position = new Vector3 (transform.position.x, transform.position.y, 0.1f);
				}
				
			} else {
				col.isTrigger = false;
				rb.isKinematic = false;
			}

			// Falling and losing all health share the same respawn steps, but only the health path
			// restores health to 5.
			if (transform.position.y < -10) {
				lives--;
                var rand = UnityEngine.Random.Range(0, respawns.Length);
                transform.position = respawns[rand].transform.position;
                rb.velocity = new Vector2(0, 0);
				// At zero lives dead is set, and from the next frame Update parks the player.
				if (lives <= 0) 
					dead = true;
				if (hasFlag) {
                    // The flag goes back to Flag.initialParent at the origin, so the child count
                    // falls and hasFlag stays false on later frames.
                    transform.FindChild("flag").parent = GameObject.FindGameObjectWithTag("flag").GetComponent<Flag>().initialParent;
                    GameObject.FindGameObjectWithTag("flag").transform.position = new Vector3(0, 0, 0);
                    hasFlag = false;
				}
			}

			if (health <= 0) {
                lives--;
                var rand = UnityEngine.Random.Range(0, respawns.Length);
                transform.position = respawns[rand].transform.position;
                rb.velocity = new Vector2(0, 0);
                health = 5;
                if (lives <= 0)
                    dead = true;
                if (hasFlag) {
                    transform.FindChild("flag").parent = GameObject.FindGameObjectWithTag("flag").GetComponent<Flag>().initialParent;
                    GameObject.FindGameObjectWithTag("flag").transform.position = new Vector3(0, 0, 0);
                    hasFlag = false;
                }
			}

			if (CannonAim.activeController != gameObject) {

				// Pressing shoot while carrying drops the flag back at the origin, the same way a
				// lost life does.
				if (Input.GetAxis (shootkey + playerkey) == 1 ) {
					if (hasFlag) {
                        transform.FindChild("flag").parent = GameObject.FindGameObjectWithTag("flag").GetComponent<Flag>().initialParent;
                        GameObject.FindGameObjectWithTag("flag").transform.position = new Vector3(0, 0, 0);
                        hasFlag = false;
					}
				}
				if (Input.GetAxis ("Jump" + playerkey) == 1 && grounded == true) {
					// Force is scaled by deltaTime and added every frame the button is held while
					// grounded.
					rb.AddForce (Time.deltaTime * new Vector2 (0, jumpForce));
					anim.SetTrigger ("Jump");
				}
								
				if (Input.GetAxis ("Horizontal" + playerkey) == -1) {
					faceingLeft = true;
					rb.AddForce (-Time.deltaTime * new Vector2 (speed, 0));
					anim.SetBool ("Walk", true);
				}
				else if (Input.GetAxis ("Horizontal" + playerkey) == 1) {
					faceingLeft = false;
					rb.AddForce (Time.deltaTime * new Vector2 (speed, 0));
					anim.SetBool ("Walk", true);
				}
				else {
					anim.SetBool ("Walk", false);
				}

				
				// Horizontal speed is clamped to ±maxSpeed after the forces are added; vertical
				// speed is untouched.
				if (rb.velocity.x < -maxSpeed) {
					rb.velocity = new Vector2 (-maxSpeed, rb.velocity.y);
				}
				
				if (rb.velocity.x > maxSpeed) {
					rb.velocity = new Vector2 (maxSpeed, rb.velocity.y);
				}
				
			}
		}
	}

	/// <summary>
	/// Runs each physics step for every overlapping trigger, so each hazard has its own frame
	/// cooldown against repeat hits.
	/// </summary>
	void OnTriggerStay2D(Collider2D col) {
		// A cannonball takes all health at once unless this player is the one on the cannon.
		if (col.gameObject.tag == "CannonBall" && CannonAim.activeController != gameObject) {
			health = 0;
			Destroy (col.gameObject);
		}
        // Explosions cost 2 health clamped at 0, e.g. 1 becomes 0, and Update then takes a life.
        if (col.gameObject.tag == "explosion"  && cooldownExplosion < 0) {
			cooldownExplosion = 30;
			health -=2; 
            if (health < 0) {
                health = 0;
            }
            Destroy(col.gameObject);
        }

        // A sword hit counts only when the striking player is not carrying the flag, with a
        // 10-frame cooldown.
        if (col.gameObject.tag == "attack" && col.GetComponentInParent<player>().hasFlag == false && cooldownSword < 0) {
           cooldownSword = 10;
            health-- ;
        }

        // Bullets cost one health and are destroyed; during the 30-frame cooldown a touching
        // bullet is left alone.
        if (col.gameObject.tag == "bullet" && cooldownBullet < 0) {
            cooldownBullet = 30;
            health--;
            Destroy(col.gameObject);
        }
    }
}
