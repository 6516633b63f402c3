using UnityEngine;

public class MenuScreen : MonoBehaviour {
    private SpriteRenderer spr;
    
	// Use this for initialization
	void Start () {
		spr = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Space hides the menu overlay; nothing re-enables it.
		if (Input.GetKeyDown("space")) {
			spr.enabled = false;
		}
	}
}
