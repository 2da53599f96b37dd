/*
 * Tracks the macropus's ground contact. Entering a Ground-tagged collider counts as a landing: it
 * sets OnGround, starts the jump cooldown and zeroes velocity so the enemy stops. Stay keeps
 * OnGround true, and exit clears it, which switches MacropusCOnt to its Fly animation.
 */
using UnityEngine;

public class macropusGround : MonoBehaviour
{
    public GameObject Enemy;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            if (Enemy.GetComponent<MacropusCOnt>())
            {
                Enemy.GetComponent<MacropusCOnt>().OnGround = true;
                Enemy.GetComponent<MacropusCOnt>().jumpCooldown = true;
                Enemy.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
        }
    }
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            if (Enemy.GetComponent<MacropusCOnt>())
            {
                Enemy.GetComponent<MacropusCOnt>().OnGround = true;
            }

        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            if (Enemy.GetComponent<MacropusCOnt>())
            {
                Enemy.GetComponent<MacropusCOnt>().OnGround = false;
            }

        }
    }
}
