/*
 * Runs a boss fight as a frame-driven state machine. A dialogue starts it. After that the boss
 * alternates between a random-length cooldown and one of five timed attacks, all paced by the
 * shared actionTimer, while FixedUpdate slides the eightCenter object along its own right axis at
 * Speed. As health falls past two thirds, one half and one quarter of its starting value, stage
 * rises: more attacks unlock and a shorter cooldown range is swapped in. At zero health either
 * Dead pays out rewards and starts a timed ending cutscene with saving, or, in boss-rush mode,
 * BRDead only ends the run. Public methods let other objects start the dialogue and battle, drive
 * cutscene characters and close the cutscene; nearly every outside effect goes through
 * EnemyStats.hero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GaramonCont : MonoBehaviour
{
    /// <summary>
    /// Difficulty tier, 1 to 4. It only climbs, one step per threshold check in Update. Its value
    /// selects which attacks the cooldown branch may roll.
    /// </summary>
    private int stage = 1;

    /// <summary>
    /// While true and the boss is not dead, Update refreshes the health bar and runs cooldowns and
    /// attacks. It is set by startBattle or BRstartBattle.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Hero x minus eightCenter x, recomputed each frame while the boss turns. Positive means the
    /// hero is to the right. Exactly zero leaves both facing and turning untouched.
    /// </summary>
    public float rangeToPelrinix;
    /// <summary>
    /// Tracks whether eightCenter currently travels toward negative x. Only RotRdy and ShieldRotRdy
    /// change it, at the moment they flip eightCenter.
    /// </summary>
    public bool rotateLeft;
    /// <summary>
    /// Current travel speed of eightCenter. The turn routines lower and raise it, and StartSpeed
    /// holds the value captured in Start so a normal turn can restore it exactly.
    /// </summary>
    public float Speed;
    private float StartSpeed;
    /// <summary>
    /// The object FixedUpdate moves. Its y rotation (0 or 180) decides whether its right axis
    /// points toward +x or -x. Its Animator "Speed" float is set to a different value by each
    /// attack.
    /// </summary>
    public GameObject eightCenter;
    /// <summary>
    /// Shared state of the two turn routines: the step timer, whether a turn is pending, and the
    /// phase (0 slowing down, 1 speeding back up).
    /// </summary>
    private float rotateTimer;
    private bool rotateReady;
    private int rotateStage;


    /// <summary>
    /// One timer shared by every attack. Each attack resets it to 0 when it ends, and the cooldown
    /// resets it again just before starting an attack, so an attack always begins counting from
    /// zero.
    /// </summary>
    public float actionTimer ;
    private bool attack_1;


    public GameObject sphere_1;
    public Transform sphere_1_Spawn;
    /// <summary>
    /// The five spheres of attack_1, kept between frames so they can be launched one by one after
    /// all five have spawned.
    /// </summary>
    private GameObject s1;
    private GameObject s2;
    private GameObject s3;
    private GameObject s4;
    private GameObject s5;
    /// <summary>
    /// Set once the five spheres exist, so the spawn block at 0.4 s runs once per attack_1.
    /// </summary>
    private bool spheresInst;
    /// <summary>
    /// Counts launched spheres, 0 to 5. Each launch step checks both a time and this count, so
    /// every sphere launches exactly once even across long frames.
    /// </summary>
    private int spheres_Spawning;
    /// <summary>
    /// Helper transform used only to compute the aim rotation for each sphere before it launches.
    /// </summary>
    public Transform lookatObj;


    private bool attack_2;


    public GameObject firePilliar;
    public Transform pilliarSpawn;
    /// <summary>
    /// Set once the nine pillars exist, so each attack_2 spawns them only once.
    /// </summary>
    private bool pilliarInst;


    private float pillSoundTimer;
    /// <summary>
    /// Interval in seconds between repeats of the pillar loop sound. pillSoundTimer counts toward
    /// it.
    /// </summary>
    public float pilliarSoundCycle;


    private bool attack_3;


    public GameObject shield;
    public Transform shieldPosition;


    private bool attack_4;


    public GameObject sphere_2;
    public Transform sphere_2_Spawner;
    /// <summary>
    /// Volleys fired so far by attack_4; the attack ends at 7. sphSpawnTimer paces the volleys 0.24
    /// s apart.
    /// </summary>
    private int spheres_2_Number;
    private float sphSpawnTimer;


    public bool attack_5;
    public GameObject fireball;
    public Transform fbSpawn;
    public Transform flameSpawn;
    /// <summary>
    /// Counts fireballs in attack_5. Values 0 to 3 allow another shot, 4 starts the closing delay,
    /// and 5 ends the attack.
    /// </summary>
    private int fbNumber;


    /// <summary>
    /// Clips passed to the hero controller's play method for each attack cue and for the boss's
    /// death.
    /// </summary>
    [Header("Звуки")]
    public AudioClip shieldActive;
    public AudioClip blueSphSpawn;
    public AudioClip blueSphCast;
    public AudioClip pillDelay;
    public AudioClip pillCycle;
    public AudioClip deadSound;



    /// <summary>
    /// True between attacks. While it is set, the boss keeps turning toward the hero and
    /// eightCenter moves at full Speed. When the timer reaches cooldownDuration, the next attack is
    /// rolled.
    /// </summary>
    public bool cooldown;
    private float cooldownTimer;
    /// <summary>
    /// Length of the current pause, drawn from the min/max range each time an attack starts. A
    /// stage change only takes effect from the next draw.
    /// </summary>
    private float cooldownDuration;
    public float cooldownMinDuration;
    public float cooldownMaxDuration;


    public GameObject colliders;
    public GameObject barObject;
    public Slider HealthBar;
    public Text HealthText;
    /// <summary>
    /// Health read from EnemyStats in Start. It sets the bar's maximum, the "current/max" text, and
    /// the three stage thresholds.
    /// </summary>
    float maxHealth;


    /// <summary>
    /// Set by Dead or BRDead. It stops all fight logic and eightCenter movement and hands Update
    /// over to the ending sequence.
    /// </summary>
    private bool oneDead;
    public float expForKill;
    public GameObject Trophy;


    /// <summary>
    /// deadTime covers the slow-motion recovery after death, and aftD covers the timed cutscene
    /// that follows. Both share dTimer, which is reset when one hands over to the other.
    /// </summary>
    private bool deadTime;
    private float dTimer;
    /// <summary>
    /// Step counter for the post-death timeline. Each timed step fires only when this equals its
    /// index and then increments it, so each step happens exactly once.
    /// </summary>
    private int dtimInt;
    public GameObject whiteObj;


    /// <summary>
    /// dialogueOn delays the hero's first line by one second after startDialogue. dialogueOff
    /// delays hiding the dialogue and starting the fight by one second after startBattle. Both
    /// count on dialogueTimer.
    /// </summary>
    private bool dialogueOn;
    private float dialogueTimer;
    public GameObject Dialogue;
    public GameObject Pelrinix_1;
    public GameObject thisDialog;
    public GameObject control;
    private bool dialogueOff;

    [Header("STAGE_2")]
    private float health_Stage_2;
    public float cd_Max_Stage_2;
    public float cd_Min_Stage_2;

    [Header("STAGE_3")]
    private float health_Stage_3;
    public float cd_Max_Stage_3;
    public float cd_Min_Stage_3;

    [Header("STAGE_4")]
    private float health_Stage_4;
    public float cd_Max_Stage_4;
    public float cd_Min_Stage_4;

    /// <summary>
    /// Object that carries the music AudioSource. Every music change deactivates it, swaps the
    /// clip, then reactivates it.
    /// </summary>
    public GameObject musicObj;
    public AudioClip bossMusic;
    public AudioClip locMusic;
    public AudioClip menuMusic;
    public AudioClip titlesMusic;


    public GameObject BlackBack;
    public Transform camPos;


    public GameObject dialogueObject;
    public GameObject dialogue_1;
    public GameObject PelrinixDi;
    public GameObject DariusDi;
    public GameObject TofureDi;
    public GameObject demon;
    public GameObject Soldier_1;
    public GameObject Soldier_2;
    public GameObject Soldier_3;
    public GameObject Soldier_4;
    public GameObject Soldier_5;
    public GameObject Soldier_6;
    public Transform soldPoint_1;
    /// <summary>
    /// soldRang and demRang hold the signed x gap to the stop points; the flags choose which
    /// cutscene walkers FixedUpdate moves.
    /// </summary>
    private float soldRang;
    private bool soldMove_1;
    private bool soldMove_2;
    private bool demMove_1;
    private bool demMove_2;
    private float demRang;
    public Transform demPoint;


    /// <summary>
    /// Set once time has returned to normal after death. It runs the camera, fade and dialogue
    /// timeline.
    /// </summary>
    private bool aftD;


    public GameObject SkipButton;
    /// <summary>
    /// Set by endDialogue. Update then fades to black and, after 4 s, shows the ending screen that
    /// fits whether boss-rush has been unlocked.
    /// </summary>
    private bool end;
    private float endTimer;

    public GameObject staffMessage;
    public GameObject staff_8;
    public GameObject save_4;
    public GameObject contEnd;
    public GameObject cont;
    public GameObject bb;

    /// <summary>
    /// Set by ld. After 7.5 s of counting, Update calls the hero controller's qMenu on every frame,
    /// because nothing here clears the flag.
    /// </summary>
    private bool load;
    private float loadTimer;

    /// <summary>
    /// Chooses BRDead instead of Dead when health reaches zero.
    /// </summary>
    public bool bossRush;
    public GameObject brObj;

    // Start is called before the first frame update
    void Start()
    {
        // Health is read once here, so EnemyStats must already hold full health when Start runs.
        maxHealth = GetComponent<EnemyStats>().Health;
        HealthBar.maxValue = maxHealth;

        StartSpeed = Speed;

        // Thresholds as fractions of max: two thirds, one half, one quarter. With maxHealth 300
        // they are 200, 150 and 75.
        health_Stage_2 = maxHealth / 1.5f;
        health_Stage_3 = maxHealth / 2f;
        health_Stage_4 = maxHealth / 4f;
    }

    // Update is called once per frame
    void Update()
    {
        // Post-death branch. It runs every frame after Dead or BRDead, independent of agr.
        if (oneDead)
        {
            if (deadTime)
            {
                // Time.deltaTime is scaled, so at timeScale 0.2 each 0.2 s of game time takes a
                // full real second. Raising the scale by 0.1 per step brings it from 0.2 back to 1
                // in about eight steps, speeding up as it goes.
                dTimer += Time.deltaTime;
                if (dTimer >= 0.2 && Time.timeScale < 1)
                {
                    Time.timeScale += 0.1f;
                    dTimer = 0;
                }
                // Once normal speed is back, the scale is clamped to exactly 1, the black
                // overlay's Hide is triggered, and the cutscene timeline starts from dTimer 0.
                if (Time.timeScale >= 1)
                {
                    Time.timeScale = 1;

                    deadTime = false;
                    dTimer = 0;
                    BlackBack.GetComponent<Animator>().SetBool("Hide", true);
                    BlackBack.GetComponent<Animator>().SetBool("UnHide", false);
                    aftD = true;
                }
            }
            if (aftD)
            {
                dTimer += Time.deltaTime;
                // Timeline measured from the end of slow motion: at 1.7 s the camera stops
                // following and jumps to camPos; at 2.7 s the overlay unhides and menu music
                // starts; at 4.7 s the dialogue object appears; at 5.5 s the first line shows.
                if (dTimer >= 1.7 && dtimInt == 0)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camFollowX = false;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camFollowY = false;

                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camFollowObject.transform.position = camPos.position;

                    // The camera is moved onto the follow object at once, so the cut is instant
                    // instead of a glide.
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.position = GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().camFollowObject.transform.position;
                    dtimInt++;
                }
                if (dTimer >= 2.7 && dtimInt == 1)
                {
                    BlackBack.GetComponent<Animator>().SetBool("Hide", false);
                    BlackBack.GetComponent<Animator>().SetBool("UnHide", true);

                    musicObj.GetComponent<AudioSource>().clip = menuMusic;
                    musicObj.SetActive(true);

                    dtimInt++;
                }
                if (dTimer >= 4.7 && dtimInt == 2)
                {
                    dialogueObject.SetActive(true);
                    dtimInt++;
                }
                // The !end check keeps the first line from opening if endDialogue already ran, for
                // example through a skip before 5.5 s.
                if (dTimer >= 5.5 && dtimInt == 3 && !end)
                {
                    dialogue_1.SetActive(true); 
                    dtimInt++;
                }
            }
            if (soldMove_1)
            {
                // Only Soldier_1's position is tested, and all six stop together. The test passes
                // once Soldier_1's x falls below soldPoint_1's x.
                soldRang = soldPoint_1.position.x - Soldier_1.transform.position.x;
                if (soldRang > 0)
                {
                    soldMove_1 = false;
                    Soldier_1.GetComponent<Animator>().SetBool("Walk", false);
                    Soldier_2.GetComponent<Animator>().SetBool("Walk", false);
                    Soldier_3.GetComponent<Animator>().SetBool("Walk", false);
                    Soldier_4.GetComponent<Animator>().SetBool("Walk", false);
                    Soldier_5.GetComponent<Animator>().SetBool("Walk", false);
                    Soldier_6.GetComponent<Animator>().SetBool("Walk", false);
                }
            }
            if(demMove_1)
            {
                // The demon stops when its x falls below demPoint's x. This test applies only to
                // the forward walk.
                demRang = demPoint.position.x - demon.transform.position.x;
                if (demRang > 0)
                {
                    demMove_1 = false;
                    demon.GetComponent<Animator>().SetBool("Walk", false);
                }
            }
            if (end)
            {
                // 0.5 s after endDialogue the overlay starts hiding. At 4 s the ending screen is
                // chosen.
                endTimer += Time.deltaTime;
                if (endTimer >= 0.5)
                {
                    BlackBack.GetComponent<Animator>().SetBool("Hide", true);
                    BlackBack.GetComponent<Animator>().SetBool("UnHide", false);
                }
                if (endTimer >= 4)
                {
                    // The key is absent only on the first clear. That clear shows staffMessage;
                    // later clears save through save_4 and switch to the contEnd screen. The key
                    // is written just after, so every later clear takes the else branch.
                    if (!PlayerPrefs.HasKey("BossRush"))
                    {
                        staffMessage.SetActive(true);
                    }
                    else
                    {
                        save_4.GetComponent<SavePoint>().save();
                        contEnd.SetActive(true);
                        cont.SetActive(false);
                        bb.SetActive(true);
                        BlackBack.SetActive(false);
                    }
                    PlayerPrefs.SetInt("BossRush", 1);
                    musicObj.SetActive(false);
                    musicObj.GetComponent<AudioSource>().clip = titlesMusic;
                    musicObj.SetActive(true);
                    // Clearing end makes this 4-second block run once. The titles music set just
                    // above keeps playing.
                    end = false;
                }
            }
            if (load)
            {
                loadTimer += Time.deltaTime;
                if (loadTimer >= 7.5) GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().qMenu();
            }
        }
        // Fight loop. It needs agr and stops for good once oneDead is set.
        if(agr && !oneDead)
        {
            // The bar and text mirror EnemyStats.Health. Health is rounded to whole numbers in the
            // text only.
            HealthBar.value = GetComponent<EnemyStats>().Health;
            HealthText.text = Mathf.RoundToInt(GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealth);

            // Outside boss-rush, the death path runs only if the hero is not dead in the same
            // frame, so a mutual kill does not trigger rewards.
            if (GetComponent<EnemyStats>().Health <= 0 && !bossRush && !GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().Dead) Dead();

            if (GetComponent<EnemyStats>().Health <= 0 && bossRush) BRDead();

            // These checks run in sequence within one frame, so a single large hit can pass
            // several thresholds at once. With max 300, dropping straight to 60 moves stage from 1
            // to 4 in one frame and leaves stage 4's cooldown range in place.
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
            if (GetComponent<EnemyStats>().Health <= health_Stage_4 && stage == 3)
            {
                cooldownMinDuration = cd_Min_Stage_4;
                cooldownMaxDuration = cd_Max_Stage_4;
                stage++;
            }

            // attack_1: at 0.4 s five spheres spawn and stay inert. From 1.0 s they launch one at
            // a time, every 0.4 s, aimed at the hero's position at that moment. The attack ends at
            // 3 s.
            if (attack_1)
            {
                // The boss starts turning and moving only after the first launch. Before that it
                // holds still while the spheres form.
                if(spheres_Spawning > 0)
                {
                    // RotRdy reads rangeToPelrinix from the previous frame, because the value is
                    // recomputed just below it.
                    if (rotateReady)
                    {
                        RotRdy();
                    }
                    rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - eightCenter.transform.position.x;
                    // A turn is queued only when the hero is on the side opposite to eightCenter's
                    // travel direction. For example, travelling left (rotateLeft true) with the
                    // hero to the right queues a turn.
                    if (rangeToPelrinix > 0 && rotateLeft && !rotateReady)
                    {
                        rotateReady = true;
                    }
                    if (rangeToPelrinix < 0 && !rotateLeft && !rotateReady)
                    {
                        rotateReady = true;
                    }

                    // The boss itself flips to face the hero at once, while eightCenter's reversal
                    // goes through the gradual slow-down of RotRdy.
                    if (rangeToPelrinix > 0)
                    {
                        transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                    if (rangeToPelrinix < 0)
                    {
                        transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                    }
                }

                actionTimer += Time.deltaTime;

                if(actionTimer >= 0.4f && !spheresInst)
                {
                    // Offsets from sphere_1_Spawn: centre (0, 0), inner pair (±9, -0.75), outer
                    // pair (±19, -2). All five share the parent of the next room's destrEffect.
                    s1 = Instantiate(sphere_1, new Vector2(sphere_1_Spawn.transform.position.x, sphere_1_Spawn.transform.position.y), sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    s1.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    s2 = Instantiate(sphere_1, new Vector2(sphere_1_Spawn.transform.position.x - 9, sphere_1_Spawn.transform.position.y - 0.75f), sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    s2.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    s3 = Instantiate(sphere_1, new Vector2(sphere_1_Spawn.transform.position.x - 19, sphere_1_Spawn.transform.position.y - 2f), sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    s3.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    s4 = Instantiate(sphere_1, new Vector2(sphere_1_Spawn.transform.position.x + 9, sphere_1_Spawn.transform.position.y - 0.75f), sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    s4.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    s5 = Instantiate(sphere_1, new Vector2(sphere_1_Spawn.transform.position.x + 19, sphere_1_Spawn.transform.position.y - 2f), sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    s5.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(blueSphSpawn);

                    spheresInst = true;
                }
                
                // Launch order is s3, s2, s1, s4, s5, which in position order is leftmost to
                // rightmost. The first launch also returns the boss to its idle animation and
                // stops eightCenter's animation.
                if(actionTimer > 1f && spheres_Spawning == 0)
                {
                    // LookAt turns lookatObj's forward axis toward the hero, and that rotation is
                    // copied to the sphere. Only then are Arrow and the collider enabled, so the
                    // sphere moves and hits only after it has been aimed.
                    lookatObj.position = s3.transform.position;
                    lookatObj.LookAt(GetComponent<EnemyStats>().hero.transform);
                    s3.transform.rotation = lookatObj.rotation;

                    s3.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().enabled = true;
                    s3.GetComponent<linkToScripts>().enemyScript.GetComponent<CircleCollider2D>().enabled = true;

                    spheres_Spawning++;

                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    eightCenter.GetComponent<Animator>().SetFloat("Speed", 0);


                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(blueSphCast);
                }
                if(actionTimer > 1.4f && spheres_Spawning == 1)
                {
                    lookatObj.position = s2.transform.position;
                    lookatObj.LookAt(GetComponent<EnemyStats>().hero.transform);
                    s2.transform.rotation = lookatObj.rotation;

                    s2.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().enabled = true;
                    s2.GetComponent<linkToScripts>().enemyScript.GetComponent<CircleCollider2D>().enabled = true;

                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(blueSphCast);
                    spheres_Spawning ++;
                }
                if(actionTimer > 1.8 && spheres_Spawning == 2)
                {
                    lookatObj.position = s1.transform.position;
                    lookatObj.LookAt(GetComponent<EnemyStats>().hero.transform);
                    s1.transform.rotation = lookatObj.rotation;

                    s1.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().enabled = true;
                    s1.GetComponent<linkToScripts>().enemyScript.GetComponent<CircleCollider2D>().enabled = true;

                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(blueSphCast);
                    spheres_Spawning ++;
                }
                if (actionTimer > 2.2f && spheres_Spawning == 3)
                {
                    lookatObj.position = s4.transform.position;
                    lookatObj.LookAt(GetComponent<EnemyStats>().hero.transform);
                    s4.transform.rotation = lookatObj.rotation;

                    s4.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().enabled = true;
                    s4.GetComponent<linkToScripts>().enemyScript.GetComponent<CircleCollider2D>().enabled = true;

                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(blueSphCast);
                    spheres_Spawning ++;
                }
                if (actionTimer > 2.6 && spheres_Spawning == 4)
                {
                    lookatObj.position = s5.transform.position;
                    lookatObj.LookAt(GetComponent<EnemyStats>().hero.transform);
                    s5.transform.rotation = lookatObj.rotation;

                    s5.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().enabled = true;
                    s5.GetComponent<linkToScripts>().enemyScript.GetComponent<CircleCollider2D>().enabled = true;

                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(blueSphCast);
                    spheres_Spawning ++;
                }
                
                // At 3 s attack_1 resets its counters and hands over to the cooldown. The sphere
                // references stay until the next attack_1 overwrites them.
                if (actionTimer >= 3f)
                {
                    spheres_Spawning = 0;
                    attack_1 = false;
                    spheresInst = false;

                    actionTimer = 0;
                    cooldown = true;
                }
            }
            // attack_2: at 0.5 s nine fire pillars spawn on pilliarSpawn's height. The loop sound
            // repeats from 0.75 s to 4.6 s, the boss goes idle and can move from 1 s, and the
            // attack ends at 5 s.
            if (attack_2)
            {
                actionTimer += Time.deltaTime;

                if(actionTimer >= 0.5f && !pilliarInst)
                {
                    // Pillars sit at the boss's x plus 0, ±18, ±36, ±54 and ±72, a row 18 units
                    // apart centred on the boss.
                    GameObject Pleft1 = Instantiate(firePilliar, new Vector2(transform.position.x, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    Pleft1.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    GameObject Pleft2 = Instantiate(firePilliar, new Vector2(transform.position.x + 18, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    Pleft2.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    GameObject Pleft3 = Instantiate(firePilliar, new Vector2(transform.position.x - 18, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    Pleft3.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    GameObject Pleft4 = Instantiate(firePilliar, new Vector2(transform.position.x + 36, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    Pleft4.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    GameObject Pleft5 = Instantiate(firePilliar, new Vector2(transform.position.x - 36, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    Pleft5.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    GameObject Pleft6 = Instantiate(firePilliar, new Vector2(transform.position.x + 54, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    Pleft6.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    GameObject Pleft7 = Instantiate(firePilliar, new Vector2(transform.position.x - 54, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    Pleft7.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    GameObject Pleft8 = Instantiate(firePilliar, new Vector2(transform.position.x + 72, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    Pleft8.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    GameObject Pleft9 = Instantiate(firePilliar, new Vector2(transform.position.x - 72, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    Pleft9.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    pilliarInst = true;
                }
                // pillSoundTimer only counts inside this window. It is reset when the attack ends,
                // so each attack_2 starts its loop sound cycle fresh.
                if(actionTimer >= 0.75 && actionTimer < 4.6)
                {
                    pillSoundTimer += Time.deltaTime;
                    if(pillSoundTimer >= pilliarSoundCycle)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(pillCycle);
                        pillSoundTimer = 0;
                    }
                }

                // From 1 s the boss is idle and tracks the hero, and FixedUpdate starts moving
                // eightCenter during this attack.
                if(actionTimer >= 1)
                {
                    eightCenter.GetComponent<Animator>().SetFloat("Speed", 0);
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    if (rotateReady)
                    {
                        RotRdy();
                    }
                    rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - eightCenter.transform.position.x;
                    if (rangeToPelrinix > 0 && rotateLeft && !rotateReady)
                    {
                        rotateReady = true;
                    }
                    if (rangeToPelrinix < 0 && !rotateLeft && !rotateReady)
                    {
                        rotateReady = true;
                    }

                    if (rangeToPelrinix > 0)
                    {
                        transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                    if (rangeToPelrinix < 0)
                    {
                        transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                    }
                }
                

                if(actionTimer >= 5)
                {
                    pilliarInst = false;

                    actionTimer = 0;
                    pillSoundTimer = 0;

                    attack_2 = false;
                    cooldown = true;
                }
            }
            // attack_3: the shield follows shieldPosition every frame. Its collider turns on only
            // after 0.4 s, and the attack lasts 5 s. Turns here use ShieldRotRdy, which ends at a
            // higher fixed speed.
            if (attack_3)
            {
                shield.transform.position = shieldPosition.position;

                if (rotateReady)
                {
                    ShieldRotRdy();
                }

                // This test reads actionTimer before this frame's increment, so the collider turns
                // on one frame after the 0.4 s mark is reached.
                if(actionTimer >= 0.4)
                {
                    shield.GetComponent<CircleCollider2D>().enabled = true;
                }

                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - eightCenter.transform.position.x;
                if (rangeToPelrinix > 0 && rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToPelrinix < 0 && !rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }

                if (rangeToPelrinix > 0)
                {
                    transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                }
                if (rangeToPelrinix < 0)
                {
                    transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                }

                actionTimer += Time.deltaTime;
                if(actionTimer >= 5)
                {
                    eightCenter.GetComponent<Animator>().SetFloat("Speed", 0);
                    shield.SetActive(false);
                    attack_3 = false;
                    actionTimer = 0;
                    // ShieldRotRdy leaves Speed at 40, so it is restored to StartSpeed here. The
                    // check only lowers Speed and never raises it.
                    if (Speed > StartSpeed)
                    {
                        Speed = StartSpeed;
                    }
                    cooldown = true;
                }
            }
            // attack_4, the spread volley: after a 0.25 s wind-up, every 0.24 s it fires four
            // spheres from the spawner. The attack ends after seven volleys, 28 spheres, about 1.9
            // s in.
            if (attack_4)
            {
                // The spawner is kept on sphere_1_Spawn each frame, so volleys follow the boss as
                // it moves.
                sphere_2_Spawner.position = sphere_1_Spawn.position;

                actionTimer += Time.deltaTime;

                if(actionTimer >= 0.25f)
                {
                    sphSpawnTimer += Time.deltaTime;
                    if(sphSpawnTimer >= 0.24 && spheres_2_Number < 7)
                    {
                        // All four spheres start at the same point. Each direction comes from the
                        // rotation of one of the four children held by linkToSpheres, so those
                        // children set the spread pattern.
                        GameObject leftSph = Instantiate(sphere_2, sphere_2_Spawner.position, sphere_2_Spawner.GetComponent<linkToSpheres>().sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        leftSph.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                        GameObject leftSph2 = Instantiate(sphere_2, sphere_2_Spawner.position, sphere_2_Spawner.GetComponent<linkToSpheres>().sphere_2.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        leftSph2.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                        GameObject leftSph3 = Instantiate(sphere_2, sphere_2_Spawner.position, sphere_2_Spawner.GetComponent<linkToSpheres>().sphere_3.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        leftSph3.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                        GameObject leftSph4 = Instantiate(sphere_2, sphere_2_Spawner.position, sphere_2_Spawner.GetComponent<linkToSpheres>().sphere_4.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        leftSph4.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                        sphSpawnTimer = 0;
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
                        spheres_2_Number++;
                    }
                }

                // attack_4 ends on volley count, not on time. It drives the Animator bool
                // "Attack_3" and hides the spawner again.
                if(spheres_2_Number >= 7)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    eightCenter.GetComponent<Animator>().SetFloat("Speed", 0);

                    attack_4 = false;
                    sphere_2_Spawner.gameObject.SetActive(false);
                    actionTimer = 0;
                    sphSpawnTimer = 0;
                    spheres_2_Number = 0;
                    cooldown = true;
                }
            }
            // attack_5: fireballs fire 1.2 s apart, because actionTimer is reset after each shot,
            // until four are out. FixedUpdate moves eightCenter at a quarter of Speed for the
            // whole attack.
            if (attack_5)
            {
                actionTimer += Time.deltaTime;

                // After the fourth fireball, fbNumber is 4 and actionTimer is 0. Once 0.3 s pass,
                // this raises fbNumber to 5 and the attack ends further down in the same frame.
                if(actionTimer >= 0.3 && fbNumber >= 4)
                {
                    fbNumber++;
                }
                if (actionTimer >= 1.2 && fbNumber < 4)
                {
                    GameObject fb = Instantiate(fireball, fbSpawn.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    // Each fireball is handed the hero as its target and flameSpawn as its flame
                    // point.
                    fb.GetComponent<GaramonFireball>().Pelrinix = GetComponent<EnemyStats>().hero;
                    fb.GetComponent<GaramonFireball>().flameSpawn = flameSpawn;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(blueSphCast);
                    fbNumber++;
                    actionTimer = 0;
                }

                if (rotateReady)
                {
                    RotRdy();
                }
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - eightCenter.transform.position.x;
                if (rangeToPelrinix > 0 && rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToPelrinix < 0 && !rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }

                if (rangeToPelrinix > 0)
                {
                    transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                }
                if (rangeToPelrinix < 0)
                {
                    transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                }

                if(fbNumber >= 5)
                {
                    actionTimer = 0;
                    fbNumber = 0;
                    attack_5 = false;
                    eightCenter.GetComponent<Animator>().SetFloat("Speed", 0);
                    GetComponent<Animator>().SetBool("red", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    cooldown = true;
                }
            }

            // Cooldown: the boss keeps tracking the hero, and when cooldownTimer reaches
            // cooldownDuration one attack is rolled. Because each attack sets cooldown only when
            // it finishes, at most one attack flag is active at a time.
            if (cooldown)
            {
                if (rotateReady)
                {
                    RotRdy();
                }
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - eightCenter.transform.position.x;
                if (rangeToPelrinix > 0 && rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToPelrinix < 0 && !rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }

                if(rangeToPelrinix > 0)
                {
                    transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                }
                if(rangeToPelrinix < 0)
                {
                    transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                }

                cooldownTimer += Time.deltaTime;
                if (cooldownTimer >= cooldownDuration)
                {

                    // The integer Random.Range excludes its maximum, so stage 1 rolls 1 to 3:
                    // spheres, shield or fireballs.
                    if (stage == 1)
                    {
                        int atk = Random.Range(1, 4);
                        if (atk == 1)
                        {
                            attack_1 = true;

                            GetComponent<Animator>().SetBool("Attack_1", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1);
                        }
                        if (atk == 2)
                        {
                            attack_3 = true;

                            shield.GetComponent<CircleCollider2D>().enabled = false;
                            shield.transform.position = shieldPosition.position;


                            shield.SetActive(true);
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(shieldActive);


                            eightCenter.GetComponent<Animator>().SetFloat("Speed", 1);
                        }
                        if (atk == 3)
                        {
                            attack_5 = true;
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -0.5f);
                            GetComponent<Animator>().SetBool("red", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                        }
                    }
                    // Stage 2 rolls 1 to 4 and adds the pillar attack.
                    if (stage == 2)
                    {
                        int atk = Random.Range(1, 5);
                        if (atk == 1)
                        {
                            attack_1 = true;

                            GetComponent<Animator>().SetBool("Attack_1", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1);
                        }
                        if (atk == 2)
                        {
                            attack_2 = true;

                            GetComponent<Animator>().SetBool("Attack_2", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(pillDelay);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1);
                        }
                        if (atk == 3)
                        {
                            attack_3 = true;

                            shield.GetComponent<CircleCollider2D>().enabled = false;
                            shield.transform.position = shieldPosition.position;


                            shield.SetActive(true);
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(shieldActive);


                            eightCenter.GetComponent<Animator>().SetFloat("Speed", 1);
                        }
                        if (atk == 4)
                        {
                            attack_5 = true;
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -0.5f);
                            GetComponent<Animator>().SetBool("red", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                        }
                    }
                    // Stages 3 and 4 roll 1 to 5 and add the spread volley. Stage 4 differs from
                    // stage 3 only in its cooldown range.
                    if (stage >= 3)
                    {
                        int atk = Random.Range(1, 6);
                        if (atk == 1)
                        {
                            attack_1 = true;

                            GetComponent<Animator>().SetBool("Attack_1", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1);
                        }
                        if (atk == 2)
                        {
                            attack_2 = true;

                            GetComponent<Animator>().SetBool("Attack_2", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(pillDelay);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1);
                        }
                        if (atk == 3)
                        {
                            attack_3 = true;

                            shield.GetComponent<CircleCollider2D>().enabled = false;
                            shield.transform.position = shieldPosition.position;


                            shield.SetActive(true);
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(shieldActive);


                            eightCenter.GetComponent<Animator>().SetFloat("Speed", 1);
                        }
                        if (atk == 4)
                        {
                            attack_4 = true;

                            sphere_2_Spawner.position = sphere_1_Spawn.position;
                            sphere_2_Spawner.gameObject.SetActive(true);

                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1);


                            GetComponent<Animator>().SetBool("Attack_3", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                        }
                        if (atk == 5)
                        {
                            attack_5 = true;
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -0.5f);
                            GetComponent<Animator>().SetBool("red", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                        }
                    }

                    // The float Random.Range includes both ends. The next pause is drawn now, so
                    // the stage's range at attack start sets it.
                    cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);


                    actionTimer = 0;       
                    cooldownTimer = 0;
                    cooldown = false;
                }
            }
        }
        // One second after startDialogue, the hero's first dialogue line appears.
        if (dialogueOn)
        {
            dialogueTimer += Time.deltaTime;
            if (dialogueTimer >= 1)
            {
                Pelrinix_1.SetActive(true);
                dialogueOn = false;
            }
        }
        // One second after startBattle, the dialogue closes, control returns, and the first
        // cooldown begins. Starting the timer at -1.3 adds 1.3 s before the first attack.
        if (dialogueOff)
        {
            dialogueTimer += Time.deltaTime;
            if (dialogueTimer >= 1)
            {
                Dialogue.SetActive(false);
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().ControlOn = true;
                control.SetActive(true);
                dialogueOff = false;
                cooldownTimer = -1.3f;
                cooldown = true;
            }
        }
    }
    /// <summary>
    /// Movement runs on the fixed step, scaled by Time.fixedDeltaTime. Every case moves eightCenter
    /// along its own right axis, so flipping its y rotation reverses travel.
    /// </summary>
    private void FixedUpdate()
    {
        if (!oneDead)
        {
            // eightCenter moves during cooldown and shield at full Speed, during attack_1 only
            // once the spheres start launching, during attack_2 only after 1 s, and during
            // attack_5 at a quarter of Speed. It stops in every case once the boss is dead.
            if (cooldown || attack_3)
            {
                eightCenter.transform.position += eightCenter.transform.right * Speed * Time.fixedDeltaTime;
            }
            if (attack_1)
            {
                if(spheres_Spawning > 0)
                {
                    eightCenter.transform.position += eightCenter.transform.right * Speed * Time.fixedDeltaTime;
                }
            }
            if (attack_2)
            {
                if(actionTimer >= 1)
                {
                    eightCenter.transform.position += eightCenter.transform.right * Speed * Time.fixedDeltaTime;
                }
            }
            if (attack_5)
            {
                eightCenter.transform.position += eightCenter.transform.right * (Speed / 4) * Time.fixedDeltaTime;
            }
        }

        // Cutscene walkers move at fixed speeds: soldiers and the two dialogue characters at 10
        // units/s, the demon at 17 units/s, each along its own facing.
        if (soldMove_1)
        {
            Soldier_1.transform.position += Soldier_1.transform.right * 10f * Time.fixedDeltaTime;
            Soldier_2.transform.position += Soldier_2.transform.right * 10f * Time.fixedDeltaTime;
            Soldier_3.transform.position += Soldier_3.transform.right * 10f * Time.fixedDeltaTime;
            Soldier_4.transform.position += Soldier_4.transform.right * 10f * Time.fixedDeltaTime;
            Soldier_5.transform.position += Soldier_5.transform.right * 10f * Time.fixedDeltaTime;
            Soldier_6.transform.position += Soldier_6.transform.right * 10f * Time.fixedDeltaTime;
        }
        if (soldMove_2)
        {
            Soldier_1.transform.position += Soldier_1.transform.right * 10f * Time.fixedDeltaTime;
            Soldier_2.transform.position += Soldier_2.transform.right * 10f * Time.fixedDeltaTime;
            Soldier_3.transform.position += Soldier_3.transform.right * 10f * Time.fixedDeltaTime;
            Soldier_4.transform.position += Soldier_4.transform.right * 10f * Time.fixedDeltaTime;
            Soldier_5.transform.position += Soldier_5.transform.right * 10f * Time.fixedDeltaTime;
            Soldier_6.transform.position += Soldier_6.transform.right * 10f * Time.fixedDeltaTime;
            PelrinixDi.transform.position += PelrinixDi.transform.right * 10f * Time.fixedDeltaTime;
            DariusDi.transform.position += DariusDi.transform.right * 10f * Time.fixedDeltaTime;
        }

        if(demMove_1 || demMove_2)
        {
            demon.transform.position += demon.transform.right * 17f * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Normal death: it resets the boss animations, hides the bar and attack objects, grants
    /// experience and statistics, restores the hero, starts slow motion, and sets oneDead. Update's
    /// post-death branch takes over from there.
    /// </summary>
    private void Dead()
    {
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("red", false);

        barObject.SetActive(false);
        shield.SetActive(false);
        sphere_2_Spawner.gameObject.SetActive(false);
        eightCenter.GetComponent<Animator>().SetFloat("Speed", -1);
        eightCenter.GetComponent<Animator>().SetBool("Dead", true);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        // Bestiary-linked statistics (EnemiesFound, BossesKilled) are counted only while the
        // bestiary entry is still closed. The entry is opened further down, so they count at most
        // once.
        if(!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled++;
        }
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().garamon;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().Dead = false;

        musicObj.SetActive(false);
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // The bestiary button text comes from stateText on Russian systems and from EngStateText
        // on all others.
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // Hero input is cut here, and control returns through the scripted cutscene steps.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().ControlOn = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().stopAction();
        control.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = false;

        // The hero gets full health and mana and has UnDamage and UnDead set, so projectiles still
        // in flight do not affect the ending.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().mana = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxMana;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().UnDamage = true;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().UnDead = true;

        whiteObj.SetActive(true);
        deadTime = true;
        // At timeScale 0.2 the death plays in slow motion. Update raises the scale back to 1
        // through deadTime.
        Time.timeScale = 0.2f;

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        oneDead = true;
    }
    /// <summary>
    /// Boss-rush death: the same visual shutdown as Dead and the same hero flags, but no rewards,
    /// statistics, slow motion or cutscene. The run is closed through BossRush.endBR.
    /// </summary>
    private void BRDead()
    {
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("red", false);

        barObject.SetActive(false);
        shield.SetActive(false);
        sphere_2_Spawner.gameObject.SetActive(false);
        eightCenter.GetComponent<Animator>().SetFloat("Speed", -1);
        eightCenter.GetComponent<Animator>().SetBool("Dead", true);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().UnDamage = true;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().UnDead = true;
        brObj.GetComponent<BossRush>().endBR();

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        oneDead = true;
    }

    /// <summary>
    /// Starts the pre-fight dialogue. It cuts hero input, turns the hero toward the boss, shows the
    /// dialogue panel, and enables colliders. After 1 s Update shows the first line.
    /// </summary>
    public void startDialogue()
    {
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().ControlOn = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().stopAction();

        float rang;
        // The hero faces the boss: if the hero stands to the right (positive gap) it is turned to
        // y 180. At a gap of exactly zero its rotation stays as it was.
        rang = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
        if (rang > 0)
        {
            GetComponent<EnemyStats>().hero.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        if (rang < 0)
        {
            GetComponent<EnemyStats>().hero.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }

        control.SetActive(false);
        Dialogue.SetActive(true);
        dialogueOn = true;
        colliders.SetActive(true);
    }
    /// <summary>
    /// Stores the dialogue line currently shown, so startBattle can hide it.
    /// </summary>
    public void di(GameObject thisDialogue)
    {
        thisDialog = thisDialogue;
    }
    /// <summary>
    /// Ends the dialogue and arms the fight. It shows the bar, flags the boss battle on the hero,
    /// draws the first pause, swaps to boss music, and sets agr. The dialogue panel closes and the
    /// cooldown starts 1 s later through dialogueOff.
    /// </summary>
    public void startBattle()
    {
        barObject.SetActive(true);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = true;

        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
        if (thisDialog != null)
        {
            thisDialog.SetActive(false);
        }
        
        // dialogueTimer is shared with the opening delay, so it must be zeroed here or dialogueOff
        // would fire at once.
        dialogueTimer = 0;
        dialogueOff = true;
        Dialogue.GetComponent<Animator>().SetBool("Hide", true);

        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = bossMusic;
        musicObj.SetActive(true);
        agr = true;

        // The boss's own collider and eightCenter's Animator are enabled only now, so the boss
        // cannot be hit or move its pattern before the fight starts.
        GetComponent<CapsuleCollider2D>().enabled = true;
        eightCenter.GetComponent<Animator>().enabled = true;
    }
    /// <summary>
    /// Boss-rush start: there is no dialogue, music change or hero flag, and the cooldown begins at
    /// once, so the first attack comes after one drawn pause.
    /// </summary>
    public void BRstartBattle()
    {
        barObject.SetActive(true);
        agr = true;
        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
        cooldown = true;
        GetComponent<CapsuleCollider2D>().enabled = true;
        eightCenter.GetComponent<Animator>().enabled = true;
    }

    /// <summary>
    /// Smooth turn: every 0.1 s Speed drops by 2.5 until it is at most 4, then eightCenter flips
    /// toward the hero, then Speed climbs back by 2.5 per step until it reaches StartSpeed. For
    /// example, StartSpeed 14 goes 11.5, 9, 6.5, 4, flips, then 6.5 back up to 14, about 0.8 s in
    /// all.
    /// </summary>
    private void RotRdy()
    {
        rotateTimer += Time.deltaTime;

        if (rotateTimer > 0.1f && rotateStage == 0)
        {
            Speed -= 2.5f;
            rotateTimer = 0;
        }
        if(rotateTimer > 0.1f && rotateStage == 1)
        {
            Speed += 2.5f;
            rotateTimer = 0;
        }
        // The flip uses the last rangeToPelrinix. If it is exactly zero, neither branch runs and only
        // the phase advances.
        if (Speed <= 4f && rotateStage == 0)
        {
            if (rangeToPelrinix > 0)
            {
                eightCenter.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                rotateLeft = false;
            }
            if (rangeToPelrinix < 0)
            {
                eightCenter.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                rotateLeft = true;
            }

            rotateTimer = 0;
            rotateStage = 1;
        }
        // Reaching StartSpeed clamps Speed to it and clears the pending turn, so a new turn can be
        // queued next frame.
        if (Speed >= StartSpeed && rotateStage == 1)
        {
            rotateReady = false;
            Speed = StartSpeed;
            rotateTimer = 0;
            rotateStage = 0;
        }
    }
    /// <summary>
    /// Shield turn: it works like RotRdy with steps of 7, flips at 9 or below, and always ends at
    /// Speed 40 regardless of StartSpeed. For example, from 14: down to 7, flip, then 14, 21, 28,
    /// 35, 42, clamped to 40.
    /// </summary>
    private void ShieldRotRdy()
    {
        rotateTimer += Time.deltaTime;

        if (rotateTimer > 0.1f && rotateStage == 0)
        {
            Speed -= 7f;
            rotateTimer = 0;
        }
        if (rotateTimer > 0.1f && rotateStage == 1)
        {
            Speed += 7f;
            rotateTimer = 0;
        }
        if (Speed <= 9f && rotateStage == 0)
        {
            if (rangeToPelrinix > 0)
            {
                eightCenter.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                rotateLeft = false;
            }
            if (rangeToPelrinix < 0)
            {
                eightCenter.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                rotateLeft = true;
            }

            rotateTimer = 0;
            rotateStage = 1;
        }
        if (Speed >= 40 && rotateStage == 1)
        {
            rotateReady = false;
            Speed = 40;
            rotateTimer = 0;
            rotateStage = 0;
        }
    }

    /// <summary>
    /// Starts the soldiers walking and turns the two dialogue characters to rotation 0. Update
    /// stops the soldiers at soldPoint_1. The music is switched back to the boss track.
    /// </summary>
    public void SoldierMove_1()
    {
        soldMove_1 = true;
        Soldier_1.GetComponent<Animator>().SetBool("Walk", true);
        Soldier_2.GetComponent<Animator>().SetBool("Walk", true);
        Soldier_3.GetComponent<Animator>().SetBool("Walk", true);
        Soldier_4.GetComponent<Animator>().SetBool("Walk", true);
        Soldier_5.GetComponent<Animator>().SetBool("Walk", true);
        Soldier_6.GetComponent<Animator>().SetBool("Walk", true);

        PelrinixDi.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        DariusDi.transform.rotation = Quaternion.Euler(0f, 0f, 0f);

        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = bossMusic;
        musicObj.SetActive(true);
    }

    /// <summary>
    /// With a weapon equipped, TofureDi plays the Weap animation and faces y 180; without one, it
    /// faces y 0.
    /// </summary>
    public void TofurWeap(bool Equip)
    {
        if (Equip)
        {
            TofureDi.GetComponent<Animator>().SetBool("Weap", true);
            TofureDi.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        if (!Equip)
        {
            TofureDi.GetComponent<Animator>().SetBool("Weap", false);
            TofureDi.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
    }
    /// <summary>
    /// true turns DariusDi to rotation 0, false to y 180.
    /// </summary>
    public void DariusRotate(bool right)
    {
        if (right)
        {
            DariusDi.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        if (!right)
        {
            DariusDi.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
    }
    /// <summary>
    /// Forward starts the walk that Update stops at demPoint. Backward cancels it, turns the demon
    /// to rotation 0, and starts demMove_2, which this class never stops. Both directions set Walk.
    /// </summary>
    public void DemonWalk(bool forward)
    {
        if (forward)
        {
            demMove_1 = true;
        }
        if (!forward)
        {
            demMove_1 = false;
            demon.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            demMove_2 = true;
        }

        demon.GetComponent<Animator>().SetBool("Walk", true);
    }
    /// <summary>
    /// Closes the ending dialogue. With s true, the soldiers and the two dialogue characters walk
    /// off before the ending. Either way the dialogue hides, the skip button goes away, and end
    /// starts the fade.
    /// </summary>
    public void endDialogue(bool s)
    {
        if (s)
        {
            soldMove_1 = false;
            PelrinixDi.GetComponent<Animator>().enabled = true;
            DariusDi.GetComponent<Animator>().enabled = true;

            DariusDi.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Soldier_1.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Soldier_2.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Soldier_3.transform.rotation = Quaternion.Euler(0f, 0f, 0f);

            Soldier_1.GetComponent<Animator>().SetBool("Walk", true);
            Soldier_2.GetComponent<Animator>().SetBool("Walk", true);
            Soldier_3.GetComponent<Animator>().SetBool("Walk", true);
            Soldier_4.GetComponent<Animator>().SetBool("Walk", true);
            Soldier_5.GetComponent<Animator>().SetBool("Walk", true);
            Soldier_6.GetComponent<Animator>().SetBool("Walk", true);

            dialogueObject.GetComponent<Animator>().SetBool("Hide", true);
            soldMove_2 = true;
            end = true;
            SkipButton.SetActive(false);
        }

        if (!s)
        {
            dialogueObject.GetComponent<Animator>().SetBool("Hide", true);
            end = true;
            SkipButton.SetActive(false);
        }

        // On a first clear (no BossRush key yet) staff_8 is opened and its number raised.
        // EquipmentsOpen is incremented only if staff_8 was not already open. The key is written 4
        // s later by the end sequence.
        if (!PlayerPrefs.HasKey("BossRush"))
        {
            if (!staff_8.GetComponent<Enquipment>().isOpen)
            {
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsOpen++;
            }

            staff_8.GetComponent<Enquipment>().open();
            staff_8.GetComponent<Enquipment>().number++;
        }
    }
    /// <summary>
    /// Arms the delayed call to the hero controller's qMenu, 7.5 s later, in Update's post-death
    /// branch.
    /// </summary>
    public void ld()
    {
        load = true;
    }
}
