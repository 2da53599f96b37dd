/*
 * Runs one enemy as a frame-by-frame state machine driven by timers and flags. After start() and a
 * 0.2 s delay, it alternates between a cooldown phase and an attack. In the cooldown phase it
 * turns toward the hero and chases it. The attack is chosen by horizontal distance: a spear lunge
 * within 11 units, a thrown spear beyond that. Update owns every timer and flag, and FixedUpdate
 * only moves the body during the cooldown phase, using the distances Update last stored. Nothing
 * here sets DamageTaken to true; while it is set it cancels any attack, and when the stun ends the
 * enemy either resumes the cooldown or dashes backward. When EnemyStats.Health reaches zero,
 * dead() runs once to hand out rewards, update statistics and the bestiary, and roll heart and
 * trophy drops.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoutCont : MonoBehaviour {

    public bool agr; //агрессия
    /// <summary>
    /// Units per second moved along transform.right in FixedUpdate while chasing.
    /// </summary>
    public float agrSpeed;

    /// <summary>
    /// Hero x minus own x, so positive means the hero is to the right. It is refreshed only in the
    /// cooldown phase, so the stun and FixedUpdate may read an older value.
    /// </summary>
    public float rangeToPelrinix; //РАССТОЯНИЕ
    /// <summary>
    /// Hero y minus own y, refreshed together with rangeToPelrinix; it decides both chasing and
    /// whether an attack may start.
    /// </summary>
    public float heightToPelrinix; //ВЫСОТА

    [Header("Атака")]
    private float attackTimer;
    /// <summary>
    /// Latch within one attack. In attack_1 it ends the lunge window at 0.46 s; in attack_2 it
    /// makes sure only one missile is spawned.
    /// </summary>
    private bool attackOne;
    /// <summary>
    /// Close attack, chosen when the hero is within 11 units horizontally.
    /// </summary>
    public bool attack_1;
    /// <summary>
    /// Hit object that follows spearPosition during attack_1 and is active from 0.37 s until the
    /// attack ends at 0.65 s.
    /// </summary>
    public GameObject weaponCollider;
    public Transform spearPosition;
    /// <summary>
    /// Ranged attack, chosen when the hero is farther than 11 units horizontally.
    /// </summary>
    public bool attack_2;
    public GameObject spearMissile;
    /// <summary>
    /// Spear shown in hand from the moment attack_2 is chosen until the throw hides it.
    /// </summary>
    public GameObject spearDD;
    /// <summary>
    /// Read but not written here; it gates attack choice, the Jump animation and stopping after a
    /// dash.
    /// </summary>
    public bool OnGround = true;
    /// <summary>
    /// Chase-and-wait phase between attacks. It is set after the start delay, after each attack,
    /// after a dash and after a stun without a dash.
    /// </summary>
    public bool cooldown;
    /// <summary>
    /// The start delay overwrites this with 0.6 regardless of the inspector value.
    /// </summary>
    public float cooldownDuration;
    /// <summary>
    /// Grows only during the cooldown phase and resets to 0 when an attack is chosen.
    /// </summary>
    private float cooldownTimer;
    /// <summary>
    /// True while turned with y rotation 180. It sets the lunge direction and the missile
    /// orientation, and the dash moves opposite to it.
    /// </summary>
    bool rotateLeft;
    /// <summary>
    /// False for 0.5 s after each turn, so the enemy cannot flip back and forth every frame.
    /// </summary>
    bool rotateReady = true;

    private bool starting;
    private float startTimer;

    /// <summary>
    /// start() hides snow and shows snowEffect.
    /// </summary>
    public GameObject snow;
    public GameObject snowEffect;

    [Header("Прочее")]
    public float Height;
    public bool DamageTaken;
    public float DamageTakenTime;
    /// <summary>
    /// Shared by the stun and the dash. This works because the stun resets it to 0 at the same
    /// moment it starts the dash.
    /// </summary>
    private float dmgTimer;
    public bool dash;
    public float dashVelocity;

    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead(), so the death branch runs only once.
    /// </summary>
    private bool oneDead; //смерть
    public AudioClip attackSound;
    /// <summary>
    /// Makes attackSound play once per attack_1.
    /// </summary>
    private bool att;
    public AudioClip lanceSwipe;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    [Header("Приз")]
    public int needKillsToTrophy;
    /// <summary>
    /// Percent chance out of 100. Random.Range(0, 100) with ints gives 0..99, so a value of 10
    /// drops on 0..9, exactly 10 draws in 100.
    /// </summary>
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    private float rotateTimer;

    // Update is called once per frame
    void Update()
    {
        // Keeps the hit object off every frame after death.
        if (oneDead == true)
        {
            weaponCollider.SetActive(false);
        }

        if (oneDead == false)
        {
            //отложенный старт
            if (starting == true)
            {
                startTimer += Time.deltaTime;
                if (startTimer >= 0.2f)
                {
                    // The first cooldown begins 0.2 s after start().
                    cooldown = true;
                    cooldownDuration = 0.6f;

                    starting = false;
                }
            }

            // Checked before any attack logic so a dead enemy starts nothing; the return skips the
            // rest of this frame.
            if (gameObject.GetComponent<EnemyStats>().Health <= 0f)
            {
                dead();
                return;
            }

            //таймер для резкости поворотов
            if (rotateReady == false)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.5f)
                {
                    rotateReady = true;
                    rotateTimer = 0f;
                }
            }

            //первая атака
            if (attack_1 == true)
            {
                // Timeline: 0.1 s animation on; 0.37 s lunge, hit object and sound; 0.46 s lunge
                // no longer reapplied; 0.65 s end and back to cooldown.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_1", true);
                    gameObject.GetComponent<Animator>().SetBool("Idle", false);
                }

                // The hit object follows the spear every frame of the attack, including before it
                // is activated.
                weaponCollider.transform.position = spearPosition.position;
                // From 0.37 s to 0.46 s the 35-unit velocity is set again every frame, so the
                // lunge is not slowed by other forces. The hit object is switched on here and
                // stays on until 0.65 s.
                if (attackTimer >= 0.37f && attackOne == false && !DamageTaken)
                {
                    if (rotateLeft == true)
                    {
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-35f, 0f);
                    }
                    if (rotateLeft == false)
                    {
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(35f, 0f);
                    }

                    weaponCollider.SetActive(true);
                }

                if (attackTimer >= 0.37f && att == false && !DamageTaken)
                {
                    gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                    att = true;
                }

                if (attackTimer >= 0.46f)
                {
                    attackOne = true;
                }

                // cooldownTimer was reset when this attack was chosen, so the next attack waits
                // the full cooldownDuration.
                if (attackTimer >= 0.65f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_1", false);
                    weaponCollider.SetActive(false);
                    attackOne = false;

                    attackTimer = 0;
                    attack_1 = false;
                    att = false;
                    cooldown = true;
                }
            }

            //вторая атака
            if (attack_2 == true)
            {
                // Shares attackTimer with attack_1. The range checks that choose them exclude each
                // other, so only one runs at a time.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.1f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_2", true);
                    gameObject.GetComponent<Animator>().SetBool("Idle", false);
                }

                // At 0.44 s the spear is thrown once; attackOne blocks repeats until the attack
                // ends.
                if (attackTimer >= 0.44f && attackOne == false && !DamageTaken)
                {
                    // The missile spawns at the hand spear and is parented under the parent of
                    // destrEffect from the hero's nextRoomObjects.
                    GameObject Arrows = Instantiate(spearMissile, spearDD.transform.position, transform.rotation, gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    Arrows.GetComponent<Arrow>().Pelrinix = gameObject.GetComponent<EnemyStats>().hero;
                    if (rotateLeft == true)
                    {
                        // Facing left mirrors the missile with y 180 and flips the torque sign,
                        // keeping the 8-degree tilt.
                        Arrows.transform.rotation = Quaternion.Euler(0f, 180f, 8f);
                        Arrows.GetComponent<Rigidbody2D>().AddTorque(45f);
                    }
                    if (rotateLeft == false)
                    {
                        Arrows.transform.rotation = Quaternion.Euler(0f, 0f, 8f);
                        Arrows.GetComponent<Rigidbody2D>().AddTorque(-45f);
                    }
                    spearDD.SetActive(false);
                    gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(lanceSwipe);

                    attackOne = true;
                }

                if (attackTimer >= 0.65f)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack_2", false);
                    attackOne = false;

                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                }
            }

            //рывок
            if (dash == true)
            {
                // Timeline: until 0.35 s push at dashVelocity; from 0.35 s stop if grounded; at
                // 0.55 s end and return to cooldown.
                dmgTimer += Time.deltaTime;
                if (dmgTimer < 0.35f)
                {
                    if (rotateLeft == false)
                    {
                        // Moves opposite to the facing. The stun turns toward the hero just before
                        // starting the dash, so the dash moves away from it.
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-dashVelocity, 0);
                    }
                    if (rotateLeft == true)
                    {
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(dashVelocity, 0);
                    }
                }
                if (dmgTimer >= 0.35f && OnGround == true)
                {
                    gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                }

                if (dmgTimer >= 0.55f)
                {
                    dmgTimer = 0f;
                    dash = false;
                    gameObject.GetComponent<Animator>().SetBool("Dash", false);

                    // Leaves 0.15 s of cooldown. With cooldownDuration 0.6 the timer restarts at
                    // 0.45, so an attack can start 0.15 s later if the other conditions hold.
                    cooldownTimer = cooldownDuration - 0.15f;
                    cooldown = true;
                }
            }

            //Автопилот между атаками
            if (cooldown == true && !DamageTaken && dash == false)
            {
                // These distances are computed only in this phase; the stun and FixedUpdate read
                // the last stored values.
                rangeToPelrinix = gameObject.GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = gameObject.GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                //поворот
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

                //Анимация бега/прыжка, когда враг не в зоне атаки
                if (rangeToPelrinix < -11f || rangeToPelrinix > 11f)
                {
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
                }
                //Когда враг в зоне атаки
                if (rangeToPelrinix >= -11f && rangeToPelrinix <= 11f)
                {
                    if (OnGround == true)
                    {
                        // Within 11 units but outside ±Height vertically, it still runs.
                        // FixedUpdate uses the same test to decide movement.
                        if (heightToPelrinix < -Height || heightToPelrinix > Height)
                        {
                            gameObject.GetComponent<Animator>().SetBool("Run", true);
                            gameObject.GetComponent<Animator>().SetBool("Idle", false);
                            gameObject.GetComponent<Animator>().SetBool("Jump", false);
                        }
                        else
                        {
                            gameObject.GetComponent<Animator>().SetBool("Idle", true);
                            gameObject.GetComponent<Animator>().SetBool("Run", false);
                            gameObject.GetComponent<Animator>().SetBool("Jump", false);
                        }

                    }
                    if (OnGround == false)
                    {
                        gameObject.GetComponent<Animator>().SetBool("Idle", false);
                        gameObject.GetComponent<Animator>().SetBool("Run", false);
                        gameObject.GetComponent<Animator>().SetBool("Jump", true);
                    }
                }

                cooldownTimer += Time.deltaTime;
                // Needs the timer elapsed, the hero between 4 below and Height above, and ground
                // contact. The lower bound is fixed at -4, not -Height. For example, with Height
                // 3, a hero 5 above never triggers an attack, and the enemy keeps running.
                if (cooldownTimer >= cooldownDuration && heightToPelrinix > -4 && heightToPelrinix < Height && OnGround == true)
                {
                    if (rangeToPelrinix >= -11f && rangeToPelrinix <= 11f)
                    {
                        attack_1 = true;
                    }
                    // A far hero gets the thrown spear. The hand spear is shown now and hidden at
                    // the throw.
                    if (rangeToPelrinix < -11f || rangeToPelrinix > 11f)
                    {
                        attack_2 = true;
                        spearDD.SetActive(true);
                    }

                    // Ending cooldown also stops the movement in FixedUpdate until the attack
                    // finishes.
                    cooldown = false;
                    cooldownTimer = 0;

                    gameObject.GetComponent<Animator>().SetBool("Run", false);
                    gameObject.GetComponent<Animator>().SetBool("Jump", false);
                    gameObject.GetComponent<Animator>().SetBool("Idle", true);
                }
            }

            // Each stunned frame clears every attack flag and the hit object, so an attack cut
            // short will not resume afterward.
            if (DamageTaken == true)
            {
                //вырубаемся с урона
                gameObject.GetComponent<Animator>().SetBool("DamageTaken", true);
                gameObject.GetComponent<Animator>().SetBool("Jump", false);
                gameObject.GetComponent<Animator>().SetBool("Idle", false);
                gameObject.GetComponent<Animator>().SetBool("Attack_1", false);
                gameObject.GetComponent<Animator>().SetBool("Attack_2", false);
                gameObject.GetComponent<Animator>().SetBool("Run", false);
                attack_1 = false;
                attack_2 = false;
                attackOne = false;
                attackTimer = 0f;
                att = false;
                weaponCollider.SetActive(false);
                dmgTimer += Time.deltaTime;
                if (dmgTimer >= DamageTakenTime)
                {
                    // Random.Range with ints 1 and 101 gives 1..100. Values 1..59 (59%) recover
                    // straight into cooldown; 60..100 (41%) dash away.
                    float ran = UnityEngine.Random.Range(1, 101);
                    if (ran < 60)
                    {
                        dmgTimer = 0f;
                        DamageTaken = false;
                        gameObject.GetComponent<Animator>().SetBool("DamageTaken", false);

                        cooldownTimer = cooldownDuration - 0.15f;
                        cooldown = true;
                    }
                    if (ran >= 60)
                    {
                        // Turns toward the hero using the last stored range, so the dash that
                        // follows moves away from it.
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
                        dmgTimer = 0f;
                        DamageTaken = false;
                        gameObject.GetComponent<Animator>().SetBool("DamageTaken", false);
                        gameObject.GetComponent<Animator>().SetBool("Dash", true);
                        // Plays the backdashSound clip held by the hero's controller through its
                        // play method.
                        gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().backdashSound);
                        dash = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Death handler, called from Update only while oneDead is false. It switches animations,
    /// awards experience and kill statistics, and opens the bestiary entry. It then rolls a heart
    /// drop based on the hero's health percentage and, once enough kills have been counted, a
    /// trophy drop.
    /// </summary>
    private void dead()
    {
        //смерть
        gameObject.GetComponent<Animator>().SetBool("Dead", true);
        gameObject.GetComponent<Animator>().SetBool("Jump", false);
        gameObject.GetComponent<Animator>().SetBool("Idle", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_1", false);
        gameObject.GetComponent<Animator>().SetBool("Attack_2", false);
        gameObject.GetComponent<Animator>().SetBool("Run", false);
        attack_1 = false;
        attack_2 = false;
        weaponCollider.SetActive(false);
        gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;

        gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // EnemiesFound grows only while this bestiary entry is still closed. It is opened further
        // down, so only the first counted kill increments it.
        if (gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }

        gameObject.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(gameObject.GetComponent<EnemyStats>().enemyID);
        // Shows the hero's scout kill counter, read after plusKills has been called.
        gameObject.GetComponent<EnemyStats>().killsText.text = "" + gameObject.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().scout;

        gameObject.GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

        gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // Russian, Ukrainian and Belarusian systems get stateText; all others get EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        gameObject.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // Integer Range gives 0..99. Hp is the hero's health as a percent of maxHealth. The three
        // bands do not overlap, so at most one heart drops and none above 75%. For example, at Hp
        // 40, draws 0..35 (36 of 100) drop a heart.
        float ran = Random.Range(0, 100);
        float Hp = (gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100) / gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        if (Hp <= 75f && Hp > 50f && ran <= 15f)
        {
            Instantiate(gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (Hp <= 50f && Hp > 25f && ran <= 35f)
        {
            Instantiate(gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (Hp <= 25f && ran <= 60f)
        {
            Instantiate(gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        // The trophy roll is only considered after the scout counter reaches needKillsToTrophy.
        if (gameObject.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().scout >= needKillsToTrophy)
        {
            float prize = Random.Range(0, 100);
            if (prize < percentToDropTrophy)
            {
                GameObject TR = Instantiate(trophy, transform.position, Quaternion.identity, gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                // The spawned trophy is given trophyScript as its itemScript.
                TR.GetComponent<GetEnquip>().itemScript = trophyScript;

                gameObject.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;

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

        // Set last so later frames skip the living logic and never call dead() again.
        oneDead = true;
    }

    /// <summary>
    /// Moves the enemy only during the cooldown phase, using the distances Update stored.
    /// transform.right follows the y-180 turn, so the enemy moves toward the hero. The conditions
    /// match the ones that set the Run animation in Update.
    /// </summary>
    void FixedUpdate()
    {
        if (oneDead == false)
        {
            //передвижение автонома и агра
            if (cooldown == true && !DamageTaken && dash == false)
            {
                if (rangeToPelrinix < -11f || rangeToPelrinix > 11)
                {
                    transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
                }
                if (rangeToPelrinix >= -11f && rangeToPelrinix <= 11)
                {
                    if (heightToPelrinix < -Height || heightToPelrinix > Height)
                    {
                        transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Activation entry point. It enables the Animator, starts the 0.2 s delayed start, swaps snow
    /// for snowEffect and sets agr.
    /// </summary>
    public void start()
    {
        GetComponent<Animator>().enabled = true;
        starting = true;
        snow.SetActive(false);
        snowEffect.SetActive(true);
        agr = true;
    }
}
