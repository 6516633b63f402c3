/*
 * Shows the health bar sprite indexed by health of the player found under this object's parent.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	public Sprite[] healthbars;
    private player player_;
    private Sprite[] healthbar;
	private SpriteRenderer sr;
	void Start () {
		sr = GetComponent<SpriteRenderer> ();
		GameObject parent = transform.parent.gameObject;
		player_ = parent.GetComponentInChildren<player> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Negative health keeps the previous sprite; health 5 reads the sixth sprite.
		if (player_.health >= 0)
			sr.sprite = healthbars [player_.health];
	}
}
