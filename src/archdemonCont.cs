/*
 * Drives a boss enemy from a per-frame state machine. Update first checks for death, then runs
 * whichever of three timed attacks is active. While in cooldown it faces the hero, plays run or
 * jump animations and picks the next attack by distance, and a damage stun then cancels whatever
 * is running. FixedUpdate moves the body along its facing only during cooldown without a stun. The
 * attack flags, attackTimer and cooldown form a cycle: cooldown picks an attack, and the attack
 * ends by setting cooldown back. Nothing moves or attacks until start() or an outside script sets
 * cooldown, and dead() runs once to hand out rewards.
 */
using UnityEngine;

public class archdemonCont : MonoBehaviour
{
    /* Поступление команд */
    public bool agr;

    /* Передвижение */
    public float agrSpeed;
    /// <summary>
    /// Horizontal offset, hero minus boss, refreshed only during cooldown; its sign picks the
    /// facing and its size picks the attack set.
    /// </summary>
    public float rangeToPelrinix;
    /// <summary>
    /// Vertical offset, hero minus boss; attacks start only while it lies strictly between -4 and
    /// 12.
    /// </summary>
    public float heightToPelrinix;

    [Header("Атака")]
    private float attackTimer;
    
    /* Атака 1 */
    public bool attack_1;
    /// <summary>
    /// Hit zone moved onto a hand transform during melee windows and switched off otherwise,
    /// including every frame after death.
    /// </summary>
    public GameObject weaponCollider;
    public Transform rightLogot;
    public Transform leftLogot;
    /// <summary>
    /// One-shot guard: in attack 1 it limits the lunge and swing sound to one frame, and in attack
    /// 2 it limits the shockwave spawn. Both attacks share it, so both resets clear it.
    /// </summary>
    private bool attack_1_one;
    
    /* Атака 2 */
    public bool attack_2;
    public GameObject shockwave;
    public Transform shockwaveSpawn;
    /// <summary>
    /// Together with sh2, makes the punch sound and the first shockwave sound play once per attack
    /// 2.
    /// </summary>
    private bool sh;
    private bool sh2;
    
    /* Атака 3 */
    public bool attack_3;
    public GameObject darkball;
    public Transform darkballSpawn;
    /// <summary>
    /// Time since the last darkball in attack 3; it resets to zero after each shot, so shots are at
    /// least 0.07 s apart.
    /// </summary>
    private float ballsTimer;
    
    /* Кд атаки */
    public bool cooldown;
    /// <summary>
    /// Minimum time spent in cooldown before the next attack may start.
    /// </summary>
    public float cooldownDuration;
    private float cooldownTimer;
    /// <summary>
    /// Set when the boss was last turned to face -x; picks the sign of the attack 1 lunge.
    /// </summary>
    private bool rotateLeft;

    /* Ранен */
    public bool DamageTaken;
    /// <summary>
    /// Set from outside to start a stun; the Update damage block clears it after DamageTakenTime.
    /// </summary>
    public float DamageTakenTime;
    private float dmgTimer;

    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Latches after dead() so the rewards run once and Update afterwards only keeps the weapon
    /// collider off.
    /// </summary>
    private bool oneDead;

    /* Звуковые эффекты */
    public AudioClip shockwaveSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    [Header("Приз")]
    public int needKillsToTrophy;
    /// <summary>
    /// Drop chance in percent, compared against an integer roll of 0 to 99; a value of 30 wins on
    /// 30 of 100 outcomes.
    /// </summary>
    public float percentToDropTrophy;
    public GameObject trophy;
    /// <summary>
    /// Handed to the spawned trophy's GetEnquip as its itemScript.
    /// </summary>
    public GameObject trophyScript;
    /// <summary>
    /// Time since the last turn; turning stays locked until it passes 0.5 s.
    /// </summary>
    private float rotateTimer;
    /// <summary>
    /// Optional plot object whose isTrue flag is set on death.
    /// </summary>
    public GameObject archPlot;

    [Header("Прочее")]
    public bool OnGround = true;
    /// <summary>
    /// Cleared on each turn so the boss cannot flip back and forth every frame when the hero stands
    /// near its x.
    /// </summary>
    private bool rotateReady = true;

    // Update is called once per frame
    void Update()
    {
        // After death, this is all Update still does.
        if (oneDead)
        {
            weaponCollider.SetActive(false);
        }

        if (!oneDead)
        {
            // Checked before any attack logic so a dying boss does not advance an attack in the
            // same frame; the return skips the rest of this frame.
            if (gameObject.GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }

            // Turn lock: rotateTimer counts up after a turn and reopens turning once it passes 0.5
            // s.
            if (rotateReady == false)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.5f)
                {
                    rotateReady = true;
                    rotateTimer = 0;
                }
            }

