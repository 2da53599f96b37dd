/*
 * Keeps spearCont.OnGround current: true on every physics step while touching a Ground-tagged
 * collider, and false when one leaves.
 */
using UnityEngine;

public class spearGround : MonoBehaviour
{
	public GameObject enemy;

	private void OnTriggerStay2D(Collider2D col)
	{
		if (col.tag == "Ground")
		{
			enemy.GetComponent<spearCont>().OnGround = true;
		}
	}

	private void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag == "Ground")
		{
			enemy.GetComponent<spearCont>().OnGround = false;
		}
	}
}
