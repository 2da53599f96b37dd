/*
 * Moves the object against its up direction each physics step; touching a Respawn-tagged collider
 * spawns spikes, plays a sound and destroys the object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class spikesMissile : MonoBehaviour {
    
	public float speed;
	public GameObject spikes;
	public GameObject Pelrinix;
	public AudioClip iceDestroy;
	
	void FixedUpdate () {
		transform.position += transform.up *-speed* Time.fixedDeltaTime;
	}
	private void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag=="Respawn"){
			// The spikes are parented under the parent of the next room's destrEffect object,
			// reached through Pelrinix's stats.
			Instantiate(spikes, transform.position,Quaternion.identity,Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
			Pelrinix.GetComponent<PelrinixController>().play(iceDestroy);
			Destroy(gameObject);
		}
	}
}
