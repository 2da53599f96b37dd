/*
 * Feeds mDragonCont.OnGround from this trigger: true while overlapping a Ground-tagged collider,
 * false when it leaves.
 */
using UnityEngine;

public class mDragonAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<mDragonCont>().OnGround = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<mDragonCont>().OnGround = false;
        }
    }
}
