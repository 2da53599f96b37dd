/*
 * The same component acts either as a spawner (isSnowball false) or on the spawned snowball itself
 * (isSnowball true). A basic spawner clones the snowball template at the template's own position
 * once at Start and then every ballSpawnCycle seconds. A non-basic spawner places each ball at a
 * random position above the camera. A snowball removes itself through Arrow.Destr on touching a
 * "Respawn" collider.
 */
using UnityEngine;

public class snowballs : MonoBehaviour
{
	[Header("ДЛЯ СПАВНЕРА")]
	public bool basic;
	public float ballSpawnCycle;
	float spawnTimer;
	public GameObject snowball, Pelrinix;
	[Header("ДЛЯ СНОУБОЛА")]
	public bool isSnowball;
	void Start()
	{
	    // Basic spawners emit one ball immediately, so the first ball does not wait a full cycle.
	    if (!isSnowball && basic)
        {	
            GameObject ball = Instantiate(snowball, snowball.transform.position, snowball.transform.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
			ball.GetComponent<Arrow>().Pelrinix = Pelrinix;
			// The clone is activated explicitly, which allows the template to stay inactive.
			ball.SetActive(true);
		}
	}
	void Update()
	{
        if (!isSnowball)
        {
            spawnTimer = spawnTimer + Time.deltaTime;
            if (spawnTimer >= ballSpawnCycle)
            {
                if (basic)
                {
                GameObject ball = Instantiate(snowball, snowball.transform.position, snowball.transform.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
                ball.GetComponent<Arrow>().Pelrinix = Pelrinix;
                ball.SetActive(true);
                }
                if (!basic)
                {
                // The integer Random.Range excludes its maximum. With the camera at x = 10, the x
                // offset runs from -30 to 29, giving x from -20 to 39, and y is 20 above the
                // camera.
                GameObject ball = Instantiate(snowball, new Vector2(Pelrinix.GetComponent<PelrinixController>().cam.transform.position.x + Random.Range(-30, 30), Pelrinix.GetComponent<PelrinixController>().cam.transform.position.y + 20), snowball.transform.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
                ball.GetComponent<Arrow>().Pelrinix = Pelrinix;
                ball.SetActive(true);
                }
                // The timer resets after each spawn whichever mode is active.
                spawnTimer = 0f;
            }
        }
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        // The isSnowball check keeps spawners from reacting to "Respawn" colliders.
        if (isSnowball && col.tag == "Respawn")
        {
            GetComponent<Arrow>().Destr();
        }
    }
}
