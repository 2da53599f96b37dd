/*
 * Three levers share one counter held on the Lever component of mainObj, and each activation
 * raises it by one. Every activation hides its own gate. The activation that brings the count to 3
 * or more also completes quest 4-1, gives rewards, shows a message and halts play. Start checks
 * PlayerPrefs for leverName, and Update replays a saved activation 0.2 s later without sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lever : MonoBehaviour
{
    public GameObject Pelrinix, questsScript, gate, mainObj, questMessage, questTrigger;
    public bool leverIsActive;
    public string leverName;
    /// <summary>
    /// Only the value on mainObj's Lever is read; every lever adds to that one, including mainObj
    /// itself if it is a lever in the set.
    /// </summary>
    public int currentLevers;
    public AudioClip leverActSound;
    bool load;
    float timer;
    void Start()
    {
        // Without mainObj, leverActive would fail on its first dereference, so restoring is
        // skipped.
        if (mainObj != null && PlayerPrefs.HasKey(leverName))
        {
            load = true;
        }
    }
    void Update()
    {
        if (load)
        {
            timer = timer + Time.deltaTime;

            // The restore runs once, on the first frame at or after 0.2 s; load is cleared so it
            // does not repeat.
            if (timer >= 0.2)
            {
                leverActive(false);
                load = false;
            }
        }
    }
    public void leverActive(bool s)
    {
        // Disabling the collider prevents a second activation from counting twice.
        GetComponent<PolygonCollider2D>().enabled = false;
        GetComponent<Animator>().SetBool("On", true);
        leverIsActive = true;
        mainObj.GetComponent<Lever>().currentLevers++;
        if (s)
        {
            Pelrinix.GetComponent<PelrinixController>().play(leverActSound);
        }

        // Example: with two levers already pulled, the third raises currentLevers to 3, and the
        // reward fires. The oth_quest_1 check keeps restored levers from granting it again.
        if (mainObj.GetComponent<Lever>().currentLevers >= 3 && !questsScript.GetComponent<Quests>().oth_quest_1)
        {
            questsScript.GetComponent<Quests>().giveQuest(4, 1, 1);
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().QuestsCompleted++;
            Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().QuestAdd);
            Pelrinix.GetComponent<PelrinixStats>().Exp = Pelrinix.GetComponent<PelrinixStats>().Exp + 200f;
            questTrigger.GetComponent<plotsObjects>().isTrue = true;
            questTrigger.SetActive(false);
            questMessage.SetActive(true);
            Pelrinix.GetComponent<PelrinixController>().control.SetActive(false);
            Pelrinix.GetComponent<PelrinixController>().stopMove();
            Pelrinix.GetComponent<PelrinixController>().time(0f);
        }
        
        gate.gameObject.SetActive(false);
    }
}
