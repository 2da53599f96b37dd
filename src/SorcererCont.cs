/*
 * Controls a caster enemy that alternates between a cooldown and two timed attacks. While agr
 * holds, FixedUpdate steers moveObject toward the hero and moves the parent object with it; Update
 * times the active attack or the cooldown. Once cooldownDuration has passed and the hero is within
 * 35 units on both axes, one attack is picked at random: a five-second attack that spawns a sphere
 * group, or four sphere_2 shots aimed at the hero's position. Each attack restores speed and
 * animations and returns to cooldown, and death sets oneDead, which halts Update and FixedUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
public class SorcererCont : MonoBehaviour
{
    public bool agr;

    public Transform moveObject;
    public float moveObjSpeed;
    /// <summary>
    /// Saved in Start; attacks set moveObjSpeed to 8, and both attack endings restore it from here.
    /// </summary>
    float startSpeed;
    public float moveObjSpeedRotation;
    /// <summary>
    /// Its Animator's Speed parameter is 1 during an attack and 0 otherwise, and that Animator is
    /// disabled on death.
    /// </summary>
    public GameObject eight;
    /// <summary>
    /// FixedUpdate moves this object to moveObject's position; this component's own transform is
    /// not moved there.
    /// </summary>
    public GameObject parent;


    /// <summary>
    /// Active from start() and during attacks, and switched off when an attack ends.
    /// </summary>
    public GameObject dashDown;
    float rangeToPelrinix;
    float heightToPelrinix;




    /// <summary>
    /// Shared by both attacks, which the cooldown branch starts one at a time; each ending resets
    /// it to zero.
    /// </summary>
    float attackTimer = 0;
    public bool attack_1;
    public GameObject spheres;
    /// <summary>
    /// The most recent sphere group, kept so dead can destroy it if it still exists.
    /// </summary>
    GameObject instSpheres;

    public bool attack_2;
    public GameObject sphere_2;
    public GameObject emptyObject;
    /// <summary>
    /// Shots fired in the current second attack, capped at 4.
    /// </summary>
    int numberSpheres;
    public bool cooldown;
    public float cooldownDuration;
    float cooldownTimer;

    [Header("Смерть")]
    public float expForKill;
    bool oneDead;
    public AudioClip deadSound;


    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;





    void Start()
    {
        startSpeed = moveObjSpeed;
    }
    void Update()
    {
        if (oneDead == false)
        {
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                // dead does not set oneDead itself, and setting it here stops this branch and
                // FixedUpdate from running again.
                oneDead = true;
                return;
            }



            if (attack_1 == true)
            {
                // The first attack ends after 5 s of accumulated time, then restores running
                // state, speed and animation and re-enters cooldown.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 5)
                {
                    attack_1 = false;
                    attackTimer = 0;
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Attack", false);
                    eight.GetComponent<Animator>().SetFloat("Speed", 0);
                    moveObjSpeed = startSpeed;
                    dashDown.SetActive(false);
                    cooldown = true;
                }
            }

            if (attack_2 == true)
            {
                attackTimer += Time.deltaTime;
                // One shot every 0.3 s, so shots leave at about 0.3, 0.6, 0.9 and 1.2 s, and the
                // end check below runs in the same frame as the fourth.
                if (attackTimer >= 0.3f && numberSpheres < 4)
                {
                    var spheraScript = Instantiate(sphere_2, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    // Point is a new emptyObject placed where the hero stands at fire time, so
                    // each sphere homes on that spot rather than following the hero.
                    spheraScript.GetComponent<sphere_2>().Point = Instantiate(emptyObject, GetComponent<EnemyStats>().hero.transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    spheraScript.GetComponent<sphere_2>().Pelrinix = GetComponent<EnemyStats>().hero;
                    spheraScript.transform.LookAt(GetComponent<EnemyStats>().hero.transform);
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
                    attackTimer = 0;
                    numberSpheres += 1;
                }
                if (numberSpheres >= 4)
                {
                    attack_2 = false;
                    numberSpheres = 0;
                    attackTimer = 0;
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    dashDown.SetActive(false);
                    eight.GetComponent<Animator>().SetFloat("Speed", 0);
                    moveObjSpeed = startSpeed;
                    cooldown = true;
                }
            }




            if (cooldown == true)
            {
                // The timer keeps counting while the hero is out of range, so once the duration
                // has passed, an attack starts on the first frame the hero comes within range.
                // That range is x from -35 to 35 inclusive and y strictly between -35 and 35.
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

                cooldownTimer += Time.deltaTime;
                if ((cooldownTimer >= cooldownDuration) && (rangeToPelrinix >= -35f && rangeToPelrinix <= 35f) && (heightToPelrinix < 35 && heightToPelrinix > -35))
                {
                    // The integer Random.Range excludes its upper bound, so rnd is 1 or 2 with
                    // equal chance and exactly one attack starts.
                    int rnd = Random.Range(1, 3);
                    if (rnd == 1)
                    {
                        attack_1 = true;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Attack", true);
                        eight.GetComponent<Animator>().SetFloat("Speed", 1);
                        moveObjSpeed = 8;
                        dashDown.SetActive(true);
                        // Spawned under this transform's parent, and the Arrow on each of the five
                        // spheres gets the hero in its Pelrinix field.
                        instSpheres = Instantiate(spheres, transform.position, Quaternion.identity, transform.transform.parent);
                        instSpheres.GetComponent<linkToSpheres>().sphere_1.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        instSpheres.GetComponent<linkToSpheres>().sphere_2.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        instSpheres.GetComponent<linkToSpheres>().sphere_3.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        instSpheres.GetComponent<linkToSpheres>().sphere_4.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                        instSpheres.GetComponent<linkToSpheres>().sphere_5.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;

                    }
                    if (rnd == 2)
                    {
                        attack_2 = true;
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Attack_2", true);
                        eight.GetComponent<Animator>().SetFloat("Speed", 1);
                        moveObjSpeed = 8;
                        dashDown.SetActive(true);
                    }
                    // Leaving cooldown lets the attack branches above take over until their own
                    // endings set cooldown again.
                    cooldown = false;
                    cooldownTimer = 0;
                }
            }
        }
    }


    void FixedUpdate()
    {
        if (oneDead == false)
        {
            if (agr == true)
            {
                // Movement continues during attacks at the raised speed. z is forced to 0 because
                // forward can leave the plane, and Time.deltaTime here returns the fixed step.
                moveObject.position += moveObject.forward * moveObjSpeed * Time.fixedDeltaTime;
                moveObject.position = new Vector3(moveObject.position.x, moveObject.position.y, 0);
                moveObject.rotation = Quaternion.Slerp(moveObject.rotation, Quaternion.LookRotation(GetComponent<EnemyStats>().hero.transform.position - moveObject.position), moveObjSpeedRotation * Time.deltaTime);
                parent.transform.position = moveObject.position;
            }
        }
    }

    /// <summary>
    /// Starts in cooldown, so the first attack waits a full cooldownDuration after aggro begins.
    /// </summary>
    public void start()
    {
        agr = true;
        cooldown = true;
        dashDown.SetActive(true);
    }
    void dead()
    {
        // The attack flags are cleared and any sphere group still in the scene is destroyed before
        // the shared death rewards.
        attack_1 = false;
        attack_2 = false;
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Dead", true);
        if (instSpheres != null)
        {
            Destroy(instSpheres);
        }
        eight.GetComponent<Animator>().enabled = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // Checked before IsOpen is set below, so EnemiesFound counts only the kill that first
        // opens this bestiary entry.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);

        // Shows the hero's sorcerer counter, read after plusKills has been called for this
        // enemyID.
        GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().sorcerer;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        if ((Application.systemLanguage == SystemLanguage.Russian) || (Application.systemLanguage == SystemLanguage.Ukrainian) || (Application.systemLanguage == SystemLanguage.Belarusian))
        { GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText; }
        else { GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText; }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;




        // rnd is an integer from 0 to 99. At 60 percent hero health the first band applies, and
        // rnd up to 15 spawns a heart, 16 chances in 100. The bands do not overlap, so at most one
        // heart drops.
        float rnd = Random.Range(0, 100);
        float pelrinixHP = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
        if ((pelrinixHP <= 75) && (pelrinixHP > 50) && (rnd <= 15))
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        if ((pelrinixHP <= 50) && (pelrinixHP > 25) && (rnd <= 35))
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if ((pelrinixHP <= 25) && (rnd <= 60))
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }




        //выпадение трофея
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().sorcerer >= needKillsToTrophy)
        {
            // Rolled only once the sorcerer counter reaches needKillsToTrophy. The strict
            // comparison lets a percentToDropTrophy of 25 pass rnd2 values 0 to 24, a 25 percent
            // chance.
            float rnd2 = Random.Range(0, 100);
            if (rnd2 < percentToDropTrophy)
            {
                var trfi = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                trfi.GetComponent<GetEnquip>().itemScript = trophyScript;
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped += 1;

                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
                }

                // Marks the trophy's bestiary entry open after its text has been set for the
                // system language.
                GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;

            }
        }

    }


}
