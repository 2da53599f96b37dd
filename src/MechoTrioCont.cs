/*
 * Runs a three-part boss fight: a ground robot on this object plus a jetpack unit and an aircraft,
 * each with its own EnemyStats health and health bar. After startBattle or BRstartBattle sets agr,
 * Update checks all three health values and refreshes the bars. It also drives the jetpack's kick
 * and poison bombs, the aircraft's bombs, rockets, drones and turn-around, and the robot's
 * cooldown-then-attack cycle, while FixedUpdate applies the movement those states call for. When a
 * part's health reaches zero, its death handler runs once (guarded by a OneDead flag), refills the
 * other parts' health and makes the parts still alive more aggressive according to how many
 * remain. The bossRush flag selects a parallel set of handlers that skip rewards and bestiary
 * updates and, on the final death, hand control to a BossRush object instead of showing trophies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MechoTrioCont : MonoBehaviour {

    //Robot
    private bool RobotOneDead;
    /// <summary>
    /// Rotated each frame to face the hero and moved along its right axis in FixedUpdate; its
    /// Animator carries the "Kick" bool and the "type" float set by the death handlers.
    /// </summary>
    public Transform jetpackParentObject;
    /// <summary>
    /// The jetpack is snapped to this object's position every frame, poison bombs spawn here, and
    /// its linkToScripts.enemyScript object is switched off when the jetpack dies or the fight
    /// ends.
    /// </summary>
    public Transform jetpackMoveObject;
    public GameObject jetpack;
    /// <summary>
    /// Units per second for the jetpack's horizontal travel; FixedUpdate uses 70% of it while the
    /// jetpack is poisoned, and the death handlers raise it to 15 or 32.
    /// </summary>
    public float jetpackSpeed;

    //Jetpack
    private bool JetpackOneDead;
    /// <summary>
    /// True for the 2.5 seconds of a kick; while set, the jetpack neither turns toward the hero nor
    /// moves in FixedUpdate.
    /// </summary>
    private bool kickDown;
    private float kickDownTimer;
    /// <summary>
    /// Hero x minus jetpack parent x, so a positive value means the hero is to the right;
    /// recomputed each frame only while no kick is running.
    /// </summary>
    public float JetpackRangeToPelrinix;
    public GameObject poisonBomb;
    /// <summary>
    /// Counts up toward poisonBombCycle and is reset to a random value at or below zero, which
    /// stretches the next gap by up to 0.4 seconds.
    /// </summary>
    private float poisonBombTimer;
    /// <summary>
    /// Seconds between poison bombs; lowered to 1.8 by a death handler when only one part remains
    /// and the jetpack is among the parts not yet processed.
    /// </summary>
    public float poisonBombCycle = 3f;
    /// <summary>
    /// Enables poison bombs; set by a death handler once the robot or the aircraft has died and the
    /// jetpack is still in play.
    /// </summary>
    private bool JetSt_3;
    public AudioClip kickDownDelaySound;
    /// <summary>
    /// Makes sure the impact sound of a kick is played once per kick rather than every frame after
    /// 0.57 seconds.
    /// </summary>
    private bool kickDownSone;

    //Aircraft
    public GameObject Aircraft;
    /// <summary>
    /// Current aircraft speed along its right axis; lowered and raised in steps of 5 during a
    /// turn-around and otherwise equal to startAircraftSpeed.
    /// </summary>
    public float AircraftSpeed;
    /// <summary>
    /// Decides which facing the next turn applies: true sets rotation (0,0,0), false sets
    /// (0,180,0); flipped after every turn.
    /// </summary>
    public bool AircraftLeftRotate;
    /// <summary>
    /// While true, Update runs the turn-around sequence, which clears this flag when the aircraft
    /// is back at cruise speed.
    /// </summary>
    public bool AircraftRotating;
    private float rotatingTimer;
    /// <summary>
    /// False while the turn is slowing the aircraft down, true while it speeds back up after the
    /// facing flip.
    /// </summary>
    private bool plus;
    /// <summary>
    /// Cruise speed the turn ramps back to; captured from AircraftSpeed in Start and raised to 26
    /// or 30 by the death handlers.
    /// </summary>
    private float startAircraftSpeed;
    public GameObject bomb;
    public Transform bombSpawn;
    /// <summary>
    /// Counts up to bombCycle, a random interval between bombMin and bombMax that is re-rolled
    /// after each bomb.
    /// </summary>
    private float bombTimer;
    public float bombMin;
    public float bombMax;
    /// <summary>
    /// Set in Start and after every bomb, so changes to bombMin and bombMax take effect from the
    /// next bomb on.
    /// </summary>
    private float bombCycle;
    private bool AircraftOneDead;
    public GameObject rocket;
    public Transform rocketSpawn;
    /// <summary>
    /// Reset to a random value between -0.2 and 0.2 after each rocket, so rockets come every 2.3 to
    /// 2.7 seconds.
    /// </summary>
    private float rocketTimer;
    /// <summary>
    /// Enables rockets; set by the first death while the aircraft survives. AirSt_3 below enables
    /// drones after the second death.
    /// </summary>
    private bool AirSt_2;
    public GameObject dron;
    /// <summary>
    /// Reset to between -0.7 and 0 after each drone, so drones come every 3.2 to 3.9 seconds.
    /// </summary>
    private float dronTimer;
    private bool AirSt_3;
    public AudioClip bombSpawnSound;
    public AudioClip rocketSpawnSound;

    //Attack
    public bool agr;
    /// <summary>
    /// Attack_1, Attack_2 and Attack_3 are each set by the random roll at the end of a cooldown,
    /// and finishing one sets cooldown again.
    /// </summary>
    private bool Attack_1;
    public GameObject RightWeaponCollider;
    /// <summary>
    /// Transform the right weapon collider copies its position and rotation from on every frame it
    /// is active; LeftLogot does the same for the left collider.
    /// </summary>
    public Transform RightLogot;
    public GameObject LeftWeaponCollider;
    public Transform LeftLogot;
    /// <summary>
    /// Makes the lunge of Attack_1 or Attack_3 fire once per attack; cleared when the attack
    /// finishes.
    /// </summary>
    private bool atPushOne;
    public AudioClip attack_1_Sound;
    public AudioClip attack_3_Sound;
    private bool Attack_2;
    public AudioClip attack_2_Cycle;
    private float attack_2_timer;
    private bool Attack_3;
    /// <summary>
    /// Hero x minus robot x, recomputed only during cooldown; FixedUpdate reads the last value to
    /// decide whether the robot runs.
    /// </summary>
    public float rangeToPelrinix;
    /// <summary>
    /// Set from the sign of rangeToPelrinix during cooldown and used to pick the lunge direction of
    /// Attack_1 and Attack_3.
    /// </summary>
    public bool rotateLeft;
    /// <summary>
    /// Shared timeline clock for all three attacks; zeroed when an attack is chosen and when it
    /// ends.
    /// </summary>
    public float actionTimer;
    public float runSpeed;
    /// <summary>
    /// Robot's between-attacks state: it faces the hero, runs toward them when more than 10 units
    /// away, and picks the next attack after cooldownDuration seconds within 12 units.
    /// </summary>
    public bool cooldown;
    private float cooldownTimer;
    public float cooldownDuration;
    /// <summary>
    /// While true, Update holds the robot in its DamageTaken animation and suspends the cooldown
    /// until DamageTakenDuration has passed.
    /// </summary>
    public bool DamageTaken;
    private float DamageTakenTimer;
    public float DamageTakenDuration;
    public GameObject colliders;

    //Health
    public GameObject barObjectRobot;
    public GameObject barObjectJetpack;
    public GameObject barObjectAircraft;
    public Slider HealthBarRobot;
    public Text HealthTextRobot;
    /// <summary>
    /// Health read in Start; used as the bar maximum, in the "current/max" text and as the refill
    /// value when another part dies.
    /// </summary>
    private float maxHealthRobot;
    public Slider HealthBarJetpack;
    public Text HealthTextJetpack;
    private float maxHealthJetpack;
    public Slider HealthBarAircraft;
    public Text HealthTextAircraft;
    private float maxHealthAircraft;
    /// <summary>
    /// Set once every part is dead; stops the combat block in Update and lets the trophy check at
    /// the top of Update run.
    /// </summary>
    public bool dead;

    //Bosses
    public int numberOfLivingBosses = 3;
    public AudioClip RobotDmgTaken;
    public AudioClip deadSound;
    /// <summary>
    /// Experience given to the hero for each of the three parts in normal mode.
    /// </summary>
    public float expForKill;
    public GameObject TrophyRobot;
    public GameObject TrophyJetpack;
    public GameObject TrophyAircraft;
    public GameObject plot;
    public GameObject musicObj;
    public AudioClip bossMusic;
    public AudioClip locMusic;

    //Boss Rush
    public bool bossRush;
    public GameObject brObj;


    // Use this for initialization
    void Start ()
        {

            //Robot
            maxHealthRobot = GetComponent<EnemyStats>().Health;
            // Start must run before any damage, since the health read here becomes the bar maximum
            // and the refill target.
            HealthBarRobot.maxValue = maxHealthRobot;
            
            //Jetpack
            maxHealthJetpack = jetpack.GetComponent<EnemyStats>().Health;
            HealthBarJetpack.maxValue = maxHealthJetpack;

            //Aircraft
            maxHealthAircraft = Aircraft.GetComponent<EnemyStats>().Health;
            HealthBarAircraft.maxValue = maxHealthAircraft;
            // Kept so the turn-around sequence knows which speed to ramp back up to.
            startAircraftSpeed = AircraftSpeed;
            // First bomb interval; later intervals are rolled after each bomb.
            bombCycle = Random.Range(bombMin, bombMax);
        }
	
	// Update is called once per frame
	void Update ()
        {

            // After a normal-mode finale, once all three trophy objects are inactive, the
            // "colliders" object's Animator gets "Up" set to true on each frame.
            if (dead && !bossRush && !TrophyRobot.activeSelf && !TrophyJetpack.activeSelf && !TrophyAircraft.activeSelf)
            {
                colliders.GetComponent<Animator>().SetBool("Up", true);
            }

            //Health
            if (GetComponent<EnemyStats>().Health <= 0f && !RobotOneDead && !bossRush)
            {
                // Each death handler sets its OneDead flag at its end, so this check fires only
                // once per part; bossRush picks between the normal and the BR handler.
                RobotDead();
            }

            // Same once-only death check for the jetpack in normal mode.
            if (jetpack.GetComponent<EnemyStats>().Health <= 0f && !JetpackOneDead &&!bossRush)
            {
                JetpackDead();
            }

            if (Aircraft.GetComponent<EnemyStats>().Health <= 0f && !AircraftOneDead && !bossRush)
            {
                aircraftDead();
            }

            // Boss-rush counterparts of the three death checks above, using the same OneDead
            // flags.
            if (GetComponent<EnemyStats>().Health <= 0f && !RobotOneDead && bossRush)
            {
                BRRobotDead();
            }

            if (jetpack.GetComponent<EnemyStats>().Health <= 0f && !JetpackOneDead && bossRush)
            {
                BRJetpackDead();
            }

            if (Aircraft.GetComponent<EnemyStats>().Health <= 0f && !AircraftOneDead && bossRush)
            {
                BRaircraftDead();
            }

            // Runs after the single-part checks in the same frame, so the last part's death
            // handler has already run before allDead.
            if (GetComponent<EnemyStats>().Health <= 0 && jetpack.GetComponent<EnemyStats>().Health <= 0 && Aircraft.GetComponent<EnemyStats>().Health <= 0 && !dead && !bossRush)
            {
                allDead();
            }

            if (GetComponent<EnemyStats>().Health <= 0 && jetpack.GetComponent<EnemyStats>().Health <= 0 && Aircraft.GetComponent<EnemyStats>().Health <= 0 && !dead && bossRush)
            {
                BRallDead();
            }

            // Everything below runs only while the fight is active and not yet finished.
            if (agr && !dead)
            {

                // A bar stops updating once its part has died; the death handler hides it.
                if (!RobotOneDead)
                {
                    HealthBarRobot.value = GetComponent<EnemyStats>().Health;
                    // Health is rounded for display, e.g. 37.6 of 120 shows as "38/120".
                    HealthTextRobot.text = Mathf.RoundToInt(GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealthRobot);
                }

                if (!JetpackOneDead)
                {
                    HealthBarJetpack.value = jetpack.GetComponent<EnemyStats>().Health;
                    HealthTextJetpack.text = Mathf.RoundToInt(jetpack.GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealthJetpack);
                }

                if (!AircraftOneDead)
                {
                    HealthBarAircraft.value = Aircraft.GetComponent<EnemyStats>().Health;
                    HealthTextAircraft.text = Mathf.RoundToInt(Aircraft.GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealthAircraft);
                }


                //Jetpack
                if (!JetpackOneDead)
                {

                    // The jetpack itself is placed at jetpackMoveObject each frame, while
                    // FixedUpdate moves jetpackParentObject.
                    jetpack.transform.position = jetpackMoveObject.position;

                    if (!kickDown)
                    {
                        JetpackRangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - jetpackParentObject.transform.position.x;

                        // A distance of exactly zero changes neither facing, so the jetpack keeps
                        // its previous direction.
                        if (JetpackRangeToPelrinix > 0)
                        {
                            jetpackParentObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                        }

                        if (JetpackRangeToPelrinix < 0)
                        {
                            jetpackParentObject.transform.rotation = Quaternion.Euler(0, 180, 0);
                        }

                        // Within 0.7 units horizontally a kick starts: the "Kick" animation is
                        // set, the warning sound plays and FixedUpdate stops moving the jetpack.
                        if (JetpackRangeToPelrinix > -0.7f && JetpackRangeToPelrinix < 0.7f)
                        {
                            kickDown = true;
                            jetpackParentObject.GetComponent<Animator>().SetBool("Kick", true);
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(kickDownDelaySound);
                        }
                    }


                    if (kickDown)
                    {
                        kickDownTimer += Time.deltaTime;

                        // The impact sound comes 0.57 seconds into the kick, played through the
                        // hero's PelrinixController.
                        if (kickDownTimer >= 0.57 && !kickDownSone)
                        {
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().KickDownSound);
                            kickDownSone = true;
                        }

                        // After 2.5 seconds the kick ends and the range check resumes on the next
                        // frame, so a hero still within 0.7 units triggers another kick at once.
                        if (kickDownTimer >= 2.5f)
                        {
                            jetpackParentObject.GetComponent<Animator>().SetBool("Kick", false);
                            kickDownTimer = 0;
                            kickDown = false;
                            kickDownSone = false;
                        }
                    }

                    if (JetSt_3)
                    {
                        // Poison bombs start only after the first death while the jetpack is
                        // alive.
                        poisonBombTimer += Time.deltaTime;

                        if (poisonBombTimer >= poisonBombCycle)
                        {
                            // Spawned under the parent of destrEffect from the hero's
                            // nextRoomObjects, so the bomb lives in that object's hierarchy rather
                            // than under this boss.
                            GameObject ARROW = Instantiate(poisonBomb, jetpackMoveObject.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                            ARROW.GetComponent<poiSmoke>().Pelrinix = GetComponent<EnemyStats>().hero;

                            // With a cycle of 3 and a reset of -0.3, the next bomb drops 3.3
                            // seconds later.
                            poisonBombTimer = Random.Range(-0.4f, 0f);
                        }

                    }

                }

                //Aircraft
                if (!AircraftOneDead)
                {
                    // Bombs run for the aircraft's whole life; rockets and drones are added in
                    // later phases.
                    bombTimer += Time.deltaTime;

                    if (bombTimer >= bombCycle)
                    {
                        GameObject ARROW = Instantiate(bomb, bombSpawn.position, bombSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        ARROW.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(bombSpawnSound);

                        bombTimer = 0;
                        // After the second death the range is 0.7 to 1.3, so bombs come roughly
                        // twice as often as in the middle phase.
                        bombCycle = Random.Range(bombMin, bombMax);
                    }


                    if (AirSt_2)
                    {
                        rocketTimer += Time.deltaTime;

                        if (rocketTimer >= 2.5)
                        {
                            // Aims rocketSpawn at the hero; the rocket takes its rotation from the
                            // object linked through rocketSpawn's linkToScripts.enemyScript.
                            rocketSpawn.LookAt(GetComponent<EnemyStats>().hero.transform);
                            GameObject ROCKET = Instantiate(rocket, rocketSpawn.position, rocketSpawn.GetComponent<linkToScripts>().enemyScript.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(rocketSpawnSound);

                            ROCKET.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                            rocketTimer = Random.Range(-0.2f, 0.2f);
                        }
                    }

                    if (AirSt_3)
                    {
                        dronTimer += Time.deltaTime;

                        // Drones spawn at the rocket spawn point; both their Arrow and dronMove
                        // scripts get the hero as target.
                        if (dronTimer >= 3.2)
                        {

                            GameObject DRON = Instantiate(dron, rocketSpawn.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

                            DRON.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                            DRON.GetComponent<linkToScripts>().enemyScript.GetComponent<dronMove>().Pelrinix = GetComponent<EnemyStats>().hero;
                            dronTimer = Random.Range(-0.7f, 0f);
                        }
                    }

                }

                // Turn-around: the speed drops by 5 every 0.15 s until it is 3 or less, the facing
                // flips, then it rises by 5 every 0.15 s until it reaches startAircraftSpeed. From
                // 22 it goes 17, 12, 7, 2, flips, then 7, 12, 17, 22 and stops.
                if (AircraftRotating && !AircraftOneDead)
                {
                    rotatingTimer += Time.deltaTime;

                    if (!plus)
                    {
                        if (rotatingTimer >= 0.15f)
                        {
                            AircraftSpeed -= 5;
                            rotatingTimer = 0;
                        }

                        if (AircraftSpeed <= 3)
                        {
                            rotatingTimer = 0;

                            // Both facing checks read AircraftLeftRotate before it is flipped
                            // below, so exactly one of them applies.
                            if (AircraftLeftRotate)
                            {
                                Aircraft.transform.rotation = Quaternion.Euler(0, 0, 0);
                            }

                            if (!AircraftLeftRotate)
                            {
                                Aircraft.transform.rotation = Quaternion.Euler(0, 180, 0);
                            }

                            AircraftLeftRotate = !AircraftLeftRotate;
                            plus = true;
                        }
                    }

                    if (plus)
                    {
                        if (rotatingTimer >= 0.15f)
                        {
                            AircraftSpeed += 5;
                            rotatingTimer = 0;
                        }

                        // Snapping to startAircraftSpeed ends the ramp exactly at cruise speed,
                        // even if the last +5 step went past it.
                        if (AircraftSpeed >= startAircraftSpeed)
                        {
                            plus = false;
                            AircraftRotating = false;
                            rotatingTimer = 0;
                            AircraftSpeed = startAircraftSpeed;
                        }
                    }


                }

                //Attack
                if (Attack_1 && !RobotOneDead)
                {
                    // Attack_1 timeline: the animation switches in at 0.1 s, the right weapon
                    // collider is live from 0.5 to 1.06 s, the lunge fires at 0.65 s, the
                    // animation returns to Idle at 1.1 s, and the attack hands back to cooldown at
                    // 1.2 s.
                    actionTimer += Time.deltaTime;

                    if ((actionTimer >= 0.1f) && (actionTimer < 0.2))
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Attack_1", true);
                    }

                    // The collider follows RightLogot every frame of the window so the hit area
                    // tracks the animated weapon.
                    if ((actionTimer >= 0.5f) && (actionTimer < 1.06f))
                    {
                        RightWeaponCollider.SetActive(true);
                        RightWeaponCollider.transform.position = RightLogot.position;
                        RightWeaponCollider.transform.rotation = RightLogot.rotation;
                    }

                    if (actionTimer >= 0.65f && !atPushOne)
                    {
                        // The lunge direction comes from rotateLeft, set from the hero's side
                        // during the preceding cooldown.
                        if (!rotateLeft)
                            GetComponent<Rigidbody2D>().velocity = new Vector2(42f, 0f);

                        if (rotateLeft)
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-42f, 0f);

                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attack_1_Sound);

                        atPushOne = true;
                    }

                    if (actionTimer >= 1.1)
                    {
                        GetComponent<Animator>().SetBool("Attack_1", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        RightWeaponCollider.SetActive(false);
                    }

                    if (actionTimer >= 1.2f)
                    {
                        actionTimer = 0f;
                        atPushOne = false;
                        Attack_1 = false;
                        cooldown = true;
                    }
                }

                // Attack_2 keeps both weapon colliders live for its whole length. Within this
                // class it ends when the robot enters a "Respawn"-tagged trigger or when the robot
                // dies.
                if (Attack_2)
                {

                    RightWeaponCollider.SetActive(true);
                    RightWeaponCollider.transform.position = RightLogot.position;
                    RightWeaponCollider.transform.rotation = RightLogot.rotation;
                    LeftWeaponCollider.SetActive(true);
                    LeftWeaponCollider.transform.position = LeftLogot.position;
                    LeftWeaponCollider.transform.rotation = LeftLogot.rotation;

                    // The spin sound repeats every 0.15 seconds while the attack lasts.
                    attack_2_timer += Time.deltaTime;
                    if (attack_2_timer >= 0.15)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attack_2_Cycle);
                        attack_2_timer = 0;
                    }

                    actionTimer += Time.deltaTime;

                    // After one second the walk animation starts, and FixedUpdate moves the robot
                    // at 40 units per second along its facing.
                    if (actionTimer >= 1f)
                    {
                        GetComponent<Animator>().SetBool("Attack_2_Idle", false);
                        GetComponent<Animator>().SetBool("Attack_2_Walk", true);
                    }
                }

                if (Attack_3 && !RobotOneDead)
                {
                    // Attack_3 mirrors Attack_1 with the left weapon: collider live from 0.6 to
                    // 1.16 s, a stronger ±60 lunge at 0.65 s, Idle again at 1.2 s and back to
                    // cooldown at 1.3 s.
                    actionTimer += Time.deltaTime;

                    if ((actionTimer >= 0.1f) && (actionTimer < 0.2))
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Attack_3", true);
                    }

                    if ((actionTimer >= 0.6f) && (actionTimer < 1.16f))
                    {
                        LeftWeaponCollider.SetActive(true);
                        LeftWeaponCollider.transform.position = LeftLogot.position;
                        LeftWeaponCollider.transform.rotation = LeftLogot.rotation;
                    }

                    if (actionTimer >= 0.65f && !atPushOne)
                    {
                        if (!rotateLeft)
                            GetComponent<Rigidbody2D>().velocity = new Vector2(60f, 0f);

                        if (rotateLeft)
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-60f, 0f);

                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attack_3_Sound);

                        atPushOne = true;
                    }

                    if (actionTimer >= 1.2f)
                    {
                        GetComponent<Animator>().SetBool("Attack_3", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        LeftWeaponCollider.SetActive(false);
                    }

                    if (actionTimer >= 1.3f)
                    {
                        actionTimer = 0f;
                        atPushOne = false;
                        Attack_3 = false;
                        cooldown = true;
                    }
                }

                if (cooldown && !RobotOneDead)
                {

                    // Recomputed every cooldown frame; FixedUpdate reads this value to decide
                    // whether to run.
                    rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

                    if (rangeToPelrinix > 0)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        rotateLeft = false;
                    }

                    if (rangeToPelrinix < 0)
                    {
                        transform.rotation = Quaternion.Euler(0, 180, 0);
                        rotateLeft = true;
                    }

                    if (rangeToPelrinix > -10 || rangeToPelrinix < 10)
                    {
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                    }

                    // Checked after the idle branch, so beyond 10 units on either side "Run" ends
                    // up set, matching the range in which FixedUpdate moves the robot.
                    if (rangeToPelrinix < -10 || rangeToPelrinix > 10)
                    {
                        GetComponent<Animator>().SetBool("Run", true);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }

                    // Clears any attack animation left over from the attack that just ended.
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Attack_2_Idle", false);
                    GetComponent<Animator>().SetBool("Attack_2_Walk", false);
                    GetComponent<Animator>().SetBool("Attack_3", false);

                    // The cooldown timer only advances while the hero is within 12 units, so a
                    // hero who stays away delays the next attack indefinitely.
                    if (rangeToPelrinix > -12 && rangeToPelrinix < 12)
                    {
                        cooldownTimer += Time.deltaTime;

                        if (cooldownTimer >= cooldownDuration)
                        {
                            // The integer Random.Range excludes its upper bound, giving 1, 2 or 3
                            // with equal chance.
                            int attackType = Random.Range(1, 4);

                            if (attackType == 1)
                            {
                                Attack_1 = true;

                                GetComponent<Animator>().SetBool("Idle", true);
                                GetComponent<Animator>().SetBool("Run", false);
                            }

                            if (attackType == 2)
                            {
                                Attack_2 = true;

                                GetComponent<Animator>().SetBool("Idle", false);
                                GetComponent<Animator>().SetBool("Run", false);
                                GetComponent<Animator>().SetBool("Attack_2_Idle", true);

                            }

                            if (attackType == 3)
                            {
                                Attack_3 = true;

                                GetComponent<Animator>().SetBool("Idle", true);
                                GetComponent<Animator>().SetBool("Run", false);


                            }

                            // Zeroing actionTimer here gives the chosen attack a fresh timeline.
                            actionTimer = 0;
                            cooldownTimer = 0;
                            cooldown = false;
                        }
                    }
                }

                // Damage overrides every other animation and pauses the cooldown; attack flags are
                // left as they are.
                if (DamageTaken)
                {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Attack_2_Idle", false);
                    GetComponent<Animator>().SetBool("Attack_2_Walk", false);
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("DamageTaken", true);

                    cooldown = false;
                    DamageTakenTimer += Time.deltaTime;

                    if (DamageTakenTimer >= DamageTakenDuration)
                    {
                        DamageTakenTimer = 0;
                        cooldownTimer = 0;
                        // Primes the cooldown so the next attack roll comes 0.2 seconds after
                        // recovery, once the hero is within 12 units; e.g. with a duration of 0.7
                        // the timer restarts at 0.5.
                        cooldownTimer = cooldownDuration - 0.2f;
                        cooldown = true;
                        DamageTaken = false;
                        GetComponent<Animator>().SetBool("DamageTaken", false);
                    }
                }
            }

        }

        private void FixedUpdate()
        {
        
        // The robot runs toward the hero only during cooldown and only when more than 10 units
        // away.
        if (cooldown && !RobotOneDead)
        {
            if (rangeToPelrinix < -10 || rangeToPelrinix > 10)
            {

                if (!GetComponent<EnemyStats>().poisoned)
                {
                    transform.position += transform.right * runSpeed * Time.fixedDeltaTime;
                }

                if (GetComponent<EnemyStats>().poisoned)
                {
                    // Poison cuts speed to 70%, e.g. a runSpeed of 25 becomes 17.5 units per
                    // second.
                    transform.position += transform.right * ((runSpeed / 100) * 70) * Time.fixedDeltaTime;
                }
            }
        }

            if (agr)
            {
                // The charging phase of Attack_2, starting one second in.
                if (!RobotOneDead && Attack_2 && actionTimer >= 1f)
                {
                    transform.position += transform.right * (40f) * Time.fixedDeltaTime;
                }


                // The aircraft moves continuously along its facing at AircraftSpeed, which the
                // turn-around sequence varies.
                if (!AircraftOneDead)
                {
                    if (!Aircraft.GetComponent<EnemyStats>().poisoned)
                    {
                        Aircraft.transform.position += Aircraft.transform.right * AircraftSpeed * Time.fixedDeltaTime;
                    }

                    if (Aircraft.GetComponent<EnemyStats>().poisoned)
                    {
                        Aircraft.transform.position += Aircraft.transform.right * ((AircraftSpeed / 100) * 70) * Time.fixedDeltaTime;
                    }
                }

                // The jetpack stands still during a kick and otherwise keeps moving along its
                // facing.
                if (!kickDown && !JetpackOneDead)
                {
                    if (!jetpack.GetComponent<EnemyStats>().poisoned)
                    {
                        jetpackParentObject.transform.position += jetpackParentObject.transform.right * jetpackSpeed * Time.fixedDeltaTime;
                    }

                    if (jetpack.GetComponent<EnemyStats>().poisoned)
                    {
                        jetpackParentObject.transform.position += jetpackParentObject.transform.right * ((jetpackSpeed / 100) * 70) * Time.fixedDeltaTime;
                    }
                }
            }
        }

        /// <summary>
        /// Normal-mode start: shows the three health bars and the colliders object, marks the hero
        /// as in a boss battle, switches the music to bossMusic, enables the three parts' colliders
        /// and starts the robot in cooldown.
        /// </summary>
        public void startBattle()
        {
            colliders.SetActive(true);
            barObjectRobot.SetActive(true);
            barObjectJetpack.SetActive(true);
            barObjectAircraft.SetActive(true);
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = true;
            agr = true;

            // The music object is switched off around the clip change and then switched back on.
            musicObj.SetActive(false);
            musicObj.GetComponent<AudioSource>().clip = bossMusic;
            musicObj.SetActive(true);

            GetComponent<CapsuleCollider2D>().enabled = true;
            jetpack.GetComponent<PolygonCollider2D>().enabled = true;
            Aircraft.GetComponent<PolygonCollider2D>().enabled = true;
            cooldown = true;
        }

    /// <summary>
    /// Boss-rush start: the same bars, colliders and cooldown as startBattle, but without the
    /// colliders object, the hero's bossBattle flag or a music change.
    /// </summary>
    public void BRstartBattle()
    {
        barObjectRobot.SetActive(true);
        barObjectJetpack.SetActive(true);
        barObjectAircraft.SetActive(true);
        agr = true;

        GetComponent<CapsuleCollider2D>().enabled = true;
        jetpack.GetComponent<PolygonCollider2D>().enabled = true;
        Aircraft.GetComponent<PolygonCollider2D>().enabled = true;
        cooldown = true;
    }

    /// <summary>
    /// Robot death in normal mode: ends any attack, refills the other parts, hides the bar, gives
    /// rewards and bestiary progress, then boosts the parts still alive according to how many
    /// remain.
    /// </summary>
    void RobotDead()
        {
            cooldown = false;
            Attack_1 = false;
            Attack_2 = false;
            Attack_3 = false;

            // Killing one part restores any other living part to full health, so damage spread
            // across parts is lost.
            if (jetpack.GetComponent<EnemyStats>().Health > 0)
            {
                jetpack.GetComponent<EnemyStats>().Health = maxHealthJetpack;
            }

            if (Aircraft.GetComponent<EnemyStats>().Health > 0)
            {
                Aircraft.GetComponent<EnemyStats>().Health = maxHealthAircraft;
            }

            barObjectRobot.SetActive(false);

            RightWeaponCollider.SetActive(false);
            LeftWeaponCollider.SetActive(false);

            GetComponent<Animator>().SetBool("Dead", true);

            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled += 1;

            // The found counter only goes up the first time, while the bestiary entry is still
            // closed; it is opened further down.
            if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
            {
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
            }

            GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);

            // Shows the robot kill count after plusKills has added this kill.
            GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().Robot;
            GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;	

			// A Russian system language uses stateText for the bestiary button; any other language
			// uses EngStateText.
			if (Application.systemLanguage == SystemLanguage.Russian)
			{
				GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
			}

			if (Application.systemLanguage != SystemLanguage.Russian)
			{
				GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
			}

		GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

            numberOfLivingBosses -= 1;

            // First death: the aircraft bombs every 1.5 to 2.5 s, cruises at 26 and gains rockets;
            // the jetpack switches to animation type 3, moves at 15 and starts poison bombs.
            if (numberOfLivingBosses == 2)
            {

                if (Aircraft.GetComponent<EnemyStats>().Health >= 0)
                {
                    bombMin = 1.5f;
                    bombMax = 2.5f;
                    startAircraftSpeed = 26f;
                    AirSt_2 = true;
                }

                if (jetpack.GetComponent<EnemyStats>().Health >= 0)
                {
                    jetpackParentObject.GetComponent<Animator>().SetFloat("type", 3);
                    jetpackSpeed = 15f;
                    JetSt_3 = true;
                }
            }

            // Second death: the aircraft bombs every 0.7 to 1.3 s, cruises at 30 and gains drones;
            // the jetpack switches to type 2, moves at 32 and drops poison bombs every 1.8 s.
            if (numberOfLivingBosses == 1)
            {
                if (Aircraft.GetComponent<EnemyStats>().Health >= 0)
                {
                    bombMin = 0.7f;
                    bombMax = 1.3f;
                    startAircraftSpeed = 30f;
                    AirSt_3 = true;
                }

                if (jetpack.GetComponent<EnemyStats>().Health >= 0)
                {
                    jetpackParentObject.GetComponent<Animator>().SetFloat("type", 2);
                    poisonBombCycle = 1.8f;
                    jetpackSpeed = 32f;
                JetSt_3 = true;
                }
            }

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        // Set last so Update will not call this handler again.
        RobotOneDead = true;
    }

        /// <summary>
        /// Jetpack death in normal mode: switches off the linked object under jetpackMoveObject,
        /// refills the other parts, gives rewards and bestiary progress, and boosts the robot and
        /// aircraft.
        /// </summary>
        void JetpackDead()
        {
            barObjectJetpack.SetActive(false);

            jetpackMoveObject.GetComponent<linkToScripts>().enemyScript.SetActive(false);

            if (GetComponent<EnemyStats>().Health > 0)
            {
                GetComponent<EnemyStats>().Health = maxHealthRobot;
            }

            if (Aircraft.GetComponent<EnemyStats>().Health > 0)
            {
                Aircraft.GetComponent<EnemyStats>().Health = maxHealthAircraft;
            }

            jetpack.GetComponent<Animator>().SetBool("Dead", true);

            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled += 1;

            if (!jetpack.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
            {
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
            }

            GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(jetpack.GetComponent<EnemyStats>().enemyID);

            jetpack.GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().Jetpack;
            jetpack.GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
            jetpack.GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;

			if (Application.systemLanguage == SystemLanguage.Russian)
			{
				jetpack.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = jetpack.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
			}

			if (Application.systemLanguage != SystemLanguage.Russian)
			{
				jetpack.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = jetpack.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
			}
			
        jetpack.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
            
            numberOfLivingBosses -= 1;

            // In the middle phase the robot runs at 25 and waits 0.7 s between attacks; in the
            // last phase it runs at 32 and waits 0.35 s.
            if (numberOfLivingBosses == 2)
            {
                if (Aircraft.GetComponent<EnemyStats>().Health >= 0)
                {
                    bombMin = 1.5f;
                    bombMax = 2.5f;
                    startAircraftSpeed = 26f;
                    AirSt_2 = true;
                }

                if (GetComponent<EnemyStats>().Health >= 0)
                {
                    runSpeed = 25f;
                    cooldownDuration = 0.7f;
                }
            }

            if (numberOfLivingBosses == 1)
            {
                if (Aircraft.GetComponent<EnemyStats>().Health >= 0)
                {
                    bombMin = 0.7f;
                    bombMax = 1.3f;
                    startAircraftSpeed = 30f;
                    AirSt_3 = true;
                }

                if (GetComponent<EnemyStats>().Health >= 0)
                {
                    runSpeed = 32f;
                    cooldownDuration = 0.35f;
                }
            }

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
            JetpackOneDead = true;
        }

        /// <summary>
        /// Aircraft death in normal mode: refills the other parts, gives rewards and bestiary
        /// progress, and boosts the robot and jetpack.
        /// </summary>
        void aircraftDead()
        {
            barObjectAircraft.SetActive(false);

            if (GetComponent<EnemyStats>().Health > 0)
            {
                GetComponent<EnemyStats>().Health = maxHealthRobot;
            }

            if (jetpack.GetComponent<EnemyStats>().Health > 0)
            {
                jetpack.GetComponent<EnemyStats>().Health = maxHealthJetpack;
            }

            Aircraft.GetComponent<Animator>().SetBool("Dead", true);

            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled += 1;

            if (!Aircraft.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
            {
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
            }

            GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(Aircraft.GetComponent<EnemyStats>().enemyID);

            Aircraft.GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().Aircraft;
            Aircraft.GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
            Aircraft.GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;

			if (Application.systemLanguage == SystemLanguage.Russian)
			{
				Aircraft.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = Aircraft.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
			}

			if (Application.systemLanguage != SystemLanguage.Russian)
			{
				Aircraft.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = Aircraft.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
			}

		Aircraft.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

            numberOfLivingBosses -= 1;

            if (numberOfLivingBosses == 2)
            {
                if (GetComponent<EnemyStats>().Health >= 0)
                {
                    runSpeed = 25f;
                    cooldownDuration = 0.7f;
                }

                if (jetpack.GetComponent<EnemyStats>().Health >= 0)
                {
                    // After the aircraft dies first, the jetpack gets animation type 1, whereas
                    // after the robot dies first it gets type 3.
                    jetpackParentObject.GetComponent<Animator>().SetFloat("type", 1);
                    jetpackSpeed = 15f;
                    JetSt_3 = true;
                }
            }

            if (numberOfLivingBosses == 1)
            {
                if (GetComponent<EnemyStats>().Health >= 0)
                {
                    runSpeed = 32f;
                    cooldownDuration = 0.35f;
                }

                if (jetpack.GetComponent<EnemyStats>().Health >= 0)
                {
                    jetpackParentObject.GetComponent<Animator>().SetFloat("type", 2);
                    poisonBombCycle = 1.8f;
                    jetpackSpeed = 32f;
                JetSt_3 = true;
            }
            }

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        AircraftOneDead = true;
        }

        /// <summary>
        /// Normal-mode finale: marks the plot object, clears the hero's boss-battle flag, shows the
        /// three trophies, counts three dropped items and switches back to location music.
        /// </summary>
        void allDead()
        {

            plot.GetComponent<plotsObjects>().isTrue = true;

            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = false;

            jetpackMoveObject.GetComponent<linkToScripts>().enemyScript.SetActive(false);

            TrophyJetpack.SetActive(true);
            TrophyAircraft.SetActive(true);
            TrophyRobot.SetActive(true);

            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped += 3;

            musicObj.SetActive(false);
            musicObj.GetComponent<AudioSource>().clip = locMusic;
            musicObj.SetActive(true);
            // Stops the combat block and enables the trophy check at the top of Update.
            dead = true;
        }

    /// <summary>
    /// Boss-rush robot death: the same combat effects and phase boosts as RobotDead, without
    /// experience, statistics, kill counts or bestiary changes.
    /// </summary>
    void BRRobotDead()
    {
        cooldown = false;
        Attack_1 = false;
        Attack_2 = false;
        Attack_3 = false;

        if (jetpack.GetComponent<EnemyStats>().Health > 0)
        {
            jetpack.GetComponent<EnemyStats>().Health = maxHealthJetpack;
        }

        if (Aircraft.GetComponent<EnemyStats>().Health > 0)
        {
            Aircraft.GetComponent<EnemyStats>().Health = maxHealthAircraft;
        }

        barObjectRobot.SetActive(false);

        RightWeaponCollider.SetActive(false);
        LeftWeaponCollider.SetActive(false);

        GetComponent<Animator>().SetBool("Dead", true);

        numberOfLivingBosses -= 1;

        if (numberOfLivingBosses == 2)
        {

            if (Aircraft.GetComponent<EnemyStats>().Health >= 0)
            {
                bombMin = 1.5f;
                bombMax = 2.5f;
                startAircraftSpeed = 26f;
                AirSt_2 = true;
            }

            if (jetpack.GetComponent<EnemyStats>().Health >= 0)
            {
                jetpackParentObject.GetComponent<Animator>().SetFloat("type", 3);
                jetpackSpeed = 15f;
                JetSt_3 = true;
            }
        }

        if (numberOfLivingBosses == 1)
        {
            if (Aircraft.GetComponent<EnemyStats>().Health >= 0)
            {
                bombMin = 0.7f;
                bombMax = 1.3f;
                startAircraftSpeed = 30f;
                AirSt_3 = true;
            }

            if (jetpack.GetComponent<EnemyStats>().Health >= 0)
            {
                jetpackParentObject.GetComponent<Animator>().SetFloat("type", 2);
                poisonBombCycle = 1.8f;
                jetpackSpeed = 32f;
                JetSt_3 = true;
            }
        }

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        RobotOneDead = true;
    }

    /// <summary>
    /// Boss-rush jetpack death: the same combat effects and phase boosts as JetpackDead, without
    /// rewards or bestiary updates.
    /// </summary>
    void BRJetpackDead()
    {
        barObjectJetpack.SetActive(false);

        jetpackMoveObject.GetComponent<linkToScripts>().enemyScript.SetActive(false);

        if (GetComponent<EnemyStats>().Health > 0)
        {
            GetComponent<EnemyStats>().Health = maxHealthRobot;
        }

        if (Aircraft.GetComponent<EnemyStats>().Health > 0)
        {
            Aircraft.GetComponent<EnemyStats>().Health = maxHealthAircraft;
        }

        jetpack.GetComponent<Animator>().SetBool("Dead", true);

        numberOfLivingBosses -= 1;

        if (numberOfLivingBosses == 2)
        {
            if (Aircraft.GetComponent<EnemyStats>().Health >= 0)
            {
                bombMin = 1.5f;
                bombMax = 2.5f;
                startAircraftSpeed = 26f;
                AirSt_2 = true;
            }

            if (GetComponent<EnemyStats>().Health >= 0)
            {
                runSpeed = 25f;
                cooldownDuration = 0.7f;
            }
        }

        if (numberOfLivingBosses == 1)
        {
            if (Aircraft.GetComponent<EnemyStats>().Health >= 0)
            {
                bombMin = 0.7f;
                bombMax = 1.3f;
                startAircraftSpeed = 30f;
                AirSt_3 = true;
            }

            if (GetComponent<EnemyStats>().Health >= 0)
            {
                runSpeed = 32f;
                cooldownDuration = 0.35f;
            }
        }

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        JetpackOneDead = true;
    }

    /// <summary>
    /// Boss-rush aircraft death: the same combat effects and phase boosts as aircraftDead, without
    /// rewards or bestiary updates.
    /// </summary>
    void BRaircraftDead()
    {
        barObjectAircraft.SetActive(false);

        if (GetComponent<EnemyStats>().Health > 0)
        {
            GetComponent<EnemyStats>().Health = maxHealthRobot;
        }

        if (jetpack.GetComponent<EnemyStats>().Health > 0)
        {
            jetpack.GetComponent<EnemyStats>().Health = maxHealthJetpack;
        }

        Aircraft.GetComponent<Animator>().SetBool("Dead", true);


        numberOfLivingBosses -= 1;

        if (numberOfLivingBosses == 2)
        {
            if (GetComponent<EnemyStats>().Health >= 0)
            {
                runSpeed = 25f;
                cooldownDuration = 0.7f;
            }

            if (jetpack.GetComponent<EnemyStats>().Health >= 0)
            {
                jetpackParentObject.GetComponent<Animator>().SetFloat("type", 1);
                jetpackSpeed = 15f;
                JetSt_3 = true;
            }
        }

        if (numberOfLivingBosses == 1)
        {
            if (GetComponent<EnemyStats>().Health >= 0)
            {
                runSpeed = 32f;
                cooldownDuration = 0.35f;
            }

            if (jetpack.GetComponent<EnemyStats>().Health >= 0)
            {
                jetpackParentObject.GetComponent<Animator>().SetFloat("type", 2);
                poisonBombCycle = 1.8f;
                jetpackSpeed = 32f;
                JetSt_3 = true;
            }
        }

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        AircraftOneDead = true;
    }

    /// <summary>
    /// Boss-rush finale: switches off the jetpack's linked object and calls startB_8 on the
    /// BossRush component of brObj.
    /// </summary>
    void BRallDead()
    {

        jetpackMoveObject.GetComponent<linkToScripts>().enemyScript.SetActive(false);

        brObj.GetComponent<BossRush>().startB_8();

        dead = true;
    }

    /// <summary>
    /// Entering a "Respawn"-tagged trigger cuts Attack_2 short: the weapons are switched off, its
    /// animations are cleared and the robot returns to cooldown.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Respawn")
        {
            if (Attack_2)
            {
                RightWeaponCollider.SetActive(false);
                LeftWeaponCollider.SetActive(false);

                GetComponent<Animator>().SetBool("Attack_2_Idle", false);
                GetComponent<Animator>().SetBool("Attack_2_Walk", false);

                actionTimer = 0;
                Attack_2 = false;
                cooldown = true;
            }
        }
    }
}
