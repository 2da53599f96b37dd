/*
 * Drives one melee knight enemy as a per-frame state machine: a cooldown state in which it faces
 * the hero, walks toward it and waits, three timed attack states chosen at random, a hit-stun
 * state, and a one-time death step. Update advances whichever state flags are set, using timers
 * fed by Time.deltaTime. FixedUpdate only moves the body forward during cooldown, using the
 * distances Update last measured. Every attack ends by setting cooldown, and hit-stun cancels any
 * attack and returns to cooldown, so cooldown is the hub that start must set first. The hero
 * object held by EnemyStats is the target, plays every sound, and holds the experience, kill
 * counts and statistics that the death step updates.
 */
using UnityEngine;
using UnityEngine.UI;
public class KnightCont : MonoBehaviour
{
    /// <summary>
    /// Set together with cooldown by start; this class only writes it.
    /// </summary>
    public bool agr;
    public float agrSpeed;
    /// <summary>
    /// Hero x minus knight x, refreshed every cooldown frame and at the attack 1 turns; positive
    /// means the hero is to the right. FixedUpdate reuses the last value.
    /// </summary>
    public float rangeToPelrinix;
    /// <summary>
    /// Hero y minus knight y. An attack can start only while it is strictly between -4 and 12;
    /// outside that band the knight keeps walking instead.
    /// </summary>
    public float heightToPelrinix;
    [Header("Атака")]
    private float attackTimer;
    private bool attackOne;
    public bool attack_1;
    public GameObject weaponCollider;
    public Transform sword;
    /// <summary>
    /// 0 while the first two swings run, 1 for the last swing, and 2 for the 0.35 s recovery.
    /// </summary>
    int attack_1_Stage;
    /// <summary>
    /// One-shot guards, so each timed event in attack 1 fires once per swing even though its timer
    /// condition stays true on later frames.
    /// </summary>
    private bool at_1_one;
    private bool at_1_1_one;
    private bool at_1_2_one;
    public bool attack_2;
    public GameObject weaponCollider_2;
    public Transform bedro;
    private bool at_2_one;
    public bool attack_3;
    private bool at_3_one;
    private bool at_3_dive;
    private bool at_3_end;
    public bool cooldown;
    public float cooldownDuration;
    private float cooldownTimer;
    /// <summary>
    /// Mirrors the facing set by the Y rotation, where 180 means left. Lunge velocities take their
    /// sign from it, while walking uses transform.right, which flips with the rotation.
    /// </summary>
    private bool rotateLeft;
    /// <summary>
    /// Public and never set to true by this class, so the hit reaction starts from outside. It
    /// lasts DamageTakenTime seconds, counted by dmgTimer.
    /// </summary>
    public bool DamageTaken;
    public float DamageTakenTime;
    private float dmgTimer;
    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the very end of dead, so death runs once. Afterwards Update only keeps both weapon
    /// colliders off, and FixedUpdate stops moving the knight.
    /// </summary>
    private bool oneDead;
    public AudioClip attackSound;
    public AudioClip jumpSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;
    /// <summary>
    /// Together with rotateReady, limits cooldown turns to one per 0.5 s, so the knight does not
    /// flip every frame while the hero stands near its x.
    /// </summary>
    float rotateTimer;
    Rigidbody2D rb;
    [Header("Прочее")]
    public bool OnGround = true;
    bool rotateReady = true;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // After death the state logic below is skipped, and only the two weapon colliders are
        // forced off, every frame.
        if (oneDead)
        {
            weaponCollider.SetActive(false);
            weaponCollider_2.SetActive(false);
        }
        if (oneDead == false)
        {
            // Death is found by polling EnemyStats health each frame. oneDead was checked before
            // this call, so the rest of this frame's logic is skipped once dead returns.
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }


