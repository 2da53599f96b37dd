/*
 * Drives a ground enemy that, once woken, runs toward the hero, alternates between bomb shots and
 * a forward lunge, and hands out rewards when it dies. Update is a flag-driven state machine.
 * While cooldown is set the enemy chases and waits. attack_1 or attack_2 plays one timed attack
 * and then hands back to cooldown. DamageTaken interrupts both for a set time. FixedUpdate moves
 * the enemy only while it is chasing and not hurt. OnGround gates both the run/jump animation and
 * whether a new attack may start. Health is read from the sibling EnemyStats, and dead runs once
 * when it reaches zero.
 */
using UnityEngine;

public class ShooterCont : MonoBehaviour
{ 
    public bool agr;
    /// <summary>
    /// Chase speed in units per second; FixedUpdate moves along transform.right by this times the
    /// fixed step.
    /// </summary>
    public float agrSpeed;

    /// <summary>
    /// Hero x minus enemy x, refreshed only while cooldown is set; positive means the hero is to
    /// the right. Within ±15 counts as near, between ±15 and ±50 as far, and beyond that no attack
    /// starts.
    /// </summary>
    public float rangeToPelrinix;
    /// <summary>
    /// Hero y minus enemy y; an attack may begin only while this lies strictly between -4 and 12.
    /// </summary>
    public float heightToPelrinix;

    /// <summary>
    /// OnGround is kept current by ShooterGroundCheck; false switches the chase animation to Jump
    /// and blocks new attacks.
    /// </summary>
    [Header("Прочее")]
    public bool OnGround = true;

    [Header("Атака")]
    private float attacktimer;
    private bool attackone;
    /// <summary>
    /// A shooting attack is in progress; attackUp picks the spawn point and arc the bomb uses.
    /// </summary>
    public bool attack_1;
    /// <summary>
    /// Prefab cloned for each shot; its Arrow damagePercent is set on this reference when an attack
    /// is chosen, so the clone carries that value.
    /// </summary>
    public GameObject bomb;
    public Transform bombSpawn_1;
    public Transform bombSpawn_2;
    /// <summary>
    /// Guards the once-per-attack action (bomb spawn or lunge) so it fires on a single frame even
    /// though the timer stays past the threshold; both attacks share this guard.
    /// </summary>
    private bool attack_1_one = false;
    /// <summary>
    /// True uses bombSpawn_1 and an upward arc; false uses bombSpawn_2 and a downward arc.
    /// </summary>
    private bool attackUp;
    public bool attack_2;
    /// <summary>
    /// Chasing state: facing updates, cooldowntimer runs, FixedUpdate moves the enemy, and a new
    /// attack may be chosen.
    /// </summary>
    public bool cooldown;
    /// <summary>
    /// Seconds cooldowntimer must reach before the next attack can start.
    /// </summary>
    public float cooldownDuration;
    private float cooldowntimer;
    /// <summary>
    /// True once turned 180° about Y to face left; it picks the sign of the bomb and recoil
    /// velocities.
    /// </summary>
    private bool rotateLeft;
    /// <summary>
    /// Allows a facing change. It is cleared on each turn and restored after 0.5 s, so the enemy
    /// turns at most once per half second.
    /// </summary>
    private bool rotateReady = true;

    //Смерть
    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead; after that, Update and FixedUpdate do nothing, so death rewards are
    /// given once.
    /// </summary>
    private bool oneDead;
    public AudioClip bombShot;
    public AudioClip attackSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    //Тригеры
    public bool DamageTaken = false;
    /// <summary>
    /// Seconds spent in the current hurt state, compared against DamageTakenTime.
    /// </summary>
    private float DMGtimer = 0f;
    public float DamageTakenTime;

    [Header("Приз")]
    public int needKillsToTrophy;
    /// <summary>
    /// Chance out of 100 for the trophy. It is compared with an integer roll from 0 to 99, so 10
    /// passes on rolls 0–9, a 10% chance.
    /// </summary>
    public float percentToDropTrophy;
    public GameObject trophy;
    /// <summary>
    /// Assigned to the dropped trophy's GetEnquip.itemScript.
    /// </summary>
    public GameObject trophyScript;

    /// <summary>
    /// Times the half-second turn lock.
    /// </summary>
    private float timer = 0f;

