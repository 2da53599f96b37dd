/*
 * Manages one equipment item: its inventory button, how many are owned, and what it does to the
 * Pelrinix object's PelrinixStats and PelrinixController when worn. Start restores the unlocked
 * state and count from PlayerPrefs, and equips the item if the saved value for its slot equals
 * enquipNubmer. enquip first unequips whatever PelrinixStats holds in the same slot, then adds
 * this item's stats, sets the attack type, stores itself in that slot and swaps the attack icons.
 * UnEnquip undoes each of those steps, and Upd refreshes the count text and whether the equip
 * button can be pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enquipment : MonoBehaviour {

	public GameObject Pelrinix;

	public string enquipName;
	/// <summary>
	/// Compared with the PlayerPrefs int stored under slotName + "Enquip" to decide whether this
	/// item starts equipped.
	/// </summary>
	public int enquipNubmer;

	/// <summary>
	/// Slot bookkeeping only happens for "MainWeapon", "AdditionalWeapon", "Torso" or "Head". Any
	/// other string still applies stats but records the item in no slot and unequips nothing.
	/// </summary>
	public string slotName;

	public enum WeaponType { none, Stitching, Chopping, Staff, Bow, Arrow, book, flyBook, Shield }
	public WeaponType weaponType;

	public Text SlotName;
	public string NameInSlotRU;
	public string NameInSlotENG;

	public Button ButtonInEnquipment;
	public Image Icon;
	public Image LockIcon;
	public bool isOpen;

	/// <summary>
	/// How many of this item are owned. GetEnquip increments it on pickup, and Upd disables
	/// equipping at zero or below.
	/// </summary>
	public int number;
	public Text TextOfNumber;

	public bool Enquip;
	public Button EnquipButton;
	public Button UnEnquipButton;

	/// <summary>
	/// Optional objects switched on by enquip and off by UnEnquip. A null entry is skipped.
	/// </summary>
	public GameObject Object_1;
	public GameObject Object_2;
	public GameObject Object_3;
	public GameObject Object_4;
	public GameObject Object_5;
	public GameObject Object_6;

	/// <summary>
	/// Stat bonuses added to PelrinixStats by enquip and subtracted again by UnEnquip, so both
	/// calls must see the same values.
	/// </summary>
	public float damage;
	public float armor;
	public float magicArmor;
	public float health;
	public float mana;
	public float manaRegen;

	public int NeedLevel;

	public Image attackImage;
	public Image punchImage;

	public GameObject ManaForMagicAttack;
	public GameObject magic;
	public bool ifBook;

	public GameObject[] staffs;

	void Start () {
		// A stored 1 or a true isOpen from the inspector unlocks the item. The saved count is only
		// read for unlocked items.
		if(PlayerPrefs.GetInt(enquipName + "Open") == 1 || isOpen){
			open ();
			if(PlayerPrefs.HasKey(enquipName + "Number")){
				number = PlayerPrefs.GetInt(enquipName + "Number");
			}
		}
		// PlayerPrefs.GetInt returns 0 for a missing key. The !Enquip guard keeps an item already
		// flagged as equipped from being applied twice.
		if(PlayerPrefs.GetInt(slotName + "Enquip") == enquipNubmer && !Enquip){
			Enquip = true;
			enquip();
		}
		// HasKey separates "nothing saved" from a saved 0, so only an explicitly emptied slot
		// unequips an item flagged as equipped.
		if(PlayerPrefs.HasKey(slotName + "Enquip") && PlayerPrefs.GetInt(slotName + "Enquip") == 0 && Enquip){
			Enquip = false;
			UnEnquip ();
		}

		// Indexes 0 to 7 directly, so staffs must hold at least eight elements when ifBook is set.
		if(ifBook){
			staffs [0].SetActive (true);
			staffs [1].SetActive (true);
			staffs [2].SetActive (true);
			staffs [3].SetActive (true);
			staffs [4].SetActive (true);
			staffs [5].SetActive (true);
			staffs [6].SetActive (true);
			staffs [7].SetActive (true);
		}
	}

	public void open () {
		ButtonInEnquipment.interactable = true;
		Icon.gameObject.SetActive (true);
		LockIcon.gameObject.SetActive (false);
		TextOfNumber.gameObject.SetActive (true);

		isOpen = true;
	}

	public void enquip () {
		// Removing the current occupant first subtracts its stats and resets the controller before
		// this item's values are applied. If this item is itself the occupant, it is removed and
		// re-added, so its stats net out unchanged.
		if(slotName == "MainWeapon" && Pelrinix.GetComponent<PelrinixStats> ().MainWeapon != null){
			Pelrinix.GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().UnEnquip();
		}
		if(slotName == "AdditionalWeapon" && Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon != null){
			Pelrinix.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().UnEnquip();
		}
		if(slotName == "Torso" && Pelrinix.GetComponent<PelrinixStats> ().Torso != null){
			Pelrinix.GetComponent<PelrinixStats>().Torso.GetComponent<Enquipment>().UnEnquip();
		}
		if(slotName == "Head" && Pelrinix.GetComponent<PelrinixStats> ().Head != null){
			Pelrinix.GetComponent<PelrinixStats>().Head.GetComponent<Enquipment>().UnEnquip();
		}

		Enquip = true;

		if (Object_1 != null) {
			Object_1.SetActive (true);
		}
		if (Object_2 != null) {
			Object_2.SetActive (true);
		}
		if (Object_3 != null) {
			Object_3.SetActive (true);
		}
		if (Object_4 != null) {
			Object_4.SetActive (true);
		}
		if (Object_5 != null) {
			Object_5.SetActive (true);
		}
		if (Object_6 != null) {
			Object_6.SetActive (true);
		}

		// Only Stitching, Chopping, Bow and Staff change the controller. Other types keep whatever
		// UnEnquip or an earlier weapon left. This runs after the slot was emptied above, so these
		// values replace the unarmed ones that UnEnquip sets.
		if(weaponType == WeaponType.Stitching){
			Pelrinix.GetComponent<PelrinixController>().type = PelrinixController.AttackType.Stitching;
			Pelrinix.GetComponent<PelrinixController>().attackSpeed = 7;
			Pelrinix.GetComponent<PelrinixController>().cooldownAttack = 0.30f;
		}
		if(weaponType == WeaponType.Chopping){
			Pelrinix.GetComponent<PelrinixController>().type = PelrinixController.AttackType.Chopping;
			Pelrinix.GetComponent<PelrinixController>().attackSpeed = 5.5f;
			Pelrinix.GetComponent<PelrinixController>().cooldownAttack = 0.35f;
		}
		if(weaponType == WeaponType.Bow){
			Pelrinix.GetComponent<PelrinixController>().type = PelrinixController.AttackType.Bow;
			Pelrinix.GetComponent<PelrinixController>().attackSpeed = 5.5f;
			Pelrinix.GetComponent<PelrinixController>().cooldownAttack = 0.35f;
		}
		if(weaponType == WeaponType.Staff){
			Pelrinix.GetComponent<PelrinixController>().type = PelrinixController.AttackType.Staff;
			Pelrinix.GetComponent<PelrinixController>().attackSpeed = 4.5f;
			Pelrinix.GetComponent<PelrinixController>().cooldownAttack = 0.35f;
		}

		// The bonus goes in the middle argument. UnEnquip passes the negated values in the same
		// position so the two calls cancel.
		Pelrinix.GetComponent<PelrinixStats> ().damageUpd(0, damage, 0);
		Pelrinix.GetComponent<PelrinixStats> ().armorUpd (0, armor, 0);
		Pelrinix.GetComponent<PelrinixStats> ().magResUpd (0, magicArmor, 0);

		// Keeps current health at the same percentage of the new maximum. For example, with health
		// 50 of 100 and a bonus of 20, healthPr is 50, maxHealth becomes 120 and health becomes
		// 120 / 100 * 50 = 60.
		float healthPr = Pelrinix.GetComponent<PelrinixStats>().health * 100 / Pelrinix.GetComponent<PelrinixStats>().maxHealth;
		Pelrinix.GetComponent<PelrinixStats>().maxHealth += health;
		Pelrinix.GetComponent<PelrinixStats>().health = Pelrinix.GetComponent<PelrinixStats>().maxHealth / 100 * healthPr;

		float manaPr = Pelrinix.GetComponent<PelrinixStats>().mana * 100 / Pelrinix.GetComponent<PelrinixStats>().maxMana;
		Pelrinix.GetComponent<PelrinixStats>().maxMana += mana;
		Pelrinix.GetComponent<PelrinixStats>().mana = Pelrinix.GetComponent<PelrinixStats>().maxMana / 100 * manaPr;
		Pelrinix.GetComponent<PelrinixStats>().manaRegen += manaRegen;

		// Only one of the two buttons is visible at a time. UnEnquip flips them back.
		EnquipButton.gameObject.SetActive (false);
		UnEnquipButton.gameObject.SetActive (true);

		// This assignment happens before the icon logic below, so from there on
		// PelrinixStats.MainWeapon (or AdditionalWeapon) already refers to this item.
		if (slotName == "MainWeapon") {
			Pelrinix.GetComponent<PelrinixStats> ().MainWeapon = gameObject;
		}
		if (slotName == "AdditionalWeapon") {
			Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon = gameObject;
		}
		if (slotName == "Torso") {
			Pelrinix.GetComponent<PelrinixStats> ().Torso = gameObject;
			// Only the Torso slot disables the EnglishText component on the slot label before its
			// text is set.
			SlotName.GetComponent<EnglishText>().enabled = false;
		}
		if (slotName == "Head") {
			Pelrinix.GetComponent<PelrinixStats> ().Head = gameObject;
		}

		// Russian, Ukrainian and Belarusian system languages get NameInSlotRU. Every other
		// language gets NameInSlotENG.
		if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian){
			SlotName.text = "" + NameInSlotRU;
		} else {
			SlotName.text = "" + NameInSlotENG;
		}

		// PelrinixStats.AttackImage is the attack icon currently shown. Each branch hides it,
		// shows the new one and stores that, so the next swap knows which icon to hide. Items
		// without an attackImage skip all icon handling.
		if (attackImage != null) {
			if ((slotName == "MainWeapon" && weaponType == WeaponType.Stitching) || weaponType == WeaponType.Chopping) {
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage.gameObject.SetActive (false);
				attackImage.gameObject.SetActive (true);
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage = attackImage;
				punchImage.gameObject.SetActive (false);
			}
			if (slotName == "MainWeapon" && weaponType == WeaponType.Bow) {
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage.gameObject.SetActive (false);
				attackImage.gameObject.SetActive (true);
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage = attackImage;
				punchImage.gameObject.SetActive (false);
			}
			// A staff equipped while a book is already in the additional slot ends up recording
			// the book's attackImage and magic. Because MainWeapon was set to this item above,
			// MainWeapon's attackImage here is this staff's own icon.
			if (slotName == "MainWeapon" && weaponType == WeaponType.Staff && Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon != null) {
				if(Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon.GetComponent<Enquipment>().weaponType == WeaponType.book){
					Pelrinix.GetComponent<PelrinixStats> ().magic.SetActive(false);
					Pelrinix.GetComponent<PelrinixStats> ().AttackImage.gameObject.SetActive (true);
					Pelrinix.GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().attackImage.gameObject.SetActive (true);
					Pelrinix.GetComponent<PelrinixStats> ().AttackImage = Pelrinix.GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().attackImage;
					ManaForMagicAttack.SetActive (true);
					punchImage.gameObject.SetActive (false);

					Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon.GetComponent<Enquipment>().attackImage.gameObject.SetActive(false);
					Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon.GetComponent<Enquipment>().magic.gameObject.SetActive(true);
					Pelrinix.GetComponent<PelrinixStats> ().AttackImage = Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon.GetComponent<Enquipment>().attackImage;
					Pelrinix.GetComponent<PelrinixStats> ().magic = Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon.GetComponent<Enquipment>().magic;
					punchImage.gameObject.SetActive (false);
				}
				// With a non-book additional weapon, the staff behaves like the other main weapons
				// and also shows its mana indicator.
				if(Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon.GetComponent<Enquipment>().weaponType != WeaponType.book){
					Pelrinix.GetComponent<PelrinixStats> ().AttackImage.gameObject.SetActive (false);
					attackImage.gameObject.SetActive (true);
					Pelrinix.GetComponent<PelrinixStats> ().AttackImage = attackImage;
					ManaForMagicAttack.SetActive (true);
					punchImage.gameObject.SetActive (false);
				}
			}
			if (slotName == "MainWeapon" && weaponType == WeaponType.Staff && Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon == null) {
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage.gameObject.SetActive (false);
				attackImage.gameObject.SetActive (true);
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage = attackImage;
				ManaForMagicAttack.SetActive (true);
				punchImage.gameObject.SetActive (false);
			}
			// A book joining an equipped staff hides its own attack icon and shows its magic
			// object instead. It records both in PelrinixStats and turns on the staff's mana
			// indicator.
			if (slotName == "AdditionalWeapon" && weaponType == WeaponType.book && Pelrinix.GetComponent<PelrinixStats> ().MainWeapon != null) {
				if (Pelrinix.GetComponent<PelrinixStats> ().MainWeapon.GetComponent<Enquipment> ().weaponType == WeaponType.Staff) {
					attackImage.gameObject.SetActive (false);
					magic.gameObject.SetActive (true);
					Pelrinix.GetComponent<PelrinixStats> ().AttackImage = attackImage;
					Pelrinix.GetComponent<PelrinixStats> ().magic = magic;
					Pelrinix.GetComponent<PelrinixStats> ().MainWeapon.GetComponent<Enquipment> ().ManaForMagicAttack.SetActive (true);
					punchImage.gameObject.SetActive (false);
				}
				if (Pelrinix.GetComponent<PelrinixStats> ().MainWeapon.GetComponent<Enquipment> ().weaponType != WeaponType.Staff || Pelrinix.GetComponent<PelrinixStats> ().MainWeapon == null) {
					Pelrinix.GetComponent<PelrinixStats> ().magic = magic;
				}
			}
			// Any book in the additional slot registers its magic object, whatever the main weapon
			// is.
			if(slotName == "AdditionalWeapon" && weaponType == WeaponType.book){
				Pelrinix.GetComponent<PelrinixStats> ().magic = magic;
			}
			// A flyBook or Shield shows its own icon but leaves PelrinixStats.AttackImage pointing
			// at the main weapon's.
			if(weaponType == WeaponType.flyBook || weaponType == WeaponType.Shield){
				attackImage.gameObject.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Also called by enquip on the previous occupant of a slot, so it must leave PelrinixStats
	/// consistent for the item about to be applied.
	/// </summary>
	public void UnEnquip () {
		Enquip = false;

		if (Object_1 != null) {
			Object_1.SetActive (false);
		}
		if (Object_2 != null) {
			Object_2.SetActive (false);
		}
		if (Object_3 != null) {
			Object_3.SetActive (false);
		}
		if (Object_4 != null) {
			Object_4.SetActive (false);
		}
		if (Object_5 != null) {
			Object_5.SetActive (false);
		}
		if (Object_6 != null) {
			Object_6.SetActive (false);
		}

		Pelrinix.GetComponent<PelrinixStats> ().damageUpd(0, -damage, 0);
		Pelrinix.GetComponent<PelrinixStats> ().armorUpd (0, -armor, 0);
		Pelrinix.GetComponent<PelrinixStats> ().magResUpd (0, -magicArmor, 0);

		// Same proportional rescale as in enquip, in reverse. For example, with health 60 of 120,
		// removing 20 gives maxHealth 100 and health 100 / 100 * 50 = 50.
		float healthPr = Pelrinix.GetComponent<PelrinixStats>().health * 100 / Pelrinix.GetComponent<PelrinixStats>().maxHealth;
		Pelrinix.GetComponent<PelrinixStats>().maxHealth -= health;
		Pelrinix.GetComponent<PelrinixStats>().health = Pelrinix.GetComponent<PelrinixStats>().maxHealth / 100 * healthPr;

		float manaPr = Pelrinix.GetComponent<PelrinixStats>().mana * 100 / Pelrinix.GetComponent<PelrinixStats>().maxMana;
		Pelrinix.GetComponent<PelrinixStats>().maxMana -= mana;
		Pelrinix.GetComponent<PelrinixStats>().mana = Pelrinix.GetComponent<PelrinixStats>().maxMana / 100 * manaPr;
		Pelrinix.GetComponent<PelrinixStats>().manaRegen -= manaRegen;

		EnquipButton.gameObject.SetActive (true);
		UnEnquipButton.gameObject.SetActive (false);

		// Runs while MainWeapon is still set, before it is cleared below. It restores the unarmed
		// speed and cooldown only when the main slot was occupied.
		if (slotName == "MainWeapon" && Pelrinix.GetComponent<PelrinixStats> ().MainWeapon != null) {
			Pelrinix.GetComponent<PelrinixController>().attackSpeed = 7;
			Pelrinix.GetComponent<PelrinixController>().cooldownAttack = 0.2f;
		}

		// Placeholder label for an empty slot.
		SlotName.text = "- - - - - - - - - - - - - -";
		if (slotName == "MainWeapon") {
			Pelrinix.GetComponent<PelrinixStats> ().MainWeapon = null;
			Pelrinix.GetComponent<PelrinixController>().type = PelrinixController.AttackType.Punch;
		}
		if (slotName == "AdditionalWeapon") {
			Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon = null;
		}
		if (slotName == "Torso") {
			Pelrinix.GetComponent<PelrinixStats> ().Torso = null;
		}
		if (slotName == "Head") {
			Pelrinix.GetComponent<PelrinixStats> ().Head = null;
		}

		// Only a main weapon with a punchImage puts the punch icon back. The staff cases depend on
		// what sits in the additional slot.
		if(punchImage != null && slotName == "MainWeapon"){
			if (weaponType != WeaponType.Staff) {
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage.gameObject.SetActive (false);
				punchImage.gameObject.SetActive (true);
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage = punchImage;
			}
			if (weaponType == WeaponType.Staff && Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon == null) {
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage.gameObject.SetActive (false);
				punchImage.gameObject.SetActive (true);
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage = punchImage;
			}
			if(ManaForMagicAttack != null){
				ManaForMagicAttack.SetActive (false);
			}
			// When a staff leaves while a book is equipped, the book's magic and the staff's icon
			// are hidden and the punch icon is recorded instead.
			if (weaponType == WeaponType.Staff && Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon != null) {
				if(Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon.GetComponent<Enquipment>().weaponType == WeaponType.book){
					Pelrinix.GetComponent<PelrinixStats> ().magic.SetActive(false);
					attackImage.gameObject.SetActive (false);
					Pelrinix.GetComponent<PelrinixStats> ().AttackImage.gameObject.SetActive (true);
					punchImage.gameObject.SetActive (true);
					Pelrinix.GetComponent<PelrinixStats> ().AttackImage = punchImage;
				}
				if(Pelrinix.GetComponent<PelrinixStats> ().AdditionalWeapon.GetComponent<Enquipment>().weaponType != WeaponType.book){
					Pelrinix.GetComponent<PelrinixStats> ().AttackImage.gameObject.SetActive (false);
					punchImage.gameObject.SetActive (true);
					Pelrinix.GetComponent<PelrinixStats> ().AttackImage = punchImage;
				}
			}
		}
			
		// Removing a book from beside an equipped staff hides the magic object and makes the
		// staff's attack icon current again.
		if (slotName == "AdditionalWeapon" && weaponType == WeaponType.book && Pelrinix.GetComponent<PelrinixStats> ().MainWeapon != null) {
			if (Pelrinix.GetComponent<PelrinixStats> ().MainWeapon.GetComponent<Enquipment> ().weaponType == WeaponType.Staff) {
				Pelrinix.GetComponent<PelrinixStats> ().magic.SetActive(false);
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage.gameObject.SetActive (true);
				Pelrinix.GetComponent<PelrinixStats> ().MainWeapon.GetComponent<Enquipment> ().attackImage.gameObject.SetActive (true);
				Pelrinix.GetComponent<PelrinixStats> ().AttackImage = Pelrinix.GetComponent<PelrinixStats> ().MainWeapon.GetComponent<Enquipment> ().attackImage;
				punchImage.gameObject.SetActive (false);
			}
		}
		// Unequipping a flyBook also calls FlyOff on the controller.
		if(weaponType == WeaponType.flyBook || weaponType == WeaponType.Shield){
			if(weaponType == WeaponType.flyBook){
				Pelrinix.GetComponent<PelrinixController> ().FlyOff ();
			}
			attackImage.gameObject.SetActive (false);
		}

		// Every unequip ends by calling stopSkills, including the implicit unequip inside enquip.
		Pelrinix.GetComponent<PelrinixController> ().stopSkills ();
	}

	/// <summary>
	/// Sets the equip button's state from the owned count and the level requirement. For example,
	/// number 2, NeedLevel 5 and level 4 gives a disabled button, and level 5 enables it. A count
	/// of zero or less always disables it.
	/// </summary>
	public void Upd () {
		TextOfNumber.text = "" + number;
		if (number > 0) {
			if(Pelrinix.GetComponent<PelrinixStats> ().level >= NeedLevel){
				EnquipButton.interactable = true;
			} else {
				EnquipButton.interactable = false;
			}
		}
		if (number <= 0) {
			EnquipButton.interactable = false;
		}
	}
}
