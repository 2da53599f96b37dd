/*
 * Drives a stationary ranged enemy. After start() turns on agr and cooldown, Update aims
 * rotatePart at the hero and faces toward them. During cooldown it measures the offset and
 * launches a missile attack when the hero is in range and cooldownDuration has passed. The attack
 * runs on attackTimer with animation, sound and a single missile spawn, then returns to cooldown.
 * When EnemyStats health reaches zero or below, dead() awards experience and statistics, opens
 * bestiary text and rolls heart and trophy drops, and oneDead then stops further updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class venelteyCont : MonoBehaviour
{
    /// <summary>
    /// Set by start(); while it is true, the rotating part tracks the hero every frame. venelteyAgr
    /// calls start() only while this is false.
    /// </summary>
    public bool agr = false;
    /// <summary>
    /// Hero x minus this x, updated only during cooldown. The facing check each frame uses the last
    /// value, so the body turns only between attacks.
    /// </summary>
    float rangeToPelrinix;
    float heightToPelrinix;

    [Header("Атака")]

    private float attackTimer;
    private bool attackOne = false;

    /// <summary>
    /// True during the missile attack, which lasts 0.8 s of attackTimer.
    /// </summary>
    public bool attack_1;
    public GameObject missile;
    /// <summary>
    /// Each spawned missile copies this transform's position and rotation.
    /// </summary>
    public Transform missileSpawn;
    public GameObject rotatePart;
    /// <summary>
    /// Ensures one missile per attack; it is reset when the attack ends.
    /// </summary>
    bool attack_1_one = false;

    /// <summary>
    /// True between attacks. It is set by start() and by each finished attack, and is required for
    /// measuring offsets and starting a new attack.
    /// </summary>
    public bool cooldown;
    public float cooldownDuration;
    private float cooldownTimer;

    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead(); once it is true, Update does nothing.
    /// </summary>
    bool oneDead = false;

    public AudioClip deadSound;
    /// <summary>
    /// Guards the swing sound so it plays once per attack.
    /// </summary>
    private bool attSwipe;

    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    /// <summary>
    /// Hero reference cached from EnemyStats.hero in Start, used for aiming and passed to each
    /// missile.
    /// </summary>
    private GameObject Pelrinix;
    private EnemyStats enemyStat;
    // Start is called before the first frame update
    void Start()
    {
        // Unity runs Start before the first Update, so enemyStat and Pelrinix are set before
        // Update reads them.
        enemyStat = GetComponent<EnemyStats>();
        Pelrinix = enemyStat.hero;
    }

    // Update is called once per frame
    void Update()
    {
            if(oneDead == false)
            {
            // dead() sets oneDead, so this branch is taken on one frame only.
            if (enemyStat.Health <= 0)
            {
                dead();
            }
            if (agr == true)
            {
                // LookAt turns the part's forward axis toward the hero each frame.
                rotatePart.transform.LookAt(Pelrinix.transform);
            }

            // An offset of 0 leaves the facing unchanged; Y 180 mirrors the body to the left.
            if (rangeToPelrinix > 0)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            if (rangeToPelrinix < 0)
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
            }

            // Attack timeline: the Attack animation flag is set between 0.1 and 0.25 s and the
            // swing sound plays at 0.45 s. One missile spawns at 0.55 s, idle returns at 0.7 s,
            // and at 0.8 s the attack resets and goes back to cooldown.
            if (attack_1 == true)
                {
                    attackTimer += Time.deltaTime;
                    if (attackTimer >= 0.1f && attackTimer < 0.25f)
                    {
                        GetComponent<Animator>().SetBool("Attack", true);
                        GetComponent<Animator>().SetBool("Idle", false);
                    }
                if (attackTimer >= 0.45 && attSwipe == false)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().punchSound);
                    attSwipe = true;
                }

                    if (attackTimer >= 0.55f && attack_1_one == false)
                    {
                        // The missile is parented under the current room's object container, taken
                        // from the parent of its destroy effect, and is given the hero reference.
                        GameObject missile1 = Instantiate(missile, missileSpawn.position, missileSpawn.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    missile1.GetComponent<Arrow>().Pelrinix = Pelrinix;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
                    attack_1_one = true;
                    }

                    if (attackTimer >= 0.7f)
                    {
                        GetComponent<Animator>().SetBool("Attack", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                    }

                    // Resetting both one-shot guards here lets the next attack play its sound and
                    // spawn its missile again.
                    if (attackTimer >= 0.8f)
                    {
                        attack_1 = false;
                        attackTimer = 0;
                        attack_1_one = false;
                    attSwipe = false;
                    cooldown = true;
                    }
                }

            if (cooldown == true)
            {
                // For example, a hero 30 units right and 5 up gives 30 and 5, inside the ±40 and
                // (-15, 20) window, so an attack starts once cooldownTimer reaches
                // cooldownDuration.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                cooldownTimer += Time.deltaTime;
                if (rangeToPelrinix >= -40 && rangeToPelrinix <= 40 && cooldownTimer >= cooldownDuration && heightToPelrinix > -15 && heightToPelrinix < 20)
                {
                    attack_1 = true;
                    cooldown = false;
                    // cooldownTimer only grows during cooldown, so after this attack ends the next
                    // one waits a full cooldownDuration.
                    cooldownTimer = 0;
                }
            }
        }
    }

    /// <summary>
    /// Called by venelteyAgr when the hero enters its trigger; it enables the cooldown loop and
    /// aiming.
    /// </summary>
    public void start()
    {
        cooldown = true;
        agr = true;
    }

    /// <summary>
    /// Death handler: it sets the animator to Dead, clears the attack, plays the sound and credits
    /// experience and statistics. It then updates the bestiary and kill text and rolls for hearts
    /// and trophies, ending with oneDead.
    /// </summary>
    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack", false);
        attack_1 = false;

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled += 1;

        // EnemiesFound counts only the kill that first opens this bestiary entry.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }

        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // The displayed count is EnemyKills.evilTulip, read after plusKills has recorded this
        // kill.
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().evilTulip;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;

        // язык
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            // Russian, Ukrainian and Belarusian systems get stateText; any other language gets
            // EngStateText.
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // Integer roll from 0 to 99; the thresholds 15, 30 and 50 give 16, 31 and 51 chances in
        // 100 by health band.
        float RandomDrop = Random.Range(0, 100);

        // For example, a hero at 20 of 80 health gives 25, the lowest band, so a heart drops on
        // rolls 0 to 50.
        float percentageOfHealt = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;

        if (percentageOfHealt <= 75 && percentageOfHealt > 50 && RandomDrop <= 15)
        {
            // Drops spawn 5 units above this enemy.
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, new Vector2(transform.position.x, transform.position.y + 5f), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        if (percentageOfHealt <= 50 && percentageOfHealt > 25 && RandomDrop <= 30)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, new Vector2(transform.position.x, transform.position.y + 5f), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        if (percentageOfHealt <= 25 && RandomDrop <= 50)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, new Vector2(transform.position.x, transform.position.y + 5f), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        // Trophy rolls start once the evilTulip kill count, including this kill, reaches
        // needKillsToTrophy; the roll passes when it is below percentToDropTrophy.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().evilTulip >= needKillsToTrophy)
        {
            float RandomTrophyDrop = Random.Range(0, 100);

            if (RandomTrophyDrop < percentToDropTrophy)
            {
                GameObject dropBoots = Instantiate(trophy, new Vector2(transform.position.x, transform.position.y + 5f), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                dropBoots.GetComponent<GetEnquip>().itemScript = trophyScript;
                // This trophy counts toward ItemsDropped in the statistics.
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped += 1;


                // язык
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
        // Set last so Update skips all logic afterwards.
        oneDead = true;
    }
}
