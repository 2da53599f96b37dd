/*
 * Drives a flying enemy that, once aggroed through start(), flies toward the hero and holds a
 * height band just above it. It turns around after a 1.3 s slow-down when the hero gets behind it,
 * and swings a weapon hitbox when the hero is close. Update handles turning, speed, distances and
 * the attack timeline, and FixedUpdate moves the transform using the distances and speed that
 * Update last computed. Death is checked at the top of each Update, and dead() then runs once,
 * guarded by oneDead, to award experience, statistics, bestiary unlocks, a health-dependent heart
 * drop and a possible trophy.
 */
using UnityEngine;
using UnityEngine.UI;

public class BatriderCont : MonoBehaviour
{
    /// <summary>
    /// Set by start(). Until it is true, Update does nothing but the death check.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Current travel speed, used for both horizontal and vertical movement. It is lowered while a
    /// turn is pending and raised back toward startSpeed afterwards.
    /// </summary>
    public float agrSpeed;
    float startSpeed;
    /// <summary>
    /// Units per second taken off agrSpeed during a turn; recovery adds back 1.25 times this.
    /// </summary>
    public float minusSpeed;
    /// <summary>
    /// Hero x minus own x, so a positive value means the hero is to the right.
    /// </summary>
    public float rangeToPelrinix;
    public float heightToPelrinix;
    public bool rotateLeft;
    public bool attack;
    float attackTimer;
    public GameObject weapColl;
    public Transform weapCollPos;

    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Makes dead() run only once and keeps the weapon hitbox off on every later frame.
    /// </summary>
    bool oneDead = false;
    /// <summary>
    /// Limits the swipe sound to one play per attack cycle.
    /// </summary>
    bool att;
    public AudioClip deadSound_1;
    public AudioClip deadSound_2;

    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    float rotateTimer;
    /// <summary>
    /// True while a turn toward the hero is pending, from the frame the hero is seen behind until
    /// the flip.
    /// </summary>
    public bool rotateReady = false;

    // Start is called before the first frame update
    void Start()
    {
        startSpeed = agrSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        if (oneDead)
        {
            weapColl.SetActive(false);
        }

        if (!oneDead)
        {
            // Death is checked before any movement or attack logic, and returning skips the rest
            // of this frame.
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }



            if (agr)
            {

                if (rotateReady)
                {
                    // Slowing stops once speed is 3 or less, and the last step can land slightly
                    // under 3. Example: startSpeed 10 and minusSpeed 4 give 10 − 4×1.3 = 4.8 when
                    // the turn completes.
                    if (agrSpeed > 3)
                    {
                        agrSpeed -= minusSpeed * Time.deltaTime;
                    }
                    
                    rotateTimer += Time.deltaTime;
                    // The flip uses rangeToPelrinix from the previous frame, since it is refreshed
                    // further down. A range of exactly 0 clears rotateReady without changing
                    // facing.
                    if (rotateTimer > 1.3f)
                    {
                        rotateReady = false;
                        if (rangeToPelrinix > 0)
                        {
                            this.transform.rotation = Quaternion.Euler(0, 0, 0);
                            rotateLeft = false;
                        }
                        if (rangeToPelrinix < 0)
                        {
                            this.transform.rotation = Quaternion.Euler(0, 180, 0);
                            rotateLeft = true;
                        }
                        rotateTimer = 0;
                    }

                }

                // Recovery runs only when no turn is pending. With minusSpeed 4, speed climbs at 5
                // per second, so 4.8 returns to 10 in about 1.04 s; the last step may overshoot
                // startSpeed slightly.
                if (!rotateReady && agrSpeed < startSpeed)
                {
                    agrSpeed += minusSpeed * 1.25f  * Time.deltaTime;
                }



                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - this.transform.position.y;

                // A turn starts when the hero is on the side the batrider is not facing. The
                // !rotateReady tests keep a pending turn from being restarted, so its timer keeps
                // running.
                if (rangeToPelrinix > 0 && rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToPelrinix < 0 && !rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }

                // Attack range is a hero within 14 units horizontally and between 15 below and 5
                // above. Movement continues during the attack.
                if (rangeToPelrinix > -14 && rangeToPelrinix < 14 && heightToPelrinix < 5 && heightToPelrinix > -15 && !attack)
                {
                    attack = true;
                }

                if (attack)
                {
                    weapColl.transform.position = weapCollPos.position;
                    weapColl.transform.rotation = weapCollPos.rotation;
                    weapColl.SetActive(true);

                    attackTimer += Time.deltaTime;



                    // Timeline: Attack pose until 1.0 s, swipe sound at 0.35 s, Idle from 1.15 s
                    // and reset at 1.7 s. Between 1.0 and 1.15 s the animator flags are left as
                    // they were.
                    if (attackTimer < 1.0f)
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Attack", true);
                    }

                    if (attackTimer >= 0.35 && !att)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().swipeAxeSound);
                        att = true;
                        
                    }

