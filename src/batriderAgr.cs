/*
 * Calls BatriderCont.start() on the enemy when a collider tagged Pelrinix enters this trigger.
 */
using UnityEngine;

public class batriderAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && enemy.GetComponent<BatriderCont>())
        {
            enemy.GetComponent<BatriderCont>().start();
        }
    }
}
