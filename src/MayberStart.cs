/*
 * Starts an NPC's quest chain when the player first enters this object's 2D trigger. The player is
 * frozen and turned toward the NPC, a dialogue window opens, and its first line appears 0.5 s
 * later. givQuest then hands out the first quest and deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MayberStart : MonoBehaviour {

	public GameObject Pelrinix;
	public  GameObject dialogWindow;
	public GameObject questsScript;
	private bool dialog_1_go;
	private float dialog_1_timer;
	public GameObject dialog_1;
	public GameObject quest_2_1_message;

	private bool one;



	void Update () {
		if (dialog_1_go) {
			dialog_1_timer += Time.deltaTime;
			if (dialog_1_timer >= 0.5f) {
				dialog_1.SetActive (true);
				dialog_1_go = false;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		// one stops the trigger from firing again while the object is still active.
		if (col.tag == "Pelrinix" && !one) {
			Pelrinix.GetComponent<PelrinixController> ().control.SetActive (false);
			dialogWindow.SetActive (true);
			dialog_1_go = true;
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
			one = true;

		}
	}

	public void givQuest () {
		questsScript.GetComponent<Quests> ().giveQuest (2,1,0);
		quest_2_1_message.SetActive (true);
		// Marks this object's plot flag; plotsObjects deactivates the object at Start when its
		// PlayerPrefs key exists.
		gameObject.GetComponent<plotsObjects> ().isTrue = true;
		gameObject.SetActive (false);
	}
}
