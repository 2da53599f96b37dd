/*
 * Keeps the enemy's dogDemonCont.OnGround in step with contact with Ground-tagged colliders, which
 * picks its Run or Jump animation; objects lacking that component are skipped.
 */
using UnityEngine;

public class dogGround : MonoBehaviour
{

	public GameObject Enemy;

	void OnTriggerStay2D(Collider2D col)
	{
		if (col.tag == "Ground")
		{
			if (Enemy.GetComponent<dogDemonCont>())
			{
				Enemy.GetComponent<dogDemonCont>().OnGround = true;
			}
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag == "Ground")
		{
			if (Enemy.GetComponent<dogDemonCont>())
			{
				Enemy.GetComponent<dogDemonCont>().OnGround = false;
			}
		}
	}
}
