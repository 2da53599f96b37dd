/*
 * Represents one inventory consumable: its unlock state and count, its inventory UI, and the
 * effect it applies to the Pelrinix object. Start restores the unlock flag and count from
 * PlayerPrefs keys built from itemName, and open() shows the slot. useItem() applies the effect
 * chosen by itemType and consumes one unit when the effect applies; Upd() refreshes the count text
 * and the Use button. ShopScript changes number and calls open() directly. The teleport branch
 * writes the LoadScene and LoadPosition keys that loadLocation.loadLoc reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class itemScript : MonoBehaviour
{
    public GameObject Pelrinix;
    public string itemName;
    /// <summary>
    /// Selects the one branch of useItem that acts; Unused matches none of them, so using such an
    /// item does nothing.
    /// </summary>
    public ItemType itemType;
    public Button ButtonInEnquipment;
    public Image Icon;
    public Image LockIcon;
    public Button UseButton;
    public bool isOpen;
    /// <summary>
    /// Units owned; every consuming use lowers it by one and Upd shows it in TextOfNumber.
    /// </summary>
    public int number;
    public Text TextOfNumber;

    [Header("ForHealing")]
    public float healing;
    [Header("ForRestoration")]
    public float restoreMana;
    /// <summary>
    /// When true, heal and mana potions fill to the maximum and ignore healing and restoreMana.
    /// </summary>
    public bool allRestore;

    [Header("ForBuffPotion")]
    public float buffDamage;
    public float buffArmor;
    public float buffMagResist;
    public float buffManaRegen;
    /// <summary>
    /// Copied into PelrinixStats.buffTime along with the other buff values when a buff potion is
    /// used.
    /// </summary>
    public float buffTime;
    public Text buffTextStatus;
    public string buffTextRU;
    public string buffTextENG;

    [Header("ForTeleport")]
    public GameObject savePoint;
    public GameObject loadScreen;
    /// <summary>
    /// sceneNumber and pointNumber name the teleport destination; they go to the SavePoint, to
    /// PelrinixController.telepScene, and to the LoadScene and LoadPosition keys.
    /// </summary>
    public int sceneNumber;
    public int pointNumber;

    public AudioClip potionUse;

    public GameObject PelrinixMenu;
    public GameObject telepObj;

    public enum ItemType
    {
        healPotion,
        manaPotion,
        buffPotion,
        antipoison,
        anticurse,
        antiweakness,
        antishakling,
        teleport,
        Unused
    };

    private void Start()
    {
        // The item counts as unlocked if 1 is stored under itemName + "Open" or isOpen is preset
        // in the inspector. GetInt returns 0 for a missing key, so a new save starts locked unless
        // isOpen is preset. Without a stored count, number keeps its inspector value.
        if (PlayerPrefs.GetInt(itemName + "Open") == 1 || isOpen)
        {
            open();
            if (PlayerPrefs.HasKey(itemName + "Number"))
            {
                number = PlayerPrefs.GetInt(itemName + "Number");
            }
        }
    }

    /// <summary>
    /// Enables the inventory button, swaps the lock icon for the item icon and shows the count; it
    /// sets isOpen but does not write the "Open" key.
    /// </summary>
    public void open()
    {
        ButtonInEnquipment.interactable = true;
        Icon.gameObject.SetActive(true);
        LockIcon.gameObject.SetActive(false);
        TextOfNumber.gameObject.SetActive(true);
        isOpen = true;
    }

    public void useItem()
    {
        // Heal and mana potions act only below the maximum, so at full health or mana the potion
        // is kept and no sound plays.
        if (itemType == ItemType.healPotion && (Pelrinix.GetComponent<PelrinixStats>().health < Pelrinix.GetComponent<PelrinixStats>().maxHealth))
            {
            if (!allRestore)
            {
                Pelrinix.GetComponent<PelrinixStats>().health += healing;
                // Clamp example: health 90 of 100 plus healing 25 gives 115, which is cut back to
                // 100.
                if (Pelrinix.GetComponent<PelrinixStats>().health > Pelrinix.GetComponent<PelrinixStats>().maxHealth)
                {
                    Pelrinix.GetComponent<PelrinixStats>().health = Pelrinix.GetComponent<PelrinixStats>().maxHealth;
                }
            }
            
            if (allRestore)
            {
                Pelrinix.GetComponent<PelrinixStats>().health = Pelrinix.GetComponent<PelrinixStats>().maxHealth;
            }

            Pelrinix.GetComponent<PelrinixController>().play(potionUse);
            Pelrinix.GetComponent<PelrinixStats>().UpdateStats();
            number--;
            Upd();
        }

        if (itemType == ItemType.manaPotion && (Pelrinix.GetComponent<PelrinixStats>().mana < Pelrinix.GetComponent<PelrinixStats>().maxMana))
        {
            if (!allRestore)
            {
                Pelrinix.GetComponent<PelrinixStats>().mana += restoreMana;
                if (Pelrinix.GetComponent<PelrinixStats>().mana > Pelrinix.GetComponent<PelrinixStats>().maxMana)
                {
                    Pelrinix.GetComponent<PelrinixStats>().mana = Pelrinix.GetComponent<PelrinixStats>().maxMana;
                }
            }

            if (allRestore)
            {
                Pelrinix.GetComponent<PelrinixStats>().mana = Pelrinix.GetComponent<PelrinixStats>().maxMana;
            }

            Pelrinix.GetComponent<PelrinixController>().play(potionUse);
            Pelrinix.GetComponent<PelrinixStats>().UpdateStats();
            number--;
            Upd();
        }

        if (itemType == ItemType.buffPotion)
        {
            // An active buff is switched off through buffOff before the new potion's bonuses are
            // applied.
            if (Pelrinix.GetComponent<PelrinixStats>().buff)
            {
                Pelrinix.GetComponent<PelrinixStats>().buffOff();
            }
            // The bonus goes in the second argument of each stat update; the first and third are
            // passed as 0.
            Pelrinix.GetComponent<PelrinixStats>().damageUpd(0, buffDamage, 0);
            Pelrinix.GetComponent<PelrinixStats>().armorUpd(0, buffArmor, 0);
            Pelrinix.GetComponent<PelrinixStats>().magResUpd(0, buffMagResist, 0);

            Pelrinix.GetComponent<PelrinixStats>().manaRegen += buffManaRegen;

            // The same amounts are stored on PelrinixStats together with the duration, and buff
            // marks a buff as active for the check above on the next use.
            Pelrinix.GetComponent<PelrinixStats>().buffDamage = buffDamage;
            Pelrinix.GetComponent<PelrinixStats>().buffArmor = buffArmor;
            Pelrinix.GetComponent<PelrinixStats>().buffMagResist = buffMagResist;
            Pelrinix.GetComponent<PelrinixStats>().buffManaRegen = buffManaRegen;
            Pelrinix.GetComponent<PelrinixStats>().buffTime = buffTime;

            Pelrinix.GetComponent<PelrinixStats>().buff = true;
            Pelrinix.GetComponent<PelrinixStats>().buffStatus.SetActive(true);

            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                buffTextStatus.text = buffTextRU;
                Pelrinix.GetComponent<PelrinixStats>().buffStatusText.text = buffTextRU;

                // Each later positive stat overwrites the label, so the last one wins: buffArmor 5
                // with buffManaRegen 2 shows the mana regen label, "Regen." in English.
                if (buffDamage > 0)
                {
                    Pelrinix.GetComponent<PelrinixStats>().buffStatusText.text = "Атака";
                }
                if (buffArmor > 0)
                {
                    Pelrinix.GetComponent<PelrinixStats>().buffStatusText.text = "Защита";
                }
                if (buffMagResist > 0)
                {
                    Pelrinix.GetComponent<PelrinixStats>().buffStatusText.text = "Маг. защ.";
                }
                if (buffManaRegen > 0)
                {
                    Pelrinix.GetComponent<PelrinixStats>().buffStatusText.text = "Реген. маны";
                }
            }
            else
            {
                buffTextStatus.text = buffTextENG;

                if (buffDamage > 0)
                {
                    Pelrinix.GetComponent<PelrinixStats>().buffStatusText.text = "Damage";
                }
                if (buffArmor > 0)
                {
                    Pelrinix.GetComponent<PelrinixStats>().buffStatusText.text = "Armor";
                }
                if (buffMagResist > 0)
                {
                    Pelrinix.GetComponent<PelrinixStats>().buffStatusText.text = "Resist.";
                }
                if (buffManaRegen > 0)
                {
                    Pelrinix.GetComponent<PelrinixStats>().buffStatusText.text = "Regen.";
                }
            }

            Pelrinix.GetComponent<PelrinixController>().play(potionUse);
            Pelrinix.GetComponent<PelrinixStats>().UpdateStats();
            number--;
            Upd();
        }

        if (itemType == ItemType.antipoison)
        {
            // Each cure is used up only when its matching debuff flag is set, and each of the four
            // calls debuffOff(true); otherwise number stays unchanged.
            if (Pelrinix.GetComponent<PelrinixStats>().poison)
            {
                Pelrinix.GetComponent<PelrinixStats>().debuffOff(true);

                Pelrinix.GetComponent<PelrinixController>().play(potionUse);
                Pelrinix.GetComponent<PelrinixStats>().UpdateStats();
                number--;
                Upd();
            }
        }

        if (itemType == ItemType.anticurse)
        {
            if (Pelrinix.GetComponent<PelrinixStats>().cursed)
            {
                Pelrinix.GetComponent<PelrinixStats>().debuffOff(true);

                Pelrinix.GetComponent<PelrinixController>().play(potionUse);
                Pelrinix.GetComponent<PelrinixStats>().UpdateStats();
                number--;
                Upd();
            }
        }

        if (itemType == ItemType.antiweakness)
        {
            if (Pelrinix.GetComponent<PelrinixStats>().weakness)
            {
                Pelrinix.GetComponent<PelrinixStats>().debuffOff(true);

                Pelrinix.GetComponent<PelrinixController>().play(potionUse);
                Pelrinix.GetComponent<PelrinixStats>().UpdateStats();
                number--;
                Upd();
            }
        }

        if (itemType == ItemType.antishakling)
        {
            if (Pelrinix.GetComponent<PelrinixStats>().shackling)
            {
                Pelrinix.GetComponent<PelrinixStats>().debuffOff(true);

                Pelrinix.GetComponent<PelrinixController>().play(potionUse);
                Pelrinix.GetComponent<PelrinixStats>().UpdateStats();
                number--;
                Upd();
            }
        }

        if (itemType == ItemType.teleport)
        {
            // The destination is saved through the SavePoint, and the same numbers go to
            // PlayerPrefs below for loadLocation.loadLoc.
            savePoint.GetComponent<SavePoint>().pointNumber = pointNumber;
            savePoint.GetComponent<SavePoint>().sceneNumber = sceneNumber;
            savePoint.GetComponent<SavePoint>().save();
            // Closes the menu, hides the control UI, turns off control, stops current actions and
            // sets UnDamage before telepObj is shown and teleportaion is set.
            PelrinixMenu.SetActive(false);
            Pelrinix.GetComponent<PelrinixController>().control.SetActive(false);
            Pelrinix.GetComponent<PelrinixController>().ControlOn = false;
            Pelrinix.GetComponent<PelrinixController>().stopAction();
            Pelrinix.GetComponent<PelrinixController>().UnDamage = true;
            Pelrinix.GetComponent<PelrinixController>().telepScene = sceneNumber;
            // MainWeapon may be null, so its Object_1 is hidden only when a weapon is set.
            if (Pelrinix.GetComponent<PelrinixStats>().MainWeapon != null)
            {
                Pelrinix.GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(false);
            }
            telepObj.SetActive(true);
            Pelrinix.GetComponent<PelrinixController>().teleportaion = true;
            PlayerPrefs.SetInt("LoadPosition", pointNumber);
            PlayerPrefs.SetInt("LoadScene", sceneNumber);
        }
    }

    public void Upd()
    {
        TextOfNumber.text = string.Empty + number;

        // UseButton may be unassigned; then only the count text updates.
        if (UseButton != null)
        {
            if (number > 0 && itemType != ItemType.teleport)
            {
                UseButton.interactable = true;
            }

            // Teleport stays blocked during a boss battle or boss rush even with units left.
            if (number > 0 && itemType == ItemType.teleport)
            {
                if (!Pelrinix.GetComponent<PelrinixStats>().bossBattle && !Pelrinix.GetComponent<PelrinixStats>().bossRush)
                {
                    UseButton.interactable = true;
                }

                if (Pelrinix.GetComponent<PelrinixStats>().bossBattle || Pelrinix.GetComponent<PelrinixStats>().bossRush)
                {
                    UseButton.interactable = false;
                }
            }

            // With no units left the button is disabled for every item type.
            if (number <= 0)
            {
                UseButton.interactable = false;
            }
        }

    }
}
