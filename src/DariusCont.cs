/*
 * Runs a boss fight as a timer-driven state machine inside Update. Public entry points start it:
 * startDialogue, then startBattle (or BRstartBattle in boss-rush mode). Once agr is set, each
 * frame reads EnemyStats health to advance the stage and shorten cooldowns. One attack flag at a
 * time runs on a shared actionTimer, and every attack ends by setting cooldown. The cooldown faces
 * the hero, may start a decaying sideways move that FixedUpdate applies along the camera's right
 * vector, then picks the next attack at random. At zero health, Dead or BRDead runs once, guarded
 * by oneDead, and the post-fight dialogue timers take over.
 */
using UnityEngine;
using UnityEngine.UI;

public class DariusCont : MonoBehaviour
{
    /* СТАНДАРТНЫЕ ПАРАМЕТРЫ */
    private int stage = 1; // стадия сражения
    public bool agr = false; // включить сражение
    public float rangeToPelrinix; // растояние до Гуни
    public bool rotateLeft = false; // сторона заспавненного ствола льда

    /* ЛЕДЯНОЙ СТВОЛ */
    public bool iceGun = false; // запустить атаку "Ледяные стволы"
    /// <summary>
    /// Shared by the ice gun, boulder, ice rain and thorn attacks; each attack resets it to 0 when
    /// it ends, and the cooldown resets it again before the next pick.
    /// </summary>
    public float actionTimer = 0; // таймер действия атаки
    public GameObject iceGunObject; // объект ледяного ствола
    public Transform iceGunSpawn; // точка спавна ледяного ствола
    /// <summary>
    /// Also reused as the one-shot spawn guard by the boulder and thorn attacks, so those attacks
    /// spawn only once per run; each attack clears it when it ends.
    /// </summary>
    bool gunIsSpawn = false; // ледяной ствол был заспавнен
    /// <summary>
    /// Once this reaches 2, the cooldown picks only from the four other attacks, so at most two ice
    /// gun attacks happen per fight.
    /// </summary>
    public int gunsNumber = 0; // количество атак с ледяными стволами

    /* ВЫТЯГИВАНИЕ ГЛЫБ ИЗ ЗЕМЛИ */
    public bool boulder = false; // запустить атаку "Вытягивание глыб из земли"
    public GameObject destrBoulder_1; // первая глыба
    public GameObject destrBoulder_2; // вторая глыба
    public GameObject destrBoulder_3; // третья глыба
    public GameObject destrBoulder_4; // четвёртая глыба
    public GameObject destrBoulder_5; // пятая глыба
    public Transform boulderSpawn_1; // точка спавна первой глыбы
    public Transform boulderSpawn_2; // точка спавна второй глыбы
    public Transform boulderSpawn_3; // точка спавна третей глыбы
    public Transform boulderSpawn_4; // точка спавна четвёртой глыбы
    public Transform boulderSpawn_5; // точка спавна пятой глыбы
    public GameObject boulderCollider; // хитбокс для атаки "Вытягивание глыб из земли"
    public GameObject boulderSprite; // анимированная глыба
    /// <summary>
    /// Also reused as the one-shot sound guard by the ice rain, thorn and dive attacks; each attack
    /// clears it at its end.
    /// </summary>
    bool bouldSound = false; // атака "Вытягивание глыб из земли" была выполнена

    /* ЛЕДЯНОЙ ДОЖДЬ */
    public bool iceRain = false; // запустить атаку "Ледяной дождь"
    public GameObject iceRainMissile; // ледяной дождь
    /// <summary>
    /// Subtracted from actionTimer after each missile, so missiles after the first come this many
    /// seconds apart.
    /// </summary>
    public float iceRainSpawnCycle; // продолжительность цикла атаки "Ледяной дождь"
    /// <summary>
    /// Declared but never read or written here; ice rain timing runs on actionTimer.
    /// </summary>
    private float iceRainSpawnTimer  = 0; // таймер цикла атаки "Ледяной дождь"
    private int iceRainNumber = 0; // количество ледяных дождей

    /* ЛЕДЯНЫЕ ШИПЫ*/
    public bool iceThorns = false; // запустить атаку "Ледяные шипы"
    public GameObject thorn; // ледяной шип

    /*  РЫВОК В ЛЕВУЮ ЧАСТЬ ЭКРАНА И АТАКА "ЛЕДЯНОЙ БОЛТ" */
    public bool dive = false; // запустить атаку "Ледяной болт" и рывок к точке рывка
    public Transform diveStartPoint; // точка рывка 
    public Transform rightLimit; // правый предел перемещения в бою
    public float rangeToStartPoint; // растояние до точки рывка
    public float rangeToRightLimit; // растояние до правого предела пермещения в бою
    /// <summary>
    /// True while the dive is still flying toward diveStartPoint; false during the dash phase.
    /// </summary>
    bool moveToPoint; // перемещение к точке рывка
    float diveTimer = 0; // таймер атаки

