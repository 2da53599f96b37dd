/*
 * Ground sensor for the spiked enemy: OnTriggerStay2D sets its OnGround on each physics step while
 * it overlaps a Ground-tagged collider, and OnTriggerExit2D clears it.
 */
using UnityEngine;

public class spikedGroundCheck : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)//касание
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<spikedCont>().OnGround = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if(col.tag == "Ground")//пропадание касания
        {
            enemy.GetComponent<spikedCont>().OnGround = false;
        }
    }
}
