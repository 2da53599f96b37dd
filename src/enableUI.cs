/*
 * While the hero is inside this trigger, the ui Animator has UnHide set true and Hide set false;
 * on exit the two bools are set the other way.
 */
using UnityEngine;

public class enableUI : MonoBehaviour
{
    public GameObject ui;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            ui.GetComponent<Animator>().SetBool("UnHide", true);
            ui.GetComponent<Animator>().SetBool("Hide", false);
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            ui.GetComponent<Animator>().SetBool("UnHide", false);
            ui.GetComponent<Animator>().SetBool("Hide", true);
        }
    }
}
