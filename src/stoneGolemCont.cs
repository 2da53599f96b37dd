/*
 * Drives a stone golem that, once agr is set, turns toward the hero and cycles between a cooldown
 * phase and one of three attacks: a lunging melee swing with a weapon collider, a spread of five
 * small stones, or one large boulder. Update runs the cycle on the flags attackOnCooldown and
 * attack_1/2/3 with shared timers. FixedUpdate walks the golem during the cooldown when the hero
 * is far, and stoneGolemGround supplies OnGround. A DamageTaken flag set from outside interrupts
 * any attack, and at zero EnemyStats health dead() gives out rewards once.
 */
using UnityEngine;
using UnityEngine.UI;

public class stoneGolemCont : MonoBehaviour
{
    /// <summary>
    /// Enables turning, the cooldown phase and damage reactions, but an attack that has already
    /// started runs on without it.
    /// </summary>
    public bool agr = false;

    public float agrSpeed;
    private float rangeToPelrinix;
    public float heightToPelrinix;

    /// <summary>
    /// Mirrors the facing chosen in Update. Rigidbody2D velocities are in world space, so their x
    /// must be negated when the golem faces left.
    /// </summary>
    public bool rotateLeft = false;
    /// <summary>
    /// Shared by all three attacks; the decision step sets only one attack flag at a time.
    /// </summary>
    public float attackTimer = 0;

    public bool attack_1 = false;
    /// <summary>
    /// Melee hitbox object; it is enabled only during attack_1 and switched off when that attack
    /// ends, on damage and on death.
    /// </summary>
    public GameObject weapColl;
    public Transform weapCollPos;

    public bool attack_2 = false;
    public GameObject smallBoulder;
    public Transform smallBoulderSpawn;

    public bool attack_3 = false;
    public GameObject boulder;
    public Transform boulderSpawn;

    /// <summary>
    /// Limits attack_2 and attack_3 to one spawn each; it is reset when the attack ends or is
    /// interrupted by damage.
    /// </summary>
    private bool isSpawn;

    /// <summary>
    /// The decision phase between attacks: a new attack can be chosen only while this is true. It
    /// is set true when an attack ends or a damage reaction finishes, and cleared when an attack is
    /// picked.
    /// </summary>
    public bool attackOnCooldown = false;
    /// <summary>
    /// Time spent in the current cooldown phase; it drives the animation switch at 0.4 s, the
    /// decision at 1 s, and movement in FixedUpdate.
    /// </summary>
    private float cdAttackTimer = 0;

    public bool OnGround = true;
    private bool rotateReady = true;

    /// <summary>
    /// Half-height of the vertical window the hero must be in for any attack to start; it is used
    /// as ±Height.
    /// </summary>
    public float Height;

    /// <summary>
    /// Set from outside this class; while true it cancels every attack each frame until
    /// DamageTakenTime seconds have passed.
    /// </summary>
    public bool DamageTaken;
    public float DamageTakenTime;
    private float dmgTimer;

