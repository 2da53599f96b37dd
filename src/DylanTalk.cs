/*
 * Drives one NPC's three-stage quest chain. Each frame, Update decides whether the shared talk
 * button is clickable, using quest flags in Quests and item counts. talk opens the dialogue for
 * whichever stage is available and unfinished, and the q_n_end methods pay out rewards and unlock
 * the next stage through giveQuest. All three stages share one talk button and one delay timer.
 * Each talk branch freezes the player (control UI hidden, ControlOn false, stopAction) and turns
 * them to face this NPC, and 0.5 s later Update shows that stage's first dialogue object.
 */
using UnityEngine;
using UnityEngine.UI;

public class DylanTalk : MonoBehaviour {

	public GameObject Pelrinix;
	public Button talkButton;
	public GameObject questScript;
	public GameObject dialogWindow_q_1;
	/// <summary>
	/// Raised by talk and cleared by Update once the delay has passed; dialog_2_go and dialog_3_go
	/// work the same way.
	/// </summary>
	private bool dialog_1_go;
	/// <summary>
	/// Shared by all three stages; each talk branch resets it to 0 before raising its own flag.
	/// </summary>
	private float dialog_1_timer;
	public GameObject dialog_1;
	public GameObject flaskLiquid;
	public GameObject dialogWindow_q_2;
	private bool dialog_2_go;
	public GameObject dialog_1_2;
	public GameObject ingr_1, ingr_2, ingr_3, ingr_4 ,ingr_5 ,ingr_6;
	public GameObject antidemon;
	private bool dialog_3_go;
	public GameObject dialogWindow_q_3;
	public GameObject dialog_1_3;
	public GameObject archPlot;
	public GameObject superPotion;


