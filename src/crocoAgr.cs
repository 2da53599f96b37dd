/*
 * Wakes the linked crocoCont through start() when a Pelrinix-tagged collider enters, skipping this
 * once agr is true.
 */
using UnityEngine;

public class crocoAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !enemy.GetComponent<crocoCont>().agr)
        {
            enemy.GetComponent<crocoCont>().start();
        }
    }
}
