/*
 * Runs a boss fight as a per-frame timer state machine and then plays one of three endings. Update
 * picks an attack after each random cooldown and steps it by elapsed time. It raises the attack
 * rate at three health thresholds, and FixedUpdate moves the boss toward the hero and flies the
 * thrown potion. When health reaches zero, one of Dead, DeadGameOver or BRDead sets oneDead, which
 * stops combat and hands control to the timed cutscene branches at the top of Update.
 * startDialogue, startBattle or BRstartBattle, and Dialogue_2_End, must be called from outside to
 * open the fight and to close the second dialogue.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DariusGolemCont : MonoBehaviour 
{


    /// <summary>
    /// Set by startBattle or BRstartBattle; together with oneDead being false it gates all combat
    /// logic in Update.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Signed horizontal offset, hero x minus boss x: positive means the hero is to the right.
    /// Update writes it during cooldown and FixedUpdate reads the last written value to decide
    /// whether to run.
    /// </summary>
    public float rangeToPelrinix;
    /// <summary>
    /// True when the boss was last turned to yaw 180; it picks the sign of the jump velocity and
    /// the yaw of the second axe.
    /// </summary>
    bool rotateLeft;
    /// <summary>
    /// Shared clock for whichever attack is running; the cooldown choice starts only one attack at
    /// a time, so a single timer is enough, and every attack end or damage interrupt resets it to
    /// zero.
    /// </summary>
    float actionTimer;

    public float runSpeed;

    bool attack_1;
    public GameObject axeMissile;

    public GameObject axeRight;
    public GameObject axeLeft;

    public Transform axeSpawnDown;
    public Transform axeSpawnUp;
    /// <summary>
    /// Step counter for the axe attack (0 to 3) so each timed step fires once even though its time
    /// condition stays true on later frames.
    /// </summary>
    int numberOfAxes;




    bool attack_2;
    public GameObject FootColl;
    public Transform FootTransform;

    bool jump;
    bool jumpOne;




    bool spike;
    public GameObject spikeObject;
    public Transform spikeSpawn;
    /// <summary>
    /// Step counter for the spike attack (0 to 3), used like numberOfAxes.
    /// </summary>
    int numberSpikes;



    
    /// <summary>
    /// While true the boss faces and approaches the hero and counts down to the next attack; each
    /// attack sets it back to true when it finishes.
    /// </summary>
    public bool cooldown;
    float cooldownTimer;
    /// <summary>
    /// Current wait before the next attack, redrawn from the min and max range after each choice;
    /// set to -1 to force an attack on the next cooldown frame.
    /// </summary>
    float cooldownDuration;
    public float cooldownMinDuration;
    public float cooldownMaxDuration;

    public GameObject colliders;
    public GameObject barObject;
    public Slider HealthBar;
    public Text HealthText;
    float maxHealth;

    /// <summary>
    /// Set by all three death handlers; after that the combat block is skipped and only the
    /// cutscene branches run.
    /// </summary>
    bool oneDead;
    public float expForKill;
    public GameObject plot;
    public GameObject Trophy;
    public bool DamageTaken;
    public float DamageTakenTime;
    float dmgTimer;

    public GameObject control;
    public GameObject Dialogue;
    public GameObject blackBackground;
    public Text dariusNotDead;
    /// <summary>
    /// dialogueOn and dialogueOff share dialogueTimer; startBattle zeroes it before dialogueOff
    /// starts counting.
    /// </summary>
    bool dialogueOn;
    float dialogueTimer;
    public GameObject Darius_1;
    bool dialogueOff;
    /// <summary>
    /// Dialogue object currently shown; startBattle and Dialogue_2_End hide it, and di replaces it.
    /// </summary>
    public GameObject thisDialog;

    public GameObject antiDemonism;
    bool gameOver;
    float gameOverTimer;
    bool rdyToShot;
    float rdyTimer;
    bool moveToDarius;
    bool shotPotion;
    public GameObject potion;
    public Transform kist;

    public GameObject potionMissile;
    public Transform potionPoint;
    public GameObject antiD;
    float rangeToDarius;
    bool potionFly;

    bool dialog_1;
    float dialogTimer;
    public GameObject head;
    public Sprite newHead;
    public Sprite newKist;

    public GameObject center;
    bool saveCam;
    public Transform loc_6_camPos;
    public Transform loc_6_PelrinixPos;
    public GameObject newDialogue;
    public GameObject Pelrinix_1;

    bool endDialogue_2;
    float d2Timer;
    bool d2One;
    public Transform pelrinixAfterDialogue;
    public Transform camAfterDialogue;

    public GameObject noRoom;

    [Header("ЗВУКИ")]
    public AudioClip startSound;
    public AudioClip axeShotSound;
    bool ax1;
    bool ax2;
    public AudioClip spikesSpawn;
    public AudioClip jumpSound;
    bool hit;
    public AudioClip deadSound;
    public AudioClip deadIce;
    bool dice;
    public AudioClip deadGO;
    public AudioClip poisonSound;
    public AudioClip dmgTakenSound;

    [Header("STAGE_2")]
    float health_Stage_2;
    public float cd_Max_Stage_2;
    public float cd_Min_Stage_2;

    [Header("STAGE_3")]
    float health_Stage_3;
    public float cd_Max_Stage_3;
    public float cd_Min_Stage_3;

    [Header("STAGE_4")]
    float health_Stage_4;
    public float cd_Max_Stage_4;
    public float cd_Min_Stage_4;

    public GameObject musicObj;
    public AudioClip bossMusic;
    public AudioClip locMusic;

    GameObject Pelrinix;
    bool attackFor;

    /// <summary>
    /// Health phase from 1 to 4; each threshold check in Update requires the previous phase, so the
    /// phases advance in order and never go back.
    /// </summary>
    private int stage = 1;

    public bool bossRush;
    public GameObject brObj;

    // Use this for initialization
    void Start () 
    {
        // Reads the starting health once, so the bar maximum and the phase thresholds are fixed at
        // spawn. With 600 health the thresholds are 400, 300 and 150.
        maxHealth = GetComponent<EnemyStats>().Health;
        HealthBar.maxValue = maxHealth;
        // Caches the hero before Update uses it, so every Pelrinix access depends on Start having
        // run first.
        g();
        health_Stage_2 = maxHealth / 1.5f;
        health_Stage_3 = maxHealth / 2f;
        health_Stage_4 = maxHealth / 4f;
    }

    /// <summary>
    /// Re-reads the hero reference from EnemyStats into the cached field, so it can be called again
    /// if that reference changes.
    /// </summary>
    public void g()
    {
        Pelrinix = GetComponent<EnemyStats>().hero;
    }

    // Update is called once per frame
    void Update () 
    {
        // Cutscene branches that run only after a death; several can be active at once, and each
        // is driven by its own flag and timer.
        if (oneDead)
        {
            // Game-over sequence after DeadGameOver: the ice sound at 1.25 s, a fade to black
            // between 2.3 and 2.6 s, and the text shown from 3.8 s. At 5.8 s the text is hidden
            // and the hero's game-over message is shown, and clearing gameOver ends the branch.
            if (gameOver)
            {
                gameOverTimer += Time.deltaTime;
                if (gameOverTimer >= 1.25f && dice == false)
                {
                    Pelrinix.GetComponent<PelrinixController>().play(deadIce);
                    dice = true;
                }
                // The narrow windows make each step repeat for only a few frames instead of every
                // frame afterward; a single frame longer than the window would skip the step.
                if (gameOverTimer >= 2.3f && gameOverTimer < 2.6f)
                {
                    blackBackground.GetComponent<Animator>().SetBool("UnHide", false);
                    blackBackground.GetComponent<Animator>().SetBool("Hide", true);
                }
                if (gameOverTimer >= 3.8f && gameOverTimer < 4.3f)
                {
                    dariusNotDead.gameObject.SetActive(true);
                }
                if (gameOverTimer >= 5.8f)
                {
                    dariusNotDead.gameObject.SetActive(false);
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().GameOverMessage.SetActive(true);
                    gameOver = false;
                }
            }

            // Delay of 2 s after Dead before the hero's throw may begin; shotPotion waits for this
            // flag to clear.
            if (rdyToShot)
            {
                rdyTimer += Time.deltaTime;
                if (rdyTimer >= 2f)
                {
                    rdyToShot = false;
                }    
            }

            // Waits until the hero comes within 12 units horizontally of the boss. It then puts
            // the potion in the hand transform, hides the hero's weapon model, turns off
            // dialogueMove and switches to the throw stage.
            if (moveToDarius)
            {
                rangeToPelrinix = Pelrinix.transform.position.x - transform.position.x;
                if (rangeToPelrinix > -12f && rangeToPelrinix < 12f)
                {
                    potion.transform.position = kist.position;
                    potion.transform.rotation = kist.rotation;

                    if (Pelrinix.GetComponent<PelrinixStats>().MainWeapon != null)
                    {
                        Pelrinix.GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(false);
                    }

                    Pelrinix.GetComponent<PelrinixController>().dialogueMove = false;
                    potion.SetActive(true);
                    moveToDarius = false;
                    shotPotion = true;
                }	
            }

            // The potion follows the hand every frame. Once rdyToShot clears, attackAnim rises at
            // 3 per second, so it reaches 1 after about 0.33 s. At that point the missile is
            // launched and the potion count is zeroed, then attackAnim falls back to 0 over the
            // same time and the throw stage ends.
            if (shotPotion)
            {
                potion.transform.position = kist.position;
                potion.transform.rotation = kist.rotation;

                if (rdyToShot == false)
                {
                    if (attackFor == false)
                    {
                        Pelrinix.GetComponent<PelrinixController>().attackAnim += Time.deltaTime * 3f;
                        Pelrinix.GetComponent<Animator>().SetFloat("AttackType", 7);
                        if (Pelrinix.GetComponent<PelrinixController>().attackAnim >= 1f)
                        {
                            attackFor = true;
                            Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().punchSound);
                            // Zeroing the item count uses up the potion, so a later death check in
                            // this scene would take the game-over path.
                            antiDemonism.GetComponent<itemScript>().number = 0;
                            potionMissile.transform.position = kist.position;
                            potionMissile.SetActive(true);
                            // The missile's own animator is enabled only at launch.
                            potionMissile.GetComponent<linkToScripts>().enemyScript.GetComponent<Animator>().enabled = true;

                            potionFly = true;
                            potion.SetActive(false);
                        }
                    }

                    if (attackFor == true)
                    {
                        Pelrinix.GetComponent<Animator>().SetFloat("AttackType", 8);
                        Pelrinix.GetComponent<PelrinixController>().attackAnim -= Time.deltaTime * 3f;

                        if (Pelrinix.GetComponent<PelrinixController>().attackAnim <= 0f)
                        {
                            Pelrinix.GetComponent<PelrinixController>().attackAnim = 0f;
                            Pelrinix.GetComponent<Animator>().SetFloat("AttackType", 0f);

                            attackFor = false;
                            shotPotion = false;
                        }
                    }

                }
            }

            // Turns the missile toward the target point each frame while FixedUpdate moves it
            // forward at 25 units per second. Within 0.8 units it is swapped for the antiD effect
            // at that point, and the second timed sequence starts.
            if (potionFly)
            {
                potionMissile.transform.LookAt(potionPoint);
                rangeToDarius = Vector2.Distance(potionPoint.position, potionMissile.transform.position);
                if (rangeToDarius < 0.8f)
                {
                    potionMissile.SetActive(false);
                    antiD.transform.position = potionPoint.position;
                    antiD.SetActive(true);
                    potionFly = false;
                    Pelrinix.GetComponent<PelrinixController>().play(poisonSound);
                    dialog_1 = true;
                }
            }

            // Timed scene after the potion hits, stopped early by endDialogue_2. It swaps sprites
            // at 2 s and fades out at 3.5 s. At 5.5 s it moves camera and hero once, guarded by
            // saveCam, then fades in at 5.8 s and shows the dialogue from 7 s. At 8 s it activates
            // Pelrinix_1 and records it through di.
            if (dialog_1 && endDialogue_2 == false)
            {
                dialogTimer += Time.deltaTime;
                if (dialogTimer >= 2f && dialogTimer < 2.3f)
                {
                    head.GetComponent<SpriteRenderer>().sprite = newHead;
                    kist.GetComponent<SpriteRenderer>().sprite = newKist;
                }

                if (dialogTimer >= 3.5f && dialogTimer < 3.8f)
                {
                    blackBackground.GetComponent<Animator>().SetBool("UnHide", false);
                    blackBackground.GetComponent<Animator>().SetBool("Hide", true);
                }

                if (dialogTimer >= 5.5f && saveCam == false)
                {
                    Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = loc_6_camPos.position;
                    Pelrinix.GetComponent<PelrinixController>().cam.transform.position = loc_6_camPos.position;
                    Pelrinix.transform.position = loc_6_PelrinixPos.position;
                    Pelrinix.GetComponent<PelrinixController>().sneak = true;
                    // Turns the hero to yaw 180, the same rotation the boss uses for facing left.
                    Pelrinix.transform.rotation = Quaternion.Euler(0, 180, 0);
                    saveCam = true;
                }

                if (dialogTimer >= 5.8f && dialogTimer < 6f)
                {
                    blackBackground.GetComponent<Animator>().SetBool("UnHide", true);
                    blackBackground.GetComponent<Animator>().SetBool("Hide", false);
                }

                if (dialogTimer >= 7f)
                {
                    newDialogue.SetActive(true);
                }

                if (dialogTimer >= 8f)
                {
                    Pelrinix_1.SetActive(true);
                    // Storing the new dialogue in thisDialog lets Dialogue_2_End hide it later.
                    di(Pelrinix_1);
                    dialog_1 = false;
                }
            }

            // Runs after Dialogue_2_End. At 1.5 s it runs its one-time steps, guarded by d2One: it
            // moves the hero and camera, gives control back and shows the weapon again. It also
            // replaces the current room objects with a fresh copy of noRoom, shows the trophy and
            // counts a dropped item. From 1.9 s it keeps fading in.
            if (endDialogue_2)
            {
                d2Timer += Time.deltaTime;

                if (d2Timer >= 1.5f && d2One == false)
                {
                    d2One = true;
                    Pelrinix.transform.position = pelrinixAfterDialogue.position;

                    Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = camAfterDialogue.position;
                    Pelrinix.GetComponent<PelrinixController>().cam.transform.position = camAfterDialogue.position;

                    Pelrinix.GetComponent<PelrinixController>().ControlOn = true;
                    control.SetActive(true);

                    // The old room container is destroyed before the copy takes its place, so
                    // later spawns that parent under nextRoomObjects use the new one.
                    Destroy(Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects);
                    GameObject i = Instantiate(noRoom, noRoom.transform.position, noRoom.transform.rotation);
                    i.SetActive(true);
                    Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects = i;

                    Pelrinix.transform.rotation = Quaternion.Euler(0, 0, 0);
                    Pelrinix.GetComponent<PelrinixController>().sneak = false;

                    if (Pelrinix.GetComponent<PelrinixStats>().MainWeapon != null)
                    {
                        Pelrinix.GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(true);
                    }
                    Trophy.SetActive(true);
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;
                    center.SetActive(false);
                    newDialogue.SetActive(false);
                }

                if (d2Timer >= 1.9f)
                {
                    blackBackground.GetComponent<Animator>().SetBool("UnHide", true);
                    blackBackground.GetComponent<Animator>().SetBool("Hide", false);
                }

                // Once the trophy object is inactive again, the colliders animator is told to go
                // up; until then nothing happens.
                if (d2Timer >= 1.5f && Trophy.activeSelf == false)
                {
                    colliders.GetComponent<Animator>().SetBool("Up", true);
                }
            }

        }

        // Combat logic; it runs only while the fight is active and no death has been handled.
        if (agr && !oneDead)
        {
            HealthBar.value = GetComponent<EnemyStats>().Health;
            // Both values are rounded for display; for example 412.6 of 600 shows as 413/600.
            HealthText.text = Mathf.RoundToInt(GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealth);

            // A normal fight ends by potion count: at least one potion leads to Dead, and zero or
            // fewer to DeadGameOver. Returning skips the rest of this frame, including the attack
            // steps and the dialogue timers below.
            if (GetComponent<EnemyStats>().Health <= 0f && !bossRush)
            {
                if (antiDemonism.GetComponent<itemScript>().number >= 1)
                {
                    Dead();
                }
                if (antiDemonism.GetComponent<itemScript>().number <= 0)
                {
                    DeadGameOver();
                }
                return;
            }

            if (GetComponent<EnemyStats>().Health <= 0f && bossRush)
            {
                BRDead();
                return;
            }

            // The three threshold checks run in sequence, so one large hit can pass several phases
            // in a single frame. With 600 max health, dropping to 100 runs all three checks, moves
            // stage from 1 to 4 and leaves the phase 4 cooldown range in place.
            if (GetComponent<EnemyStats>().Health <= health_Stage_2 && stage == 1)
            {
                cooldownMinDuration = cd_Min_Stage_2;
                cooldownMaxDuration = cd_Max_Stage_2;
                stage += 1;
            }

            if (GetComponent<EnemyStats>().Health <= health_Stage_3 && stage == 2)
            {
                cooldownMinDuration = cd_Min_Stage_3;
                cooldownMaxDuration = cd_Max_Stage_3;
                stage += 1;
            }

            if (GetComponent<EnemyStats>().Health <= health_Stage_4 && stage == 3)
            {
                cooldownMinDuration = cd_Min_Stage_4;
                cooldownMaxDuration = cd_Max_Stage_4;
                stage += 1;
            }

            // Axe attack timeline: at 0.2 s it switches to the attack animation, and at 0.85 s and
            // 0.95 s it plays the sound and throws the right axe. At 1.85 s and 1.95 s it does the
            // same for the left axe. It returns to idle at 2.1 s and goes back to cooldown at 2.75
            // s.
            if (attack_1)
            {
                actionTimer += Time.deltaTime;

                if (actionTimer >= 0.2f && numberOfAxes == 0)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Attack_1", true);
                    numberOfAxes += 1;
                }

                if (actionTimer >= 0.85f && ax1 == false)
                {
                    Pelrinix.GetComponent<PelrinixController>().play(axeShotSound);
                    ax1 = true;
                }

                if (actionTimer >= 0.95f && numberOfAxes == 1)
                {
                    numberOfAxes += 1;
                    axeRight.SetActive(false);
                    // The missile starts at the held axe's current x and the fixed spawn height,
                    // and the held axe is hidden so only the missile is visible.
                    axeSpawnDown.position = new Vector2(axeRight.transform.position.x, axeSpawnDown.position.y);
                    // Missiles are parented under the parent of the current room's destrEffect, so
                    // they belong to that room's object hierarchy.
                    GameObject axeInst = Instantiate(axeMissile, axeSpawnDown.position, transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    axeInst.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    axeInst.GetComponent<SoundCycle>().Pelrinix = GetComponent<EnemyStats>().hero;
                }

                if (actionTimer >= 1.85f && ax2 == false)
                {
                    Pelrinix.GetComponent<PelrinixController>().play(axeShotSound);
                    ax2 = true;
                }

                if (actionTimer >= 1.95f && numberOfAxes == 2)
                {
                    numberOfAxes += 1;
                    axeLeft.SetActive(false);
                    axeSpawnUp.position = new Vector2(axeLeft.transform.position.x, axeSpawnUp.position.y);
                    GameObject axeInst = Instantiate(axeMissile, axeSpawnUp.position, transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    axeInst.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    axeInst.GetComponent<SoundCycle>().Pelrinix = GetComponent<EnemyStats>().hero;
                    // The second axe gets a 180 degree X rotation plus the yaw of the boss's
                    // current facing.
                    if (rotateLeft)
                    {
                        axeInst.transform.rotation = Quaternion.Euler(180, 180, 0);
                    }
                    if (!rotateLeft)
                    {
                        axeInst.transform.rotation = Quaternion.Euler(180, 0, 0);
                    }
                }

                if (actionTimer >= 2.1f && numberOfAxes == 3)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    numberOfAxes = 3;
                }

                if (actionTimer >= 2.75f)
                {
                    attack_1 = false;
                    ax1 = false;
                    ax2 = false;
                    actionTimer = 0f;
                    numberOfAxes = 0;
                    cooldown = true;
                }
            }

            // Stomp timeline: from 0.63 s the foot collider is active and follows the foot
            // transform every frame, with the sound played once. At 1.10 s the collider is hidden
            // and the boss returns to cooldown.
            if (attack_2)
            {
                actionTimer += Time.deltaTime;

                if (actionTimer >= 0.63f && hit == false)
                {
                    Pelrinix.GetComponent<PelrinixController>().play(jumpSound);
                    hit = true;
                }

                if (actionTimer >= 0.63f)
                {
                    FootColl.SetActive(true);
                    FootColl.transform.position = FootTransform.position;
                    FootColl.transform.rotation = FootTransform.rotation;
                }

                if (actionTimer >= 1.10f)
                {
                    FootColl.SetActive(false);
                    hit = false;
                    attack_2 = false;
                    actionTimer = 0f;
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    cooldown = true;
                }
            }

            // Jump timeline: at 0.9 s one launch of 70 units horizontally toward the current
            // facing and 45 up, guarded by jumpOne, and at 1.5 s a return to cooldown.
            if (jump)
            {
                actionTimer += Time.deltaTime;

                if (actionTimer < 0.30f)
                {
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }

                if (actionTimer >= 0.9f && jumpOne == false)
                {
                    if (rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-70f, 45f);
                    }

                    if (!rotateLeft)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(70f, 45f);
                    }
                    Pelrinix.GetComponent<PelrinixController>().play(jumpSound);
                    jumpOne = true;
                }

                if (actionTimer >= 1.5f)
                {
                    GetComponent<Animator>().SetBool("Jump", false);

                    actionTimer = 0f;
                    jump = false;
                    jumpOne = false;
                    cooldown = true;
                }
            }

            // Spike timeline: one spike spawns at 0.7 s and another at 1.3 s, each at the hero's x
            // at that moment and the fixed spawn height. At 1.5 s the boss returns to idle, and at
            // 1.7 s to cooldown.
            if (spike)
            {
                actionTimer += Time.deltaTime;

                if (actionTimer >= 0.7f && numberSpikes == 0)
                {
                    GameObject spikes = Instantiate(spikeObject, new Vector2(GetComponent<EnemyStats>().hero.transform.position.x, spikeSpawn.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    spikes.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    spikes.GetComponent<SoundCycle>().Pelrinix = GetComponent<EnemyStats>().hero;
                    spikes.transform.rotation = Quaternion.Euler(0, 0, 90);
                    Pelrinix.GetComponent<PelrinixController>().play(spikesSpawn);
                    numberSpikes += 1;
                }

                if (actionTimer >= 1.3f && numberSpikes == 1)
                {
                    GameObject spikes = Instantiate(spikeObject, new Vector2(GetComponent<EnemyStats>().hero.transform.position.x, spikeSpawn.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    spikes.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    spikes.GetComponent<SoundCycle>().Pelrinix = GetComponent<EnemyStats>().hero;
                    spikes.transform.rotation = Quaternion.Euler(0, 0, 90);
                    Pelrinix.GetComponent<PelrinixController>().play(spikesSpawn);
                    numberSpikes += 1;
                }

                if (actionTimer >= 1.5f && numberSpikes == 2)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Spike", false);
                    numberSpikes += 1;
                }

                if (actionTimer >= 1.7f)
                {
                    spike = false;
                    actionTimer = 0f;
                    numberSpikes = 0;
                    cooldown = true;
                }
            }

            // Each cooldown frame turns the boss toward the hero. At exactly zero offset neither
            // branch runs and the facing stays as it was.
            if (cooldown)
            {
                
                rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                if (rangeToPelrinix > 0)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    rotateLeft = false;
                }


                if (rangeToPelrinix < 0)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    rotateLeft = true;
                }

                // 13 units is the shared boundary: at or beyond it the boss runs, and FixedUpdate
                // moves it; inside it the boss idles.
                if (rangeToPelrinix <= -13f || rangeToPelrinix >= 13f)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                if (rangeToPelrinix > -13f && rangeToPelrinix < 13f)
                {
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Run", false);
                }


                cooldownTimer += Time.deltaTime;
                // When the wait ends, the next attack is chosen by the distance computed in this
                // frame.
                if (cooldownTimer >= cooldownDuration)
                {
                    cooldown = false;

                    if (rangeToPelrinix > -13f && rangeToPelrinix < 13f)
                    {
                        // The integer overload excludes the upper bound, so this draws 1 to 4 and
                        // gives the four attacks equal chances at close range.
                        int Random = UnityEngine.Random.Range(1, 5);
                        if (Random == 1)
                        {
                            attack_1 = true;
                            GetComponent<Animator>().SetBool("Idle", true);
                            GetComponent<Animator>().SetBool("Run", false);
                            axeRight.SetActive(true);
                            axeLeft.SetActive(true);
                        }
                        if (Random == 2)
                        {
                            attack_2 = true;
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<Animator>().SetBool("Run", false);
                            GetComponent<Animator>().SetBool("Attack_2", true);
                        }
                        if (Random == 3)
                        {
                            jump = true;
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<Animator>().SetBool("Run", false);
                            GetComponent<Animator>().SetBool("Jump", true);
                        }
                        if (Random == 4)
                        {
                            spike = true;
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<Animator>().SetBool("Run", false);
                            GetComponent<Animator>().SetBool("Spike", true);
                        }
                    }
                    if (rangeToPelrinix <= -13f || rangeToPelrinix >= 13f)
                    {
                        // Draws 1 to 3; from far away the stomp is not offered, and the draw is
                        // split among axes, spikes and jump.
                        int Random = UnityEngine.Random.Range(1, 4);
                        if (Random == 1)
                        {
                            attack_1 = true;
                            GetComponent<Animator>().SetBool("Idle", true);
                            GetComponent<Animator>().SetBool("Run", false);
                            axeRight.SetActive(true);
                            axeLeft.SetActive(true);
                        }
                        if (Random == 2)
                        {
                            spike = true;
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<Animator>().SetBool("Run", false);
                            GetComponent<Animator>().SetBool("Spike", true);
                        }
                        if (Random == 3)
                        {
                            jump = true;
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<Animator>().SetBool("Run", false);
                            GetComponent<Animator>().SetBool("Jump", true);
                        }
                    }

                    // The next wait is drawn from the current phase's range, which the health
                    // thresholds may have just changed.
                    cooldownDuration = UnityEngine.Random.Range(cooldownMinDuration, cooldownMaxDuration);
                    cooldownTimer = 0f;
                }
            }

            // While damage is being taken, every frame cancels whatever attack is running, hides
            // the axes and the foot collider, and resets the step counters. This lets a hit at any
            // moment interrupt an attack cleanly.
            if (DamageTaken)
            {
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Attack_1", false);
                GetComponent<Animator>().SetBool("Attack_2", false);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Spike", false);
                GetComponent<Animator>().SetBool("Run", false);
                attack_1 = false;
                attack_2 = false;
                jump = false;
                spike = false;
                actionTimer = 0f;
                cooldown = false;
                numberOfAxes = 0;
                numberSpikes = 0;
                axeRight.SetActive(false);
                axeLeft.SetActive(false);
                FootColl.SetActive(false);
                jumpOne = false;

                dmgTimer += Time.deltaTime;
                if (dmgTimer >= DamageTakenTime)
                {
                    dmgTimer = 0f;
                    DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    // Starting the cooldown timer 0.15 s short of its end makes the next attack
                    // come about 0.15 s after the stagger ends, instead of after a full cooldown.
                    cooldownTimer = cooldownDuration - 0.15f;
                    cooldown = true;
                    
                }
            }
        }

        // Shows the first dialogue box 1 s after startDialogue.
        if (dialogueOn)
        {
            dialogueTimer += Time.deltaTime;
            if (dialogueTimer >= 1f)
            {
                Darius_1.SetActive(true);

                dialogueOn = false;
            }
        }

        // 1.3 s after the battle starts, the cooldown is forced to end on the first frame. Because
        // the timer is never negative, a duration of -1 is always reached, so the first attack
        // comes at once. Outside boss rush the dialogue is also closed and control returned.
        if (dialogueOff)
        {
            dialogueTimer += Time.deltaTime;
            if (dialogueTimer >= 1.3f)
            {

                if (!bossRush)
                {
                    Dialogue.SetActive(false);
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().ControlOn = true;
                    control.SetActive(true);
                }

                dialogueOff = false;
                cooldownDuration = -1;
                cooldown = true;
            }
        }
	}

    /// <summary>
    /// Movement runs at the physics step. transform.right points toward the hero because the
    /// cooldown flips the yaw to 180 when the hero is on the left.
    /// </summary>
    void FixedUpdate()
    {
        if (cooldown && !oneDead)
        {
            if (rangeToPelrinix <= -13f || rangeToPelrinix >= 13f)
            {
                // Uses the offset from the last Update, so the boss stops running once it is
                // inside 13 units.
                transform.position += transform.right * runSpeed * Time.fixedDeltaTime;
            }
        }

        if (potionFly && oneDead)
        {
            // Moves the potion missile along its forward axis, which the LookAt in Update aims at
            // the target point.
            potionMissile.transform.position += potionMissile.transform.forward * 25 * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Normal death when the hero holds a potion. It stops all attacks and pushes the body down. It
    /// also gives experience, updates statistics and the bestiary, marks the plot object and
    /// switches to the location music. Then it takes control away, hides the room objects, turns
    /// the hero toward the boss and refills health and mana, and starts the potion cutscene through
    /// moveToDarius and rdyToShot.
    /// </summary>
    void Dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Spike", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("DamageTaken", false);
        attack_1 = false;
        attack_2 = false;
        spike = false;
        jump = false;
        DamageTaken = false;
        Pelrinix.GetComponent<PelrinixController>().play(deadSound);
        Pelrinix.GetComponent<PelrinixController>().play(deadIce);
        axeRight.SetActive(false);
        axeLeft.SetActive(false);
        FootColl.SetActive(false);
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, -20);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled++;
        // The found counter goes up only if the bestiary entry was still closed, so a repeat kill
        // does not count it twice.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().dariusGolem;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // The button label text depends on the system language: Russian uses stateText, any other
        // language uses EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = false;
        plot.GetComponent<plotsObjects>().isTrue = true;
        barObject.SetActive(false);

        // The clip is changed while the music object is inactive, then the object is activated
        // again with the new clip.
        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = locMusic;
        musicObj.SetActive(true);


        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.SetActive(false);

        moveToDarius = true;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().ControlOn = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().stopAction();
        control.SetActive(false);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().dialogueMove = true;
        // Turns the hero to face the boss using the same sign rule as the boss's own facing; at
        // zero offset the rotation is left unchanged.
        rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
        if (rangeToPelrinix > 0)
        {
            GetComponent<EnemyStats>().hero.transform.rotation = Quaternion.Euler(0, 180, 0);
        }


        if (rangeToPelrinix < 0)
        {
            GetComponent<EnemyStats>().hero.transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        rdyToShot = true;
        Pelrinix.GetComponent<PelrinixStats>().health = Pelrinix.GetComponent<PelrinixStats>().maxHealth;
        Pelrinix.GetComponent<PelrinixStats>().mana = Pelrinix.GetComponent<PelrinixStats>().maxMana;
        oneDead = true;
    }

    /// <summary>
    /// Death when the hero has no potion. It stops attacks and takes control away, hides the bar
    /// and room objects, and starts the game-over timeline through gameOver.
    /// </summary>
    void DeadGameOver()
    {
        GetComponent<Animator>().SetBool("DeadGameOver", true);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Spike", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("DamageTaken", false);
        attack_1 = false;
        attack_2 = false;
        spike = false;
        jump = false;
        DamageTaken = false;
        Pelrinix.GetComponent<PelrinixController>().play(deadGO);
        axeRight.SetActive(false);
        axeLeft.SetActive(false);
        FootColl.SetActive(false);

        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().ControlOn = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().stopAction();
        control.SetActive(false);

        barObject.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.SetActive(false);

        gameOver = true;
        oneDead = true;
    }

    /// <summary>
    /// Death in boss rush mode. It stops attacks and hides the bar, then hands over to the BossRush
    /// object; unlike the other two handlers, it does not touch hero control or the room objects.
    /// </summary>
    void BRDead()
    {
        GetComponent<Animator>().SetBool("DeadGameOver", true);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Spike", false);
        GetComponent<Animator>().SetBool("Run", false);
        GetComponent<Animator>().SetBool("DamageTaken", false);
        attack_1 = false;
        attack_2 = false;
        spike = false;
        jump = false;
        DamageTaken = false;
        Pelrinix.GetComponent<PelrinixController>().play(deadGO);
        axeRight.SetActive(false);
        axeLeft.SetActive(false);
        FootColl.SetActive(false);

        barObject.SetActive(false);
        brObj.GetComponent<BossRush>().startB_9();

        oneDead = true;
    }

    /// <summary>
    /// Opens the pre-fight dialogue. It freezes the hero and turns it toward the boss, hides the
    /// controls, shows the dialogue, starts the 1 s timer for Darius_1 and activates the colliders.
    /// </summary>
    public void startDialogue()
    {
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().ControlOn = false;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().stopAction();

        float rangeToPelrinix;
        rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
        if (rangeToPelrinix > 0)
        {
            GetComponent<EnemyStats>().hero.transform.rotation = Quaternion.Euler(0, 180, 0);
        }


        if (rangeToPelrinix < 0)
        {
            GetComponent<EnemyStats>().hero.transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        control.SetActive(false);
        Dialogue.SetActive(true);
        dialogueOn = true;

        colliders.SetActive(true);
    }

    /// <summary>
    /// Starts the normal fight once; the agr guard makes repeated calls do nothing. It shows the
    /// bar, marks the boss battle, hides the current dialogue, starts the 1.3 s dialogueOff timer
    /// and switches to the boss music. It also enables the animator and collider that the fight
    /// needs.
    /// </summary>
    public void startBattle()
    {
        if (agr == false)
        {
            barObject.SetActive(true);
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = true;
            if (thisDialog != null)
            {
                thisDialog.SetActive(false);
            }
            dialogueTimer = 0;
            dialogueOff = true;
            dialogueOn = false;
            Dialogue.GetComponent<Animator>().SetBool("Hide", true);

            musicObj.SetActive(false);
            musicObj.GetComponent<AudioSource>().clip = bossMusic;
            musicObj.SetActive(true);

            agr = true;
            GetComponent<Animator>().enabled = true;
            GetComponent<CapsuleCollider2D>().enabled = true;
        
            Pelrinix.GetComponent<PelrinixController>().play(startSound);
        }
    }

    /// <summary>
    /// Starts the fight in boss rush mode with no guard and no dialogue handling. The drawn
    /// cooldown is overridden to -1 when dialogueOff fires 1.3 s later, so the first attack still
    /// comes at that moment.
    /// </summary>
    public void BRstartBattle()
    {

            barObject.SetActive(true);
            agr = true;
            cooldownDuration = UnityEngine.Random.Range(cooldownMinDuration, cooldownMaxDuration);
            dialogueOff = true;
            GetComponent<Animator>().enabled = true;
            GetComponent<CapsuleCollider2D>().enabled = true;

            Pelrinix.GetComponent<PelrinixController>().play(startSound);

    }

    /// <summary>
    /// Closes the second dialogue. It fades to black and hides the dialogue, and sets
    /// endDialogue_2, which both stops the earlier timed scene and starts the final one.
    /// </summary>
    public void Dialogue_2_End()
    {
        if (thisDialog != null)
        {
            thisDialog.SetActive(false);
        }
        blackBackground.GetComponent<Animator>().SetBool("UnHide", false);
        blackBackground.GetComponent<Animator>().SetBool("Hide", true);
        newDialogue.GetComponent<Animator>().SetBool("Hide", true);
        endDialogue_2 = true;
    }

    /// <summary>
    /// Records which dialogue object is current so that startBattle or Dialogue_2_End can hide it.
    /// </summary>
    public void di(GameObject thisDialogue)
    {
        thisDialog = thisDialogue;
    }
}
