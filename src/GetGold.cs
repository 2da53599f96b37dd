/*
 * Awards gold once when the object tagged "Pelrinix" enters this trigger. It adds getGold to the
 * player's gold and to the GoldEarned statistic, and plays the pickup sound. It also shows a
 * floating label, in Russian for Russian, Ukrainian or Belarusian system languages and in English
 * otherwise, sized by sizeRUS or sizeENG.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetGold : MonoBehaviour
{
    public int getGold;
    public float sizeRUS;
    public float sizeENG;
    /// <summary>
    /// Set after the first pickup so that further trigger events before removal award nothing.
    /// </summary>
    bool one;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !one)
        {
            col.GetComponent<PelrinixStats>().gold += getGold;
            col.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().GoldEarned += getGold;          
            col.GetComponent<PelrinixController>().play(col.GetComponent<PelrinixController>().getGoldSound);

            if (Application.systemLanguage == SystemLanguage.Russian || Application. systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                col.GetComponent<PelrinixStats>().itemIndic(getGold + " Золота", sizeRUS);
            }
            else
            {
                col.GetComponent<PelrinixStats>().itemIndic(getGold + " Gold", sizeENG);
            }
            

            // Objects carrying plotsObjects are only deactivated, with isTrue set on that
            // component, instead of destroyed; all others are destroyed.
            if (GetComponent<plotsObjects>())
            {
                GetComponent<plotsObjects>().isTrue = true;
                gameObject.SetActive(false);
            }

            if (!GetComponent<plotsObjects>())
            {
                Destroy(gameObject);
            }

            one = true;
        }
    }
}
