/*
 * Keeps the linked crocoCont's OnGround true while touching Ground-tagged colliders and sets it
 * false when one is exited.
 */
using UnityEngine;

public class crocoGroundCheck : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<crocoCont>().OnGround = true;
        }

    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<crocoCont>().OnGround = false;
        }
    }
}
