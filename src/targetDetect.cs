using UnityEngine;

public class targetDetect : MonoBehaviour 
{
	void OnTriggerStay2D(Collider2D col)
	{
		if(col.gameObject.tag == "ground")
		{
			Tenticle.targeted = true;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		// Destroyed on its first Update, so it only catches trigger contacts from the first
		// physics step.
		Destroy(this.gameObject);// for single frame;
	}
}
