/*
 * Trigger that sets WingedDemonCont.agr when a Pelrinix-tagged collider enters; it is skipped if
 * the enemy has no such component.
 */
using UnityEngine;

public class wingedAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Pelrinix" && enemy.GetComponent<WingedDemonCont>())
        {
            enemy.GetComponent<WingedDemonCont>().agr = true;
        }
    }
}
