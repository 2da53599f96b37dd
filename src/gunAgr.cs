/*
 * Turns the linked gunCont on only while the player is inside this trigger.
 */
using UnityEngine;

public class gunAgr : MonoBehaviour
{
	public GameObject gun; gunCont gc;
	void Start()
	{
		gc = gun.GetComponent<gunCont>();
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Pelrinix")
		{
			gc.enabled = true;
			// The first shot comes early: with shotCycle 3, the timer starts at 2, so the gun
			// fires after 1 s.
			gc.timer = gc.shotCycle / 1.5f;
		}
	}
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag == "Pelrinix")
		{
			gc.timer = 0f;
			gc.enabled = false;
		}
	}
}
