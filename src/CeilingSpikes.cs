/*
 * Drops and breaks ceiling spikes. A trigger holding a ceilingSpike reference drops that spike
 * when the player enters by raising its gravity to 20. The spike itself, which has no reference,
 * breaks on Ground with an effect and a sound, or slows on OnWater.
 */
using UnityEngine;

public class CeilingSpikes : MonoBehaviour
{
    public GameObject Pelrinix;
    public GameObject ceilingSpike;
    public float damage;

    public GameObject destroyEffect;
    public AudioClip destroySound;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Pelrinix" && ceilingSpike!=null)
        {
            ceilingSpike.GetComponent<Rigidbody2D>().gravityScale = 20;
        }
        if (col.tag == "Ground" && ceilingSpike == null)
        {
            Instantiate(destroyEffect, this.transform.position, this.transform.rotation);
            Pelrinix.GetComponent<PelrinixController>().play(destroySound);
            Destroy(this.gameObject);
        }
        if (col.tag == "OnWater" && ceilingSpike == null)
        {
            this.GetComponent<Rigidbody2D>().gravityScale = 8;
            // Horizontal velocity is zeroed and vertical velocity divided by 2.5; for example, -25
            // becomes -10.
            this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, this.GetComponent<Rigidbody2D>().velocity.y/2.5f);
        }
    }
}
