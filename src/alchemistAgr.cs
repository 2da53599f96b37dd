/*
 * When a collider tagged "Pelrinix" enters, turns on the linked enemy's alchCont agr and cooldown,
 * starting its attack cycle.
 */
using UnityEngine;

public class alchemistAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && enemy.GetComponent<alchCont>() && enemy.GetComponent<alchCont>().agr == false)
        {
            enemy.GetComponent<alchCont>().agr = true;
            enemy.GetComponent<alchCont>().cooldown = true;
        }
    }


}
