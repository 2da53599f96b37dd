/*
 * Runs a one-time scene change when the hero enters this trigger. It disables controls, starts the
 * black overlay's Hide animation and makes the hero immune. Update then saves progress at 0.4
 * seconds and loads sceneNumber at 2 seconds. After the load, spawn points compare the saved
 * LoadPosition against their own LocPos.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LocatinTrans : MonoBehaviour
{
    bool trans;
    float timer;

    public GameObject Control;
    public GameObject blackBack;
    public GameObject loadScreen;
    public GameObject Pelrinix;

    public int pointNumber;
    public int sceneNumber;
    public string pathToNextLocName;

    bool one;
    bool saveone;

    void Update()
    {
        if (trans)
        {
            Control.SetActive(false);
            timer += Time.deltaTime;

            // saveone limits the save and the PlayerPrefs writes to a single frame, and one does
            // the same for trigger entry.
            if (timer > 0.4f && !saveone)
            {
                GetComponent<SavePoint>().save();
                PlayerPrefs.SetInt("OpenLoc" + pathToNextLocName, 1);
                PlayerPrefs.SetInt("LoadPosition", pointNumber);
                PlayerPrefs.SetInt("LoadScene", sceneNumber);
                saveone = true;
            }

            
            if (timer > 2.0f)
            {
                locTrans();
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !one)
        {
            Control.SetActive(false);

            blackBack.GetComponent<Animator>().SetBool("UnHide", false);
            blackBack.GetComponent<Animator>().SetBool("Hide", true);

            col.GetComponent<PelrinixController>().UnDead = true;
            col.GetComponent<PelrinixController>().UnDamage = true;

            Pelrinix = col.gameObject;
            trans = true;
            one = true;
        }
    }


    public void locTrans()
    {
        loadScreen.SetActive(true);
        SceneManager.LoadScene(sceneNumber);
    }
}
