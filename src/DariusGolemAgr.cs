/*
 * Starts the golem's dialogue when an object tagged "Pelrinix" enters, unless the golem is already
 * agr.
 */
using UnityEngine;

public class DariusGolemAgr : MonoBehaviour
{
    public GameObject enemy;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            if (!enemy.GetComponent<DariusGolemCont>().agr)
            {
                enemy.GetComponent<DariusGolemCont>().startDialogue();
            }
        }
    }
}