                    if (attackTimer >= 1.15f)
                    {
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Animator>().SetBool("Attack", false);
                    }
                    // After the reset, attack is re-armed on the next frame if the hero is still
                    // in range, so swings repeat back to back.
                    if (attackTimer >= 1.7f)
                    {
                        weapColl.SetActive(false);
                        attackTimer = 0;
                        att = false;
                        attack = false;

                    }
                }




            }






        }






        
    }

    private void FixedUpdate()
    {


        if (!oneDead)
        {
            if (agr)
            {

                if (!GetComponent<EnemyStats>().poisoned)
                {
                    // transform.right follows the 0 or 180 degree Y rotation, so this moves toward
                    // the facing side.
                    this.transform.position += this.transform.right * agrSpeed * Time.fixedDeltaTime;

                    // The two tests overlap between −5.5 and −5, where the up and down steps
                    // cancel. Below −5.5 the batrider descends and above −5 it climbs, so it
                    // settles 5 to 5.5 units above the hero.
                    if (heightToPelrinix < -5)
                    {
                        this.transform.position -= this.transform.up * agrSpeed * Time.fixedDeltaTime;
                    }
                    if (heightToPelrinix > -5.5f)
                    {
                        this.transform.position += this.transform.up * agrSpeed * Time.fixedDeltaTime;
                    }
                }

                if (GetComponent<EnemyStats>().poisoned)
                {
                    // When poisoned, movement uses 70% of agrSpeed on both axes; for example, 10
                    // becomes 7.
                    this.transform.position += this.transform.right * ((agrSpeed / 100) * 70) * Time.fixedDeltaTime;

                    if (heightToPelrinix < -5)
                    {
                        this.transform.position -= this.transform.up * ((agrSpeed / 100) * 70) * Time.fixedDeltaTime;
                    }
                    if (heightToPelrinix > -5.5f)
                    {
                        this.transform.position += this.transform.up * ((agrSpeed / 100) * 70) * Time.fixedDeltaTime;
                    }
                }
            }

        }
    }

    /// <summary>
    /// Called from Update when EnemyStats.Health is 0 or less. oneDead is set only at the very end.
    /// </summary>
    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack", false);
        
        weapColl.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound_1);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound_2);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // EnemiesFound grows only while this type's bestiary button is still closed. The button is
        // opened below, so later kills skip this.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }

        // killsText shows the batrider counter on EnemyKills, read after plusKills is called with
        // this enemy's enemyID.
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().batrider;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText, and every other
        // language gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // Random.Range with int arguments returns 0 to 99, so each "≤ N" test below passes for N+1
        // of the 100 values.
        float random2 = Random.Range(0, 100);
        // Hero health as a percentage of maxHealth picks the heart chance: none above 75, 16% for
        // 50–75, 36% for 25–50 and 61% at 25 or below. Example: 40 of 100 health gives 40, so
        // rolls 0 to 35 drop a heart.
        float HP = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        if (HP <= 75 && HP > 50)
        {
            if (random2 <= 15)
            {
                // The heart is parented to the parent of the destrEffect object reached through
                // nextRoomObjects.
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

        // The trophy roll happens only once the batrider kill count reaches needKillsToTrophy. It
        // uses the same 0–99 integer roll, so percentToDropTrophy 30 gives 30 winning values.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().batrider >= needKillsToTrophy)
        {
            float randomTrophy = Random.Range(0, 100);
            if (randomTrophy < percentToDropTrophy)
            {
                GameObject trophyObj = Instantiate(trophy, this.transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                trophyObj.GetComponent<GetEnquip>().itemScript = trophyScript;
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped++;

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

        oneDead = true;
    }



    /// <summary>
    /// Aggro entry point. It faces the hero by the sign of the x distance, leaving facing unchanged
    /// at exactly 0.
    /// </summary>
    public void start()
    {

        rotateTimer += Time.deltaTime;
        rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
        if (rangeToPelrinix > 0)
        {
            this.transform.rotation = Quaternion.Euler(0, 0, 0);
            rotateLeft = false;
        }
        if (rangeToPelrinix < 0)
        {
            this.transform.rotation = Quaternion.Euler(0, 180, 0);
            rotateLeft = true;
        }

        agr = true;
    }   //Включаем Агр и свойства
}
