/*
 * Drives the boss fight from Update through action flags (start, shake, balls, spike, punch,
 * inStage_2), each timed on the shared actionTimer and ending by setting cooldown. The cooldown
 * waits a random time, then sets exactly one flag from a random roll, so only one action runs at a
 * time. startBattle or BRstartBattle set agr and start, which runs a 3 s intro before the first
 * cooldown. Health from EnemyStats, read every frame, narrows the cooldown range at three
 * thresholds. At half health it triggers a one-time stage 2 transition that adds the punch and
 * longer patterns. At zero health Dead or BRDead runs once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrokorCont : MonoBehaviour
{
    /// <summary>
    /// Pacing stage, from 1 to 4. Each step can only follow the previous one, so the cooldown range
    /// is swapped at most three times.
    /// </summary>
    int stage = 1;
    /// <summary>
    /// Set by startBattle or BRstartBattle. GrokorAgr checks it so the battle starts only once, and
    /// Update runs no fight logic until it is true.
    /// </summary>
    public bool agr;
    public float rangeToPelrinix;
    /// <summary>
    /// Shared clock for whichever action is running. Every action zeroes it when it ends, so a new
    /// action always starts its timeline from 0.
    /// </summary>
    public float actionTimer;
    /// <summary>
    /// Intro phase that lasts 3 seconds after the battle starts, then hands over to the cooldown.
    /// </summary>
    public bool start;
    //SHAKE
    public bool shake;
    /// <summary>
    /// One-shot latch for the camera shake inside a shake attack. Like colOne, it is cleared when
    /// the attack ends.
    /// </summary>
    bool oneShake;
    public GameObject collapse_1;
    public GameObject collapse_2;
    public GameObject collapse_3;
    public GameObject collapse_4;
    public GameObject collapse_5;
    public GameObject collapse_6;
    public GameObject collapse_7;
    /// <summary>
    /// Time since the last falling piece spawned. A new piece comes every 0.2 s.
    /// </summary>
    float collapseSpawnTimer;
    //BALLS
    public bool balls;
    public GameObject ball;
    public Transform ballSpawn;
    /// <summary>
    /// Time since the last ball. It is not cleared when a volley ends, so leftover time carries
    /// into the next volley.
    /// </summary>
    float ballsTimer;
    //SPIKE
    public bool spike;
    /// <summary>
    /// Turned toward the hero while the spike attack charges, and put back to a fixed rotation when
    /// the attack ends.
    /// </summary>
    public GameObject headLookat;
    float spikeSoundTimer;
    //PUNCH
    public bool punch;
    /// <summary>
    /// Punch hitbox. It is active only during the first second of a punch and is forced off in
    /// every cooldown frame and on death.
    /// </summary>
    public GameObject weapColl;
    public Transform weapCollPos;
    //STAGE_2
    public bool stage_2;
    /// <summary>
    /// True only while the one-second stage 2 transition plays. stage_2 stays true from then on.
    /// </summary>
    public bool inStage_2;
    //COOLDOWN
    public bool cooldown;
    public float cooldownTimer;
    /// <summary>
    /// Rolled between cooldownMinDuration and cooldownMaxDuration at each pick. It starts at 0, so
    /// the first attack comes on the frame after the intro ends.
    /// </summary>
    float cooldownDuration;
    public float cooldownMinDuration;
    public float cooldownMaxDuration;

    public GameObject colliders;
    public GameObject barObject;
    public GameObject wall;
    public Slider HealthBar;
    public Text HealthText;
    float maxHealth;
    bool oneDead;
    public float expForKill;
    public GameObject plot;

    [Header("ЗВУКИ")]
    public AudioClip startGrowl;
    public AudioClip destrMuzzle;
    /// <summary>
    /// muzOne is never cleared, so the muzzle sound plays only in the first intro.
    /// </summary>
    bool muzOne;
    public AudioClip collapseSound;
    bool colOne;
    public AudioClip collapseSpawnSound;
    public AudioClip spikeCycle;
    public AudioClip spikeDelay;
    bool spikOne;
    public AudioClip punchSound;
    public AudioClip stage2Sound;
    bool st2One;
    public AudioClip dead_1;
    /// <summary>
    /// oned and s latch the delayed death sound and the camera shake so that each fires once.
    /// </summary>
    bool oned;
    bool s;
    /// <summary>
    /// Counts time from death and drives the two delayed effects at the top of Update.
    /// </summary>
    float deadTimer;

    public GameObject coll_1;
    public GameObject coll_2;
    public GameObject coll_3;

    //STAGE_2
    [Header("STAGE_2")]
    float health_Stage_2;
    public float cd_Max_Stage_2;
    public float cd_Min_Stage_2;

    //STAGE_3
    [Header("STAGE_3")]
    float health_Stage_3;
    public float cd_Max_Stage_3;
    public float cd_Min_Stage_3;

    //STAGE_4
    [Header("STAGE_4")]
    float health_Stage_4;
    public float cd_Max_Stage_4;
    public float cd_Min_Stage_4;

    public GameObject musicObj;
    public AudioClip bossMusic;
    public AudioClip locMusic;

    /// <summary>
    /// When set, BRDead is used instead of Dead once health reaches zero.
    /// </summary>
    public bool bossRush; //BOSS RUSH

    public GameObject brObj;
    void Start()
    {
        // Max health is read once here, so EnemyStats must already hold full health at Start.
        // Later changes to health move neither the thresholds nor the bar maximum.
        maxHealth = GetComponent<EnemyStats>().Health;
        HealthBar.maxValue = maxHealth;

        // The thresholds are two thirds, half and a quarter of max health. With 300 max health
        // they are 200, 150 and 75.
        health_Stage_2 = maxHealth / 1.5f;
        health_Stage_3 = maxHealth / 2f;
        health_Stage_4 = maxHealth / 4f;
    }

    // Update is called once per frame
    void Update()
    {
        // After death only this part runs. The collapse sound plays at 0.56 s and a 0.6 s camera
        // shake starts at 1.05 s, each once.
        if(oneDead)
        {
            deadTimer += Time.deltaTime;
            if(deadTimer >= 0.56 && !oned)
            {
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(collapseSound);
                oned = true;
            }
            if(deadTimer >= 1.05 && !s)
            {
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShakeTimer = 0.6f;
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShake = true;
                s = true;
            }
        }
        // oneDead is set at the end of Dead and BRDead, and Update returns right after them, so
        // the fight logic stops at once.
        if (agr && !oneDead)
        {
            // The bar and text follow health every frame while the fight is on.
            HealthBar.value = GetComponent<EnemyStats>().Health;
            // Both sides are rounded, so 149.6 of 300 shows as 150/300.
            HealthText.text = Mathf.RoundToInt(GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealth);
            if (GetComponent<EnemyStats>().Health <= 0 && !bossRush)
            {
                Dead();
                return;
            }
            if (GetComponent<EnemyStats>().Health <= 0 && bossRush)
            {
                BRDead();
                return;
            }

            //STAGE_2
            if (GetComponent<EnemyStats>().Health <= health_Stage_2 && stage == 1)
            {
                // The three stage checks run in order within one frame. A hit taking 300 max
                // health straight to 60 passes all three and leaves stage 4's range. They only
                // change the range for the next roll; a cooldownDuration already rolled stays as
                // it is.
                cooldownMinDuration = cd_Min_Stage_2;
                cooldownMaxDuration = cd_Max_Stage_2;
                stage += 1;
            }

            //STAGE_3
            if (GetComponent<EnemyStats>().Health <= health_Stage_3 && stage == 2)
            {
                cooldownMinDuration = cd_Min_Stage_3;
                cooldownMaxDuration = cd_Max_Stage_3;
                stage += 1;
            }

            //STAGE_4
            if (GetComponent<EnemyStats>().Health <= health_Stage_4 && stage == 3)
            {
                cooldownMinDuration = cd_Min_Stage_4;
                cooldownMaxDuration = cd_Max_Stage_4;
                stage += 1;
            }
            

            // Positive when the hero stands to the right of the boss.
            rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            if (start)
            {
                actionTimer += Time.deltaTime;
                // Intro timeline: the muzzle sound plays at 1.64 s. At 3 s the cooldown starts
                // with its timer cleared.
                if(actionTimer >= 1.64f && !muzOne)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(destrMuzzle);
                    muzOne = true;
                }
                if (actionTimer >= 3)
                {
                    actionTimer = 0;
                    start = false;
                    cooldownTimer = 0;
                    cooldown = true;
                }

            }

            if (shake)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Shake", true);

                // Shake timeline: the collapse sound plays at 0.1 s. At 0.63 s a 0.5 s camera
                // shake starts and debris begins falling, one piece every 0.2 s, until the attack
                // ends at 2.4 s, which gives roughly eight pieces.
                actionTimer += Time.deltaTime;

                if(actionTimer >= 0.1 && !colOne)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(collapseSound);
                    colOne = true;
                }
                if(actionTimer >= 0.63f && !oneShake)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShakeTimer = 0.5f;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShake = true;
                    oneShake = true;
                }

                if (actionTimer >= 0.63f)
                {
                    collapseSpawnTimer += Time.deltaTime;
                    if (collapseSpawnTimer >= 0.2f)
                    {
                        // With int arguments Range excludes the top, so roll is 1 to 7 and each of
                        // the seven pieces is equally likely. Each piece lands within 42 units to
                        // the boss's left, 21 units above it.
                        int roll = UnityEngine.Random.Range(1, 8);
                        if (roll == 1)
                        {
                            // Each piece is spawned under the parent of the hero's next-room
                            // destroy effect, and its Arrow component is given the hero through
                            // the Pelrinix field.
                            GameObject coll = Instantiate(collapse_1, new Vector2(UnityEngine.Random.Range(transform.position.x, transform.position.x - 42), transform.position.y + 21), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                            coll.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        }
                        if (roll == 2)
                        {
                            GameObject coll = Instantiate(collapse_2, new Vector2(UnityEngine.Random.Range(transform.position.x, transform.position.x - 42), transform.position.y + 21), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                            coll.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        }
                        if (roll == 3)
                        {
                            GameObject coll = Instantiate(collapse_3, new Vector2(UnityEngine.Random.Range(transform.position.x, transform.position.x - 42), transform.position.y + 21), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                            coll.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        }
                        if (roll == 4)
                        {
                            GameObject coll = Instantiate(collapse_4, new Vector2(UnityEngine.Random.Range(transform.position.x, transform.position.x - 42), transform.position.y + 21), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                            coll.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        }
                        if (roll == 5)
                        {
                            GameObject coll = Instantiate(collapse_5, new Vector2(UnityEngine.Random.Range(transform.position.x, transform.position.x - 42), transform.position.y + 21), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                            coll.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        }
                        if (roll == 6)
                        {
                            GameObject coll = Instantiate(collapse_6, new Vector2(UnityEngine.Random.Range(transform.position.x, transform.position.x - 42), transform.position.y + 21), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                            coll.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        }
                        if (roll == 7)
                        {
                            GameObject coll = Instantiate(collapse_7, new Vector2(UnityEngine.Random.Range(transform.position.x, transform.position.x - 42), transform.position.y + 21), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                            coll.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        }

                        // One spawn sound plays per piece, then the interval restarts.
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(collapseSpawnSound);
                        collapseSpawnTimer = 0;
                    }
                }

                // At the end of the attack the latches are cleared for the next shake.
                // cooldownTimer was already zeroed when this attack was rolled.
                if(actionTimer >= 2.4f)
                {
                    GetComponent<Animator>().SetBool("Shake", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    actionTimer = 0;
                    collapseSpawnTimer = 0;
                    shake = false;
                    oneShake = false;
                    colOne = false;
                    cooldown = true;
                    
                }


            }

            if (spike)
            {
                GetComponent<Animator>().SetBool("Spike", true);
                GetComponent<Animator>().SetBool("Idle", false);
                actionTimer += Time.deltaTime;
                // First-stage spike: the warning sound plays at 0.9 s and the head tracks the hero
                // until 1.5 s. Spike-cycle ticks sound every 0.1 s from 1.5 to 2.1 s and again
                // from 2.6 to 3.3 s, and the attack ends at 3.5 s.
                if (!stage_2)
                {
                    if(actionTimer >= 0.9 && !spikOne)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spikeDelay);
                        spikOne = true;
                    }
                    if (actionTimer <= 1.5f)
                    {
                        headLookat.transform.LookAt(GetComponent<EnemyStats>().hero.transform);
                    }
                    if (actionTimer >= 1.5f && actionTimer < 2.1f)
                    {
                        spikeSoundTimer += Time.deltaTime;
                        if(spikeSoundTimer >= 0.1f)
                        {
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spikeCycle);
                            spikeSoundTimer = 0;
                        }
                        
                    }
                    if (actionTimer >= 2.6 && actionTimer < 3.3f)
                    {
                        spikeSoundTimer += Time.deltaTime;
                        if (spikeSoundTimer >= 0.1f)
                        {
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spikeCycle);
                            spikeSoundTimer = 0;
                        }
                    }
                    if (actionTimer >= 3.5f)
                    {
                        actionTimer = 0;
                        spike = false;
                        // Restores the head's resting rotation after LookAt turned it.
                        headLookat.transform.rotation = Quaternion.Euler(61, 270, 0);
                        spikeSoundTimer = 0;
                        spikOne = false;

                        cooldown = true;
                    }
                }

                // The second-stage spike is two volleys. spikOne is cleared during the first cycle
                // window so that the second warning can play at 3.4 s. The head aims again from
                // 3.5 to 4 s, ticks sound from 4 to 4.6 s and from 5.1 to 5.7 s, and the attack
                // ends at 6.35 s.
                if (stage_2)
                {
                    // The upper bound of 1.2 s keeps this first warning from replaying after
                    // spikOne is cleared at 1.5 s.
                    if (actionTimer >= 0.9f && actionTimer < 1.2f && !spikOne)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spikeDelay);
                        spikOne = true;
                    }
                    if (actionTimer <= 1.5f)
                    {
                        headLookat.transform.LookAt(GetComponent<EnemyStats>().hero.transform);
                    }
                    if (actionTimer >= 1.5f && actionTimer < 2.1f)
                    {
                        spikeSoundTimer += Time.deltaTime;
                        if (spikeSoundTimer >= 0.1f)
                        {
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spikeCycle);
                            spikeSoundTimer = 0;
                        }
                        spikOne = false;
                    }
                    if (actionTimer >= 2.6 && actionTimer < 3.3f)
                    {
                        spikeSoundTimer += Time.deltaTime;
                        if (spikeSoundTimer >= 0.1f)
                        {
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spikeCycle);
                            spikeSoundTimer = 0;
                        }
                    }
                    if (actionTimer >= 3.4 && !spikOne)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spikeDelay);
                        spikOne = true;
                    }
                    if (actionTimer >= 3.5f && actionTimer < 4f)
                    {
                        headLookat.transform.LookAt(GetComponent<EnemyStats>().hero.transform);
                    }
                    if (actionTimer >= 4f && actionTimer < 4.6f)
                    {
                        spikeSoundTimer += Time.deltaTime;
                        if (spikeSoundTimer >= 0.1f)
                        {
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spikeCycle);
                            spikeSoundTimer = 0;
                        }

                    }
                    if (actionTimer >= 5.1 && actionTimer < 5.7f)
                    {
                        spikeSoundTimer += Time.deltaTime;
                        if (spikeSoundTimer >= 0.1f)
                        {
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spikeCycle);
                            spikeSoundTimer = 0;
                        }
                    }
                    if (actionTimer >= 6.35f)
                    {
                        actionTimer = 0;
                        spike = false;
                        headLookat.transform.rotation = Quaternion.Euler(61, 270, 0);
                        spikeSoundTimer = 0;
                        spikOne = false;

                        cooldown = true;
                    }
                }
            }

            if (balls)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Balls", true);
                actionTimer += Time.deltaTime;
                // Balls begin after 0.37 s, one every 0.22 s. The first stage stops at 1.5 s,
                // about five balls; the second stage stops at 2.1 s, about seven.
                if (!stage_2)
                {
                    if (actionTimer >= 0.37f)
                    {
                        ballsTimer += Time.deltaTime;
                        if(ballsTimer >= 0.22f)
                        {
                            GameObject misl = Instantiate(ball, ballSpawn.position, ballSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                            misl.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                            // The ball sound clip is taken from the hero's PelrinixController, not
                            // from this component.
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
                            ballsTimer = 0;
                        }
                    }
                    if (actionTimer >= 1.5f)
                    {
                        actionTimer = 0;
                        balls = false;

                        cooldown = true;
                    }
                }

                if (stage_2)
                {
                    if (actionTimer >= 0.37f)
                    {
                        ballsTimer += Time.deltaTime;
                        if (ballsTimer >= 0.22f)
                        {
                            GameObject misl = Instantiate(ball, ballSpawn.position, ballSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                            misl.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
                            ballsTimer = 0;
                        }
                    }
                    if (actionTimer >= 2.1f)
                    {
                        actionTimer = 0;
                        balls = false;

                        cooldown = true;
                    }
                }
            }

            if (punch)
            {
                actionTimer += Time.deltaTime;
                // The punch animation is only requested in the first 0.4 s. For the first second
                // the hitbox is moved to weapCollPos every frame so it follows the anchor, then
                // the boss idles until the attack ends at 1.25 s.
                if (actionTimer < 0.4f)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Punch", true);
                }
                if (actionTimer < 1)
                {
                    weapColl.transform.position = weapCollPos.position;
                    weapColl.transform.rotation = weapCollPos.rotation;
                    weapColl.SetActive(true);
                }
                if (actionTimer >= 1)
                {
                    weapColl.SetActive(false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Punch", false);
                }
                if(actionTimer >= 1.25f)
                {
                    actionTimer = 0;
                    punch = false;

                    cooldown = true;
                }
            }

            // Stage 2 transition: its sound plays at 0.5 s. At 1 s a new cooldownDuration is
            // rolled from the current range and the cooldown resumes from zero.
            if (inStage_2)
            {
                GetComponent<Animator>().SetBool("Stage_2", true);
                actionTimer += Time.deltaTime;

                if(actionTimer >= 0.5 && !st2One)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(stage2Sound);
                    st2One = true;
                }

                if (actionTimer >= 1)
                {
                    GetComponent<Animator>().SetBool("Stage_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    actionTimer = 0;
                    inStage_2 = false;

                    cooldownDuration = UnityEngine.Random.Range(cooldownMinDuration, cooldownMaxDuration);
                    cooldownTimer = 0;
                    cooldown = true;
                }
            }

            // Each cooldown frame clears every action animation flag and the hitbox, so an action
            // that ended mid-animation always falls back to idle.
            if (cooldown)
            {
                GetComponent<Animator>().SetBool("Idle", true);
                GetComponent<Animator>().SetBool("Shake", false);
                GetComponent<Animator>().SetBool("Balls", false);
                GetComponent<Animator>().SetBool("Spike", false);
                GetComponent<Animator>().SetBool("Punch", false);

                // At half health (health_Stage_3) the first cooldown frame after it cuts in for
                // the one-time stage 2 transition. That sets cooldown to false, but the rest of
                // this block still runs this frame, which is why the timer and the roll are
                // guarded by !inStage_2.
                if (GetComponent<EnemyStats>().Health <= health_Stage_3 && !stage_2)
                {
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Idle", false);
                    actionTimer = 0;
                    stage_2 = true;
                    inStage_2 = true;
                    cooldown = false;
                }

                weapColl.SetActive(false);
                if (!inStage_2)
                {
                    cooldownTimer += Time.deltaTime;
                }

                // Before stage 2 the roll is 1 to 3: shake, balls or spike. Afterwards it is 1 to
                // 4 and adds the punch, whose sound plays as soon as it is picked.
                if (cooldownTimer >= cooldownDuration && !inStage_2)
                {
                    if (!stage_2)
                    {
                        int rool = UnityEngine.Random.Range(1, 4);
                        if (rool == 1)
                        {
                            shake = true;
                        }
                        if (rool == 2)
                        {
                            balls = true;
                        }
                        if (rool == 3)
                        {
                            spike = true;
                        }
                    }

                    if (stage_2)
                    {
                        int rool = UnityEngine.Random.Range(1, 5);
                        if (rool == 1)
                        {
                            shake = true;
                        }
                        if (rool == 2)
                        {
                            balls = true;
                        }
                        if (rool == 3)
                        {
                            punch = true;
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(punchSound);
                        }
                        if (rool == 4)
                        {
                            spike = true;
                        }
                    }
                    // The next cooldown length is rolled now, while the chosen action runs, from
                    // whatever range the stage checks set last.
                    cooldownDuration = UnityEngine.Random.Range(cooldownMinDuration, cooldownMaxDuration);
                    actionTimer = 0;
                    cooldownTimer = 0;
                    cooldown = false;
                }
            }

        }
    }

    void Dead()
    {
        // Normal death: plays the death animation, marks the plot object and opens the area
        // through the colliders' Up animation, with the wall and bar hidden. It then swaps to
        // location music and pays out exp and statistics. oneDead is set last so Update's fight
        // logic stops.
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Shake", false);
        GetComponent<Animator>().SetBool("Balls", false);
        GetComponent<Animator>().SetBool("Spike", false);
        GetComponent<Animator>().SetBool("Punch", false);
        GetComponent<Animator>().SetBool("Dead", true);

        plot.GetComponent<plotsObjects>().isTrue = true;

        colliders.GetComponent<Animator>().SetBool("Up", true);
        barObject.SetActive(false);
        wall.SetActive(false);
        weapColl.SetActive(false);


        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(dead_1);

        // Disabling the music object stops the boss track before its clip is swapped for locMusic.
        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = locMusic;
        musicObj.SetActive(true);

        // Adds the kill exp and counts one more boss killed in the hero's statistics.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled += 1;
        // A newly found enemy is counted only if the bestiary entry was still closed. This check
        // must run before IsOpen is set true below.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }
        // The kill is added before killsText reads the hero's grokor counter, so the text shows
        // the updated count.
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().grokor;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // The button text comes from the Russian or the English field, depending on the system
        // language.
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        // Ends boss-battle mode and refills the hero's health and mana to their maximums.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().mana = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxMana;
        oneDead = true;
    }

    //BOSS RUSH DEATH
    void BRDead()
    {
        // Boss-rush death uses the same death animation and sound and hides the bar and hitbox. It
        // leaves the plot, wall, music and statistics alone and hands over to BossRush.startB_5.
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Shake", false);
        GetComponent<Animator>().SetBool("Balls", false);
        GetComponent<Animator>().SetBool("Spike", false);
        GetComponent<Animator>().SetBool("Punch", false);
        GetComponent<Animator>().SetBool("Dead", true);

        barObject.SetActive(false);
        weapColl.SetActive(false);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(dead_1);

        brObj.GetComponent<BossRush>().startB_5();

        oneDead = true;
    }

    public void startBattle()
    {
        // Called by GrokorAgr. Flags the hero's boss battle and shows the bar and arena colliders,
        // enables the animator, the three box colliders and the boss music. Setting start begins
        // the 3 s intro.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = true;
        colliders.SetActive(true);
        barObject.SetActive(true);
        agr = true;
        start = true;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(startGrowl);
        GetComponent<Animator>().enabled = true;

        // Disabling the music object stops the current track before the clip is swapped for
        // bossMusic.
        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = bossMusic;
        musicObj.SetActive(true);

        coll_1.GetComponent<BoxCollider2D>().enabled = true;
        coll_2.GetComponent<BoxCollider2D>().enabled = true;
        coll_3.GetComponent<BoxCollider2D>().enabled = true;
    }

    //BOSS RUSH START
    public void BRstartBattle()
    {
        // Boss-rush start: the same as startBattle but without the hero's bossBattle flag, the
        // colliders object or the music change.
        barObject.SetActive(true);
        agr = true;
        start = true;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(startGrowl);
        GetComponent<Animator>().enabled = true;

        coll_1.GetComponent<BoxCollider2D>().enabled = true;
        coll_2.GetComponent<BoxCollider2D>().enabled = true;
        coll_3.GetComponent<BoxCollider2D>().enabled = true;
    }
}
