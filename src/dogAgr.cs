/*
 * Starts the dog enemy's aggro when a collider tagged Pelrinix enters this trigger: it turns the
 * enemy toward the hero, sets agr and plays the alert sound.
 */
using UnityEngine;

public class dogAgr : MonoBehaviour
{
	public GameObject enemy;

	public AudioClip agrSound;

	void OnTriggerEnter2D(Collider2D col)
	{
		// While agr is true, later entries are ignored, so the sound plays only when aggro begins.
		if(col.tag == "Pelrinix" && enemy.GetComponent<dogDemonCont>().agr == false)
		{
			float rangeToPelrinix = enemy.GetComponent<EnemyStats>().hero.transform.position.x - enemy.transform.position.x;
			if (rangeToPelrinix > 0)
			{
				enemy.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
				enemy.GetComponent<dogDemonCont>().rotateLeft = false;
			}
			if (rangeToPelrinix < 0)
			{
				enemy.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
				enemy.GetComponent<dogDemonCont>().rotateLeft = true;
			}
			enemy.GetComponent<dogDemonCont>().agr = true;
			col.GetComponent<PelrinixController>().play(agrSound);
		}
	}

}