            // Attack 1 timeline, with attackTimer in seconds: the hit zone sits on the right hand
            // from 0.45 to 1.1, the lunge comes at 0.8, the idle animation runs from 1.1, and at
            // 1.3 everything resets and cooldown resumes.
            if (attack_1)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.45f && attackTimer < 1.1f)
                {
                    weaponCollider.SetActive(true);
                    weaponCollider.transform.position = rightLogot.position;
                    weaponCollider.transform.rotation = rightLogot.rotation;
                }
                // The lunge sets a 45-unit horizontal velocity in the facing direction once; after
                // turning to -x, for example, it is (-45, 0).
                if (attackTimer >= 0.8f && attack_1_one == false)
                {
                    if (rotateLeft == false)
                    {
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(45, 0);
                    }
                    if (rotateLeft == true)
                    {
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-45, 0);
                    }
                    
                    // Sounds are played through the hero's controller, here using one of its own
                    // clips.
                    gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().swipeAxeSound);
                    attack_1_one = true;
                }
                if (attackTimer >= 1.1f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_1", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", true);
                    weaponCollider.SetActive(false);
                }
                // The gap from 1.1 to 1.3 holds the boss idle before cooldown starts moving it
                // again.
                if (attackTimer >= 1.3f)
                {
                    attack_1 = false;
                    attackTimer = 0;
                    attack_1_one = false;
                    cooldown = true;
                }
            }

            // Attack 2 timeline: the hit zone sits on the left hand from 0.65 to 1.0, the punch
            // sound plays at 0.76, a shockwave sound at 0.90, the shockwave spawns at 0.97, idle
            // runs from 1.2, and everything resets at 1.6.
            if (attack_2)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.65f && attackTimer < 1f)
                {
                    weaponCollider.SetActive(true);
                    weaponCollider.transform.position = leftLogot.position;
                    weaponCollider.transform.rotation = leftLogot.rotation;
                }
                if (attackTimer >= 0.76 && sh == false)
                {
                    gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().punchSound);
                    sh = true;
                }
                if (attackTimer >= 0.90 && sh2 == false)
                {
                    gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(shockwaveSound);
                    sh2 = true;
                }
                if (attackTimer >= 0.97f && attack_1_one == false)
                {
                    // The shockwave is parented under the same transform as the room's destruction
                    // effect and given the hero as its Arrow target.
                    GameObject sh = Instantiate(shockwave, shockwaveSpawn.position, shockwaveSpawn.rotation, gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    sh.GetComponent<Arrow>().Pelrinix = gameObject.GetComponent<EnemyStats>().hero;
                    gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(shockwaveSound);
                    attack_1_one = true;
                }
                // The window above stops moving the hit zone at 1.0 without disabling it, so this
                // turns it off.
                if (attackTimer >= 1f && attackTimer < 1.2f)
                {
                    weaponCollider.SetActive(false);
                }
                if (attackTimer >= 1.2f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_2", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", true);
                }
                // Clears every one-shot flag so the next attack 2 replays its sounds and spawn.
                if (attackTimer >= 1.6f)
                {
                    attack_2 = false;
                    attackTimer = 0;
                    attack_1_one = false;
                    sh = false;
                    sh2 = false;
                    cooldown = true;
                }
            }

            // Attack 3 timeline: darkballs fire from 0.3 to 1.05, idle runs from 1.05, and
            // everything resets at 1.4.
            if (attack_3)
            {
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.3f && attackTimer < 1.05f)
                {
                    ballsTimer += Time.deltaTime;
                    // Because ballsTimer restarts at zero, the first shot comes at 0.37 or later
                    // and shots are at least 0.07 apart. At most ten fit before 1.05, since 0.37 +
                    // 9 × 0.07 = 1.00.
                    if (ballsTimer >= 0.07f)
                    {
                        GameObject arrow = Instantiate(darkball, darkballSpawn.position, darkballSpawn.rotation, gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        arrow.GetComponent<Arrow>().Pelrinix = gameObject.GetComponent<EnemyStats>().hero;
                        gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
                        ballsTimer = 0;
                    }
                }
                if (attackTimer >= 1.05f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_3", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 1.4f)
                {
                    attack_3 = false;
                    attackTimer = 0;
                    ballsTimer = 0;
                    cooldown = true;
                }
            }

            // An attack that ended above set cooldown this frame, so this block already runs in
            // that same frame.
            if (cooldown)
            {
                rangeToPelrinix = gameObject.GetComponent<EnemyStats>().hero.transform.position.x - gameObject.transform.position.x;
                heightToPelrinix = gameObject.GetComponent<EnemyStats>().hero.transform.position.y - gameObject.transform.position.y;

                // With rangeToPelrinix exactly 0, neither turn happens.
                if (rangeToPelrinix > 0 && rotateReady == true)
                {
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                    rotateLeft = false;
                    rotateReady = false;
                }
                if (rangeToPelrinix < 0 && rotateReady == true)
                {
                    gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
                    rotateLeft = true;
                    rotateReady = false;
                }
                
                // Counts toward cooldownDuration even while airborne, though an attack starts only
                // on the ground.
                cooldownTimer += Time.deltaTime;
                if (OnGround == true)
                {
                    gameObject.GetComponent<Animator>().SetBool("Run", true);
                    gameObject.GetComponent<Animator>().SetBool("Idle", false);
                    gameObject.GetComponent<Animator>().SetBool("Jump", false);
                }
                if (OnGround == false)
                {
                    gameObject.GetComponent<Animator>().SetBool("Run", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", false);
                    gameObject.GetComponent<Animator>().SetBool("Jump", true);
                }

                // Если Гуни рядом, архидемон атакует
                if (rangeToPelrinix >= -14 && rangeToPelrinix <= 14 && OnGround == true && cooldownTimer >= cooldownDuration && heightToPelrinix > -4 && heightToPelrinix < 12)
                {
                    // Close range (|dx| ≤ 14). Random.Range with int bounds excludes the upper
                    // one, so Range(1, 4) picks attack 1, 2 or 3 with equal chance.
                    int attackRandom = UnityEngine.Random.Range(1, 4);
                    if (attackRandom == 1)
                    {
                        attack_1 = true;
                        gameObject.GetComponent<Animator>().SetBool("Attack_1", true);
                    }
                    if (attackRandom == 2)
                    {
                        attack_2 = true;
                        gameObject.GetComponent<Animator>().SetBool("Attack_2", true);
                    }
                    if (attackRandom == 3)
                    {
                        attack_3 = true;
                        gameObject.GetComponent<Animator>().SetBool("Attack_3", true);
                    }

                    // Leaving cooldown stops FixedUpdate movement and freezes the facing until the
                    // attack ends.
                    cooldown = false;
                    cooldownTimer = 0;

                    gameObject.GetComponent<Animator>().SetBool("Run", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", false);
                    gameObject.GetComponent<Animator>().SetBool("Jump", false);
                }
                // Far range is 14 < |dx| ≤ 50, with the same height and timer rules. The two
                // ranges are disjoint, so only one branch can start an attack per frame.
                if ((rangeToPelrinix < -14 || rangeToPelrinix > 14) && OnGround == true)
                {
                    if (cooldownTimer >= cooldownDuration && heightToPelrinix > -4 && heightToPelrinix < 12 && rangeToPelrinix >= -50 && rangeToPelrinix <= 50)
                    {
                        // Range(1, 3) yields 1 or 2, so only the shockwave or darkball attack is
                        // chosen; the lunge needs close range.
                        int attackRandom = UnityEngine.Random.Range(1, 3);
                        if (attackRandom == 1)
                        {
                            attack_2 = true;
                            gameObject.GetComponent<Animator>().SetBool("Attack_2", true);
                        }
                        if (attackRandom == 2)
                        {
                            attack_3 = true;
                            gameObject.GetComponent<Animator>().SetBool("Attack_3", true);
                        }

                        cooldown = false;
                        cooldownTimer = 0;

                        gameObject.GetComponent<Animator>().SetBool("Run", false);
                        gameObject.GetComponent<Animator>().SetBool("Idle", false);
                        gameObject.GetComponent<Animator>().SetBool("Jump", false);
                    }
                }
            }

            // Stun: this runs after the cooldown block, so an attack chosen this frame is cleared
            // before its timeline starts. Animator flags and attack state are reset on every
            // stunned frame.
            if (DamageTaken == true)
            {
                gameObject.GetComponent<Animator>().SetBool("DamageTaken", true);
                gameObject.GetComponent<Animator>().SetBool("Jump", false);
                gameObject.GetComponent<Animator>().SetBool("Idle", false);
                gameObject.GetComponent<Animator>().SetBool("Attack_1", false);
                gameObject.GetComponent<Animator>().SetBool("Attack_2", false);
                gameObject.GetComponent<Animator>().SetBool("Attack_3", false);
                gameObject.GetComponent<Animator>().SetBool("Run", false);

                attack_1 = false;
                attack_2 = false;
                attack_3 = false;
                attack_1_one = false;
                sh = false;
                sh2 = false;
                attackTimer = 0;

                weaponCollider.SetActive(false);

                dmgTimer += Time.deltaTime;
                if (weaponCollider != null)
                {
                    weaponCollider.SetActive(false);
                }

                if (dmgTimer >= DamageTakenTime)
                {
                    dmgTimer = 0;
                    DamageTaken = false;
                    gameObject.GetComponent<Animator>().SetBool("DamageTaken", false);
                    // Primes the timer so that, with the hero in range and the boss grounded, the
                    // next attack can start 0.15 s after the stun ends.
                    cooldownTimer = cooldownDuration - 0.15f;
                    cooldown = true;
                }
            }
        }
    }

    /// <summary>
    /// Moves at agrSpeed units per second along transform.right, which points to -x after the 180°
    /// turn, so the boss walks toward the side it faces.
    /// </summary>
    void FixedUpdate()
    {
        if (!oneDead)
        {
            if (cooldown && !DamageTaken)
            {
                transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Starts the chase: once cooldown is set, Update begins facing, running and picking attacks.
    /// </summary>
    public void start()
    {
        cooldown = true;
        agr = true;
    }

    /// <summary>
    /// Called from Update once EnemyStats health is zero or below. Plays the death animation, stops
    /// attacks, and hands out rewards, drops and the plot flag before latching oneDead.
    /// </summary>
    private void dead()
    {
        gameObject.GetComponent<Animator>().SetBool("Dead", true);
        gameObject.GetComponent<Animator>().SetBool("Jump", false);
        gameObject.GetComponent<Animator>().SetBool("Idle", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_1", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_2", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_3", false);
        gameObject.GetComponent<Animator>().SetBool("Run", false);
        gameObject.GetComponent<Animator>().SetBool("DamageTaken", false);

        attack_1 = false;
        attack_2 = false;
        attack_3 = false;

        weaponCollider.SetActive(false);

        gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled += 1;
        // EnemiesFound counts only the kill that first opens this bestiary entry, because IsOpen
        // is set true further down.
        if (!gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }
        gameObject.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(gameObject.GetComponent<EnemyStats>().enemyID);
        gameObject.GetComponent<EnemyStats>().killsText.text = "" + gameObject.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().archdemon;
        gameObject.GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        // Russian, Ukrainian and Belarusian systems get stateText; all other languages get
        // EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        // Шанс выпадения сердечка
        float spawnHeart_1 = UnityEngine.Random.Range(0, 100);
        // Hero health as a percent of max; 3 of 4, for example, gives 75. Against the 0–99 roll, a
        // heart drops on 16 of 100 rolls when health is above 50 up to 75, on 36 of 100 when above
        // 25 up to 50, and on 61 of 100 at 25 or less. Above 75, no heart drops.
        float percent = gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        if (percent <= 75 && percent > 50 && spawnHeart_1 <= 15)
        {
            Instantiate(gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, this.transform.position, Quaternion.identity, gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (percent <= 50 && percent > 25 && spawnHeart_1 <= 35)
        {
            Instantiate(gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, this.transform.position, Quaternion.identity, gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (percent <= 25 && spawnHeart_1 <= 60)
        {
            Instantiate(gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, this.transform.position, Quaternion.identity, gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        // Шанс выпадения приза
        if (gameObject.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().archdemon >= needKillsToTrophy)
        {
            // Integer roll of 0 to 99 stored as a float; the trophy drops when the roll is below
            // percentToDropTrophy.
            float trophyState = UnityEngine.Random.Range(0, 100);
            if (trophyState < percentToDropTrophy)
            {
                GameObject azure = Instantiate(trophy, transform.position, Quaternion.identity, gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                azure.GetComponent<GetEnquip>().itemScript = trophyScript;
                gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped += 1;
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    gameObject.GetComponent<EnemyStats>().trophyText.text = gameObject.GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    gameObject.GetComponent<EnemyStats>().trophyText.text = gameObject.GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
                }
                gameObject.GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
            }
        }

        // Если есть - сюжетное событие
        if (archPlot != null)
        {
            archPlot.GetComponent<plotsObjects>().isTrue = true;
        }
        
        // Set last, so from the next frame Update skips everything except disabling the hit zone.
        oneDead = true;
    }
}
