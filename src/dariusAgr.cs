/*
 * Trigger zone that starts the linked enemy's DariusCont dialogue when a Pelrinix-tagged collider
 * enters, unless agr is set.
 */
using UnityEngine;

public class dariusAgr : MonoBehaviour
{
	public GameObject enemy;
    private void OnTriggerEnter2D(Collider2D col) {
		if(col.tag=="Pelrinix"&& enemy.GetComponent<DariusCont>() && !enemy.GetComponent<DariusCont>().agr){
			enemy.GetComponent<DariusCont>().startDialogue();
		}
    }
}
