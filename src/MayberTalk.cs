/*
 * Runs a second NPC's three-stage quest chain. Each frame, Update decides whether the shared talk
 * button is clickable, and talk opens the dialogue for the stage in progress. The q_n_end methods
 * take the required items, give rewards and unlock the next stage through giveQuest with first
 * argument 2. Stage 1 needs 4 convalist and 4 iron ore, stage 2 needs 60 living rose kills and
 * stage 3 at least one mDragon kill, both read from the player's EnemyKills. All three dialogues
 * share one 0.5 s delay timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class MayberTalk : MonoBehaviour {

	public GameObject Pelrinix;
	public Button talkButton;
	/// <summary>
	/// Objects whose itemScript number fields hold the counts of stage 1's materials.
	/// </summary>
	public GameObject questScript, convalistScript, IronOreScript;
	/// <summary>
	/// Reward items; the isOpen flag on each decides whether awarding it counts toward ItemsOpen.
	/// </summary>
	public GameObject potion_1, healPotion_3, ManaPotion_3;
	public GameObject dialogWindow_q_1_1;
	private bool dialog_1_go;
	private float dialog_1_timer;
	public GameObject dialog_1;
	public GameObject quest_1_2_message;

	public GameObject dialogWindow_q_2_1;
	private bool dialog_2_go;
	public GameObject dialog_1_2;
	public GameObject quest_2_2_message;
		private bool dialog_3_go;
	public GameObject dialogWindow_q_3_1;
	public GameObject dialog_1_3;
	public GameObject quest_3_2_message;


	void Update () {
		// Only this block sets the button false. The next two can only turn it on, so when a later
		// stage is active but its kill count is short, the false from here stays.
		if (questScript.GetComponent<Quests> ().may_quest_1_Button.interactable && !questScript.GetComponent<Quests> ().may_quest_1) {
			// Both materials must reach 4; 4 convalist and 3 ore keep the button disabled.
			if (convalistScript.GetComponent<itemScript> ().number >= 4 && IronOreScript.GetComponent<itemScript> ().number >= 4) {
				talkButton.interactable = true;
			} else {
				talkButton.interactable = false;
			}
		} else {
			talkButton.interactable = false;
		}

		if (questScript.GetComponent<Quests> ().may_quest_2_Button.interactable && !questScript.GetComponent<Quests> ().may_quest_2) {
			// Compares a running total; neither this script nor q_2_end resets it.
			if (Pelrinix.GetComponent<EnemyKills>().livingRoseKills >= 60) {
				talkButton.interactable = true;
			}
		}

		if (questScript.GetComponent<Quests> ().may_quest_3_Button.interactable && !questScript.GetComponent<Quests> ().may_quest_3) {
			if (Pelrinix.GetComponent<EnemyKills>().mDragon >= 1) {
				talkButton.interactable = true;
			}
		}

		// Re-applied every frame, so the button stays hidden once the chain is finished.
		if (questScript.GetComponent<Quests> ().may_quest_3) {
			talkButton.gameObject.SetActive (false);
		}

		// Each delayed dialogue runs on dialog_1_timer, which the matching talk branch reset to 0,
		// so the first line appears 0.5 s after the window opens.
		if (dialog_1_go) {
			dialog_1_timer += Time.deltaTime;
			if (dialog_1_timer >= 0.5f) {
				dialog_1.SetActive (true);
				dialog_1_go = false;
			}
		}

		if (dialog_2_go) {
			dialog_1_timer += Time.deltaTime;
			if (dialog_1_timer >= 0.5f) {
				dialog_1_2.SetActive (true);
				dialog_2_go = false;
			}
		}

		if (dialog_3_go) {
			dialog_1_timer += Time.deltaTime;
			if (dialog_1_timer >= 0.5f) {
				dialog_1_3.SetActive (true);
				dialog_3_go = false;
			}
		}
	}


	public void talk () {
		// These are separate ifs with no item or kill checks of their own. talk relies on Update
		// having enabled the button, and every available, unfinished stage runs in the same call.
		if (questScript.GetComponent<Quests>().may_quest_1_Button.interactable && !questScript.GetComponent<Quests>().may_quest_1) {
			Pelrinix.GetComponent<PelrinixController> ().control.SetActive (false);
			dialogWindow_q_1_1.SetActive (true);
			dialog_1_go = true;
			dialog_1_timer = 0f;
			Pelrinix.GetComponent<PelrinixController> ().ControlOn = false;
			Pelrinix.GetComponent<PelrinixController> ().stopAction ();
			// Turns the player toward the NPC: positive dir gives rotation 0, negative gives 180
			// degrees about y, and 0 keeps the current facing.
			float dir = transform.position.x - Pelrinix.transform.position.x;
			if (dir > 0f) {
				Pelrinix.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			if (dir < 0f) {
				Pelrinix.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			talkButton.gameObject.SetActive (false);
		}

		if (questScript.GetComponent<Quests>().may_quest_2_Button.interactable && !questScript.GetComponent<Quests>().may_quest_2) {
			Pelrinix.GetComponent<PelrinixController> ().control.SetActive (false);
			dialogWindow_q_2_1.SetActive (true);
			dialog_2_go = true;
			dialog_1_timer = 0f;
			Pelrinix.GetComponent<PelrinixController> ().ControlOn = false;
			Pelrinix.GetComponent<PelrinixController> ().stopAction ();
			float dir = transform.position.x - Pelrinix.transform.position.x;
			if (dir > 0f) {
				Pelrinix.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			if (dir < 0f) {
				Pelrinix.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			talkButton.gameObject.SetActive (false);
		}

		if (questScript.GetComponent<Quests>().may_quest_3_Button.interactable && !questScript.GetComponent<Quests>().may_quest_3) {
			Pelrinix.GetComponent<PelrinixController> ().control.SetActive (false);
			dialogWindow_q_3_1.SetActive (true);
			dialog_3_go = true;
			dialog_1_timer = 0f;
			Pelrinix.GetComponent<PelrinixController> ().ControlOn = false;
			Pelrinix.GetComponent<PelrinixController> ().stopAction ();
			float dir = transform.position.x - Pelrinix.transform.position.x;
			if (dir > 0f) {
				Pelrinix.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			if (dir < 0f) {
				Pelrinix.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			talkButton.gameObject.SetActive (false);
		}
	}

	public void q_1_end () {
		// Closes stage 1 with (2,1,1) and opens stage 2 with (2,2,0); q_2_end repeats this one
		// stage on.
		questScript.GetComponent<Quests> ().giveQuest (2,1,1);
		Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().QuestsCompleted++;
		questScript.GetComponent<Quests> ().giveQuest (2,2,0);
		quest_1_2_message.SetActive (true);
		// Takes exactly what the Update gate demanded, so 6 iron ore become 2.
		convalistScript.GetComponent<itemScript> ().number -= 4;
		IronOreScript.GetComponent<itemScript> ().number -= 4;
		// Read before isOpen is forced true below, so the statistic counts the potion only on its
		// first award.
		if (!potion_1.GetComponent<itemScript> ().isOpen) {
			Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().ItemsOpen++;
		}
		potion_1.GetComponent<itemScript> ().open ();
		potion_1.GetComponent<itemScript> ().isOpen = true;
		// Adds to any potions already held; 1 becomes 5.
		potion_1.GetComponent<itemScript> ().number += 4;
		Pelrinix.GetComponent<PelrinixStats> ().Exp += 100f;
		talkButton.gameObject.SetActive (true);
		talkButton.GetComponent<Animator> ().SetBool ("UnHide", true);
		talkButton.GetComponent<Animator> ().SetBool ("Hide", false);
		talkButton.interactable = false;
	}

	public void q_2_end () {
		questScript.GetComponent<Quests> ().giveQuest (2,2,1);
		Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().QuestsCompleted++;
		questScript.GetComponent<Quests> ().giveQuest (2,3,0);
		quest_2_2_message.SetActive (true);
		// Stage 2 pays only gold and experience; no items or kills are taken.
		Pelrinix.GetComponent<PelrinixStats> ().gold += 2000;
		Pelrinix.GetComponent<PelrinixStats> ().Exp += 175f;
		talkButton.gameObject.SetActive (true);
		talkButton.GetComponent<Animator> ().SetBool ("UnHide", true);
		talkButton.GetComponent<Animator> ().SetBool ("Hide", false);
		talkButton.interactable = false;
	}

	public void q_3_end () {
		questScript.GetComponent<Quests> ().giveQuest (2,3,1);
		Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().QuestsCompleted++;
		quest_3_2_message.SetActive (true);

		// Each potion is counted on its own, so ItemsOpen can rise by 0, 1 or 2 in this call.
		if (!healPotion_3.GetComponent<itemScript> ().isOpen) {
			Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().ItemsOpen += 1;
		}
		healPotion_3.GetComponent<itemScript> ().open ();
		healPotion_3.GetComponent<itemScript> ().isOpen = true;
		healPotion_3.GetComponent<itemScript> ().number += 4;

		if (!ManaPotion_3.GetComponent<itemScript> ().isOpen) {
			Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().ItemsOpen += 1;
		}
		ManaPotion_3.GetComponent<itemScript> ().open ();
		ManaPotion_3.GetComponent<itemScript> ().isOpen = true;
		ManaPotion_3.GetComponent<itemScript> ().number += 4;

		Pelrinix.GetComponent<PelrinixStats> ().gold += 4000;
		Pelrinix.GetComponent<PelrinixStats> ().Exp += 400f;
		// Last stage: the button is hidden rather than re-shown as in the earlier end methods.
		talkButton.gameObject.SetActive (false);
	}
}
