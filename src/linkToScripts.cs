/*
 * Keeps an enemy object reference and destroys its own GameObject when destr is called.
 */
using UnityEngine;

public class linkToScripts : MonoBehaviour
{
    public GameObject enemyScript;

    public void destr()
    {
        Destroy(this.gameObject);
    }
}