    [Header("Смерть")]
    public float expForKill;
    private bool oneDead;
    public AudioClip attackSound;
    private bool att;
    public AudioClip smallStonesSound;
    public AudioClip deadSound;
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;
    private float rotateTimer;

    
    void Update()
    {
        if(oneDead)
        {
            // After death the melee hitbox is forced off on every frame.
            weapColl.SetActive(false);
        }
        if(!oneDead)
        {
        //смерть
        if(GetComponent<EnemyStats>().Health <= 0)
        {
            dead();
            return;
        }
        //обычный режим
        if(agr)
        {
            //анимация поворота
            if(!rotateReady)
            {
                // Counts the turn lockout; turning is allowed again once it passes 0.5 s.
                rotateTimer += Time.deltaTime;
                if(rotateTimer > 0.5f)
                {
                    rotateReady = true;
                    rotateTimer = 0;
                }
            }
            //поворот в сторону Гуни
            rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            // Hero minus golem. The x offset picks the facing and the attack, and the y offset is
            // checked against ±Height.
            heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
            // Turning sets rotateLeft together with the rotation, so later velocity signs match
            // the facing.
            if(rangeToPelrinix > 0 && rotateReady)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                rotateLeft = false;
                rotateReady = false;
            }
            if(rangeToPelrinix < 0 && rotateReady)
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
                rotateLeft = true;
                rotateReady = false;
            }
            //ожидание перед проведением атаки
            if(attackOnCooldown)
            {
                // For the first 0.4 s of the cooldown the animation flags stay as the attack left
                // them. After that, beyond 10 units horizontally the golem runs (or jumps in the
                // air) while FixedUpdate moves it, and within 10 units it idles in place.
                if(cdAttackTimer > 0.4f)
                {
                    if(rangeToPelrinix > 10 || rangeToPelrinix < -10)
                    {
                        //прыжок
                        if(OnGround)
                        {
                            GetComponent<Animator>().SetBool("Run", true);
                            GetComponent<Animator>().SetBool("Jump", false);
                        }
                        if(!OnGround)
                        {
                            GetComponent<Animator>().SetBool("Run", false);
                            GetComponent<Animator>().SetBool("Jump", true);
                        }
                        GetComponent<Animator>().SetBool("Idle", false);
                    }

                    if(rangeToPelrinix <= 10 && rangeToPelrinix >= -10)
                    {
                        //прыжок
                        if(OnGround)
                        {
                            GetComponent<Animator>().SetBool("Idle", true);
                            GetComponent<Animator>().SetBool("Jump", false);
                        }
                        if(!OnGround)
                        {
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<Animator>().SetBool("Jump", true);
                        }
                        GetComponent<Animator>().SetBool("Run", false);
                    }
                }
                
                // The decision happens at 1 s and only when standing: within 13 units horizontally
                // it picks a melee swing, and from 13 up to 37 a ranged attack. The hero's height
                // must be within ±Height for either, and if neither fits the phase simply
                // continues.
                if(cdAttackTimer >= 1 && OnGround)
                {
                    if(rangeToPelrinix < 13 && rangeToPelrinix > -13 
                    && heightToPelrinix < Height && heightToPelrinix > -Height)
                    {
                        attack_1 = true;
                        attackOnCooldown = false;
                        cdAttackTimer = 0;
                    }

                    if(rangeToPelrinix >= 13 || rangeToPelrinix <= -13)
                    {
                        if(rangeToPelrinix < 37 && rangeToPelrinix > -37 
                        && heightToPelrinix < Height && heightToPelrinix > -Height)
                        {
                            // Random.Range with int arguments excludes the upper bound, so this
                            // picks 1 or 2 with equal chance: small stones or the boulder.
                            int random = Random.Range(1, 3);
                            if(random == 1)
                            {
                                attack_2 = true;
                            }
                            if(random == 2)
                            {
                                attack_3 = true;
                            }               
                            attackOnCooldown = false;
                            cdAttackTimer = 0;
                        }
                    }
                }
                    
                // Stops counting once the timer reaches 1.7 s, so it stays near that value while
                // no attack fits; every value it holds after that is still above the 1 s decision
                // mark.
                if(cdAttackTimer < 1.7f)
                {
                    cdAttackTimer += Time.deltaTime;
                }
            }
            //получение урона
            if(DamageTaken)
            {
                // The hurt animation replaces all others, and every attack state is wiped so an
                // interrupted attack cannot resume where it stopped.
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Attack_1", false);
                GetComponent<Animator>().SetBool("Attack_2", false);
                GetComponent<Animator>().SetBool("Attack_3", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", false);

                attack_1 = false;
                attack_2 = false;
                attack_3 = false;
                isSpawn = false;
                att = false;
                attackTimer = 0;
                weapColl.SetActive(false);

                dmgTimer += Time.deltaTime;
                if(dmgTimer >= DamageTakenTime)
                {
                    dmgTimer = 0;
                    DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    // Starting at 0.7 instead of 0 shortens the wait: movement resumes at once
                    // because the timer is above 0.4, and the next decision comes 0.3 s later.
                    cdAttackTimer = 0.7f;
                    attackOnCooldown = true;
                }
            }
        }

        //атаки(Проведение)
        //AttackOne ближний удар
        if(attack_1)
        {
            // The attack branches sit outside the agr block, so an attack that has begun still
            // finishes even if agr is cleared.
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_1", true);
            attackTimer += Time.deltaTime;

            // Melee timeline: the hitbox is placed at weapCollPos and enabled from 0.45 s, the
            // lunge runs from 0.5 to 0.75 s, and the attack ends at 0.9 s. The hitbox is turned
            // off only at the end, so it stays active at its last placed position until 0.9 s.
            if(attackTimer >= 0.45 && attackTimer < 0.65f)
            {
            weapColl.transform.position = weapCollPos.position;
            weapColl.transform.rotation = weapCollPos.rotation;
            weapColl.SetActive(true);
            }

            if(attackTimer >= 0.5f && attackTimer < 0.75f && !DamageTaken)
            {
            // Lunges at speed 32 toward the facing side; this is skipped while a damage reaction
            // runs.
            if(rotateLeft)
            {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-32, 0);
            }
            if(!rotateLeft)
            {
            GetComponent<Rigidbody2D>().velocity = new Vector2(32, 0);
            }
            }
            // att limits the swing sound to one play per attack.
            if(attackTimer >= 0.5f && att != true)
            {
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
                att = true;
            }
            if(attackTimer >= 0.9)
            {
                weapColl.SetActive(false);
                GetComponent<Animator>().SetBool("Attack_1", false);
                GetComponent<Animator>().SetBool("Idle", true);
                
                attackTimer = 0;
                attack_1 = false;
                att = false;
                // Returning to the cooldown with cdAttackTimer already at 0 gives the full 1 s
                // wait before the next decision.
                attackOnCooldown = true;
            }
        }
        //атака мелкими камнями
        if(attack_2)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_2", true);
            attackTimer += Time.deltaTime;

