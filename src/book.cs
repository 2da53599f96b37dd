/*
 * Tracks a level from 1 to 5 and the experience for an equipment item and reflects them in the
 * skill UI. Start shows each skill's lowest values and, when PlayerPrefs holds a level under the
 * Enquipment's enquipName, sets loadedLevels so that Update replays levelUp(false) one level per
 * frame up to the saved level and then loads the saved Exp. bookExp adds experience, carries any
 * surplus into the next level and calls levelUp(true). levelUp unlocks skill UI, swaps the
 * displayed values and raises MaxExp, then calls bookExp(0) again so that leftover experience can
 * cascade. Reaching level 5 pins the values once and counts a studied book in Statistics.
 */
using UnityEngine;
using UnityEngine.UI;

public class book : MonoBehaviour
{
    public int level;             // текущий level
    public Text levelText;        // тектстовое окно level
    public float Exp;             // текущий опыт
    /// <summary>
    /// This is only the first threshold; levelUp overwrites it with 3500, 10000 and 25000 at levels
    /// 2, 3 and 4, and level 5 keeps 25000.
    /// </summary>
    public float MaxExp = 200f;   // количество опыта для перехода  на следующий level
    public Text ExpText;          // текстовое окно опыта

    [Header("SKILL_1")]
    public GameObject Skill_1_Description;
    public GameObject Skill_1_Closed;
    public GameObject Skill_1_Button;
    /// <summary>
    /// Skill 1 values start at LVL_2, skill 2 at LVL_3 and skill 3 at LVL_4, matching the level at
    /// which levelUp unlocks each skill.
    /// </summary>
    public float Skill_1_Damage_LVL_2;
    public float Skill_1_Damage_LVL_3;
    public float Skill_1_Damage_LVL_4;
    public float Skill_1_Damage_LVL_5; 
    public Text Skill_1_Damage_Text;
    public float Skill_1_Mana_LVL_2;
    public float Skill_1_Mana_LVL_3;
    public float Skill_1_Mana_LVL_4;
    public float Skill_1_Mana_LVL_5;
    public Text Skill_1_Mana_Text;
    public Text Skill_1_ManaForUse;
    public float Skill_1_Cooldown_LVL_2;
    public float Skill_1_Cooldown_LVL_3;
    public float Skill_1_Cooldown_LVL_4;
    public float Skill_1_Cooldown_LVL_5;
    public Text Skill_1_Cooldown_Text;

    [Header("SKILL_2")]
    public GameObject Skill_2_Description;
    public GameObject Skill_2_Closed;
    public GameObject Skill_2_Button;
    public float Skill_2_Damage_LVL_3;
    public float Skill_2_Damage_LVL_4;
    public float Skill_2_Damage_LVL_5;
    public Text Skill_2_Damage_Text;
    public float Skill_2_Mana_LVL_3;
    public float Skill_2_Mana_LVL_4;
    public float Skill_2_Mana_LVL_5;
    public Text Skill_2_Mana_Text;
    public Text Skill_2_ManaForUse;
    public float Skill_2_Cooldown_LVL_3;
    public float Skill_2_Cooldown_LVL_4;
    public float Skill_2_Cooldown_LVL_5;
    public Text Skill_2_Cooldown_Text;

    [Header("SKILL_3")]
    public GameObject Skill_3_Description;
    public GameObject Skill_3_Closed;
    public GameObject Skill_3_Button;
    public float Skill_3_Damage_LVL_4;
    public float Skill_3_Damage_LVL_5;
    public Text Skill_3_Damage_Text;
    public float Skill_3_Mana_LVL_4;
    public float Skill_3_Mana_LVL_5;
    public Text Skill_3_Mana_Text;
    public Text Skill_3_ManaForUse;
    public float Skill_3_Cooldown_LVL_4;
    public float Skill_3_Cooldown_LVL_5;
    public Text Skill_3_Cooldown_Text;

    /// <summary>
    /// loadedLevels is true only between Start finding a saved level and Update finishing the
    /// replay up to needLevels.
    /// </summary>
    public bool loadedLevels;
    public int needLevels;
    /// <summary>
    /// Guards the level-5 block in bookExp, so StudiedBooks is incremented only once for each
    /// instance.
    /// </summary>
    private bool one;


