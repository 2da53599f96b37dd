/*
 * Runs one forging recipe in the UI. descr shows up to four material labels with the owned count,
 * colours each label, and sets whether the create button can be clicked. create credits the
 * crafted item, statistics and experience, subtracts the materials, then calls descr again.
 * numberOfMaterials sets how many of the four material slots are read, in order from slot 1, and
 * higher slots are ignored. Translated label texts are cached on the first descr call and reused
 * after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForgeItem : MonoBehaviour
{

	/// <summary>
	/// Chooses how create reads ItemScript: as Enquipment, counted under MakingWeapons, or as
	/// itemScript, counted under MakingPotions.
	/// </summary>
	public bool Equip;
	public int numberOfMaterials;

	[Header("МАТЕРИАЛ 1")]
	public GameObject material_1;
	public int material_1_needNumber;
	public Text material_1_text;

	[Header("МАТЕРИАЛ 2")]
	public GameObject material_2;
	public int material_2_needNumber;
	public Text material_2_text;

	[Header("МАТЕРИАЛ 3")]
	public GameObject material_3;
	public int material_3_needNumber;
	public Text material_3_text;

	[Header("МАТЕРИАЛ 4")]
	public GameObject material_4;
	public int material_4_needNumber;
	public Text material_4_text;

	public GameObject ItemScript;
	public Button createButton;

	public Color enoughMaterialsColor;
	public Color notEnoughMaterialsColor;

	public float expForCreate;

	/// <summary>
	/// Hold the translated base label texts. Each refresh writes the text back with a count suffix,
	/// so re-reading the label later would stack suffixes like "Ore (3) (3)".
	/// </summary>
	string t1;
	string t2;
	string t3;
	string t4;

	/// <summary>
	/// Set after the first caching pass so translate runs and t1 to t4 are filled only once.
	/// </summary>
	bool one;

	public void descr ()
	{
		if (!one) {
			if (numberOfMaterials >= 1) {
				material_1_text.GetComponent<EnglishText> ().translate ();
				t1 = material_1_text.text;
			}
			if (numberOfMaterials >= 2) {
				material_2_text.GetComponent<EnglishText> ().translate ();
				t2 = material_2_text.text;
			}
			if (numberOfMaterials >= 3) {
				material_3_text.GetComponent<EnglishText> ().translate ();
				t3 = material_3_text.text;
			}
			if (numberOfMaterials >= 4) {
				material_4_text.GetComponent<EnglishText> ().translate ();
				t4 = material_4_text.text;
			}
			one = true;
		}
		// Slot blocks run in order, and each one can overwrite the button state. A slot sets it
		// true only when every slot up to it is met, and false when its own count is short.
		// Example: slot 1 needs 3 and has 5, slot 2 needs 2 and has 1. Slot 1 sets true, then slot
		// 2 shows "(1)" in the short colour and sets false.
		if (numberOfMaterials >= 1) {
			material_1_text.text = t1 + " (" + material_1.GetComponent<itemScript> ().number + ")";
			if (material_1.GetComponent<itemScript> ().number >= material_1_needNumber) {
				material_1_text.color = enoughMaterialsColor;
				createButton.interactable = true;
			}
			if (material_1.GetComponent<itemScript> ().number < material_1_needNumber) {
				material_1_text.color = notEnoughMaterialsColor;
				createButton.interactable = false;
			}
		}
		if (numberOfMaterials >= 2) {
			material_2_text.text = t2 + " (" + material_2.GetComponent<itemScript> ().number + ")";
			if (material_2.GetComponent<itemScript> ().number >= material_2_needNumber) {
				material_2_text.color = enoughMaterialsColor;
			}

			if (material_1.GetComponent<itemScript> ().number >= material_1_needNumber && material_2.GetComponent<itemScript> ().number >= material_2_needNumber) {
				createButton.interactable = true;
			}
			if (material_2.GetComponent<itemScript> ().number < material_2_needNumber) {
				material_2_text.color = notEnoughMaterialsColor;
				createButton.interactable = false;
			}
		} 
		if (numberOfMaterials >= 3) {
			material_3_text.text = t3 + " (" + material_3.GetComponent<itemScript> ().number + ")";
			if (material_3.GetComponent<itemScript> ().number >= material_3_needNumber) {
				material_3_text.color = enoughMaterialsColor;
			}

			if (material_1.GetComponent<itemScript> ().number >= material_1_needNumber && material_2.GetComponent<itemScript> ().number >= material_2_needNumber && material_3.GetComponent<itemScript> ().number >= material_3_needNumber) {
				createButton.interactable = true;
			}
			if (material_3.GetComponent<itemScript> ().number < material_3_needNumber) {
				material_3_text.color = notEnoughMaterialsColor;
				createButton.interactable = false;
			}
		}
		if (numberOfMaterials >= 4) {
			material_4_text.text = t4 + " (" + material_4.GetComponent<itemScript> ().number + ")";
			if (material_4.GetComponent<itemScript> ().number >= material_4_needNumber) {
				material_4_text.color = enoughMaterialsColor;
			}

			if (material_1.GetComponent<itemScript> ().number >= material_1_needNumber && material_2.GetComponent<itemScript> ().number >= material_2_needNumber && material_3.GetComponent<itemScript> ().number >= material_3_needNumber && material_4.GetComponent<itemScript> ().number >= material_4_needNumber) {
				createButton.interactable = true;
			}
			if (material_4.GetComponent<itemScript> ().number < material_4_needNumber) {
				material_4_text.color = notEnoughMaterialsColor;
				createButton.interactable = false;
			}
		}
	}

	/// <summary>
	/// Credits the result first, then spends the materials, then refreshes the display.
	/// </summary>
	public void create ()
	{
		if (Equip) {
			// isOpen is read before open() is called. This way EquipmentsOpen counts this item
			// only when it had not been opened before this craft.
			if (!ItemScript.GetComponent<Enquipment> ().isOpen) {
				ItemScript.GetComponent<Enquipment> ().Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().EquipmentsOpen += 1;
			}
			ItemScript.GetComponent<Enquipment> ().Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().MakingWeapons += 1;
			ItemScript.GetComponent<Enquipment> ().Pelrinix.GetComponent<PelrinixStats> ().Exp += expForCreate;
			ItemScript.GetComponent<Enquipment> ().open ();
			ItemScript.GetComponent<Enquipment> ().number += 1;

		}

		if (!Equip) {
			// Same first-time check as the equipment branch, but it counts toward ItemsOpen.
			if (!ItemScript.GetComponent<itemScript> ().isOpen) {
				ItemScript.GetComponent<itemScript> ().Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().ItemsOpen += 1;
			}
			ItemScript.GetComponent<itemScript> ().Pelrinix.GetComponent<PelrinixStats> ().StatisticsScript.GetComponent<Statistics> ().MakingPotions += 1;
			ItemScript.GetComponent<itemScript> ().Pelrinix.GetComponent<PelrinixStats> ().Exp += expForCreate;
			ItemScript.GetComponent<itemScript> ().open ();
			ItemScript.GetComponent<itemScript> ().number += 1;
		}


		// Subtracts each used slot's required amount from its owned count. For example, owning 5
		// with a need of 3 leaves 2.
		if (numberOfMaterials >= 1) {
			material_1.GetComponent<itemScript> ().number -= material_1_needNumber;
		}

		if (numberOfMaterials >= 2) {
			material_2.GetComponent<itemScript> ().number -= material_2_needNumber;
		}

		if (numberOfMaterials >= 3) {
			material_3.GetComponent<itemScript> ().number -= material_3_needNumber;
		}

		if (numberOfMaterials >= 4) {
			material_4.GetComponent<itemScript> ().number -= material_4_needNumber;
		}

		// Re-runs descr with the cached texts, so the labels, colours and button reflect the
		// reduced counts.
		descr ();
	}

}
