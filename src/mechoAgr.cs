/*
 * Starts the MechoTrioCont battle when a Pelrinix-tagged collider enters while agr is false.
 */
using UnityEngine;

public class mechoAgr : MonoBehaviour
{
    
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !enemy.GetComponent<MechoTrioCont>().agr)
        {
            enemy.GetComponent<MechoTrioCont>().startBattle();
        }
    }
}
