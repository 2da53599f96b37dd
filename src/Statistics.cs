/*
 * Keeps lifetime play statistics and total play time. Start loads the counters and the clock from
 * PlayerPrefs, and Update advances the clock each frame. UpdateStats writes the current values
 * into their Text fields, and saveStatistics writes them back to PlayerPrefs. The counters are
 * public, so other scripts increment them between these calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Statistics : MonoBehaviour
{
    //Убито врагов
    public int EnemiesKilled;
    public Text TextEnemiesKilled;
    //Замечено врагов
    public int EnemiesFound;
    public Text TextEnemiesFound;

    //Убито боссов
    public int BossesKilled;
    public Text TextBossesKilled;
    //Занесено на карту
    public int Map;
    public Text TextMap;
    //Заработано золота
    public int GoldEarned;
    public Text TextGoldEarned;
    //Открыто снаряжения
    public int EquipmentsOpen;
    public Text TextEquipmentsOpen;
    //Выпало снаряжения (без сундуков)
    public int EquipmentsDropped;
    public Text TextEquipmentsDropped;
    //Открыто предметов
    public int ItemsOpen;
    public Text TextItemsOpen;
    //Выпало предметов (без сундуков)
    public int ItemsDropped;
    public Text TextItemsDropped;
    //Использовано навыков
    public int SkillsStudied;
    public Text TextSkillsStudied;
    //Пройдено испытаний
    public int QuestsCompleted;
    public Text TextQuestsCompleted;
    //Разрушено декораций
    public int DecorationBroken;
    public Text TextDecorationBroken;
    //Найдено тайников
    public int SecretsFound;
    public Text TextSecretsFound;
    //Изучено книг
    public int StudiedBooks;
    public Text TextStudiedBooks;
    //Улучшено фамильяров
    public int FamiliarsUpgraded;
    public Text TextFamiliarsUpgraded;
    //Создано зелий
    public int MakingPotions;
    public Text TextMakingPotions;
    //Создано снаряжения
    public int MakingWeapons;
    public Text TextMakingWeapons;



    //Total Time
    public Text timeText;
    /// <summary>
    /// Play clock kept in three parts. Only Update advances it, and it is stored under Time1, Time2
    /// and Time3.
    /// </summary>
    public float hours;
    public float minutes;
    public float seconds;

    string h;
    string m;
    string s;

    /// <summary>
    /// Start must run before saveStatistics, or the stored values are overwritten with zeros.
    /// </summary>
    void Start()
    {
        // PlayerPrefs returns 0 for absent keys, so a fresh profile starts every counter and the
        // clock at zero.
        EnemiesKilled = PlayerPrefs.GetInt("Stat_2");
        EnemiesFound = PlayerPrefs.GetInt("Stat_3");
        BossesKilled = PlayerPrefs.GetInt("Stat_4");
        // Map is rebuilt from nine per-location keys on every load. The Stat_5 value that
        // saveStatistics writes is not read back here.
        Map = PlayerPrefs.GetInt("loc_1_allMap")+ PlayerPrefs.GetInt("loc_2_allMap") + PlayerPrefs.GetInt("loc_3_allMap") + PlayerPrefs.GetInt("loc_4_allMap") + PlayerPrefs.GetInt("loc_5_allMap") + PlayerPrefs.GetInt("loc_6_allMap") + PlayerPrefs.GetInt("loc_7_allMap") + PlayerPrefs.GetInt("loc_8_allMap") +  PlayerPrefs.GetInt("loc_9_allMap");
        GoldEarned = PlayerPrefs.GetInt("Stat_6");
        EquipmentsOpen = PlayerPrefs.GetInt("Stat_7");
        EquipmentsDropped = PlayerPrefs.GetInt("Stat_8");
        ItemsOpen = PlayerPrefs.GetInt("Stat_9");
        ItemsDropped = PlayerPrefs.GetInt("Stat_10");
        SkillsStudied = PlayerPrefs.GetInt("Stat_11");
        QuestsCompleted = PlayerPrefs.GetInt("Stat_12");
        DecorationBroken = PlayerPrefs.GetInt("Stat_13");
        SecretsFound = PlayerPrefs.GetInt("Stat_14");
        StudiedBooks = PlayerPrefs.GetInt("Stat_15");
        FamiliarsUpgraded = PlayerPrefs.GetInt("Stat_16");
        MakingPotions = PlayerPrefs.GetInt("Stat_17");
        MakingWeapons = PlayerPrefs.GetInt("Stat_18");

       


        //Total Time
        hours = PlayerPrefs.GetFloat("Time1");
        minutes = PlayerPrefs.GetFloat("Time2");
        seconds = PlayerPrefs.GetFloat("Time3");
    }

    void Update()
    {
        // A carry drops the overshoot: 59.98 plus a 0.03 frame becomes 0, not 0.01, and adds one
        // minute. At most one minute and one hour roll over per frame.
        seconds += Time.deltaTime;
        if (seconds >= 60)
        {
            seconds = 0;
            minutes += 1; 
        }
        if (minutes >= 60)
        {
            minutes = 0;
            hours += 1;
        }
    }

    public void UpdateStats()
    {
        // Each part is padded to two digits, so hours 3, minutes 5 and seconds 7.9 give "03 : 05 :
        // 07". Seconds are floored so that 59.9 never shows as 60. Hours of 100 or more show three
        // digits.
        if (Mathf.RoundToInt(hours) < 10)
        {
            h = "0" + Mathf.RoundToInt(hours);
        }
        else
        {
            h = "" + Mathf.RoundToInt(hours);
        }

        if (Mathf.RoundToInt(minutes) < 10)
        {
            m = "0" + Mathf.RoundToInt(minutes);
        }
        else
        {
            m = "" + Mathf.RoundToInt(minutes);
        }

        if (Mathf.FloorToInt(seconds) < 10)
        {
            s = "0" + Mathf.FloorToInt(seconds);
        }
        else
        {
            s = "" + Mathf.FloorToInt(seconds);
        }

        timeText.text = h + " : " + m + " : " + s;


        TextEnemiesKilled.text = "" + EnemiesKilled;
        // The numbers after each slash are fixed totals written here, not counted from game
        // content.
        TextEnemiesFound.text = "" + EnemiesFound + "/47";
        TextBossesKilled.text = "" + BossesKilled + "/11";
        TextMap.text = "" + Map + "/9";
        TextGoldEarned.text = "" + GoldEarned;
        TextEquipmentsOpen.text = "" + EquipmentsOpen + "/92";
        TextEquipmentsDropped.text = "" + EquipmentsDropped;
        TextItemsOpen.text = "" + ItemsOpen + "/49";
        TextItemsDropped.text = "" + ItemsDropped;
        TextSkillsStudied.text = "" + SkillsStudied + "/5";
        TextQuestsCompleted.text = "" + QuestsCompleted + "/11";
        TextDecorationBroken.text = "" + DecorationBroken;
        TextSecretsFound.text = "" + SecretsFound;
        TextStudiedBooks.text = "" + StudiedBooks + "/7";
        TextFamiliarsUpgraded.text = "" + FamiliarsUpgraded + "/4";
        TextMakingPotions.text = "" + MakingPotions;
        TextMakingWeapons.text = "" + MakingWeapons;

    }

    /// <summary>
    /// Changes made since the last call are lost when Start next reloads from PlayerPrefs.
    /// </summary>
    public void saveStatistics()
    {
        PlayerPrefs.SetFloat("Time1", hours);
        PlayerPrefs.SetFloat("Time2", minutes);
        PlayerPrefs.SetFloat("Time3", seconds);
        PlayerPrefs.SetInt("Stat_2", EnemiesKilled);
        PlayerPrefs.SetInt("Stat_3", EnemiesFound);
        PlayerPrefs.SetInt("Stat_4", BossesKilled);
        PlayerPrefs.SetInt("Stat_5", Map);
        PlayerPrefs.SetInt("Stat_6", GoldEarned);
        PlayerPrefs.SetInt("Stat_7", EquipmentsOpen);
        PlayerPrefs.SetInt("Stat_8", EquipmentsDropped);
        PlayerPrefs.SetInt("Stat_9", ItemsOpen);
        PlayerPrefs.SetInt("Stat_10", ItemsDropped);
        PlayerPrefs.SetInt("Stat_11", SkillsStudied);
        PlayerPrefs.SetInt("Stat_12", QuestsCompleted);
        PlayerPrefs.SetInt("Stat_13", DecorationBroken);
        PlayerPrefs.SetInt("Stat_14", SecretsFound);
        PlayerPrefs.SetInt("Stat_15", StudiedBooks);
        PlayerPrefs.SetInt("Stat_16", FamiliarsUpgraded);
        PlayerPrefs.SetInt("Stat_17", MakingPotions);
        PlayerPrefs.SetInt("Stat_18", MakingWeapons);
    }
}
