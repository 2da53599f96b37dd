/*
 * Drives one shop entry for either an equipment item (Enquipment, when Equip is true) or a
 * consumable (itemScript) held in ItemScript. descr reads the owned count and player gold, fills
 * the localized gold, buy and sell texts, and enables the Buy and Sell buttons. buy and sell
 * change the count and gold, then call descr again to refresh. descr also caches the PelrinixStats
 * that buy and sell use, so it has to run before either of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScript : MonoBehaviour
{
    public bool Equip;
    public int price;
    public Text currentGold;
    public Text number;
    public GameObject ItemScript;
    public Button BuyButton;
    public Text buyText;
    public Button SellButton;
    public Text sellText;

    /// <summary>
    /// Cached by descr from the item's Pelrinix object; it stays null until descr has run.
    /// </summary>
    PelrinixStats Pelrinix;

    public void descr()
    {
        if (Equip)
        {
            Pelrinix = ItemScript.GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixStats>();

            // Sell is enabled only while at least one unit is owned.
            if (ItemScript.GetComponent<Enquipment>().number >= 1)
            {
                SellButton.interactable = true;
            }
            if (ItemScript.GetComponent<Enquipment>().number <= 0)
            {
                SellButton.interactable = false;
            }

            number.text = string.Empty + ItemScript.GetComponent<Enquipment>().number;
        }

        if (!Equip)
        {
            Pelrinix = ItemScript.GetComponent<itemScript>().Pelrinix.GetComponent<PelrinixStats>();

            if (ItemScript.GetComponent<itemScript>().number >= 1)
            {
                SellButton.interactable = true;
            }
            if (ItemScript.GetComponent<itemScript>().number <= 0)
            {
                SellButton.interactable = false;
            }

            number.text = string.Empty + ItemScript.GetComponent<itemScript>().number;
        }

        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            currentGold.text = "(У вас " + Pelrinix.gold + "$)";
            buyText.text = "Купить за $" + price;
            // Selling returns half the price with integer division, so a price of 15 sells for 7.
            sellText.text = "Продать за $" + price / 2;
        }
        else
        {
            currentGold.text = "(You have " + Pelrinix.gold + "$)";
            buyText.text = "Buy for $" + price;
            sellText.text = "Sell for $" + price / 2;
        }

        // Buy stays enabled only when gold covers the full price; buy itself subtracts without
        // checking gold.
        if (Pelrinix.gold >= price)
        {
            BuyButton.interactable = true;
        }
        if (Pelrinix.gold < price)
        {
            BuyButton.interactable = false;
        }
    }

    public void updNumber()
    {
        if (Equip)
        {
            number.text = string.Empty + ItemScript.GetComponent<Enquipment>().number;
        }

        if (!Equip)
        {
            number.text = string.Empty + ItemScript.GetComponent<itemScript>().number;
        }
    }

    public void buy()
    {
        if (Equip)
        {
            // The statistic counts first unlocks only, so it rises just when the item was still
            // closed before open() runs.
            if (!ItemScript.GetComponent<Enquipment>().isOpen)
            {
                ItemScript.GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsOpen += 1;
            }
            ItemScript.GetComponent<Enquipment>().open();
            ItemScript.GetComponent<Enquipment>().number += 1;
        }

        if (!Equip)
        {
            if (!ItemScript.GetComponent<itemScript>().isOpen)
            {
                ItemScript.GetComponent<itemScript>().Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsOpen += 1;
            }
            ItemScript.GetComponent<itemScript>().open();
            ItemScript.GetComponent<itemScript>().number += 1;
        }

        Pelrinix.gold -= price;
        // Re-running descr refreshes the count, the gold text and both buttons after the change.
        descr();
    }

    public void sell()
    {
        if (Equip)
        {
            ItemScript.GetComponent<Enquipment>().number -= 1;
            ItemScript.GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().GoldEarned += price / 2;
            // When the sold unit was the last of an equipped item, it is unequipped so it does not
            // stay equipped with a count of zero.
            if (ItemScript.GetComponent<Enquipment>().Enquip)
            {
                if (ItemScript.GetComponent<Enquipment>().number <= 0)
                {
                    ItemScript.GetComponent<Enquipment>().UnEnquip();
                }
            }
        }

        if (!Equip)
        {
            ItemScript.GetComponent<itemScript>().number -= 1;
            ItemScript.GetComponent<itemScript>().Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().GoldEarned += price / 2;
        }

        // Same half price as shown on the sell text; the GoldEarned statistic above receives the
        // identical amount.
        Pelrinix.gold += price / 2;
        descr();
    }
}
