/*
 * Controls a melee enemy that alternates between a chase phase (cooldown) and a timed lunge
 * attack. start() enters the chase, where FixedUpdate moves it along its facing and Update turns
 * it toward the hero at most once per half second. When the hero is close, the enemy is grounded
 * and cooldownDuration has elapsed, a 1.25 s attack timeline runs: it enables the weapon collider,
 * dashes, then returns to chasing. A DamageTaken flag set from outside interrupts either phase for
 * DamageTakenTime, and dead() grants rewards and drops once.
 */
using UnityEngine;
using UnityEngine.UI;

public class livRoseCont : MonoBehaviour
{
    public bool agr;
    /// <summary>
    /// Units per second along transform.right during the chase. After a 180° Y turn that direction
    /// points left, so the enemy moves toward the hero.
    /// </summary>
    public float agrSpeed;
    float rangeToPelrinix;
    float heightToPelrinix;
    [Header("Атака")]
    float attackTimer;
    public bool attack_1;
    public GameObject weaponCollider;
    public Transform weapCollTransform;
    /// <summary>
    /// Marks the dash window as closed at 0.9 s. Until then, the dash velocity is reapplied every
    /// frame from 0.79 s.
    /// </summary>
    bool attack_1_one;
    public bool cooldown;
    /// <summary>
    /// Minimum chase time before an attack may start. cooldownTimer only advances while cooldown is
    /// true.
    /// </summary>
    public float cooldownDuration;
    float cooldownTimer;
    bool rotateLeft;
    /// <summary>
    /// Set from outside. While true it cancels any attack, halts FixedUpdate movement and plays the
    /// hit animation.
    /// </summary>
    public bool DamageTaken;
    public float DamageTakenTime;
    float dmgTimer;
    [Header("Смерть")]
    public float expForKill;
    bool oneDead;
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;
    public AudioClip attackSound;
    /// <summary>
    /// Limits the attack sound to one play per attack.
    /// </summary>
    bool attSound;
    public AudioClip deadSound;
    /// <summary>
    /// Counts the 0.5 s lock after each turn, so the enemy cannot flip every frame while the hero
    /// stands near its x position.
    /// </summary>
    float rotateTimer;
    [Header("Прочее")]
    public bool OnGround = true;
    bool rotateReady = true;
    void Update()
    {
        // After death the weapon collider is forced off every frame.
        if (oneDead)
        {
            weaponCollider.SetActive(false);
        }
        if (!oneDead)
        {
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }
            if (!rotateReady)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.5f)
                {
                    rotateReady = true;
                    rotateTimer = 0;
                }
            }
            if (attack_1)
            {
                attackTimer += Time.deltaTime;
                // Attack timeline, in seconds since attack_1 was set: 0.1 animation on, 0.5–1.05
                // hitbox active, 0.79–0.9 dash, 0.8 sound, 1.05 animation and hitbox off, 1.25
                // reset into the chase.
                if (attackTimer >= 0.1f && attackTimer < 0.25f)
                {
                    GetComponent<Animator>().SetBool("Attack", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                if (attackTimer >= 0.5f && attackTimer < 1.05f)
                {
                    weaponCollider.SetActive(true);
                    // The collider copies weapCollTransform's position and rotation each frame, so
                    // the hitbox follows that transform while active.
                    weaponCollider.transform.position = weapCollTransform.position;
                    weaponCollider.transform.rotation = weapCollTransform.rotation;
                }
                // The velocity is re-set every frame in this window, so it holds at 37 until 0.9
                // s. A hit suppresses it.
                if (attackTimer >= 0.79f && !attack_1_one && !DamageTaken)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(37, 0);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-37, 0);
                    }
                }
                if (attackTimer >= 0.8 && !attSound)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                    attSound = true;
                }
                if (attackTimer >= 0.9f && !attack_1_one)
                {
                    attack_1_one = true;
                }
                if (attackTimer >= 1.05f)
                {
                    GetComponent<Animator>().SetBool("Attack", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    weaponCollider.SetActive(false);
                }

                // Clears the per-attack flags and returns to the chase. cooldownTimer was zeroed
                // when the attack began, so the full cooldownDuration must pass again.
                if (attackTimer >= 1.25f)
                {
                    attack_1 = false;
                    attSound = false;
                    attackTimer = 0;
                    attack_1_one = false;
                    cooldown = true;
                }
            }
            if (cooldown)
            {
                // Offsets from the enemy to the hero: x decides facing and horizontal range, y
                // decides height.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                // Turns only when rotateReady, then locks turning for 0.5 s. A horizontal offset
                // of exactly zero never turns.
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
                cooldownTimer += Time.deltaTime;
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
                // The hero must be within 12 units horizontally and between 4 below and 12 above,
                // with the enemy grounded and cooldownDuration elapsed. For example, a hero 10
                // units right and 3 below after 1.2 s, with a duration of 1 s, qualifies.
                if (rangeToPelrinix >= -12 && rangeToPelrinix <= 12 && OnGround && cooldownTimer >= cooldownDuration && heightToPelrinix > -4 && heightToPelrinix < 12)
                {
                    attack_1 = true;
                    cooldown = false;
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Jump", false);

                }
            }
            // This block runs after the attack and chase blocks in the same frame, so its resets
            // override any attack started or advanced earlier in that frame.
            if (DamageTaken)
            {
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Attack", false);
                GetComponent<Animator>().SetBool("Run", false);
                attack_1 = false;
                attackTimer = 0;
                attSound = false;
                attack_1_one = false;
                weaponCollider.SetActive(false);
                dmgTimer += Time.deltaTime;
                if (dmgTimer >= DamageTakenTime)
                {
                    dmgTimer = 0;
                    DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    // Resumes the chase with only 0.15 s left to wait. With cooldownDuration 1 the
                    // timer restarts at 0.85, so an attack can begin 0.15 s later if the hero is
                    // in range.
                    cooldownTimer = cooldownDuration - 0.15f;
                    cooldown = true;
                }
            }
        }
    }
    /// <summary>
    /// Movement happens in the physics step and only while chasing and not hit. During attacks and
    /// hit recovery, only the dash velocity moves the body.
    /// </summary>
    private void FixedUpdate()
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
    /// Begins the chase phase. Update only reaches an attack from cooldown, so this call or a
    /// finished hit reaction is what activates the enemy.
    /// </summary>
    public void start()
    {
        cooldown = true;
        agr = true;
    }
    /// <summary>
    /// Runs once, on the first frame health is zero or below. It clears every animation flag and
    /// the attack, plays the death sound through the hero's PelrinixController, then grants rewards
    /// and rolls drops before setting oneDead.
    /// </summary>
    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("DamageTaken", false);
        attack_1 = false;
        weaponCollider.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // EnemiesFound is counted only while the bestiary entry is still closed, and it is opened
        // below, so only the first kill counts.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // The count written to killsText is read after plusKills(enemyID) runs, and it uses
        // livingRoseKills.
        GetComponent<EnemyStats>().killsText.GetComponent<Text>().text = (string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().livingRoseKills);
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // Russian, Ukrainian and Belarusian system languages take stateText; all others take
        // EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian ||
                Application.systemLanguage == SystemLanguage.Ukrainian ||
                Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        // An integer roll of 0–99. Heart chances are 16, 36 and 61 in 100 for the health bands
        // (50, 75], (25, 50] and up to 25 percent. The bands never overlap.
        float random = Random.Range(0, 100);
        // For example, 60 of 100 health gives 60, the top band.
        float HPguney = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100f / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;

        if (HPguney <= 75 && HPguney > 50 && random <= 15)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position,
            Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (HPguney <= 50 && HPguney > 25 && random <= 35)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position,
            Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (HPguney <= 25 && random <= 60)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position,
             Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        // Trophies are rolled only once livingRoseKills reaches needKillsToTrophy. The 0–99 roll
        // must then fall below percentToDropTrophy.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().livingRoseKills >= needKillsToTrophy)
        {
            float randPercent = Random.Range(0, 100);
            if (randPercent < percentToDropTrophy)
            {
                GameObject dropedT = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                dropedT.GetComponent<GetEnquip>().itemScript = trophyScript;
                // This enemy counts its trophies as ItemsDropped.
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped++;
                if (Application.systemLanguage == SystemLanguage.Russian ||
                        Application.systemLanguage == SystemLanguage.Ukrainian ||
                        Application.systemLanguage == SystemLanguage.Belarusian)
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
        oneDead = true;
    }
}
