/*
 * When the hero touches this object and no PlayerPrefs key "secret" plus secretID exists, it adds
 * one to SecretsFound on Statistics and then deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class secretFound : MonoBehaviour
{
    public int secretID;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && PlayerPrefs.HasKey("secret" + secretID) == false)
        {
            col.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().SecretsFound += 1;
            gameObject.SetActive(false);
        }
    }
}
