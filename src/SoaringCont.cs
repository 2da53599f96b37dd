/*
 * Drives a flying enemy that, once agr is set, faces the hero and steers a separate moveObject
 * transform at it, copying that transform's position onto itself. dmgOn starts a knockback away
 * from the hero whose speed Update lowers in steps, and the chase pauses while it lasts. When
 * EnemyStats health reaches zero, dead runs once: it grants experience, updates kill statistics
 * and the bestiary entry, and may drop a heart or a trophy. The oneDead flag then halts both
 * Update and FixedUpdate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SoaringCont : MonoBehaviour
{
    public bool agr;

    /// <summary>
    /// Steering proxy that turns toward the hero and moves along its forward axis; this object only
    /// copies its position, so the sprite's own rotation is limited to the left/right flip.
    /// </summary>
    public Transform moveObject;
    public float moveObjSpeed;
    public float moveObjSpeedRotation;
    float rangeToPelrinix;

    public bool DamageTaken;
    public Transform dmgObj;
    float dmgSpeed;
    float dmgStartSpeed;
    float dmgTimer;

    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead and checked by every per-frame branch, so the death rewards and drops
    /// happen only once.
    /// </summary>
    bool oneDead;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;


    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;






    void Start()
    {
        dmgStartSpeed = GetComponent<EnemyStats>().EnemyDamageTakenSpeed;
    }


    void Update()
    {
        if (oneDead == false)
        {
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }


            if (agr == true)
            {
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                // The sprite is flipped by Y rotation; when the x difference is exactly zero,
                // neither branch runs and the previous facing is kept.
                if (rangeToPelrinix > 0) { transform.rotation = Quaternion.Euler(0, 0, 0); }
                if (rangeToPelrinix < 0) { transform.rotation = Quaternion.Euler(0, 180, 0); }

                GetComponent<Animator>().SetBool("Run", true);
            }

            if (DamageTaken == true)
            {
                // Every 0.04 s of accumulated time, the knockback speed drops by 4, and the timer
                // resets to zero, discarding any overshoot. With a start speed of 20, the speed
                // goes 20, 16, 12, 8, 4, 0, and the knockback ends after five steps, about 0.2 s.
                dmgTimer += Time.deltaTime;
                if (dmgTimer >= 0.04f)
                {
                    dmgSpeed -= 4;
                    dmgTimer = 0;
                }
                if (dmgSpeed <= 2)
                {
                    DamageTaken = false;
                    dmgTimer = 0;
                }
            }
        }


    }

    void dead()
    {
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("Dead", true);
        
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // This check comes before IsOpen is set to true below, so EnemiesFound grows only on the
        // kill that first opens this bestiary entry.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);

        // Read after plusKills is called, so the text shows the hero's soaringDemon counter as it
        // stands after this kill is reported.
        GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().soaringDemon;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        if ((Application.systemLanguage == SystemLanguage.Russian) || (Application.systemLanguage == SystemLanguage.Ukrainian) || (Application.systemLanguage == SystemLanguage.Belarusian))
        { GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText; }
        else { GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText; }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;





        // The integer overload of Random.Range gives rnd a whole value from 0 to 99, and the three
        // heart checks share this one roll.
        float rnd = Random.Range(0, 100);
        // Hero health as a percentage of max health. The bands (50, 75], (25, 50] and up to 25 do
        // not overlap, so at most one heart drops. At 30 percent the second band applies, and rnd
        // 0 to 35 gives 36 chances in 100; above 75 percent no heart drops.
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
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().soaringDemon >= needKillsToTrophy)
        {
            // rnd2 runs from 0 to 99 and the comparison is strict, so a percentToDropTrophy of 10
            // passes values 0 to 9, a 10 percent chance. The roll only happens once the kill
            // counter has reached needKillsToTrophy.
            float rnd2 = Random.Range(0, 100);
            if (rnd2 < percentToDropTrophy)
            {
                var trfi = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                trfi.GetComponent<GetEnquip>().itemScript = trophyScript;
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped += 1;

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


    void FixedUpdate()
    {
        if (oneDead == false)
        {
            if (agr == true)
            {
                if (DamageTaken == false)
                {
                    // After stepping along forward, z is forced back to 0 because forward can
                    // point out of the plane. Time.deltaTime inside FixedUpdate returns the fixed
                    // step.
                    moveObject.position += moveObject.forward * moveObjSpeed * Time.fixedDeltaTime;
                    moveObject.position = new Vector3(moveObject.position.x, moveObject.position.y, 0);
                    moveObject.rotation = Quaternion.Slerp(moveObject.rotation, Quaternion.LookRotation(GetComponent<EnemyStats>().hero.transform.position - moveObject.position), moveObjSpeedRotation * Time.deltaTime);
                    transform.position = moveObject.position;
                }
            }
        }
        if (oneDead == false)
        {
            if (DamageTaken == true)
            {
                // Knockback runs whether or not agr is set and keeps dmgObj's fixed direction, so
                // the enemy slides straight away from where the hero stood when hit.
                moveObject.position += dmgObj.forward * dmgSpeed * Time.fixedDeltaTime;
                transform.position = moveObject.position;
            }
        }
    }

    /// <summary>
    /// dmgObj is placed on the hero and turned to look at moveObject, so its forward points away
    /// from the hero. The speed restarts from the value cached in Start, so a second hit
    /// mid-knockback re-aims it and resets the speed.
    /// </summary>
    public void dmgOn()
    {
        dmgObj.position = GetComponent<EnemyStats>().hero.transform.position;
        dmgObj.LookAt(moveObject);
        dmgSpeed = dmgStartSpeed;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(dmgTakenSound);
        DamageTaken = true;
    }

}
