/*
 * Clears the player's dialogueRightMove flag when the player enters this trigger.
 */
using UnityEngine;

public class trigMoveOff : MonoBehaviour
{

	void OnTriggerEnter2D(Collider2D col)
	{
        if (col.tag == "Pelrinix")
        {
            col.GetComponent<PelrinixController>().dialogueRightMove = false;
        }
    }
}
