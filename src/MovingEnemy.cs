/*
 * Flies straight along its local right axis. When it came from a spawn zone, it removes itself
 * after 15 seconds and reduces the zone's live count. Update runs the lifetime timer and the death
 * check. dead() runs once and branches on enemyID 4, 7 or 18 to pick which kill counter to show
 * and test. Hearts drop only for ID 4. All three IDs share dropItem() for the trophy roll, which
 * also records whether the drop was equipment or an item.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovingEnemy : MonoBehaviour
{
    /// <summary>
    /// Units per second along transform.right.
    /// </summary>
    public float speed;
    /// <summary>
    /// Null for enemies that don't come from a zone. In that case the lifetime timer and the zone
    /// counters are skipped.
    /// </summary>
    public GameObject spawnZone;
    /// <summary>
    /// Seconds alive, counted only when spawnZone is set.
    /// </summary>
    private float timerDead;

    //СМЕРТЬ
    public float expForKill;
    bool oneDead;
    public AudioClip deadSound;
    //ПРИЗ
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;
    /// <summary>
    /// Chooses whether a dropped trophy counts as EquipmentsDropped or ItemsDropped.
    /// </summary>
    public bool trophyIsEquip;

    // Update is called once per frame
    void Update()
    {
        if(spawnZone != null)
        {
            timerDead += Time.deltaTime;

            // The timeout applies whether or not the enemy was killed, so numberEnemyes drops by
            // one for every zone-spawned enemy after 15 s.
            if(timerDead >= 15f)
            {
                spawnZone.GetComponent<enemySpawnZone>().numberEnemyes -= 1;
                Destroy(this.gameObject);
            }
        }
       
        // oneDead keeps the death sequence from repeating on later frames.
        if(GetComponent<EnemyStats>().Health <= 0 && oneDead == false)
        {
            dead();
        }



    }

    void FixedUpdate()
    {
        // Runs on every physics step regardless of oneDead, so the body keeps moving after death.
        transform.position += transform.right * speed * Time.fixedDeltaTime;
    }

    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled += 1;

        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }
        
        // Counted before the counters are read, so the text and the trophy thresholds include this
        // kill.
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // The ID picks the counter: 4 is killerFishKills, 7 is forestDragonKills and 18 is zing.
        // Any other ID leaves killsText unchanged.
        if (GetComponent<EnemyStats>().enemyID == 4)
        {
            GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().killerFishKills;
        }
        if (GetComponent<EnemyStats>().enemyID == 7)
        {
            GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().forestDragonKills;
        }
        if (GetComponent<EnemyStats>().enemyID == 18)
        {
            GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().zing;
        }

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

        if(spawnZone != null)
        {
            // The zone tallies kills separately from its live count numberEnemyes.
            spawnZone.GetComponent<enemySpawnZone>().numberkills += 1;
        }

        // Only ID 4 can drop hearts. It rolls an integer from 0 to 99, and the chance rises as
        // hero health falls: 16%, 36% or 61% by band.
        if (GetComponent<EnemyStats>().enemyID == 4)
        {
            float dropChance = Random.Range(0, 100);

            // Hero health as a percentage. For example, 40 of 80 gives 50, which falls in the 36%
            // band.
            float playerHealthå = (GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100f) / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;

            if (playerHealthå <= 75 && playerHealthå > 50 && dropChance <= 15)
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

            if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().killerFishKills >= needKillsToTrophy)
            {
                dropItem();
            }
        }

        // IDs 7 and 18 go straight to the trophy roll once their own counter reaches
        // needKillsToTrophy.
        if (GetComponent<EnemyStats>().enemyID == 7 && GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().forestDragonKills >= needKillsToTrophy)
        {
            dropItem();
        }

        if (GetComponent<EnemyStats>().enemyID == 18 && GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().zing >= needKillsToTrophy)
        {
            dropItem();
        }

        oneDead = true;
    }
    private void dropItem()
    {
        // Integer from 0 to 99, so "< percentToDropTrophy" succeeds that percentage of the time.
        float recieveChanceTrophy = Random.Range(0, 100);
        if (recieveChanceTrophy < percentToDropTrophy)
        {
            GameObject trophyW = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            trophyW.GetComponent<GetEnquip>().itemScript = trophyScript;
            // Exactly one statistic grows, depending on trophyIsEquip.
            if (trophyIsEquip)
            {
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped += 1;
            }
            if (!trophyIsEquip)
            {
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped += 1;
            }
            // Russian, Ukrainian and Belarusian get stateText. Every other language gets EngStateText.
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
            }
            if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian && Application.systemLanguage != SystemLanguage.Belarusian)
            {
                GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
            }
            GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
        }
    }
}