            // Counts out the 0.5 s lockout started when cooldown turns the knight. The turns
            // inside attack 1 ignore this lockout.
            if (rotateReady == false)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.5f)
                {
                    rotateReady = true;
                    rotateTimer = 0;
                }
            }
            //АТАКА
            if (attack_1 == true)
            {
                // While attack 1 runs, the weapon collider copies the sword transform every frame.
                attackTimer += Time.deltaTime;
                weaponCollider.transform.position = sword.position;
                weaponCollider.transform.rotation = sword.rotation;
                //Замахивание
                if (attack_1_Stage <= 1)
                {
                    // Runs in both stage 0 and stage 1, giving the first and the third lunge. The
                    // collider then stays on until the combo ends.
                    if (attackTimer >= 0.45 && at_1_one == false)
                    {
                        weaponCollider.SetActive(true);
                        if (rotateLeft == true)
                        {
                            rb.velocity = new Vector2(-54, 0);
                        }
                        if (rotateLeft == false)
                        {
                            rb.velocity = new Vector2(54, 0);
                        }
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                        at_1_one = true;
                    }
                    // Only in stage 1: ends the last swing after 0.7 s and hands over to the stage
                    // 2 recovery with a fresh timer.
                    if (attackTimer >= 0.7f && attack_1_Stage == 1)
                    {
                        attack_1_Stage = 2;
                        attackTimer = 0;
                        GetComponent<Animator>().SetBool("Attack1_1", false);
                        GetComponent<Animator>().SetBool("Attack1_2", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        // Velocity is zeroed only on the ground, so a knight in the air is not
                        // frozen mid-fall.
                        if (OnGround)
                        {
                            rb.velocity = new Vector2(0, 0);
                        }
                    }
                    // Before the second swing the knight re-aims at the hero, so the lunge at 1.2
                    // s follows a hero who crossed over during the first swing. A range of exactly
                    // 0 leaves the facing unchanged.
                    if (attackTimer >= 0.7f && at_1_1_one == false && attack_1_Stage < 1)
                    {
                        rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                        if (rangeToPelrinix > 0)
                        {
                            gameObject.transform.rotation = Quaternion.Euler(0, 0f, 0);
                            rotateLeft = false;
                        }
                        if (rangeToPelrinix < 0)
                        {
                            gameObject.transform.rotation = Quaternion.Euler(0, 180f, 0);
                            rotateLeft = true;
                        }
                        GetComponent<Animator>().SetBool("Attack1_1", false);
                        GetComponent<Animator>().SetBool("Attack1_2", true);
                        at_1_1_one = true;
                        if (OnGround)
                        {
                            rb.velocity = new Vector2(0, 0);
                        }
                    }
                    // Second lunge, slower than the first, sounded with the hero controller's
                    // swipeAxeSound clip.
                    if (attackTimer >= 1.2f && at_1_2_one == false && attack_1_Stage < 1)
                    {
                        if (rotateLeft == true)
                        {
                            rb.velocity = new Vector2(-42, 0);
                        }
                        if (rotateLeft == false)
                        {
                            rb.velocity = new Vector2(42, 0);
                        }
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().swipeAxeSound);
                        at_1_2_one = true;
                    }
                    // Resetting the timer and the guards lets the 0.45 s lunge fire again in stage
                    // 1.
                    if (attackTimer >= 1.4f && attack_1_Stage < 1)
                    {
                        rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                        if (rangeToPelrinix > 0)
                        {
                            gameObject.transform.rotation = Quaternion.Euler(0, 0f, 0);
                            rotateLeft = false;
                        }
                        if (rangeToPelrinix < 0)
                        {
                            gameObject.transform.rotation = Quaternion.Euler(0, 180f, 0);
                            rotateLeft = true;
                        }
                        GetComponent<Animator>().SetBool("Attack1_1", true);
                        GetComponent<Animator>().SetBool("Attack1_2", false);
                        if (OnGround)
                        {
                            rb.velocity = new Vector2(0, 0);
                        }
                        if (attack_1_Stage < 1)
                        {
                            attackTimer = 0;
                        }
                        at_1_one = false;
                        at_1_1_one = false;
                        at_1_2_one = false;
                        attack_1_Stage++;
                    }
                }
                // Stage 2 is a 0.35 s recovery. Afterwards everything attack 1 used is cleared and
                // control returns to cooldown. cooldownTimer was zeroed when the attack was
                // picked, so a full cooldownDuration passes before the next attack.
                if (attack_1_Stage >= 2)
                {
                    if (attackTimer >= 0.35)
                    {
                        attack_1 = false;
                        attack_1_Stage = 0;
                        attackTimer = 0;
                        weaponCollider.SetActive(false);
                        GetComponent<Animator>().SetBool("Attack1_1", false);
                        GetComponent<Animator>().SetBool("Attack1_2", false);
                        at_1_one = false;
                        at_1_1_one = false;
                        at_1_2_one = false;
                        cooldown = true;
                    }
                }
            }
            // Leap attack: a wind-up until 0.8 s, then a low forward leap at 64 with the jump
            // sound. The collider is off from 1.35 s, when a grounded knight also stops. The
            // animation returns to idle at 1.55 s, and the attack ends at 1.7 s.
            if (attack_2 == true)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.8 && at_2_one == false)
                {
                    if (rotateLeft == true)
                    {
                        rb.velocity = new Vector2(-64, 10);
                    }
                    if (rotateLeft == false)
                    {
                        rb.velocity = new Vector2(64, 10);
                    }
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(jumpSound);
                    at_2_one = true;
                }
                if (attackTimer < 1.3)
                {
                    // The second weapon collider is active from the first frame of the attack,
                    // including the wind-up. It follows the bedro transform while the timer is
                    // under 1.3 s.
                    weaponCollider_2.SetActive(true);
                    weaponCollider_2.transform.position = bedro.position;
                    weaponCollider_2.transform.rotation = bedro.rotation;
                }
                if (attackTimer >= 1.35)
                {
                    weaponCollider_2.SetActive(false);
                    if (OnGround)
                    {
                        rb.velocity = new Vector2(0, 0);
                    }
                }
  
                if (attackTimer >= 1.55)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 1.7f)
                {
                    attack_2 = false;
                    attackTimer = 0;
                    at_2_one = false;
                    cooldown = true;
                }
                
            }

            //Удар сверху
            if (attack_3 == true)
            {
                // Overhead strike: at 0.78 s the knight jumps at 24 across and 60 up with the
                // sword collider on. At 1.1 s it dives at 16 across and 40 down and switches to
                // Attack3_2. Landing after 0.9 s turns the collider off and restarts the timer,
                // and 0.4 s later the attack clears and hands over to cooldown.
                attackTimer += Time.deltaTime;
                weaponCollider.transform.position = sword.position;
                weaponCollider.transform.rotation = sword.rotation;
                if (attackTimer >= 0.78f && at_3_one == false)
                {
                    if (rotateLeft == true)
                    {
                        rb.velocity = new Vector2(-24, 60);
                    }
                    if (rotateLeft == false)
                    {
                        rb.velocity = new Vector2(24, 60);
                    }
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(jumpSound);
                    weaponCollider.SetActive(true);
                    at_3_one = true;
                }
                if (attackTimer >= 1.1f && at_3_dive == false)
                {
                    if (rotateLeft == true)
                    {
                        rb.velocity = new Vector2(-16, -40);
                    }
                    if (rotateLeft == false)
                    {
                        rb.velocity = new Vector2(16, -40);
                    }
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                    at_3_dive = true;
                    GetComponent<Animator>().SetBool("Attack3_1", false);
                    GetComponent<Animator>().SetBool("Attack3_2", true);
                }
                // Depends on OnGround turning false after the jump. If the knight lands before 1.1
                // s, the timer restart means the dive step is never reached before the 0.4 s
                // recovery ends the attack.
                if (attackTimer >= 0.9f && OnGround == true && at_3_end == false)
                {
                    weaponCollider.SetActive(false);
                    at_3_end = true;
                    attackTimer = 0;
                }
                if (at_3_end == true)
                {
                    if (attackTimer >= 0.4)
                    {
                        attack_3 = false;
                        attackTimer = 0;
                        at_3_one = false;
                        at_3_end = false;
                        at_3_dive = false;
                        cooldown = true;
                        GetComponent<Animator>().SetBool("Attack3_2", false);
                    }
                }

            }

            //Ожидание
            if (cooldown == true)
            {
                // Distances are refreshed every cooldown frame, and FixedUpdate walks by them.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                // Facing follows the sign of the range, at most once per 0.5 s, because
                // rotateReady stays cleared until the timer above restores it.
                if (rangeToPelrinix > 0 && rotateReady == true)
                {
                    gameObject.transform.rotation = Quaternion.Euler(0, 0f, 0);
                    rotateLeft = false;
                    rotateReady = false;
                }
                if (rangeToPelrinix < 0 && rotateReady == true)
                {
                    gameObject.transform.rotation = Quaternion.Euler(0, 180f, 0);
                    rotateLeft = true;
                    rotateReady = false;
                }
                // Both weapons stay off while waiting, whatever the last attack left on.
                weaponCollider.SetActive(false);
                weaponCollider_2.SetActive(false);
                cooldownTimer += Time.deltaTime;

                // Animation only: beyond 10 units across, the knight shows the run pose on the
                // ground or the jump pose in the air. FixedUpdate uses the same thresholds to
                // actually move it.
                if (rangeToPelrinix < -10 || rangeToPelrinix > 10)
                {
                    if (OnGround == true)
                    {
                        GetComponent<Animator>().SetBool("Run", true);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                     
                    if (OnGround == false)
                    {
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", true);
                    }
                        
                }
                if (rangeToPelrinix >= -10 && rangeToPelrinix <= 10)
                {
                    if (OnGround == true)
                    {
                        // Close in x, but the hero is far above or below, so the knight keeps
                        // running. For example, a hero 15 units higher gives a height of 15, which
                        // is above 12.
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
                        
                    if (OnGround == false)
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Jump", true);
                    }
                     
                }
                // Attack window: within 13 units across, grounded, cooldownDuration elapsed, and
                // the hero between 4 below and 12 above. Walking stops at 10 units, so an attack
                // can start while the knight is still approaching. For example, at range 12 it
                // walks until the cooldown runs out, then attacks from there.
                if (rangeToPelrinix >= -13 && rangeToPelrinix <= 13 && OnGround && cooldownTimer >= cooldownDuration && heightToPelrinix > -4 && heightToPelrinix < 12)
                {
                    // With int arguments the upper bound is excluded, so x is 1, 2 or 3, each
                    // equally likely.
                    int x  = Random.Range(1, 4);
                    if (x == 1)
                    {
                        attack_1 = true;
                        GetComponent<Animator>().SetBool("Attack1_1", true);
                    }
                        
                    if (x == 2)
                    {
                        attack_2 = true;
                        GetComponent<Animator>().SetBool("Attack_2", true);
                    }

                    if (x == 3)
                    {
                        attack_3 = true;
                        GetComponent<Animator>().SetBool("Attack3_1", true);
                    }
                        
                    // Zeroing the timer here means the next wait counts from 0 once the attack
                    // hands back to cooldown.
                    cooldown = false;
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
            }
            //ПОЛУЧЕНИЕ УРОНА
            if (DamageTaken == true)
            {
                // While stunned, every frame clears all attack flags, one-shot guards, attack
                // animations and both colliders, so a hit cancels any attack at any point.
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Attack1_1", false);
                GetComponent<Animator>().SetBool("Attack1_2", false);
                GetComponent<Animator>().SetBool("Attack_2", false);
                GetComponent<Animator>().SetBool("Attack3_1", false);
                GetComponent<Animator>().SetBool("Attack3_2", false);
                GetComponent<Animator>().SetBool("Run", false);
                attack_1 = false;
                attack_2 = false;
                attack_3 = false;
                at_1_one = false;
                at_1_1_one = false;
                at_1_2_one = false;
                at_2_one = false;
                at_3_one = false;
                at_3_end = false;
                at_3_dive = false;
                attackTimer = 0;
                weaponCollider.SetActive(false);
                weaponCollider_2.SetActive(false);
                dmgTimer += Time.deltaTime;
                if (weaponCollider != null)
                {
                    weaponCollider.SetActive(false);
                }
                // Recovery enters cooldown with the timer 0.15 s short of cooldownDuration. The
                // knight can therefore strike back 0.15 s later if the hero is in the window.
                if (dmgTimer >= DamageTakenTime)
                {
                    dmgTimer = 0;
                    DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    cooldownTimer = cooldownDuration - 0.15f;
                    cooldown = true;
                }
            }
        }
        
    }
    void FixedUpdate()
    {
        
        // Moves the transform directly, not the rigidbody. transform.right points left when the Y
        // rotation is 180, so one formula covers both facings. The conditions match the run
        // animation in Update: range 8 with height 2 stands still, while range 8 with height 20
        // walks.
        if (oneDead == false)
        {
            if (cooldown == true && DamageTaken == false)
            {
                if (rangeToPelrinix < -10 || rangeToPelrinix > 10)
                {
                    transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
                }
                if (rangeToPelrinix >= -10 && rangeToPelrinix <= 10)
                {
                    if(heightToPelrinix < -4 || heightToPelrinix > 12)
                    {
                        transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Entry point for other code. Until cooldown is set, for example here, the knight only counts
    /// its rotate timer and checks its health.
    /// </summary>
    public void start()
    {
        cooldown = true;
        agr = true;
    }
    /// <summary>
    /// Runs once: it stops all attack states and animations, then rewards the hero with sound,
    /// experience and kill statistics. It opens this knight's bestiary entry, rolls for a heart and
    /// maybe a trophy, and finally sets oneDead.
    /// </summary>
    void dead()
    {


        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack1_1", false);
        GetComponent<Animator>().SetBool("Attack1_2", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack3_1", false);
        GetComponent<Animator>().SetBool("Attack3_2", false);
        GetComponent<Animator>().SetBool("DamageTaken", false);
        GetComponent<Animator>().SetBool("Run", false);
        attack_1 = false;
        attack_2 = false;
        attack_3 = false;
        weaponCollider.SetActive(false);
        weaponCollider_2.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp + expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled += 1;
        // EnemiesFound grows only while the bestiary entry is still closed. The entry is opened
        // below, so later kills skip this step.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }
        // plusKills runs before the count is shown and before the trophy check, so both include
        // this kill.
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().knight;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // Russian, Ukrainian and Belarusian systems get stateText; any other language gets
        // EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        // Both rolls use the int overload of Random.Range, which gives 0 to 99.
        float x = UnityEngine.Random.Range(0, 100);
        // h is the hero's health as a percent of maxHealth, and the lower it is, the likelier a
        // heart. For example, 40 of 100 gives h = 40, which is in the 25 to 50 band, so a heart
        // spawns when x <= 35. Above 75 no heart drops.
        float h = ((GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100) / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth);
        if (h <= 75 && h > 50)
        {
            if (x <= 15)
            {
                // Drops are parented to the parent of the next room's destrEffect object.
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (h <= 50 && h > 25)
        {
            if (x <= 35)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (h <= 25)
        {
            if (x <= 60)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        // Example: with needKillsToTrophy 5 and percentToDropTrophy 10, from the fifth knight kill
        // on, each death drops the trophy when z is 0 to 9.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().knight >= needKillsToTrophy)
        {
            float z = UnityEngine.Random.Range(0, 100);
            if (z < percentToDropTrophy)
            {
                GameObject droppedTrophy = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                // The spawned pickup receives trophyScript as its itemScript.
                droppedTrophy.GetComponent<GetEnquip>().itemScript = trophyScript;
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped += 1;
                // Russian, Ukrainian and Belarusian select stateText here; every other language gets EngStateText.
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
        
        // Set last, after all rewards, so Update never calls dead again.
        oneDead = true;
    }
}
