/*
 * Drives a jumping enemy. Once agr is set and it is grounded, it turns toward the hero, winds up a
 * jump and launches itself with a random velocity toward the hero's side. A separate ground
 * trigger flags each landing and starts a short idle cooldown before the next wind-up. When
 * EnemyStats health reaches zero, dead() runs once to grant experience, update kill statistics and
 * bestiary UI, and possibly spawn a heart or trophy. After that, oneDead stops all Update logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class MacropusCOnt : MonoBehaviour
{
    /// <summary>
    /// Set by the macropusAgr trigger. Until it is true the enemy neither turns nor jumps, though
    /// the Fly animation still plays while airborne.
    /// </summary>
    public bool agr;
    float rangeToPelrinix;
    /// <summary>
    /// Grounded wind-up time. It only advances while aggressive, grounded and out of cooldown, and
    /// it is zeroed at each launch.
    /// </summary>
    float jumpTimer;
    /// <summary>
    /// Set by macropusGround on landing. While it is true the enemy idles for 0.25 s instead of
    /// winding up another jump.
    /// </summary>
    public bool jumpCooldown;
    float jumpCooldownTimer;
    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead() so rewards and drops are granted once. From then on Update skips
    /// everything.
    /// </summary>
    bool oneDead;
    [Header("Приз")]
    public int needKillsToTrophy;
    /// <summary>
    /// Compared with an integer roll of 0–99. A value of 25 gives 25 chances in 100, and 100 or
    /// more always drops.
    /// </summary>
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;
    public bool rotateLeft;

    public bool OnGround = true;

    void Update()
    {
        if (!oneDead)
        {
            // Health is checked before any movement, so the killing frame only runs dead().
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }
            if (agr)
            {
                if (OnGround)
                {
                    // Positive when the hero is to the right. Exactly zero leaves both the facing
                    // and rotateLeft unchanged.
                    rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                    if (rangeToPelrinix > 0)
                    {
                        // A 180° turn about Y mirrors the enemy. rotateLeft records that side so
                        // the launch velocity points the same way.
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        rotateLeft = false;
                    }
                    if (rangeToPelrinix < 0)
                    {
                        transform.rotation = Quaternion.Euler(0, 180, 0);
                        rotateLeft = true;
                    }
                    if (!jumpCooldown)
                    {
                        GetComponent<Animator>().SetBool("Jump", true);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Fly", false);
                        // The Jump animation plays for 0.55 s of grounded time before the body is
                        // launched.
                        jumpTimer += Time.deltaTime;
                        if (jumpTimer >= 0.55f)
                        {
                            // Random.Range's integer overload is used here. An unpoisoned
                            // rightward launch gets x 30–39 and y 30–44, while a poisoned one gets
                            // x 17–26 and y 17–32.
                            if (!GetComponent<EnemyStats>().poisoned)
                            {
                                if (!rotateLeft)
                                {
                                    Vector2 velocity = new Vector2(Random.Range(30, 40), Random.Range(30, 45));
                                    GetComponent<Rigidbody2D>().velocity = velocity;

                                }
                                if (rotateLeft)
                                {
                                    Vector2 velocity = new Vector2(Random.Range(-30, -40), Random.Range(30, 45));
                                    GetComponent<Rigidbody2D>().velocity = velocity;
                                }
                            }
                            if (GetComponent<EnemyStats>().poisoned)
                            {
                                if (!rotateLeft)
                                {
                                    Vector2 velocity = new Vector2(Random.Range(17, 27), Random.Range(17, 33));
                                    GetComponent<Rigidbody2D>().velocity = velocity;

                                }
                                if (rotateLeft)
                                {
                                    Vector2 velocity = new Vector2(Random.Range(-17, -27), Random.Range(17, 33));
                                    GetComponent<Rigidbody2D>().velocity = velocity;
                                }
                            }
                            // Reset so that after landing and cooldown the next jump waits a full
                            // 0.55 s again.
                            jumpTimer = 0;
                        }
                    }
                    // After landing the enemy idles. Once 0.25 s have passed the flag clears, and
                    // the next Update starts a new wind-up.
                    if (jumpCooldown)
                    {
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Animator>().SetBool("Jump", false);
                        GetComponent<Animator>().SetBool("Fly", false);
                        jumpCooldownTimer += Time.deltaTime;
                        if (jumpCooldownTimer >= 0.25f)
                        {

                            jumpCooldownTimer = 0;
                            jumpCooldown = false;
                        }
                    }
                }
            }
            // Runs even when agr is false, so any fall shows Fly.
            if (!OnGround)
            {
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Fly", true);
            }
        }

    }
    /// <summary>
    /// Called from Update on the first frame health is zero or below. oneDead is set only after
    /// every reward and drop.
    /// </summary>
    void dead()
    {
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Fly", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // EnemiesFound is counted only while the bestiary entry is still closed. This method opens
        // it further down, so later kills skip the increment.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }
        // The count written to killsText is read after plusKills(enemyID) runs, and it uses the
        // macropus counter.
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.GetComponent<Text>().text = (string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().macropus);
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // Russian, Ukrainian and Belarusian system languages take stateText; every other language
        // takes EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        // The integer overload gives a whole number 0–99 stored as a float, so random <= 15 hits
        // 16 of the 100 values.
        float random = Random.Range(0, 100);
        // Hero health as a percentage. For example, 30 of 80 health gives 37.5, which falls in the
        // (25, 50] band.
        float HPguney = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100f / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;

        // The three bands are disjoint, so at most one heart spawns per death, and none above 75
        // percent. The chances are 16, 36 and 61 in 100 as health drops.
        if (HPguney <= 75 && HPguney > 50 && random <= 15)
        {
            // The heart is parented under the parent of destrEffect, taken from nextRoomObjects'
            // ObjectDestroyed.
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
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().macropus >= needKillsToTrophy)
        {
            // A roll separate from the heart roll, so a heart and a trophy can both drop from one
            // kill.
            float randPercent = Random.Range(0, 100);
            if (randPercent < percentToDropTrophy)
            {
                GameObject dropedT = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                // Hands trophyScript to the spawned trophy's GetEnquip.
                dropedT.GetComponent<GetEnquip>().itemScript = trophyScript;
                // This enemy counts its trophies as EquipmentsDropped.
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;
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

}
