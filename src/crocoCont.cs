/*
 * Runs a ground enemy that, after start(), alternates between a chase phase (cooldown) and a timed
 * lunge attack (attack_1). A stun state (DamageTaken) cancels attacks. Each frame, Update advances
 * whichever phases are set, in the order attack, chase, stun, so the stun block overrides the
 * animator flags and attack state set earlier in that frame. FixedUpdate walks the transform
 * forward only while chasing and not stunned, while the lunge itself is a Rigidbody2D velocity.
 * OnGround comes from crocoGroundCheck and gates both the run/jump animation and attacking, and
 * dead() handles death once.
 */
using UnityEngine;
using UnityEngine.UI;

public class crocoCont : MonoBehaviour
{
    /// <summary>
    /// Only crocoAgr reads this, to avoid repeated start() calls. The logic here is gated by
    /// cooldown and attack_1 instead.
    /// </summary>
    public bool agr;
    public float agrSpeed;
    float rangeToPelrinix;
    float heightToPelrinix;
    [Header("Атака")]
    float attackTimer;
    bool attackOne;
    /// <summary>
    /// True while the 0.9 s attack timeline runs. It is cleared at the end of that timeline, by a
    /// stun and by death.
    /// </summary>
    public bool attack_1;
    public GameObject weaponCollider;
    /// <summary>
    /// The weapon hitbox copies this transform's position and rotation during the hit window.
    /// </summary>
    public Transform head;
    /// <summary>
    /// Lets the lunge and the attack sound fire only once per attack.
    /// </summary>
    bool attack_1_one;
    /// <summary>
    /// Chase phase: facing, range checks, run/jump animation and forward movement happen only while
    /// this is true.
    /// </summary>
    public bool cooldown;
    public float cooldownDuration;
    float cooldownTimer;
    bool rotateLeft;
    /// <summary>
    /// While true, the enemy is stunned for DamageTakenTime seconds. This class only clears it.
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

    [Header("ЗВУКИ")]
    public AudioClip attackSound;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    float rotateTimer;

    [Header("Прочее")]
    public bool OnGround = true;
    /// <summary>
    /// Limits turning to once per 0.5 s. A turn clears this flag and the timer below restores it.
    /// </summary>
    bool rotateReady = true;

    // Update is called once per frame
    void Update()
    {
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




            if(!rotateReady)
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
                // Timeline: Attack pose from 0.1 to 0.25 s, hitbox live from 0.3 to 0.75 s, lunge
                // at 0.43 s, Idle at 0.75 s and back to chase at 0.9 s. The pose is set only
                // inside its window, so a frame step that jumps across it skips the pose.
                if (attackTimer >= 0.1f && attackTimer < 0.25f)
                {
                    GetComponent<Animator>().SetBool("Attack", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                if (attackTimer >= 0.3f && attackTimer < 0.75f)
                {
                    weaponCollider.SetActive(true);
                    weaponCollider.transform.position = head.position;
                    weaponCollider.transform.rotation = head.rotation;
                }

                // The lunge replaces the whole velocity with (±25, 0) toward the facing side,
                // dropping any vertical velocity.
                if (attackTimer >= 0.43f && !attack_1_one && !DamageTaken)
                {
                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(25, 0);
                    }
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-25, 0);
                    }

                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                    // Звук атаки
                    attack_1_one = true;
                }


                if (attackTimer >= 0.75f)
                {
                    GetComponent<Animator>().SetBool("Attack", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    weaponCollider.SetActive(false);
                }

                // Returns to chase with cooldownTimer at 0, since it was reset when the attack
                // began, so a full cooldownDuration passes before the next attack.
                if (attackTimer >= 0.9f)
                {
                    attack_1 = false;
                    attackTimer = 0;
                    attack_1_one = false;
                    cooldown = true;
                }
            }


