/*
 * Lever that opens a door. Start restores a saved state from PlayerPrefs under the plotName of
 * plotsObjects by hiding the door at once. leverActive, by contrast, enables the door's Animator
 * and SoundCycle so that the door opens animated, then marks the plot done.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeverOne : MonoBehaviour
{
    public bool leverIsActive;
    public GameObject door;
    public AudioClip leverActSound;
    void Start()
    {
        if (PlayerPrefs.HasKey(GetComponent<plotsObjects>().plotName))
        {
            GetComponent<PolygonCollider2D>().enabled = false;
            GetComponent<Animator>().SetBool("On", true);
            door.SetActive(false);
            GetComponent<plotsObjects>().isTrue = true;
        }
    }
    public void leverActive()
    {
        GetComponent<PolygonCollider2D>().enabled = false;
        GetComponent<Animator>().SetBool("On", true);
        door.GetComponent<Animator>().enabled = true;
        door.GetComponent<SoundCycle>().enabled = true;
        // The sound is played through the player reference stored on the door's SoundCycle.
        door.GetComponent<SoundCycle>().Pelrinix.GetComponent<PelrinixController>().play(leverActSound);
        GetComponent<plotsObjects>().isTrue = true;
    }
}
