/*
 * Sets GoonCont.agr on the linked enemy when a Pelrinix-tagged collider enters this trigger.
 */
using UnityEngine;

public class GoonAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && enemy.GetComponent<GoonCont>() != null)
        {
            enemy.GetComponent<GoonCont>().agr = true;
        }
    }
}
