/*
 * Calls the enemy's livRoseCont.start when a Pelrinix-tagged collider enters this trigger and agr
 * is still false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class livRoseAgr : MonoBehaviour
{
    public GameObject enemy;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !enemy.GetComponent<livRoseCont>().agr)
        {
            enemy.GetComponent<livRoseCont>().start();
        }
    }

}
