/*
 * Starts the linked enemy's battle when a collider tagged Pelrinix enters this trigger.
 */
using UnityEngine;

public class dakhagAgr : MonoBehaviour {
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        // Proceeds only if enemy has a DakhagCont and its agr is false.
        if(col.tag == "Pelrinix" && enemy.GetComponent<DakhagCont>() && !enemy.GetComponent<DakhagCont>().agr)
        {
            enemy.GetComponent<DakhagCont>().startBattle();
            
        }
    }
}
