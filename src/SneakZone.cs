/*
 * While the Pelrinix-tagged collider stays in this trigger, every physics step sets sneakZone and
 * sneak on the hero's controller. Leaving the trigger clears both.
 */
using UnityEngine;

public class SneakZone : MonoBehaviour
{
    public GameObject Pelrinix;
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            Pelrinix.GetComponent<PelrinixController>().sneakZone = true;
            Pelrinix.GetComponent<PelrinixController>().sneak = true;
        }
    }

    private void OnTriggerExit2D(Collider2D colExit)
    {
        if (colExit.tag == "Pelrinix")
        {
            Pelrinix.GetComponent<PelrinixController>().sneakZone = false;
            Pelrinix.GetComponent<PelrinixController>().sneak = false;
        }
    }
}
