/*
 * Each frame, checks both players' lives and flag counts, and tells the object tagged "Finish"
 * which player has won.
 */
using UnityEngine;

public class pointHolder : MonoBehaviour 
{
	public static int p1Flag;
	public static int p2Flag;
	public static int p3Flag;
	public static int p4Flag;
	public GameObject player1Score;
	public GameObject player2Score;
	player p1;
	player p2; 
	// Use this for initialization
	void Start () 
	{
		p1Flag = 0;
		p2Flag = 0;
		p3Flag = 0;
		p4Flag = 0;
		p1 = player1Score.GetComponent<player>();
		p2 = player2Score.GetComponent<player>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// This check runs first, so if both players meet a win condition in the same frame, player
		// two wins. A flag count of 31 wins, but 30 does not.
		if (p1.lives <= 0 || p2Flag > 30)
		{
			GameObject.FindGameObjectWithTag("Finish").GetComponent<endgame>().playerTwoWin();
		}
		else if (p2.lives <= 0 || p1Flag > 30)
		{
			GameObject.FindGameObjectWithTag("Finish").GetComponent<endgame>().playerOneWin();
		}
	}
}
