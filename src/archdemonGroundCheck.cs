/*
 * Child trigger that tells the boss whether it touches a collider tagged Ground, refreshed every
 * physics step while overlapping.
 */
using UnityEngine;

public class archdemonGroundCheck : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<archdemonCont>().OnGround = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<archdemonCont>().OnGround = false;
        }
    }
}
