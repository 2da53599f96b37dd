/*
 * Starts the boss fight when an object tagged "Pelrinix" enters this trigger, unless the boss is
 * already aggroed.
 */
using UnityEngine;
using UnityEngine.UI;

public class treantaurAgr : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !enemy.GetComponent<TreantaurController>().agr)
        {
            enemy.GetComponent<TreantaurController>().startBattle();
        }
    }
    public GameObject enemy;
}
