/*
 * Plays sound once through canv's AudioSource on first touching a Ground-tagged collider, but only
 * if the sound preference is 1.
 */
using UnityEngine;

public class oneSound : MonoBehaviour
{
    public GameObject canv;
    public AudioClip sound;
   
    bool one;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Ground" && PlayerPrefs.GetInt("sound") == 1 && !one)
        {
            canv.GetComponent<AudioSource>().PlayOneShot(sound);
            one = true;
        }
    }
}
