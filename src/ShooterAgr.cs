/*
 * When an object tagged Pelrinix enters this trigger, calls start() on the linked enemy's
 * ShooterCont, but only while its agr is false.
 */
using UnityEngine;

public class ShooterAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            if (enemy.GetComponent<ShooterCont>().agr == false)
            {
                enemy.GetComponent<ShooterCont>().start();
            }
        }
    }
}
