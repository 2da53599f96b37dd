/*
 * Controls a ranged enemy that alternates between two states. In cooldown it waits
 * cooldownDuration while the hero is inside a range box, then starts attack. Attack runs a 0.8 s
 * timeline: a sound at 0.48 s, one of four random flask prefabs thrown at the hero at 0.58 s, then
 * back to idle and cooldown. When EnemyStats.Health drops to 0 or below, Dead runs once to grant
 * rewards, update statistics and the bestiary, and roll drops. After that Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class alchCont : MonoBehaviour
{
    public bool agr; // агрессия
    /// <summary>
    /// Hero x minus this x. It is refreshed only during cooldown, so facing during an attack uses
    /// the last value measured.
    /// </summary>
    public float rangeToPelrinix;  // дистанция до Гуни
    public float heightToPelrinix; // высота до Гуни

    [Header("Атака")]
    public float attackRange; // дальность атаки
    public bool attack; // атака
    /// <summary>
    /// Limits each attack cycle to one thrown flask.
    /// </summary>
    bool isSpawn;

    public GameObject flask_1;
    public GameObject flask_2;
    public GameObject flask_3;
    public GameObject flask_4;

    public Transform flaskSpawn;
    public Transform flaskSpawnParent;

    /// <summary>
    /// Seconds since the current attack started. Reset to 0 when the attack ends.
    /// </summary>
    float attackTimer;
    bool attackOne;

    public bool cooldown; // перезарядка
    public float cooldownDuration; // длительность перезарядки
    /// <summary>
    /// Counts up only while cooldown is true and is reset when an attack starts, so each attack is
    /// followed by a full cooldownDuration.
    /// </summary>
    float cooldownTimer;

    [Header("Смерть")]
    public float expForKill; // опыт за убийство
    /// <summary>
    /// Set at the end of Dead so the death handling and rewards happen once. Update checks it
    /// first.
    /// </summary>
    bool oneDead;
    /// <summary>
    /// Limits the attack sound to once per cycle.
    /// </summary>
    bool att;
    public AudioClip deadSound;

    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    // Start is called before the first frame update
    void Start()
    {
        // Starting the timer full lets the first cooldown pass on the first frame the hero is in
        // range.
        cooldownTimer = cooldownDuration;
    }

    // Update is called once per frame
    void Update()
    {
        if (oneDead == false)
        {
            // Checked before any attack logic. The return also skips the rest of this frame.
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                Dead();
                return;
            }

            // A positive range (hero to the right) keeps rotation 0 and a negative one flips 180°
            // about y. At exactly 0 the facing is unchanged.
            if (rangeToPelrinix > 0)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            if (rangeToPelrinix < 0)
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
            }

            // Атака
            if (attack)
            {
                attackTimer += Time.deltaTime;
                // Timeline: sound at 0.48 s, flask at 0.58 s, reset at 0.8 s. The timer checks
                // stay true on later frames, so each step needs its own bool to fire once.
                if (attackTimer >= 0.48f && att == false)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().punchSound);

                    att = true;
                }
                if (attackTimer >= 0.58f && isSpawn == false)
                {
                    // Turns the parent toward the hero, which carries flaskSpawn with it, so the
                    // flask is created at flaskSpawn's new position and rotation.
                    flaskSpawnParent.LookAt(GetComponent<EnemyStats>().hero.transform);

                    // The int overload excludes the upper bound, so asd is 1 to 4 and exactly one
                    // branch below spawns a flask. Each flask is placed under the parent of the
                    // next room's destrEffect and gets the hero as its Arrow target.
                    int asd = Random.Range(1, 5);

                    if (asd == 1)
                    {
                        GameObject ASD = Instantiate(flask_1, flaskSpawn.position, flaskSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        ASD.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    }
                    if (asd == 2)
                    {
                        GameObject ASD = Instantiate(flask_2, flaskSpawn.position, flaskSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        ASD.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    }
                    if (asd == 3)
                    {
                        GameObject ASD = Instantiate(flask_3, flaskSpawn.position, flaskSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        ASD.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    }
                    if (asd == 4)
                    {
                        GameObject ASD = Instantiate(flask_4, flaskSpawn.position, flaskSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        ASD.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    }

                    isSpawn = true;
                }
                // Clears every per-attack flag and hands control to cooldown. cooldownTimer was
                // zeroed when this attack began.
                if (attackTimer >= 0.8f)
                {
                    GetComponent<Animator>().SetBool("Attack", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    attackTimer = 0;
                    isSpawn = false;
                    attack = false;
                    att = false;
                    cooldown = true;
                }
            }

            // Перезарядка и атака
            if (cooldown)
            {
                // Updated only here, so the facing check above relies on these values.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                cooldownTimer += Time.deltaTime;
                // Range box: the horizontal gap must be within ±attackRange, and the hero's height
                // relative to this enemy between -10 and 15 (both exclusive). Example: attackRange
                // 30, hero at dx -25 and dy 5 triggers an attack, while dy 15 does not. The timer
                // keeps growing while the hero is away, so the attack starts on the first frame
                // the hero re-enters.
                if (cooldownTimer >= cooldownDuration && rangeToPelrinix >= -attackRange && rangeToPelrinix <= attackRange && heightToPelrinix < 15f && heightToPelrinix > -10f)
                {
                    attack = true;
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Attack", true);
                    cooldown = false;
                    cooldownTimer = 0;
                }
            }
        }
    }

    /// <summary>
    /// Clears the other Animator bools so the death animation is not overridden by Idle or Attack.
    /// </summary>
    void Dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack", false);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled += 1;
        // Counts a newly found enemy only while the bestiary entry is closed. It must run before
        // IsOpen is set true further down.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }

        // Adds the kill before the text is built, so killsText and the trophy check below both
        // include this kill.
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().alchemist;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;

        // Russian, Ukrainian and Belarusian system languages get stateText, and any other language
        // gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // With int arguments Random.Range gives 0 to 99. So rand <= 15 is 16 of 100 values (16%),
        // <= 35 is 36%, and <= 60 is 61%.
        float rand = Random.Range(0, 100);
        // The hero's health as a percentage of maxHealth. The three bands below do not overlap, so
        // at most one heart drops, and above 75 none drops. Example: 40 of 100 gives 40, which
        // falls in the 25–50 band, so a heart drops when rand <= 35.
        float heroHealth = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        if (heroHealth <= 75 && heroHealth > 50 && rand <= 15)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (heroHealth <= 50 && heroHealth > 25 && rand <= 35)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (heroHealth <= 25 && rand <= 60)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        // Выпад трофея
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().alchemist >= needKillsToTrophy)
        {
            float rand1 = Random.Range(0, 100);
            // rand1 is 0 to 99, so percentToDropTrophy 10 gives 10 values out of 100 (10%). A
            // value of 100 or more always drops and 0 never does.
            if (rand1 < percentToDropTrophy)
            {
                GameObject TROPHY = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                // Passes trophyScript to the spawned pickup's GetEnquip.
                TROPHY.GetComponent<GetEnquip>().itemScript = trophyScript;

                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped += 1;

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
