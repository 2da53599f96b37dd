/*
 * Shows a route marker to the next location only once a saved PlayerPrefs key "OpenLoc" plus
 * sceneNumber exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class pathToNextLoc : MonoBehaviour
{
    public string sceneNumber;
    public Text nextLocName;
    public Image nextLocImage;
    // Start is called before the first frame update
    void Start()
    {
        // The marker's own image is enabled together with its optional name text and picture;
        // without the key, all of them keep their scene state.
        if (PlayerPrefs.HasKey("OpenLoc" + sceneNumber))
        {
            GetComponent<Image>().enabled = true;
            if (nextLocName != null)
            {
                nextLocName.GetComponent<Text>().enabled = true;
            }
            if (nextLocImage != null)
            {
                nextLocImage.GetComponent<Image>().enabled = true;
            }


        }
    }


   
}