            if (cooldown)
            {
                // Distances are refreshed only while chasing, so they keep their last values
                // through attacks and stuns.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - this.transform.position.y;

                // Faces the hero when a turn is allowed. A distance of exactly 0 leaves facing as
                // it is.
                if (rangeToPelrinix > 0 && rotateReady)
                {
                    this.transform.rotation = Quaternion.Euler(0, 0, 0);
                    rotateLeft = false;
                    rotateReady = false;
                }
                if (rangeToPelrinix < 0 && rotateReady)
                {
                    this.transform.rotation = Quaternion.Euler(0, 180, 0);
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


                // Attacks when the hero is within 7 units horizontally, the enemy is on the
                // ground, the cooldown has elapsed and the hero is between 4 below and 12 above.
                // Example: cooldownDuration 1.5 means at least 1.5 s of chasing first.
                if (rangeToPelrinix >= -7 && rangeToPelrinix <= 7 && OnGround && cooldownTimer >= cooldownDuration && heightToPelrinix > -4 && heightToPelrinix < 12)
                {
                    attack_1 = true;
                    cooldown = false;
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Jump", false);
                }

            }





            // Runs after the attack and chase blocks, so during a stun it cancels any attack begun
            // earlier this frame and overwrites the Run/Jump/Idle flags.
            if (DamageTaken)
            {
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Attack", false);
                GetComponent<Animator>().SetBool("Run", false);
                attack_1 = false;
                attackTimer = 0;
                attack_1_one = false;
                weaponCollider.SetActive(false);

                dmgTimer += Time.deltaTime;

                if (dmgTimer >= DamageTakenTime)
                {
                    dmgTimer = 0;
                    DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    // Leaves the stun in chase with the timer 0.15 s short of cooldownDuration, so
                    // an in-range hero is attacked 0.15 s later. Example: cooldownDuration 1 sets
                    // the timer to 0.85.
                    cooldownTimer = cooldownDuration - 0.15f;
                    cooldown = true;

                }

            }
        }
        
    }


    void FixedUpdate()
    {
        if (!oneDead)
        {
            if (cooldown && !DamageTaken)
            {
                // Moves the transform directly along transform.right, which points to the facing
                // side. This is separate from the Rigidbody2D velocity set by a lunge.
                this.transform.position += this.transform.right * agrSpeed * Time.fixedDeltaTime;
            }
        }




    }


    /// <summary>
    /// Enters chase with cooldownTimer still at 0, so the first attack waits a full
    /// cooldownDuration.
    /// </summary>
    public void start()
    {
        cooldown = true;
        agr = true;
    }

    /// <summary>
    /// Called from Update when Health is 0 or less. It clears every animator flag except Dead and
    /// stops any attack before granting rewards.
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
        // EnemiesFound grows only while this type's bestiary button is still closed. The button is
        // opened below, so later kills skip this.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }

        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // killsText shows the crorosatyrKills counter after plusKills is called with this enemy's
        // enemyID.
        GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().crorosatyrKills;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // The roll is an integer from 0 to 99. Heart chances by hero health percentage are 16% for
        // 50–75, 36% for 25–50 and 61% at 25 or below, with none above 75.
        float random2 = Random.Range(0, 100);
        float HP = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        if (HP <= 75 && HP > 50)
        {
            if (random2 <= 15)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, this.transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (HP <= 50 && HP > 25)
        {
            if (random2 <= 35)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, this.transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (HP <= 25)
        {
            if (random2 <= 60)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, this.transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }

        // The trophy can drop only once crorosatyrKills reaches needKillsToTrophy. It then drops
        // for rolls below percentToDropTrophy, and the new object receives trophyScript as its
        // item.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().crorosatyrKills  >= needKillsToTrophy)
        {
            float randomTrophy = Random.Range(0, 100);
            if (randomTrophy < percentToDropTrophy)
            {
                GameObject trophyObj = Instantiate(trophy, this.transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                trophyObj.GetComponent<GetEnquip>().itemScript = trophyScript;
                //Испускает трофей!
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped++;

                // These two tests are complementary: Russian, Ukrainian and Belarusian get
                // stateText, and all other languages get EngStateText.
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
                }
                if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian && Application.systemLanguage != SystemLanguage.Belarusian)
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
                }
                GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
            }
        }

        // Set last, so Update never calls dead() again and keeps the hitbox off on every later
        // frame.
        oneDead = true;

    }   //Смерть
}