	void Update () {

		// The checks run in order and later ones overwrite earlier results, so stage 2 and 3 take
		// precedence; only this first block sets false when its stage is not in progress.
		if (questScript.GetComponent<Quests> ().dyl_quest_1_Button.interactable && !questScript.GetComponent<Quests> ().dyl_quest_1) {
			// Stage 1 needs at least one flaskLiquid; with 0 the button stays disabled.
			if (flaskLiquid.GetComponent<itemScript> ().number >= 1) {
				talkButton.interactable = true;
			} else {
				talkButton.interactable = false;
			}
		} else {
			talkButton.interactable = false;
		}
			
		if (questScript.GetComponent<Quests> ().dyl_quest_2_Button.interactable && !questScript.GetComponent<Quests> ().dyl_quest_2) {
			// Stage 2 needs 10 of each of the six ingredients, the same amount q_2_end takes away;
			// counts of 12, 10, 10, 10, 10, 9 keep the button disabled.
			if (ingr_1.GetComponent<itemScript> ().number >= 10 && ingr_2.GetComponent<itemScript> ().number >= 10 
				&& ingr_3.GetComponent<itemScript> ().number >= 10 && ingr_4.GetComponent<itemScript> ().number >= 10 
				&& ingr_5.GetComponent<itemScript> ().number >= 10 && ingr_6.GetComponent<itemScript> ().number >= 10) {
					talkButton.interactable = true;
			} else {
				talkButton.interactable = false;
			}
		}

			// Stage 3 can only enable the button, never disable it, and also waits for the
			// archPlot plot flag.
			if (questScript.GetComponent<Quests> ().dyl_quest_3_Button.interactable && !questScript.GetComponent<Quests> ().dyl_quest_3 
				&& archPlot.GetComponent<plotsObjects> ().isTrue) {
				talkButton.interactable = true;
			}


			// Re-applied every frame, so the button stays hidden once the chain is finished.
			if (questScript.GetComponent<Quests> ().dyl_quest_3) {
				talkButton.gameObject.SetActive (false);
			}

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
		// The three checks are separate ifs and do not look at item counts. They rely on Update
		// having enabled the button, and every stage that is available and unfinished runs in the
		// same call.
		if (questScript.GetComponent<Quests>().dyl_quest_1_Button.interactable && !questScript.GetComponent<Quests>().dyl_quest_1) {
			Pelrinix.GetComponent<PelrinixController> ().control.SetActive (false);
			dialogWindow_q_1.SetActive (true);
			dialog_1_go = true;
			dialog_1_timer = 0f;
			Pelrinix.GetComponent<PelrinixController> ().ControlOn = false;
			Pelrinix.GetComponent<PelrinixController> ().stopAction ();
			// Positive dir means the NPC is to the player's right, so the player gets rotation 0;
			// negative gives 180 degrees about y; exactly 0 leaves the facing unchanged.
			float dir = transform.position.x - Pelrinix.transform.position.x;
			if (dir > 0f) {
				Pelrinix.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			if (dir < 0f) {
				Pelrinix.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			// Hidden during the dialogue; the q_n_end methods bring it back.
			talkButton.gameObject.SetActive (false);
		}

		if (questScript.GetComponent<Quests>().dyl_quest_2_Button.interactable && !questScript.GetComponent<Quests>().dyl_quest_2) {
			Pelrinix.GetComponent<PelrinixController> ().control.SetActive (false);
			dialogWindow_q_2.SetActive (true);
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

		if (questScript.GetComponent<Quests>().dyl_quest_3_Button.interactable && !questScript.GetComponent<Quests>().dyl_quest_3) {
			Pelrinix.GetComponent<PelrinixController> ().control.SetActive (false);
			dialogWindow_q_3.SetActive (true);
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
		// giveQuest gets (3,1,1) for the finished stage and (3,2,0) for the next; q_2_end repeats
		// the pattern one stage on.
		questScript.GetComponent<Quests> ().giveQuest (3,1,1);
		Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().QuestsCompleted++;
		questScript.GetComponent<Quests> ().giveQuest (3,2,0);
		// Clears every flask, not just one; 3 held becomes 0.
		flaskLiquid.GetComponent<itemScript> ().number = 0;
		Pelrinix.GetComponent<PelrinixStats> ().Exp += 1000f;
		// Re-shown through its Animator but left non-interactable until Update finds the next
		// stage's condition met.
		talkButton.gameObject.SetActive (true);
		talkButton.GetComponent<Animator> ().SetBool ("UnHide", true);
		talkButton.GetComponent<Animator> ().SetBool ("Hide", false);
		talkButton.interactable = false;
	}

	public void q_2_end () {
		questScript.GetComponent<Quests> ().giveQuest (3,2,1);
		Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().QuestsCompleted++;
		questScript.GetComponent<Quests> ().giveQuest (3,3,0);
		Pelrinix.GetComponent<PelrinixStats> ().Exp += 2500f;
		// Read before open() is called, so ItemsOpen grows only when the item was closed on entry.
		if (!antidemon.GetComponent<itemScript> ().isOpen) {
			Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().ItemsOpen++;
		}
		antidemon.GetComponent<itemScript> ().open ();
		// Assigns rather than adds, so any existing antidemon count becomes exactly 1.
		antidemon.GetComponent<itemScript> ().number = 1;
		// Matches the 10-per-ingredient gate in Update, so a count of 14 ends at 4.
		ingr_1.GetComponent<itemScript> ().number -= 10;
		ingr_2.GetComponent<itemScript> ().number -= 10;
		ingr_3.GetComponent<itemScript> ().number -= 10;
		ingr_4.GetComponent<itemScript> ().number -= 10;
		ingr_5.GetComponent<itemScript> ().number -= 10;
		ingr_6.GetComponent<itemScript> ().number -= 10;
		talkButton.gameObject.SetActive (true);
		talkButton.GetComponent<Animator> ().SetBool ("UnHide", true);
		talkButton.GetComponent<Animator> ().SetBool ("Hide", false);
		talkButton.interactable = false;
	}

	public void q_3_end () {
		questScript.GetComponent<Quests> ().giveQuest (3,3,1);
		Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().QuestsCompleted++;
		if (!superPotion.GetComponent<itemScript> ().isOpen) {
			Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().ItemsOpen++;
		}
		superPotion.GetComponent<itemScript> ().open ();
		// Adds one potion to whatever was already held, unlike the antidemon assignment in
		// q_2_end.
		superPotion.GetComponent<itemScript> ().number++;
		Pelrinix.GetComponent<PelrinixStats> ().Exp += 2000f;
		// Final stage: the button is hidden instead of re-shown.
		talkButton.gameObject.SetActive (false);
	}
}
