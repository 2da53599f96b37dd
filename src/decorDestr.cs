/*
 * Breaks a decoration when destr is called. It spawns a break effect, rolls a random drop of
 * currency or an item, updates the statistics counters, plays the break sound and destroys the
 * object. Drops are parented under the parent of the destrEffect held by the ObjectDestroyed
 * component on the hero's nextRoomObjects. Spawned items get their itemScript set and are counted
 * as equipment or items by their enquip flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class decorDestr : MonoBehaviour
{
    public GameObject Pelrinix;
    public GameObject destrEffect;

    public GameObject gold_1;
    public GameObject gold_2;

    public GameObject item_1;
    public GameObject item_1_Script;

    public GameObject item_2;
    public GameObject item_2_Script;

    public GameObject item_3;
    public GameObject item_3_Script;

    public AudioClip destrSound;

    /// <summary>
    /// This flag is set before Destroy, which only takes effect at the end of the frame, so a
    /// second destr call in that frame does nothing.
    /// </summary>
    bool one;
    public void destr()
    {        
        if (!one) 
        {
            //Создаю эффект разршения
            Instantiate(destrEffect, transform.position, transform.rotation);

            //Шансы что появится предмет или новая валюта
            float v = Random.Range(0, 101);

            //Если v >= 30 и v <= 65 все 50/50 шанс валюту или предмет

            //Если v < 30 ни чего не появится
            //Если v > 65 появится только предмет

            //Появление валюты 50/50 или то или то

            //Появление предмета 33/33/33 случайный
                        
            if (v >= 30 && v <= 65) 
            {
                // The roll is an int Random.Range(0, 101), so v is a whole number from 0 to 100
                // and this branch covers 30 to 65, which is 36 of the 101 values. Random.Range(1,
                // 3) then gives 1 or 2, picking gold_1 or gold_2.
                int a = Random.Range(1, 3);

                if (a == 1) 
                {
                    Instantiate(gold_1, transform.position, transform.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                }

                if (a == 2) 
                {
                    Instantiate(gold_2, transform.position, transform.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                }
            }

            if (v > 65) 
            {
                // v from 66 to 100 is 35 of the 101 values; 0 to 29 (30 values) drops nothing.
                // Random.Range(1, 4) gives 1, 2 or 3, one per item slot.
                int a = Random.Range(1, 4);

                if (a == 1) 
                {
                    GameObject c = Instantiate(item_1, transform.position, transform.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    // When the slot's script is null, the item still spawns, but itemScript is
                    // left unset and neither drop counter changes.
                    if (item_1_Script != null)
                    {
                        c.GetComponent<GetEnquip>().itemScript = item_1_Script;

                        // The enquip flag is read from the spawned copy after itemScript is
                        // assigned.
                        if (c.GetComponent<GetEnquip>().enquip)
                            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped += 1;

                        if (!c.GetComponent<GetEnquip>().enquip)
                            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped += 1;
                    }
                }

                if (a == 2)
                {
                    GameObject c = Instantiate(item_2, transform.position, transform.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    if (item_2_Script != null)
                    {
                        c.GetComponent<GetEnquip>().itemScript = item_2_Script;

                        if (c.GetComponent<GetEnquip>().enquip)
                            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped += 1;

                        if (!c.GetComponent<GetEnquip>().enquip)
                            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped += 1;
                    }
                }

                if (a == 3)
                {
                    GameObject c = Instantiate(item_3, transform.position, transform.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    if (item_3_Script != null)
                    {
                        c.GetComponent<GetEnquip>().itemScript = item_3_Script;

                        if (c.GetComponent<GetEnquip>().enquip)
                            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped += 1;

                        if (!c.GetComponent<GetEnquip>().enquip)
                            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped += 1;
                    }
                }
            }

            // DecorationBroken counts every break, whether or not anything dropped.
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().DecorationBroken += 1;
            Pelrinix.GetComponent<PelrinixController>().play(destrSound);
            one = true;
            Destroy(base.gameObject);
        }

        
    }
}
