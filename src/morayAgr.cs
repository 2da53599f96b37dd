/*
 * When the object tagged Pelrinix enters the trigger, sets agr on the linked morayCont. Nothing here
 * resets it.
 */
using UnityEngine;

public class morayAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && enemy.GetComponent<morayCont>())
        {
            enemy.GetComponent<morayCont>().agr = true;
        }
    }
}
