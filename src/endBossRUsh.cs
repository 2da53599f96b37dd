/*
 * When the player enters, shows the end message, pauses the game by setting the time scale to
 * zero, and removes the trigger so it fires once.
 */
using UnityEngine;

public class endBossRUsh : MonoBehaviour
{
    public GameObject endMess;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Pelrinix")
        {
            endMess.SetActive(true);
            Time.timeScale = 0;
            Destroy(this.gameObject);
        }
    }
}
