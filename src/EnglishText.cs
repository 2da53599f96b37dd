/*
 * Replaces this object's UI Text with englishText unless the system language is Russian, Ukrainian
 * or Belarusian; for those three, the text set in the scene stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnglishText : MonoBehaviour
{
    [TextArea]
    public string englishText;
    private bool one;
    private void Start()
    {
        if (!one)
        {
            translate();
        }
    }

    public void translate()
    {
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            if (Application.systemLanguage != SystemLanguage.Ukrainian)
            {
                if(Application.systemLanguage != SystemLanguage.Belarusian)
                {
                    GetComponent<Text>().text = englishText;
                    // This flag is set only after a swap, so Start skips the swap when translate
                    // has already run successfully before it.
                    one = true;
                }
            }
        }
    }
}
