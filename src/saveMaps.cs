/*
 * Restores one revealed map fragment from PlayerPrefs and adds its plusPercent to a shared total
 * kept on the allMap object's saveMaps. Start and load() run the same steps. The isLoad flag and
 * the check that the image is still disabled mean the share is added once even when both run, as
 * happens when MapSystem calls load() before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class saveMaps : MonoBehaviour
{
    public string nameMap;
    public float plusPercent;
    /// <summary>
    /// Holds the saveMaps that carries the running total and its text; when null, this fragment
    /// never touches a total.
    /// </summary>
    public GameObject allMap;
    public float percentOpenMap;
    public Text TextPercentMap;
    public bool isLoad;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey(nameMap))
        {
            if (allMap != null)
            {
                if (isLoad == false)
                {
                    if (GetComponent<Image>().enabled == false)
                    {
                        GetComponent<Image>().enabled = true;
                        allMap.GetComponent<saveMaps>().percentOpenMap += plusPercent;
                        // Worked example: a total of 50 plus a share of 12.5 gives 62.5, which
                        // RoundToInt rounds to the even 62, shown as "62%".
                        allMap.GetComponent<saveMaps>().TextPercentMap.text = Mathf.RoundToInt(allMap.GetComponent<saveMaps>().percentOpenMap) + "%";

                        isLoad = true;

                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Lets other components restore the fragment before this object's own Start runs.
    /// </summary>
    public void load()
    {
        if(PlayerPrefs.HasKey(nameMap))
        {
            if (allMap != null)
            {
                if (isLoad == false)
                {
                    if (GetComponent<Image>().enabled == false)
                    {
                        GetComponent<Image>().enabled = true;
                        allMap.GetComponent<saveMaps>().percentOpenMap += plusPercent;
                        allMap.GetComponent<saveMaps>().TextPercentMap.text = Mathf.RoundToInt(allMap.GetComponent<saveMaps>().percentOpenMap) + "%";

                        isLoad = true;

                    }
                }
            }
        }
        
    }

}
