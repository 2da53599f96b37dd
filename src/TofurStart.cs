/*
 * On the first entry of a collider tagged "Pelrinix", starts Tofur's talk and sets this object's
 * plotsObjects flag.
 */
using UnityEngine;

public class TofurStart : MonoBehaviour
{
    public GameObject Tofur;

    bool one;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Pelrinix" && !one)
        {
            Tofur.GetComponent<TofurTalk>().startTalk();
            gameObject.GetComponent<plotsObjects>().isTrue = true;
            one = true;
        }
    }
}
