/*
 * Shows the archdemon only if its plot is not done, quest button 3 is interactable and dyl_quest_3
 * is still false.
 */
using UnityEngine;

public class archdemonActive : MonoBehaviour
{
	public GameObject QuestScript, plot, archDemon;
	void Start()
	{
		if (!plot.GetComponent<plotsObjects>().isTrue && QuestScript.GetComponent<Quests>().dyl_quest_3_Button.interactable && !QuestScript.GetComponent<Quests>().dyl_quest_3)
		{
			archDemon.SetActive(true);
		}
	}
}