            if(attackTimer >= 0.65f && isSpawn == false)
            {
            // At 0.65 s five stones spawn at the same point with different velocities, which gives
            // a spread of arcs. Each stone is given the hero through Arrow.
            GameObject temp = Instantiate(smallBoulder, smallBoulderSpawn.position, transform.rotation);
            GameObject temp2 = Instantiate(smallBoulder, smallBoulderSpawn.position, transform.rotation);
            GameObject temp3 = Instantiate(smallBoulder, smallBoulderSpawn.position, transform.rotation);
            GameObject temp4 = Instantiate(smallBoulder, smallBoulderSpawn.position, transform.rotation);
            GameObject temp5 = Instantiate(smallBoulder, smallBoulderSpawn.position, transform.rotation);
            temp.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            temp2.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            temp3.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            temp4.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            temp5.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            if(rotateLeft)
            {
            // Facing left negates only the x components, so the spread is mirrored and the upward
            // speeds stay the same.
            temp.GetComponent<Rigidbody2D>().velocity = new Vector2(-80, 28);
            temp2.GetComponent<Rigidbody2D>().velocity = new Vector2(-48, 24);
            temp3.GetComponent<Rigidbody2D>().velocity = new Vector2(-70, 15);
            temp4.GetComponent<Rigidbody2D>().velocity = new Vector2(-54, 43);
            temp5.GetComponent<Rigidbody2D>().velocity = new Vector2(-38, 54);
            }
            if(!rotateLeft)
            {
            temp.GetComponent<Rigidbody2D>().velocity = new Vector2(80, 28);
            temp2.GetComponent<Rigidbody2D>().velocity = new Vector2(48, 24);
            temp3.GetComponent<Rigidbody2D>().velocity = new Vector2(70, 15);
            temp4.GetComponent<Rigidbody2D>().velocity = new Vector2(54, 43);
            temp5.GetComponent<Rigidbody2D>().velocity = new Vector2(38, 54);
            }
            // Two sounds play together here, the attack sound and the stone sound.
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(smallStonesSound);
            isSpawn = true;
            }

