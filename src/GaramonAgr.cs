/*
 * Starts the enemy's dialogue when a Pelrinix-tagged collider enters while GaramonCont.agr is false.
 */
using UnityEngine;

public class GaramonAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Pelrinix" && !enemy.GetComponent<GaramonCont>().agr)
        {
            enemy.GetComponent<GaramonCont>().startDialogue();
        }
    }
}
