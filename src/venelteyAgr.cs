/*
 * Starts the linked venelteyCont when a Pelrinix-tagged collider enters, but only if it is not
 * already aggressive.
 */
using UnityEngine;

public class venelteyAgr : MonoBehaviour
{
    public GameObject enemy;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            if(enemy.GetComponent<venelteyCont>().agr == false)
            {
                enemy.GetComponent<venelteyCont>().start();
            }
        }
    }
}
