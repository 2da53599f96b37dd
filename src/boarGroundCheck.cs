/*
 * Ground sensor for a boar: it sets the linked boarCont's OnGround true on each physics step a
 * Ground-tagged collider stays in this trigger, and false when one exits.
 */
using UnityEngine;

public class boarGroundCheck : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<boarCont>().OnGround = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<boarCont>().OnGround = false;
        }
    }
}
