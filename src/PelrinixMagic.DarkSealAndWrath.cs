/*
 * Starts the second and third dark-book skills, if the controller is free and there is enough
 * mana. Each method first checks the PelrinixController action flags and the skill's own cooldown
 * flag. It then reads the dark book's level and compares the player's mana with that level's cost.
 * On success it only raises the skill's use flag and one controller flag. On failure it spawns the
 * "no mana" text at the controller's text spawn. Neither method subtracts mana itself.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PelrinixMagic : MonoBehaviour
{
    /// <summary>
    /// Skill 2 can be used from book level 3 up to level 5. At any other level the method does
    /// nothing, and no message is shown.
    /// </summary>
    public void UseDarkSkill_2()
    {
        // The guard stops the skill from overlapping an attack, an attack cooldown, a slide, a
        // downward dash or another spell. Setting UseMagic below also blocks repeat calls until
        // that flag is cleared.
        if (!GetComponent<PelrinixController>().attack && !GetComponent<PelrinixController>().cooldownAttackBool && !GetComponent<PelrinixController>().slide && !GetComponent<PelrinixController>().dashDown && !GetComponent<PelrinixController>().UseMagic && !GetComponent<PelrinixController>().UseUnMoveMagic && !DarkSkill_2_Cooldown)
        {
            // The levels are checked as separate ifs. Only one level can match, so only one cost
            // is checked per call.
            if (DarkSkills.GetComponent < book>().level==3)
            {
                if (GetComponent<PelrinixStats>().mana >= DarkSkills.GetComponent<book>().Skill_2_Mana_LVL_3)
                {
                    // The cast-sound flag is cleared whenever the cast is accepted.
                    F_S_1_castSound = false;
                    DarkSkill_2_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                // This test is the exact opposite of the one above, so exactly one of the two
                // branches runs: either the cast starts or the no-mana text appears.
                if (GetComponent<PelrinixStats>().mana < DarkSkills.GetComponent<book>().Skill_2_Mana_LVL_3)
                {

                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);

                }
            }
            if (DarkSkills.GetComponent<book>().level == 4)
            {
                if (GetComponent<PelrinixStats>().mana >= DarkSkills.GetComponent<book>().Skill_2_Mana_LVL_4)
                {
                    F_S_1_castSound = false;
                    DarkSkill_2_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < DarkSkills.GetComponent<book>().Skill_2_Mana_LVL_4)
                {

                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);

                }
            }
            if (DarkSkills.GetComponent<book>().level == 5)
            {
                if (GetComponent<PelrinixStats>().mana >= DarkSkills.GetComponent<book>().Skill_2_Mana_LVL_5)
                {
                    F_S_1_castSound = false;
                    DarkSkill_2_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < DarkSkills.GetComponent<book>().Skill_2_Mana_LVL_5)
                {

                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);

                }
            }
        }
    }


    /// <summary>
    /// Skill 3 unlocks at book level 4 and has costs only for levels 4 and 5. Unlike skill 2, it
    /// sets UseUnMoveMagic rather than UseMagic.
    /// </summary>
    public void UseDarkSkill_3()
    {
        if (!GetComponent<PelrinixController>().attack && !GetComponent<PelrinixController>().cooldownAttackBool && !GetComponent<PelrinixController>().slide && !GetComponent<PelrinixController>().dashDown && !GetComponent<PelrinixController>().UseMagic && !GetComponent<PelrinixController>().UseUnMoveMagic && !DarkSkill_3_Cooldown)
        {
            // The spawn flag and the timer are reset as soon as the guard passes, before the mana
            // check. They are therefore cleared even when the cast fails for lack of mana or
            // because the level is too low.
            DarkSKill_3_IsSpawn = false;
            DarkSkill_3_Timer = 0;
            if (DarkSkills.GetComponent<book>().level == 4)
            {
                if (GetComponent<PelrinixStats>().mana >= DarkSkills.GetComponent<book>().Skill_3_Mana_LVL_4)
                {
                    DarkSkill_3_Use = true;
                    // This flag is part of the guard above, so it blocks further skill calls while
                    // it stays set.
                    GetComponent<PelrinixController>().UseUnMoveMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < DarkSkills.GetComponent<book>().Skill_3_Mana_LVL_4)
                {

                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);

                }
            }
            if (DarkSkills.GetComponent<book>().level == 5)
            {
                if (GetComponent<PelrinixStats>().mana >= DarkSkills.GetComponent<book>().Skill_3_Mana_LVL_5)
                {
                    DarkSkill_3_Use = true;
                    GetComponent<PelrinixController>().UseUnMoveMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < DarkSkills.GetComponent<book>().Skill_3_Mana_LVL_5)
                {

                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);

                }
            }
        }
    }
}
