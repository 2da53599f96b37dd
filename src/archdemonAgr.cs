/*
 * Calls start on the linked archdemonCont when a "Pelrinix"-tagged collider enters while agr is
 * false.
 */
using UnityEngine;

public class archdemonAgr : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && enemy.GetComponent<archdemonCont>().agr == false)
        {
            enemy.GetComponent<archdemonCont>().start();
        }
    }
}
