using UnityEngine;

public class HealthScript : MonoBehaviour {
    public GameObject playerInst;
    private player playerScriptInst;
    public Texture[] hearts;
    /// <summary>
    /// Only caches the player; the heart textures are never drawn here.
    /// </summary>
    void Start () {
		playerScriptInst = playerInst.GetComponent<player> ();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
