/*
 * Adds up frame time, and once 2 seconds have passed, spawns the Arrow's explosion effect here and
 * removes the bomb through Arrow.Destr().
 */
using UnityEngine;

public class shooterBomb : MonoBehaviour
{
    float timer;

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= 2f)
        {
            // The effect is placed under the parent of the destrEffect found through Pelrinix,
            // PelrinixStats and nextRoomObjects, so each link in that chain must be set.
            GameObject Effect = Instantiate(GetComponent<Arrow>().ExplosiveEffect, transform.position, Quaternion.identity, GetComponent<Arrow>().Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            // Passes the same Pelrinix reference on to the spawned effect's Arrow.
            Effect.GetComponent<Arrow>().Pelrinix = GetComponent<Arrow>().Pelrinix;
            GetComponent<Arrow>().Destr();
        }
    }
}
