/*
 * Shows the assigned background while a collider with the checked tag is inside this object's 2D
 * trigger, and hides it when that collider exits.
 */
using UnityEngine;

public class backgroundEnable : MonoBehaviour
{
    public GameObject background;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Pelrinix")
        {
            background.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            background.SetActive(false);
        }
    }


}
