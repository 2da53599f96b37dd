/*
 * When a Pelrinix-tagged collider enters this trigger, calls start() on the linked enemy's
 * swordCont, but only while its agr is false.
 */
using UnityEngine;

public class swordAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            if (!enemy.GetComponent<swordCont>().agr)
            {
                enemy.GetComponent<swordCont>().start();
            }
        }
    }
}
