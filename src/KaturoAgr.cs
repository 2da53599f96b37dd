/*
 * Starts the battle when a Pelrinix-tagged collider enters, skipping it if enemy lacks KatsuroCont or
 * agr is already set.
 */
using UnityEngine;

public class KaturoAgr : MonoBehaviour
{

    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag=="Pelrinix" && enemy.GetComponent<KatsuroCont>() && !enemy.GetComponent<KatsuroCont>().agr)
        {
            enemy.GetComponent<KatsuroCont>().startBattle();
        }
    }
}
