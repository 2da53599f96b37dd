/*
 * Runs a boss-rush mode: a menu instance unlocks its button once a saved key exists and loads the
 * rush scene, while an in-level instance stocks potions, times the run, and moves the player
 * through nine boss arenas and an end room. Each startB_N or endBR call raises a white cover and
 * arms one stage flag. Update then counts the shared bTimer up to half a second, teleports the
 * player and camera, swaps the active boss objects, starts the next fight and rebuilds the room
 * through room(). endBR also formats the final time and compares it with the best time stored in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BossRush : MonoBehaviour
{
    public Text brText;

    public GameObject Pelrinix;

    /// <summary>
    /// Selects the role in Start: true for the instance on the menu button, false for the instance
    /// that runs the rush in the level.
    /// </summary>
    public bool butt = true;

    public GameObject whiteBack;

    public GameObject MusicObj;
    /// <summary>
    /// bossMusic is put on MusicObj's AudioSource when the first boss stage opens, and endMusic
    /// replaces it when the end stage opens.
    /// </summary>
    public AudioClip bossMusic, endMusic;

    /// <summary>
    /// While true, Update advances the run clock; startB_1 sets it and endBR clears it, so the
    /// measured time runs from the first stage to the endBR call.
    /// </summary>
    public bool bossRushTime;

    /// <summary>
    /// Run clock: brSec counts up within the current minute and brMin holds whole minutes, with a
    /// carry at 60 seconds both in Update and in endBR.
    /// </summary>
    public float brMin,brSec;

    /// <summary>
    /// Half-second delay counter shared by every stage; each start method zeroes it, and each stage
    /// zeroes it again once its switch is done.
    /// </summary>
    private float bTimer;

    /// <summary>
    /// Pending-stage flag: startB_1 sets it and Update clears it once the switch to the first arena
    /// is done. b2 to b9 and end follow the same pattern.
    /// </summary>
    [Header("BOSS_1")]
    private bool b1;
    public GameObject boss_1, boss_1_En;
    /// <summary>
    /// Player spawn point for this arena; b1CamPos is where both the camera and its follow target
    /// are placed.
    /// </summary>
    public Transform b1Position;
    public Transform b1CamPos;
    /// <summary>
    /// Shown when the first boss stage opens and hidden again when stage two opens.
    /// </summary>
    public GameObject b1SkyObj;
    [Header("BOSS_2")]
    private bool b2;
    public GameObject boss_2, boss_2_En;
    public Transform b2Position;
    public Transform b2CamPos;
    [Header("BOSS_3")]
    private bool b3;
    public GameObject boss_3, boss_3_En;
    public Transform b3Position;
    public Transform b3CamPos;
    [Header("BOSS_4")]
    private bool b4;
    public GameObject boss_4, boss_4_En;
    public Transform b4Position;
    public Transform b4CamPos;
    [Header("BOSS_5")]
    private bool b5;
    public GameObject boss_5, boss_5_En;
    public Transform b5Position;
    public Transform b5CamPos;
    public GameObject b5SkyObj;
    [Header("BOSS_6")]
    private bool b6;
    public GameObject boss_6, boss_6_En;
    public Transform b6Position;
    public Transform b6CamPos;
    [Header("BOSS_7")]
    private bool b7;
    public GameObject boss_7, boss_7_En;
    public Transform b7Position;
    public Transform b7CamPos;
    [Header("BOSS_8")]
    private bool b8;
    public GameObject boss_8, boss_8_En;
    public Transform b8Position;
    public Transform b8CamPos;
    [Header("BOSS_9")]
    private bool b9;
    public GameObject boss_9, boss_9_En;
    public Transform b9Position;
    public Transform b9CamPos;
    public GameObject b9SkyObj;
    [Header("END")]
    private bool end;
    public Text timeText, recordText;
    public Transform endPosition;
    public Transform endCamPos;

    /// <summary>
    /// Template copied by room() at every stage switch; room() destroys only its copies, never the
    /// template.
    /// </summary>
    public GameObject newRoom;


    /// <summary>
    /// Potion item slots; the in-level instance opens each one in Start and sets its count to one.
    /// </summary>
    public GameObject healPotion_1;
    public GameObject healPotion_2;
    public GameObject healPotion_3;
    public GameObject healPotion_4;
    public GameObject manaPotion_1;
    public GameObject manaPotion_2;
    public GameObject manaPotion_3;
    public GameObject manaPotion_4;

    // Start is called before the first frame update
    void Start()
    {
        
        // Menu-button instance: the button is made usable and relabelled only once the BossRush
        // key exists in PlayerPrefs; otherwise it keeps its scene state.
        if (butt)
        {
            if(PlayerPrefs.HasKey("BossRush"))
            {
                this.GetComponent<Button>().interactable = true;
                brText.text = "Boss Rush";
            }
        }

        // In-level instance: flags the player's stats as being in boss rush and gives one of each
        // of the eight potions, opening each item before setting its count.
        if (!butt)
        {
            Pelrinix.GetComponent<PelrinixStats>().bossRush = true;

            healPotion_1.GetComponent<itemScript>().open();
            healPotion_1.GetComponent<itemScript>().number = 1;
            healPotion_2.GetComponent<itemScript>().open();
            healPotion_2.GetComponent<itemScript>().number = 1;
            healPotion_3.GetComponent<itemScript>().open();
            healPotion_3.GetComponent<itemScript>().number = 1;
            healPotion_4.GetComponent<itemScript>().open();
            healPotion_4.GetComponent<itemScript>().number = 1;
            manaPotion_1.GetComponent<itemScript>().open();
            manaPotion_1.GetComponent<itemScript>().number = 1;
            manaPotion_2.GetComponent<itemScript>().open();
            manaPotion_2.GetComponent<itemScript>().number = 1;
            manaPotion_3.GetComponent<itemScript>().open();
            manaPotion_3.GetComponent<itemScript>().number = 1;
            manaPotion_4.GetComponent<itemScript>().open();
            manaPotion_4.GetComponent<itemScript>().number = 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Example: brSec 59.98 plus a 0.03 s frame reaches 60.01, which sets brSec to 0 and raises
        // brMin from 2 to 3.
        if(bossRushTime)
        {
            brSec += Time.deltaTime;
            if(brSec >= 60)
            {
                brSec = 0;
                brMin += 1;
            }
        }

        // Stage 1: the cover stays up for half a second, then the player and camera jump to the
        // first arena, the music switches to bossMusic, the first boss starts and room() rebuilds
        // the room. Clearing b1 makes the block run once per arming.
        if (b1)
        {
            bTimer += Time.deltaTime;
            if (bTimer >= 0.5)
            {
                whiteBack.GetComponent<Animator>().SetBool("On", false);
                Pelrinix.transform.position = b1Position.position;
                // Moving the follow target as well as the camera puts both at the same point when
                // the arena opens.
                Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = b1CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = b1CamPos.position;
                MusicObj.SetActive(false);
                MusicObj.GetComponent<AudioSource>().clip = bossMusic;
                MusicObj.SetActive(true);
                boss_1.SetActive(true);
                boss_1_En.GetComponent<TreantaurController>().BRstartBattle();
                b1SkyObj.SetActive(true);
                room();
                bTimer = 0;
                b1 = false;
            }
        }
        // Stage 2 turns camera following on for both axes, hides the first boss and its sky, and
        // clears OnGround before starting the second boss.
        if (b2)
        {
            bTimer += Time.deltaTime;
            if (bTimer >= 0.5)
            {
                whiteBack.GetComponent<Animator>().SetBool("On", false);
                Pelrinix.transform.position = b2Position.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = b2CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = b2CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowX = true;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = true;
                boss_1.SetActive(false);
                boss_2.SetActive(true);
                boss_2_En.GetComponent<varmacCont>().BRstartBattle();
                b1SkyObj.SetActive(false);
                Pelrinix.GetComponent<PelrinixController>().OnGround = false;
                room();
                bTimer = 0;
                b2 = false;
            }
        }
        // Stage 3 fixes the camera, clears the player's two water flags and sets gravity scale 15
        // before starting the third boss.
        if (b3)
        {
            bTimer += Time.deltaTime;
            if (bTimer >= 0.5)
            {
                whiteBack.GetComponent<Animator>().SetBool("On", false);
                Pelrinix.transform.position = b3Position.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = b3CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = b3CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowX = false;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = false;
                boss_2.SetActive(false);
                boss_3.SetActive(true);
                boss_3_En.GetComponent<KatsuroCont>().BRstartBattle();
                Pelrinix.GetComponent<PelrinixController>().InWater = false;
                Pelrinix.GetComponent<PelrinixController>().OnWaterUp = false;
                Pelrinix.GetComponent<Rigidbody2D>().gravityScale = 15;
                room();
                bTimer = 0;
                b3 = false;
            }
        }
        // Stage 4 runs in two steps. From 0.45 s the cover drops, the player moves and boss 4
        // replaces boss 3, repeated every frame until 0.5 s. At 0.5 s the camera is placed and the
        // fight starts. On the frame that crosses 0.5 s both blocks run, the first before the
        // second.
        if (b4)
        {
            bTimer += Time.deltaTime;
            if(bTimer>=0.45)
            {
                whiteBack.GetComponent<Animator>().SetBool("On", false);
                Pelrinix.transform.position = b4Position.position;
                boss_3.SetActive(false);
                boss_4.SetActive(true);
            }
            // Example: frames ending at 0.46 s and 0.51 s run the first block twice and this one
            // once; the repeated position writes and SetActive calls have no further effect.
            if (bTimer >= 0.5)
            {
                
                Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = b4CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = b4CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowX = false;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = false;
                boss_4_En.GetComponent<GrokorCont>().BRstartBattle();
                room();
                bTimer = 0;
                b4 = false;
            }
        }
        // Stage 5 follows the camera on X only and shows the second sky object along with the
        // fifth boss.
        if (b5)
        {
            bTimer += Time.deltaTime;
            if (bTimer >= 0.5)
            {
                whiteBack.GetComponent<Animator>().SetBool("On", false);
                Pelrinix.transform.position = b5Position.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = b5CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = b5CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowX = true;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = false;
                boss_4.SetActive(false);
                boss_5.SetActive(true);
                b5SkyObj.SetActive(true);
                boss_5_En.GetComponent<DariusCont>().BRstartBattle();
                room();
                bTimer = 0;
                b5 = false;
            }
        }
        // Stage 6 hides boss 5 and its sky before starting boss 6.
        if (b6)
        {
            bTimer += Time.deltaTime;
            if (bTimer >= 0.5)
            {
                whiteBack.GetComponent<Animator>().SetBool("On", false);
                Pelrinix.transform.position = b6Position.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = b6CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = b6CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowX = true;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = false;
                boss_5.SetActive(false);
                b5SkyObj.SetActive(false);
                boss_6.SetActive(true);
                boss_6_En.GetComponent<DakhagCont>().BRstartBattle();
                room();
                bTimer = 0;
                b6 = false;
            }
        }
        if (b7)
        {
            bTimer += Time.deltaTime;
            if (bTimer >= 0.5)
            {
                
                whiteBack.GetComponent<Animator>().SetBool("On", false);
                Pelrinix.transform.position = b7Position.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = b7CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = b7CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowX = true;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = false;
                boss_6.SetActive(false);
                boss_7.SetActive(true);
                boss_7_En.GetComponent<MechoTrioCont>().BRstartBattle();
                room();
                bTimer = 0;
                b7 = false;
            }
        }
        // Stage 8 is split like stage 4, except that the cover drops only at 0.5 s, together with
        // the camera move; g() is called on the boss before BRstartBattle.
        if (b8)
        {
            bTimer += Time.deltaTime;
            if(bTimer >=0.45)
            {
                Pelrinix.transform.position = b8Position.position;
                boss_7.SetActive(false);
                boss_8.SetActive(true);
            }
            if (bTimer >= 0.5)
            {
                whiteBack.GetComponent<Animator>().SetBool("On", false);
                Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = b8CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = b8CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowX = true;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = false;
                boss_8_En.GetComponent<DariusGolemCont>().g();
                boss_8_En.GetComponent<DariusGolemCont>().BRstartBattle();
                room();
                bTimer = 0;
                b8 = false;
            }
        }
        // Stage 9 shows the third sky object along with the last boss.
        if (b9)
        {
            bTimer += Time.deltaTime;
            if (bTimer >= 0.5)
            {
                whiteBack.GetComponent<Animator>().SetBool("On", false);
                Pelrinix.transform.position = b9Position.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = b9CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = b9CamPos.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowX = true;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = false;
                boss_8.SetActive(false);
                boss_9.SetActive(true);
                b9SkyObj.SetActive(true);
                boss_9_En.GetComponent<GaramonCont>().BRstartBattle();
                room();
                bTimer = 0;
                b9 = false;
            }
        }

        // End stage: from 0.45 s the player moves to the end room and boss 9 and its sky are
        // hidden. At 0.5 s the cover drops, the camera is fixed on the end room and endMusic
        // starts. endBR has already stopped the run clock.
        if (end)
        {
            bTimer += Time.deltaTime;
            if(bTimer>=0.45)
            {
                
                Pelrinix.transform.position = endPosition.position;
                boss_9.SetActive(false);
                b9SkyObj.SetActive(false);
            }
            if (bTimer >= 0.5)
            {
                whiteBack.GetComponent<Animator>().SetBool("On", false);
                

                Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = endCamPos.position;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = endCamPos.position;
                Pelrinix.GetComponent<PelrinixController>().camFollowX = false;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = false;
                bTimer = 0;
                MusicObj.SetActive(false);
                MusicObj.GetComponent<AudioSource>().clip = endMusic;
                MusicObj.SetActive(true);
                room();
                end = false;
            }
        }
    }

    /// <summary>
    /// Loads the scene by build index 10 rather than by name, so the result depends on the build
    /// order.
    /// </summary>
    public void loadBR()
    {
        SceneManager.LoadScene(10);
    }

    /// <summary>
    /// Opens the rush: raises the white cover, starts the run clock and arms stage 1. startB_2 to
    /// startB_9 do the same for later stages without touching the clock.
    /// </summary>
    public void startB_1()
    {
        
        
        whiteBack.GetComponent<Animator>().SetBool("On", true);
        bossRushTime = true;
        bTimer = 0;
        b1 = true;
    }
    public void startB_2()
    {
        whiteBack.GetComponent<Animator>().SetBool("On", true);
        bTimer = 0;
        b2 = true;
    }
    public void startB_3()
    {
        whiteBack.GetComponent<Animator>().SetBool("On", true);
        bTimer = 0;
        b3 = true;
    }
    public void startB_4()
    {
        whiteBack.GetComponent<Animator>().SetBool("On", true);
        bTimer = 0;
        b4 = true;
    }
    public void startB_5()
    {
        whiteBack.GetComponent<Animator>().SetBool("On", true);
        bTimer = 0;
        b5 = true;
    }
    public void startB_6()
    {
        whiteBack.GetComponent<Animator>().SetBool("On", true);
        bTimer = 0;
        b6 = true;
    }
    public void startB_7()
    {
        whiteBack.GetComponent<Animator>().SetBool("On", true);
        bTimer = 0;
        b7 = true;
    }
    public void startB_8()
    {
        whiteBack.GetComponent<Animator>().SetBool("On", true);
        bTimer = 0;
        b8 = true;
    }
    public void startB_9()
    {
        whiteBack.GetComponent<Animator>().SetBool("On", true);
        bTimer = 0;
        b9 = true;
    }

    /// <summary>
    /// Ends the run: raises the cover, stops the clock, writes the final time to timeText, shows
    /// and possibly saves the best time, then arms the end stage.
    /// </summary>
    public void endBR()
    {
        whiteBack.GetComponent<Animator>().SetBool("On", true);
        bTimer = 0;
        bossRushTime = false;
        // Seconds are displayed rounded, so 59.6 s would show as 60; carrying here turns 3 min
        // 59.6 s into 04 : 00.
        if (Mathf.RoundToInt(brSec) >= 60)
        {
            brSec = 0;
            brMin += 1;
        }

        
        // The four cases pad minutes and seconds below 10 with a leading zero. Example: 3 min 7.4
        // s shows 03 : 07, and 12 min 45.2 s shows 12 : 45.
        if(brMin<10 && Mathf.RoundToInt(brSec)<10)
        {
            timeText.text = "0" + brMin + " : 0" + Mathf.RoundToInt(brSec);
        }

        if (brMin < 10 && Mathf.RoundToInt(brSec) >= 10)
        {
            timeText.text = "0" + brMin + " : " + Mathf.RoundToInt(brSec);
        }

        if (brMin >= 10 && Mathf.RoundToInt(brSec) < 10)
        {
            timeText.text = brMin + " : 0" + Mathf.RoundToInt(brSec);
        }

        if (brMin >= 10 && Mathf.RoundToInt(brSec) >= 10)
        {
            timeText.text = brMin + " : " + Mathf.RoundToInt(brSec);
        }

        // First finished run: its time becomes the record, saved unrounded in BRsec and BRmin.
        if (!PlayerPrefs.HasKey("BRsec"))
        {
            if (brMin < 10 && Mathf.RoundToInt(brSec) < 10)
            {
                recordText.text = "0" + brMin + " : 0" + Mathf.RoundToInt(brSec);
            }

            if (brMin < 10 && Mathf.RoundToInt(brSec) >= 10)
            {
                recordText.text = "0" + brMin + " : " + Mathf.RoundToInt(brSec);
            }

            if (brMin >= 10 && Mathf.RoundToInt(brSec) < 10)
            {
                recordText.text = brMin + " : 0" + Mathf.RoundToInt(brSec);
            }

            if (brMin >= 10 && Mathf.RoundToInt(brSec) >= 10)
            {
                recordText.text = brMin + " : " + Mathf.RoundToInt(brSec);
            }
            PlayerPrefs.SetFloat("BRsec", brSec);
            PlayerPrefs.SetFloat("BRmin", brMin);
        }
        else
        {
            // Fewer whole minutes than the record: the new time replaces both stored values.
            if (brMin < PlayerPrefs.GetFloat("BRmin"))
            {
                if (brMin < 10 && Mathf.RoundToInt(brSec) < 10)
                {
                    recordText.text = "0" + brMin + " : 0" + Mathf.RoundToInt(brSec);
                }

                if (brMin < 10 && Mathf.RoundToInt(brSec) >= 10)
                {
                    recordText.text = "0" + brMin + " : " + Mathf.RoundToInt(brSec);
                }

                if (brMin >= 10 && Mathf.RoundToInt(brSec) < 10)
                {
                    recordText.text = brMin + " : 0" + Mathf.RoundToInt(brSec);
                }

                if (brMin >= 10 && Mathf.RoundToInt(brSec) >= 10)
                {
                    recordText.text = brMin + " : " + Mathf.RoundToInt(brSec);
                }
                PlayerPrefs.SetFloat("BRsec", brSec);
                PlayerPrefs.SetFloat("BRmin", brMin);
            }
            // Same minute: the lower seconds value wins. Example: with a record of 5 : 20, a run
            // of 5 : 12.3 shows 05 : 12 and stores 12.3; a run of 5 : 30 shows the stored 05 : 20
            // and keeps it.
            if (brMin == PlayerPrefs.GetFloat("BRmin"))
            {
                if (brMin < 10 && Mathf.RoundToInt(brSec) < 10)
                {
                    recordText.text = "0" + brMin + " : 0" + Mathf.RoundToInt(brSec);
                }

                if (brMin < 10 && Mathf.RoundToInt(brSec) >= 10)
                {
                    recordText.text = "0" + brMin + " : " + Mathf.RoundToInt(brSec);
                }

                if (brMin >= 10 && Mathf.RoundToInt(brSec) < 10)
                {
                    recordText.text = brMin + " : 0" + Mathf.RoundToInt(brSec);
                }

                if (brMin >= 10 && Mathf.RoundToInt(brSec) >= 10)
                {
                    recordText.text = brMin + " : " + Mathf.RoundToInt(brSec);
                }


                // The current time was written above as a default. When it is not faster, it is
                // overwritten with the stored seconds; brMin still applies because the minutes are
                // equal here.
                if (brSec >= PlayerPrefs.GetFloat("BRsec"))
                {
                    if (brMin < 10 && Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec")) < 10)
                    {
                        recordText.text = "0" + brMin + " : 0" + Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec"));
                    }

                    if (brMin < 10 && Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec")) >= 10)
                    {
                        recordText.text = "0" + brMin + " : " + Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec"));
                    }

                    if (brMin >= 10 && Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec")) < 10)
                    {
                        recordText.text = brMin + " : 0" + Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec"));
                    }

                    if (brMin >= 10 && Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec")) >= 10)
                    {
                        recordText.text = brMin + " : " + Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec"));
                    }
                }
                if (brSec < PlayerPrefs.GetFloat("BRsec"))
                {
                    PlayerPrefs.SetFloat("BRsec", brSec);
                }
            }
            // More minutes than the record: nothing is saved, and the stored time is displayed,
            // built from the stored minute value.
            if (brMin > PlayerPrefs.GetFloat("BRmin"))
            {
                if( PlayerPrefs.GetFloat("BRmin")<10 && Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec")) < 10)
                {
                    recordText.text = "0" + PlayerPrefs.GetFloat("BRmin") + " : 0" + Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec"));
                }

                if (PlayerPrefs.GetFloat("BRmin") < 10 && Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec")) >= 10)
                {
                    recordText.text = "0" + PlayerPrefs.GetFloat("BRmin") + " : " + Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec"));
                }

                if (PlayerPrefs.GetFloat("BRmin") >= 10 && Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec")) < 10)
                {
                    recordText.text = PlayerPrefs.GetFloat("BRmin") + " : 0" + Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec"));
                }

                if (PlayerPrefs.GetFloat("BRmin") >= 10 && Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec")) >= 10)
                {
                    recordText.text = PlayerPrefs.GetFloat("BRmin") + " : " + Mathf.RoundToInt(PlayerPrefs.GetFloat("BRsec"));
                }
            }
        }
        // Writes the PlayerPrefs changes to disk now instead of when the application quits.
        PlayerPrefs.Save();
        
        // Arms the end stage, which Update carries out half a second later.
        end = true;
    }

    /// <summary>
    /// Destroys the room copy recorded on the player's stats, if any, then instantiates the newRoom
    /// template at its own position and rotation, activates the copy and records it, so each stage
    /// starts with a fresh set of room objects. On the first call nothing is recorded yet, so
    /// nothing is destroyed.
    /// </summary>
    public void room()
    {
        if (Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects != null)
        {
            Destroy(Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.gameObject);
        }

        GameObject newRoomcur = Instantiate(newRoom, newRoom.transform.position, newRoom.transform.rotation);
        // SetActive(true) makes the copy active even when the template is inactive.
        newRoomcur.SetActive(true);
        Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects = newRoomcur;
    }
}
