using UnityEngine;

public class targetDetectTenticle : MonoBehaviour 
{
	void OnTriggerEnter2D(Collider2D col)
	{
		//If Tentacle comes into contat with a cannon
		if (col.gameObject.tag == "CannonBall")
		{
			//destroy the cannon ball
			Destroy(col.gameObject);
		}
		// If tentacle comes into contact with player
		if (col.gameObject.tag.Contains("Player"))
		{
			//lower the health of the player by 1
			col.gameObject.GetComponent<player>().health -= 1;
		}
	}
}
