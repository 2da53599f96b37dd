/*
 * Fills one bestiary UI entry from PlayerPrefs, but only once the key named by stateName exists.
 * Each boolean flag picks what is shown: a stored percentage, a localized trophy text, a kill
 * count, or an unlocked button with a localized label. Start does this on scene start unless
 * loadBedstiary has already run, and loadBedstiary can be called again at any time to refresh the
 * entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyBestiary : MonoBehaviour
{
    public string stateName;
    public bool resists;
    public bool trophy;
    public bool kills;
    public bool button;
    public Text buttonText;
    public string stateText;
    public string EngStateText;
    public bool IsOpen;
    /// <summary>
    /// Set by loadBedstiary so that a later Start does not repeat the same refresh.
    /// </summary>
    private bool isLoaded;

    void Start()
    {
        if (isLoaded ==false)
        {
            // Reads the float stored under stateName plus "P", not under stateName itself; if only
            // stateName exists, GetFloat returns its default 0 and the text shows 0%.
            if (PlayerPrefs.HasKey(stateName) && resists)
            { GetComponent<Text>().text = PlayerPrefs.GetFloat(stateName + "P") + "%"; }

            if (PlayerPrefs.HasKey(stateName) && trophy)
            {
                if (Application.systemLanguage == SystemLanguage.Russian)
                { GetComponent<Text>().text = "" + stateText; }

                if (Application.systemLanguage != SystemLanguage.Russian)
                { GetComponent<Text>().text = "" + EngStateText; }
            }
            // Several flags may be set together; kills runs after resists and trophy, so its count
            // overwrites their text.
            if (PlayerPrefs.HasKey(stateName) && kills)
            { GetComponent<Text>().text = "" + PlayerPrefs.GetInt(stateName); }

            if (PlayerPrefs.HasKey(stateName) && button)
            {
                GetComponent<Button>().interactable = true;
                IsOpen = true;
                if (Application.systemLanguage == SystemLanguage.Russian)
                { buttonText.text = "" + stateText; }

                if (Application.systemLanguage != SystemLanguage.Russian)
                { buttonText.text = "" + EngStateText; }
            }
        }
    }

    public void loadBedstiary()
    {
        if (PlayerPrefs.HasKey(stateName) && resists)
        { GetComponent<Text>().text = PlayerPrefs.GetFloat(stateName + "P") + "%"; }

        if (PlayerPrefs.HasKey(stateName) && trophy)
        {
            if (Application.systemLanguage == SystemLanguage.Russian)
            { GetComponent<Text>().text = "" + stateText; }

            if (Application.systemLanguage != SystemLanguage.Russian)
            { GetComponent<Text>().text = "" + EngStateText; }
        }
        if (PlayerPrefs.HasKey(stateName) && kills)
        { GetComponent<Text>().text = "" + PlayerPrefs.GetInt(stateName); }

        if (PlayerPrefs.HasKey(stateName) && button)
        {
            GetComponent<Button>().interactable = true;
            IsOpen = true;
            if (Application.systemLanguage == SystemLanguage.Russian)
            { buttonText.text = "" + stateText; }

            if (Application.systemLanguage != SystemLanguage.Russian)
            { buttonText.text = "" + EngStateText; }
        }
        isLoaded = true;
    }
}
