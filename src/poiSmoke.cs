/*
 * Touching a Finish-tagged collider spawns smoke here, plays smokeSound through Pelrinix, passes
 * Pelrinix to the smoke's Arrow, then destroys itself.
 */
using UnityEngine;

public class poiSmoke : MonoBehaviour
{
    public GameObject smoke;
    public GameObject Pelrinix;
    public AudioClip smokeSound;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Finish")
        {
            // The smoke is parented to destrEffect's parent within Pelrinix's nextRoomObjects, so it
            // joins that room's hierarchy.
            GameObject obj = Instantiate(smoke, transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            Pelrinix.GetComponent<PelrinixController>().play(smokeSound);
            obj.GetComponent<Arrow>().Pelrinix = Pelrinix;
            Destroy(this.gameObject);
        }
    }
}
