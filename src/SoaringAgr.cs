/*
 * Wakes the linked SoaringCont when the hero enters this trigger; nothing here puts it back to
 * sleep.
 */
using UnityEngine;

public class SoaringAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && enemy.GetComponent<SoaringCont>().agr == false)
        {
            enemy.GetComponent<SoaringCont>().agr = true;
        }
    }
}
