/*
 * Calls start() on the enemy's arhcerCont when a Pelrinix-tagged collider enters, unless agr is
 * already true.
 */
using UnityEngine;

public class archerAgr : MonoBehaviour {

    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !enemy.GetComponent<arhcerCont>().agr)
        {
            enemy.GetComponent<arhcerCont>().start();
        }
    }
}
