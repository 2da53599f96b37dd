/*
 * Aggro trigger: the first hero contact starts an archmage's chase by setting agr and cooldown;
 * later entries are ignored.
 */
using UnityEngine;

public class archmageAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Pelrinix" && enemy.GetComponent<archmageCont>() && enemy.GetComponent<archmageCont>().agr == false)
        {
            enemy.GetComponent<archmageCont>().agr = true;
            enemy.GetComponent<archmageCont>().cooldown = true;
        }
    }
}
