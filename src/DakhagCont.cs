/*
 * Runs a boss as a timed state machine driven by per-frame flags. Once a start method sets agr and
 * start, Update plays an intro. After that, a cooldown phase chases the hero and then draws one of
 * four attacks: a leap onto the hero, two punch combos, a left-then-right snowball shower, or six
 * missile volleys. Each attack returns to cooldown when it ends. Update computes runSpeed and
 * FixedUpdate applies it as movement, so the two share rangeToPelrinix and runSpeed. Health
 * thresholds shorten the cooldown in stages, and at zero health Dead or BRDead runs once, after
 * which oneDead freezes both loops.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DakhagCont : MonoBehaviour
{
    /// <summary>
    /// Master switch for Update's combat logic, set only by startBattle or BRstartBattle; while
    /// false, Update does nothing.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Signed horizontal distance from the boss to its current target (hero or shake point).
    /// Positive means the target is to the right. Update writes it and FixedUpdate reads it for the
    /// ±1 dead zone.
    /// </summary>
    public float rangeToPelrinix;
    /// <summary>
    /// One clock shared by every phase. Each phase reads it from its own start, so every phase that
    /// hands over to another resets it or relies on the cooldown pick resetting it.
    /// </summary>
    public float actionTimer;
    /// <summary>
    /// Signed speed along transform.right, set in Update per phase and consumed only in
    /// FixedUpdate.
    /// </summary>
    public float runSpeed;

    /// <summary>
    /// Intro phase flag; while true the boss lands, shakes the camera once and then hands over to
    /// cooldown.
    /// </summary>
    public bool start;
    private bool shakeIsTrue;


    public bool attack_1;
    public bool attack_2;
    private bool attack_1_Shake;

    public bool punches;
    private bool rdy_1;
    private bool shake_1;
    private bool shake_2;
    /// <summary>
    /// Completed punch combos in the current punches attack; the attack ends after two.
    /// </summary>
    private int punchesNumber;
    /// <summary>
    /// True while a punch combo animation is playing, which stops the chase and the range check.
    /// </summary>
    private bool punchesDelay;

    public bool shakes;
    private bool rdyLShake;
    private bool LShake;
    public GameObject LShakePoint;
    private bool rdyRShake;
    private bool RShake;
    public GameObject RShakePoint;

    public GameObject snowball;

    private bool skakeIsTrue;


    public GameObject spikesMissile;
    public Transform spieksMissileSpawn;
    /// <summary>
    /// Seconds since the last spike missile; reset on each spawn.
    /// </summary>
    private float spawnTimer;
    public float minSpikeSpawn;
    public float maxSpikeSpawn;
    /// <summary>
    /// Current spawn interval, redrawn after every spawn between minSpikeSpawn and maxSpikeSpawn.
    /// </summary>
    private float spawnCycle;

    public bool missiles;
    public GameObject missile;
    /// <summary>
    /// Counts volleys fired in the current missiles attack. instMissiles increments it, which is
    /// what stops each timed volley from firing again every later frame.
    /// </summary>
    private int missilesNumber;
    /// <summary>
    /// Chase-and-wait phase that ends by choosing the next attack.
    /// </summary>
    public bool cooldown;
    private float cooldownTimer;
    /// <summary>
    /// Length of the current cooldown, drawn anew each time an attack is chosen from the bounds in
    /// force at that moment.
    /// </summary>
    private float cooldownDuration;
    public float cooldownMinDuration;
    public float cooldownMaxDuration;

    public GameObject colliders;

    public GameObject barObject;
    public Slider HealthBar;
    public Text HealthText;
    /// <summary>
    /// Health captured once in Start; the stage thresholds and the health text denominator use it.
    /// </summary>
    private float maxHealth;
    /// <summary>
    /// Set by Dead or BRDead; afterwards neither Update nor FixedUpdate runs any logic, so the
    /// death handling happens exactly once.
    /// </summary>
    private bool oneDead;
    public float expForKill;
    public GameObject plot;


    [Header("ЗВУКИ")]
    public AudioClip startSound;
    public AudioClip landing;
    public AudioClip fly;
    /// <summary>
    /// One-shot latches so each fly sound plays once per attack or combo rather than every frame.
    /// </summary>
    private bool fl;
    private bool pun1;
    private bool pun2;

    public AudioClip deadSound;
    public GameObject coll_1;
    public GameObject coll_2;


    [Header("STAGE_2")]
    float health_Stage_2;
    public float cd_Max_Stage_2;
    public float cd_Min_Stage_2;
    [Header("STAGE_3")]
    float health_Stage_3;
    public float cd_Max_Stage_3;
    public float cd_Min_Stage_3;
    [Header("STAGE_4")]
    float health_Stage_4;
    public float cd_Max_Stage_4;
    public float cd_Min_Stage_4;
    /// <summary>
    /// Current speed stage, 1 to 4. Each threshold check requires the previous stage, so the stages
    /// are applied strictly in order.
    /// </summary>
    int stage = 1;
    public GameObject musicObj;
    public AudioClip bossMusic;
    public AudioClip locMusic;

    public bool bossRush;
    public GameObject brObj;

    // Start is called before the first frame update
    void Start()
    {
        // Reads EnemyStats.Health at scene start as the maximum; the health bar and the text use
        // this value.
        maxHealth = GetComponent<EnemyStats>().Health;
        HealthBar.maxValue = maxHealth;

        // The first cooldown uses the stage-1 bounds from the inspector.
        cooldownDuration = UnityEngine.Random.Range(cooldownMinDuration, cooldownMaxDuration);
        spawnCycle = UnityEngine.Random.Range(minSpikeSpawn, maxSpikeSpawn);

        // Thresholds as fractions of max health. For example, with maxHealth 300 the thresholds
        // are 200 for stage 2, 150 for stage 3 and 75 for stage 4.
        health_Stage_2 = maxHealth / 1.5f;
        health_Stage_3 = maxHealth / 2f;
        health_Stage_4 = maxHealth / 4f;
    }

    // Update is called once per frame
    void Update()
    {
        if (agr && !oneDead)
        {
            // Refreshes the UI every frame. For example, health 149.6 of 300 shows "150/300" after
            // rounding both numbers.
            HealthBar.value = GetComponent<EnemyStats>().Health;
            HealthText.text = Mathf.RoundToInt(GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealth);

            // The three stage checks run in sequence within one frame. A single hit dropping
            // health from 250 to 50 (of 300) therefore passes through stages 2 and 3 and ends on
            // the stage-4 bounds. Only later cooldown draws are affected; the current
            // cooldownDuration is kept.
            if (GetComponent<EnemyStats>().Health <= health_Stage_2 && stage == 1)
            {
                cooldownMinDuration = cd_Min_Stage_2;
                cooldownMaxDuration = cd_Max_Stage_2;
                stage++;
            }
            if (GetComponent<EnemyStats>().Health <= health_Stage_3 && stage == 2)
            {
                cooldownMinDuration = cd_Min_Stage_3;
                cooldownMaxDuration = cd_Max_Stage_3;
                stage++;
            }
            if (GetComponent<EnemyStats>().Health <= health_Stage_4 &&  stage == 3)
            {
                cooldownMinDuration = cd_Min_Stage_4;
                cooldownMaxDuration = cd_Max_Stage_4;
                stage++;
            }

            // Exactly one of the two death handlers runs, chosen by bossRush; each sets oneDead,
            // so this block is not reached again.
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

            if (start)
            {
                actionTimer += Time.deltaTime;
                // Intro timeline: at 1.73 s the landing shake, the sound and the activation of
                // coll_1 and coll_2 happen once. At 2.3 s the intro ends and the first cooldown
                // begins. actionTimer is not reset here; the cooldown's attack pick resets it.
                if (actionTimer >= 1.73 && !shakeIsTrue)
                {
                    // Camera shake is requested through the hero's PelrinixController by setting a
                    // duration and raising its flag.
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShakeTimer = 0.6f;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShake = true;
                    shakeIsTrue = true;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(landing);
                    coll_1.SetActive(true);
                    coll_2.SetActive(true);
                }
                if (actionTimer >= 2.3)
                {
                    start = false;
                    cooldown = true;
                }
            }


            if (attack_1)
            {
                actionTimer += Time.deltaTime;
                // Leap, first half: the fly sound plays at 0.32 s. At 0.9 s the boss snaps
                // horizontally onto the hero's x, keeping its own y, and hands over to the second
                // half with the clock reset.
                if (actionTimer > 0.32f && !fl)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(fly);
                    fl = true;
                }
                if (actionTimer > 0.9f)
                {
                    attack_1 = false;
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Attack_1_2", true);
                    transform.position = new Vector2(GetComponent<EnemyStats>().hero.transform.position.x, transform.position.y);
                    attack_2 = true;
                    fl = false;
                    actionTimer = 0;
                }
            }
            if (attack_2)
            {
                actionTimer += Time.deltaTime;
                // Leap, second half: fly sound at 0.05 s, landing shake at 0.28 s, then at 1.1 s
                // back to Idle and cooldown.
                if (actionTimer > 0.05f && !fl)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(fly);
                    fl = true;
                }

                if (actionTimer > 0.28f && !attack_1_Shake)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShakeTimer = 0.5f;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShake = true;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(landing);
                    attack_1_Shake = true;
                }
                if (actionTimer >= 1.1f)
                {
                    attack_2 = false;
                    attack_1_Shake = false;
                    fl = false;
                    GetComponent<Animator>().SetBool("Attack_1_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    cooldown = true;
                }
            }

            if (punches)
            {
                if (!punchesDelay)
                {
                    // Chases at a fixed 35 toward the hero until a combo starts. FixedUpdate stops
                    // the boss once it is within 1 unit.
                    rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    if (rangeToPelrinix > 0)
                    {
                        runSpeed = 35;
                    }
                    if (rangeToPelrinix < 0)
                    {
                        runSpeed = -35;
                    }
                    actionTimer += Time.deltaTime;
                    // A combo starts only after at least 0.4 s of chasing and with the hero within
                    // ±1 unit. While the combo runs, rangeToPelrinix is not refreshed, so it keeps
                    // its last in-range value and FixedUpdate does not move the boss.
                    if (actionTimer >= 0.4f && rangeToPelrinix <= 1f && rangeToPelrinix >= -1f && punchesNumber <= 1)
                    {
                        rdy_1 = true;
                        punchesDelay = true;
                        GetComponent<Animator>().SetBool("rdyPunch", false);
                        GetComponent<Animator>().SetBool("Punches", true);
                        actionTimer = 0;
                    }
                }

                // Combo timeline from the clock reset at its start: fly sound at 0 s, first impact
                // shake at 0.22 s, second fly sound at 0.74 s, second impact at 0.96 s, and the
                // end at 1.5 s.
                if (punchesDelay && rdy_1)
                {
                    actionTimer += Time.deltaTime;
                    GetComponent<Animator>().SetBool("rdyPunch", false);
                    if (!pun1)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(fly);
                        pun1 = true;
                    }
                    if (actionTimer >= 0.22f && !shake_1)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShakeTimer = 0.5f;
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShake = true;
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(landing);
                        shake_1 = true;
                    }
                    if (actionTimer >= 0.74f && !pun2)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(fly);
                        pun2 = true;
                    }
                    if (actionTimer >= 0.96f && !shake_2)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShakeTimer = 0.5f;
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShake = true;
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(landing);
                        shake_2 = true;
                    }
                    // At the end of a combo the latches are cleared so the next combo replays its
                    // sounds and shakes. After the second combo the attack returns to Idle and
                    // cooldown with the counter cleared.
                    if (actionTimer >= 1.5f)
                    {
                        rdy_1 = false;
                        punchesDelay = false;
                        GetComponent<Animator>().SetBool("rdyPunch", true);
                        GetComponent<Animator>().SetBool("Punches", false);
                        shake_1 = false;
                        shake_2 = false;
                        pun1 = false;
                        pun2 = false;
                        punchesNumber++;
                        if (punchesNumber >= 2)
                        {
                            punches = false;
                            rdy_1 = false;
                            GetComponent<Animator>().SetBool("Idle", true);
                            GetComponent<Animator>().SetBool("rdyPunch", false);
                            GetComponent<Animator>().SetBool("Punches", false);
                            punchesNumber = 0;
                            actionTimer = 0f;
                            cooldown = true;
                        }
                        actionTimer = 0;
                    }
                }
                
            }

            if (rdyLShake)
            {
                // Left shower approach: runs at 57 toward LShakePoint. It stops once the point is
                // no more than 14 units to the boss's left, i.e. when rangeToPelrinix is at least
                // -14.
                rangeToPelrinix = LShakePoint.transform.position.x - transform.position.x;
                if (rangeToPelrinix > 0)
                {
                    runSpeed = 57;
                }
                if (rangeToPelrinix < 0)
                {
                    runSpeed = -57;
                }
                if (rangeToPelrinix >= -14)
                {
                    GetComponent<Animator>().SetBool("shake_1", false);
                    GetComponent<Animator>().SetBool("shake_2", true);
                    rdyLShake = false;
                    LShake = true;
                }
            }
            if (LShake)
            {
                actionTimer += Time.deltaTime;
                // At 0.13 s, ten snowballs spawn once above the hero's camera, stacked from y+18
                // to y+45 in steps of 3. Their x is cam.x minus an integer from -25 to 34, i.e.
                // cam.x-34 to cam.x+25. Each is given a rightward speed of 10 to 44 and a slight
                // downward speed, and its Arrow gets the hero.
                if (actionTimer >= 0.13f && !skakeIsTrue)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShakeTimer = 0.5f;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShake = true;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(landing);
                    skakeIsTrue = true;
                    // Spawned objects are parented to the parent of the destrEffect object of the
                    // hero's nextRoomObjects, not to the boss.
                    GameObject  snowball_1 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x - UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 18), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject snowball_2 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x - UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 21), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject  snowball_3 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x - UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 24), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject  snowball_4 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x - UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 27), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject  snowball_5 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x - UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 30), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject snowball_6 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x - UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 33), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject snowball_7 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x - UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 36), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject snowball_8 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x - UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 39), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject snowball_9 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x - UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 42), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject snowball_10 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x - UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 45), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);                    

                    snowball_1.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(10, 45), -1f);
                    snowball_2.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(10, 45), -1f);
                    snowball_3.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(10, 45), -1f);
                    snowball_4.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(10, 45), -1f);
                    snowball_5.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(10, 45), -1f);
                    snowball_6.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(10, 45), -1f);
                    snowball_7.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(10, 45), -1f);
                    snowball_8.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(10, 45), -1f);
                    snowball_9.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(10, 45), -1f);
                    snowball_10.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(10, 45), -1f);

                    snowball_1.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_2.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_3.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_4.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_5.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_6.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_7.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_8.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_9.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_10.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                }
                // After 0.45 s the left shower ends and the right approach begins, with the clock
                // and the spawn latch cleared so the right shower can fire.
                if (actionTimer >= 0.45f)
                {
                    GetComponent<Animator>().SetBool("shake_2", false);
                    GetComponent<Animator>().SetBool("shake_3", true);
                    LShake = false;
                    rdyRShake = true;
                    actionTimer = 0f;
                    skakeIsTrue = false;
                }
            }

            if (rdyRShake)
            {
                // Right shower approach: runs at 70 toward RShakePoint. It stops once the point is
                // no more than 14 units to the boss's right.
                rangeToPelrinix = RShakePoint.transform.position.x - transform.position.x;
                if (rangeToPelrinix > 0)
                {
                    runSpeed = 70;
                }
                if (rangeToPelrinix < 0)
                {
                    runSpeed = -70;
                }
                if (rangeToPelrinix <= 14)
                {
                    GetComponent<Animator>().SetBool("shake_3", false);
                    GetComponent<Animator>().SetBool("shake_4", true);
                    rdyRShake = false;
                    RShake = true;
                }
            }
            if (RShake)
            {
                actionTimer += Time.deltaTime;
                // Mirror of the left shower: cam.x plus the random offset, and Random.Range(-10,
                // -45) horizontal speeds whose bounds are both negative, sending the snowballs
                // against the left volley's direction. Afterwards the boss returns to Idle and
                // cooldown.
                if (actionTimer >= 0.13f && !skakeIsTrue)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShakeTimer = 0.5f;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camShake = true;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(landing);
                    skakeIsTrue = true;
                    GameObject snowball_1 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x + UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 18), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject  snowball_2 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x + UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 21), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject  snowball_3 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x + UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 24), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject  snowball_4 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x + UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 27), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject  snowball_5 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x + UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 30), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject snowball_6 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x + UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 33), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject snowball_7 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x + UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 36), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject snowball_8 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x + UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 39), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject snowball_9 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x + UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 42), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject snowball_10 = Instantiate(snowball, new Vector2(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.x + UnityEngine.Random.Range(-25, 35), GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position.y + 45), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

                    snowball_1.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-10, -45), -1f);
                    snowball_2.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-10, -45), -1f);
                    snowball_3.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-10, -45), -1f);
                    snowball_4.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-10, -45), -1f);
                    snowball_5.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-10, -45), -1f);
                    snowball_6.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-10, -45), -1f);
                    snowball_7.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-10, -45), -1f);
                    snowball_8.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-10, -45), -1f);
                    snowball_9.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-10, -45), -1f);
                    snowball_10.GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-10, -45), -1f);

                    snowball_1.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_2.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_3.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_4.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_5.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_6.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_7.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_8.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_9.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    snowball_10.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                }
                if (actionTimer >= 0.45f)
                {
                    GetComponent<Animator>().SetBool("shake_4", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    RShake = false;
                    cooldown = true;
                    actionTimer = 0f;
                    skakeIsTrue = false;
                }
            }


            if (missiles)
            {
                // Drifts toward the hero while firing, faster the farther away it is. For example,
                // with the hero 30 units to the right, runSpeed = 15 + 30/1.5 = 35.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToPelrinix > 0)
                {
                    runSpeed = 15f + rangeToPelrinix / 1.5f;
                }
                if (rangeToPelrinix < 0)
                {
                    runSpeed = -15 + rangeToPelrinix/1.5f;
                }
                
                actionTimer += Time.deltaTime;
                // Six volleys every 0.6 s from 0.3 s to 3.3 s, alternating type 0 and type 1. Each
                // check needs the exact count, so a long frame fires at most one volley per frame
                // and the rest follow on later frames.
                if (actionTimer >= 0.3f && missilesNumber == 0)
                {
                    instMissiles(0);
                }
                if (actionTimer >= 0.9f && missilesNumber == 1)
                {
                    instMissiles(1);
                }
                if (actionTimer >= 1.5f && missilesNumber == 2)
                {
                    instMissiles(0);
                }
                if (actionTimer >= 2.1f && missilesNumber == 3)
                {
                    instMissiles(1);
                }
                if (actionTimer >= 2.7f && missilesNumber == 4)
                {
                    instMissiles(0);
                }
                if (actionTimer >= 3.3f && missilesNumber == 5)
                {
                    instMissiles(1);
                }
                // Seen in the same frame as the sixth volley, so the attack ends right after it
                // fires.
                if (missilesNumber == 6)
                {
                    missiles = false;
                    actionTimer = 0f;
                    missilesNumber = 0;
                    GetComponent<Animator>().SetBool("Idle_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    cooldown = true;
                }
            }

            //квадроспайки
            if (!attack_1 && !attack_2 && !missiles)
            {
                // Periodic spike missiles fire in every phase except the leap and missile attacks,
                // including the intro, cooldown, punches and showers. A spawn plays the hero
                // controller's magicBallSound and draws a new interval.
                spawnTimer += Time.deltaTime;
                if (spawnTimer >= spawnCycle)
                {
                    GameObject _spikesMissile = Instantiate(spikesMissile, spieksMissileSpawn.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    _spikesMissile.GetComponent<spikesMissile>().Pelrinix = GetComponent<EnemyStats>().hero;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
                    spawnTimer = 0;
                    spawnCycle = UnityEngine.Random.Range(minSpikeSpawn, maxSpikeSpawn);
                }
            }
            //квадроспайки

            if (cooldown)
            {
                // Chase speed grows with distance. For example, at 18 units to the right runSpeed
                // = 7 + 18/1.8 = 17, and at 9 to the left it is -7 - 5 = -12.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToPelrinix > 0)
                {
                    runSpeed = 7f + rangeToPelrinix / 1.8f;
                }
                if (rangeToPelrinix < 0)
                {
                    runSpeed = -7 + rangeToPelrinix / 1.8f;
                }
                cooldownTimer += Time.deltaTime;
                if (cooldownTimer >= cooldownDuration)
                {
                    // Integer Random.Range excludes its upper bound, so rand is 1 to 11. Leap,
                    // punches and the shower each have 3 chances in 11, and missiles have 2.
                    // Exactly one attack starts, and each sets its own Animator bool.
                    int rand = UnityEngine.Random.Range(1, 12);
                    if (rand == 1 || rand == 5 || rand == 9)
                    {
                        attack_1 = true;
                        GetComponent<Animator>().SetBool("Attack_1", true);
                    }
                    if (rand == 2 || rand == 6 || rand == 10)
                    {
                        punches = true;
                        // punchesDelay is cleared so the new attack begins in its chase step.
                        punchesDelay = false;
                        GetComponent<Animator>().SetBool("rdyPunch", true);
                    }
                    if (rand == 3 || rand == 7 || rand == 11)
                    {
                        rdyLShake = true;
                        GetComponent<Animator>().SetBool("shake_1", true);
                    }
                    if (rand == 4 || rand == 8)
                    {
                        missiles = true;
                        GetComponent<Animator>().SetBool("Idle_2", true);
                    }
                    cooldown = false;
                    cooldownTimer = 0f;
                    actionTimer = 0;
                    // The next cooldown length uses the bounds of the current stage.
                    cooldownDuration = UnityEngine.Random.Range(cooldownMinDuration, cooldownMaxDuration);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
            }

        }
        





    }

    void FixedUpdate()
    {
        if (!oneDead)
        {
            // Movement for the chasing phases stops inside ±1 unit of the target. This prevents
            // jitter and, during punches, keeps the boss still while a combo plays.
            if (cooldown || missiles || punches)
            {
                if (rangeToPelrinix > 1f || rangeToPelrinix < -1f)
                {
                    transform.position += transform.right * runSpeed * Time.fixedDeltaTime;
                }
            }

            // Shower approaches have no dead zone; they end only through the ±14 checks in Update.
            if (rdyLShake || rdyRShake)
            {
                transform.position += transform.right * runSpeed * Time.fixedDeltaTime;
            }
        }
        
    }

    void Dead()
    {
        // Clears every attack bool so the Dead state is the only one requested.
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_1_2", false);
        GetComponent<Animator>().SetBool("rdyPunch", false);
        GetComponent<Animator>().SetBool("Punches", false);
        GetComponent<Animator>().SetBool("shake_1", false);
        GetComponent<Animator>().SetBool("shake_2", false);
        GetComponent<Animator>().SetBool("shake_3", false);
        GetComponent<Animator>().SetBool("shake_4", false);
        GetComponent<Animator>().SetBool("Idle_2", false);
        GetComponent<Animator>().SetBool("Dead", true);
        // Opens the arena colliders, hides the bar, and swaps the music back using the same
        // off/set-clip/on sequence that startBattle uses for the boss track.
        plot.GetComponent<plotsObjects>().isTrue = true;
        colliders.GetComponent<Animator>().SetBool("Up", true);
        barObject.SetActive(false);
        coll_1.SetActive(false);
        coll_2.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = locMusic;
        musicObj.SetActive(true);

        // Grants experience and counts the boss kill. EnemiesFound rises only if the bestiary
        // entry was still closed, and the entry is opened afterwards, so that count rises at most
        // once per entry.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled++;
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // Shows the hero's dakhag kill count as read after plusKills has run for this enemy's ID.
        GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().dakhag;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // Bestiary button text uses stateText when the system language is Russian and EngStateText
        // otherwise.
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // Ends the boss battle and refills the hero's health and mana to their maximums.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().mana = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxMana;
        oneDead = true;
    }

    void BRDead()
    {
        // Boss-rush death: the same animation reset and death sound as Dead, but no rewards, music
        // change or hero refill; control passes to BossRush.startB_7.
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_1_2", false);
        GetComponent<Animator>().SetBool("rdyPunch", false);
        GetComponent<Animator>().SetBool("Punches", false);
        GetComponent<Animator>().SetBool("shake_1", false);
        GetComponent<Animator>().SetBool("shake_2", false);
        GetComponent<Animator>().SetBool("shake_3", false);
        GetComponent<Animator>().SetBool("shake_4", false);
        GetComponent<Animator>().SetBool("Idle_2", false);
        GetComponent<Animator>().SetBool("Dead", true);
        barObject.SetActive(false);
        coll_1.SetActive(false);
        coll_2.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        brObj.GetComponent<BossRush>().startB_7();

        oneDead = true;
    }

    /// <summary>
    /// Entry point for a normal fight: enables the colliders and bar, marks the hero in a boss
    /// battle, turns the Animator on and switches musicObj to bossMusic. It then sets agr and
    /// start, which begins the intro in Update.
    /// </summary>
    public void startBattle()
    {
        colliders.SetActive(true);
        barObject.SetActive(true);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = true;
        GetComponent<Animator>().enabled = true;
        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = bossMusic;
        musicObj.SetActive(true);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(startSound);

        agr = true;
        start = true;
    }
    /// <summary>
    /// Boss-rush entry: only the bar, the Animator and the start sound, then the same agr and start
    /// flags; colliders, bossBattle and music are left as they are.
    /// </summary>
    public void BRstartBattle()
    {
        
        barObject.SetActive(true);
        GetComponent<Animator>().enabled = true;

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(startSound);

        agr = true;
        start = true;
    }

    /// <summary>
    /// Fires one radial volley from the spike spawn point. Type 0 fires five missiles at 0, -45,
    /// -90, -135 and -180 degrees; type 1 fires four at the midpoints between them, -22.5 to
    /// -157.5. Alternating the two fills each other's gaps. Each call raises missilesNumber by one.
    /// </summary>
    void instMissiles(int type)
    {
        if (type == 0)
        {
            GameObject _missile_1 = Instantiate(missile, spieksMissileSpawn.position, Quaternion.Euler(0f, 0f, 0f), GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            GameObject _missile_2 = Instantiate(missile, spieksMissileSpawn.position, Quaternion.Euler(0f, 0f, -45f), GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            GameObject _missile_3 = Instantiate(missile, spieksMissileSpawn.position, Quaternion.Euler(0f, 0f, -90f), GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            GameObject _missile_4 = Instantiate(missile, spieksMissileSpawn.position, Quaternion.Euler(0f, 0f, -135f), GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            GameObject _missile_5 = Instantiate(missile, spieksMissileSpawn.position, Quaternion.Euler(0f, 0f, -180f), GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

            _missile_1.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            _missile_2.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            _missile_3.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            _missile_4.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            _missile_5.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            missilesNumber++;
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
        }

        if (type == 1)
        {
            GameObject _missile_1 = Instantiate(missile, spieksMissileSpawn.position, Quaternion.Euler(0f, 0f, -22.5f), GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            GameObject _missile_2 = Instantiate(missile, spieksMissileSpawn.position, Quaternion.Euler(0f, 0f, -67.5f), GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            GameObject _missile_3 = Instantiate(missile, spieksMissileSpawn.position, Quaternion.Euler(0f, 0f, -112.5f), GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            GameObject _missile_4 = Instantiate(missile, spieksMissileSpawn.position, Quaternion.Euler(0f, 0f, -157.5f), GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

            _missile_1.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            _missile_2.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            _missile_3.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            _missile_4.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            missilesNumber++;
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
        }
    }
}
