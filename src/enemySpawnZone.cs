/*
 * Spawns copies of an enemy prefab beside the camera while the player is inside this zone, and
 * releases a mother dragon once enough kills are counted. Entering the trigger stores the player's
 * camera and picks the first delay. Update then adds up time and, each time the delay runs out,
 * spawns one enemy and picks a new random delay. Leaving the zone stops spawning and resets the
 * timer.
 */
using UnityEngine;

public class enemySpawnZone : MonoBehaviour
{
    public bool spawning;
    public GameObject enemy;
    public float minTimeSpawn;
    public float maxTimeSpawn;
    public float minRotate;
    public float maxRotate;
    private float spawnTimer;
    private float timeSpawn;
    public int numberEnemyes;
    private GameObject cam;
    public int numberkills;
    public GameObject motherDragon;
    public GameObject Pelrinix;
    public AudioClip mDragSpawn;
    private bool one;
    // Update is called once per frame

    void Update()
    {
        if (spawning == true)
        {
            spawnTimer += Time.deltaTime;
            // This file only ever raises numberEnemyes, so spawning stops after 11 enemies unless
            // other code lowers it.
            if (spawnTimer >= timeSpawn && numberEnemyes < 11)
            {
                // The int overload of Random.Range excludes its upper bound, so select is 1 or 2,
                // choosing the left or right side about half the time each.
                int select = Random.Range(1, 3);
                // Places the copy 42 units left of the camera, at a whole-number vertical offset
                // from -10 to 10.
                if (select == 1) {GameObject enem = Instantiate(enemy, new Vector2
                   (cam.transform.position.x - 42, cam.transform.position.y + Random.Range(-10, 11)), Quaternion.identity, transform.parent) as GameObject;
                enem.SetActive(true);
                enem.GetComponent<MovingEnemy>().spawnZone = gameObject;
                 numberEnemyes++;

                  float rotZ = Random.Range(minRotate, maxRotate);
                  enem.transform.rotation = Quaternion.Euler(0 ,0, rotZ);   
                }
                   
                if (select == 2) {
                  GameObject enem1 = Instantiate(enemy, new Vector2
                (cam.transform.position.x + 42, cam.transform.position.y + Random.Range(-10, 11)), Quaternion.identity, transform.parent) as GameObject;
                enem1.SetActive(true);
                enem1.GetComponent<MovingEnemy>().spawnZone = gameObject;
                numberEnemyes++;

                  float rotZ = Random.Range(minRotate, maxRotate);
                  // The right-side copy gets a 180 degree Y turn so it faces the other way, with
                  // the same kind of random Z tilt.
                  enem1.transform.rotation = Quaternion.Euler(0, 180, rotZ);
                }
                    
               

                spawnTimer = 0f;
                timeSpawn = Random.Range(minTimeSpawn, maxTimeSpawn);
            }
        }

    // Checked even when not spawning; numberkills is not raised in this file, and the one flag
    // keeps the dragon from spawning more than once.
    if (motherDragon != null && numberkills >= 10 && !one)
        {

          GameObject mage = Instantiate (motherDragon, motherDragon.transform.position,  motherDragon.transform.rotation, transform.parent) as GameObject;
          mage.SetActive (true);
          Pelrinix.GetComponent<PelrinixController> ().play (mDragSpawn);
          one = true;
        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            spawning = true;
            cam = col.GetComponent<PelrinixController>().cam;
            timeSpawn = Random.Range(minTimeSpawn, maxTimeSpawn);
        }

    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            spawning = false;
            spawnTimer = 0f;
        }
    }
}
