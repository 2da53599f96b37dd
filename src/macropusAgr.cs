/*
 * Makes the macropus aggressive when a Pelrinix-tagged collider enters this trigger; agr is never
 * cleared here.
 */
using UnityEngine;

public class macropusAgr : MonoBehaviour
{
    public GameObject enemy;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            if (enemy.GetComponent<MacropusCOnt>())
            {
                enemy.GetComponent<MacropusCOnt>().agr = true;
            }
        }
    }
}
