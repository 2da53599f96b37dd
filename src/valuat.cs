/*
 * Asks the player to rate the game once per level: the first entry by the Pelrinix-tagged object
 * pauses time and shows ValuationObj, unless a rating has already been given. googlePlayLink opens
 * the store page and saves the key that turns off all later prompts.
 */
using UnityEngine;

public class valuat : MonoBehaviour
{
    public GameObject ValuationObj;
    public string level;
    /// <summary>
    /// Blocks repeat prompts within one session; the saved "valu" plus level key blocks them across
    /// sessions.
    /// </summary>
    bool one;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix") 
        {
            if (one == false)
            {
                if (!PlayerPrefs.HasKey("valu" + level))
                {
                    if (!PlayerPrefs.HasKey("valuation"))
                    {
                        // Time stays paused here; nothing in this class sets timeScale back.
                        Time.timeScale = 0;
                        ValuationObj.SetActive(true);
                        PlayerPrefs.SetInt("valu" + level, 1);
                        PlayerPrefs.Save();
                        one = true;
                    }
                }
            }
        }
    }
    public void googlePlayLink() 
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.PelveDex.PelrinixAdventure2");
        PlayerPrefs.SetInt("valuation",1);
        PlayerPrefs.Save();
    }
}
