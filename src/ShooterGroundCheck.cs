/*
 * Keeps the linked ShooterCont's OnGround flag current: true while this trigger overlaps a
 * collider tagged Ground, false when it leaves one.
 */
using UnityEngine;

public class ShooterGroundCheck : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<ShooterCont>().OnGround = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<ShooterCont>().OnGround = false;
        }
    }
}
