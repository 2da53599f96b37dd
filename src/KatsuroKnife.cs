/*
 * Flips a thrown knife between two fixed tilts each time it enters a Ground-tagged trigger,
 * spawning a spark and playing bounceSound through Pelrinix's PelrinixController, with a short cooldown
 * so one bounce cannot flip it twice; a Respawn-tagged trigger calls Destr on the Arrow component
 * instead.
 */
using UnityEngine;

public class KatsuroKnife : MonoBehaviour
{
    public bool down = true;
    public bool left = false;
    public GameObject spark;
    public Transform sparkSpawn;
    public AudioClip bounceSound;

    /// <summary>
    /// Counts seconds only while cd is set; at 0.2 it resets to zero and clears cd, so a second
    /// ground contact 0.1 s after a bounce is ignored.
    /// </summary>
    float timer = 0;
    bool cd = false;
    void Update()
    {
        if (cd)
        {
            timer = timer + Time.deltaTime;
            if (timer >= 0.2f)
            {
                timer = 0;
                cd = false;
            }
        }
    
    }


    void OnTriggerEnter2D(Collider2D col)
    {
       

        if (col.tag=="Ground")
        {
            // Facing left adds a 180 degree yaw, so the same ±75 degree tilts point the other way;
            // down alternates on each accepted bounce, e.g. true gives 75 and then -75 on the
            // next.
            if (left)
            {
                if (down && !cd)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 75);
                    down = false;
                    Instantiate(spark, sparkSpawn.position, Quaternion.identity);
                    GetComponent<Arrow>().Pelrinix.GetComponent<PelrinixController>().play(bounceSound);
                    cd = true;
                }

                else if (!down && !cd)
                {
                    transform.rotation = Quaternion.Euler(0, 180, -75);
                    down = true;
                    Instantiate(spark, sparkSpawn.position, Quaternion.identity);
                    GetComponent<Arrow>().Pelrinix.GetComponent<PelrinixController>().play(bounceSound);
                    cd = true;
                }
            }
            if (!left)
            {
                if (down && !cd)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 75);
                    down = false;
                    Instantiate(spark, sparkSpawn.position, Quaternion.identity);
                    GetComponent<Arrow>().Pelrinix.GetComponent<PelrinixController>().play(bounceSound);
                    cd = true;
                }

                else if (!down && !cd)
                {
                    transform.rotation = Quaternion.Euler(0, 0, -75);
                    down = true;
                    Instantiate(spark, sparkSpawn.position, Quaternion.identity);
                    GetComponent<Arrow>().Pelrinix.GetComponent<PelrinixController>().play(bounceSound);
                    cd = true;
                }
            }
        }

        if (col.tag == "Respawn")
        {
            GetComponent<Arrow>().Destr();
        }
    }
}
