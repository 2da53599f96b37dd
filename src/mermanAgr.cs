/*
 * When a Pelrinix-tagged collider enters this trigger, sets agr on the linked enemy's mermanCont,
 * if it has one.
 */
using UnityEngine;

public class mermanAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            if (enemy.GetComponent<mermanCont>())
            {
                enemy.GetComponent<mermanCont>().agr = true;
            }
        }
    }
}
