/*
 * Drives one boar enemy from aggro to death. start() opens a chase phase (cooldown true) in which
 * Update turns the boar toward the hero and FixedUpdate moves it along its facing. Once the hero
 * is within range and the cooldown timer is full, Update picks one of two timed leap attacks.
 * attack_1, attack_2 and cooldown hand control back and forth through a shared attackTimer. When
 * EnemyStats health reaches zero, dead() runs once: it credits the kill, updates the bestiary,
 * rolls for a heart and a trophy, then sets oneDead, which stops all further behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class boarCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;

    /// <summary>
    /// Both are the hero's position minus the boar's, so a positive range means the hero is to the
    /// right and a positive height means the hero is above. They are refreshed only during the
    /// chase phase.
    /// </summary>
    private float rangeToPelrinix;
    private float heightToPelrinix;

    [Header("Атака")]
    private float attackTimer;
    private bool attackOne;
    /// <summary>
    /// At most one attack flag is set at a time, because they are only raised together with
    /// clearing cooldown. Both attacks advance the same attackTimer, which each resets to zero when
    /// it finishes.
    /// </summary>
    public bool attack_1;
    public bool attack_2;
    /// <summary>
    /// Makes the leap velocity and sound fire on only one frame of an attack, even though the timer
    /// stays past the threshold for many frames.
    /// </summary>
    private bool jumpOne;
    /// <summary>
    /// True during the chase phase between attacks. FixedUpdate moves the boar only while this is
    /// set, so the boar stands still during attacks.
    /// </summary>
    public bool cooldown;
    public float cooldownDuration;
    private float cooldownTimer;

    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead(), so the death routine and all movement run only once.
    /// </summary>
    private bool oneDead;
    public AudioClip attackSound;
    public AudioClip deadSound;

    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    /// <summary>
    /// Turning is limited to once every 0.5 s: a turn clears rotateReady, and Update sets it again
    /// after rotateTimer passes 0.5.
    /// </summary>
    private float rotateTimer;
    private bool rotateReady = true;
    /// <summary>
    /// True when facing left (y rotated 180). It decides the sign of the leap's x velocity.
    /// </summary>
    private bool rotateLeft;

    private Rigidbody2D rb;

    [Header("Прочее")]
    public bool OnGround = true;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

     // Update is called once per frame
    void Update()
    {
        if (oneDead == false)
        {
            // This runs before the rest of the frame's logic, and Update returns right after
            // dead(), so no attack or chase code runs on the death frame.
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }
            if (rotateReady == false)
            {
                rotateTimer = rotateTimer + Time.deltaTime;
                if (rotateTimer > 0.5)
                {
                    rotateReady = true;
                    rotateTimer = 0;
                }
            }
            // Атака 1
            if (attack_1 == true)
            {
                attackTimer = attackTimer + Time.deltaTime;
                // Raises the wind-up animation only inside this short window, so the flags are not
                // rewritten every frame afterwards.
                if (attackTimer >= 0.75 && attackTimer < 0.9)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                // At 1.65 s the boar leaps up and forward in the facing direction, for example
                // (-72, 50) when facing left. It also plays the hero's KickDownSound along with
                // the attack sound.
                if (attackTimer >= 1.65 && jumpOne == false)
                {
                    if (rotateLeft == true)
                    {
                        rb.velocity = new Vector2(-72f, 50f);
                    }
                    if (rotateLeft == false)
                    {
                        rb.velocity = new Vector2(72f, 50f);
                    }
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().KickDownSound);
                    jumpOne = true;
                }
                if (attackTimer >= 1.85)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
                // Attack 1 ends only once the boar has landed, so a long fall can keep it in the
                // attack past 2.05 s.
                if (attackTimer >= 2.05 && OnGround == true)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    attack_1 = false;
                    attackTimer = 0;
                    jumpOne = false;
                    cooldown = true;
                }
            }

            if (attack_2 == true)
            {
                attackTimer = attackTimer + Time.deltaTime;
                if (attackTimer >= 0.75 && attackTimer < 0.9)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                // Attack 2 is a flatter, faster lunge (±90, 18) at 1.55 s. Unlike attack 1, it
                // ends at a fixed 2.25 s whether or not the boar is grounded.
                if (attackTimer >= 1.55 && jumpOne == false)
                {
                    if (rotateLeft == true)
                    {
                        rb.velocity = new Vector2(-90f, 18f);
                    }
                    if (rotateLeft == false)
                    {
                        rb.velocity = new Vector2(90f, 18f);
                    }
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                    jumpOne = true;
                }
                if (attackTimer >= 1.75)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
                if (attackTimer >= 2.05)
                {
                    GetComponent<Animator>().SetBool("Jump", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 2.25)
                {
                    attack_2 = false;
                    attackTimer = 0;
                    jumpOne = false;
                    cooldown = true;
                }
            }

            if (cooldown == true)
            {
                // Measured every chase frame. The attack check below uses these values even in
                // frames where turning is blocked.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                // Поворачивает боара в нужную сторону
                if (rangeToPelrinix > 0 && rotateReady == true)
                {
                    // Rotating 180° about y makes transform.right point left, which is why
                    // FixedUpdate's movement follows the facing without its own direction logic.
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

                // This timer only advances during the chase phase, so cooldownDuration counts time
                // spent running, not time spent attacking.
                cooldownTimer = cooldownTimer + Time.deltaTime;


        // Chooses the run or jump animation from OnGround on every chase frame.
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
            	
                // Starts an attack only when the hero is within 16 units horizontally, between 4
                // below and 15 above (exclusive), the boar is grounded and the cooldown has
                // elapsed.
                if (rangeToPelrinix >= -16f && rangeToPelrinix <= 16f && OnGround == true && cooldownTimer >= cooldownDuration  && heightToPelrinix > -4 && heightToPelrinix < 15)
                {
                    // The int overload excludes the upper bound, so rand is 1 or 2, giving each
                    // attack an even chance.
                    int rand = Random.Range(1, 3);
                    if (rand == 1)
                    {
                        attack_1 = true;
                    }

                    if (rand == 2)
                    {
                        attack_2 = true;
                    }
                    // Leaving the chase phase stops FixedUpdate's movement. Resetting
                    // cooldownTimer makes the next attack wait a full cooldownDuration.
                    cooldown = false;
                    cooldownTimer = 0f;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
            }
            
        }
    }




    void FixedUpdate()
    {
        // Перемещение кабана в сторону, куда он смотрит, со скоростью "agrSpeed" в секунду
        if (oneDead == false && cooldown == true)
        {
            transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
        }
    }

    // Метод, вызываемый скриптом EnemyStats, когда гуней входит в комнату кабана
    public void start()
    {
        cooldown = true;
        // Leaves only 0.3 s of cooldown, so a boar that has just aggroed can attack almost at once
        // if the hero is in range.
        cooldownTimer = cooldownDuration - 0.3f;
        agr = true;
    }

    private void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Run", false);
        // Only attack_1 is cleared here. Attack and chase logic stop anyway once oneDead is set
        // below.
        attack_1 = false;

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        // Experience is added straight onto the hero's PelrinixStats.Exp.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp + expForKill;

        // Статистика
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // EnemiesFound grows only while this bestiary entry is still closed. The entry is opened
        // just below, so later kills of this enemy type do not count as finds again.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
             GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }

        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // The kills label shows hungryBoarKills after plusKills has been called for this kill.
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().hungryBoarKills;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // Russian, Ukrainian and Belarusian systems get stateText, and every other language gets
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


        // The int overload of Random.Range gives 0 to 99, stored as a float.
        float rand = Random.Range(0, 100);
        // Hero health as a percentage; for example, 30 of 100 gives 30.
        float healthMath = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100f / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        // The health bands do not overlap, so at most one heart drops. A lower health gives a
        // better chance: 16, 36 or 61 of the 100 possible rolls. At 30 %, only the second band
        // applies, and a heart drops when rand ≤ 35.
        if (healthMath <= 75 && healthMath > 50 && rand <= 15)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (healthMath <= 50 && healthMath > 25 && rand <= 35)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (healthMath <= 25 && rand <= 60)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        // Дроп трофея
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().hungryBoarKills >= needKillsToTrophy)
        {
            // The trophy is rolled only after the hero's hungryBoarKills has reached
            // needKillsToTrophy.
            float boarTrophyRand = Random.Range(0, 100);
            // With rand between 0 and 99, a percentToDropTrophy of 10 drops on 10 of the 100
            // rolls. A value of 0 never drops a trophy.
            if (boarTrophyRand < percentToDropTrophy)
            {
                GameObject trophyCopy = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                // The spawned trophy is given its item script through GetEnquip.itemScript.
                trophyCopy.GetComponent<GetEnquip>().itemScript = trophyScript;
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;

                // Russian, Ukrainian and Belarusian get stateText here. Every other language gets
                // EngStateText.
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

        // Set last, so every step above runs exactly once for this boar.
        oneDead = true;
    }
}
