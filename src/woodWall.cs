/*
 * When an explosive arrow, tagged "Missle", enters this trigger, quest 4-2 is completed:
 * statistics and experience are raised, time is halted and the completion message appears. The
 * quest trigger is then marked done and hidden, the wall's Animator starts and this plot object is
 * marked done.
 */
using UnityEngine;

public class woodWall : MonoBehaviour
{
	public GameObject Pelrinix, QuestScript, quest_4_2_Completed, quest_4_2_trigger;
	void OnTriggerEnter2D(Collider2D col)
	{
		// Ordinary arrows carry the same tag, but explosiveArrow must be set for the wall to
		// react.
		if (col.tag == "Missle" && col.GetComponent<Arrow>().explosiveArrow)
			{
				Pelrinix.GetComponent<PelrinixController>().control.SetActive(false);
				QuestScript.GetComponent<Quests>().giveQuest(4, 2, 1);
				Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().QuestAdd);
				Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().QuestsCompleted++;
                Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().SecretsFound++;
                Pelrinix.GetComponent<PelrinixStats>().Exp = Pelrinix.GetComponent<PelrinixStats>().Exp + 500f;
                Time.timeScale = 0f;
			    quest_4_2_Completed.SetActive(true);
				// Marking the trigger's plot done before hiding it records that the quest no
				// longer needs the trigger.
				quest_4_2_trigger.GetComponent<plotsObjects>().isTrue = true;
				quest_4_2_trigger.SetActive(false);
				GetComponent<Animator>().enabled = true;
			    GetComponent<plotsObjects>().isTrue = true;
			}
	}
}