    /* ПЕРЕМЕЩЕНИЕ В БОЮ */
    public bool rightMove = false; // перемещение вправо
    public bool leftMove = false; // перемещение влево
    public float speed; // скорость перемещения  в бою
    /// <summary>
    /// Bounds for the random float speed drawn when a cooldown move starts.
    /// </summary>
    public float minSpeed; // минимальная скорость перемещения
    public float maxSpeed;  // максимальная скорость перемещения
    /// <summary>
    /// Counts up to 0.5 s; each time it is reached, speed drops by 5.
    /// </summary>
    private float timerSpeed = 0; // таймер уменьшения скорости перемещения в бою
    /// <summary>
    /// True while a cooldown move runs, so a new direction and speed are not drawn every frame of
    /// the cooldown.
    /// </summary>
    private bool inMove = false; // проходит атака
    /// <summary>
    /// False until the first attack has been chosen, so the opening cooldown set by startBattle has
    /// no sideways move.
    /// </summary>
    private bool startNoMove = false; // стартовый кулдаун

    /* КУЛДАУНЫ И ТАЙМЕРЫ */
    public bool cooldown; // кулдаун
    /// <summary>
    /// Time spent in the current cooldown; it starts at -1.3 in startBattle, which makes the first
    /// cooldown 1.3 s longer.
    /// </summary>
    private float cooldownTimer = 0;
    /// <summary>
    /// Drawn from the current min and max bounds each time an attack is picked, and in the start
    /// methods.
    /// </summary>
    private float cooldownDuration;
    public float cooldownMinDuration; // минимальная продолжительность кулдауна
    public float cooldownMaxDuration; // максимальная продолжительность кулдауна

    /* колидеры и полоса здоровья */
    public GameObject colliders;
    public GameObject barObject; /* полоса здоровья */
    public Slider HealthBar;
    public Text HealthText;
    /// <summary>
    /// Read from EnemyStats once in Start; the health bar and the stage thresholds are based on it.
    /// </summary>
    private float maxHealth;

    /* после смерти */
    private bool oneDead = false; // сработала ли однократная смерть 
    public float expForKill; // опыт за убийство
    public GameObject plot; // плот
    public GameObject Trophy; // трофей

    /* диалоги */ // Дарий
    private bool dialogueOn = false; // если диалог включить
    private float dialogueTimer = 0; // время для диалога
    public GameObject Dialogue; // диалоговое окно Дария
    public GameObject Pelrinix_1; // первый диалог Гуни
    public GameObject thisDialog; // какой диалог с Дарием на данный момент
    public GameObject control;
    private bool dialogueOff = false; // если диалог выключить

    // Дарий после смерти
    private bool dialogueOn_2 = false; // если диалог включить
    private float dialogueTimer_2 = 0; // время для диалога
    public GameObject Dialogue_2; // диалоговое окно после победы
    public GameObject _2_Pelrinix_1; // первый диалог Гуни
    private bool dialogueOff_2 = false; // если диалог выключить

    /* ЗВУКИ */
    [Header("ЗВУКИ")]
    public AudioClip boulderInst;
    public AudioClip iceGunInst;
    public AudioClip deadSound;

    /* STAGE 2 */
    [Header("STAGE_2")]
    private float health_Stage_2; // здоровье до которого будут иметь место быть стадии
    public float cd_Max_Stage_2;
    public float cd_Min_Stage_2;
    /* STAGE 3 */
    [Header("STAGE_3")]
    private float health_Stage_3;
    public float cd_Max_Stage_3;
    public float cd_Min_Stage_3;
    /* STAGE 4 */
    [Header("STAGE_4")]
    private float health_Stage_4;
    public float cd_Max_Stage_4;
    public float cd_Min_Stage_4;

    /// <summary>
    /// Set after the victory dialogue hides and the trophy appears; Update then waits for the
    /// trophy to go inactive.
    /// </summary>
    private bool afterDialog = false; // после диалога?

    /* музыка */
    public GameObject musicObj;
    public AudioClip bossMusic;
    public AudioClip locMusic;

    /* BossRush */
    public bool bossRush = false;
    public GameObject brObj;

