/*
 * Drives a melee enemy through one loop. While cooldown is true, it tracks the hero's offset,
 * turns to face them and picks a run, jump or idle animation. Once it is close and level enough
 * and cooldownDuration has passed, it randomly starts one of two timed attacks. Each attack
 * advances a shared attackTimer in Update, toggling weapon colliders, sounds, animator flags and a
 * lunge velocity at set times, then sets cooldown back to true. FixedUpdate moves the body forward
 * along its facing only during cooldown, using the offsets Update last measured. When EnemyStats
 * reports health at or below zero, dead() awards experience, statistics, bestiary text and random
 * drops.
 */
using UnityEngine;
using UnityEngine.UI;

public class mDragonCont : MonoBehaviour
{
    public bool agr = false;
    /// <summary>
    /// Forward speed in units per second used by FixedUpdate while chasing; it is multiplied by
    /// fixedDeltaTime so movement does not depend on frame rate.
    /// </summary>
    public float agrSpeed;
    /// <summary>
    /// Hero x minus this x, refreshed only during cooldown, so between attacks FixedUpdate reads
    /// the last measured value. A positive value means the hero is to the right.
    /// </summary>
    public float rangeToPelrinix;
    /// <summary>
    /// Hero y minus this y. An attack needs it strictly between -4 and 12; outside that band the
    /// enemy keeps running even when horizontally close.
    /// </summary>
    public float heightToPelrinix;

    [Header("Атака")]

    private float attackTimer;
    private bool attackOne = false;

    /// <summary>
    /// True while the lunge attack plays. It is set by the random pick in the cooldown block and
    /// cleared when attackTimer reaches 1.15 seconds.
    /// </summary>
    public bool attack_1;
    /// <summary>
    /// Anchor whose position and rotation both weapon colliders copy every frame they are active,
    /// so the hitboxes follow the body and its facing.
    /// </summary>
    public Transform weapCollTrans;
    /// <summary>
    /// Hitbox of the lunge attack, kept active for the whole attack and switched off in cooldown,
    /// in dead() and after death.
    /// </summary>
    public GameObject weapColl_1;
    bool sound_1 = false;

    /// <summary>
    /// True while the flame attack plays; it runs for 3 seconds of attackTimer before returning to
    /// cooldown.
    /// </summary>
    public bool attack_2;
    /// <summary>
    /// Flame hitbox, active only while attackTimer is between 0.85 and 2.45 seconds.
    /// </summary>
    public GameObject weapColl_2;
    /// <summary>
    /// Guards the one-shot flame sound so it plays once per flame attack; it is reset when the
    /// attack ends.
    /// </summary>
    bool flameOne = false;
    /// <summary>
    /// Counts the time between repeats of the fire loop sound during the flame attack.
    /// </summary>
    float soundTimer;

    /// <summary>
    /// True between attacks; it enables tracking, facing, movement and the attack check. Start sets
    /// it true, and each attack sets it back to true when finished.
    /// </summary>
    public bool cooldown;
    /// <summary>
    /// Seconds of cooldown that must pass before a new attack can start.
    /// </summary>
    public float cooldownDuration;
    private float cooldownTimer;
    /// <summary>
    /// Facing chosen in cooldown, true after turning to Y 180. The lunge uses it to pick an x
    /// velocity of -50 or +50.
    /// </summary>
    private bool rotateLeft = false;

    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead(). Once it is true, Update only keeps the weapon colliders off and
    /// FixedUpdate stops moving the body, so the death effects apply one time.
    /// </summary>
    bool oneDead = false;

    [Header("Приз")]
    public int needKillsToTrophy;
    /// <summary>
    /// Chance in percent, compared against an integer roll of 0 to 99, so a value of 10 drops on 10
    /// rolls out of 100.
    /// </summary>
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    /// <summary>
    /// Time since the last turn; see rotateReady.
    /// </summary>
    float rotateTimer;

    public AudioClip attack_1_Sound;
    public AudioClip fireCycle;
    public AudioClip deadSound;
    public AudioClip flameSound;

    private Rigidbody2D rb;

    [Header("Прочее")]
    public bool OnGround = true;
    /// <summary>
    /// Limits turning to once per half second. It is cleared when the enemy turns and restored
    /// after rotateTimer passes 0.5 s, which stops rapid flipping when the hero stands near the
    /// same x.
    /// </summary>
    bool rotateReady = true;
    // Start is called before the first frame update
    void Start()
    {
        // Cached for the lunge, which writes velocity directly.
        rb = GetComponent<Rigidbody2D>();

        // Starting in cooldown makes the enemy track the hero from the first frame, while
        // cooldownTimer starting at zero delays the first attack by cooldownDuration.
        cooldown = true;
        agr = true;
    }

