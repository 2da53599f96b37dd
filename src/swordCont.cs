/*
 * Controls a melee enemy that, once start is called, cycles between a chase phase (cooldown) and a
 * timed swing (attack_1). While chasing it faces the hero at most every 0.5 s and runs along its
 * facing in FixedUpdate. It starts a swing when the hero is within 11 units on x and between 4
 * below and 12 above, while it is grounded and cooldownDuration has passed. The swing runs on
 * attackTimer: wind-up animation, weapon collider on, a dash, the swing sound, then back to
 * chasing. Damage cancels the swing and later returns it to chasing almost ready to strike; death
 * pays rewards once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class swordCont : MonoBehaviour
{
    public bool agr;     //агр моне

    /// <summary>
    /// Chase speed in units per second along transform.right, applied only during cooldown.
    /// </summary>
    public float agrSpeed;

    private float rangeToPelrinix;       //растояние до Гуня
    /// <summary>
    /// Hero y minus this y; a swing needs it above -4 and below 12.
    /// </summary>
    private float heightToPelrinix;      //растояние до Гуня по высоте

    [Header("Атака")]
    private float attackTimer;    //таймер для атаки
    private bool attackOne;

	/// <summary>
	/// True for the whole 1.25 s swing; set when the chase finds the hero in range.
	/// </summary>
	public bool attack_1;        //когда выбрано использование атаки 1
	/// <summary>
	/// Active only from 0.45 s to 0.95 s of the swing, and forced off on damage and after death.
	/// </summary>
	public GameObject weaponCollider;  //объект с коллайдером оружия
	public Transform weapCollTransform;  //трансформ оружия

	/// <summary>
	/// False until the swing sound plays at 0.75 s; while false and past 0.65 s the dash velocity
	/// is reapplied each frame.
	/// </summary>
	private bool attack_1_one;

	/// <summary>
	/// The chase phase: turning, running and range checks happen only while it is true.
	/// </summary>
	public bool cooldown;    //передышка между атаками
	/// <summary>
	/// Minimum chase time before the next swing; the timer restarts at 0 when a swing begins.
	/// </summary>
	public float cooldownDuration;   //продолжительность передышки
	private float cooldownTimer;   //таймер между успехом в атаке и следующим запуском агра

    /// <summary>
    /// True when facing left (Y rotation 180); picks the sign of the dash.
    /// </summary>
    private bool rotateLeft;    //трансформ поворота влево


    [Header("Прочее")]
    public bool OnGround = true; //на земле или на платформе, для другой анимации

    /// <summary>
    /// Starts true so the first chase frame can turn at once; each turn clears it for 0.5 s.
    /// </summary>
    private bool rotateReady = true;  //можно ли повернуться

    public bool DamageTaken;   //получили урон
    public float DamageTakenTime;  //время анимации получения урона

    private float dmgTimer;   //таймер на время анимации

	[Header("Смерть")]
	public float expForKill;   //опыт за убийство этого врага
    private bool oneDead;    //умер ли уже однажды

    public AudioClip dmgTakenSound;   //звук получения урона
    public AudioClip deadSound;     //звук смерти

    [Header("Приз")]
    public int needKillsToTrophy;       //сколько нужно килов, чтобы из трофея пошла уникальная способность
    public float percentToDropTrophy;   //процент выпадения трофея за полное количество убийств
    public GameObject trophy;      //трофей за убийство
    public GameObject trophyScript;  //скрипт трофея за убийство
    /// <summary>
    /// Seconds since the last turn; once past 0.5 it re-arms rotateReady.
    /// </summary>
    private float rotateTimer;

    void Update()
    {
        // Keeps the weapon collider off every frame after death.
        if (oneDead)    //при смерти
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
                // Example: a turn at t=0 allows the next after t=0.5, so facing is re-evaluated at
                // most twice a second.
                if (rotateTimer > 0.5)
                {
                    rotateReady = true;
                    rotateTimer = 0;
                }
            }

            if (attack_1)     //если можно атаковать (таймер)
            {
                attackTimer = attackTimer + Time.deltaTime;

                // Nothing is set between 0.3 and 0.45 s, so the Attack flag stays on through that
                // gap.
                if (attackTimer >= 0.15f && attackTimer < 0.3f)
                {  
                    GetComponent<Animator>().SetBool("Attack", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }
                // Snapped to weapCollTransform every frame it is active, so it follows the enemy's
                // facing and animation.
                if (attackTimer >= 0.45f && attackTimer < 0.95f)
                {  
                    weaponCollider.SetActive(true);  //включаем оружие и трансформы
                    weaponCollider.transform.position = weapCollTransform.position; 
                    weaponCollider.transform.rotation = weapCollTransform.rotation;
                }
                // From 0.65 s until the sound at 0.75 s, velocity is overwritten each frame to 40
                // units/s toward the facing; skipped while stunned.
                if(attackTimer >= 0.65f && attack_1_one == false && !DamageTaken)
                {
					if (rotateLeft == false)
					{
						GetComponent<Rigidbody2D>().velocity = new Vector2(40f, 0);   //рывок по х в сторону взгляда
					}
					if (rotateLeft == true)
					{
						GetComponent<Rigidbody2D>().velocity = new Vector2(-40f, 0);   //рывок по х в сторону взгляда
					}
				}
                if(attackTimer >= 0.75 && attack_1_one == false)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().swipeAxeSound);
                    attack_1_one = true;
                }
                // From 0.95 to 1.25 s the enemy idles with the weapon off before chasing resumes.
                if (attackTimer >= 0.95f)
                {
                    GetComponent<Animator>().SetBool("Attack", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    weaponCollider.SetActive(false);
                }
                // cooldownTimer was zeroed when this swing began, so a full cooldownDuration of
                // chasing follows before the next one.
                if (attackTimer >= 1.25f) //конец атаки
                {
                    attack_1 = false;
                    attackTimer = 0;
                    attack_1_one = false;
                    cooldown = true;  //начинается передышка

                }
            }
            if (cooldown)  //если кулдаун
            {
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;   //дистанция между врагом и гг по х
				heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;   //дистанция между врагом и гг по у

				// Each turn, even to the same side, clears rotateReady for 0.5 s; if the hero
				// shares this x, no turn happens.
				if (rangeToPelrinix > 0 && rotateReady)      //если гг справа (тоже самое что и ниже)
                {
                    transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    rotateLeft = false;
                    rotateReady = false;
                }
                if(rangeToPelrinix < 0 && rotateReady)            //если слева
                {
                    transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                    rotateLeft = true;
                    rotateReady = false;
                }

                // Advances only while cooldown is true, so the swing itself doesn't count toward
                // the next one.
                cooldownTimer = cooldownTimer + Time.deltaTime;

                if (OnGround)   //анимации того, стоит ли на земле, или на платформе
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


                // All six conditions must hold in one frame. Example: hero 8 units left (-8) and 3
                // units up, grounded, timer past the duration: the swing starts. Hero 5 units
                // below (-5) or the enemy in mid-air: it keeps chasing.
                if (rangeToPelrinix >= -11f && rangeToPelrinix <= 11f && OnGround && cooldownTimer >= cooldownDuration && heightToPelrinix > -4f && heightToPelrinix < 12f)  //если не в кулдауне ->
                {
                    attack_1 = true;    //атака 1 активна
                    cooldown = false;   //нет кулдауна
                    cooldownTimer = 0;  //обнуление таймера
                    GetComponent<Animator>().SetBool("Run", false);  //активацию подготовки к замаху
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Jump", false);

				}
            }
            // Placed after the chase block, so its animator values and attack_1 = false win if
            // both run in one frame.
            if (DamageTaken)    //если получен урон
            {
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Attack", false);
                GetComponent<Animator>().SetBool("Run", false);
                attack_1 = false;     //прекращаем действия
                attackTimer = 0;
                attack_1_one = false;
                weaponCollider.SetActive(false);
                dmgTimer = dmgTimer + Time.deltaTime;
                if(dmgTimer >= DamageTakenTime)  //заканчивается анимация
                {
                    dmgTimer = 0;
                    DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    // Always leaves 0.15 s of cooldown: with cooldownDuration 2 the timer becomes
                    // 1.85, so an in-range hero is attacked about 0.15 s after recovery.
                    cooldownTimer = cooldownDuration - 0.15f;  //добавляем немного задержки
                    cooldown = true;
                }

            }
        }
    }
    /// <summary>
    /// Moves only in the chase phase; during the swing the only motion is the Rigidbody dash.
    /// </summary>
    void FixedUpdate()
    {
        if (!oneDead)
            if (cooldown && !DamageTaken) //если кулдаун
            {
                this.transform.position += transform.right * agrSpeed * Time.fixedDeltaTime; //едем в право(лево)
            }
    }

    /// <summary>
    /// Entry point for aggro that begins the chase phase; the lowercase name means Unity does not
    /// call it as the Start message.
    /// </summary>
    public void start()          //запуск агра
    {
	    cooldown = true;
        agr = true;

    }

    /// <summary>
    /// Called once from Update at Health &lt;= 0; it stops the swing and weapon, then rewards the
    /// hero and updates the UI, with killsText always showing the demonSword counter.
    /// </summary>
    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("DamageTaken", false);
        attack_1 = false;     //отключаем приен
        weaponCollider.SetActive(false);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);   //проигрываем звук смерти

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp + expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // EnemiesFound counts only while the bestiary entry is still closed, so once per entry.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().demonSword;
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


        // Whole number 0–99. At hero health 60 of 100 (hpProc 60) a heart needs 0–15, which is 16
        // of 100 outcomes.
        float RandResult = UnityEngine.Random.Range(0, 100);
        float hpProc = (GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100) / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        if (hpProc <= 75 && hpProc > 50 && RandResult <= 15)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (hpProc <= 50 && hpProc > 25 && RandResult <= 35)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

        }
        if (hpProc <= 25 && RandResult <= 60)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

        }
        
        

        // The trophy roll happens only once the demonSword counter reaches needKillsToTrophy; a
        // drop then needs a roll below percentToDropTrophy and always counts as ItemsDropped.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().demonSword >= needKillsToTrophy)     //смотрим трофей или нет
        {
            float RandResult1 = UnityEngine.Random.Range(0, 100);
            if (RandResult1 < percentToDropTrophy)        //проверка процента выпадания
            {
                GameObject tr = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);  //создаём трофей
                tr.GetComponent<GetEnquip>().itemScript = trophyScript;  //добавляем скрипт с его функцией в юнити, чтобы включить возможность выбирать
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
        // Set last; from the next frame Update only keeps the weapon off and FixedUpdate does
        // nothing.
        oneDead = true;
    }

}
