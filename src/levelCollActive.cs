/*
 * Enables the lever's collider only while the player is inside this zone, so the lever can be used
 * only nearby.
 */
using UnityEngine;

public class levelCollActive : MonoBehaviour
{
	public GameObject lever;
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Pelrinix")
		{
			lever.GetComponent<PolygonCollider2D>().enabled = true;
		}
	}
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag == "Pelrinix")
		{
			lever.GetComponent<PolygonCollider2D>().enabled = false;
		}
	}
}
