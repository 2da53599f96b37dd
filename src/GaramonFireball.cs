/*
 * When the fireball touches a collider tagged "Respawn", it spawns two copies of the flame prefab
 * at its own x and at flameSpawn's height. It turns one copy to face the other way, plays the
 * sound through Pelrinix's controller and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class GaramonFireball : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Respawn")
        {
            GameObject iceThorns = Instantiate(flame, new Vector2(transform.position.x, flameSpawn.position.y), Quaternion.identity, 
                Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            iceThorns.GetComponent<iceThornsDarius>().Pelrinix = Pelrinix;
            GameObject iceThorns1 = Instantiate(flame, new Vector2(transform.position.x, flameSpawn.position.y), Quaternion.identity, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            iceThorns1.GetComponent<iceThornsDarius>().Pelrinix = Pelrinix;
            // Rotating 180° about Y mirrors the second flame, so the pair face opposite ways.
            iceThorns1.transform.rotation = Quaternion.Euler(0, 180, 0);
            Pelrinix.GetComponent<PelrinixController>().play(sound);
            Destroy(gameObject);
        }
    }
    public GameObject flame;
    public GameObject Pelrinix;
    public Transform flameSpawn;
    public AudioClip sound;
}
