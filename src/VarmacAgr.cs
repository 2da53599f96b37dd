/*
 * Starts the varmacCont battle when a "Pelrinix"-tagged collider enters, skipping enemies without
 * that component or that are already aggroed.
 */
using UnityEngine;
using UnityEngine.UI;

public class VarmacAgr : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && enemy.GetComponent<varmacCont>() != null &&!enemy.GetComponent<varmacCont>().agr)
        {
            enemy.GetComponent<varmacCont>().startBattle();
        }
    }
    public GameObject enemy;
}
