/*
 * Turns on the linked demonBombCont's agr when a Pelrinix-tagged collider enters.
 */
using UnityEngine;

public class bombAgr : MonoBehaviour {

	public GameObject enemy;

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Pelrinix") {
			if (!enemy.GetComponent<demonBombCont> ().agr) {
				enemy.GetComponent<demonBombCont> ().agr = true;
			}
		}
	}
}
