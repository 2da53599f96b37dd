/*
 * Waits idle until morayAgr sets agr, then swims toward the player, turning gradually, and fires
 * missiles on a fixed cycle. Update handles the death check and the missile timer, and FixedUpdate
 * handles motion. Both stop once oneDead is set. dead() grants experience, statistics, bestiary
 * text, heart drops and trophy drops, using the moray kill counter. Spawned objects go under the
 * parent of the hero's nextRoomObjects destrEffect.
 */
using UnityEngine;
using UnityEngine.UI;

public class morayCont : MonoBehaviour
{

    //АГРЕССИЯ
    public bool agr;

    //ДВИЖЕНИЕ
    public Transform moveObject;
    /// <summary>
    /// Forward speed in units per second.
    /// </summary>
    public float moveObjSpeed;
    /// <summary>
    /// Slerp factor per second. Higher values turn toward the hero faster.
    /// </summary>
    public float moveObjSpeedRotation;
    /// <summary>
    /// Follows the position of moveObject but snaps to face the hero on every physics step.
    /// </summary>
    public Transform lookAtObject;


    //СНАРЯДЫ
    public GameObject missile;
    public Transform missileSpawn;
    /// <summary>
    /// Seconds between missiles.
    /// </summary>
    public float missileCycleSpawn;
    /// <summary>
    /// Accumulates only while agr is true, so the first missile comes one full cycle after aggro
    /// begins.
    /// </summary>
    private float missileSpawnTimer;



    //СМЕРТЬ
    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead(). It stops Update, FixedUpdate and any repeat of dead().
    /// </summary>
    bool oneDead;
    public AudioClip deadSound;
    //ПРИЗ
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(oneDead == false)
        {
            if (GetComponent<EnemyStats>().Health <= 0f)
            {
                dead();
                return;
            }

            if (agr == true)
            {
                missileSpawnTimer += Time.deltaTime;

                if (missileSpawnTimer >= missileCycleSpawn)
                {
                    // The missile takes the position and rotation of missileSpawn and gets the
                    // hero as its target. The hero plays the magic ball sound.
                    GameObject missileW = Instantiate(missile, missileSpawn.position, missileSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    missileW.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);
                    // Reset to zero, dropping any overshoot, so shots are at least
                    // missileCycleSpawn apart.
                    missileSpawnTimer = 0f;
                }
            }
        }
    }

    void FixedUpdate()
    {
        if (oneDead == false && agr == true)
        {
            moveObject.position += moveObject.forward * moveObjSpeed * Time.fixedDeltaTime;
            // Pin z to 0 so that moving along a 3D facing never leaves the 2D plane.
            moveObject.position = new Vector3(moveObject.position.x, moveObject.position.y, 0);
            // Turns partway toward the hero on each step. Inside FixedUpdate, Time.deltaTime
            // returns the fixed step, so the turn rate is per second.
            moveObject.rotation = Quaternion.Slerp(moveObject.rotation, Quaternion.LookRotation(GetComponent<EnemyStats>().hero.transform.position - moveObject.position), moveObjSpeedRotation * Time.deltaTime);
            lookAtObject.transform.position = moveObject.position;

            // Faces the hero at once, unlike the gradual turn of moveObject.
            lookAtObject.transform.LookAt(GetComponent<EnemyStats>().hero.transform);
        }
    }

    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled += 1;

        // The bestiary button is closed only before the first recorded kill of this type, so
        // EnemiesFound counts this enemy once.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }
        
        // Counted before the moray counter is read, so the text and the trophy threshold include
        // this kill.
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().moray;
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

        // Integer from 0 to 99 stored as a float.
        float dropChance = Random.Range(0, 100);

        float playerHealthå = (GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100f) / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;

        // The bands don't overlap, so at most one heart drops: 16% for 50 to 75 percent health,
        // 36% for 25 to 50, and 61% for 25 or below.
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

        // The trophy roll starts only once the moray kill counter reaches needKillsToTrophy, and
        // it succeeds with percentToDropTrophy percent.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().moray >= needKillsToTrophy)
        {
            float recieveChanceTrophy = Random.Range(0, 100);
            if (recieveChanceTrophy < percentToDropTrophy)
            {
                GameObject trophyW = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                trophyW.GetComponent<GetEnquip>().itemScript = trophyScript;
                GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped += 1;
                // Russian, Ukrainian and Belarusian get stateText here. Every other language gets EngStateText.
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

        // Set last, so every reward above has run before the guard takes effect.
        oneDead = true;
    }
}