    void Start()
    {
        if (PlayerPrefs.HasKey(GetComponent<Enquipment>().enquipName + "level"))
        {
            loadedLevels = true;
            needLevels = PlayerPrefs.GetInt (GetComponent<Enquipment>().enquipName + "level");
        }
        // Each Text is optional, but when a Mana text is assigned its ManaForUse partner must be
        // assigned too, because that partner is written without its own null check.
        if (Skill_1_Damage_Text != null) 
        {
            Skill_1_Damage_Text.text = "" + Skill_1_Damage_LVL_2;
        }
        if (Skill_1_Mana_Text != null)
        {
            Skill_1_Mana_Text.text = "" + Skill_1_Mana_LVL_2;
            Skill_1_ManaForUse.text = "" + Skill_1_Mana_LVL_2;
        }
        if (Skill_1_Cooldown_Text != null)
        {
            Skill_1_Cooldown_Text.text = "" + Skill_1_Cooldown_LVL_2;
        }
        if (Skill_2_Damage_Text != null)
        {
            Skill_2_Damage_Text.text = "" + Skill_2_Damage_LVL_3;
        }
        if (Skill_2_Mana_Text != null)
        {
            Skill_2_Mana_Text.text = "" + Skill_2_Mana_LVL_3;
            Skill_2_ManaForUse.text = "" + Skill_2_Mana_LVL_3;
        }
        if (Skill_2_Cooldown_Text != null)
        {
            Skill_2_Cooldown_Text.text = "" + Skill_2_Cooldown_LVL_3;
        }
        if (Skill_3_Damage_Text != null)
        {
            Skill_3_Damage_Text.text = "" + Skill_3_Damage_LVL_4;
        }
        if (Skill_3_Mana_Text != null)
        {
            Skill_3_Mana_Text.text = "" + Skill_3_Mana_LVL_4;
            Skill_3_ManaForUse.text = "" + Skill_3_Mana_LVL_4;
        }
        if (Skill_3_Cooldown_Text != null)
        {
            Skill_3_Cooldown_Text.text = "" + Skill_3_Cooldown_LVL_4;
        }
        // Fills the level and experience labels at once; while a replay is pending, Exp is still
        // the inspector value until Update loads the saved one.
        bookExp(0f);
    }