            // The ranged attacks end at 1 s and return to the cooldown, where the timer starts
            // again from 0.
            if(attackTimer >= 1f)
            {
                GetComponent<Animator>().SetBool("Attack_2", false);
                GetComponent<Animator>().SetBool("Idle", true);
                
                attackTimer = 0;
                attack_2 = false;
                isSpawn = false;
                attackOnCooldown = true;
            }
        }
        //атака вдали большим каменюкой
        if(attack_3)
        {
            
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Attack_3", true);
            attackTimer += Time.deltaTime;

            if(attackTimer >= 0.67f && isSpawn == false)//спавн
            {
            // At 0.67 s a single boulder spawns and is given the hero through Arrow.
            GameObject temp = Instantiate(boulder, boulderSpawn.position, transform.rotation);
            temp.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
            if(rotateLeft)
            {
            // Flat horizontal launch at speed 76 toward the facing side.
            temp.GetComponent<Rigidbody2D>().velocity = new Vector2(-76, 0);
            }
            if(!rotateLeft)
            {
            temp.GetComponent<Rigidbody2D>().velocity = new Vector2(76, 0);
            }
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
            isSpawn = true;
            }

            if(attackTimer >= 1f)
            {
                GetComponent<Animator>().SetBool("Attack_3", false);
                GetComponent<Animator>().SetBool("Idle", true);
                
                attackTimer = 0;
                attack_3 = false;
                isSpawn = false;
                attackOnCooldown = true;
            }
        }
        }
    }

    private void dead()
    {
    // Also clears every attack flag and the hitbox so nothing from an unfinished attack continues
    // after death.
    GetComponent<Animator>().SetBool("Dead", true);
    GetComponent<Animator>().SetBool("Jump", false);
    GetComponent<Animator>().SetBool("Attack_1", false);
    GetComponent<Animator>().SetBool("Attack_2", false);
    GetComponent<Animator>().SetBool("Attack_3", false);
    GetComponent<Animator>().SetBool("Idle", false);
    GetComponent<Animator>().SetBool("Run", false);

    attack_1 = false;
    attack_2 = false;
    attack_3 = false;
    weapColl.SetActive(false);

    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

    GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
    GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
    // EnemiesFound grows only while the bestiary entry is still closed, because IsOpen is set to
    // true further down.
    if(!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
    {
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;//стата
    }
    //добавление убийства и открытия
    GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
    // The stoneGolem counter is shown after plusKills runs and is read again by the trophy check.
    GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().stoneGolem;
    GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

    GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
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
    // Heart chance by hero health share: up to 75 % needs a 0–99 roll <= 15, up to 50 % needs <=
    // 35, and up to 25 % needs <= 60. For example, at 20 % health a roll of 42 drops a heart, and
    // since only one band matches, at most one heart drops.
    float dropInPercent = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
    if(dropInPercent <= 75 && dropInPercent > 50 && random <= 15)
    {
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
    if(GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().stoneGolem >= needKillsToTrophy)
    {
        // Once the kill count reaches needKillsToTrophy, a roll of 0–99 below percentToDropTrophy
        // drops a trophy, so a value of 25 passes for 25 of 100 rolls.
        float randomMax = Random.Range(0, 100);
        if(randomMax < percentToDropTrophy)
        { 
        GameObject itemTemp = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        itemTemp.GetComponent<GetEnquip>().itemScript = trophyScript;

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

    // Set last, so this method runs once and Update afterwards only keeps the hitbox off.
    oneDead = true;
    }

    private void FixedUpdate() 
    {
        if(!oneDead)
        {
        // Uses the range from the latest Update. The golem walks only in the state where Update
        // plays Run: cooldown past 0.4 s and the hero more than 10 units away.
        if(attackOnCooldown && cdAttackTimer > 0.4f)//перемешение
        {
        if(rangeToPelrinix > 10 || rangeToPelrinix < -10)
        {
        transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
        }
        }    
        }
    }
}
