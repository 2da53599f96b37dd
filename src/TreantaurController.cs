/*
 * Runs the Treantaur boss as a frame-driven state machine. startBattle or BRstartBattle arms it in
 * the walk state, and each Update steps whichever of the walk, cooldown, run, lance, spikes,
 * thorns and DamageTaken flags is set, each on its own timer. Attacks hand control back through
 * walk to cooldown, which rolls the next attack. FixedUpdate moves the boss for walk and run,
 * using the same flags. Health is read from EnemyStats every frame to update the bar, to shorten
 * the cooldown range at three thresholds, and to end the fight through Dead or, in boss rush,
 * BRDead.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreantaurController : MonoBehaviour
{
    /// <summary>
    /// Difficulty stage, from 1 to 4. It only rises, one step per threshold check in Update, and
    /// each step swaps in that stage's cooldown range.
    /// </summary>
    private int stage = 1;
    /// <summary>
    /// True once the fight has started. Until then Update and FixedUpdate do nothing for the boss,
    /// and the trigger script reads it so it does not restart the battle.
    /// </summary>
    public bool agr;
    private float rangeToPelrinix;
    public bool walk;
    /// <summary>
    /// Set from the hero's side in walk and cooldown. The charge picks its stopping marker from it,
    /// and the thorns mirror their launch velocity with it.
    /// </summary>
    private bool rotateLeft;
    /// <summary>
    /// walkTimer counts up to walkDuration, after which walking gives way to cooldown even if the
    /// hero is still far away.
    /// </summary>
    public float walkSpeed, walkTimer, walkDuration;
    /// <summary>
    /// Shared elapsed-time counter for whichever attack is running. Every attack resets it to 0
    /// when it ends, and so does DamageTaken.
    /// </summary>
    public float actionTimer;
    public bool run;
    /// <summary>
    /// Arena edge markers: a charge stops once the boss gets within 10 units of pointLeft or 7
    /// units of pointRight, depending on which way it runs.
    /// </summary>
    public Transform pointLeft, pointRight;
    private float rangeToPoint;
    public float runSpeed;
    private bool lance;
    public GameObject lanceObj;
    public Transform lanceSpawn;
    public GameObject lanceInHand;
    /// <summary>
    /// One-shot guard so the projectile spawns on a single frame. The thorns attack reuses it for
    /// the same purpose, which works because only one attack runs at a time.
    /// </summary>
    private bool lanceIsSpawn;
    private bool spikes;
    public GameObject spikesObj;
    private bool thorns;
    public GameObject Thorn;
    public Transform ThornSpawn;
    public  bool cooldown;
    /// <summary>
    /// cooldownDuration is the wait before the next attack, rolled between cooldownMinDuration and
    /// cooldownMaxDuration. The stage changes overwrite that range.
    /// </summary>
    public float cooldownTimer, cooldownDuration, cooldownMinDuration, cooldownMaxDuration;
    public GameObject colliders;
    public GameObject barObject;
    public Slider HealthBar;
    public Text HealthText;
    private float maxHealth;
    /// <summary>
    /// Set at the end of Dead and BRDead. It stops the whole fight block in Update and all movement
    /// in FixedUpdate.
    /// </summary>
    private bool oneDead;
    public float expForKill;
    public GameObject trohpy;
    public GameObject plot;
    [Header("ЗВУКИ")]
    public AudioClip lanceSwipe;
    public AudioClip spikesUp;
    public AudioClip spikesDelay;
    public AudioClip prepareRun;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;
    /// <summary>
    /// One-shot guards that keep the spikes and charge cue sounds from replaying every frame while
    /// their timer stays past the trigger time.
    /// </summary>
    private bool spikesSoundShot;
    private bool spikesdel;
    private bool runDelay;
    public GameObject coll_1, coll_2;
    /// <summary>
    /// Nothing in this class sets it true. While it is true, Update cancels the current attack
    /// every frame until DamageTakenTime has passed.
    /// </summary>
    public bool DamageTaken;
    public float DamageTakenTime;
    private float dmgTimer;
    /// <summary>
    /// health_Stage_2 below is the health at or under which stage 2 begins. Start sets it and the
    /// later thresholds from the starting health.
    /// </summary>
    [Header("STAGE_2")]
    private float health_Stage_2;
    public float cd_Max_Stage_2, cd_Min_Stage_2;
    [Header("STAGE_3")]
    private float health_Stage_3;
    public float cd_Max_Stage_3, cd_Min_Stage_3;
    [Header("STAGE_4")]
    private float health_Stage_4;
    public float cd_Max_Stage_4, cd_Min_Stage_4;
    /// <summary>
    /// musicObj's AudioSource is switched to bossMusic when a normal fight starts and to locMusic
    /// after a normal death.
    /// </summary>
    public GameObject musicObj;
    public AudioClip bossMusic, locMusic;
    /// <summary>
    /// Boss-rush mode: death calls BRDead, which skips the rewards and hands over to brObj's
    /// BossRush, instead of running Dead.
    /// </summary>
    public bool bossRush;
    public GameObject brObj;

    private void Start()
    {
        // Thresholds come from the starting Health. With 300 health, stage 2 begins at 200, stage
        // 3 at 150 and stage 4 at 75. Health changes after Start do not move them.
        maxHealth = GetComponent<EnemyStats>().Health;
        HealthBar.maxValue = maxHealth;
        health_Stage_2 = maxHealth /1.5f;
        health_Stage_3 = maxHealth / 2f;
        health_Stage_4 = maxHealth / 4f;
    }

    void Update()
    {
        // After a normal death, once the trophy object has been deactivated, the colliders'
        // animator is set to Up. This runs every frame, outside the fight block.
        if (oneDead && !bossRush && !trohpy.activeSelf)
        {
            colliders.GetComponent<Animator>().SetBool("Up", true);
        }
        if (agr && !oneDead)
        {
            // The bar and text are refreshed every frame. The text rounds both values, so 149.6 of
            // 300 shows as 150/300.
            HealthBar.value = GetComponent<EnemyStats>().Health;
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
            // The stage checks run in order and each needs the previous stage, so one frame can
            // climb several stages. Dropping from 300 to 50 of 300 health goes 1→2→3→4 and leaves
            // stage 4's range. A new range only affects the next roll, since the current
            // cooldownDuration was already chosen.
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
            // Walking clears every action bool so the previous attack's animation ends, then turns
            // the boss toward the hero. FixedUpdate does the movement.
            if (walk)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Walk", true);
                GetComponent<Animator>().SetBool("1_act", false);
                GetComponent<Animator>().SetBool("1_act_run", false);
                GetComponent<Animator>().SetBool("2_act", false);
                GetComponent<Animator>().SetBool("3_act", false);
                GetComponent<Animator>().SetBool("4_act", false);
                // A positive value means the hero is to the right. At exactly 0 neither branch
                // runs and the previous facing stays. Rotating 180° about Y flips transform.right,
                // so FixedUpdate's movement follows the facing.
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
                // Walking ends either on time or once the hero is within 23 units horizontally.
                // Both exits reset cooldownTimer, so the full cooldownDuration is waited.
                walkTimer += Time.deltaTime;
                if (walkTimer >= walkDuration)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Walk", false);
                    walk = false;
                    walkTimer = 0;
                    cooldownTimer = 0;
                    cooldown = true;
                }
                if (rangeToPelrinix > -23 && rangeToPelrinix < 23)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Walk", false);
                    walk = false;
                    walkTimer = 0;
                    cooldownTimer = 0;
                    cooldown = true;
                }
            }
            // Charge: the first second is a wind-up with a cue sound at 0.5 s. Then the boss runs
            // until it nears the edge marker it faces, or until it touches the hero in
            // OnTriggerEnter2D. FixedUpdate only moves it from actionTimer 1 onward.
            if (run)
            {
                actionTimer += Time.deltaTime;
                if (actionTimer >= 0.5f && !runDelay)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(prepareRun);
                    runDelay = true;
                }
                if (actionTimer >= 1f)
                {
                    GetComponent<Animator>().SetBool("1_act", false);
                    GetComponent<Animator>().SetBool("1_act_run", true);
                    // Facing left, pointLeft.x - x rises past -10 once the boss is within 10 units
                    // of the left marker. With the marker at 0 and the boss at 9, the value is -9
                    // and the charge stops.
                    if (rotateLeft)
                    {
                        rangeToPoint = pointLeft.position.x - transform.position.x;
                        if (rangeToPoint > -10)
                        {
                            // A finished charge goes back to walk, which turns the boss toward the
                            // hero and leads into the next cooldown.
                            run = false;
                            walk = true;
                            actionTimer = 0;
                            runDelay = false;
                        }
                    }
                    // Facing right, a boss at 44 with the right marker at 50 gives 6, which is
                    // under 7, so the charge stops.
                    if (!rotateLeft)
                    {
                        rangeToPoint = pointRight.position.x - transform.position.x;
                        if (rangeToPoint < 7)
                        {
                            run = false;
                            walk = true;
                            actionTimer = 0;
                            runDelay = false;
                        }
                    }
                }
            }
            // Lance throw: the held lance tracks the hero until release at 0.85 s. The animation
            // returns to idle at 1 s, and the state ends at 1.15 s.
            if (lance)
            {
                if (!lanceIsSpawn)
                {
                    lanceInHand.transform.LookAt(GetComponent<EnemyStats>().hero.transform);
                }
                actionTimer += Time.deltaTime;
                if (actionTimer >= 0.85f &&!lanceIsSpawn)
                {
                    // The spawned lance is given the hero through its Arrow component, and the
                    // in-hand lance is hidden so only one is seen.
                    GameObject lanceSp = Instantiate(lanceObj, lanceSpawn.position, lanceSpawn.rotation);
                    lanceSp.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(lanceSwipe);
                    lanceInHand.SetActive(false);
                    lanceIsSpawn = true;
                }
                if (actionTimer >= 1f)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("3_act", false);
                }
                if (actionTimer >= 1.15f)
                {
                    actionTimer = 0;
                    lance = false;
                    walk = true;
                    lanceIsSpawn = false;
                }
            }
            // Spikes: a cue sound plays at 0.6 s, spikesObj is raised with its sound at 1.3 s, and
            // the boss returns to idle at 1.4 s. At 1.6 s the spikes are lowered and the state
            // ends. The two guard flags keep each sound to one play.
            if (spikes)
            {
                actionTimer += Time.deltaTime;
                if (actionTimer >= 0.6f && !spikesdel)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spikesDelay);
                    spikesdel = true;
                }
                if (actionTimer >= 1.3f && !spikesSoundShot)
                {
                    spikesObj.GetComponent<Animator>().SetBool("Up", true);
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spikesUp);
                    spikesSoundShot = true;
                }
                if (actionTimer >= 1.4f)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("2_act", false);
                }
                if (actionTimer >= 1.6f)
                {
                    spikesObj.GetComponent<Animator>().SetBool("Up", false);
                    walk = true;
                    actionTimer = 0;
                    spikes = false;
                    spikesdel = false;
                    spikesSoundShot = false;
                }
            }
            // Thorns: at 0.62 s three thorns are thrown at once, and at 1 s the boss returns to
            // walk.
            if (thorns)
            {
                actionTimer += Time.deltaTime;
                if (actionTimer >= 0.62f && !lanceIsSpawn)
                {
                    GameObject thorn1 = Instantiate(Thorn, ThornSpawn.position, transform.rotation);
                    GameObject thorn2 = Instantiate(Thorn, ThornSpawn.position, transform.rotation);
                    GameObject thorn3 = Instantiate(Thorn, ThornSpawn.position, transform.rotation);
                    thorn1.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    thorn2.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    thorn3.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    // The three velocities fan from a low, long throw (46, 50) to a near-vertical
                    // one (2, 70). Facing left only flips the x signs.
                    if (!rotateLeft)
                    {
                        thorn1.GetComponent<Rigidbody2D>().velocity = new Vector2(46, 50);
                        thorn2.GetComponent<Rigidbody2D>().velocity = new Vector2(24, 60);
                        thorn3.GetComponent<Rigidbody2D>().velocity = new Vector2(2, 70);
                    }
                    if (rotateLeft)
                    {
                        thorn1.GetComponent<Rigidbody2D>().velocity = new Vector2(-46, 50);
                        thorn2.GetComponent<Rigidbody2D>().velocity = new Vector2(-24, 60);
                        thorn3.GetComponent<Rigidbody2D>().velocity = new Vector2(-2, 70);
                    }
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(lanceSwipe);
                    lanceIsSpawn = true;
                }
                if (actionTimer >= 1f)
                {
                    actionTimer = 0;
                    lanceIsSpawn = false;
                    thorns = false;
                    walk = true;
                }
                
            }
            // Cooldown keeps the boss idle and facing the hero until cooldownTimer reaches
            // cooldownDuration, then starts one attack.
            if (cooldown)
            {
                GetComponent<Animator>().SetBool("Idle", true);
                GetComponent<Animator>().SetBool("Walk", false);
                GetComponent<Animator>().SetBool("3_act", false);
                GetComponent<Animator>().SetBool("2_act", false);
                GetComponent<Animator>().SetBool("1_act", false);
                GetComponent<Animator>().SetBool("1_act_run", false);
                GetComponent<Animator>().SetBool("4_act", false);
                walk = false;
                walkTimer = 0;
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
                cooldownTimer += Time.deltaTime;
                if (cooldownTimer >= cooldownDuration)
                {
                    // The int overload of Random.Range excludes its maximum, so Act is 1 to 4 with
                    // equal chance: 1 lance, 2 spikes, 3 thorns, 4 charge.
                    int Act = Random.Range(1, 5);
                    if (Act == 1)
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("3_act", true);
                        lance = true;           
                        // The in-hand lance is shown and aimed at once, so it faces the hero from
                        // the first frame of the throw.
                        lanceInHand.SetActive(true);
                        lanceInHand.transform.LookAt(GetComponent<EnemyStats>().hero.transform);
                    }
                    if (Act == 2)
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("2_act", true);
                        spikes = true;
                        
                    }
                    if (Act == 3)
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("4_act", true);
                        thorns = true;
                        
                    }
                    if (Act == 4)
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("1_act", true);
                        run = true;
                        
                    }
                    // The next wait is rolled here from the current range. The float Random.Range
                    // includes both ends, so a range of 1 to 3 gives any wait from 1 to 3 seconds.
                    actionTimer = 0;
                    cooldownTimer = 0;
                    cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
                    cooldown = false;
                }
            }
            // This branch comes last, so in the same frame it overrides any attack just started
            // above. It holds the boss still and keeps clearing all action flags each frame until
            // DamageTakenTime passes.
            if (DamageTaken)
            {
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Walk", false);
                GetComponent<Animator>().SetBool("3_act", false);
                GetComponent<Animator>().SetBool("2_act", false);
                GetComponent<Animator>().SetBool("1_act", false);
                GetComponent<Animator>().SetBool("1_act_run", false);
                GetComponent<Animator>().SetBool("4_act", false);
                lance = false;
                spikes = false;
                thorns = false;
                run = false;
                walk = false;
                walkTimer = 0;
                lanceInHand.SetActive(false);
                cooldown = false;
                actionTimer = 0;
                lanceIsSpawn = false;
                spikesSoundShot = false;
                spikesdel = false;
                runDelay = false;
                spikesObj.GetComponent<Animator>().SetBool("Up", false);
                dmgTimer += Time.deltaTime;
                if (dmgTimer >= DamageTakenTime)
                {
                    dmgTimer = 0;
                    DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    // Setting cooldownTimer 0.15 s short of cooldownDuration makes the next attack
                    // come 0.15 s after recovery instead of after a full cooldown.
                    cooldownTimer = cooldownDuration - 0.15f;
                    cooldown = true;
                }
            }
        }
    }
    /// <summary>
    /// Movement happens here so it advances by the fixed step, while the flags are set in Update.
    /// The charge moves only after its one-second wind-up.
    /// </summary>
    private void FixedUpdate()
    {
        if (walk && agr && !oneDead)
        {
            transform.position += transform.right * walkSpeed * Time.fixedDeltaTime;
        }
        if (run && agr && actionTimer >= 1f && !oneDead)
        {
            transform.position += transform.right * runSpeed * Time.fixedDeltaTime;
        }
    }
    /// <summary>
    /// Touching the hero during the running phase ends the charge early and returns the boss to
    /// walk. During the wind-up the contact is ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && run && actionTimer >= 1f)
        {
            run = false;
            walk = true;
            actionTimer = 0;
            runDelay = false;
        }
    }

    /// <summary>
    /// Normal death: plays the Dead animation, disables the two hit colliders, switches to location
    /// music and grants the rewards. It then sets oneDead so it runs only once.
    /// </summary>
    private void Dead()
    {
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Walk", false);
        GetComponent<Animator>().SetBool("3_act", false);
        GetComponent<Animator>().SetBool("2_act", false);
        GetComponent<Animator>().SetBool("1_act", false);
        GetComponent<Animator>().SetBool("1_act_run", false);
        GetComponent<Animator>().SetBool("4_act", false);
        GetComponent<Animator>().SetBool("Dead", true);
        spikesObj.GetComponent<Animator>().SetBool("Up", false);
        plot.GetComponent<plotsObjects>().isTrue = true;
        barObject.SetActive(false);
        coll_1.GetComponent<PolygonCollider2D>().enabled = false;
        coll_2.GetComponent<PolygonCollider2D>().enabled = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        // The music object is turned off, given locMusic and turned on again, so its AudioSource
        // comes back with the new clip.
        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = locMusic;
        musicObj.SetActive(true);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp + expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled++;
        // EnemiesFound counts only a first kill, because the bestiary entry is checked here before
        // it is marked open below.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().TreantaurKills;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // The button text comes from stateText on Russian systems and from EngStateText on all
        // others. The two conditions are exact complements.
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;

        }
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // The trophy is activated and EquipmentsDropped is counted on every normal kill. The
        // trophy's later deactivation is what Update watches for.
        trohpy.SetActive(true);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
        }
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
        // Ending the boss battle also refills the hero's health and mana to their maximums.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().mana = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxMana;
        oneDead = true;
    }
    /// <summary>
    /// Boss-rush death: the same animation and collider shutdown, but no rewards and no music
    /// change. Control passes to BossRush.startB_2.
    /// </summary>
    private void BRDead()
    {
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Walk", false);
        GetComponent<Animator>().SetBool("3_act", false);
        GetComponent<Animator>().SetBool("2_act", false);
        GetComponent<Animator>().SetBool("1_act", false);
        GetComponent<Animator>().SetBool("1_act_run", false);
        GetComponent<Animator>().SetBool("4_act", false);
        GetComponent<Animator>().SetBool("Dead", true);
        spikesObj.GetComponent<Animator>().SetBool("Up", false);
        barObject.SetActive(false);
        coll_1.GetComponent<PolygonCollider2D>().enabled = false;
        coll_2.GetComponent<PolygonCollider2D>().enabled = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        brObj.GetComponent<BossRush>().startB_2();
        oneDead = true;
    }
    /// <summary>
    /// Arms the fight: shows the colliders and bar, flags the hero's boss battle, switches to boss
    /// music and starts in walk. The first cooldownDuration is rolled here because walking leads
    /// straight into cooldown.
    /// </summary>
    public void startBattle()
    {
        colliders.SetActive(true);
        barObject.SetActive(true);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = true;
        coll_1.GetComponent<PolygonCollider2D>().enabled = true;
        coll_2.GetComponent<PolygonCollider2D>().enabled = true;
        agr = true;
        walk = true;
        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = bossMusic;
        musicObj.SetActive(true);
        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
    }
    /// <summary>
    /// Boss-rush start: the same arming, but without activating the colliders object, flagging the
    /// hero or changing the music.
    /// </summary>
    public void BRstartBattle()
    {
        barObject.SetActive(true);
        coll_1.GetComponent<PolygonCollider2D>().enabled = true;
        coll_2.GetComponent<PolygonCollider2D>().enabled = true;
        agr = true;
        walk = true;
        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
    }
}
