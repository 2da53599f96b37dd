/*
 * Spawns a splash effect and plays a splash sound through the player's controller each time the
 * Pelrinix-tagged object enters or leaves the water trigger.
 */
using UnityEngine;

public class watersplashSpawn : MonoBehaviour
{
    public GameObject watersplash;
    public Transform watersplashSpawnPos;
    public AudioClip watersplashSound;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            // The splash follows the player horizontally, but its height is fixed at the spawn
            // marker, so it appears on the water surface.
            Instantiate(watersplash, new Vector2(col.transform.position.x, watersplashSpawnPos.position.y), Quaternion.identity); 
            col.GetComponent<PelrinixController>().play(watersplashSound);
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            Instantiate(watersplash, new Vector2(col.transform.position.x, watersplashSpawnPos.position.y), Quaternion.identity);
            col.GetComponent<PelrinixController>().play(watersplashSound);
        }
    }
}
