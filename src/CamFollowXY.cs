/*
 * A trigger zone that stops camera following on chosen axes: while the player stays inside, the
 * axes flagged by x and y stop following, and on exit they are turned back on unless the
 * controller's onTrans is set.
 */
using UnityEngine;

public class CamFollowXY : MonoBehaviour
{
    public bool x;
    public bool y;

    public bool OnStay;

    public GameObject Pelrinix;

    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Pelrinix")
        {
            
            if(x)
            {
                col.GetComponent<PelrinixController>().camFollowX = false;
            }
            if (y)
            {
                col.GetComponent<PelrinixController>().camFollowY = false;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if(col.tag == "Pelrinix")
        {
            if(x && col.GetComponent<PelrinixController>().onTrans==false)
            {
                col.GetComponent<PelrinixController>().camFollowX = true;
            }
            if (y && col.GetComponent<PelrinixController>().onTrans == false)
            {
                col.GetComponent<PelrinixController>().camFollowY = true;
            }

        }
    }
}
