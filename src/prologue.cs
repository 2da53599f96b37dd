/*
 * Plays the opening cutscene as a chain of stage flags and timers. Update drives animations,
 * spawns, sounds and dialogue, while FixedUpdate moves the actors during stage 2. Stages advance
 * either on timers inside Update or through the public Stage methods and EndPrologue; the stage 3
 * fireball, for example, calls Stage_4 on impact. ThisDialogue tracks the open dialogue so the
 * ending can hide it. When Prolog is 0, the controls and camera follow stay off until the end
 * sequence restores them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class prologue : MonoBehaviour
{
    public GameObject Pelrinix;
    public GameObject Control;

    public GameObject prologPelrinix;
    public GameObject prologDarius;
    public GameObject skallagrim;

    public Transform startCamPos;
    bool startProlog;
    public GameObject startDialogue;
    public GameObject startPelrinixDialogue;
    float stage_1_timer;

    bool stage_2;
    public Transform stage_2_Pelrinix_Pos;
    public Transform stage_2_Darius_Pos;
    public Transform stage_2_Cam_Pos;
    float rangePelrinix;
    float rangeDarius;
    float rangeCam;
    float timeToStage_3;
 
    public GameObject dialogue_Stage_3;

    bool stage_3;
    public GameObject Fireball;
    public GameObject Fireball_2;
    public Transform FireballSpawn;
    float fireballTimer;
    bool fireball = true;
    bool fbIsSpawn;
    bool fbSound;

    bool stage_4;
    float stage_4_timer;

    bool stage_5;
    public GameObject skallagrim_9_5;
    float stage_5_timer;

    bool stage_5_1;

    bool stage_6;
    public GameObject ice;
    public Transform iceSpawn;
    bool iceIsSpawn;
    bool iceSound;
    public Transform camDownPos;
    public Transform PelrinixDownPos;
    public GameObject blackBackground;
    public GameObject dialogueEndStage;

    bool end;
    float endTimer;

    public GameObject col_1;

    public GameObject ThisDialogue;

    public GameObject music;
    public AudioClip loc_1_music;
    public AudioClip boss_music;

    public GameObject arrowLoc;

    private void Awake()
    {
        // GetInt gives 0 for a missing key, so a save without Prolog runs the cutscene. Any value
        // other than 0 or 1 leaves the object in place with no stage active.
        if (PlayerPrefs.GetInt("Prolog") == 0)
        {
            Control.SetActive(false);
            Pelrinix.GetComponent<PelrinixController>().ControlOn = false;
            Pelrinix.GetComponent<PelrinixController>().camFollowX = false;
            Pelrinix.GetComponent<PelrinixController>().camFollowY = false;
            Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = startCamPos.position;
            music.SetActive(false);
            arrowLoc.SetActive(false);
            startProlog = true;
        }

        if (PlayerPrefs.GetInt("Prolog") == 1)
            Destroy(gameObject);
    }

    private void Update()
    {
        if (startProlog)
        {
            // Stage 1 timeline in seconds: the hero actor appears at 2.5, Darius at 4.0, the
            // dialogue box at 7.5 and the hero's dialogue at 8.5, after which stage 1 stops. If
            // end is already set, that last step is skipped.
            stage_1_timer += Time.deltaTime;

            if (stage_1_timer > 2.5f)
                prologPelrinix.SetActive(true);

            if (stage_1_timer > 4.0f)            
                prologDarius.SetActive(true);            

            if (stage_1_timer > 7.5f)
            {
                startDialogue.SetActive(true);
                ThisDialogue = startPelrinixDialogue;
            }

            if (stage_1_timer > 8.5f && !end) 
            {
                startPelrinixDialogue.SetActive(true);
                startProlog = false;
            }
            
        }

        if (stage_2)
        {
            prologPelrinix.GetComponent<Animator>().SetBool("Run", true);
            prologDarius.GetComponent<Animator>().SetBool("Run", true);

            // Each range is the target x minus the current x. It stays positive while the actor or
            // camera anchor is left of its mark and turns negative once past it, and FixedUpdate
            // uses these values to decide who keeps moving.
            rangePelrinix = stage_2_Pelrinix_Pos.position.x - prologPelrinix.transform.position.x;
            rangeDarius = stage_2_Darius_Pos.position.x - prologDarius.transform.position.x;
            rangeCam = stage_2_Cam_Pos.position.x - Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position.x;

            if (rangePelrinix < 0)
            {
                prologPelrinix.GetComponent<Animator>().SetBool("Run", false);
                prologPelrinix.GetComponent<Animator>().SetBool("AgrIdle", true);
                music.GetComponent<AudioSource>().clip = boss_music;
                music.SetActive(true);
            }

            if (rangeDarius < 0)
            {
                prologDarius.GetComponent<Animator>().SetBool("Run", false);
                prologDarius.GetComponent<Animator>().SetBool("AgrIdle", true);
            }

            // The one-second wait only starts after the camera anchor passes its mark; at 60
            // frames per second that is about 60 frames before the stage 3 dialogue opens.
            if (rangeCam < 0)
            {
                timeToStage_3 += Time.deltaTime;
                startDialogue.GetComponent<Animator>().SetBool("Hide", false);
                
                if (timeToStage_3 > 1f && !end)
                {
                    stage_2 = false;
                    dialogue_Stage_3.SetActive(true);
                    ThisDialogue = dialogue_Stage_3;
                }
            }
        }

        // Stage 3 timeline on fireballTimer: the cast animation starts after 0.2 seconds, the
        // punch sound plays at 0.47 and the fireball spawns at 0.62. fbSound and fbIsSpawn make
        // the sound and the spawn happen once each.
        if (stage_3)
        {
            if (fireball)
            {
                if (!fbIsSpawn)
                {
                    if (fireballTimer > 0.2f)
                    {
                        skallagrim.GetComponent<Animator>().SetBool("fireball", true);
                    }
                }

                fireballTimer += Time.deltaTime;

                if (fireballTimer > 0.47f && !fbSound)
                {
                    Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().punchSound);
                    fbSound = true;
                }

                if (fireballTimer > 0.62f && !fbIsSpawn)
                {
                    GameObject c = Instantiate(Fireball, FireballSpawn.position, Quaternion.identity);
                    // The fireball homes on the cutscene actor, not the playable hero, and its hit
                    // on a Finish-tagged collider is what calls Stage_4.
                    c.GetComponent<SkallagrimFireball>().Pelrinix = prologPelrinix;

                    Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().magicBallSound);

                    skallagrim.GetComponent<Animator>().SetBool("fireball", false);
                    fbIsSpawn = true;
                }
            }
        }

        if (stage_4)
        {
            prologPelrinix.GetComponent<Animator>().SetBool("AgrIdle", false);
            prologPelrinix.GetComponent<Animator>().SetBool("Down", true);

            stage_4_timer += Time.deltaTime;

            // Stage 4 timeline after Stage_4: the hero actor switches to Down at once, then come
            // the attack and cast animations from 0.6 seconds, the sound at 0.8, the ice at 0.95
            // and the second fireball at 1.0. Darius goes Down at 1.35, and stage 5 starts at 2.2.
            if (stage_4_timer > 0.6f)
            {
                if (!iceIsSpawn)
                {
                    prologDarius.GetComponent<Animator>().SetBool("Attack", true);
                    skallagrim.GetComponent<Animator>().SetBool("fireball", true);
                }

                if (stage_4_timer > 0.8f && !iceSound) 
                {
                    Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().punchSound);
                    iceSound = true;
                }

                if (stage_4_timer > 0.95f && !iceIsSpawn)
                {
                

                    GameObject i = Instantiate(ice, iceSpawn.position, Quaternion.Euler(0,0, 12));
                    i.GetComponent<ObjectDestroyed>().Pelrinix = Pelrinix;
                    prologDarius.GetComponent<Animator>().SetBool("Attack", false);

                    Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().magicBallSound);

                    iceIsSpawn = true;
                }


                // This second spawn works only because Stage_4 cleared the fbIsSpawn flag that the
                // stage 3 fireball had set.
                if (stage_4_timer > 1.0f && !fbIsSpawn)
                {
                    GameObject fb = Instantiate(Fireball_2, FireballSpawn.position, Quaternion.Euler(0, 180, -16));
                    fb.GetComponent<ObjectDestroyed>().prologueSound_2 = Pelrinix.GetComponent<PelrinixController>().damageTakenSound_2;
                    fb.GetComponent<ObjectDestroyed>().Pelrinix = Pelrinix;

                    Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().magicBallSound);

                    skallagrim.GetComponent<Animator>().SetBool("fireball", false);
                    fbIsSpawn = true;
                }

                if (stage_4_timer > 1.35f) 
                {
                    prologDarius.GetComponent<Animator>().SetBool("AgrIdle", false);
                    prologDarius.GetComponent<Animator>().SetBool("Down", true);
                }

                if (stage_4_timer > 2.2f)
                {
                    startDialogue.GetComponent<Animator>().SetBool("Hide", false);

                    stage_4 = false;
                    stage_5 = true;
                }
            }
        }

        if (stage_5)
        {
            // After one second the Skallagrim dialogue is shown and set as current on every frame
            // until stage_5 is cleared.
            stage_5_timer += Time.deltaTime;
            if (stage_5_timer > 1.0f)
            {
                skallagrim_9_5.SetActive(true);
                ThisDialogue = skallagrim_9_5;
            }
        }
    
        if (stage_5_1)
        {
            // Stage_5_1 zeroed the timer, so the fade to black is requested during the first
            // second. Stage 6 begins at 1.75, with the timer zeroed again for reuse.
            stage_5_timer += Time.deltaTime;
            if (stage_5_timer < 1f)
            {
                blackBackground.GetComponent<Animator>().SetBool("UnHide", false);
                blackBackground.GetComponent<Animator>().SetBool("Hide", true);
            }
            if (stage_5_timer >= 1.75f)
            {
                stage_5_1 = false;
                stage_5_timer = 0f;
                stage_6 = true;
                
            }
        }

        if (stage_6)
        {            

            // Stage 6 reuses stage_5_timer. In the first second the hero actor and camera move to
            // their down positions, the fade lifts and the playable hero is hidden. The dialogue
            // box is unhidden after 3 seconds, and the end dialogue opens after 4.
            stage_5_timer += Time.deltaTime;
            if (stage_5_timer < 1f)
            {
                prologPelrinix.transform.position = PelrinixDownPos.position;
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = camDownPos.position;
                prologPelrinix.GetComponent<Animator>().SetBool("Down", false);
                prologPelrinix.GetComponent<Animator>().SetBool("Up", true);

                blackBackground.GetComponent<Animator>().SetBool("UnHide", true);
                blackBackground.GetComponent<Animator>().SetBool("Hide", false);

                Pelrinix.SetActive(false);
            }

            if (stage_5_timer > 3.0f)
            {
                startDialogue.GetComponent<Animator>().SetBool("Hide", false);
            }

            if (stage_5_timer > 4.0f && !end) 
            {
                dialogueEndStage.SetActive(true);
                ThisDialogue = dialogueEndStage;
                stage_6 = false;
            }
        }
        
        if (end) 
        {
            // The ending fades to black from 0.5 seconds. At 2.2 it hides the dialogues, lifts the
            // fade, swaps the music to loc_1_music, re-enables the hero, controls and camera
            // follow, and deactivates this object, which stops Update.
            endTimer += Time.deltaTime;
            if (endTimer > 0.5f) 
            {
                blackBackground.GetComponent<Animator>().SetBool("UnHide", false);
                blackBackground.GetComponent<Animator>().SetBool("Hide", true);
            }
            if (endTimer > 2.2f)
            {
                if (ThisDialogue != null)
                    ThisDialogue.SetActive(false);

                startDialogue.SetActive(false);

                blackBackground.GetComponent<Animator>().SetBool("UnHide", true);
                blackBackground.GetComponent<Animator>().SetBool("Hide", false);

                music.SetActive(false);
                music.GetComponent<AudioSource>().clip = loc_1_music;
                music.SetActive(true);

                Pelrinix.SetActive(true);
                col_1.SetActive(true);

                Control.SetActive(true);

                arrowLoc.SetActive(true);

                Pelrinix.GetComponent<PelrinixController>().ControlOn = true;
                Pelrinix.GetComponent<PelrinixController>().camFollowX = true;
                Pelrinix.GetComponent<PelrinixController>().camFollowY = true;

                Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = Pelrinix.transform.position;
                // The camera jumps straight to the hero's x and y at z -30 instead of being eased
                // there.
                Pelrinix.GetComponent<PelrinixController>().cam.transform.position = new Vector3( Pelrinix.transform.position.x, Pelrinix.transform.position.y, - 30);

                    Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsOpen += 1;

                gameObject.SetActive(false);
            }
        }
    }

    private void FixedUpdate()
    {
        if (stage_2)
        {
            // The follow object is pinned to startCamPos on every physics step while startCamPos
            // advances at 14 units per second, so this anchor drives the camera pan. The actors
            // move at 13 units per second along their right axis.
            Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = startCamPos.position;

            if (rangePelrinix > 0)            
                prologPelrinix.transform.position = prologPelrinix.transform.position + prologPelrinix.transform.right * 13f * Time.fixedDeltaTime;

            if (rangeDarius > 0)        
                prologDarius.transform.position = prologDarius.transform.position + prologDarius.transform.right * 13f * Time.fixedDeltaTime;

            if (rangeCam > 0)            
                startCamPos.transform.position = startCamPos.transform.position + startCamPos.transform.right * 14f * Time.fixedDeltaTime;
        }
    }

    public void Stage_2() 
    {
        stage_2 = true;
        startDialogue.GetComponent<Animator>().SetBool("Hide", true);
    }

    public void Stage_3()
    {
        stage_3 = true;
        startDialogue.GetComponent<Animator>().SetBool("Hide", true);
    }

    public void Stage_4()
    {
        // Triggered by the stage 3 fireball's impact: it plays the hit sound and hands over to
        // stage 4 with the spawn flag cleared.
        stage_3 = false;
        Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_3);
        stage_4 = true;
        fbIsSpawn = false;
    }

    public void Stage_5_1()
    {
        stage_5 = false;
        stage_5_timer = 0;
        stage_5_1 = true;
        startDialogue.GetComponent<Animator>().SetBool("Hide", true);
    }

    /// <summary>
    /// Can run during any stage. It sets end and clears stage_5, stage_5_1 and stage_6, and the
    /// !end checks in the other stages keep their dialogues from opening afterwards.
    /// </summary>
    public void EndPrologue() 
    {
        end = true;
        if (ThisDialogue != null)
            ThisDialogue.SetActive(false);

        stage_5 = false;
        stage_5_1 = false;
        stage_6 = false;
        startDialogue.GetComponent<Animator>().SetBool("Hide", true);
    }

    /// <summary>
    /// Sets the dialogue that EndPrologue and the ending sequence will hide.
    /// </summary>
    public void di(GameObject thisDialogue) 
    {
        ThisDialogue = thisDialogue;
    }
}
