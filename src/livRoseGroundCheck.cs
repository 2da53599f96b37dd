/*
 * Keeps livRoseCont.OnGround in step with Ground-tagged contact: true while touching, false on
 * leaving.
 */
using UnityEngine;

public class livRoseGroundCheck : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<livRoseCont>().OnGround = true;
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<livRoseCont>().OnGround = false;
        }
    }
}
