/*
 * Runs an archmage enemy as a per-frame state machine: a cooldown phase in which it faces and
 * walks toward the hero and then picks an attack, three timed attack phases, a hit-stun phase, and
 * a death that runs once. Update advances the timers of whichever of attack_1 (fireball burst),
 * attack_2 (lightning) or attack (single missile) is set; each of these ends by setting cooldown,
 * and the cooldown block clears cooldown again when it starts the next attack. DamageTaken is set
 * from outside; it cancels any attack and returns to cooldown afterward. FixedUpdate moves the
 * body using the offsets that Update computes, and archmageGround keeps OnGround current.
 */
using UnityEngine;
using UnityEngine.UI;

public class archmageCont : MonoBehaviour
{
    /// <summary>
    /// Written by archmageGround. Attacks are chosen only while this is true, and it also decides
    /// between run and jump animations.
    /// </summary>
    public bool OnGround = true;

    public bool agr;
    public float agrSpeed;
    /// <summary>
    /// Hero minus archmage on x, and on y in the next field. Both are refreshed only in the
    /// cooldown block, and FixedUpdate reads them.
    /// </summary>
    public float rangeToPelrinix;
    public float heightToPelrinix;
    /// <summary>
    /// Limits facing flips to one per 0.5 s, measured in Update time.
    /// </summary>
    private bool rotateReady = true;

    [Header("Атака")]
    private float attackTimer;
    private bool attackOne;

    public bool attack_1;
    public GameObject fireball;
    public Transform fireball_Spawn;
    /// <summary>
    /// Seconds between fireballs, counted only after the 0.4 s windup of attack_1 has passed.
    /// </summary>
    public float fireballSpawnCycle;
    private float fireballSpawnTimer;
    private int numberOfFireballs;

    public bool attack_2;
    public GameObject lightning;
    public Transform lightning_Spawn;
    /// <summary>
    /// Keeps attack_2 to a single lightning spawn.
    /// </summary>
    private bool attack_2_isSpawn;
    public AudioClip LightningCycle;
    private float soundTimer;

    public bool attack;
    /// <summary>
    /// 0 plays Attack_up and spawns at upSpawn; 1 plays Attack_sneak and moves the missile to
    /// sneakSpawn.
    /// </summary>
    private int type;
    public GameObject missile;
    public Transform upSpawn;
    public Transform sneakSpawn;
    private bool isSpawn;
    private bool swipeSound;

    /// <summary>
    /// While true, the archmage turns, walks and waits; attacks are started only from this phase.
    /// </summary>
    public bool cooldown;
    public float cooldownDuration;
    private float cooldownTimer;
    private float rotateTimer;
    /// <summary>
    /// Facing chosen in cooldown; fireballs copy it, so they leave on the side the archmage faces.
    /// </summary>
    private bool rotateLeft;

    [Header("Прочее")]
    public bool DamageTaken; 
    public float DamageTakenTime;
    private float dmgTimer; 

    [Header("Смерть")]
    public float expForKill;
    private bool oneDead;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    void Start()
    {
        // Starting the timer full lets the first cooldown phase choose an attack on its first
        // grounded frame.
        cooldownTimer = cooldownDuration;
    }
    void Update()
    {
        if (!oneDead)
        {
            // dead() sets oneDead, so the rest of this frame still runs, but no later frame does.
            if (GetComponent<EnemyStats>().Health <= 0) dead();
            if (!rotateReady)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.5f)
                {
                    rotateReady = true;
                    rotateTimer = 00;
                }
            }
            if (attack_1 && !DamageTaken)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Attack_1", true);

