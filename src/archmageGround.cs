/*
 * Keeps archmageCont.OnGround in step with this trigger: it is true while touching a collider
 * tagged Ground and false on leaving one.
 */
using UnityEngine;

public class archmageGround : MonoBehaviour
{
    public GameObject Enemy;
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground" && Enemy.GetComponent<archmageCont>())
        {
            Enemy.GetComponent<archmageCont>().OnGround = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground" && Enemy.GetComponent<archmageCont>())
        {
            Enemy.GetComponent<archmageCont>().OnGround = false;
        }
    }
}
