/*
 * Steps a breakable wall through damage stages each time destr is called, and hides the wall at
 * start when a PlayerPrefs key built from wall_ID exists. Each call reads stage_destr, which this
 * class never assigns. Values 1 to 3 turn on the matching destr object and play the stage effect
 * and sound. Value 4 spawns the collapse effect, adds one found secret, plays the collapse sound
 * and deactivates the wall. damageTaken is cleared here once the hero's attackAnim value drops to
 * 0.1 or below.
 */
using UnityEngine;

public class DestroyWalls : MonoBehaviour
{
    public GameObject Pelrinix;
    public int wall_ID;

    public GameObject destr_1;
    public GameObject destr_2;
    public GameObject destr_3;
    public int stage_destr;

    //Эффект обрушения стены
    public GameObject destr_Effect;
    public Transform destr_Effect_Spawn;

    //Эффект, когда стена меняет свой стейдж
    public GameObject desrt_Stage_Effect;
    public Transform desrt_Stage_Effect_Spawn;
    public AudioClip stageSound;

    public AudioClip destrSound;
    
    public bool damageTaken;

    private void Start()
    {
        // The key is "wall_ID" followed by the number, so wall_ID 7 checks "wall_ID7"; only
        // whether the key exists matters, not its stored value.
        if (PlayerPrefs.HasKey("wall_ID" + wall_ID))
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (Pelrinix.GetComponent<PelrinixController>().attackAnim <= 0.1f)
            damageTaken = false;
    }

    public void destr()
    {
        if (stage_destr == 1)
        {//Если стейдж 1, меняем его на 2
            destr_1.SetActive(true);

            Instantiate(desrt_Stage_Effect, desrt_Stage_Effect_Spawn.position, desrt_Stage_Effect_Spawn.rotation);
            Pelrinix.GetComponent<PelrinixController>().play(stageSound);
        }

        if (stage_destr == 2)
        {//Если стейдж 2, меняем его на 3
            destr_2.SetActive(true);

            Instantiate(desrt_Stage_Effect, desrt_Stage_Effect_Spawn.position, desrt_Stage_Effect_Spawn.rotation);
            Pelrinix.GetComponent<PelrinixController>().play(stageSound);
        }

        if (stage_destr == 3)
        {//Если стейдж 3, меняем его на 3_1
            destr_3.SetActive(true);

            Instantiate(desrt_Stage_Effect, desrt_Stage_Effect_Spawn.position, desrt_Stage_Effect_Spawn.rotation);
            Pelrinix.GetComponent<PelrinixController>().play(stageSound);
        }

        if (stage_destr == 4)
        {//Если стейдж 3_1, то отключаем стену и проигрываем эффект обвала и звука полностью
            Instantiate(destr_Effect, destr_Effect_Spawn.position, destr_Effect_Spawn.rotation);
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().SecretsFound += 1;

            Pelrinix.GetComponent<PelrinixController>().play(destrSound);
            gameObject.SetActive(false);
        }
    }
}
