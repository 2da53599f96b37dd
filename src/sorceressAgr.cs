/*
 * Sets agr on the linked SorceressCont whenever a collider tagged Pelrinix enters this trigger.
 */
using UnityEngine;

public class sorceressAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if ((col.tag == "Pelrinix") && (enemy.GetComponent<SorceressCont>()))
        {
            enemy.GetComponent<SorceressCont>().agr = true;
        }
    }
}
