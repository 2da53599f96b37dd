/*
 * Homes on Pelrinix by moving forward and turning toward it each frame. On a Finish-tagged
 * collider it calls that object's prologue Stage_4, spawns destr and destroys itself.
 */
using UnityEngine;

public class SkallagrimFireball : MonoBehaviour
{
    public GameObject Pelrinix;
    public GameObject destr;

    public float speed;

    void Update()
    {
        transform.position += transform.forward * speed * Time.deltaTime;

        transform.LookAt(Pelrinix.transform);
    }


    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Finish")
        {
            col.GetComponent<prologue>().Stage_4();
            Instantiate(destr, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }


}
