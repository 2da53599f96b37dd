/*
 * Keeps the sound and music mute settings in PlayerPrefs under "sound" and "music", with 1 for on
 * and 0 for off. Sound mutes this object's AudioSource, music mutes the one on musicObj, and each
 * toggle shows the matching on or off indicator objects. Awake applies the stored settings when
 * the scene loads.
 */
using UnityEngine;

public class soundChange : MonoBehaviour
{
    public GameObject musicObj;

    public GameObject soundTrue;
    public GameObject soundFalse;

    public GameObject musicTrue;
    public GameObject musicFalse;

    private void Awake()
    {
        // A missing key is treated as on and stored as 1, and a stored 0 mutes. A stored 1 calls
        // nothing, leaving the AudioSource and indicators as set in the scene.
        if (!PlayerPrefs.HasKey("sound"))
        {
            soundOn();
        }
        if (PlayerPrefs.HasKey("sound"))
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                soundOff();
            }
        }

        if (!PlayerPrefs.HasKey("music"))
        {
            musicOn();
        }
        if (PlayerPrefs.HasKey("music"))
        {
            if (PlayerPrefs.GetInt("music") == 0)
            {
                musicOff();
            }
        }

        PlayerPrefs.Save();

        // Resets the time scale to normal speed each time this object loads.
        Time.timeScale = 1f;
    }

    public void soundOff()
    {
        PlayerPrefs.SetInt("sound", 0);
        GetComponent<AudioSource>().mute = true;

        soundTrue.SetActive(false);
        soundFalse.SetActive(true);

        // Each toggle is written to storage immediately, so it persists without waiting for a
        // later save.
        PlayerPrefs.Save();
    }

    public void soundOn()
    {
        PlayerPrefs.SetInt("sound", 1);
        GetComponent<AudioSource>().mute = false;

        soundTrue.SetActive(true);
        soundFalse.SetActive(false);

        PlayerPrefs.Save();
    }

    public void musicOff()
    {
        PlayerPrefs.SetInt("music", 0);
        musicObj.GetComponent<AudioSource>().mute = true;

        musicTrue.SetActive(false);
        musicFalse.SetActive(true);

        PlayerPrefs.Save();
    }

    public void musicOn()
    {
        PlayerPrefs.SetInt("music", 1);
        musicObj.GetComponent<AudioSource>().mute = false;

        musicTrue.SetActive(true);
        musicFalse.SetActive(false);

        PlayerPrefs.Save();
    }

    public void DefaultQuality()
    {
        QualitySettings.SetQualityLevel(1);
    }

    public void LowQuality()
    {
        QualitySettings.SetQualityLevel(0);
    }
}
