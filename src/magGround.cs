/*
 * Keeps the linked enemy's magCont.OnGround in step with this trigger: true while overlapping a
 * Ground-tagged collider, false on leaving it.
 */
using UnityEngine;

public class magGround : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<magCont>().OnGround = true;
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<magCont>().OnGround = false;
        }
    }

}
