/*
 * Drives an enemy that alternates between a cooldown phase and a timed ranged attack, and handles
 * its own death once. Update runs a small state machine on shared flags: the cooldown phase
 * measures the offset to the hero, faces it and picks Run, Idle or Jump animator bools. When the
 * enemy is close enough and grounded after cooldownDuration, that phase starts attack_1, which
 * fires one missile on a fixed timeline and then returns to cooldown. FixedUpdate reads the
 * offsets the cooldown phase last stored and walks the enemy along transform.right while the hero
 * is out of reach. start() enters the first cooldown, and the public DamageTaken flag interrupts
 * any attack.
 */
using UnityEngine;
using UnityEngine.UI;


public class magCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    /// <summary>
    /// Horizontal offset to the hero (hero minus self), so a positive value means the hero is to
    /// the right. It is refreshed only during the cooldown phase, and FixedUpdate moves by its last
    /// value.
    /// </summary>
    float rangeToPelrinix;
    /// <summary>
    /// Vertical offset to the hero, positive when the hero is higher. The band from -6 to 11
    /// decides whether the enemy can attack or keeps walking.
    /// </summary>
    float heightToPelrinix;

    [Header("Атака")]
    float attackTimer;
    bool attackOne;
    public bool attack_1;
    public GameObject missile;
    public Transform missileSpawn;
    /// <summary>
    /// Guards the missile spawn so only one projectile is created per attack, even though the timer
    /// stays past 0.35 s for many frames.
    /// </summary>
    bool attack_1_one;
    public bool cooldown;
    public float cooldownDuration;
    /// <summary>
    /// Accumulates for the whole cooldown phase, even while the enemy is still walking, so after a
    /// long chase an attack can start on the frame the hero comes within range.
    /// </summary>
    float cooldownTimer;
    /// <summary>
    /// After each turn rotateReady goes false, and this timer counts up to 0.5 s before another
    /// turn is allowed. This stops the enemy flipping every frame while the hero hovers around its
    /// x position.
    /// </summary>
    float rotateTimer;
    public bool DamageTaken;
    public float DamageTakenTime;
    float dmgTimer;

    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead(). Once it is true, Update and FixedUpdate do nothing more, so the
    /// death rewards are paid once.
    /// </summary>
    bool oneDead;
    /// <summary>
    /// Guards the punch sound at 0.25 s so it plays once per attack.
    /// </summary>
    bool oneAtt;
    Transform roomParent;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    [Header("Прочее")]
    public bool OnGround = true;
    bool rotateReady = true;


    // Start is called before the first frame update
    void Start()
    {
        // Resolved once here and reused as the anchor for every missile, whose parent is this
        // transform's parent. dead() walks the same chain again for its drops.
        roomParent = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (!oneDead)
        {
            // The death check runs before anything else, and the return skips the rest of this
            // frame.
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }

            // The turn lock counts down every frame regardless of phase, so it can expire even
            // during an attack.
            if (!rotateReady)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.5f)
                {
                    rotateReady = true;
                    rotateTimer = 0;
                }
            }


            // Attack timeline, traced from 0: at 0.15 s Attack is set, at 0.25 s the punch sound
            // plays, and at 0.35 s the missile spawns. At 0.55 s the animator goes back to Idle,
            // and at 0.7 s all attack flags reset and cooldown begins. Each stage tests a
            // threshold rather than an exact time, so a long frame only delays a stage.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;
                // The 0.3 upper bound keeps this block from setting Attack again after the 0.55 s
                // stage has switched back to Idle.
                if (attackTimer >= 0.15f && attackTimer < 0.3f)
                {
                    GetComponent<Animator>().SetBool("Attack", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                if (attackTimer >= 0.25f && !oneAtt)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().punchSound);
                    oneAtt = true;
                }
                if (attackTimer >= 0.35f && !attack_1_one)
                {
                    // The missile is spawned at missileSpawn's pose, parented under roomParent's
                    // parent, and handed the hero object through Arrow.Pelrinix.
                    GameObject mis = Instantiate(missile, missileSpawn.position, missileSpawn.rotation, roomParent.parent);
                    mis.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
                    attack_1_one = true;
                }

                if (attackTimer >= 0.55f)
                {
                    GetComponent<Animator>().SetBool("Attack", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                // Ending the attack clears both once-guards, so the next attack replays its sound
                // and missile, and hands control back to the cooldown phase.
                if (attackTimer >= 0.7f)
                {
                    attack_1 = false;
                    attackTimer = 0;
                    oneAtt = false;
                    attack_1_one = false;
                    cooldown = true;
                }
            }


            if (cooldown)
            {
                // The offsets are recomputed only here. During an attack they keep their last
                // value, and FixedUpdate does not move the enemy because it also requires
                // cooldown.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                // Euler(0,0,0) faces right and Euler(0,180,0) mirrors transform.right to -x, so
                // movement along transform.right in FixedUpdate heads toward the hero. At an
                // offset of exactly zero neither branch turns.
                if (rangeToPelrinix > 0)
                {
                    if (rotateReady)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        rotateReady = false;
                    }
                }
                if (rangeToPelrinix < 0)
                {
                    if (rotateReady)
                    {
                        transform.rotation = Quaternion.Euler(0, 180f, 0);
                        rotateReady = false;
                    }
                }

                cooldownTimer += Time.deltaTime;


                // Beyond 25 units horizontally the enemy only travels: Run on the ground, Jump
                // while OnGround is false.
                if (rangeToPelrinix < -25 || rangeToPelrinix > 25)
                {
                    if (OnGround)
                    {
                        GetComponent<Animator>().SetBool("Run", true);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                    if (!OnGround)
                    {
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", true);
                    }
                }
                if (rangeToPelrinix >= -25 && rangeToPelrinix <= 25)
                {
                    if (OnGround)
                    {
                        // Within 25 units, a grounded enemy still runs when the hero is more than
                        // 6 below or 11 above, and otherwise idles. Example: an x offset of 10
                        // with a y offset of 12 gives Run, while a y offset of 5 gives Idle.
                        if (heightToPelrinix < -6 || heightToPelrinix > 11)
                        {
                            GetComponent<Animator>().SetBool("Run", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<Animator>().SetBool("Jump", false);
                        }
                        else
                        {
                            GetComponent<Animator>().SetBool("Idle", true);
                            GetComponent<Animator>().SetBool("Run", false);
                            GetComponent<Animator>().SetBool("Jump", false);
                        }
                    }
                    if (!OnGround)
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Jump", true);
                    }

                }


                // An attack starts only if the hero is within 25 units horizontally, the enemy is
                // grounded, cooldownTimer has reached cooldownDuration, and the height is strictly
                // between -6 and 11. At exactly -6 or 11 the block above picks Idle but this test
                // fails, so the enemy stands without attacking or moving.
                if (rangeToPelrinix >= -25 && rangeToPelrinix <= 25 && OnGround && cooldownTimer >= cooldownDuration)
                {
                    if (heightToPelrinix > -6 && heightToPelrinix < 11)
                    {
                        attack_1 = true;
                        cooldown = false;
                        cooldownTimer = 0;

                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                }
            }


            // Each frame the flag is set, any attack in progress is cancelled and its timer and
            // once-guards cleared, so an interrupted attack restarts from zero.
            if (DamageTaken)
            {
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Attack", false);
                GetComponent<Animator>().SetBool("Run", false);


                attack_1 = false;
                attackTimer = 0;
                oneAtt = false;
                attack_1_one = false;

                dmgTimer += Time.deltaTime;

                if (dmgTimer >= DamageTakenTime)
                {
                    dmgTimer = 0;
                    DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);

                    // Recovery preloads the cooldown timer 0.15 s short of cooldownDuration.
                    // Example: a cooldownDuration of 2 gives 1.85, which reaches 2 after 0.15 s,
                    // and the enemy attacks then if the hero is in reach.
                    cooldownTimer = cooldownDuration - 0.15f;

                    cooldown = true;


                }
            }


        }
    }


    /// <summary>
    /// Movement runs in the physics step, along transform.right toward the hero, only in the
    /// cooldown phase and not while DamageTaken is set. The three tests mirror the Run cases in
    /// Update: more than 25 units away horizontally, or within 25 but outside the -6 to 11 height
    /// band.
    /// </summary>
    private void FixedUpdate()
    {

        if (!oneDead)
        {
            if (cooldown && !DamageTaken)
            {
                if (rangeToPelrinix < -25)
                {
                    transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;

                }
                if (rangeToPelrinix > 25)
                {
                    transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
                }
                if (rangeToPelrinix >= -25 && rangeToPelrinix <= 25)
                {
                    if (heightToPelrinix < -6 || heightToPelrinix > 11)
                    {
                        transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Puts the enemy into the cooldown phase, from which Update begins facing, chasing and
    /// attacking.
    /// </summary>
    public void start()
    {
        cooldown = true;
        agr = true;
    }




    /// <summary>
    /// Stops every animation bool but Dead, pays out experience and statistics, opens the bestiary
    /// entries, then rolls the heart and trophy drops. oneDead is set last, which keeps Update from
    /// calling this again.
    /// </summary>
    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("DamageTaken", false);


        attack_1 = false;

        // The death sound goes through the hero's PelrinixController.play, as the attack sounds
        // do.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;


        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;

        // EnemiesFound is counted only while the bestiary button's EnemyBestiary is still closed.
        // It is opened below, so later deaths that reach the same button skip this count.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;

        }


        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // The displayed count is read after plusKills has run for this enemyID.
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().demonMage;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;

        // Russian, Ukrainian and Belarusian system languages take stateText, and every other
        // language takes EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;



        // The integer overload of Random.Range(0, 100) yields 0 to 99, so a test like procH <= 15
        // succeeds on 16 of the 100 values.
        float procH = Random.Range(0, 100);
        // Hero health as a percentage of maxHealth sets the heart chance: none above 75, 16% in
        // (50, 75], 36% in (25, 50], and 61% at 25 or below. Example: health 30 of maxHealth 100
        // gives 30, so a heart drops when procH is 35 or less.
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
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity,  GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (maxProc <= 25)
        {
            if (procH <= 60)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity,  GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }

        // The trophy gate compares demonMage after this death's plusKills. percentToDropTrophy
        // acts as a percent: a value of 10 passes on procT 0 to 9.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().demonMage >= needKillsToTrophy)
        {
            float procT = Random.Range(0, 100);
            if (procT < percentToDropTrophy)
            {
                GameObject item = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

                // The spawned trophy receives trophyScript as its itemScript, and the drop is
                // counted in EquipmentsDropped.
                item.GetComponent<GetEnquip>().itemScript = trophyScript;

                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;

                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;

                }
                else
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;

                }
                GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;

            }
        }

        oneDead = true;

    }



}
