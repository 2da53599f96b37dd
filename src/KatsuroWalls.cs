/*
 * Copies whether a Pelrinix-tagged collider is inside this sensor onto one flag of the katsuro
 * object's KatsuroCont, leftWall or rightWall as chosen by leftwall.
 */
using UnityEngine;

public class KatsuroWalls : MonoBehaviour
{

    public GameObject katsuro;
    public bool leftwall = false;


   void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag=="Pelrinix")
        {
            if (leftwall)
            {katsuro.GetComponent<KatsuroCont>().leftWall = true;}

            if (!leftwall)
            { katsuro.GetComponent<KatsuroCont>().rightWall = true; }

        }
    }
    /// <summary>
    /// Exit undoes enter, so the flag is true only while the collider stays inside.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            if (leftwall)
            { katsuro.GetComponent<KatsuroCont>().leftWall = false; }

            if (!leftwall)
            { katsuro.GetComponent<KatsuroCont>().rightWall = false; }


        }
    }
}
