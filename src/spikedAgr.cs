/*
 * Calls start() on the linked object's spikedCont when a Pelrinix-tagged collider enters while its
 * agr is false.
 */
using UnityEngine;

public class spikedAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !enemy.GetComponent<spikedCont>().agr)
        {
            enemy.GetComponent<spikedCont>().start();
        }
    }
}