    private void Update()
    {
        if (loadedLevels == true)
        {
            // Advances only one level per frame: from level 0 with needLevels 3 it takes three
            // frames, and each frame runs the same unlocks and text changes that normal play
            // would.
            if (level < needLevels)
            {
                level = level + 1;
                levelUp(false);
            }
            if (level >= needLevels)
            {
                // The saved Exp is applied only after the last level is replayed, so bookExp
                // compares it against the final MaxExp rather than against an earlier threshold.
                Exp = PlayerPrefs.GetFloat(GetComponent<Enquipment>().enquipName + "Exp");
                bookExp(0f);
                loadedLevels = false;
            }
        }
    }
    /// <summary>
    /// The level checks are separate ifs on exact values, so at most one runs; level 1 or any value
    /// above 5 changes nothing except the labels refreshed at the end.
    /// </summary>
    private void levelUp(bool t)
    {
        // Skill texts have values only up to LVL_5, so from level 5 on they show the top set and
        // MaxExp is left at 25000.
        if (level == 5)
        {
            if (Skill_1_Damage_Text != null)
            {
                Skill_1_Damage_Text.text = "" + Skill_1_Damage_LVL_5;
            }    
            if (Skill_1_Mana_Text != null)
            {
                Skill_1_Mana_Text.text = "" + Skill_1_Mana_LVL_5;
                Skill_1_ManaForUse.text = "" + Skill_1_Mana_LVL_5;
            }
            if (Skill_1_Cooldown_Text != null)
            {
                Skill_1_Cooldown_Text.text = "" + Skill_1_Cooldown_LVL_5;
            }
            if (Skill_2_Damage_Text != null)
            {
                Skill_2_Damage_Text.text = "" + Skill_2_Damage_LVL_5;
            }
            if (Skill_2_Mana_Text != null)
            {
                Skill_2_Mana_Text.text = "" + Skill_2_Mana_LVL_5;
                Skill_2_ManaForUse.text = "" + Skill_2_Mana_LVL_5;
            }
            if (Skill_2_Cooldown_Text != null)
            {
                Skill_2_Cooldown_Text.text = "" + Skill_2_Cooldown_LVL_5;
            }
            if (Skill_3_Damage_Text != null)
            {
                Skill_3_Damage_Text.text = "" + Skill_3_Damage_LVL_5;
            }
            if (Skill_3_Mana_Text != null)
            {
                Skill_3_Mana_Text.text = "" + Skill_3_Mana_LVL_5;
                Skill_3_ManaForUse.text = "" + Skill_3_Mana_LVL_5;
            }
            if (Skill_3_Cooldown_Text != null)
            {
                Skill_3_Cooldown_Text.text = "" + Skill_3_Cooldown_LVL_5;
            }
        }
        if (level == 4)
        {
            // The unlock objects are used without null checks, so they must be assigned before
            // levels 2 to 4 can be reached.
            Skill_3_Description.gameObject.SetActive(true);
            Skill_3_Closed.gameObject.SetActive(false);
            Skill_3_Button.gameObject.SetActive(true);

            if (Skill_1_Damage_Text != null)
            {
                Skill_1_Damage_Text.text = "" + Skill_1_Damage_LVL_4;
            }
            if (Skill_1_Mana_Text != null)
            {
                Skill_1_Mana_Text.text = "" + Skill_1_Mana_LVL_4;
                Skill_1_ManaForUse.text = "" + Skill_1_Mana_LVL_4;
            }
            if (Skill_1_Cooldown_Text != null)
            {
                Skill_1_Cooldown_Text.text = "" + Skill_1_Cooldown_LVL_4;
            }
            if (Skill_2_Damage_Text != null)
            {
                Skill_2_Damage_Text.text = "" + Skill_2_Damage_LVL_4;
            }
            if (Skill_2_Mana_Text != null)
            {
                Skill_2_Mana_Text.text = "" + Skill_2_Mana_LVL_4;
                Skill_2_ManaForUse.text = "" + Skill_2_Mana_LVL_4;
            }
            if (Skill_2_Cooldown_Text != null)
            {
                Skill_2_Cooldown_Text.text = "" + Skill_2_Cooldown_LVL_4;
            }
            MaxExp = 25000;
        }

        if (level == 3)
        {
            Skill_2_Description.gameObject.SetActive(true);
            Skill_2_Closed.gameObject.SetActive(false);
            Skill_2_Button.gameObject.SetActive(true);

            if (Skill_1_Damage_Text != null)
            {
                Skill_1_Damage_Text.text = "" + Skill_1_Damage_LVL_3;
            }
            if (Skill_1_Mana_Text != null)
            {
                Skill_1_Mana_Text.text = "" + Skill_1_Mana_LVL_3;
                Skill_1_ManaForUse.text = "" + Skill_1_Mana_LVL_3;
            }
            if (Skill_1_Cooldown_Text != null)
            {
                Skill_1_Cooldown_Text.text = "" + Skill_1_Cooldown_LVL_3;
            }
            MaxExp = 10000;
        }

        if (level == 2)
        {
            Skill_1_Description.gameObject.SetActive(true);
            Skill_1_Closed.gameObject.SetActive(false);
            Skill_1_Button.gameObject.SetActive(true);

            Skill_1_ManaForUse.text = "" + Skill_1_Mana_LVL_2; 
            MaxExp = 3500;
        }

        // t is false for replayed levels, and the inner loadedLevels check also silences level-ups
        // that bookExp triggers during a replay.
        if (t == true)  
        {
            if (loadedLevels == false)        
            {
                // Spawns the floating text and sound through the Pelrinix referenced by
                // Enquipment, so that reference and its PelrinixStats and PelrinixController must
                // exist.
                Instantiate(GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixStats>().BookUpText, GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent);
                GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixController>().play(GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixStats>().lvlUpSound);
                if (level >= 5) 
                {
                    Debug.Log("TOTAL SCORE +500");
                }
            }
        }
        bookExp(0f);
    }

    public void bookExp(float exp)
    {
        Exp = Exp + exp;
        // Both branches below leave the surplus over MaxExp, so an exact hit starts the next level
        // at 0.
        if (Exp >= MaxExp && level < 5)
        {
            if (Exp == MaxExp)
            {
                Exp = 0f;
            }
            if (Exp > MaxExp)
            {
                float Exp_Left = Exp - MaxExp;
                Exp = Exp_Left;
            }
            level++;
            // levelUp's own bookExp(0) lets surplus cascade: Exp 4000 at level 1 with MaxExp 200
            // leaves 3800 and reaches level 2 with MaxExp 3500, then leaves 300 and ends at level
            // 3 with MaxExp 10000.
            levelUp(true);
        }
        // Runs once on first reaching level 5, clamping level to 5, filling Exp to MaxExp so the
        // bar reads full, and counting the book in Statistics.
        if (level >= 5 && one == false)
        {
            level = 5;
            Exp = MaxExp;
            GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().StudiedBooks += 1;
            one = true;
        }

        levelText.text = "" + level;
        // Both values are rounded only for display, so Exp 49.6 against 3500 shows "50/3500" while
        // the stored value stays fractional.
        ExpText.text = "" + Mathf.RoundToInt(Exp) + "/" + Mathf.RoundToInt(MaxExp);
    }
}