    // Update is called once per frame
    void Update()
    {
        // After death only the hitboxes are kept off each frame; no other behaviour runs.
        if (oneDead == true)
        {
            weapColl_1.SetActive(false);
            weapColl_2.SetActive(false);
        }

        if (oneDead == false)
        {
            // Death is checked before any attack logic and returns, so dead() runs on this frame
            // alone; oneDead then blocks further calls.
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }

            // Turn timer. For example, after a turn at t=0, frames accumulate until rotateTimer
            // passes 0.5, and then the enemy may turn again.
            if(rotateReady == false)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.5f)
                {
                    rotateReady = true;
                    rotateTimer = 0;
                }
            }

            // Lunge timeline on attackTimer: the hitbox is on from the first frame and the
            // animation starts at 0.15 s. A burst of 50 units/s toward the facing runs between 0.7
            // and 0.8 s, and the attack finishes at 1.15 s.
            if(attack_1 == true)
            {
                weapColl_1.transform.position = weapCollTrans.position;
                weapColl_1.transform.rotation = weapCollTrans.rotation;
                weapColl_1.SetActive(true);
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.15)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                // Velocity is reassigned every frame in this 0.1 s window; outside it, nothing in
                // this class sets the velocity.
                if (attackTimer >= 0.7 && attackTimer <= 0.8)
                {
                    if (rotateLeft == true)
                    {
                        rb.velocity = new Vector2(-50f, 0f);
                    }
                    if (rotateLeft == false)
                    {
                        rb.velocity = new Vector2(50f, 0f);
                    }
                }

                // Ending clears the flag and timer and returns to cooldown, whose cooldownTimer
                // was reset when the attack began.
                if (attackTimer >= 1.15)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    attack_1 = false;
                    attackTimer = 0;
                    weapColl_1.SetActive(false);
                    cooldown = true;
                }
            }

            // Flame timeline: the animation starts at 0.1 s and the flame sound plays once at 0.8
            // s. The fire loop repeats every 0.14 s from 0.8 to 2.35 s, and the hitbox is on from
            // 0.85 to 2.45 s. The hitbox goes off at 2.5 s, idle returns at 2.7 s and everything
            // resets at 3 s.
            if(attack_2 == true)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                if(attackTimer >= 0.8 && flameOne == false)
                {
                    // Sounds are played through the hero's controller, not through an audio source
                    // on this object.
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(flameSound);
                    flameOne = true;
                }
                // The hitbox is repositioned each frame in this window so it follows
                // weapCollTrans.
                if (attackTimer >= 0.85 && attackTimer <= 2.45)
                {
                    weapColl_2.transform.position = weapCollTrans.position;
                    weapColl_2.transform.rotation = weapCollTrans.rotation;
                    weapColl_2.SetActive(true);
                }
                if(attackTimer >= 0.8 && attackTimer <= 2.35)
                {
                    // With 0.016 s frames the timer crosses 0.14 about every 9 frames, giving the
                    // loop rhythm.
                    soundTimer += Time.deltaTime;
                    if(soundTimer >= 0.14)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(fireCycle);
                        soundTimer = 0;
                    }
                }
                if (attackTimer >= 2.5)
                {
                    weapColl_2.SetActive(false);
                }

                if (attackTimer >= 2.7)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                // All per-attack state, including the sound timer and the flame guard, is reset
                // here so the next flame attack starts from zero.
                if(attackTimer >= 3f)
                {
                    soundTimer = 0;
                    attack_2 = false;
                    flameOne = false;
                    attackTimer = 0;
                    cooldown = true;
                }
            }

            // Cooldown phase: hitboxes go off, offsets are measured and facing is updated. An
            // animation is chosen, and an attack starts once all conditions hold.
            if(cooldown == true)
            {
                weapColl_1.SetActive(false);
                weapColl_2.SetActive(false);
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                // An offset of exactly 0 matches neither branch, leaving the facing unchanged.
                if (rangeToPelrinix > 0 && rotateReady == true)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    rotateLeft = false;
                    rotateReady = false;
                }
                if (rangeToPelrinix < 0 && rotateReady == true)
                {
                    // A Y rotation of 180 mirrors the body and flips transform.right to point
                    // along -x, which FixedUpdate uses to move left.
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    rotateLeft = true;
                    rotateReady = false;
                }
                cooldownTimer += Time.deltaTime;
                // The animation bands use 14 units while the attack check below uses 15, so at an
                // offset of 14.5 the enemy shows running and can still start an attack.
                if((rangeToPelrinix < -14 || rangeToPelrinix > 14) && OnGround == true)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
                if ((rangeToPelrinix < -14 || rangeToPelrinix > 14) && OnGround == false)
                {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }                
                if ((rangeToPelrinix >= -14 && rangeToPelrinix <= 14) && OnGround == true)
                {
                    // Horizontally close but too far below or above, so the enemy keeps running
                    // toward the hero's x instead of idling.
                    if(heightToPelrinix < -4 || heightToPelrinix > 12)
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
                if ((rangeToPelrinix >= -14 && rangeToPelrinix <= 14) && OnGround == false)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
                // An attack needs an offset within ±15, contact with the ground, cooldownTimer at
                // least cooldownDuration and a height strictly between -4 and 12. For example, an
                // offset of 10 and a height of 3 start an attack once the cooldown has passed.
                if (rangeToPelrinix >= -15 && rangeToPelrinix <= 15 && OnGround == true && cooldownTimer >= cooldownDuration && heightToPelrinix > -4 && heightToPelrinix < 12)
                {
                    // Integer Random.Range excludes its maximum, so this yields 1 or 2 with equal
                    // chance.
                    int RandomAttack = Random.Range(1, 3);
                    if (RandomAttack == 1)
                    {
                        attack_1 = true;
                        // The lunge sound plays at the pick; the flame attack plays its sounds
                        // from its own timeline.
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attack_1_Sound);
                    }
                    if (RandomAttack == 2)
                    {
                        attack_2 = true;
                    }
                    cooldown = false;
                    cooldownTimer = 0;
                    // Idle is set here; the attack blocks switch to their attack animations after
                    // 0.15 s or 0.1 s.
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
            }
        }
    }
    /// <summary>
    /// Chasing movement runs on the physics step and only during cooldown, so the body stands still
    /// through attacks apart from the lunge velocity.
    /// </summary>
    private void FixedUpdate()
    {
        if(oneDead == false && cooldown == true)
        {
            if (rangeToPelrinix < -14 || rangeToPelrinix > 14)
            {
                // Moves along the facing that Update set toward the hero. For example, agrSpeed 10
                // with a 0.02 s step moves 0.2 units.
                transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
            }
            // Close horizontally but outside the height band, so the enemy keeps moving, matching
            // the run animation chosen in Update.
            if (rangeToPelrinix >= -14 && rangeToPelrinix <= 14)
            {
                if(heightToPelrinix < -4 || heightToPelrinix > 12)
                {
                    transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
                }
            }
        }
    }
    /// <summary>
    /// Runs once at death: it switches the animator to Dead, stops attacks, credits the hero and
    /// updates statistics and the bestiary. It then plays the death sound and rolls heart and
    /// trophy drops before setting oneDead.
    /// </summary>
    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Run", false);
        attack_1 = false;
        attack_2 = false;
        weapColl_1.SetActive(false);
        weapColl_2.SetActive(false);
        // Credits experience and the kill counter on the hero's objects.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled += 1;
        // EnemiesFound increases only while this enemy's bestiary entry is still closed; the entry
        // is opened below, so later kills skip this.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }

        // The kill is recorded by enemyID first, so the displayed mDragon count already includes
        // this kill.
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().mDragon;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // язык
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            // Russian, Ukrainian and Belarusian systems get stateText; any other language gets
            // EngStateText.
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // The integer overload makes RandomDrop a whole number from 0 to 99, so a check of 15 or
        // less passes on 16 values out of 100.
        float RandomDrop = Random.Range(0, 100);

        // Hero health as a percent of maximum; the bands below pick the heart chance.
        float percentageOfHealt = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;

        // The bands are exclusive, so at most one heart spawns, and none above 75%. For example,
        // health 40 of 100 gives 40, the middle band, and a heart on rolls 0 to 35, which is 36 in
        // 100.
        if (percentageOfHealt <= 75 && percentageOfHealt > 50 && RandomDrop <= 15)
        {
            // Hearts and trophies are parented to the parent of the current room's destroy effect,
            // placing drops with that room's objects.
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        if (percentageOfHealt <= 50 && percentageOfHealt > 25 && RandomDrop <= 35)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        if (percentageOfHealt <= 25 && RandomDrop <= 60)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        // The trophy roll happens only once the hero's mDragon kill count, which already includes
        // this kill, reaches needKillsToTrophy.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().mDragon >= needKillsToTrophy)
        {
            float RandomTrophyDrop = Random.Range(0, 100);

            if (RandomTrophyDrop < percentToDropTrophy)
            {
                GameObject dropBoots = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                // The spawned pickup is handed trophyScript as its itemScript.
                dropBoots.GetComponent<GetEnquip>().itemScript = trophyScript;
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped += 1;

                // язык
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    // Same language rule as the bestiary button text.
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
                }
                if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian && Application.systemLanguage != SystemLanguage.Belarusian)
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
                }
                GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
            }
        }
        // Set last so no later frame calls dead() again.
        oneDead = true;
    }
}
