/*
 * Aggro trigger: when a Pelrinix-tagged collider enters, it calls start() on the linked boarCont
 * unless that boar's agr is already true.
 */
using UnityEngine;

public class boarAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            if (!enemy.GetComponent<boarCont>().agr)
            {
                enemy.GetComponent<boarCont>().start();
            }
        }
    }
}
