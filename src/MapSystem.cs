/*
 * Reveals a map fragment when the object tagged Pelrinix enters this trigger. At Start it asks the
 * saveMaps components on the two map images to restore their saved state. On entry, a hidden
 * fragment is shown on both images and, when percent is set, its share is added to the running
 * total held by the allMap object. The total's text is then copied to both maps, and the player
 * marker is moved onto the fragment.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapSystem : MonoBehaviour
{

    public Image mapImage;
    public Image mapImageMenu;
    public Image playerPos;

    public bool percent = true;
    private void Start()
    {
        if (mapImage != null)
        { 
            if (mapImage.GetComponent<saveMaps>())
            {
                mapImage.GetComponent<saveMaps>().load();
            }

        }
        if (mapImageMenu != null)
        {
            if (mapImageMenu.GetComponent<saveMaps>())
            {
                mapImageMenu.GetComponent<saveMaps>().load();
           
            }
        }
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            // The fragment only counts on its first reveal, since it is enabled right after; a
            // fragment already restored by load() at Start is enabled and so adds nothing again.
            if (mapImage.GetComponent<Image>().enabled == false)
            {
                mapImage.GetComponent<Image>().enabled = true;
                mapImageMenu.GetComponent<Image>().enabled = true;

                if (percent == true)
                {
                    mapImage.GetComponent<saveMaps>().allMap.GetComponent<saveMaps>().percentOpenMap += mapImage.GetComponent<saveMaps>().plusPercent;

                    // Mathf.RoundToInt turns 99.5 into 100, so the Map statistic goes up once the
                    // shown figure reaches 100%.
                    if (mapImage.GetComponent<saveMaps>().allMap.GetComponent<saveMaps>().percentOpenMap >= 99.5f)
                    {
                        col.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().Map++;

                    }
                }


               
            }
            if (mapImage.GetComponent<saveMaps>())
            {
                mapImage.GetComponent<saveMaps>().allMap.GetComponent<saveMaps>().TextPercentMap.text = Mathf.RoundToInt(mapImage.GetComponent<saveMaps>().allMap.GetComponent<saveMaps>().percentOpenMap) + "%";
                // The menu map shows the same string as the main map rather than rounding its own
                // total.
                mapImageMenu.GetComponent<saveMaps>().allMap.GetComponent<saveMaps>().TextPercentMap.text = mapImage.GetComponent<saveMaps>().allMap.GetComponent<saveMaps>().TextPercentMap.text;
                mapImage.GetComponent<saveMaps>().allMap.GetComponent<saveMaps>().isLoad = true;
            }
            playerPos.transform.SetParent(mapImage.transform);
            // Centered anchors, followed by copying the fragment's world position, put the marker
            // at the middle of the fragment just revealed.
            playerPos.rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            playerPos.rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            playerPos.rectTransform.position = new Vector2(mapImage.rectTransform.position.x,mapImage.rectTransform.position.y);
         

        }

    }


}
