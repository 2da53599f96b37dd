/*
 * Mirrors trigger contact with Ground-tagged colliders into the enemy's KnightCont.OnGround flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KnightGroundCheck : MonoBehaviour
{
    public GameObject enemy;
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<KnightCont>().OnGround = true;
        }
    }

    /// <summary>
    /// Leaving any Ground collider clears the flag; staying on another one sets it again.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<KnightCont>().OnGround = false;
        }
    }


}
