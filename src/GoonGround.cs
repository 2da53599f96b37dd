/*
 * Ground sensor for a GoonCont enemy: it keeps OnGround true while this trigger stays on a
 * Ground-tagged collider and clears it on exit, and it does nothing if Enemy has no GoonCont.
 */
using UnityEngine;

public class GoonGround : MonoBehaviour
{
    public GameObject Enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground" && Enemy.GetComponent<GoonCont>())
        {
            Enemy.GetComponent<GoonCont>().OnGround = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground" && Enemy.GetComponent<GoonCont>())
        {
            Enemy.GetComponent<GoonCont>().OnGround = false;
        }
    }
}
