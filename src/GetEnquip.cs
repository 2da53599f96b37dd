/*
 * Acts as a pickup in the world that hides itself on Start if PlayerPrefs has the key "itemID" +
 * itemID. On its first contact with a collider tagged "Pelrinix", it unlocks the target item and
 * adds one to its count. It uses the Enquipment component or the itemScript component depending on
 * enquip. It also counts a first unlock in Statistics, plays the controller's getEquip, shows the
 * localized name and deactivates itself.
 */
using UnityEngine;

public class GetEnquip : MonoBehaviour {

	public GameObject itemScript;
	public string itemID;
	public bool enquip;

	/// <summary>
	/// Set on pickup so repeated trigger events before deactivation don't grant the item twice.
	/// </summary>
	bool one;

	public string nameRUS;
	public float sizeRUS;
	public string nameENG;
	public float sizeENG;
	
	void Start () {
		if(PlayerPrefs.HasKey("itemID" + itemID)){
			gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter2D (Collider2D col) {
		if(col.tag == "Pelrinix" && enquip && !one){
			// isOpen is checked before open() sets it, so the statistic only counts the first
			// unlock of an item.
			if (!this.itemScript.GetComponent<Enquipment>().isOpen) {
				col.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().EquipmentsOpen++;
			}
			this.itemScript.GetComponent<Enquipment>().open();
			this.itemScript.GetComponent<Enquipment>().number++;
			col.GetComponent<PelrinixController> ().play (col.GetComponent<PelrinixController> ().getEquip);
			if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian){
				col.GetComponent<PelrinixStats>().itemIndic(nameRUS, sizeRUS);
			} else {
				col.GetComponent<PelrinixStats>().itemIndic(nameENG, sizeENG);
			}
			one = true;
			gameObject.SetActive (false);
		}
		// Same flow as above for ordinary items, using the itemScript component and the ItemsOpen
		// counter.
		if(col.tag == "Pelrinix" && !enquip && !one){
			if (!this.itemScript.GetComponent<itemScript>().isOpen) {
				col.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().ItemsOpen++;
			}
			this.itemScript.GetComponent<itemScript>().open();
			this.itemScript.GetComponent<itemScript>().number++;
			col.GetComponent<PelrinixController> ().play (col.GetComponent<PelrinixController> ().getEquip);
			if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian){
				col.GetComponent<PelrinixStats>().itemIndic(nameRUS, sizeRUS);
			} else {
				col.GetComponent<PelrinixStats>().itemIndic(nameENG, sizeENG);
			}
			one = true;
			gameObject.SetActive (false);
		}
	}
}
