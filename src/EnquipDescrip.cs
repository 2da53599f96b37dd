/*
 * Shows this object as a description panel and hides the panel that was open before it in the same
 * category, so each category has at most one open panel. The open panel for each category
 * (equipment, item, enemy, forge, alchemy, shop) is stored in a field on the PelrinixStats of the
 * Pelrinix object, so every description object shares that slot. Each method hides the stored
 * panel, activates this object and then records it. The forge, alchemy and shop variants first
 * call descr on this object's ForgeItem or ShopScript.
 */
using UnityEngine;

public class EnquipDescrip : MonoBehaviour
{
    public GameObject Pelrinix;
    public void desrip()
    {
        // If the stored panel is this same object, it is hidden and then shown again at once, so
        // repeated clicks leave it open.
        if (Pelrinix.GetComponent<PelrinixStats>().EnquipmentOpenDesctiption != null)
        {
            Pelrinix.GetComponent<PelrinixStats>().EnquipmentOpenDesctiption.SetActive(false);
            
        }


        gameObject.SetActive(true);
        Pelrinix.GetComponent<PelrinixStats>().EnquipmentOpenDesctiption = gameObject;
    }
    public void ItemDescrip()
    {
        if (Pelrinix.GetComponent<PelrinixStats>().ItemOpenDescription != null)
        {
            Pelrinix.GetComponent<PelrinixStats>().ItemOpenDescription.SetActive(false);
        }


        gameObject.SetActive(true);
        Pelrinix.GetComponent<PelrinixStats>().ItemOpenDescription = gameObject;
    }

    public void enemyDescrip()
    {
        if(Pelrinix.GetComponent<PelrinixStats>().enemyOpenDescription != null)
        {
            Pelrinix.GetComponent<PelrinixStats>().enemyOpenDescription.SetActive(false);
        }
        gameObject.SetActive(true);
        Pelrinix.GetComponent<PelrinixStats>().enemyOpenDescription = gameObject;
    }

    public void forgeItemDescrip()
    {
        // descr runs before the old panel is hidden. The alchemy variant also uses ForgeItem, so
        // alchemy entries need that component too.
        GetComponent<ForgeItem>().descr();
        if (Pelrinix.GetComponent<PelrinixStats>().forgeOpenDescription != null)
        {
            Pelrinix.GetComponent<PelrinixStats>().forgeOpenDescription.SetActive(false);
        }

        
        gameObject.SetActive(true);
        Pelrinix.GetComponent<PelrinixStats>().forgeOpenDescription = gameObject;
    }
    public void alchItemDescrip()
    {
        GetComponent<ForgeItem>().descr();
        if (Pelrinix.GetComponent<PelrinixStats>().alchOpenDescription != null)
        {
            Pelrinix.GetComponent<PelrinixStats>().alchOpenDescription.SetActive(false);
        }

       
        gameObject.SetActive(true);
        Pelrinix.GetComponent<PelrinixStats>().alchOpenDescription = gameObject;
    }

    public void shopItemDescrip()
    {
        GetComponent<ShopScript>().descr();
        // This also shows the gold counter that the ShopScript references, next to the shop
        // description.
        GetComponent<ShopScript>().currentGold.gameObject.SetActive(true);
        if (Pelrinix.GetComponent<PelrinixStats>().shopOpenDescription != null)
        {
            Pelrinix.GetComponent<PelrinixStats>().shopOpenDescription.SetActive(false);
        }


        gameObject.SetActive(true);
        Pelrinix.GetComponent<PelrinixStats>().shopOpenDescription = gameObject;
    }
}
