/*
 * Holds the player's persistent stats and keeps them in step with the UI every frame. Awake loads
 * saved values from PlayerPrefs where the keys exist, then works out the derived stats. Update
 * does the per-frame work: refreshing the bars, regenerating or burning mana, clamping health and
 * mana, levelling up, ticking buff, debuff and immunity timers, and dealing poison damage. The
 * final damage, armor and magic resistance always come from their Main, Plus and Minus parts
 * through the three Upd methods. Other code should change those parts through these methods, not
 * write the totals directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class PelrinixStats : MonoBehaviour
{
    public GameObject StatisticsScript;
    public int gold;
    public Text goldTextInStats;
    public int level;
    public float Exp;
    public float MaxExp;
    public Image ExpCounterInGame;
    public Text LevelCounterInGame;
    public Text ExpInStats;
    public Text LevelInStats;
    public Text levelUpText;
    public Text FamUpText;
    public Text BookUpText;
    public AudioClip lvlUpSound;

    /// <summary>
    /// If a key is missing, the inspector value is kept. The one exception is health and mana,
    /// which are only filled to max when their max key is present.
    /// </summary>
    private void Awake()
    {
        if (PlayerPrefs.HasKey("Gold"))
        {
            gold = PlayerPrefs.GetInt("Gold");
        }


        if (PlayerPrefs.HasKey("Level"))
        {
            level = PlayerPrefs.GetInt("Level");
            // The in-game level label is only written here when a saved level exists. Otherwise it
            // keeps its scene text until the first level-up.
            LevelCounterInGame.text = "" + level;
        }

        if (PlayerPrefs.HasKey("MaxExp"))
            MaxExp = PlayerPrefs.GetFloat("MaxExp");

        if (PlayerPrefs.HasKey("Exp"))
            Exp = PlayerPrefs.GetFloat("Exp");


        if (PlayerPrefs.HasKey("MainDamage"))
            MainDamage = PlayerPrefs.GetFloat("MainDamage");

        if (PlayerPrefs.HasKey("MainArmor"))
            MainArmor = PlayerPrefs.GetFloat("MainArmor");

        if (PlayerPrefs.HasKey("MainMagicResistance"))
            MainMagicResistance = PlayerPrefs.GetFloat("MainMagicResistance");





        if (PlayerPrefs.HasKey("maxHealth"))
        {
            maxHealth = PlayerPrefs.GetFloat("maxHealth");
            health = maxHealth;
        }
        
        if (PlayerPrefs.HasKey("maxMana"))
        {
            maxMana = PlayerPrefs.GetFloat("maxMana");
            mana = maxMana;
        }
        




        // Calling the Upd methods with zero deltas just recomputes damage, armor, magicResistance
        // and the two resist percentages from the values just loaded.
        damageUpd(0, 0, 0);
        armorUpd(0, 0, 0);
        magResUpd(0, 0, 0);
    }
    public float damage;
    public float MainDamage;
    public float PlusDamage;
    public float MinusDamage;
    public Text damageTextInStats;

    public float health;
    public float maxHealth;
    public Slider healthSlider;
    public Text healthTextInSlider;
    public Text healthTextInStats;
    public Text healthStatusInItems;

    public float mana;
    public float maxMana;
    public Slider manaSlider;
    public Text manaTextInSlider;
    public Text manaTextInStats;
    public Text manaStatusInItems;

    public float manaRegen;
    public Text manaRegenTextInStats;
    /// <summary>
    /// Collects frame time so that mana changes happen in steps of 0.05 seconds.
    /// </summary>
    float manaRegenTimer;

    public float armor;
    public float MainArmor;
    public float PlusArmor;
    public float MinusArmor;
    public float damageResist;
    public Text armorTextInStats;

    public float magicResistance;
    public float MainMagicResistance;
    public float PlusMagicResistance;
    public float MinusMagicResistance;
    public float magicResist;
    public Text magicResistanceTextInStats;

    public GameObject MainWeapon;
    public GameObject AdditionalWeapon;
    public GameObject Torso;
    public GameObject Head;

    public GameObject EnquipmentOpenDesctiption;
    public GameObject ItemOpenDescription;
    public GameObject enemyOpenDescription;
    public GameObject forgeOpenDescription;
    public GameObject alchOpenDescription;
    public GameObject shopOpenDescription;

    public Image AttackImage;
    public GameObject magic;
    public bool bossBattle;

    public bool buff;
    public float buffTime;
    public Image buffDuration;
    public GameObject buffStatus;
    public Text buffStatusText;
    public float buffDamage;
    public float buffArmor;
    public float buffMagResist;
    public float buffManaRegen;
    public Text buffTextStatus;
    public string buffTextRU;
    public string buffTextENG;

    //debuffs
    public bool poison;
    public Text poisonText;
    public bool cursed;
    public Text cursedText;
    public bool weakness;
    public Text weaknessText;
    public bool shackling;
    public Text shacklingText;
    public float poisonDamagePercent;
    public float cursedManaBurnPercent;
    public float weaknessPercent;
    public float debuffTime;
    public Image debuffDuration;
    public GameObject debuffStatus;
    public Text debuffStatusText;
    float poisonTimer;
    public Text debuffTextStatus;

    public bool Immun;
    public Image ImmunDuration;
    public GameObject ImmunStatus;

    public Image itemIndicator;
    /// <summary>
    /// Set while the item popup is showing; Update hides the popup after 4 seconds.
    /// </summary>
    bool itIndic;
    float indicTimer;

    public GameObject nextRoomObjects;
    public bool bossRush;


    void Update()
    {
        if (itIndic)
        {
            indicTimer += Time.deltaTime;
            if (indicTimer >= 4)
            {
                itemIndicator.gameObject.SetActive(false);
                indicTimer = 0;
                itIndic = false;
            }
        }

        
        // The bars and slider texts are refreshed every frame, so any change to health, mana or
        // Exp shows up on the next frame.
        ExpCounterInGame.fillAmount = Exp / MaxExp;
        healthSlider.maxValue = maxHealth;
        healthSlider.value = health;
        healthTextInSlider.text = Mathf.RoundToInt(health) + "/" + Mathf.RoundToInt(maxHealth);

        manaSlider.maxValue = maxMana;
        manaSlider.value = mana;
        manaTextInSlider.text = Mathf.RoundToInt(mana) + "/" + Mathf.RoundToInt(maxMana);

        // Cursed mana burn runs even when regen is zero. Each tick is at least 0.05 seconds, so
        // there are about 20 ticks per second.
        if (manaRegen > 0 || cursed)
        {
            manaRegenTimer += Time.deltaTime;
            if (manaRegenTimer >= 0.05f)
            {
                // Each tick adds one twentieth of manaRegen percent of maxMana, so a full second
                // restores manaRegen percent. For example, maxMana 100 and manaRegen 5 gives 0.25
                // per tick, or 5 per second.
                mana += (maxMana / 100 * manaRegen) / 20;
                if (cursed)
                {
                    mana -= (maxMana / 100 * cursedManaBurnPercent) /20;
                }
                manaRegenTimer = 0;
            }
        }

        // Clamping comes after regen and burn, so mana can never stay above its max or below zero.
        if (health > maxHealth)
        {
            health = maxHealth;
        }
        if (health < 0)
        {
            health = 0;
        }

        if (mana > maxMana)
        {
            mana = maxMana;
        }
        if (mana < 0)
        {
            mana = 0;
        }

        // Only one level is gained per frame here. Any overflow carries into the next level, and a
        // later frame handles further levels if Exp is still at or above MaxExp. Both branches
        // below leave Exp at Exp minus the old MaxExp.
        if (Exp >= MaxExp && level<99)
        {
            if (Exp == MaxExp)
            {
                Exp = 0;
            }
            if (Exp > MaxExp)
            {
                float expExceed = Exp - MaxExp;
                Exp = expExceed;
            }
            level += 1;
            // The threshold grows by 50 plus 15 times the new level. For example, going from level
            // 1 to 2 with MaxExp 100 gives 100 + 50 + 30 = 180.
            MaxExp = MaxExp + (50 + level * 15);
            LevelCounterInGame.text = "" + level;

            MainDamage = MainDamage + 1;
            MainArmor = MainArmor + 0.75f;
            MainMagicResistance = MainMagicResistance + 0.5f;

            maxHealth = maxHealth + 15;
            // Current health and mana rise by the same amount as their maximums, so the missing
            // amount stays the same.
            health = health + 15;
            maxMana = maxMana +7;
            mana = mana + 7;



            damageUpd(0, 0, 0);
            armorUpd(0, 0, 0);
            magResUpd(0, 0, 0);
            UpdateStats();

            

            // The level-up text and sound only play when no further level is pending, so a chain
            // of levels announces itself once.
            if (Exp < MaxExp)
            {
                Instantiate(levelUpText, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                GetComponent<PelrinixController>().play(lvlUpSound);
            }

        }
        // At level 99 Exp is pinned to MaxExp, which keeps the bar full and stops the level-up
        // branch from running.
        if (level >= 99)
        {
            Exp = MaxExp;
        }



        if (buff)
        {
            // The fill drops by deltaTime divided by buffTime, so it empties after about buffTime
            // seconds. Image clamps fillAmount at 0, so the equality test is reached.
            buffDuration.fillAmount -= Time.deltaTime / buffTime;
            if (buffDuration.fillAmount == 0)
            {
                buffOff();
            }
        }





        if (poison)
        {
            poisonTimer += Time.deltaTime;
            if (poisonTimer >= 1)
            {
                // The damage is maxHealth × poisonDamagePercent / 10000 × magicResist, once per
                // second. For example, 200 health, 10 percent poison and magicResist 50 gives 0.2
                // × 50 = 10 damage. The floating text shows the same amount rounded.
                health -= (maxHealth / 100 * poisonDamagePercent / 100) * magicResist;
                Text pText = Instantiate(GetComponent<PelrinixController>().text, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);

                pText.text = "-" + Mathf.RoundToInt((maxHealth / 100 * poisonDamagePercent / 100) * magicResist);
                poisonTimer = 0;
            }

        }

        // All four debuffs share one duration bar, and when it empties every active debuff is
        // cleared together.
        if (weakness || cursed || shackling || poison)
        {
            debuffDuration.fillAmount -= Time.deltaTime / debuffTime;
            if (debuffDuration.fillAmount == 0)
            {
                debuffOff(false);
            }
        }

        if (Immun)
        {
            // Immunity always lasts about 20 seconds, because the fill drops by deltaTime divided
            // by 20.
            ImmunDuration.fillAmount -= Time.deltaTime / 20;
            if (ImmunDuration.fillAmount == 0)
            {
                Immun = false;
                ImmunStatus.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Undoes the buff by passing its bonuses as negative Plus deltas. This only nets out if the
    /// same buff values were added when the buff started. The fill is then reset and the status
    /// text goes back to its language default.
    /// </summary>
    public void buffOff()
    {
        damageUpd(0, -buffDamage, 0);
        armorUpd(0, -buffArmor, 0);
        magResUpd(0, -buffMagResist, 0);
        manaRegen -= buffManaRegen;
        buffDuration.fillAmount = 1;
        buffStatus.gameObject.SetActive(false);
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            buffTextStatus.text = buffTextENG;
        }
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            buffTextStatus.text = buffTextRU;
        }
        buff = false;
    }

    /// <summary>
    /// Clears every active debuff and resets the shared debuff UI. When iFpotion is true, it also
    /// starts the 20-second immunity handled in Update.
    /// </summary>
    public void debuffOff(bool iFpotion)
    {
        if (poison)
        {
            poison = false;
            poisonTimer = 0;
        }
        if (cursed)
        {
            cursed = false;
        }
        if (weakness)
        {
            weakness = false;
            // The weakness flag is cleared before recomputing, so the stats are rebuilt without
            // the weakness divisor.
            damageUpd(0, 0, 0);
            armorUpd(0, 0, 0);
            magResUpd(0, 0, 0);
        }
        if (shackling)
        {
            shackling = false;
            // Shackling is undone by setting the speed back to startSpeed. Any other speed change
            // made in the meantime is lost.
            GetComponent<PelrinixController>().speed = GetComponent<PelrinixController>().startSpeed;
        }

        // Russian, Ukrainian and Belarusian systems get the Russian text, and every other language
        // gets English.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            debuffTextStatus.text = "Норма";
        }
        else
        {
            debuffTextStatus.text = "Normal";
        }
        debuffDuration.fillAmount = 1;
        debuffStatus.gameObject.SetActive(false);

        // Immunity is only granted when the call comes from the potion path.
        if (iFpotion)
        {
            ImmunDuration.fillAmount = 1;
            ImmunStatus.gameObject.SetActive(true);
            Immun = true;
        }
    }

    /// <summary>
    /// Adds the three deltas to the running Main, Plus and Minus parts, then rebuilds damage from
    /// them. When weakness is active, the sum is divided by weaknessPercent. For example, 10 + 4 −
    /// 2 = 12, divided by a weaknessPercent of 2 gives 6.
    /// </summary>
    public void damageUpd(float main, float plus, float min)
    {
        MainDamage += main;
        PlusDamage += plus;
        MinusDamage += min;
        if (!weakness)
        {
            damage = MainDamage + PlusDamage - MinusDamage;
        }
        if (weakness)
        {
            damage = (MainDamage + PlusDamage - MinusDamage) / weaknessPercent;
        }
    }

    public void armorUpd(float main, float plus, float min)
    {
        MainArmor += main;
        PlusArmor += plus;
        MinusArmor += min;
        if (!weakness)
        {
            armor = MainArmor + PlusArmor - MinusArmor;
        }
        if (weakness)
        {
            armor = (MainArmor + PlusArmor - MinusArmor) / weaknessPercent;
        }
        // damageResist is the percentage of damage still taken. For armor 40: 0.025 × 40 = 1, and
        // 1/(1+1) × 100 = 50, so damageResist is 50. It approaches 0 as armor grows, and armor 0
        // gives 100.
        damageResist = 100 - (0.025f * armor) / (1 + 0.025f * armor) * 100;
    }

    public void magResUpd(float main, float plus, float min)
    {
        MainMagicResistance += main;
        PlusMagicResistance += plus;
        MinusMagicResistance += min;
        if (!weakness)
        {
            magicResistance = MainMagicResistance + PlusMagicResistance - MinusMagicResistance;
        }
        if (weakness)
        {
            magicResistance = (MainMagicResistance + PlusMagicResistance - MinusMagicResistance) / weaknessPercent;
        }
        // Uses the same formula as damageResist, applied to magic resistance. The result is used
        // as a multiplier in the poison tick above.
        magicResist = 100 - (0.025f * magicResistance) / (1 + 0.025f * magicResistance) * 100;
    }

    /// <summary>
    /// Only updates the stats-screen texts. Update does not call it, so callers must invoke it
    /// after changing a stat.
    /// </summary>
    public void UpdateStats()
    {
        damageTextInStats.text = "" + Mathf.RoundToInt(damage);
        armorTextInStats.text = "" + Mathf.RoundToInt(armor);
        magicResistanceTextInStats.text = "" + Mathf.RoundToInt(magicResistance);
        goldTextInStats.text = "" + gold;
        ExpInStats.text = Mathf.RoundToInt(Exp) + "/" + Mathf.RoundToInt(MaxExp);
        LevelInStats.text = "" + level;
        healthTextInStats.text = Mathf.RoundToInt(health) + "/" + Mathf.RoundToInt(maxHealth);
        healthStatusInItems.text = Mathf.RoundToInt(health) + "/" + Mathf.RoundToInt(maxHealth);
        manaTextInStats.text = Mathf.RoundToInt(mana) + "/" + Mathf.RoundToInt(maxMana);
        manaRegenTextInStats.text = Mathf.RoundToInt(manaRegen) + "%";
        manaStatusInItems.text = Mathf.RoundToInt(mana) + "/" + Mathf.RoundToInt(maxMana);
    }

    /// <summary>
    /// The label sits on the object referenced by linkToScripts.enemyScript. The popup height is
    /// fixed at 85 and its width is set by IndicSize. Resetting the timer means each new call shows
    /// the popup for a full 4 seconds.
    /// </summary>
    public void itemIndic(string itemName, float IndicSize)
    {
        itemIndicator.GetComponent<linkToScripts>().enemyScript.GetComponent<Text>().text = "" + itemName;
        itemIndicator.rectTransform.sizeDelta = new Vector2(IndicSize, 85);
        itemIndicator.gameObject.SetActive(true);
        indicTimer = 0;
        itIndic = true;
    }

    /// <summary>
    /// Does the same work as the level-up branch in Update, but recurses so that every pending
    /// level is applied in a single call. For example, a large Exp gain can move several levels at
    /// once, stopping when Exp drops below MaxExp or level reaches 99.
    /// </summary>
    public void lvlUp()
    {
        if (Exp >= MaxExp && level < 99)
        {
            if (Exp == MaxExp)
            {
                Exp = 0;
            }
            if (Exp > MaxExp)
            {
                float expExceed = Exp - MaxExp;
                Exp = expExceed;
            }
            level += 1;
            MaxExp = MaxExp + (50 + level * 15);
            LevelCounterInGame.text = "" + level;

            MainDamage = MainDamage + 1;
            MainArmor = MainArmor + 0.75f;
            MainMagicResistance = MainMagicResistance + 0.5f;

            maxHealth = maxHealth + 15;
            health = health + 15;
            maxMana = maxMana + 7;
            mana = mana + 7;

            damageUpd(0, 0, 0);
            armorUpd(0, 0, 0);
            magResUpd(0, 0, 0);
            UpdateStats();

            if (Exp < MaxExp)
            {
                Instantiate(levelUpText, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                GetComponent<PelrinixController>().play(lvlUpSound);
            }
            // The recursion depth is limited by the level 99 cap in the guard above.
            if (Exp >= MaxExp)
            {
                lvlUp();
            }
        }
    }
}
