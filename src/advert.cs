/*
 * Holds an empty component whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class advert : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
		
	}
}
