/*
 * Starts and stops the three skills of each of three skill books: fire, ice and lightning. Each
 * Use method first checks state flags on the sibling PelrinixController, then reads the book's
 * level and compares PelrinixStats.mana with that level's cost. If there is enough mana it sets
 * the skill's Use flag, resets its timers and sometimes sets UseMagic or UseUnMoveMagic on the
 * controller; if not, it spawns the no-mana text prefab. Mana is only compared here and never
 * subtracted, and the Off methods reset flags, timers and objects. Fire skill 3 and lightning
 * skill 3 share delayTimer and FireSkill_3_SoundTimer, and fire skill 1 and lightning skills 1 and
 * 2 share F_S_1_castSound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public partial class PelrinixMagic : MonoBehaviour
{
    /// <summary>
    /// Starts fire skill 1 when the character is idle and the skill is off cooldown. Only book
    /// levels 2 to 5 have a cost branch, so at level 1 or any other value the call does nothing and
    /// shows no message.
    /// </summary>
    public void UseFireSkill_1()
    {
        // Every flag must read false for the cast to go ahead. The gate also tests UseMagic, which
        // this method sets on success, so a second call while the skill runs does nothing until
        // UseMagic is cleared.
        if (GetComponent<PelrinixController>().attack == false && GetComponent<PelrinixController>().cooldownAttackBool == false && GetComponent<PelrinixController>().slide == false && GetComponent<PelrinixController>().dashDown == false && GetComponent<PelrinixController>().UseMagic == false && GetComponent<PelrinixController>().UseUnMoveMagic == false && FireSkill_1_Cooldown == false)
        {
            // The levels are checked in separate if blocks, not else-if chains. The level does not
            // change between them, so at most one block runs.
            if (FireSkills.GetComponent<book>().level == 2)
            {
                // Equal mana is enough. With mana 30 and a level 2 cost of 30, the cast starts.
                if (GetComponent<PelrinixStats>().mana >= FireSkills.GetComponent<book>().Skill_1_Mana_LVL_2)
                {
                    // The cast-sound flag is reset to false for each new cast. Lightning skills 1
                    // and 2 write the same field, so the fire and lightning casts share it.
                    F_S_1_castSound = false;
                    FireSkill_1_Use = true;
                    // Setting UseMagic blocks every Use method in this class except
                    // UseFireSkill_2, because each of the others tests it in its gate.
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                // This shortfall test is the exact opposite of the one above, so exactly one of
                // the two branches runs. Example: mana 20 against a cost of 25 spawns the no-mana
                // text and sets no flag.
                if (GetComponent<PelrinixStats>().mana < FireSkills.GetComponent<book>().Skill_1_Mana_LVL_2)
                {
                    // The no-mana prefab is placed at textSpawn's position with no rotation. It is
                    // parented to textSpawn's parent, not to textSpawn itself, so it moves with
                    // that parent.
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            // Level 3 uses the same steps as level 2, with the level 3 cost.
            if (FireSkills.GetComponent<book>().level == 3)
            {
                if (GetComponent<PelrinixStats>().mana >= FireSkills.GetComponent<book>().Skill_1_Mana_LVL_3)
                {
                    F_S_1_castSound = false;
                    FireSkill_1_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < FireSkills.GetComponent<book>().Skill_1_Mana_LVL_3)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (FireSkills.GetComponent<book>().level == 4)
            {
                if (GetComponent<PelrinixStats>().mana >= FireSkills.GetComponent<book>().Skill_1_Mana_LVL_4)
                {
                    F_S_1_castSound = false;
                    FireSkill_1_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < FireSkills.GetComponent<book>().Skill_1_Mana_LVL_4)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            // Level 5 is the highest level with a branch; a higher level value starts nothing.
            if (FireSkills.GetComponent<book>().level == 5)
            {
                if (GetComponent<PelrinixStats>().mana >= FireSkills.GetComponent<book>().Skill_1_Mana_LVL_5)
                {
                    F_S_1_castSound = false;
                    FireSkill_1_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < FireSkills.GetComponent<book>().Skill_1_Mana_LVL_5)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
        }
    }

    /// <summary>
    /// Unlike the other Use methods, this one has no gate on controller state or cooldown. It also
    /// does not set UseMagic or UseUnMoveMagic, so it can start during an attack, a slide or
    /// another skill. Only levels 3 to 5 have a cost.
    /// </summary>
    public void UseFireSkill_2()
    {
        if (FireSkills.GetComponent<book>().level == 3)
        {
            if (GetComponent<PelrinixStats>().mana >= FireSkills.GetComponent<book>().Skill_2_Mana_LVL_3)
            {
                f_s_2_sound = false;
                // F2delayTimer restarts from zero on each successful start.
                F2delayTimer = 0;
                // Showing the off button lets the player end the skill through FireSkill_2_Off,
                // which hides the button again.
                FireSkill_2_Off_Button.gameObject.SetActive(true);
                // No check of FireSkill_2_Use comes first. A call while the skill is already
                // active therefore restarts its timer and sound flag instead of being ignored.
                FireSkill_2_Use = true;
            }
            if (GetComponent<PelrinixStats>().mana < FireSkills.GetComponent<book>().Skill_2_Mana_LVL_3)
            {
                Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
            }
        }
        if (FireSkills.GetComponent<book>().level == 4)
        {
            if (GetComponent<PelrinixStats>().mana >= FireSkills.GetComponent<book>().Skill_2_Mana_LVL_4)
            {
                f_s_2_sound = false;
                F2delayTimer = 0;
                FireSkill_2_Off_Button.gameObject.SetActive(true);
                FireSkill_2_Use = true;
            }
            if (GetComponent<PelrinixStats>().mana < FireSkills.GetComponent<book>().Skill_2_Mana_LVL_4)
            {
                Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
            }
        }
        if (FireSkills.GetComponent<book>().level == 5)
        {
            if (GetComponent<PelrinixStats>().mana >= FireSkills.GetComponent<book>().Skill_2_Mana_LVL_5)
            {
                f_s_2_sound = false;
                F2delayTimer = 0;
                FireSkill_2_Off_Button.gameObject.SetActive(true);
                FireSkill_2_Use = true;
            }
            if (GetComponent<PelrinixStats>().mana < FireSkills.GetComponent<book>().Skill_2_Mana_LVL_5)
            {
                Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
            }
        }
    }

    /// <summary>
    /// Ends fire skill 2 and can be called in any state. When the skill is not active, it still
    /// hides the button, resets the fields and switches off all three shields.
    /// </summary>
    public void FireSkill_2_Off()
    {
        FireSkill_2_Off_Button.gameObject.SetActive(false);
        // The sound test must run before the fields are cleared below, or both flags would already
        // be false and the sound could never play. It plays only if the skill is active and
        // f_s_2_sound has become true since the start cleared it.
        if (FireSkill_2_Use == true && f_s_2_sound == true)
        {
            GetComponent<PelrinixController>().play(FireSkill_2_CastSound);
        }
        f_s_2_sound = false;
        F2delayTimer = 0;
        FireSkill_2_Use = false;
        // All three shield objects are turned off whatever the current book level is, so a shield
        // left on from another level is removed as well.
        FireShield_lvl_3.SetActive(false);
        FireShield_lvl_4.SetActive(false);
        FireShield_lvl_5.SetActive(false);
    }

    /// <summary>
    /// Starts fire skill 3. The character must be on the ground as well as idle, but no cooldown
    /// flag is checked, and only levels 4 and 5 have a cost.
    /// </summary>
    public void UseFireSkill_3()
    {
        if (GetComponent<PelrinixController>().attack == false && GetComponent<PelrinixController>().cooldownAttackBool == false && GetComponent<PelrinixController>().slide == false && GetComponent<PelrinixController>().dashDown == false && GetComponent<PelrinixController>().UseMagic == false && GetComponent<PelrinixController>().UseUnMoveMagic == false && GetComponent<PelrinixController>().OnGround)
        {
            if (FireSkills.GetComponent<book>().level == 4)
            {
                if (GetComponent<PelrinixStats>().mana >= FireSkills.GetComponent<book>().Skill_3_Mana_LVL_4)
                {
                    // delayTimer and FireSkill_3_SoundTimer are also reset by UseLightningSkill_3,
                    // and delayTimer by both Off methods. Starting or stopping either skill
                    // therefore restarts these timers for the other.
                    delayTimer = 0;
                    FireSkill_3_SoundTimer = 0;
                    // Only the skill's own flag is set; this start leaves the controller's
                    // UseMagic and UseUnMoveMagic unchanged.
                    FireSkill_3_Use = true;
                }
                if (GetComponent<PelrinixStats>().mana < FireSkills.GetComponent<book>().Skill_3_Mana_LVL_4)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (FireSkills.GetComponent<book>().level == 5)
            {
                if (GetComponent<PelrinixStats>().mana >= FireSkills.GetComponent<book>().Skill_3_Mana_LVL_5)
                {
                    delayTimer = 0;
                    FireSkill_3_SoundTimer = 0;
                    FireSkill_3_Use = true;
                }
                if (GetComponent<PelrinixStats>().mana < FireSkills.GetComponent<book>().Skill_3_Mana_LVL_5)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
        }
    }

    /// <summary>
    /// Stops fire skill 3 and resets its timers. It also clears UseUnMoveMagic and the Animator's
    /// UnMoveMagic bool no matter which skill set them, so calling it releases the controller even
    /// when ice skill 2 or 3 set that flag.
    /// </summary>
    public void FireSkill_3_Off()
    {
        delayTimer = 0;
        // FStimer is reset only here. LightningSkill_3_Off leaves it as it is.
        FStimer = 0;
        FireSkill_3_Use = false;
        GetComponent<PelrinixController>().UseUnMoveMagic = false;
        // The string must match the Animator parameter name exactly. Unity's SetBool with an
        // unknown name does not throw; it only logs a warning, so a typo fails quietly.
        GetComponent<Animator>().SetBool("UnMoveMagic", false);
    }

    /// <summary>
    /// Starts ice skill 1 with the same idle and cooldown gate as fire skill 1, for levels 2 to 5.
    /// As well as setting the flags, it swaps the visible weapon.
    /// </summary>
    public void UseIceSkill_1()
    {
        // Because this gate tests UseMagic and a successful start sets it, a repeated call does
        // nothing until UseMagic is cleared.
        if (GetComponent<PelrinixController>().attack == false && GetComponent<PelrinixController>().cooldownAttackBool == false && GetComponent<PelrinixController>().slide == false && GetComponent<PelrinixController>().dashDown == false && GetComponent<PelrinixController>().UseMagic == false && GetComponent<PelrinixController>().UseUnMoveMagic == false && IceSkill_1_Cooldown == false)
        {
            if (IceSkills.GetComponent<book>().level == 2)
            {
                if (GetComponent<PelrinixStats>().mana >= IceSkills.GetComponent<book>().Skill_1_Mana_LVL_2)
                {
                    ICE_S_1_castSound = false;
                    IceSkill_1_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                    // The ice hammer is shown and the main weapon's Object_1 is hidden in the same
                    // step. Nothing in this class makes them visible again, so whatever ends the
                    // skill must reverse both.
                    IceHammer.SetActive(true);
                    // This depends on PelrinixStats.MainWeapon holding an Enquipment component
                    // with Object_1 assigned.
                    GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(false);
                }
                if (GetComponent<PelrinixStats>().mana < IceSkills.GetComponent<book>().Skill_1_Mana_LVL_2)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (IceSkills.GetComponent<book>().level == 3)
            {
                if (GetComponent<PelrinixStats>().mana >= IceSkills.GetComponent<book>().Skill_1_Mana_LVL_3)
                {
                    ICE_S_1_castSound = false;
                    IceSkill_1_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                    IceHammer.SetActive(true);
                    GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(false);
                }
                if (GetComponent<PelrinixStats>().mana < IceSkills.GetComponent<book>().Skill_1_Mana_LVL_3)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (IceSkills.GetComponent<book>().level == 4)
            {
                if (GetComponent<PelrinixStats>().mana >= IceSkills.GetComponent<book>().Skill_1_Mana_LVL_4)
                {
                    ICE_S_1_castSound = false;
                    IceSkill_1_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                    IceHammer.SetActive(true);
                    GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(false);
                }
                if (GetComponent<PelrinixStats>().mana < IceSkills.GetComponent<book>().Skill_1_Mana_LVL_4)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (IceSkills.GetComponent<book>().level == 5)
            {
                if (GetComponent<PelrinixStats>().mana >= IceSkills.GetComponent<book>().Skill_1_Mana_LVL_5)
                {
                    ICE_S_1_castSound = false;
                    IceSkill_1_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                    IceHammer.SetActive(true);
                    GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(false);
                }
                if (GetComponent<PelrinixStats>().mana < IceSkills.GetComponent<book>().Skill_1_Mana_LVL_5)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
        }
    }

    /// <summary>
    /// Starts ice skill 2 with the idle gate but no cooldown flag. On success it sets
    /// UseUnMoveMagic rather than UseMagic, and only levels 3 to 5 have a cost.
    /// </summary>
    public void UseIceSkill_2()
    {
        if (GetComponent<PelrinixController>().attack == false && GetComponent<PelrinixController>().cooldownAttackBool == false && GetComponent<PelrinixController>().slide == false && GetComponent<PelrinixController>().dashDown == false && GetComponent<PelrinixController>().UseMagic == false && GetComponent<PelrinixController>().UseUnMoveMagic == false)
        {
            if (IceSkills.GetComponent<book>().level == 3)
            {
                if (GetComponent<PelrinixStats>().mana >= IceSkills.GetComponent<book>().Skill_2_Mana_LVL_3)
                {
                    IceSkill_2_Use = true;
                    // UseUnMoveMagic blocks the other gated Use methods. In this class it is
                    // cleared only by FireSkill_3_Off and LightningSkill_3_Off.
                    GetComponent<PelrinixController>().UseUnMoveMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < IceSkills.GetComponent<book>().Skill_2_Mana_LVL_3)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (IceSkills.GetComponent<book>().level == 4)
            {
                if (GetComponent<PelrinixStats>().mana >= IceSkills.GetComponent<book>().Skill_2_Mana_LVL_4)
                {
                    IceSkill_2_Use = true;
                    GetComponent<PelrinixController>().UseUnMoveMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < IceSkills.GetComponent<book>().Skill_2_Mana_LVL_4)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (IceSkills.GetComponent<book>().level == 5)
            {
                if (GetComponent<PelrinixStats>().mana >= IceSkills.GetComponent<book>().Skill_2_Mana_LVL_5)
                {
                    IceSkill_2_Use = true;
                    GetComponent<PelrinixController>().UseUnMoveMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < IceSkills.GetComponent<book>().Skill_2_Mana_LVL_5)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            // This line sits after the level blocks, inside the gate, so it runs whenever the gate
            // passes. IceSkill_2_Timer becomes 1 even when the level has no branch or mana is
            // short and the skill did not start.
            IceSkill_2_Timer = 1;
        }
    }

    /// <summary>
    /// Sets attackFor only. It clears neither IceSkill_2_Use nor the controller's UseUnMoveMagic.
    /// </summary>
    public void IceSkill_2_Off()
    {
        attackFor = true;
    }

    /// <summary>
    /// Starts ice skill 3. The character must be on the ground and idle, and the skill's own
    /// cooldown must be off; only levels 4 and 5 have a cost.
    /// </summary>
    public void UseIceSkill_3()
    {
        if (GetComponent<PelrinixController>().attack == false && GetComponent<PelrinixController>().cooldownAttackBool == false && GetComponent<PelrinixController>().slide == false && GetComponent<PelrinixController>().OnGround == true && GetComponent<PelrinixController>().dashDown == false && GetComponent<PelrinixController>().UseMagic == false && GetComponent<PelrinixController>().UseUnMoveMagic == false && IceSkill_3_Cooldown == false)
        {
            if (IceSkills.GetComponent<book>().level == 4)
            {
                if (GetComponent<PelrinixStats>().mana >= IceSkills.GetComponent<book>().Skill_3_Mana_LVL_4)
                {
                    IceSkill_3_Use = true;
                    // Like ice skill 2, a successful start sets UseUnMoveMagic on the controller
                    // and leaves UseMagic alone.
                    GetComponent<PelrinixController>().UseUnMoveMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < IceSkills.GetComponent<book>().Skill_3_Mana_LVL_4)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (IceSkills.GetComponent<book>().level == 5)
            {
                if (GetComponent<PelrinixStats>().mana >= IceSkills.GetComponent<book>().Skill_3_Mana_LVL_5)
                {
                    IceSkill_3_Use = true;
                    GetComponent<PelrinixController>().UseUnMoveMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < IceSkills.GetComponent<book>().Skill_3_Mana_LVL_5)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
        }
    }

    /// <summary>
    /// Starts lightning skill 1. Besides the idle gate and its own cooldown, it will not start
    /// while lightning skill 2 or 3 is active.
    /// </summary>
    public void UseLightningSkill_1()
    {
        // Lightning skills 2 and 3 test the other two Use flags in the same way, so none of the
        // three starts while another lightning Use flag is set.
        if (GetComponent<PelrinixController>().attack == false && GetComponent<PelrinixController>().cooldownAttackBool == false && GetComponent<PelrinixController>().slide == false && GetComponent<PelrinixController>().dashDown == false && GetComponent<PelrinixController>().UseMagic == false && GetComponent<PelrinixController>().UseUnMoveMagic == false && LightningSkill_1_Cooldown == false && LightningSkill_2_Use == false && LightningSkill_3_Use == false)
        {
            // This flag is reset as soon as the gate passes, before the level and mana checks. It
            // becomes false even when the cast then fails for lack of mana or for a level with no
            // branch.
            LightningSkill_1_IsSpawn = false;

            if (LightningSkills.GetComponent<book>().level == 2)
            {
                if (GetComponent<PelrinixStats>().mana >= LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_2)
                {
                    // This writes the field shared with fire skill 1's cast sound, not a
                    // lightning-only field.
                    F_S_1_castSound = false;
                    LightningSkill_1_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_2)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (LightningSkills.GetComponent<book>().level == 3)
            {
                if (GetComponent<PelrinixStats>().mana >= LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_3)
                {
                    F_S_1_castSound = false;
                    LightningSkill_1_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_3)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (LightningSkills.GetComponent<book>().level == 4)
            {
                if (GetComponent<PelrinixStats>().mana >= LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_4)
                {
                    F_S_1_castSound = false;
                    LightningSkill_1_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_4)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (LightningSkills.GetComponent<book>().level == 5)
            {
                if (GetComponent<PelrinixStats>().mana >= LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_5)
                {
                    F_S_1_castSound = false;
                    LightningSkill_1_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_5)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
        }
    }

    /// <summary>
    /// Starts lightning skill 2 for levels 3 to 5. It uses the idle gate, its own cooldown, and the
    /// same mutual exclusion with the other two lightning skills.
    /// </summary>
    public void UseLightningSkill_2()
    {
        if (GetComponent<PelrinixController>().attack == false && GetComponent<PelrinixController>().cooldownAttackBool == false && GetComponent<PelrinixController>().slide == false && GetComponent<PelrinixController>().dashDown == false && GetComponent<PelrinixController>().UseMagic == false && GetComponent<PelrinixController>().UseUnMoveMagic == false && LightningSkill_2_Cooldown == false && LightningSkill_1_Use == false && LightningSkill_3_Use == false)
        {
            if (LightningSkills.GetComponent<book>().level == 3)
            {
                if (GetComponent<PelrinixStats>().mana >= LightningSkills.GetComponent<book>().Skill_2_Mana_LVL_3)
                {
                    F_S_1_castSound = false;
                    LightningSkill_2_Use = true;
                    // Setting UseMagic blocks a repeat call, as it does for lightning skill 1,
                    // until the flag is cleared.
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < LightningSkills.GetComponent<book>().Skill_2_Mana_LVL_3)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (LightningSkills.GetComponent<book>().level == 4)
            {
                if (GetComponent<PelrinixStats>().mana >= LightningSkills.GetComponent<book>().Skill_2_Mana_LVL_4)
                {
                    F_S_1_castSound = false;
                    LightningSkill_2_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < LightningSkills.GetComponent<book>().Skill_2_Mana_LVL_4)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (LightningSkills.GetComponent<book>().level == 5)
            {
                if (GetComponent<PelrinixStats>().mana >= LightningSkills.GetComponent<book>().Skill_2_Mana_LVL_5)
                {
                    F_S_1_castSound = false;
                    LightningSkill_2_Use = true;
                    GetComponent<PelrinixController>().UseMagic = true;
                }
                if (GetComponent<PelrinixStats>().mana < LightningSkills.GetComponent<book>().Skill_2_Mana_LVL_5)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
        }
    }

    /// <summary>
    /// Starts lightning skill 3 for levels 4 and 5. The character must be on the ground and idle,
    /// and lightning skills 1 and 2 must be inactive; no cooldown flag is checked.
    /// </summary>
    public void UseLightningSkill_3() 
    {
        if (GetComponent<PelrinixController>().attack == false && GetComponent<PelrinixController>().cooldownAttackBool == false && GetComponent<PelrinixController>().slide == false && GetComponent<PelrinixController>().dashDown == false && GetComponent<PelrinixController>().UseMagic == false && GetComponent<PelrinixController>().UseUnMoveMagic == false && GetComponent<PelrinixController>().OnGround && LightningSkill_1_Use == false && LightningSkill_2_Use == false)
        {
            if (LightningSkills.GetComponent<book>().level == 4)
            {
                if (GetComponent<PelrinixStats>().mana >= LightningSkills.GetComponent<book>().Skill_3_Mana_LVL_4)
                {
                    // These two timers are the same fields fire skill 3 resets, so starting this
                    // skill restarts fire skill 3's delay and sound timing too.
                    delayTimer = 0;
                    FireSkill_3_SoundTimer = 0;
                    // As with fire skill 3, only the skill's own flag is set here; the controller
                    // flags stay as they were.
                    LightningSkill_3_Use = true;
                }
                if (GetComponent<PelrinixStats>().mana < LightningSkills.GetComponent<book>().Skill_3_Mana_LVL_4)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
            if (LightningSkills.GetComponent<book>().level == 5)
            {
                if (GetComponent<PelrinixStats>().mana >= LightningSkills.GetComponent<book>().Skill_3_Mana_LVL_5)
                {
                    delayTimer = 0;
                    FireSkill_3_SoundTimer = 0;
                    LightningSkill_3_Use = true;
                }
                if (GetComponent<PelrinixStats>().mana < LightningSkills.GetComponent<book>().Skill_3_Mana_LVL_5)
                {
                    Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                }
            }
        }
    }

    /// <summary>
    /// Stops lightning skill 3. It also turns off the LightningSkill_3 object, which
    /// FireSkill_3_Off has no counterpart for, and it leaves FStimer untouched.
    /// </summary>
    public void LightningSkill_3_Off()
    {
        delayTimer = 0;
        LightningSkill_3_Use = false;
        LightningSkill_3.SetActive(false);
        // Clearing UseUnMoveMagic and the Animator bool here has the same effect as in
        // FireSkill_3_Off: it frees the gate for every Use method that tests that flag.
        GetComponent<PelrinixController>().UseUnMoveMagic = false;
        GetComponent<Animator>().SetBool("UnMoveMagic", false);
    }
}
