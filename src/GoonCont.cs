/*
 * Runs one melee enemy each frame. While agr is set and it is neither attacking nor stunned, it
 * faces the hero, picks the Run or Jump animation from OnGround, and starts an attack when the
 * hero is inside a box around it; FixedUpdate meanwhile walks it along transform.right. An attack
 * follows attackTimer, playing sounds through the hero's PelrinixController, and then starts a
 * cooldown of attackCooldown. While DamageTaken is true the attack is cancelled for
 * DamageTakenTime. Once EnemyStats.Health is zero or less, dead() runs a single time to grant
 * rewards, update the bestiary UI and maybe drop a heart or trophy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GoonCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    /// <summary>
    /// Signed horizontal offset, hero x minus own x; positive means the hero is to the right, and
    /// it picks both the facing and the attack check.
    /// </summary>
    private float rangeToPelrinix;
    /// <summary>
    /// Signed vertical offset, hero y minus own y, recomputed only on chasing frames.
    /// </summary>
    public float heightToPelrinix;
    [Header("Атака")]
    public bool attack;
    /// <summary>
    /// Seconds since the current attack began; every attack stage below is keyed to this value.
    /// </summary>
    private float attackTimer;
    public float attackRange;
    public float attackHeight;
    /// <summary>
    /// Weapon collider that is moved onto weapCollPos every frame and switched off after death.
    /// </summary>
    public GameObject weapColl;
    public Transform weapCollPos;
    private float cdAttackTimer;
    /// <summary>
    /// While true no new attack can start; it is cleared once cdAttackTimer reaches attackCooldown.
    /// </summary>
    private bool cdAttack;
    public float attackCooldown;
	/// <summary>
	/// While true the stun branch runs each frame, cancelling any attack, until dmgTimer reaches
	/// DamageTakenTime.
	/// </summary>
	public bool DamageTaken;
	public float DamageTakenTime;
	private float dmgTimer;
    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead() so the death rewards are granted only once; afterwards Update only
    /// syncs and disables weapColl, and FixedUpdate stops moving.
    /// </summary>
    private bool oneDead;
	public AudioClip attackCycle;
    /// <summary>
    /// Time gathered between plays of attackCycle during the attack window.
    /// </summary>
    private float attCyc;
    /// <summary>
    /// Makes attackEnd play only once per attack.
    /// </summary>
    private bool att;
	public AudioClip attackEnd;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;
    [Header("Приз")]
    public int needKillsToTrophy;
    /// <summary>
    /// Chance compared against an integer roll from 0 to 99, so a value of 10 gives rolls 0 to 9,
    /// which is 10 percent.
    /// </summary>
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    #region Повороты
    private float rotateTimer;
    public bool OnGround = true;
    /// <summary>
    /// After a turn this stays false for 0.5 s, so the enemy cannot flip back and forth every frame
    /// while the hero is close to its x.
    /// </summary>
    private bool rotateReady = true;
    #endregion

    private void Update()
    {
        // Runs before the death check so the collider keeps following the anchor even after death.
        weapColl.transform.position = weapCollPos.position;
        weapColl.transform.rotation = weapCollPos.rotation;

        if (oneDead)
        {
            weapColl.SetActive(false);
        }

        if (!oneDead)
        {
            // Checked before anything else; the return skips the rest of this frame, so death
            // takes effect at once.
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }
            if (agr && !attack && !DamageTaken)
            {
                #region Повороты
                if (!rotateReady)
                {
                    rotateTimer += Time.deltaTime;
                    if (rotateTimer > 0.5f)
                    {
                        rotateReady = true;
                        rotateTimer = 0;
                    }
                }

                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                // A zero offset leaves the facing as it is. Yaw 0 faces right and yaw 180 mirrors
                // the enemy to face left, so transform.right always points at the hero for the
                // movement in FixedUpdate.
                if (rangeToPelrinix > 0 && rotateReady)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    rotateReady = false;
                }
                if (rangeToPelrinix < 0 && rotateReady)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    rotateReady = false;
                }
                #endregion

                if (OnGround)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Jump", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                if (!OnGround)
                {
                    GetComponent<Animator>().SetBool("Jump", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Run", false);
                }

                #region Условие атаки
                // The hero must be inside the open box of plus or minus attackRange by plus or
                // minus attackHeight. For example, with attackRange 1.5 and attackHeight 1, an
                // offset of (-1.2, 0.3) starts an attack, as long as the enemy is grounded and not
                // on cooldown.
                if (((rangeToPelrinix < attackRange) &&
                    (rangeToPelrinix > -attackRange) &&
                    (heightToPelrinix < attackHeight) &&
                    (heightToPelrinix > -attackHeight)) && OnGround && !cdAttack)
                {
                    attack = true;
                }
                #endregion
            }

            #region Атака
            // Attack timeline: at 1 s the Attack animation gives way to Idle. From 0.42 s to 1.5 s
            // attackCycle plays each time 0.24 s builds up, at about 0.66, 0.90, 1.14 and 1.38 s.
            // attackEnd plays once at 1.8 s, and at 3.3 s the attack ends and the cooldown begins.
            if (attack)
            {
                GetComponent<Animator>().SetBool("Attack", true);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", false);
                attackTimer += Time.deltaTime;

                if (attackTimer >= 1)
                {
                    GetComponent<Animator>().SetBool("Attack", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                if (attackTimer >= 0.42 && attackTimer < 1.5)
                {
                    attCyc += Time.deltaTime;

                    if (attCyc >= 0.24)
                    {
						GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackCycle);
                        attCyc = 0;
                    }
                }

                if (attackTimer >= 1.8 && !att)
                {
					GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackEnd);
                    att = true;
                }

                if (attackTimer >= 1+2.3f)
                {
                    attackTimer = 0;
                    attack = false;
                    att = false;
                    attCyc = 0;
                    cdAttack = true;
                }

                // Leaving the ground aborts the attack at once and does not start the cooldown.
                if (!OnGround)
                {
                    GetComponent<Animator>().SetBool("Attack", false);
                    attackTimer = 0;
                    attack = false;
                }
            }
            #endregion

            #region Регенфикция атаки
            // The timer only advances while cdAttack is set and resets to zero when the cooldown
            // ends.
            if (cdAttack)
            {
                cdAttackTimer += Time.deltaTime;
                if (cdAttackTimer >= attackCooldown)
                {
                    cdAttackTimer = 0;
                    cdAttack = false;
                }
            }
			#endregion

			#region Получение урона
			// Each stunned frame clears attack and attackTimer, so an attack that was interrupted
			// starts again from zero afterwards.
			if (DamageTaken)
			{
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Attack", false);
                GetComponent<Animator>().SetBool("Run", false);
                attack = false;
                attackTimer = 0;
				dmgTimer += Time.deltaTime;
				if (dmgTimer >= DamageTakenTime)
				{
					dmgTimer = 0;
					DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    // Puts the cooldown 0.3 s from its end. For example, with attackCooldown 2 the
                    // timer becomes 1.7, so a cooldown that is running ends 0.3 s later.
                    cdAttackTimer = attackCooldown - 0.3f;
				}
			}
            #endregion
        }
    }

    private void FixedUpdate()
    {
        if (!oneDead && agr && !attack)
        {
            // Moves the transform directly instead of through physics; for example, agrSpeed 2
            // with a 0.02 s fixed step moves 0.04 units per step.
            transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
        }
    }

    #region Смерть
    /// <summary>
    /// Plays the death animation and sound, gives the hero expForKill experience, updates the kill
    /// statistics and bestiary, then rolls for drops; Update calls it only while oneDead is false.
    /// </summary>
    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack", false);
        GetComponent<Animator>().SetBool("Run", false);
        attack = false;
        weapColl.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;

        // EnemiesFound goes up only while this bestiary entry is still closed; the entry is opened
        // further down, so later kills skip this step.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }

        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // Shown after plusKills, so the text already counts this kill.
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().goon;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText; every other language
        // gets EngStateText.
        if ((Application.systemLanguage == SystemLanguage.Russian) ||
            (Application.systemLanguage == SystemLanguage.Ukrainian) ||
            (Application.systemLanguage == SystemLanguage.Belarusian))
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // Both arguments are integers, so Unity returns an integer from 0 to 99.
        float drop = Random.Range(0, 100);
        // Hero health as a percentage of maxHealth, which picks the heart drop band below.
        float health = ((GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health) * 100 / (GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth));

        // Heart chances by health band: above 75 percent there is none; from 50 to 75 it is 16
        // percent (rolls 0 to 15); from 25 to 50 it is 36 percent; at 25 or less it is 61 percent.
        // For example, 30 of 100 health falls in the 36 percent band. Hearts are parented under
        // the parent of nextRoomObjects' destrEffect.
        if ((health <= 75) && (health > 50) && (drop <= 15))
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart,
                transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if ((health <= 50) && (health > 25) && (drop <= 35))
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart,
                transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if ((health <= 25) && (drop <= 60))
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart,
                transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        // Trophies can only drop once the hero's goon kill count, which already includes this
        // kill, reaches needKillsToTrophy.
        if(GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().goon >= needKillsToTrophy)
        {
            float trophyDrop = Random.Range(0, 100);
            if (trophyDrop < percentToDropTrophy)
            {
                GameObject trophy1 = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                // The spawned pickup is given trophyScript as the item it hands out.
                trophy1.GetComponent<GetEnquip>().itemScript = trophyScript;

                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;

                if ((Application.systemLanguage == SystemLanguage.Russian) ||
                    (Application.systemLanguage == SystemLanguage.Ukrainian) ||
                    (Application.systemLanguage == SystemLanguage.Belarusian))
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
                }

                if ((Application.systemLanguage != SystemLanguage.Russian) &&
                    (Application.systemLanguage != SystemLanguage.Ukrainian) &&
                    (Application.systemLanguage != SystemLanguage.Belarusian))
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
                }

                GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
            }
        }

        // Set last, so the next frame's Update switches off weapColl and never calls dead() again.
        oneDead = true;
    }
    #endregion
}
