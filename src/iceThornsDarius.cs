/*
 * Hazard that travels along its own right axis at speed units per second. It spawns a thorn with a
 * sound every thornSpawnCycle seconds and removes itself on touching a "Finish" trigger.
 */
using UnityEngine;


public class iceThornsDarius : MonoBehaviour
{
    public GameObject Pelrinix, thorn;
    public float speed, thornSpawnCycle;

    float timer;

    public AudioClip thornSpawn;

    void Start()
    {
        // Starting at the full cycle makes the first thorn spawn on the first frame.
        timer = thornSpawnCycle;
    }

    void Update()
    {
        timer += Time.deltaTime;

        if(timer >= thornSpawnCycle)
        {
            GameObject T = Instantiate(thorn, transform.position, thorn.transform.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            T.GetComponent<Arrow>().Pelrinix = Pelrinix;

            Pelrinix.GetComponent<PelrinixController>().play(thornSpawn);

            timer = 0;
        }
    }
    void FixedUpdate()
    {
        transform.position += transform.right * speed * Time.fixedDeltaTime;
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Finish")
        {
            Destroy(gameObject);
        }
    }
}
