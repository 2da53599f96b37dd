/*
 * While enabled, fires a missile every shotCycle seconds and hands each missile the player
 * reference.
 */
using UnityEngine;

public class gunCont : MonoBehaviour
{
	public GameObject Pelrinix;
	public GameObject missile;
	public Transform missileSpawn;
	public float shotCycle, timer;
	void Update()
	{
	    timer = timer + Time.deltaTime;
		if (timer >= shotCycle)
		{
			// Missiles are parented under the parent of the current room's destrEffect, alongside
			// that room's objects.
			GameObject ms_1 = Instantiate(missile, missileSpawn.position, transform.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
			ms_1.GetComponent<Arrow>().Pelrinix = Pelrinix;
			timer = 0f;
		}
	}
}
