/*
 * Turns the overlaps of the hero's foot sensor into PelrinixController's OnGround, OnWater and
 * InWater flags, chosen by the other collider's tag. OnTriggerStay2D sets each flag again on every
 * physics step while a matching collider overlaps, and OnTriggerExit2D clears it, so leaving one
 * of two touching grounds clears OnGround only until the next step.
 */
using UnityEngine;

public class PelrinixGroundCheck : MonoBehaviour
{
    public GameObject Pelrinix;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "InWater")//погружение: всплытие со скорости входа в воду
        {
            Pelrinix.GetComponent<PelrinixController>().startVelocityY = Pelrinix.GetComponent<Rigidbody2D>().velocity.y;
            Pelrinix.GetComponent<PelrinixController>().OnWaterUp = true;
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            Pelrinix.GetComponent<PelrinixController>().OnGround = true;
        }
        if (col.tag == "OnWater")
        {
            Pelrinix.GetComponent<PelrinixController>().OnWater = true;
        }
        if (col.tag == "InWater")
        {
            Pelrinix.GetComponent<PelrinixController>().InWater = true;
        }
    }

    /// <summary>
    /// Leaving InWater clears OnWaterUp as well as InWater.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            Pelrinix.GetComponent<PelrinixController>().OnGround = false;
        }
        if (col.tag == "OnWater")
        {
            Pelrinix.GetComponent<PelrinixController>().OnWater = false;
        }
        if (col.tag == "InWater")
        {
            Pelrinix.GetComponent<PelrinixController>().InWater = false;
            Pelrinix.GetComponent<PelrinixController>().OnWaterUp = false;
        }
    }
}
