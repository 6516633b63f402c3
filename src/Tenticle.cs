/*
 * Drives a tentacle that follows the mouse x at y = -10 and sometimes lunges at a random point,
 * moving the target marker there. A lunge shifts it two units sideways, rises at ten units per
 * second to three above the marker, capped at y = -1, then sinks back to -10 and resumes following
 * the mouse. The Animator's lunge flag mirrors this state each frame.
 */
using System;
using UnityEngine;

public class Tenticle : MonoBehaviour {
    public static bool targeted;
    public GameObject target;
    private Animator anim;
    public Vector2 pos;
    private bool lunge;
    private bool up;
    private float targetY;
    private float targetX;
    private bool left;
    private bool moved;
    void Start () {
        targeted = false;
        moved = false;
        anim = GetComponent<Animator>();
        up = true;
        lunge = false;
    }

    void Update () {
        anim.SetBool("lunge", lunge);

		if (transform.position.y <= -10) {
			lunge = false;
			transform.eulerAngles = new Vector3(0, 0, 0);
		}
        // Integer Random.Range(1, 100) returns 1 to 99, so a lunge starts with chance 1 in 99 on
        // each idle frame.
        if (UnityEngine.Random.Range(1, 100) <= 1 && !lunge) {
            targeted = true;

            if (targeted) {
                // Integer ranges exclude the maximum, so the marker lands within x -8..7 and y
                // -5..4.
                targetY = UnityEngine.Random.Range(-5, 5);
                targetX = UnityEngine.Random.Range(-8, 8);

                target.transform.position = new Vector2(targetX, targetY);

                // The rise stops three units above the marker, e.g. marker y = -4 gives a peak of
                // -1; higher peaks are cut off by the cap below.
                targetY += 3;

                // Targets left of x = 0 use the unmirrored sprite and shift left; the rest are
                // mirrored and shift right.
                if (targetX < 0) {
                    left = true;
                } else {
                    left = false;
                }

                lunge = true;
                transform.eulerAngles = new Vector3(0, 0, 0);
                up = true;
            }

            targeted = false;
        }

        if (lunge) {
            if (left) {
				this.transform.localScale = new Vector3 (1, 1,
					1);
                // moved limits the sideways shift to once per lunge and is reset when the sink
                // reaches -10.
                if (!moved) {
                    moved = true;
                    transform.position += new Vector3(-2, 0, 0);
                }
            } else {
				this.transform.localScale = new Vector3 (-1, 1,
					1);
                if (!moved) {
                    moved = true;
                    transform.position += new Vector3(2, 0, 0);
                }
            }
            if (up) {
                transform.position += new Vector3(0, 10, 0) * Time.deltaTime;
                if (transform.position.y >= targetY) {
                    up = false;
                }
            } else {
                transform.position -=  new Vector3(0, 10, 0) * Time.deltaTime;
                if (transform.position.y <= -10) {
                    lunge = false;
                    moved = false;
                    transform.eulerAngles = new Vector3(0, 0, 0);
                }
            }
            
        } else {         
            pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            pos.y = -10;
            transform.position = pos;
        }

		// Caps the tentacle at y = -1 and starts the descent at once.
		if (transform.position.y > -1) {
			Vector3 posit = transform.position;
			posit.y = -1;
			transform.position = posit;
			up = false;
		}
    }
}
