/*
 * Calls the enemy's magCont start when a Pelrinix-tagged collider enters and agr is false.
 */
using UnityEngine;

public class magAgr : MonoBehaviour {

	public GameObject enemy;

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Pelrinix") {
			if (!enemy.GetComponent<magCont> ().agr) {
				enemy.GetComponent <magCont> ().start();
			}
		}
	}
}
