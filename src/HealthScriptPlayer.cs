/*
 * Shows the heart sprite for the linked player's remaining lives, using index lives minus one.
 */
using UnityEngine;

public class HealthScriptPlayer : MonoBehaviour {
    public GameObject playerInst;
    private player playerScriptInst;
    public Sprite[] hearts;
    private SpriteRenderer spr;
    void Start () {
		playerScriptInst = playerInst.GetComponent<player> ();
		spr = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {

		int sprNum = playerScriptInst.lives-1;
		// With zero lives, or more lives than sprites, the renderer is hidden instead.
		if (sprNum >= 0 && sprNum < hearts.Length) {
			spr.enabled = true;
			spr.sprite = hearts [sprNum];
		} else {
			spr.enabled = false;
		}

	
	}
}
