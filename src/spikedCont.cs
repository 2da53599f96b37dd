/*
 * Drives a ground enemy that, once start() is called, walks toward the hero, makes a one-second
 * attack when close enough, and then walks again. Update runs a small state machine on the public
 * flags cooldown (chasing) and attack_1 (attacking), while FixedUpdate moves the body only during
 * the chase. spikedGroundCheck supplies OnGround from a trigger. Health is read from the sibling
 * EnemyStats, and when it reaches zero dead() runs once to give out experience, kill statistics,
 * bestiary unlocks, a possible heart and a possible trophy.
 */
using UnityEngine;
using UnityEngine.UI;

public class spikedCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    private float rangeToPelrinix;
    private float heightToPelrinix;
    /// <summary>
    /// Seconds since the current attack began; the attack's animation, sound and end are all keyed
    /// to fixed marks on this timer.
    /// </summary>
    [Header("Атака")]
    private float attackTimer;
    private bool attackOne;
    public bool attack_1;
    /// <summary>
    /// True while chasing: Update faces the hero and counts cooldownTimer, and FixedUpdate moves.
    /// It is cleared when an attack starts and set again when the attack ends.
    /// </summary>
    public bool cooldown;
    /// <summary>
    /// Minimum chase time in seconds, counted by cooldownTimer, before a new attack may start.
    /// </summary>
    public float cooldownDuration;
    private float cooldownTimer;
    [Header("Прочее")]
    public bool OnGround = true;
    /// <summary>
    /// After a turn, further turns are blocked for just over 0.5 s, so the enemy does not flip
    /// every frame while the hero is near its x position.
    /// </summary>
    private bool rotateReady = true;
    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead(); after that Update and FixedUpdate do nothing, so death rewards are
    /// given only once.
    /// </summary>
    private bool oneDead;
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;
    [Header("ЗВУКИ")]
    public AudioClip attackSound;
    private bool oneAtt;
    public AudioClip deadSound;
    private float rotateTimer;

    void Update() 
    {
        if(!oneDead)
        {
            //смерть
            if(GetComponent<EnemyStats>().Health <= 0)
            {
                // Death takes priority, and returning skips the rest of this frame so no attack or
                // movement runs on it.
                dead();
                return;
            }
            //анимация поворота
            if(!rotateReady)
            {
                // Counts the turn lockout; once it passes 0.5 s the next turn is allowed and the
                // timer starts again from zero.
                rotateTimer += Time.deltaTime;
                if(rotateTimer > 0.5f)
                {
                    rotateReady = true;
                    rotateTimer = 0;
                }
            }
            //атаки
            if(attack_1)
            {
                // Attack timeline: animation on from 0.1 s, sound once at 0.35 s, back to idle at
                // 0.9 s, and at 1.0 s the attack ends and the chase resumes.
                attackTimer += Time.deltaTime;
                //анимация атаки
                if(attackTimer >= 0.1f && attackTimer < 0.25f)
                {
                    GetComponent<Animator>().SetBool("Attack", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                //звук
                if(attackTimer >= 0.35f && !oneAtt)
                {
                    // The condition stays true until the reset at 1.0 s, so oneAtt limits the
                    // sound to one play per attack.
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                    oneAtt = true;
                }
                //выключение анимации
                if(attackTimer >= 0.9f)
                {
                    GetComponent<Animator>().SetBool("Attack", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                //рестарт атаки
                if(attackTimer >= 1f)
                {
                    // Resets for the next attack and hands control back to the chase.
                    // cooldownTimer was zeroed when this attack started, so the full
                    // cooldownDuration must pass again.
                    attack_1 = false;
                    oneAtt = false;
                    attackTimer = 0;
                    cooldown = true;
                }
            }

            if(cooldown)
            {
                // Both offsets are hero minus enemy: a positive x means the hero is to the right,
                // and a positive y means it is above.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                //повороты
                if(rangeToPelrinix > 0 && rotateReady)
                {
                    // A y rotation of 0 or 180 degrees also flips transform.right, which
                    // FixedUpdate uses as the walking direction, so turning is what steers the
                    // movement.
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    rotateReady = false;
                }
                if(rangeToPelrinix < 0 && rotateReady)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    rotateReady = false;
                }
                
                cooldownTimer += Time.deltaTime;
                //передвижение
                if(OnGround)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
                if(!OnGround)
                {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }
                // An attack starts only when standing, after the cooldown, and with the hero
                // inside a box of ±7.5 horizontally and from -4 to 10 vertically. For example, a
                // hero 5 to the right and 2 below passes, and a hero 8 to the right does not.
                if(rangeToPelrinix >= -7.5f && rangeToPelrinix <= 7.5f && OnGround && cooldownTimer >= cooldownDuration && heightToPelrinix > -4 && heightToPelrinix < 10)
                {
                    attack_1 = true;
                    cooldown = false;
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
            }
        }
    }

    private void FixedUpdate() 
    {
        if(!oneDead)
        {
        if(cooldown)
        {
        // Walks along the facing direction at agrSpeed units per second for the whole chase, in
        // the air as well.
        transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
        }    
        }
    }

    /// <summary>
    /// Starts the chase. Until it is called, cooldown stays false and the enemy does not move
    /// unless attack_1 is set.
    /// </summary>
    public void start()//появление 
    {
        cooldown = true;
        agr = true;
    }
    /// <summary>
    /// Plays the death animation and sound, gives the hero experience and kill statistics, and
    /// unlocks this enemy's bestiary entry before the drop rolls.
    /// </summary>
    private void dead()
    {
    GetComponent<Animator>().SetBool("Dead", true);
    GetComponent<Animator>().SetBool("Jump", false);
    GetComponent<Animator>().SetBool("Idle", false);
    GetComponent<Animator>().SetBool("Attack", false);
    GetComponent<Animator>().SetBool("Run", false);
    attack_1 = false;

    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

    GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
    GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
    // EnemiesFound grows only while the bestiary entry is still closed; IsOpen is set to true
    // further down, so later kills skip this.
    if(!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
    {
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;//стата
    }

    // The kill count is raised before killsText shows it and before the trophy check below reads
    // it.
    GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
    GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().spikedDinosaurKills;
    GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

    GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
    // Russian, Ukrainian and Belarusian systems get stateText; every other language gets
    // EngStateText.
    if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
    {
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
    }
    else
    {
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
    }
    GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

    //сердце
    float random = Random.Range(0, 100);
    // The heart chance rises as the hero's health share falls. Random.Range with int arguments
    // returns 0 to 99, so at 40 % health the 25–50 band needs random <= 35, which passes for 36 of
    // 100 values. The bands do not overlap, so at most one heart drops.
    float dropInPercent = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
    if(dropInPercent <= 75 && dropInPercent > 50 && random <= 15)
    {
        // The heart is placed at this enemy's position, under the same parent as the destrEffect
        // object.
        Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
    }
    if(dropInPercent <= 50 && dropInPercent > 25 && random <= 35)
    {
        Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
    }
    if(dropInPercent <= 25 && random <= 60)
    {
        Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
    }

    //трофей
    if(GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().spikedDinosaurKills >= needKillsToTrophy)
    {
        // Trophies can appear only once the kill count reaches needKillsToTrophy. After that each
        // kill drops one when the 0–99 roll is below percentToDropTrophy, so a value of 10 passes
        // for 10 of 100 rolls.
        float randomMax = Random.Range(0, 100);
        if(randomMax < percentToDropTrophy)
        { 
        GameObject itemTemp = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        // The spawned pickup's GetEnquip is handed trophyScript.
        itemTemp.GetComponent<GetEnquip>().itemScript = trophyScript;

        // EquipmentsDropped is counted only when a trophy actually spawns.
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;//стата

        //Текст о найденом предмете
        if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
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

    // Set last, so this whole method runs once even though Update keeps reading Health.
    oneDead = true;
    }
}
