/*
 * Flies a projectile toward the Point object and, once close, spawns an Explosion and destroys
 * itself. The spawner must set Pelrinix and Point before the first Update.
 */
using UnityEngine;

public class sphere_2 : MonoBehaviour
{
    public GameObject Pelrinix;
    public GameObject Point;
    public float speed;
    bool explosive;
    float timer;
    public GameObject Explosion;
    public AudioClip expSound;
    void Update()
    {
        if (explosive == false)
        {
            transform.LookAt(Point.transform);
            float distance = Vector2.Distance(Point.transform.position, transform.position);
            // Speed grows with the 2D distance: 4 units away gives 24, and at the 0.4 trigger
            // distance it gives 13.2, so the shot slows as it nears Point.
            speed = distance * 3 + 12;
            if (distance < 0.4f)
            {
                explosive = true;
                var expl = Instantiate(Explosion, transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                // The explosion's Arrow receives the hero reference, and the sound plays through
                // the hero's controller.
                expl.GetComponent<Arrow>().Pelrinix = Pelrinix;
                Pelrinix.GetComponent<PelrinixController>().play(expSound);
                Destroy(gameObject);
            }
        }
        if (explosive == true)
        {
            timer += Time.deltaTime;
            if (timer >= 0.5f)
            {
                var expl = Instantiate(Explosion, transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.transform.parent);

                expl.GetComponent<Arrow>().Pelrinix = Pelrinix;
                Pelrinix.GetComponent<PelrinixController>().play(expSound);
                Destroy(gameObject);
            }
        }
    }

    void FixedUpdate()
    {
        if (explosive == false)
        {
            transform.position += (transform.forward * (speed) * Time.fixedDeltaTime);
        }
    }
}
