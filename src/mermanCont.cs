/*
 * Drives a melee enemy that chases the hero in both x and y once agr is set, attacks with one of
 * two lunges, is knocked back through dmgOn(), and handles its own death once. Update holds the
 * state machine. While no attack or knockback is active, it measures the offset to the hero, faces
 * it and picks a random attack when close. Each attack ramps the Animator's Attack float up,
 * lunges via push, ramps the float back down, then starts a cooldown. FixedUpdate applies the
 * motion Update decided: chase speed, lunge speed, and knockback along dmgObj.
 */
using UnityEngine;
using UnityEngine.UI;

public class mermanCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    /// <summary>
    /// Horizontal offset to the hero (hero minus self). It is refreshed only while no attack or
    /// knockback is active, and FixedUpdate reads it.
    /// </summary>
    float rangeToPelrinix;
    float heightToPelrinix;
    /// <summary>
    /// True when facing left (yaw 180). It is left unchanged when the offset is exactly zero, and
    /// it selects which reach and chase tests apply.
    /// </summary>
    public bool rotateLeft;

    [Header("Атака")]
    public bool attack;
    public float attackSpeed;
    /// <summary>
    /// Progress fed to the Animator's Attack float. It rises to at least 1 during the wind-up,
    /// holds while push runs, then falls back to 0.
    /// </summary>
    float attackAnim;
    /// <summary>
    /// False during the wind-up and the lunge, and true during the return stroke after push ends.
    /// </summary>
    bool attackFor;
    public float cooldownAttack;
    bool attackOnCooldown;
    float cdAttackTimer;
    bool push;
    /// <summary>
    /// Ensures each attack starts its lunge once, when attackAnim first passes its trigger point.
    /// </summary>
    bool pushOne;
    /// <summary>
    /// Lunge speed along transform.right. It starts at 45 or 35 and loses 4 every 0.1 s, and the
    /// lunge ends at 0 or below.
    /// </summary>
    float pushSpeed;
    float pushSpeedMinusTimer;
    /// <summary>
    /// Kept at weapCollTransform's pose while an attack is active, and hidden when the lunge ends,
    /// on damage and on death.
    /// </summary>
    public GameObject weapColl;
    public Transform weapCollTransform;

    [Header("Атака")]
    public bool attack_2;


    [Header("Смерть")]

    public bool DamageTaken;
    public Transform dmgObj;
    /// <summary>
    /// Knockback speed, reset to dmgStartSpeed on each dmgOn() and decayed in Update.
    /// </summary>
    float dmgSpeed;
    float dmgStartSpeed;
    float dmgTimer;
    public float expForKill;
    bool oneDead;

    public AudioClip attack_1_Sound;
    public AudioClip deadSound;
    public AudioClip dmgTakenSound;

    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;



    // Start is called before the first frame update
    void Start()
    {
        dmgStartSpeed = GetComponent<EnemyStats>().EnemyDamageTakenSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        // After death, the weapon object is forced off every frame.
        if (oneDead)
        {
            weapColl.SetActive(false);
        }

        if (!oneDead)
        {
            // There is no return after dead(), so the rest of this frame still runs, but dead()
            // has already cleared both attack flags.
            if (GetComponent<EnemyStats>().Health <= 0)
            {

                dead();
            }

            // Targeting runs only while no attack or knockback is active, so the enemy keeps its
            // facing for a whole attack.
            if (agr && !attack && !attack_2 && !DamageTaken)
            {


                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                if (rangeToPelrinix > 0)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    rotateLeft = false;
                }
                if (rangeToPelrinix < 0)
                {
                    transform.rotation = Quaternion.Euler(0, 180f, 0);
                    rotateLeft = true;
                }


                if (rotateLeft)
                {
                    // Reach test when facing left: the offset must be above -13. Facing right, it
                    // must be below 13. In both cases the hero must be within 1.5 units vertically
                    // and the attack off cooldown.
                    if (rangeToPelrinix > -13 && heightToPelrinix < 1.5f && heightToPelrinix > -1.5f && !attackOnCooldown)
                    {

                        // The integer overload of Random.Range(1, 3) returns 1 or 2, choosing
                        // attack or attack_2 with equal odds.
                        int atr = Random.Range(1, 3);
                        if (atr == 1)
                        {
                            attack = true;
                        }
                        if (atr == 2)
                        {
                            attack_2 = true;
                        }
                    }
                }
                if (!rotateLeft)
                {
                    if (rangeToPelrinix < 13 && heightToPelrinix < 1.5f && heightToPelrinix > -1.5f && !attackOnCooldown)
                    {
                        int atr = Random.Range(1, 3);
                        if (atr == 1)
                        {
                            attack = true;
                        }
                        if (atr == 2)
                        {
                            attack_2 = true;
                        }
                    }
                }


            }


            // Attack 1, traced with attackSpeed 2: attackAnim climbs 2 per second and reaches 0.85
            // after about 0.43 s, when the sound plays and a 45-speed lunge starts. The lunge ends
            // after 12 decrements (45 down to -3), about 1.2 s. attackAnim then falls to 0 in
            // about 0.5 s, and the cooldown starts.
            if (attack && !attackOnCooldown)
            {
                GetComponent<Animator>().SetFloat("Attack", attackAnim);

                if (!attackFor)
                {
                    GetComponent<Animator>().SetFloat("AttackType", 0);

                    if (attackAnim < 1)
                    {
                        weapColl.transform.position = weapCollTransform.position;
                        weapColl.transform.rotation = weapCollTransform.rotation;
                        weapColl.SetActive(true);

                        attackAnim += Time.deltaTime * attackSpeed;
                    }

                    if (attackAnim >= 0.85f && !pushOne)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attack_1_Sound);
                        pushSpeed = 45;
                        push = true;
                        pushOne = true;
                    }
                }
                if (attackFor)
                {
                    attackAnim -= Time.deltaTime * attackSpeed;
                    if (attackAnim <= 0)
                    {
                        attackAnim = 0;
                        GetComponent<Animator>().SetFloat("Attack", 0);
                        GetComponent<Animator>().SetFloat("AttackType", 0);

                        attackFor = false;
                        pushOne = false;
                        attack = false;
                        attackOnCooldown = true;
                    }
                }
            }
            // Attack 2 sets AttackType 1 and ramps at attackSpeed + 0.5. It triggers at 0.8 with
            // the hero's swipeAxeSound and a 35-speed lunge, which ends after 9 decrements, about
            // 0.9 s.
            if (attack_2 && !attackOnCooldown)
            {
                GetComponent<Animator>().SetFloat("Attack", attackAnim);

                if (!attackFor)
                {
                    GetComponent<Animator>().SetFloat("AttackType", 1);

                    if (attackAnim < 1)
                    {
                        weapColl.transform.position = weapCollTransform.position;
                        weapColl.transform.rotation = weapCollTransform.rotation;
                        weapColl.SetActive(true);

                        attackAnim += Time.deltaTime * (attackSpeed + 0.5f);
                    }

                    if (attackAnim >= 0.8f && !pushOne)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().swipeAxeSound);
                        pushSpeed = 35;
                        push = true;
                        pushOne = true;
                    }
                }
                if (attackFor)
                {
                    attackAnim -= Time.deltaTime * (attackSpeed + 0.5f);
                    if (attackAnim <= 0)
                    {
                        attackAnim = 0;
                        GetComponent<Animator>().SetFloat("Attack", 0);
                        // This attack ends with AttackType left at 2, where attack 1 leaves it at
                        // 0.
                        GetComponent<Animator>().SetFloat("AttackType", 2);
                        attackFor = false;
                        pushOne = false;
                        attack_2 = false;
                        attackOnCooldown = true;
                    }
                }
            }


            // The lunge decays only while no knockback is active, so damage freezes a lunge in
            // progress. Meanwhile the weapon stays aligned with its anchor as the body moves.
            if (push && !DamageTaken)
            {
                weapColl.transform.position = weapCollTransform.position;
                weapColl.transform.rotation = weapCollTransform.rotation;

                pushSpeedMinusTimer += Time.deltaTime;

                if (pushSpeedMinusTimer >= 0.1f)
                {
                    pushSpeed -= 4;
                    pushSpeedMinusTimer = 0;
                }

                // When the lunge ends, the return stroke begins, and AttackType is set to -1 for
                // attack 1 or 2 for attack 2.
                if (pushSpeed <= 0)
                {
                    push = false;
                    attackFor = true;
                    weapColl.SetActive(false);

                    if (attack)
                    {
                        GetComponent<Animator>().SetFloat("AttackType", -1);
                    }
                    if (attack_2)
                    {
                        GetComponent<Animator>().SetFloat("AttackType", 2);
                    }
                }
            }

            // The cooldown counts only after an attack has fully returned. Both attack blocks and
            // the reach test check attackOnCooldown.
            if (attackOnCooldown)
            {
                cdAttackTimer += Time.deltaTime;
                if (cdAttackTimer > cooldownAttack)
                {
                    attackOnCooldown = false;
                    cdAttackTimer = 0;
                }
            }


            // Knockback decay: dmgSpeed loses 4 every 0.04 s, and knockback ends at 2 or below.
            // Example: a start speed of 30 reaches 2 after 7 steps, about 0.28 s.
            if (DamageTaken)
            {
                dmgTimer += Time.deltaTime;
                if (dmgTimer >= 0.04f)
                {
                    dmgSpeed -= 4;
                    dmgTimer = 0;
                }
                if (dmgSpeed <= 2)
                {
                    DamageTaken = false;
                    dmgTimer = 0;

                }
            }


        }
    }



    private void FixedUpdate()
    {
        if (!oneDead)
        {

            if (agr && !attack && !attack_2 && !DamageTaken)
            {
                if (!GetComponent<EnemyStats>().poisoned)
                {
                    // transform.up stays +y for both facings, so subtracting up*e moves down when
                    // e is positive. Example: the hero 4 below with agrSpeed 5 gives e = 9, a
                    // downward move at 9 units/s. Speed grows with distance and is capped at 22.
                    if (heightToPelrinix < -1)
                    {
                        float e = agrSpeed + -heightToPelrinix;
                        if (e > 22)
                        {
                            e = 22;
                        }
                        transform.position -= transform.up * e * Time.fixedDeltaTime;
                    }

                    // With the hero above, e is negative and clamped at -22, so the same
                    // subtraction moves up. Within 1 unit vertically there is no vertical move.
                    if (heightToPelrinix > 1)
                    {
                        float e = -agrSpeed + -heightToPelrinix;
                        if (e < -22)
                        {
                            e = -22;
                        }
                        transform.position -= transform.up * e * Time.fixedDeltaTime;
                    }
                }

                // When poisoned, the chase uses 60% of the same speed, clamped after scaling.
                // Example: a height of -30 with agrSpeed 5 gives 35, which is capped to 22 when
                // unpoisoned but becomes 21 when poisoned.
                if (GetComponent<EnemyStats>().poisoned)
                {
                    if (heightToPelrinix < -1)
                    {
                        float e = (agrSpeed + -heightToPelrinix) / 100 * 60;
                        if (e > 22)
                        {
                            e = 22;
                        }
                        transform.position -= transform.up * e * Time.fixedDeltaTime;
                    }

                    if (heightToPelrinix > 1)
                    {
                        float e = (-agrSpeed + -heightToPelrinix) / 100 * 60;
                        if (e < -22)
                        {
                            e = -22;
                        }
                        transform.position -= transform.up * e * Time.fixedDeltaTime;
                    }
                }





                if (!GetComponent<EnemyStats>().poisoned)
                {
                    // Facing left, transform.right points to -x, so adding right*e with a positive
                    // e moves left toward the hero. Facing right, e is negative and is subtracted,
                    // moving toward +x. The horizontal chase stops within 9 units, inside the
                    // 13-unit reach.
                    if (rotateLeft && rangeToPelrinix < -9)
                    {
                        float e = agrSpeed + -rangeToPelrinix;
                        if (e > 22)
                        {
                            e = 22;
                        }
                        transform.position += transform.right * e * Time.fixedDeltaTime;
                    }

                    if (!rotateLeft && rangeToPelrinix > 9)
                    {
                        float e = -agrSpeed + -rangeToPelrinix;
                        if (e < -22)
                        {
                            e = -22;
                        }
                        transform.position -= transform.right * e * Time.fixedDeltaTime;
                    }
                }

                // Same horizontal chase at 60% speed, with the clamp applied after scaling.
                if (GetComponent<EnemyStats>().poisoned)
                {
                    if (rotateLeft && rangeToPelrinix < -9)
                    {
                        float e = (agrSpeed + -rangeToPelrinix) / 100 * 60;
                        if (e > 22)
                        {
                            e = 22;
                        }
                        transform.position += transform.right * e * Time.fixedDeltaTime;
                    }

                    if (!rotateLeft && rangeToPelrinix > 9)
                    {
                        float e = (-agrSpeed + -rangeToPelrinix) / 100 * 60;
                        if (e < -22)
                        {
                            e = -22;
                        }
                        transform.position -= transform.right * e * Time.fixedDeltaTime;
                    }
                }


            }
            // The lunge moves along the facing direction at the current pushSpeed.
            if (push && !DamageTaken)
            {
                transform.position += transform.right * pushSpeed * Time.fixedDeltaTime;

            }

        }



        if (!oneDead)
        {
            // Knockback moves along dmgObj.forward, which dmgOn aimed from the hero toward this
            // enemy, so the enemy is pushed away from the hero.
            if (DamageTaken)
            {
                transform.position += dmgObj.forward * dmgSpeed * Time.fixedDeltaTime;
                transform.position = transform.position;
            }
        }
    }




    /// <summary>
    /// Clears the attack state and hides the weapon, pays out experience and statistics, opens the
    /// bestiary entries, then rolls the heart and trophy drops. oneDead is set last, so this runs
    /// only once.
    /// </summary>
    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);

        attackAnim = 0;
        GetComponent<Animator>().SetFloat("Attack", 0);
        attack = false;
        attack_2 = false;
        weapColl.SetActive(false);


        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;


        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;

        // EnemiesFound is counted only while the bestiary button is still closed; it is opened
        // below.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;

        }


        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // The count is read from demon_merman after plusKills has run for this enemyID.
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().demon_merman;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;


        // procH is 0 to 99. The heart chance is 16% when hero health is in (50, 75] percent, 36%
        // in (25, 50], 61% at 25 or below, and none above 75.
        float procH = Random.Range(0, 100);
        float maxProc = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        if (maxProc <= 75 && maxProc > 50)
        {
            if (procH <= 15)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

            }
        }
        if (maxProc <= 50 && maxProc > 25)
        {
            if (procH <= 35)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (maxProc <= 25)
        {
            if (procH <= 60)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }



        // demon_merman is compared after this death's plusKills. A percentToDropTrophy of 10
        // passes on procT 0 to 9.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().demon_merman >= needKillsToTrophy)
        {
            float procT = Random.Range(0, 100);
            if (procT < percentToDropTrophy)
            {
                GameObject item = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

                item.GetComponent<GetEnquip>().itemScript = trophyScript;

                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;

                // Two complementary tests: Russian, Ukrainian and Belarusian take stateText, and
                // all other languages take EngStateText.
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;

                }
                if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian && Application.systemLanguage != SystemLanguage.Belarusian)
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;

                }
                GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;

            }
        }

        oneDead = true;
    }



    /// <summary>
    /// Starts knockback: dmgObj is moved to the hero and turned to look at this enemy, which gives
    /// the push direction. The weapon is hidden and dmgSpeed reset. Health is not changed here.
    /// </summary>
    public void dmgOn()
    {
        dmgObj.position = GetComponent<EnemyStats>().hero.transform.position;

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(dmgTakenSound);
        dmgObj.LookAt(transform);

        weapColl.SetActive(false);

        dmgSpeed = dmgStartSpeed;

        DamageTaken = true;
    }
}
