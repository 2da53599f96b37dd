/*
 * Moves an enemy between five waypoints, fires stars on a lengthening cycle and handles its death
 * rewards. Start aims moveObject at the first waypoint. Update checks health, spawns stars and
 * picks a new random waypoint on arrival, while FixedUpdate pushes moveObject along its facing.
 * dead() runs only once, guarded by oneDead, and reaches experience, kill statistics, the bestiary
 * UI, heart drops and trophy drops through EnemyStats and its hero reference. Spawned objects are
 * parented under the parent of the destrEffect held by the hero's nextRoomObjects.
 */
using UnityEngine;
using UnityEngine.UI;

public class medusaCont : MonoBehaviour
{
    //КОНТРОЛЬ ДВИЖЕНИЯ
    public GameObject currentPoint;
    public GameObject point_1;
    public GameObject point_2;
    public GameObject point_3;
    public GameObject point_4;
    public GameObject point_5;
    public float Speed;
    public Transform moveObject;
    private float rangeToPoint;

    //ЗВЁЗДЫ
    public GameObject star;
    /// <summary>
    /// Seconds since the last star. It is reset to a negative value after each shot, so every later
    /// wait is longer.
    /// </summary>
    private float timerSpawn;
    private float starSpawnTime;
    /// <summary>
    /// Grows by 1 per star and is subtracted on reset. For example, after the third star the timer
    /// restarts at -3, so with a 4 s interval the next star comes 7 s later.
    /// </summary>
    private float starsSpawnTimerMinus;
    /// <summary>
    /// Stars fired so far. Spawning stops after 11, because counts 0 through 10 pass the check.
    /// </summary>
    private int numberStars;



    //СМЕРТЬ
    [Header("Смерть")] 
    public float expForKill;
    /// <summary>
    /// Set at the end of dead(). It stops the Update logic and the movement, and keeps dead() from
    /// running a second time.
    /// </summary>
    bool oneDead;
    public AudioClip deadSound;
    //ПРИЗ
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;




    void Start()
    {
        // Aim at the starting waypoint so that the forward motion in FixedUpdate heads there from
        // the first frame.
        moveObject.transform.LookAt(currentPoint.transform);
        // Float overload, so the first star comes after 1.5 to 5.4 seconds.
        starSpawnTime = Random.Range(1.5f, 5.4f);
    }

    // Update is called once per frame
    void Update()
    {
        if(oneDead == false)
        {
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
                return;
            }

            rangeToPoint = Vector3.Distance(currentPoint.transform.position, transform.position);

            timerSpawn += Time.deltaTime;
            if (timerSpawn >= starSpawnTime && numberStars < 11)
            {
                // The star goes under the parent of the hero's nextRoomObjects destrEffect, and
                // its Arrow is handed the hero.
                GameObject arrow = Instantiate(star, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                arrow.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                numberStars += 1;
                // The integer overload excludes the upper bound, so later intervals are 4 or 5
                // seconds before the growing penalty is added.
                starSpawnTime = Random.Range(4,6);
                starsSpawnTimerMinus += 1;
                timerSpawn = 0 - starsSpawnTimerMinus;
            }

            // Being within 4 units of the waypoint counts as arrival.
            if (rangeToPoint <= 4f)
            {
                // The integer overload yields 1 to 5, one per waypoint. The same point can be
                // drawn again, and then the check repeats next frame.
                int numb = Random.Range(1, 6);

                if(numb == 1)
                {
                    currentPoint = point_1;
                    moveObject.transform.LookAt(currentPoint.transform);
                }
                if(numb == 2)
                {
                    currentPoint = point_2;
                    moveObject.transform.LookAt(currentPoint.transform);
                }
                if(numb == 3)
                {
                    currentPoint = point_3;
                    moveObject.transform.LookAt(currentPoint.transform);
                }
                if (numb == 4)
                {
                    currentPoint = point_4;
                    moveObject.transform.LookAt(currentPoint.transform);
                }
                if (numb == 5)
                {
                    currentPoint = point_5;
                    moveObject.transform.LookAt(currentPoint.transform);
                }

            }

        }

    }

    void FixedUpdate()
    {
        if (oneDead == false)
        {
            // Moves along the facing set by LookAt. Scaling by fixedDeltaTime makes Speed units
            // per second.
            moveObject.position += moveObject.forward * Speed * Time.fixedDeltaTime;
        }
    }

    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled += 1;

        // The bestiary button is still closed only before the first recorded kill of this type, so
        // EnemiesFound grows once. The button is opened further down.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }
        
        // plusKills runs before the counter is read, so both the displayed count and the trophy
        // threshold include this kill.
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().medusa;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // For the button text, Russian, Ukrainian and Belarusian systems get stateText and all
        // others get EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // The integer overload gives a whole number from 0 to 99 stored as a float, so "<= 15"
        // matches 16 of the 100 values.
        float dropChance = Random.Range(0, 100);

        // Hero health as a percentage of max health. For example, 30 of 120 gives 25.
        float playerHealthå = (GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100f) / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;

        // The three bands don't overlap, so at most one heart drops. Above 50 up to 75 percent
        // gives a 16% chance, above 25 up to 50 gives 36%, and 25 or below gives 61%. Above 75
        // nothing drops.
        if(playerHealthå <= 75 && playerHealthå > 50 && dropChance <= 15)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        if (playerHealthå <= 50 && playerHealthå > 25 && dropChance <= 35)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        if (playerHealthå <= 25 && dropChance <= 60)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }

        // A trophy becomes possible only once the medusa kill counter reaches needKillsToTrophy.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().medusa >= needKillsToTrophy)
        {
            // The roll is an integer from 0 to 99, so "< percentToDropTrophy" gives that
            // percentage. For example, 25 matches 0 to 24.
            float recieveChanceTrophy = Random.Range(0, 100);
            if (recieveChanceTrophy < percentToDropTrophy)
            {
                GameObject trophyW = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                // The pickup's GetEnquip is given the item script to use.
                trophyW.GetComponent<GetEnquip>().itemScript = trophyScript;
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped += 1;
                // Here Russian, Ukrainian and Belarusian get stateText, as the button text above does.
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

        // Set last, so the whole reward sequence finishes before the guard takes effect.
        oneDead = true;
    }
}
