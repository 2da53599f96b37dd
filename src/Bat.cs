/*
 * Drives a bat enemy that, once the hero enters its trigger, flies in a straight line toward where
 * the hero stood and, when its EnemyStats health reaches zero, runs its death handling a single
 * time. The bat object does not move itself but follows a separate movingObj: FixedUpdate pushes
 * movingObj along its forward axis and Update copies that position onto the bat. Death grants
 * experience, updates statistics and bestiary UI, and may roll a trophy drop.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bat : MonoBehaviour
{
    /// <summary>
    /// Object that carries EnemyStats and Animator; every component lookup here goes through it
    /// rather than through this script's own object.
    /// </summary>
    public GameObject bat;
    /// <summary>
    /// Carrier that actually moves; attack() aims its forward axis once, so the flight path stays
    /// fixed after that.
    /// </summary>
    public GameObject movingObj;

    /// <summary>
    /// True from attack() until dead(); it gates both movement loops and keeps the trigger from
    /// starting a second attack.
    /// </summary>
    public bool move;

    private GameObject Pelrinix;
    public float speed;

    /// <summary>
    /// Set at the end of dead() so Update runs the death handling only once.
    /// </summary>
    private bool oneDead;
    public float expForKill;
    public AudioClip deadSound;

    public int needKillsToTrophy;
    /// <summary>
    /// Compared against an integer from Random.Range(0, 100), which is 0..99, so a value of 25
    /// gives 25 chances in 100.
    /// </summary>
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    void Update()
    {
        if (bat.GetComponent<EnemyStats>().Health <= 0 && !oneDead)
        {
            dead();
        }
        if (move)
        {
            bat.transform.position = movingObj.transform.position;
        }
    }
    private void FixedUpdate()
    {
        if (move)
        {
            // Inside FixedUpdate, Unity's Time.deltaTime returns the fixed timestep, so speed is
            // in units per second.
            movingObj.transform.position += movingObj.transform.forward * speed * Time.deltaTime;
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix" && !move && !oneDead)
        {
            Pelrinix = col.gameObject;
            attack();
        }
    }

    public void attack()
    {
        // The target is taken from EnemyStats.hero, replacing whatever the trigger stored.
        Pelrinix = bat.GetComponent<EnemyStats>().hero;
        move = true;
        bat.GetComponent<Animator>().SetBool("Run", true);
        // LookAt runs only here, so the bat holds its heading toward the hero's position at this
        // moment instead of homing.
        movingObj.transform.LookAt(Pelrinix.transform);
        float rangeToPelrinix;
        rangeToPelrinix = Pelrinix.transform.position.x - bat.transform.position.x;

        // A positive x gap (hero to the right) selects a 180° Y rotation and a negative gap
        // selects 0°; an equal x leaves the rotation unchanged.
        if (rangeToPelrinix > 0) bat.transform.rotation = Quaternion.Euler(0, 180, 0);

        if (rangeToPelrinix < 0) bat.transform.rotation = Quaternion.Euler(0, 0, 0);
    }
    void dead()
    {
        bat.GetComponent<Animator>().SetBool("Dead", true);
        bat.GetComponent<Animator>().SetBool("Run", false);

        bat.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        bat.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;

        bat.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // EnemiesFound is counted only while this bestiary entry is still closed; it is opened
        // further down, so later kills skip this.
        if (!bat.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            bat.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
		}
        // plusKills runs before the kill text and the trophy check, so both read the count after
        // this kill.
        bat.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(bat.GetComponent<EnemyStats>().enemyID);
        // The kill counter text is written only for enemyID 2, and it is taken from batkills.
        if (bat.GetComponent<EnemyStats>().enemyID == 2)
        {
            bat.GetComponent<EnemyStats>().killsText.text = "" + bat.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().batkills;
        }
        bat.GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        bat.GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // Ukrainian, Russian and Belarusian system languages get stateText; every other language
        // gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            bat.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = bat.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;

        }
        else
        {
            bat.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = bat.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        bat.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        if (bat.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().batkills >= needKillsToTrophy)
        {
            float heartcRate = Random.Range(0, 100);
            if (heartcRate < percentToDropTrophy)
            {
                // The trophy is parented under the parent of the destrEffect object that is
                // reached through the hero's nextRoomObjects.
                GameObject trop = Instantiate(trophy, bat.transform.position, Quaternion.identity, bat.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                trop.GetComponent<GetEnquip>().itemScript = trophyScript;
                bat.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped++;
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    bat.GetComponent<EnemyStats>().trophyText.text = bat.GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    bat.GetComponent<EnemyStats>().trophyText.text = bat.GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
                }
                bat.GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
            }
        }
        oneDead = true;
        // Clearing move stops both movement loops, so the body stays at the last position copied
        // from the carrier.
        move = false;
    }
}
