/*
 * Runs a stationary snake enemy that hides until woken, then faces the hero and strikes low or
 * high depending on the hero's height. Update switches on three flags. With agr off and no strike
 * it plays the urn idle, and with agr on it picks a strike. attack or attack_2 then runs a timed
 * strike and sets attackOnCooldown. SnakeAgr sets agr and starts the cooldown from outside. When
 * health reaches zero, dead grants experience, statistics, bestiary updates and possible heart and
 * trophy drops once.
 */
using UnityEngine;

public class SnakeCont : MonoBehaviour
{
    public bool agr;
    /// <summary>
    /// Hero x minus snake x, used only to pick facing.
    /// </summary>
    private float rangeToPelrinix;
    /// <summary>
    /// Hero y minus snake y; 0.5 or less chooses the low strike, and anything above chooses the
    /// high strike.
    /// </summary>
    public float heightToPelrinix;
    
    [Header("Прочее")]
    public float Height;

    [Header("Атака")]
    public bool attack;
    /// <summary>
    /// High strike (AttackUp) in progress, lasting 0.58 s.
    /// </summary>
    public bool attack_2;
    /// <summary>
    /// Seconds into the running strike; both strikes share it.
    /// </summary>
    private float attackTimer;
    /// <summary>
    /// Seconds between strikes; cdAttackTimer must exceed it strictly.
    /// </summary>
    public float cooldownAttack;
    /// <summary>
    /// Public so SnakeAgr can restart it when the hero enters.
    /// </summary>
    public float cdAttackTimer;
    public bool attackOnCooldown = false;
    /// <summary>
    /// True when rotated 180° about Y to face left.
    /// </summary>
    public bool rotateLeft;
    
    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead so Update stops and rewards are given once.
    /// </summary>
    private bool oneDead;
    public AudioClip attackSound;
    private bool att;
    public AudioClip deadSound;
    
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    private void Update()
    {
        if (!oneDead)
        {
            // Death is checked before any state, so a dead snake never starts a strike.
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }

            //Состояния
            if (!agr && !attack && !attack_2) //Обычное состояние
            { 
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("InUrn", true);
            }

            if (agr == true && attack == false && attack_2 == false) //Агр ГГ
            {
                GetComponent<Animator>().SetBool("Idle", true);
                GetComponent<Animator>().SetBool("InUrn", false);
                
                // Facing follows the hero every frame while the snake is awake and not striking; a
                // zero offset keeps the current facing.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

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

                // The strike and its sound are chosen on the same frame, and the strike blocks
                // below start counting on that same frame. Example: a hero 2 units above gives
                // attack_2.
                if (heightToPelrinix <= 0.5f && attackOnCooldown == false)
                {
                    attack = true;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                }
                
                if (heightToPelrinix > 0.5f && attackOnCooldown == false)
                {
                    attack_2 = true;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                }
            }

            if (attack == true && !attackOnCooldown) //Атака снизу вверх
            {
                GetComponent<Animator>().SetBool("AttackBot", true);
                GetComponent<Animator>().SetBool("Idle", false);
                attackTimer += Time.deltaTime;
                
                // At 0.65 s the low strike ends, Idle returns and the cooldown begins; until it
                // clears, the awake block picks no new strike.
                if (attackTimer >= 0.65)
                {
                    attack = false;
                    attackOnCooldown = true;
                    attackTimer = 0;
                    GetComponent<Animator>().SetBool("AttackBot", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
            }

            if (attack_2 == true && !attackOnCooldown)//Атака снизу вверх
            {
                GetComponent<Animator>().SetBool("AttackUp", true);
                GetComponent<Animator>().SetBool("Idle", false);
                attackTimer += Time.deltaTime;

                // The high strike is shorter, ending at 0.58 s with the same hand-off.
                if (attackTimer >= 0.58)
                {
                    attack_2 = false;
                    attackOnCooldown = true;
                    attackTimer = 0;
                    GetComponent<Animator>().SetBool("AttackUp", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
            }
            
            // The cooldown ticks in every state, asleep or awake. With cooldownAttack 1.5, the
            // next strike is allowed on the first frame past 1.5 s.
            if (attackOnCooldown == true) //Кулдаун атаки
            {
                cdAttackTimer = cdAttackTimer + Time.deltaTime;
                if (cdAttackTimer > cooldownAttack)
                {
                    attackOnCooldown = false;
                    cdAttackTimer = 0;
                }
            }
        }
    }

    /// <summary>
    /// Grants the same rewards as the shooter's death but counts them on the hero's snake kill
    /// counter; only the snake's own animator bools are cleared.
    /// </summary>
    private void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true); 
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("AttackBot", false);
        GetComponent<Animator>().SetBool("AttackUp", false);
        attack = false;
        attack_2 = false;
                
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        //Exp
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;

        //Statistics
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;

        // EnemiesFound grows only when this bestiary entry was still closed.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }
                    
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // The label shows the hero's snake counter after plusKills receives this enemy's ID.
        GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().snake;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<UnityEngine.UI.Button>().interactable = true;

        // Russian, Ukrainian and Belarusian system languages get stateText; all others get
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

        //Hearts
        float heartRand = Random.Range(0, 100);
        // Heart odds rise as hero health falls. An integer roll of 0–99 is checked against 15 for
        // health above 50 up to 75 percent, 35 for above 25 up to 50, and 60 for 25 or less;
        // nothing drops above 75.
        float a = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        if (a <= 75 && a > 50)
        {
            if (heartRand <= 15)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (a <= 50 && a > 25)
        {
            if (heartRand <= 35)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (a <= 25)
        {
            if (heartRand <= 60)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        
        
        //Priz
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().snake >= needKillsToTrophy)
        {
            // A trophy needs snake kills of at least needKillsToTrophy, then a 0–99 roll below
            // percentToDropTrophy.
            float rand = Random.Range(0, 100);
            if (rand < percentToDropTrophy)
            {
                GameObject trophyCopy = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                trophyCopy.GetComponent<GetEnquip>().itemScript = trophyScript;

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

        // Set last so the whole reward sequence runs on one frame only.
        oneDead = true;
    }
}