                attackTimer += Time.deltaTime;
                // For example, with fireballSpawnCycle 0.2 the spawn timer starts only after 0.4
                // s, so fireballs appear near 0.6, 0.8 … 1.6 s, and the sixth one ends the burst.
                if (attackTimer >= 0.4)
                {
                    fireballSpawnTimer += Time.deltaTime;
                    if (fireballSpawnTimer >= fireballSpawnCycle)
                    {
                        GameObject fb = Instantiate(fireball, fireball_Spawn.position, transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        fb.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        // Integer Random.Range(-7, 7) gives -7..6, which adds a small random Z
                        // tilt on top of the current facing.
                        if (!rotateLeft) fb.transform.rotation = Quaternion.Euler(0, 0, Random.Range(-7, 7));             
                        if (rotateLeft) fb.transform.rotation = Quaternion.Euler(0, 180, Random.Range(-7, 7));
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
                        fireballSpawnTimer = 0;
                        numberOfFireballs++;
                    }
                    if (numberOfFireballs >= 6)
                    {
                        attack_1 = false;
                        GetComponent<Animator>().SetBool("Attack_1", false);
                        fireballSpawnTimer = 0;
                        attackTimer = 0;
                        numberOfFireballs = 0;
                        cooldown = true;
                    }
                }
            }
            if (attack_2 && !DamageTaken)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", false);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Attack_2", true);

                soundTimer += Time.deltaTime;
                attackTimer += Time.deltaTime;
                // Lightning spawns once at 0.45 s. soundTimer has been running since the start, so
                // the cycle sound first plays at 0.45 s and then repeats about every 0.2 s until
                // the attack ends at 1.7 s.
                if (attackTimer >= 0.45 && !attack_2_isSpawn)
                {
                    GameObject li = Instantiate(lightning, lightning_Spawn.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    li.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;                   
                    attack_2_isSpawn = true;
                }
                if (soundTimer >= 0.2 && attackTimer >= 0.45)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(LightningCycle);
                    soundTimer = 0;
                }
                if (attackTimer >= 1.7)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    attack_2_isSpawn = false;
                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                }
            }
            if (attack && !DamageTaken)
            {
                attackTimer += Time.deltaTime;               
                // Timeline: animation at 0.15 s, punch sound once at 0.42 s, one missile at 0.57
                // s, and a return to cooldown at 0.65 s.
                if (attackTimer >= 0.15f)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    if (type == 0) GetComponent<Animator>().SetBool("Attack_up", true);
                    if (type == 1) GetComponent<Animator>().SetBool("Attack_sneak", true);                    
                }
                if (attackTimer >= 0.42f && !swipeSound)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().punchSound);
                    swipeSound = true;
                }
                if (attackTimer >= 0.57f && !isSpawn)
                {
                    GameObject ms = Instantiate(missile, upSpawn.position, transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    ms.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
                    // The missile is always created at upSpawn and moved afterward for the sneak
                    // variant, so it keeps the archmage's rotation.
                    if (type == 1) ms.transform.position = sneakSpawn.position;
                    isSpawn = true;
                }
                if (attackTimer >= 0.65f)
                {                    
                    GetComponent<Animator>().SetBool("Attack_up", false);
                    GetComponent<Animator>().SetBool("Attack_sneak", false);
                    attackTimer = 0;
                    isSpawn = false;
                    attack = false;
                    swipeSound = false;
                    cooldown = true;
                }
            }


            if (cooldown)
            {
                // Computed every cooldown frame before the facing, animation and attack decisions,
                // all of which read these values.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                // A hero to the right gives 0° and a hero to the left gives 180° about Y; an x gap
                // of exactly zero leaves the facing as it is.
                if (rangeToPelrinix > 0 && rotateReady)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    rotateLeft = false;
                    rotateReady = false;
                }
                if (rangeToPelrinix < 0 && rotateReady)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    rotateLeft = true;
                    rotateReady = false;
                }

                // More than 19 units away horizontally, the archmage always advances: it uses the
                // run animation on the ground and the jump animation in the air. FixedUpdate
                // applies the same thresholds.
                if (rangeToPelrinix < -19 || rangeToPelrinix > 19)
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
                if (rangeToPelrinix >= -19 && rangeToPelrinix <= 19)
                {               
                    if (OnGround)
                    {
                        // Within 19 units it stops only if the hero is between 6 below and 12
                        // above. A hero 15 units higher, for example, keeps it running.
                        if (heightToPelrinix > -6 && heightToPelrinix < 12)
                        {
                            GetComponent<Animator>().SetBool("Run", false);
                            GetComponent<Animator>().SetBool("Idle", true);
                            GetComponent<Animator>().SetBool("Jump", false);
                        }
                        else
                        {
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<Animator>().SetBool("Run", true);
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
                // cooldownTimer is zeroed when an attack starts and does not advance during
                // attacks, so the wait is measured from the return to cooldown.
                cooldownTimer += Time.deltaTime;
                if (cooldownTimer >= cooldownDuration && OnGround)
                {
                    // Close range (within 11 units): Random.Range(1, 6) yields 1..5, so a roll of
                    // 1 or 3 (2 in 5) starts lightning, and a roll of 2, 4 or 5 (3 in 5) starts
                    // the missile attack.
                    if(rangeToPelrinix >= -11 && rangeToPelrinix <= 11)
                    {
                        int attackType = Random.Range(1, 6);  
                        if(attackType == 1 || attackType == 3) 
                        {
                            attack_2 = true;
                            soundTimer = 0;
                        }
                        switch (attackType)
                        {
                            case 2:
                            case 4:
                            case 5:
                                attack = true;
                                // The sneak variant is chosen only when the hero is sneaking,
                                // grounded, not hurt and not flying.
                                if (GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().sneak && GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().OnGround && !GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().DamageTaken && !GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().fly) type = 1;
                                else type = 0;
                                GetComponent<Animator>().SetBool("Idle", true);
                                GetComponent<Animator>().SetBool("Run", false);
                                break;
                        }
                    }
                    // Far range uses the same roll, but 1 or 3 start the fireball burst instead of
                    // lightning.
                    if (rangeToPelrinix < -11 || rangeToPelrinix > 11)
                    {
                        int attackType = Random.Range(1, 6);
                        if (attackType == 1 || attackType == 3) attack_1 = true;
                        switch (attackType)
                        {
                            case 2:
                            case 4:
                            case 5:
                                attack = true;
                                if (GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().sneak && GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().OnGround && !GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().DamageTaken && !GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().fly) type = 1;
                                else type = 0;
                                GetComponent<Animator>().SetBool("Idle", true);
                                GetComponent<Animator>().SetBool("Run", false);
                                break;
                        }
                    }
                    // Every roll from 1 to 5 starts an attack, so leaving cooldown here always
                    // hands control to an attack phase.
                    cooldown = false;
                    cooldownTimer = 0f;
                }
            }


            // This block runs after the attack and cooldown blocks, so its animator writes win for
            // the frame, and it cancels any attack picked earlier in the same frame. It resets
            // every attack flag and timer on each frame while the archmage is hurt.
            if (DamageTaken)
            {
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Attack_1", false);
                GetComponent<Animator>().SetBool("Attack_2", false);
                GetComponent<Animator>().SetBool("Attack_up", false);
                GetComponent<Animator>().SetBool("Attack_sneak", false);
                GetComponent<Animator>().SetBool("Run", false);

                attack = false;
                attack_1 = false;
                attack_2 = false;
                isSpawn = false;
                attack_2_isSpawn = false;
                fireballSpawnTimer = 0;
                numberOfFireballs = 0;
                attackTimer = 0;
                swipeSound = false;
                soundTimer = 0;

                dmgTimer += Time.deltaTime;
                if (dmgTimer >= DamageTakenTime)
                {
                    dmgTimer = 0;
                    DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    // The next attack comes 0.25 s after recovery if the archmage is grounded. For
                    // example, a cooldownDuration of 2 restarts the timer at 1.75.
                    cooldownTimer = cooldownDuration - 0.25f;
                    cooldown = true;
                }
            }
        }
    }

    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_up", false);
        GetComponent<Animator>().SetBool("Attack_sneak", false);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // EnemiesFound is counted only before this bestiary entry is opened, which happens a few
        // lines below.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // Read after plusKills, so the text shows the count that includes this kill.
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().archmage;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        if (Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;

        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        } 
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // Шанс выпадения сердец
        float heartRate = Random.Range(0, 100);
        // Hero health as a percentage of max health. For example, 30 of 100 gives 30, which falls
        // in the 25 to 50 band.
        float playerHealthPercent = (GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100) / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        // heartRate is an integer from 0 to 99, so the thresholds of 15, 35 and 60 give 16, 36 and
        // 61 chances in 100. The bands do not overlap, so at most one heart drops, and none drops
        // above 75 percent health.
        if (playerHealthPercent <= 75 && playerHealthPercent > 50 && heartRate <= 15) Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        if (playerHealthPercent <= 50 && playerHealthPercent > 25 && heartRate <= 35) Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        if (playerHealthPercent <= 25 && heartRate <= 60) Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().archmage >= needKillsToTrophy)
        {
            float heartcRate = Random.Range(0, 100);
            // An integer roll from 0 to 99 must fall below percentToDropTrophy. The roll is made
            // only once the archmage kill count reaches needKillsToTrophy.
            if (heartcRate < percentToDropTrophy)
            {
                GameObject trop = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                trop.GetComponent<GetEnquip>().itemScript = trophyScript;
                // This drop is counted under EquipmentsDropped.
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;
                if (Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian)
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
        // Set last; Update and FixedUpdate both check this flag, so the archmage neither acts nor
        // moves afterward.
        oneDead = true;
    }
    private void FixedUpdate()
    {
        // Movement happens only in the cooldown phase and uses the offsets last computed in
        // Update.
        if (!oneDead && cooldown)
        {
            // transform.right follows the Y flip (0° gives +x and 180° gives −x), so the archmage
            // steps toward the side the hero was on.
            if (rangeToPelrinix < -19 || rangeToPelrinix > 19) transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
            if (rangeToPelrinix >= -19 && rangeToPelrinix <= 19)
            {
                // The return only ends this physics step; with the hero inside that band, the
                // archmage stands still.
                if (heightToPelrinix > -6 && heightToPelrinix < 12) return;
                else transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
            }
        }
    }
}
