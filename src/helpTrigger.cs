/*
 * On the hero's first entry, shows UIMessage, pauses time with timeScale 0, marks
 * plotsObjects.isTrue and deactivates itself.
 */
using UnityEngine;

public class helpTrigger : MonoBehaviour
{
    public GameObject UIMessage;
    
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !GetComponent<plotsObjects>().isTrue)
        {            
            UIMessage.SetActive(true);
            Time.timeScale = 0;
            GetComponent<plotsObjects>().isTrue = true;
            gameObject.SetActive(false);
        }
    }
}
