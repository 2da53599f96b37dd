/*
 * Starts the boss battle when an object tagged Pelrinix enters this trigger, unless it is already
 * aggroed.
 */
using UnityEngine;


public class GrokorAgr : MonoBehaviour
{
    public GameObject enemy;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")  if(enemy.GetComponent<GrokorCont>() && !enemy.GetComponent<GrokorCont>().agr) enemy.GetComponent<GrokorCont>().startBattle();
    }
}
