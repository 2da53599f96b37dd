/*
 * Runs a scripted conversation. startTalk or talk locks player control, opens the dialog window,
 * turns the player toward this object and sets a flag, and Update shows the next panel once a
 * shared timer passes. Button handlers grant starting gear (getMage or getArcher), hand out the
 * quest (EndDialog) and pay the reward (q_1_end). The PlayerPrefs key "tof_q1_button" gates the
 * talk button: at 2 talk may replay and EndDialog makes the button clickable, and at 3 Start hides
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TofurTalk : MonoBehaviour
{
    public Button buttonTalk;

    public GameObject Control;
    public GameObject Pelrinix;

    public GameObject questsScript;
    public GameObject dialogWindow;

    public GameObject dialog_1;
    public GameObject quest_1_1_message;
    public GameObject dialog_1_afterQuest_1_1;
    public GameObject dialog_1_skipButton;

    public AudioClip questAdd;

    public GameObject staff_1;
    public GameObject fireBook;
    public GameObject manaPotion;

    public GameObject bow_1;
    public GameObject arrow_1;
    public GameObject healPotion;

    /// <summary>
    /// Each flag sets up one delayed step in Update. All three share dialog_1_timer, so whatever
    /// sets a flag must zero the timer first, or the step fires early.
    /// </summary>
    bool dialog_1_go;
    bool dialog_1_quest_1_1_go;
    bool giveQuest_1_1;

    /// <summary>
    /// Seconds since the current delayed step was set, advanced by Time.deltaTime in Update.
    /// </summary>
    float dialog_1_timer;

    public GameObject potion_2;

    // Start is called before the first frame update
    void Start()
    {
        // Only makes the button clickable when the quest flag is already set. Otherwise the button
        // keeps the state it was given in the scene.
        if (questsScript.GetComponent<Quests>().tof_quest_1)
        {
            buttonTalk.interactable = true;
        }

        // GetInt returns 0 for a missing key, so on a fresh save the button stays visible.
        if (PlayerPrefs.GetInt("tof_q1_button") == 3)
        {
            buttonTalk.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (dialog_1_go)
        {
            dialog_1_timer += Time.deltaTime;
            // Fires on the first frame past 0.5 s. Clearing the flag keeps SetActive from
            // repeating, but the timer is left running for the next step to reset.
            if (dialog_1_timer > 0.5f)
            {
                dialog_1.SetActive(true);
                dialog_1_go = false;
            }
        }

        if (dialog_1_quest_1_1_go)
        {
            // Shares the timer with the step above. talk zeroes it before setting this flag.
            dialog_1_timer += Time.deltaTime;
            if (dialog_1_timer > 0.5f)
            {
                dialog_1_afterQuest_1_1.SetActive(true);
                dialog_1_quest_1_1_go = false;
            }
        }

        if (giveQuest_1_1)
        {
            dialog_1_timer += Time.deltaTime;
            // Waits a full second, then locks control and shows the quest message. The timer is
            // zeroed here so a later sequence starts from 0.
            if (dialog_1_timer > 1f)
            {
                questsScript.GetComponent<Quests>().giveQuest(1, 1, 0); // квест "Найти и отдать зелье Толстяку в таверне"
                Control.SetActive(false);
                Pelrinix.GetComponent<PelrinixController>().stopMove();
                Pelrinix.GetComponent<PelrinixController>().time(0f);
                quest_1_1_message.SetActive(true);
                dialog_1_timer = 0;

                giveQuest_1_1 = false;
            }
        }
    }

    public void startTalk()
    {
        // Hides the control UI and disables player input before the dialog opens, so the player
        // cannot move during the first panel's 0.5 s delay.
        Control.SetActive(false);
        dialogWindow.SetActive(true);
        dialog_1_go = true;
        dialog_1_timer = 0;
        Pelrinix.GetComponent<PelrinixController>().ControlOn = false;
        Pelrinix.GetComponent<PelrinixController>().stopAction();

        // The sign picks the player's facing. Example: this x = 5 and player x = 2 gives range 3,
        // so the player gets rotation 0. A negative range flips the player 180° about y, and
        // exactly 0 leaves the rotation unchanged.
        float range = transform.position.x - Pelrinix.transform.position.x;

        if (range > 0)
        {
            Pelrinix.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        if (range < 0)
        {
            Pelrinix.transform.rotation = Quaternion.Euler(0, 180, 0);
        }

        // Hiding the button stops a second click from restarting the sequence while the dialog is
        // open.
        buttonTalk.gameObject.SetActive(false);
    }

    public void talk()
    {
        // Acts only when the saved value is 2 and this object's plotsObjects.isTrue is set, which
        // EndDialog does. Otherwise the click does nothing.
        if (PlayerPrefs.GetInt("tof_q1_button") == 2 && GetComponent<plotsObjects>().isTrue)
        {
            Control.SetActive(false);
            dialogWindow.SetActive(true);
            dialog_1_quest_1_1_go = true;
            dialog_1_timer = 0;
            // The skip button is shown only on this replay path, not in startTalk.
            dialog_1_skipButton.SetActive(true);
            Pelrinix.GetComponent<PelrinixController>().ControlOn = false;
            Pelrinix.GetComponent<PelrinixController>().stopAction();

            float range = transform.position.x - Pelrinix.transform.position.x;

            if (range > 0)
            {
                Pelrinix.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            if (range < 0)
            {
                Pelrinix.transform.rotation = Quaternion.Euler(0, 180, 0);
            }
            // Passes 2 as the last argument, where EndDialog and the delayed step in Update pass
            // 0.
            questsScript.GetComponent<Quests>().giveQuest(1, 1, 2); // квест "Найти и отдать зелье Толстяку в таверне"

            buttonTalk.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each statistic counter rises only if its item was still closed. The checks run before isOpen
    /// is set to true, so moving them after would stop any counting. Example: staff already open
    /// and fireBook closed gives EquipmentsOpen +1, while all three number fields still rise by 1.
    /// </summary>
    public void getMage()
    {
        if (staff_1.GetComponent<Enquipment>().isOpen == false)
        {
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsOpen += 1;
        }

        if (fireBook.GetComponent<Enquipment>().isOpen == false)
        {
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsOpen += 1;
        }

        if (manaPotion.GetComponent<itemScript>().isOpen == false)
        {
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsOpen += 1;
        }

        staff_1.GetComponent<Enquipment>().open();
        staff_1.GetComponent<Enquipment>().isOpen = true;
        staff_1.GetComponent<Enquipment>().number += 1;

        fireBook.GetComponent<Enquipment>().open();
        fireBook.GetComponent<Enquipment>().isOpen = true;
        fireBook.GetComponent<Enquipment>().number += 1;

        manaPotion.GetComponent<itemScript>().open();
        manaPotion.GetComponent<itemScript>().isOpen = true;
        manaPotion.GetComponent<itemScript>().number += 1;
    }

    /// <summary>
    /// Same pattern as getMage for the bow, arrow and heal potion. A repeat call adds to number but
    /// not to the statistics.
    /// </summary>
    public void getArcher()
    {
        if (bow_1.GetComponent<Enquipment>().isOpen == false)
        {
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsOpen += 1;
        }

        if (arrow_1.GetComponent<Enquipment>().isOpen == false)
        {
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsOpen += 1;
        }

        if (healPotion.GetComponent<itemScript>().isOpen == false)
        {
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsOpen += 1;
        }

        bow_1.GetComponent<Enquipment>().open();
        bow_1.GetComponent<Enquipment>().isOpen = true;
        bow_1.GetComponent<Enquipment>().number += 1;

        arrow_1.GetComponent<Enquipment>().open();
        arrow_1.GetComponent<Enquipment>().isOpen = true;
        arrow_1.GetComponent<Enquipment>().number += 1;

        healPotion.GetComponent<itemScript>().open();
        healPotion.GetComponent<itemScript>().isOpen = true;
        healPotion.GetComponent<itemScript>().number += 1;
    }

    public void EndDialog()
    {
        // Sets the flag that talk requires, so the dialog can be replayed later.
        GetComponent<plotsObjects>().isTrue = true;
        questsScript.GetComponent<Quests>().giveQuest(1, 1, 0); // квест "Найти и отдать зелье Толстяку в таверне"

        Pelrinix.GetComponent<PelrinixController>().play(questAdd);
        quest_1_1_message.SetActive(true);
        buttonTalk.gameObject.SetActive(true);
        // Sets UnHide and clears Hide so the button's Animator plays it back into view after
        // startTalk hid it.
        buttonTalk.GetComponent<Animator>().SetBool("UnHide", true);
        buttonTalk.GetComponent<Animator>().SetBool("Hide", false);

        // The button is shown in any case but stays clickable only when the saved value is 2,
        // which is the same value talk checks.
        if (PlayerPrefs.GetInt("tof_q1_button") == 2)
        {
            buttonTalk.interactable = true;
        }
        else
        {
            buttonTalk.interactable = false;
        }
    }

    public void q_1_end()
    {
        // Counts one completed quest on every call, since nothing here guards against a repeat.
        Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().QuestsCompleted += 1;

        // ItemsOpen counts potion_2 only the first time it opens. Every call still adds 2 to its
        // stack and 200 Exp.
        if (potion_2.GetComponent<itemScript>().isOpen == false)
        {
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsOpen += 1;
        }

        potion_2.GetComponent<itemScript>().open();
        potion_2.GetComponent<itemScript>().isOpen = true;
        potion_2.GetComponent<itemScript>().number += 2;
        Pelrinix.GetComponent<PelrinixStats>().Exp += 200;

        buttonTalk.gameObject.SetActive(false);
    }
}
