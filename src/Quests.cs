/*
 * Restores and saves which quest givers and quests are unlocked and finished, keeping that
 * progress in PlayerPrefs as small integer levels per key. On scene start, Start reads each key
 * and replays the progress through giveQuest, calling it once for every level from 0 up to the
 * stored one, so each call only adds state. giveQuest makes the giver and quest buttons
 * interactable, writes localized names and status texts, and sets the quest bools. saveQuests goes
 * the other way, turning current button interactability and bools back into the same integer
 * levels, so the two methods must stay in step key by key and level by level.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every Button field here is read by saveQuests, so each must be assigned in the Inspector;
/// giveQuest also dereferences the Text fields of whichever giver and quest it is called for.
/// </summary>
public class Quests : MonoBehaviour
{
    // переменные/компоненты для квестов
    [Header("TOFUR")]
    public Button TofurQuests_Button; // тумблер квестчика Тофура
    public Text TofurQuests_nameText; // имя квестчика
    //первый квест
    public bool tof_quest_1; // полученность квеста 1
    /// <summary>
    /// Set only when giveQuest gets statusQuest 2 or more for Tofur's first quest, which Start does
    /// for a stored level of 3; saveQuests turns it back into level 3.
    /// </summary>
    public bool tof_quest_1_comp; // выполненность квеста 1
    public Button tof_quest_1_Button; // тумблер квеста 1
    public Text tof_quest_1_StatusText; // текст с статусом квеста 1


    [Header("MAYBER")]
    public Button MayberQuests_Button;
    public Text MayberQuests_nameText;
    //первый квест
    public bool may_quest_1;
    public Button may_quest_1_Button;
    public Text may_quest_1_StatusText;
    //второй квест
    public bool may_quest_2;
    public Button may_quest_2_Button;
    public Text may_quest_2_StatusText;
    //третий квест
    public bool may_quest_3;
    public Button may_quest_3_Button;
    public Text may_quest_3_StatusText;


    [Header("MAYBER")]
    public Button DylanQuests_Button;
    public Text DylanQuests_nameText;
    // первый квест
    public bool dyl_quest_1;
    public Button dyl_quest_1_Button;
    public Text dyl_quest_1_StatusText;
    //второй квест
    public bool dyl_quest_2;
    public Button dyl_quest_2_Button;
    public Text dyl_quest_2_StatusText;
    //третий квест
    public bool dyl_quest_3;
    public Button dyl_quest_3_Button;
    public Text dyl_quest_3_StatusText;
    

    [Header("OTHER")]
    public Button otherQuests_Button;
    public Text otherQuests_nameText;
    //первый квест 
    public bool oth_quest_1;
    public Button oth_quest_1_Button;
    public Text oth_quest_1_StatusText;
    //второй квест
    public bool oth_quest_2;
    public Button oth_quest_2_Button;
    public Text oth_quest_2_StatusText;
    //третий квест
    public bool oth_quest_3;
    public Button oth_quest_3_Button;
    public Text oth_quest_3_StatusText;
    //четвертый квест
    public bool oth_quest_4;
    public Button oth_quest_4_Button;
    public Text oth_quest_4_StatusText;
    // Start is called before the first frame update
    void Start()
    {
        //проверяем получены ли квесты и даём игроку активированные
        if (PlayerPrefs.GetInt("TofurButton") == 1) { giveQuest(1,0 ,0); }//Тофур
        // The nested checks replay each level in order: a stored 3 produces calls with status 0, 1
        // and 2, which enable the button, then set tof_quest_1 and the Completed text, then set
        // tof_quest_1_comp. GetInt returns 0 for a missing key, so a fresh save skips all of this.
        if (PlayerPrefs.GetInt("tof_q1_button") >= 1) { giveQuest(1,1,0); if (PlayerPrefs.GetInt("tof_q1_button") >= 2) { giveQuest(1,1,1); if(PlayerPrefs.GetInt("tof_q1_button") >= 3) { giveQuest(1,1,2);  } } }//1 квест тофуre

        // Giver keys are compared with == 1 and quest keys with >= 1; saveQuests only ever writes
        // 1 for giver keys. A quest key alone still re-enables its giver, because every giveQuest
        // call with questman 2 also makes MayberQuests_Button interactable and writes its name.
        if(PlayerPrefs.GetInt("MayberButton") == 1) { giveQuest(2,0,0); } //Майбер
        // For may_q1_button = 2: giveQuest(2,1,0) enables may_quest_1_Button, then
        // giveQuest(2,1,1) sets may_quest_1 and its status text; any stored value above 2 is
        // treated like 2.
        if(PlayerPrefs.GetInt("may_q1_button") >= 1) { giveQuest(2, 1, 0); if (PlayerPrefs.GetInt("may_q1_button") >= 2) { giveQuest(2, 1, 1); } }
        if(PlayerPrefs.GetInt("may_q2_button") >= 1) { giveQuest(2, 2, 0); if (PlayerPrefs.GetInt("may_q2_button") >= 2) { giveQuest(2, 2, 1); } }
        if(PlayerPrefs.GetInt("may_q3_button") >= 1) { giveQuest(2, 3, 0); if (PlayerPrefs.GetInt("may_q3_button") >= 2) { giveQuest(2, 3, 1); } }

        if (PlayerPrefs.GetInt("DylanButton") == 1) { giveQuest(3, 0, 0); }//Дилан
        if (PlayerPrefs.GetInt("dyl_q1_button") >= 1) { giveQuest(3, 1, 0); if (PlayerPrefs.GetInt("dyl_q1_button") >= 2) { giveQuest(3, 1, 1); } }
        if (PlayerPrefs.GetInt("dyl_q2_button") >= 1) { giveQuest(3, 2, 0); if (PlayerPrefs.GetInt("dyl_q2_button") >= 2) { giveQuest(3, 2, 1); } }
        if (PlayerPrefs.GetInt("dyl_q3_button") >= 1) { giveQuest(3, 3, 0); if (PlayerPrefs.GetInt("dyl_q3_button") >= 2) { giveQuest(3, 3, 1); } }

        // For the fourth giver Start passes only status 0 or 1, which matches giveQuest's branch
        // for questman 4 reacting to status exactly 1.
        if (PlayerPrefs.GetInt("otherButton") == 1) { giveQuest(4, 0, 0); }//Другой кватчик
        if (PlayerPrefs.GetInt("oth_q1_button") >= 1) { giveQuest(4, 1, 0); if (PlayerPrefs.GetInt("oth_q1_button") >= 2) { giveQuest(4, 1, 1); } }
        if (PlayerPrefs.GetInt("oth_q2_button") >= 1) { giveQuest(4, 2, 0); if (PlayerPrefs.GetInt("oth_q2_button") >= 2) { giveQuest(4, 2, 1); } }
        if (PlayerPrefs.GetInt("oth_q3_button") >= 1) { giveQuest(4, 3, 0); if (PlayerPrefs.GetInt("oth_q3_button") >= 2) { giveQuest(4, 3, 1); } }
        if (PlayerPrefs.GetInt("oth_q4_button") >= 1) { giveQuest(4, 4, 0); if (PlayerPrefs.GetInt("oth_q4_button") >= 2) { giveQuest(4, 4, 1); } }
    }
    // сохранение активированных квестов
    public void saveQuests()
    {
        // Each key ends up with the highest level that applies, because later SetInt calls on the
        // same key overwrite earlier ones; writing 3, 2, 1 in reverse order would store 1 for a
        // completed quest. No branch writes 0 or lowers a key, so a button that is no longer
        // interactable leaves its earlier value in place.
        if (TofurQuests_Button.interactable) { PlayerPrefs.SetInt("TofurButton", 1); }
        if (tof_quest_1_Button.interactable) { PlayerPrefs.SetInt("tof_q1_button", 1); }
        if (tof_quest_1) { PlayerPrefs.SetInt("tof_q1_button", 2); }
        // Level 3 is what Start turns back into giveQuest(1,1,2).
        if (tof_quest_1_comp) { PlayerPrefs.SetInt("tof_q1_button", 3); }

        // These keys use level 1 for an interactable quest button and level 2 for a set bool,
        // mirroring the two nested checks in Start.
        if(MayberQuests_Button.interactable) { PlayerPrefs.SetInt("MayberButton", 1); }
        if(may_quest_1_Button.interactable) { PlayerPrefs.SetInt("may_q1_button", 1); } 
        if(may_quest_1) { PlayerPrefs.SetInt("may_q1_button", 2); }
        if(may_quest_2_Button.interactable) { PlayerPrefs.SetInt("may_q2_button", 1); }
        if(may_quest_2) { PlayerPrefs.SetInt("may_q2_button", 2); }
        if(may_quest_3_Button.interactable) { PlayerPrefs.SetInt("may_q3_button", 1); }
        if(may_quest_3) { PlayerPrefs.SetInt("may_q3_button", 2); }

        if (DylanQuests_Button.interactable) { PlayerPrefs.SetInt("DylanButton", 1); }
        if (dyl_quest_1_Button.interactable) { PlayerPrefs.SetInt("dyl_q1_button", 1); }
        if (dyl_quest_1) { PlayerPrefs.SetInt("dyl_q1_button", 2); }
        if (dyl_quest_2_Button.interactable) { PlayerPrefs.SetInt("dyl_q2_button", 1); }
        if (dyl_quest_2) { PlayerPrefs.SetInt("dyl_q2_button", 2); }
        if (dyl_quest_3_Button.interactable) { PlayerPrefs.SetInt("dyl_q3_button", 1); }
        if (dyl_quest_3) { PlayerPrefs.SetInt("dyl_q3_button", 2); }

        // The key names here must match the strings read in Start exactly; a mismatch on either
        // side means progress is written but never restored.
        if (otherQuests_Button.interactable) { PlayerPrefs.SetInt("otherButton", 1); }
        if (oth_quest_1_Button.interactable) { PlayerPrefs.SetInt("oth_q1_button", 1); }
        if (oth_quest_1) { PlayerPrefs.SetInt("oth_q1_button", 2); }
        if (oth_quest_2_Button.interactable) { PlayerPrefs.SetInt("oth_q2_button", 1); }
        if (oth_quest_2) { PlayerPrefs.SetInt("oth_q2_button", 2); }
        if (oth_quest_3_Button.interactable) { PlayerPrefs.SetInt("oth_q3_button", 1); }
        if (oth_quest_3) { PlayerPrefs.SetInt("oth_q3_button", 2); }
        if (oth_quest_4_Button.interactable) { PlayerPrefs.SetInt("oth_q4_button", 1); }
        if (oth_quest_4) { PlayerPrefs.SetInt("oth_q4_button", 2); }
    }
    // выдача квеста  
    public void giveQuest(int questman, int questNumber, int statusQuest) // квестчик, номер квеста, статус квеста
    {
        // questNumber 0 only enables the giver button and writes its name, and so does any
        // questNumber with no matching branch for this giver. The questman blocks are separate
        // ifs, so a questman outside 1 to 4 changes nothing.
        if (questman == 1)
        {
            TofurQuests_Button.interactable = true;
            // Russian, Ukrainian and Belarusian system languages get the Russian name; every other
            // language gets the English one. The same check repeats for each name and status text
            // below, so supporting another language means changing all of them.
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                TofurQuests_nameText.text = "Тофур";
            }
            else
            {
                TofurQuests_nameText.text = "Tofur";
            }
            //первый квест
            if (questNumber == 1)
            {
                // The quest button is enabled for any status, including 0, which is the level
                // Start uses for a quest that was only unlocked.
                tof_quest_1_Button.interactable = true;
                // statusQuest 0 leaves tof_quest_1 and the status text as they are rather than
                // clearing them, so calls only ever add progress.
                if (statusQuest >= 1)
                {
                    tof_quest_1 = true;
                    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    {
                        tof_quest_1_StatusText.text = "Выполнено";
                    }
                    else
                    {
                        tof_quest_1_StatusText.text = "Completed";
                    }
                    // Status 1 already shows the Completed text; only status 2 or more also sets
                    // tof_quest_1_comp, which is what gives saveQuests its level 3.
                    if (statusQuest >= 2)
                    {
                        tof_quest_1_comp = true;
                    }
                    // EnglishText is disabled only on this path, after the status text is written.
                    // GetComponent returns null when the Text object lacks that component, and
                    // setting enabled would then throw.
                    tof_quest_1_StatusText.GetComponent<EnglishText>().enabled = false;
                }
            }
        }

        // Mayber's quests follow Tofur's pattern without a completion flag: any status of 1 or
        // more sets the bool and the Completed text.
        if (questman == 2)
        {
            MayberQuests_Button.interactable = true;
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                MayberQuests_nameText.text = "Майбер";
            }
            else
            {
                MayberQuests_nameText.text = "Mayber";
            }
            //первый квест
            if (questNumber == 1)
            {
                may_quest_1_Button.interactable = true;
                if (statusQuest >= 1)
                {
                    may_quest_1 = true;
                    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    {
                        may_quest_1_StatusText.text = "Выполнено";
                    }
                    else
                    {
                        may_quest_1_StatusText.text = "Completed";
                    }
                    may_quest_1_StatusText.GetComponent<EnglishText>().enabled = false;
                }
            }
            //второй квест
            if (questNumber == 2)
            {
                may_quest_2_Button.interactable = true;
                if (statusQuest >= 1)
                {
                    may_quest_2 = true;
                    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    {
                        may_quest_2_StatusText.text = "Выполнено";
                    }
                    else
                    {
                        may_quest_2_StatusText.text = "Completed";
                    }
                    may_quest_2_StatusText.GetComponent<EnglishText>().enabled = false;
                }
            }
            //третий квест
            if (questNumber == 3)
            {
                may_quest_3_Button.interactable = true;
                if (statusQuest >= 1)
                {
                    may_quest_3 = true;
                    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    {
                        may_quest_3_StatusText.text = "Выполнено";
                    }
                    else
                    {
                        may_quest_3_StatusText.text = "Completed";
                    }
                    may_quest_3_StatusText.GetComponent<EnglishText>().enabled = false;
                }
            }
        }

        // Dylan's block repeats Mayber's with the dyl_ fields; Start feeds it levels 0 to 2 from
        // dyl_q1_button through dyl_q3_button.
        if (questman == 3)
        {
            DylanQuests_Button.interactable = true;
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                DylanQuests_nameText.text = "Дилан";
            }
            else
            {
                DylanQuests_nameText.text = "Dylan";
            }
            //первый квест
            if (questNumber == 1)
            {
                dyl_quest_1_Button.interactable = true;
                if (statusQuest >= 1)
                {
                    dyl_quest_1 = true;
                    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    {
                        dyl_quest_1_StatusText.text = "Выполнено";
                    }
                    else
                    {
                        dyl_quest_1_StatusText.text = "Completed";
                    }
                    dyl_quest_1_StatusText.GetComponent<EnglishText>().enabled = false;
                }
            }
            //второй квест
            if (questNumber == 2)
            {
                dyl_quest_2_Button.interactable = true;
                if (statusQuest >= 1)
                {
                    dyl_quest_2 = true;
                    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    {
                        dyl_quest_2_StatusText.text = "Выполнено";
                    }
                    else
                    {
                        dyl_quest_2_StatusText.text = "Completed";
                    }
                    dyl_quest_2_StatusText.GetComponent<EnglishText>().enabled = false;
                }
            }
            //третий квест
            if (questNumber == 3)
            {
                dyl_quest_3_Button.interactable = true;
                if (statusQuest >= 1)
                {
                    dyl_quest_3 = true;
                    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    {
                        dyl_quest_3_StatusText.text = "Выполнено";
                    }
                    else
                    {
                        dyl_quest_3_StatusText.text = "Completed";
                    }
                    dyl_quest_3_StatusText.GetComponent<EnglishText>().enabled = false;
                }
            }
        }

        //прочее
        if(questman == 4)
        {
            // This giver's label is a fixed category name, localized with the same language check.
            otherQuests_Button.interactable = true;
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                otherQuests_nameText.text = "Прочее";
            }
            else
            {
                otherQuests_nameText.text = "Other";
            }
            //первый квест
            if (questNumber == 1)
            {
                oth_quest_1_Button.interactable = true;
                // Here the test is statusQuest == 1 rather than the >= 1 used for the other
                // givers, so status 2 or more enables the button but leaves oth_quest_1 and its
                // text unset; Start only ever passes 0 or 1 for these quests.
                if (statusQuest == 1)
                {
                    oth_quest_1 = true;
                    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    {
                        oth_quest_1_StatusText.text = "Выполнено";
                    }
                    else
                    {
                        oth_quest_1_StatusText.text = "Completed";
                    }
                    oth_quest_1_StatusText.GetComponent<EnglishText>().enabled = false;
                }
            }
            //второй квест
            if (questNumber == 2)
            {
                oth_quest_2_Button.interactable = true;
                if (statusQuest == 1)
                {
                    oth_quest_2 = true;
                    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    {
                        oth_quest_2_StatusText.text = "Выполнено";
                    }
                    else
                    {
                        oth_quest_2_StatusText.text = "Completed";
                    }
                    oth_quest_2_StatusText.GetComponent<EnglishText>().enabled = false;
                }
            }
            //третий квест
            if (questNumber == 3)
            {
                oth_quest_3_Button.interactable = true;
                if (statusQuest == 1)
                {
                    oth_quest_3 = true;
                    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    {
                        oth_quest_3_StatusText.text = "Выполнено";
                    }
                    else
                    {
                        oth_quest_3_StatusText.text = "Completed";
                    }
                    oth_quest_3_StatusText.GetComponent<EnglishText>().enabled = false;
                }
            }
            //четвертый квест
            if (questNumber == 4)
            {
                // Quest 4 exists only for this giver; its key oth_q4_button is read in Start and
                // written in saveQuests like the others.
                oth_quest_4_Button.interactable = true;
                if (statusQuest == 1)
                {
                    oth_quest_4 = true;
                    if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    {
                        oth_quest_4_StatusText.text = "Выполнено";
                    }
                    else
                    {
                        oth_quest_4_StatusText.text = "Completed";
                    }
                    oth_quest_4_StatusText.GetComponent<EnglishText>().enabled = false;
                }
            }
        }
    }
}