    private void Update()
    {
        if (!oneDead)
        {
            // Death is checked first, so no attack or movement step runs on the frame health
            // reaches zero; the return skips the rest of that frame.
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }
            
            // Counts out the turn lock: after a turn at t=0, the next turn is allowed on the first
            // frame past t=0.5.
            if (rotateReady == false)
            {
                timer = timer + Time.deltaTime;
                if (timer > 0.5f)
                {
                    rotateReady = true;
                    timer = 0;
                }
            }

            if (attack_1 == true) //Атака острел вперед и вниз-вперед
            {
                attacktimer = attacktimer + Time.deltaTime;
                // At 0.5 s the bomb is spawned once. It is parented under the parent of the hero's
                // next-room destroy effect, given the hero as target, and launched toward the
                // facing side, while the enemy is pushed back at 25 the opposite way.
                if (attacktimer >= 0.5f && !attack_1_one)
                {
                    if (attackUp)
                    {
                        GameObject bombOnGround = Instantiate(bomb, bombSpawn_1.position, transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        bombOnGround.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        if (rotateLeft == false)
                        {
                            // Facing right: the high shot flies at (55, 16) and the recoil goes
                            // left.
                            bombOnGround.GetComponent<Rigidbody2D>().velocity = new Vector2(55, 16);
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-25, 0);
                        }
                        if (rotateLeft == true)
                        {
                            bombOnGround.GetComponent<Rigidbody2D>().velocity = new Vector2(-55, 16);
                            GetComponent<Rigidbody2D>().velocity = new Vector2(25, 0);
                        }
                    }
                    if (!attackUp)
                    {
                        GameObject bombOnGround = Instantiate(bomb, bombSpawn_2.position, transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        bombOnGround.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        if (rotateLeft == false)
                        {
                            // The low shot is faster and falls: (60, -22) when facing right.
                            bombOnGround.GetComponent<Rigidbody2D>().velocity = new Vector2(60, -22);
                            GetComponent<Rigidbody2D>().velocity = new Vector2(-25, 0);
                        }
                        if (rotateLeft == true)
                        {
                            bombOnGround.GetComponent<Rigidbody2D>().velocity = new Vector2(-60, -22);
                            GetComponent<Rigidbody2D>().velocity = new Vector2(25, 0);
                        }
                    }
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(bombShot);
                    attack_1_one = true;
                }
                // From 0.8 s the attack animation bools are cleared, while the enemy stays locked
                // in the attack state.
                if (attacktimer >= 0.8f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                // At 1.1 s the attack ends and control returns to chasing; cooldowntimer was
                // already reset when the attack was chosen.
                if (attacktimer >= 1.1f)
                {
                    attack_1_one = false;
                    attack_1 = false;
                    attacktimer = 0;
                    cooldown = true;
                }
            }

            if (attack_2 == true)
            {
                attacktimer = attacktimer + Time.deltaTime;
                // The lunge fires at 0.65 s, setting velocity 40 toward the facing side; it reuses
                // attack_1_one as its once-only guard.
                if (attacktimer >= 0.65f && !attack_1_one)
                {
                    if (rotateLeft == false)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(40, 0);
                    }
                    if (rotateLeft == true)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-40, 0);
                    }
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                    attack_1_one = true;
                }
                // From 1.0 s the lunge animation gives way to Idle; the state itself ends at 1.2
                // s.
                if (attacktimer >= 1f)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attacktimer >= 1.2f)
                {
                    attack_2 = false;
                    attacktimer = 0;
                    attack_1_one = false;
                    cooldown = true;
                }
            }
            
            if (cooldown == true)
            {
                // Offsets are measured only while chasing, so during an attack or hurt state the
                // values from the last chase frame remain.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                // Turns toward the hero only when the turn lock allows; at exactly zero offset
                // neither branch runs and the facing stays.
                if (rangeToPelrinix > 0 && rotateReady == true)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    rotateLeft = false;
                    rotateReady = false;
                }
                if (rangeToPelrinix < 0 && rotateReady == true)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    rotateLeft = true;
                    rotateReady = false;
                }
                            
                // cooldowntimer keeps running while the enemy is in the air, so an attack can
                // start on the first grounded frame after the duration has passed.
                cooldowntimer = cooldowntimer + Time.deltaTime;
                            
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
                            
                // Near band, |dx| ≤ 15. Random.Range(1, 3) on integers yields 1 or 2. A 1 picks
                // the low bomb shot (attack_1, attackUp false, animation Attack_2); a 2 picks the
                // lunge (attack_2, animation Attack_3).
                if (rangeToPelrinix >= -15 && rangeToPelrinix <= 15 && OnGround == true)
                {
                    if (cooldowntimer >= cooldownDuration && heightToPelrinix > -4 && heightToPelrinix < 12)
                    {
                        int rand = Random.Range(1, 3);
                        if (rand == 1)
                        {
                            attack_1 = true;
                            GetComponent<Animator>().SetBool("Attack_2", true);
                            attackUp = false;
                            bomb.GetComponent<Arrow>().damagePercent = 140;
                        }
                        if (rand == 2)
                        {
                            attack_2 = true;
                            GetComponent<Animator>().SetBool("Attack_3", true);
                            bomb.GetComponent<Arrow>().damagePercent = 140;
                        }
                        // Leaving the chase state stops FixedUpdate movement and facing updates
                        // until the attack ends.
                        cooldown = false;
                        cooldowntimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                                
                    }
                }
                // Far band, 15 < |dx| ≤ 50. Both choices are bomb shots, high (Attack_1, attackUp
                // true) or low (Attack_2). Example: the hero is 30 units right and 5 above, the
                // cooldown has elapsed and the enemy is grounded, so one of the two shots starts.
                // Beyond 50 the enemy just keeps chasing.
                if ((rangeToPelrinix < -15 || rangeToPelrinix > 15) && OnGround == true)
                {
                    if (cooldowntimer >= cooldownDuration && heightToPelrinix > -4 && heightToPelrinix < 12 && rangeToPelrinix >= -50 && rangeToPelrinix <= 50)
                    {
                        int rand = Random.Range(1, 3);
                        if (rand == 1)
                        {
                            attack_1 = true;
                            GetComponent<Animator>().SetBool("Attack_1", true);
                            attackUp = true;
                            bomb.GetComponent<Arrow>().damagePercent = 140;
                        }
                        if (rand == 2)
                        {
                            attack_1 = true;
                            GetComponent<Animator>().SetBool("Attack_2", true);
                            attackUp = false;
                            bomb.GetComponent<Arrow>().damagePercent = 140;
                        }
                        cooldown = false;
                        cooldowntimer = 0;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                }
            }

            // The hurt state cancels any attack on every frame it lasts, including the once-only
            // guard and the shared timer, so an interrupted bomb or lunge does not resume.
            if (DamageTaken == true)
            {
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Attack_1", false);
                GetComponent<Animator>().SetBool("Attack_2", false);
                GetComponent<Animator>().SetBool("Attack_3", false);
                GetComponent<Animator>().SetBool("Run", false);
                attack_1 = false;
                attack_2 = false;
                attack_1_one = false;
                attacktimer = 0;
                    
                DMGtimer = DMGtimer + Time.deltaTime;
                if (DMGtimer >= DamageTakenTime)
                {
                    DMGtimer = 0;
                    DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    // Recovery resumes with the cooldown timer 0.15 s short of full. With
                    // cooldownDuration 2 it restarts at 1.85, so an attack can follow 0.15 s after
                    // recovery if the range, height and ground checks pass.
                    cooldowntimer = cooldownDuration - 0.15f;
                    cooldown = true;
                }
            }
        }
    }

    private void FixedUpdate()
    {
        // Moves along transform.right, which points left after the 180° turn, so the enemy always
        // moves the way it faces; movement stops during attacks, the hurt state and after death.
        if (!oneDead && cooldown == true && DamageTaken == false)
        {
            transform.position = transform.position + transform.right * agrSpeed * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Wakes the enemy by putting it straight into the chase state.
    /// </summary>
    public void start()
    {
        cooldown = true;
        agr = true;
    }

    /// <summary>
    /// Runs on the frame health drops to zero. It switches the animator to Dead, then grants
    /// experience, statistics and bestiary entries, rolls for a heart and a trophy, and finally
    /// sets oneDead.
    /// </summary>
    private void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true); 
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("DamageTaken", false);
        attack_1 = false;

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        //Exp
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;

        //Statistics
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;

        // EnemiesFound counts only the kill that first opens this bestiary entry; the entry is
        // marked open further down.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }
                    
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // The kill label shows the hero's shooter counter after plusKills has been given this
        // enemy's ID.
        GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().shooter;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<UnityEngine.UI.Button>().interactable = true;

        // Russian, Ukrainian and Belarusian system languages get stateText; all others get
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

        //Hearts
        float heartRand = Random.Range(0, 100);
        // a is the hero's health as a percent of max health, and the heart roll is an integer from
        // 0 to 99. If 50 < a ≤ 75, a heart drops on roll ≤ 15 (16%); if 25 < a ≤ 50, on ≤ 35
        // (36%); if a ≤ 25, on ≤ 60 (61%). Above 75 nothing drops. Example: 30 of 100 health gives
        // a = 30, the middle band.
        float a = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        if (a <= 75 && a > 50)
        {
            if (heartRand <= 15)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (a <= 50 && a > 25)
        {
            if (heartRand <= 35)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (a <= 25)
        {
            if (heartRand <= 60)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        
        //Priz
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().shooter >= needKillsToTrophy)
        {
            // The trophy roll happens only once the kill threshold is met; it uses the same 0–99
            // integer roll against percentToDropTrophy.
            float rand = Random.Range(0, 100);
            if (rand < percentToDropTrophy)
            {
                GameObject trophyCopy = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                trophyCopy.GetComponent<GetEnquip>().itemScript = trophyScript;

                // Each dropped trophy is counted in the hero's statistics.
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;

                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
                }
                    
                // Marks the trophy text entry as open after writing its localized label.
                GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
            }
        }

        // Set last, so everything above runs on exactly one frame.
        oneDead = true;
    }
}
