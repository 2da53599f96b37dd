/*
 * Turret that, while alive, faces the player, slides sideways along the player's camera right axis
 * and fires missiles on a fixed cycle. It reverses direction when it touches a "Finish" trigger.
 * It dies when its own health or Darius's health reaches zero; dead() then runs once, credits
 * experience and kill statistics to the hero, and unlocks this enemy's bestiary entry.
 */
using UnityEngine;

public class iceGun : MonoBehaviour
{
    public GameObject Pelrinix, Darius, missile;
    public Transform missileSpawn;

    float timer;
    public float MissileSpawnCycle;

    public bool left;
    float rotateTimer;

    /// <summary>
    /// Set only at the end of dead(); it keeps dead() from repeating and stops all movement and
    /// firing.
    /// </summary>
    bool oneDead;

    public float expForKill;

    void Update()
    {
        // Darius reaching zero health also kills this turret, even if its own health is above
        // zero.
        if (GetComponent<EnemyStats>().Health <= 0 || Darius.GetComponent<EnemyStats>().Health <= 0)
        {
            if (!oneDead) dead();
        }

        if (!oneDead)
        {

            transform.LookAt(Pelrinix.transform);

            // Moves at 6 units per second along the camera's right vector, so the strafe follows
            // the camera orientation rather than the turret's own.
            if (left) transform.position -= Pelrinix.GetComponent<PelrinixController>().cam.transform.right * 6f * Time.deltaTime;
            if (!left) transform.position += Pelrinix.GetComponent<PelrinixController>().cam.transform.right * 6f * Time.deltaTime;

            timer += Time.deltaTime;

            if(timer >= MissileSpawnCycle)
            {
                GameObject M = Instantiate(missile, missileSpawn.position, missileSpawn.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                M.GetComponent<Arrow>().Pelrinix = Pelrinix;

                timer = 0;
            }


            if (rotateTimer > 0) rotateTimer -= Time.deltaTime;
        }

    }



    void dead()
    {
        GetComponent<Animator>().enabled = true;
        Darius.GetComponent<DariusCont>().gunsNumber--;
        Pelrinix.GetComponent<PelrinixController>().play(missile.GetComponent<Arrow>().destroySound);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // EnemiesFound grows only on the first kill, because IsOpen is set true at the end of this
        // method.
        if(!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen) GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);

        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().iceGun;


        GetComponent<EnemyStats>().bestiaryButton.GetComponent<UnityEngine.UI.Button>().interactable = true;

        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        oneDead = true;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Finish")
        {
            // Setting rotateTimer here makes the second check fail in the same call, so one
            // contact flips direction once. Further contacts within 2 seconds are ignored.
            if (!left && rotateTimer <= 0)
            {
                left = true;
                rotateTimer = 2;
            }
            if (left && rotateTimer <= 0)
            {
                left = false;
                rotateTimer = 2;
            }
        }
    }

}
