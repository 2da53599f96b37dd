/*
 * When the object tagged Pelrinix enters the trigger, starts the linked ScoutCont, but only while its
 * agr is still false.
 */
using UnityEngine;

public class scoutAgr : MonoBehaviour
{

    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && enemy.GetComponent<ScoutCont>() && enemy.GetComponent<ScoutCont>().agr == false)
        {
            enemy.GetComponent<ScoutCont>().start();
        }
    }
}
