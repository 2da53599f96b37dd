/*
 * On the first trigger entry by any collider, turns colliders_1 on and sets the player's
 * bossBattle flag. Later entries do nothing.
 */
using UnityEngine;

public class wallTrigger : MonoBehaviour {
    public GameObject Pelrinix;
    private bool onT;
    public GameObject colliders_1;
    void OnTriggerEnter2D(Collider2D col){
        if(!onT){
            colliders_1.SetActive(true);
            Pelrinix.GetComponent<PelrinixStats>().bossBattle = true;
            onT = true;
        }
    }
}
