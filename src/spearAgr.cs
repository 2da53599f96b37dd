/*
 * Wakes the linked spearCont via start() when a Pelrinix-tagged collider enters while its agr is
 * false.
 */
using UnityEngine;

public class spearAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !enemy.GetComponent<spearCont>().agr)
        {
            enemy.GetComponent<spearCont>().start();
        }
    }
}
