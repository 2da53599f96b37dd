/*
 * Calls start on the linked sorcerer when a collider tagged Pelrinix enters this trigger, but only
 * while its agr is still false.
 */
using UnityEngine;


public class sorcererAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if ((col.tag == "Pelrinix") && ((enemy.GetComponent<SorcererCont>()) && (enemy.GetComponent<SorcererCont>().agr == false)))
        {
            enemy.GetComponent<SorcererCont>().start();
        }
    }
}
