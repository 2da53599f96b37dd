/*
 * When an object tagged Pelrinix enters, activates Enemy and destroys this trigger, so it fires
 * once.
 */
using UnityEngine;

public class enemyActive : MonoBehaviour
{
    public GameObject Enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            Enemy.SetActive(true);
            Destroy(gameObject);
        }
    }
}
