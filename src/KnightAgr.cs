/*
 * Aggro trigger: when a Pelrinix-tagged collider enters, it calls start() on the linked KnightCont
 * unless that knight's agr is already true.
 */
using UnityEngine;

public class KnightAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            if (!enemy.GetComponent<KnightCont>().agr)
            {
                enemy.GetComponent<KnightCont>().start();
            }
        }
    }
}
