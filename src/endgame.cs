/*
 * Shows a winner screen when playerOneWin or playerTwoWin is called, then on space resets both
 * players, their flag scores and the flag for a new round. finNum records which player won so the
 * reset can treat them differently.
 */
using UnityEngine;

public class endgame : MonoBehaviour {
    public Sprite player1WinScreen;
    public Sprite player2WinScreen;
    private SpriteRenderer gameOverScreen;
    private bool finished;
    private int finNum;
    void Start () {
		gameOverScreen = GetComponent <SpriteRenderer> ();
		finished = false;
		finNum = 0;
	}


	public void playerOneWin() {
		gameOverScreen.sprite = player1WinScreen;
		finNum = 1;
		finished = true;
	}

	public void playerTwoWin() {
		gameOverScreen.sprite = player2WinScreen;
		finNum = 2;
		finished = true;
	}

	void Update () {
		// finished holds the reset back until a win is declared, so space does nothing here before
		// that.
		if (finished && Input.GetKeyDown ("space")) {
			finished = false;
			// The winner restarts with 3 lives and the loser with 4, e.g. finNum 1 gives Player1 3
			// and Player2 4; health returns to 5 for both.
			GameObject.FindGameObjectWithTag ("Player1").GetComponent<player>().lives = finNum == 1 ? 3 : 4;
			GameObject.FindGameObjectWithTag ("Player1").GetComponent<player>().health = 5;
			GameObject.FindGameObjectWithTag ("Player1").GetComponent<player>().dead = false;
            GameObject.FindGameObjectWithTag("Player1").GetComponent<player>().hasFlag = false;
            pointHolder.p1Flag = 0;
            GameObject.FindGameObjectWithTag ("Player2").GetComponent<player>().lives = finNum == 2 ? 3: 4 ;
			GameObject.FindGameObjectWithTag ("Player2").GetComponent<player>().health = 5;
			GameObject.FindGameObjectWithTag ("Player2").GetComponent<player>().dead = false;
            GameObject.FindGameObjectWithTag("Player2").GetComponent<player>().hasFlag = false;
            pointHolder.p2Flag = 0;
            // Returns the flag to the parent recorded by Flag.Start and to the origin, so player's
            // child count no longer sees it as carried.
            GameObject.FindGameObjectWithTag("flag").transform.parent = GameObject.FindGameObjectWithTag("flag").GetComponent<Flag>().initialParent;
            GameObject.FindGameObjectWithTag("flag").transform.position = new Vector3(0, 0, 0);
            // Clearing the sprite hides the screen until the next win.
            gameOverScreen.sprite = null;
		}
	}

	
}
