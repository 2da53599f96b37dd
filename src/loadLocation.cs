/*
 * Menu button handlers: continue from the saved scene, start a new game while keeping the audio
 * and boss rush settings, switch quality level, quit, and open external pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadLocation : MonoBehaviour
{
    public void loadLoc()
    {
        // LoadScene is written by the teleport item. Without that key the game starts at build
        // index 1 with Prolog reset to 0.
        if (PlayerPrefs.HasKey("LoadScene"))
        {
            SceneManager.LoadScene(PlayerPrefs.GetInt("LoadScene"));
        }
        if (!PlayerPrefs.HasKey("LoadScene"))
        {
            PlayerPrefs.SetInt("Prolog", 0);
            SceneManager.LoadScene(1);
        }
    }

    public void q()
    {
        Application.Quit();
    }

    /// <summary>
    /// Indices refer to the project's quality level list: 1 for the default level, 0 for the low
    /// level.
    /// </summary>
    public void DefaultQuality()
    {
        QualitySettings.SetQualityLevel(1);
    }

    public void LowQuality()
    {
        QualitySettings.SetQualityLevel(0);
    }

    public void moreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Galmetra+Callator");
    }

    public void NEWGAME()
    {
        bool snd;
        bool music;
        bool bossR = false;

        // GetInt returns 0 for a missing key, so an unset sound or music value counts as off here.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            snd = false;
        }
        else
        {
            snd = true;
        }
        if (PlayerPrefs.GetInt("music") == 0)
        {
            music = false;
        }
        else
        {
            music = true;
        }
        if (PlayerPrefs.GetInt("BossRush") == 1)
        {
            bossR = true;
        }

        // After the wipe only the off states and an unlocked BossRush are written back. An on
        // setting is left missing, which soundChange.Awake treats as on; build index 0 is then
        // loaded.
        PlayerPrefs.DeleteAll();

        if (!snd)
        {
            PlayerPrefs.SetInt("sound", 0);
        }
        if (!music)
        {
            PlayerPrefs.SetInt("music", 0);
        }
        if (bossR)
        {
            PlayerPrefs.SetInt("BossRush", 1);
        }

        SceneManager.LoadScene(0);
    }

    public void vk()
    {
        Application.OpenURL("https://vk.com/alexeysuslin");
    }

    public void yt()
    {
        Application.OpenURL("https://www.youtube.com/channel/CHANNEL_ID_PLACEHOLDER");
    }
}
