/*
 * Sets the sword enemy's OnGround while overlapping Ground-tagged colliders and clears it on
 * leaving one.
 */
using UnityEngine;

public class swordGround : MonoBehaviour
{

	public GameObject enemy;

	void OnTriggerStay2D(Collider2D col)
	{
		if (col.tag == "Ground")
		{
			enemy.GetComponent<swordCont>().OnGround = true;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag == "Ground")
		{
			enemy.GetComponent<swordCont>().OnGround = false;
		}
	}
}