    /// <summary>
    /// Derives the stage thresholds from starting health. For example, with maxHealth 300, stage 2
    /// begins at 200, stage 3 at 150 and stage 4 at 75.
    /// </summary>
    void Start()
    {
        maxHealth = GetComponent<EnemyStats>().Health;
        HealthBar.maxValue = maxHealth;
        health_Stage_2 = maxHealth / 1.5f;
        health_Stage_3 = maxHealth / 2;
        health_Stage_4 = maxHealth / 4;

    }

    void Update()
    {
        // After a normal victory and the closing dialogue, once the Trophy object is inactive
        // again, the colliders' "Up" animation flag is set. This runs every frame from then on,
        // and never in boss-rush mode.
        if (oneDead && afterDialog && !bossRush && !Trophy.activeSelf)
        {
            colliders.GetComponent<Animator>().SetBool("Up", true);
        }

        // The whole fight logic runs only after startBattle or BRstartBattle has set agr, and
        // stops once a death method has set oneDead.
        if (agr && !oneDead)
        {
            HealthBar.value = GetComponent<EnemyStats>().Health;
            HealthText.text = Mathf.RoundToInt(GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealth);

            // Death is checked before stage changes and attacks, and the early return skips the
            // rest of the fight block for that frame.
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

            // The three stage checks run in order within one frame, so a large hit can skip
            // stages. For example, dropping from 300 to 100 with maxHealth 300 moves stage 1 to 2
            // to 3 at once, and stage 3's cooldown bounds apply.
            if (GetComponent<EnemyStats>().Health <= health_Stage_2 && stage == 1)
            {
                // These bounds are only used at the next cooldown pick; a duration already drawn
                // is not changed.
                cooldownMinDuration = cd_Min_Stage_2;
                cooldownMaxDuration = cd_Max_Stage_2;
                stage = 2;
            }
            if (GetComponent<EnemyStats>().Health <= health_Stage_3 && stage == 2)
            {
                cooldownMinDuration = cd_Min_Stage_3;
                cooldownMaxDuration = cd_Max_Stage_3;
                stage = 3;
            }
            if (GetComponent<EnemyStats>().Health <= health_Stage_4 && stage == 3)
            {
                cooldownMinDuration = cd_Min_Stage_4;
                cooldownMaxDuration = cd_Max_Stage_4;
                stage = 4;
            }

            // Positive when the hero is to the right. The cooldown uses this sign to set facing
            // and rotateLeft.
            rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            /* ЛЕДЯНОЙ СТВОЛ */
            if (iceGun)
            {
                // Ice gun: at 0.5 s one gun is spawned, facing the side given by rotateLeft. At
                // 0.7 s the attack ends and control goes to the cooldown.
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("act_1", true);
                actionTimer += Time.deltaTime;

                if (actionTimer >= 0.5f && gunIsSpawn == false)
                {
                    // Spawned objects are parented under the parent of the destrEffect object
                    // found through the hero's nextRoomObjects, as are all the other projectiles
                    // here.
                    GameObject gun = Instantiate(iceGunObject, iceGunSpawn.position, iceGunSpawn.rotation, GetComponent<EnemyStats>().hero.
                    GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    gun.SetActive(true);
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(iceGunInst);
                    gunsNumber++;

                    if (rotateLeft) { gun.GetComponent<iceGun>().left = true; }
                    if (!rotateLeft) { gun.GetComponent<iceGun>().left = false; ; }

                    gunIsSpawn = true;
                }
                if (actionTimer >= 0.7f)
                {
                    actionTimer = 0;
                    iceGun = false;
                    cooldown = true;
                    gunIsSpawn = false;
                }
            }

            /* ВЫТЯГИВАНИЕ ГЛЫБ ИЗ ЗЕМЛИ */
            if (boulder)
            {
                // Boulder: each frame the hit collider follows the animated sprite. The collider
                // is switched on during 0.6 to 0.7 s, a sound plays at 1.52 s, five boulders
                // launch at 1.75 s, and the attack ends at 2.25 s.
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("act_2", true);
                boulderCollider.transform.position = boulderSprite.transform.position;
                actionTimer += Time.deltaTime;

                // The collider is switched on only in a frame whose timer lands inside this 0.1 s
                // window.
                if (actionTimer >= 0.6f && actionTimer < 0.7f)
                {
                    boulderCollider.SetActive(true);
                }
                if (actionTimer >= 1.52f && !bouldSound)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().swipeAxeSound);
                    bouldSound = true;
                }
                if (actionTimer >= 1.75f && gunIsSpawn == false)
                {
                    boulderCollider.SetActive(false);
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixMagic>().IceSkill_1_CastSound);
                    // The five boulders come from separate prefabs and spawn points, and each gets
                    // the hero as its target reference.
                    GameObject destrBoulderObj_1 = Instantiate(destrBoulder_1, boulderSpawn_1.position, boulderSpawn_1.rotation, GetComponent<EnemyStats>().hero.
                        GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject destrBoulderObj_2 = Instantiate(destrBoulder_2, boulderSpawn_2.position, boulderSpawn_2.rotation, GetComponent<EnemyStats>().hero.
                        GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject destrBoulderObj_3 = Instantiate(destrBoulder_3, boulderSpawn_3.position, boulderSpawn_3.rotation, GetComponent<EnemyStats>().hero.
                        GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject destrBoulderObj_4 = Instantiate(destrBoulder_4, boulderSpawn_4.position, boulderSpawn_4.rotation, GetComponent<EnemyStats>().hero.
                        GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject destrBoulderObj_5 = Instantiate(destrBoulder_5, boulderSpawn_5.position, boulderSpawn_5.rotation, GetComponent<EnemyStats>().hero.
                        GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

                    destrBoulderObj_1.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    destrBoulderObj_2.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    destrBoulderObj_3.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    destrBoulderObj_4.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    destrBoulderObj_5.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    // The velocity and spin sets mirror each other. Facing left negates the x
                    // velocity and flips the spin sign, so boulder 1 goes (-60, 15) instead of
                    // (60, 15).
                    if (rotateLeft)
                    {
                        destrBoulderObj_1.GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 15);
                        destrBoulderObj_2.GetComponent<Rigidbody2D>().velocity = new Vector2(-50, 0);
                        destrBoulderObj_3.GetComponent<Rigidbody2D>().velocity = new Vector2(-80, 20);
                        destrBoulderObj_4.GetComponent<Rigidbody2D>().velocity = new Vector2(-55, 35);
                        destrBoulderObj_5.GetComponent<Rigidbody2D>().velocity = new Vector2(-30, 50);
                        destrBoulderObj_1.GetComponent<Rigidbody2D>().angularVelocity = 500;
                        destrBoulderObj_2.GetComponent<Rigidbody2D>().angularVelocity = -500;
                        destrBoulderObj_3.GetComponent<Rigidbody2D>().angularVelocity = 500;
                        destrBoulderObj_4.GetComponent<Rigidbody2D>().angularVelocity = -500;
                        destrBoulderObj_5.GetComponent<Rigidbody2D>().angularVelocity = 500;
                    }
                    if (!rotateLeft)
                    {
                        destrBoulderObj_1.GetComponent<Rigidbody2D>().velocity = new Vector2(60, 15);
                        destrBoulderObj_2.GetComponent<Rigidbody2D>().velocity = new Vector2(50, 0);
                        destrBoulderObj_3.GetComponent<Rigidbody2D>().velocity = new Vector2(80, 20);
                        destrBoulderObj_4.GetComponent<Rigidbody2D>().velocity = new Vector2(55, 35);
                        destrBoulderObj_5.GetComponent<Rigidbody2D>().velocity = new Vector2(30, 50);
                        destrBoulderObj_1.GetComponent<Rigidbody2D>().angularVelocity = -500;
                        destrBoulderObj_2.GetComponent<Rigidbody2D>().angularVelocity = 500;
                        destrBoulderObj_3.GetComponent<Rigidbody2D>().angularVelocity = -500;
                        destrBoulderObj_4.GetComponent<Rigidbody2D>().angularVelocity = 500;
                        destrBoulderObj_5.GetComponent<Rigidbody2D>().angularVelocity = -500;
                    }

                    gunIsSpawn = true;
                }
                if (actionTimer >= 2.25f)
                {
                    actionTimer = 0;
                    boulder = false;
                    cooldown = true;
                    bouldSound = false;
                    gunIsSpawn = false;

                }
            }

            /* ЛЕДЯНОЙ ДОЖДЬ */
            if (iceRain)
            {
                // Ice rain: a sound plays at 0.6 s. From 0.85 s, a missile drops from 15 units
                // above the boss's height at the hero's current x, and the timer is pulled back by
                // the spawn cycle. The attack ends after the fifth missile.
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("act_3", true);
                actionTimer += Time.deltaTime;

                if (actionTimer >= 0.6f && !bouldSound)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().punchSound);
                    bouldSound = true;
                }
                if (actionTimer >= 0.85f)
                {
                    GameObject IceRain = Instantiate(iceRainMissile, new Vector2(GetComponent<EnemyStats>().hero.transform.position.x, transform.position.y + 15),
                        iceRainMissile.transform.rotation, GetComponent<EnemyStats>().hero.
                        GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    IceRain.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().punchSound);
                    iceRainNumber++;
                    // For example, with a cycle of 0.3, missiles fall at 0.85, 1.15, 1.45, 1.75
                    // and 2.05 s. With a cycle of 0 or less, the timer stays at or above 0.85, so
                    // one missile spawns per frame until five have fallen.
                    actionTimer -= iceRainSpawnCycle;

                    // Counting reaches exactly 5 because the counter goes up by one per spawn and
                    // is reset here.
                    if (iceRainNumber == 5)
                    {
                        actionTimer = 0;
                        iceRain = false;
                        bouldSound = false;
                        cooldown = true;
                        iceRainNumber = 0;
                    }
                }
            }

            /* ЛЕДЯНЫЕ ШИПЫ */
            if (iceThorns)
            {
                // Thorns: a sound plays at 0.25 s, and one thorn spawns at 0.3 s, 3 units in front
                // of the boss on the rotateLeft side and 18.8 units below it. The attack ends at 1
                // s.
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("act_4", true);
                actionTimer += Time.deltaTime;

                if (actionTimer >= 0.25f && !bouldSound)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().punchSound);
                    bouldSound = true;
                }
                if (actionTimer >= 0.3f && gunIsSpawn == false)
                {
                    if (rotateLeft)
                    {
                        GameObject Thorn = Instantiate(thorn, new Vector2(transform.position.x - 3, transform.position.y - 18.8f),
                            transform.rotation, GetComponent<EnemyStats>().hero.
                            GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        Thorn.GetComponent<iceThornsDarius>().Pelrinix = GetComponent<EnemyStats>().hero;
                    }
                    if (!rotateLeft)
                    {
                        GameObject Thorn = Instantiate(thorn, new Vector2(transform.position.x + 3, transform.position.y - 18.8f),
                            transform.rotation, GetComponent<EnemyStats>().hero.
                            GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        Thorn.GetComponent<iceThornsDarius>().Pelrinix = GetComponent<EnemyStats>().hero;
                    }

                    gunIsSpawn = true;
                }
                if (actionTimer >= 1)
                {
                    iceThorns = false;
                    actionTimer = 0;
                    bouldSound = false;
                    gunIsSpawn = false;
                    cooldown = true;
                }
            }

            /* РЫВОК В ЛЕВУЮ ЧАСТЬ ЭКРАНА И АТАКА "ЛЕДЯНОЙ БОЛТ" */
            if (dive)
            {
                // Dive, phase one: each frame, turn to face diveStartPoint. FixedUpdate moves the
                // boss toward it at 22 units per second.
                if (moveToPoint)
                {
                    rangeToStartPoint = diveStartPoint.position.x - transform.position.x;
                    if (rangeToStartPoint > 0) { transform.rotation = Quaternion.Euler(0, 0, 0); }
                    if (rangeToStartPoint < 0) { transform.rotation = Quaternion.Euler(0, 180, 0); }
                }
                // Arrival is anywhere within 2 units of the point. The boss then faces right for
                // the dash. rangeToStartPoint is no longer updated in this branch, so it stays in
                // this window for the rest of the dive.
                if (rangeToStartPoint > -2 && rangeToStartPoint < 2)
                {
                    moveToPoint = false;
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                // Dive, phase two: play the sound once and run act_5 for 1.9 s while FixedUpdate
                // dashes right at 43 units per second. Then moveToPoint is reset to true and the
                // cooldown follows.
                if (!moveToPoint)
                {
                    if (!bouldSound)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().KickDownSound);
                        bouldSound = true;
                    }
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("act_5", true);
                    diveTimer += Time.deltaTime;

                    if (diveTimer >= 1.9f)
                    {
                        diveTimer = 0;
                        dive = false;
                        bouldSound = false;
                        moveToPoint = true;
                        cooldown = true;
                    }
                }
            }

            /* КУЛДАУН*/
            if (cooldown)
            {
                // Facing is updated every cooldown frame. rotateLeft keeps the last side the hero
                // was on, and the next attack uses it.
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

                // Starts one move per cooldown at most. Between the dive point and the right
                // limit, the direction is a coin toss. Left of the dive point it is forced right,
                // and past the right limit it is forced left.
                if (!inMove && startNoMove)
                {
                    rangeToStartPoint = diveStartPoint.position.x - transform.position.x;
                    rangeToRightLimit = rightLimit.position.x - transform.position.x;

                    if (rangeToStartPoint < 0 && rangeToRightLimit > 0)
                    {
                        // The integer overload excludes its upper bound, so this returns 1 or 2.
                        int randomDirMove = Random.Range(1, 3);

                        if (randomDirMove == 1)
                        {
                            rightMove = true;
                        }
                        if (randomDirMove == 2)
                        {
                            leftMove = true;
                        }
                    }
                    if (rangeToStartPoint > 0)
                    {
                        rightMove = true;
                    }
                    if (rangeToRightLimit < 0)
                    {
                        leftMove = true;
                    }

                    speed = Random.Range(minSpeed, maxSpeed);
                    inMove = true;
                }

                // Clears every attack animation flag and returns to idle. Attacks only set their
                // own flag, so this is where they are turned off.
                GetComponent<Animator>().SetBool("Idle", true);
                GetComponent<Animator>().SetBool("act_1", false);
                GetComponent<Animator>().SetBool("act_2", false);
                GetComponent<Animator>().SetBool("act_3", false);
                GetComponent<Animator>().SetBool("act_4", false);
                GetComponent<Animator>().SetBool("act_5", false);
                cooldownTimer += Time.deltaTime;

                if (cooldownTimer >= cooldownDuration)
                {
                    // With fewer than two ice guns fired, all five attacks can be picked
                    // (Random.Range(1, 6) gives 1 to 5).
                    if (gunsNumber < 2) /* 1,2 ВСЕ АТАКИ МОГУТ БЫТЬ ВЫПОЛНЕНЫ*/
                    {
                        int randomAttack = Random.Range(1, 6); /* выбор случайной атаки из 5 доступных */
                        if (randomAttack == 1)
                        {
                            iceGun = true;
                        }
                        if (randomAttack == 2)
                        {
                            boulder = true;
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(boulderInst);
                        }
                        if (randomAttack == 3)
                        {
                            iceRain = true;
                        }
                        if (randomAttack == 4)
                        {
                            iceThorns = true;
                        }
                        if (randomAttack == 5)
                        {
                            // Picking the dive cancels any cooldown move in progress, so the
                            // sideways move does not mix with the dive flight in FixedUpdate.
                            dive = true;
                            moveToPoint = true;
                            rightMove = false;
                            leftMove = false;
                            timerSpeed = 0;
                            inMove = false;
                        }

                        // The next cooldown length is drawn now, using the current stage's bounds.
                        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration); /* длительность нового кулдауна */
                        actionTimer = 0;
                        cooldownTimer = 0;
                        cooldown = false;
                        // From the first pick on, each later cooldown may start a sideways move.
                        startNoMove = true;
                    }

                    // The checks run in order, and the first branch sets cooldown to false. As a
                    // result, at most one of these two branches runs in a frame. Here
                    // Random.Range(1, 5) gives 1 to 4, with the ice gun left out.
                    if (gunsNumber >= 2) /* 2 СЛЕДУЮЩИЕ АТАКИ МОГУТ БЫТЬ ВЫПОЛНЕНЫ*/
                    {
                        int randomAttack = Random.Range(1, 5); /* выбор случайной атаки из 4 доступных */
                        if (randomAttack == 1)
                        {
                            boulder = true;
                            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(boulderInst);
                        }
                        if (randomAttack == 2)
                        {
                            iceRain = true;
                        }
                        if (randomAttack == 3)
                        {
                            iceThorns = true;
                        }
                        if (randomAttack == 4)
                        {
                            dive = true;
                            moveToPoint = true;
                            rightMove = false;
                            leftMove = false;
                            timerSpeed = 0;
                            inMove = false;
                        }

                        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration); /* длительность нового кулдауна */
                        actionTimer = 0;
                        cooldownTimer = 0;
                        cooldown = false;
                        startNoMove = true;
                    }
                }
            }
        }

        /* ДИАЛОГ */
        if (dialogueOn)
        {
            // The dialogue timer is not reset when this phase starts. It is set back to 0 in
            // startBattle before the fade-out phase reuses it.
            dialogueTimer += Time.deltaTime;
            if (dialogueTimer >= 1)
            {
                // One second after startDialogue, the hero's first line is shown and this phase
                // stops.
                Pelrinix_1.SetActive(true);
                dialogueOn = false;
            }
        }

        /* ДИАЛОГ 2 */
        if (dialogueOn_2)
        {
            // Victory sequence: the dialogue window opens 2 s after death, and the hero's reply
            // shows at 3 s. The timer is then zeroed so that dialogueOff_2 can reuse it.
            dialogueTimer_2 += Time.deltaTime;
            if (dialogueTimer_2 >= 2)
            {
                Dialogue_2.SetActive(true);
            }
            if (dialogueTimer_2 >= 3)
            {
                _2_Pelrinix_1.SetActive(true);
                dialogueOn_2 = false;
                dialogueTimer_2 = 0;
            }
        }

        /* ИСЧЕЗНОВЕНИЕ ДИАЛОГА */
        if (dialogueOff)
        {
            // One second after startBattle hides the dialogue, the window is deactivated and the
            // hero regains control.
            dialogueTimer += Time.deltaTime;
            if (dialogueTimer >= 1)
            {
                Dialogue.SetActive(false);
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().ControlOn = true;
                control.SetActive(true);
                dialogueOff = false;
            }
        }

        /* ИСЧЕЗНОВЕНИЕ ДИАЛОГА 2 */
        if (dialogueOff_2)
        {
            // One second after endDialogue_2, control is restored and the trophy is placed 10
            // units above the hero. afterDialog then lets Update watch for the trophy to become
            // inactive.
            dialogueTimer_2 += Time.deltaTime;
            if (dialogueTimer_2 >= 1)
            {
                Dialogue_2.SetActive(false);
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().ControlOn = true;
                control.SetActive(true);
                
                Trophy.transform.position = new Vector2(GetComponent<EnemyStats>().hero.transform.position.x,
                    GetComponent<EnemyStats>().hero.transform.position.y + 10);
                Trophy.SetActive(true);
                afterDialog = true;
                dialogueOff_2 = false;
            }
        }

        /* ПЕРЕМЕЩЕНИЕ В БОЮ */
        if (rightMove || leftMove && !oneDead)
        {
            // Slows the move by 5 units per second every 0.5 s and stops it once speed reaches 0
            // or below. For example, speed 12 becomes 7 after 0.5 s, 2 after 1 s, and -3 after 1.5
            // s, which ends the move.
            timerSpeed += Time.deltaTime;
            if (timerSpeed >= 0.5f)
            {
                speed = speed - 5;
                timerSpeed = 0;
            }
            // Clearing inMove lets the next cooldown draw a new direction and speed.
            if (speed <= 0)
            {
                rightMove = false;
                leftMove = false;
                timerSpeed = 0;
                inMove = false;
            }
        }
    }

    /// <summary>
    /// Applies every position change in fixed steps along the camera's right vector rather than
    /// world x. All movement stops once oneDead is set.
    /// </summary>
    private void FixedUpdate()
    {
        if (!oneDead)
        {
            if (rightMove)
            {
                transform.position += GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.right * speed * Time.fixedDeltaTime;
            }
            if (leftMove)
            {
                transform.position += GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.right * -speed * Time.fixedDeltaTime;
            }

            // During the dive flight, the direction comes from the sign of rangeToStartPoint set
            // in Update. After arrival, the boss always dashes in the camera's positive right
            // direction.
            if (dive)
            {
                if (rangeToStartPoint > 0 && moveToPoint)
                {
                    transform.position += GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.right * 22 * Time.fixedDeltaTime;
                }
                if (rangeToStartPoint < 0 && moveToPoint)
                {
                    transform.position += GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.right * -22 * Time.fixedDeltaTime;
                }
                if (!moveToPoint)
                {
                    transform.position += GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().cam.transform.right * 43 * Time.fixedDeltaTime;
                }
            }
        }
    }

    /// <summary>
    /// Called once from Update when health reaches zero outside boss rush. Afterward, oneDead keeps
    /// the fight branch and FixedUpdate from running again.
    /// </summary>
    void Dead()
    {
        /* АНИМАЦИЯ */
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("act_1", false);
        GetComponent<Animator>().SetBool("act_2", false);
        GetComponent<Animator>().SetBool("act_3", false);
        GetComponent<Animator>().SetBool("act_4", false);
        GetComponent<Animator>().SetBool("act_5", false);
        GetComponent<Animator>().SetBool("Dead", true);
        plot.GetComponent<plotsObjects>().isTrue = true;

        barObject.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        /* ЗАМЕНА МУЗЫКИ*/
        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = locMusic;
        musicObj.SetActive(true);

        /* ПОЛУЧЕНИЕ НАГРАДЫ ЗА УБИЙСТВО */
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;

        /* УБИЙСТВО МОНСТРА */
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled += 1;
        // A boss is counted as newly found only if its bestiary entry was not yet open; the entry
        // is then marked open below, so this counts once.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }

        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().darius;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<UnityEngine.UI.Button>().interactable = true;

        // The bestiary button text uses stateText when the system language is Russian and
        // EngStateText for any other language.
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // Turned off here in case death comes while a boulder attack has its hit collider active.
        boulderCollider.SetActive(false); /* выключение колайдеров глыбы */
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().ControlOn = false; /* выключение управления */
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().stopAction();
        control.SetActive(false);

        // Starts the victory dialogue timer handled in Update. The hero's controls stay off until
        // endDialogue_2 has run and its fade finishes.
        dialogueOn_2 = true; /* открыть диалоговую сцену после победы*/

        /* ВОЗРОЖДЕНИЕ ГУНИ */
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().mana = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxMana;

        oneDead = true; /* запустить однократный метод (смерть) */
    }

    /// <summary>
    /// Boss-rush death: the same animation, bar and sound handling, but no rewards, statistics,
    /// dialogue or trophy. Control passes to the boss-rush object's next step.
    /// </summary>
    void BRDead()
    {
        /* АНИМАЦИЯ */
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("act_1", false);
        GetComponent<Animator>().SetBool("act_2", false);
        GetComponent<Animator>().SetBool("act_3", false);
        GetComponent<Animator>().SetBool("act_4", false);
        GetComponent<Animator>().SetBool("act_5", false);
        GetComponent<Animator>().SetBool("Dead", true);

        barObject.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        boulderCollider.SetActive(false); /* выключение колайдеров глыбы */
        brObj.GetComponent<BossRush>().startB_6();

        oneDead = true; /* запустить однократный метод (смерть) */
    }

    /* НАЧАТЬ ДИАЛОГ */
    public void startDialogue()
    {
        // Locks hero input and turns the hero toward the boss. Exactly equal x positions leave the
        // hero's rotation as it was.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().ControlOn = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().stopAction();
        float range = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
        if (range > 0)
        {
            GetComponent<EnemyStats>().hero.transform.rotation = Quaternion.Euler(0, 180, 0); /* поворот Гуни боком в сторону Дария */
        }
        if (range < 0)
        {
            GetComponent<EnemyStats>().hero.transform.rotation = Quaternion.Euler(0, 0, 0); /* поворот Гуни боком в сторону Дария */
        }
        control.SetActive(false);
        Dialogue.SetActive(true);
        // Update shows the hero's first line one second from now.
        dialogueOn = true;

        colliders.SetActive(true);
    }

    /* КАКОЙ ДИАЛОГ С ДАРИЕМ */
    public void di(GameObject thisDialogue)
    {
        // Remembers the currently visible dialogue object so that startBattle can hide it.
        thisDialog = thisDialogue;
    }

    /* НАЧАТЬ СРАЖЕНИЕ */
    public void startBattle()
    {
        // Ends the intro dialogue and starts the fight. It sets agr, swaps in boss music, enables
        // the boss collider, and begins with a cooldown.
        barObject.SetActive(true);
        if (thisDialog != null)
        {
            thisDialog.SetActive(false);
        }
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = true;
        dialogueTimer = 0;
        // The dialogue timer is zeroed so that the fade-out in Update waits a full second before
        // restoring control.
        dialogueOff = true;
        Dialogue.GetComponent<Animator>().SetBool("Hide", true);
        agr = true;

        /* ЗАМЕНА МУЗЫКИ*/
        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = bossMusic;
        musicObj.SetActive(true);

        GetComponent<CapsuleCollider2D>().enabled = true;
        GetComponent<Animator>().SetBool("Start", true);
        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration); /*начальный кулдаун*/
        // A negative start means the first cooldown lasts the drawn duration plus 1.3 s. For
        // example, a drawn 2 s gives 3.3 s before the first attack.
        cooldownTimer = -1.3f; /* компенсация продолжительности анимации*/
        cooldown = true;
    }

    /* НАЧАТЬ СРАЖЕНИЕ BR*/
    public void BRstartBattle()
    {
        // Boss-rush start: the same fight setup as startBattle without the dialogue, music swap or
        // bossBattle flag.
        barObject.SetActive(true);
        agr = true;
        GetComponent<CapsuleCollider2D>().enabled = true;
        GetComponent<Animator>().SetBool("Start", true);
        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration); /*начальный кулдаун*/
        cooldownTimer = -1.3f; /* компенсация продолжительности анимации*/
        cooldown = true;
    }

    /* ЗАКОНЧИТЬ ДИАЛОГ ПОСЛЕ БОЯ*/
    public void endDialogue_2()
    {
        // Stops the reply timer if it is still running and starts the one-second fade-out handled
        // in Update.
        dialogueOn_2 = false;
        dialogueOff_2 = true;
        Dialogue_2.GetComponent<Animator>().SetBool("Hide", true);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Touching a "Finish"-tagged trigger cancels any sideways move and clears inMove. The next
        // cooldown can then choose a direction again.
        if (col.tag == "Finish")
        {
            if(leftMove || rightMove)
            {
                rightMove = false;
                leftMove = false;
                timerSpeed = 0;
                inMove = false;
            }
        }
    }
}
