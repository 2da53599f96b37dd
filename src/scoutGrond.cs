/*
 * Keeps the linked enemy's ScoutCont.OnGround in step with this trigger's contact with objects
 * tagged Ground: true on each stay and false on exit.
 */
using UnityEngine;

public class scoutGrond : MonoBehaviour
{
    public GameObject Enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            if (Enemy.GetComponent<ScoutCont>())
            {
                Enemy.GetComponent<ScoutCont>().OnGround = true;
            }
        }
    }
    /// <summary>
    /// Leaving any one Ground collider clears the flag even if another is still touching, and that
    /// other collider's next stay sets it again.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            if (Enemy.GetComponent<ScoutCont>())
            {
                Enemy.GetComponent<ScoutCont>().OnGround = false;
            }
        }
    }
}
