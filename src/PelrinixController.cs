/*
 * Drives a 2D player character: keyboard keys, gamepad axes and UI button calls set public flags,
 * Update turns those flags into Animator parameters, timers and Rigidbody2D velocity, and
 * FixedUpdate moves the transform and eases the camera toward a follow target. Jump, slide, back
 * dash, dash down, attack, shield, flight, damage and death are booleans shared by Update, Move
 * and the public action methods. An interrupting action resets the stats and magic components on
 * the same GameObject. Start restores unlocked skills and a rewarded-ad timer from PlayerPrefs,
 * and scene, time-scale and sound helpers close the class.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// Expects a Rigidbody2D, an Animator, PelrinixStats and PelrinixMagic on the same GameObject: they
/// are fetched with GetComponent every frame and used without null checks. The arrows and
/// MagicBalls components are needed only when a bow or staff attack completes.
/// </summary>
public class PelrinixController : MonoBehaviour {

    #region Переменные

    /// <summary>
    /// The camera object does three jobs here: its Animator receives the "Shake" flag, its
    /// AudioSource plays every clip passed to play, and its right and up axes give the direction of
    /// walking, flying and dialogue movement.
    /// </summary>
    public GameObject cam;
    /// <summary>
    /// Update copies the player's x and/or y into this object according to camFollowX and
    /// camFollowY, and FixedUpdate then eases the camera toward it when camX or camY is set.
    /// </summary>
    public GameObject camFollowObject;
    public bool camFollowX;
    public bool camFollowY;
    public bool camX;
    public bool camY;
    /// <summary>
    /// To shake, set camShakeTimer to a positive number of seconds first. Update counts it down and
    /// clears the Animator flag and this field once it reaches zero.
    /// </summary>
    public bool camShake;
    public float camShakeTimer;

    /// <summary>
    /// True after the character is turned to yaw 0 and false after yaw 180. backDash reads it to
    /// push away from the facing direction.
    /// </summary>
    public bool rotateRight;

    /// <summary>
    /// Units per second, shared by ground walking, air control, flying and dialogue movement.
    /// startSpeed keeps the value it had in Start.
    /// </summary>
    public float speed;
    /// <summary>
    /// Held-direction flags that RightOn and LeftOn keep mutually exclusive. Whichever direction
    /// was pressed first wins until it is released.
    /// </summary>
    public bool rightMove;
    public bool leftMove;
    public float startSpeed;

    /// <summary>
    /// Scripted walking flags. FixedUpdate applies them regardless of ControlOn, so a cutscene can
    /// move the character while input is disabled.
    /// </summary>
    public bool dialogueRightMove;
    public bool dialogueMove;

    /// <summary>
    /// Contact state read every frame. Nothing in this class sets these true; Fly is the only place
    /// here that writes OnGround, clearing it.
    /// </summary>
    public bool OnGround;
    public bool InWater;
    public bool OnWater;
    public bool OnWaterUp;
    /// <summary>
    /// Vertical speed forced while OnWaterUp is set and no jump is rising. FixedUpdate adds 7 per
    /// second to it, so with a 0.02 s fixed step it grows by 0.14 per step.
    /// </summary>
    public float startVelocityY;

    /// <summary>
    /// While true, Update overwrites the Rigidbody2D velocity with JumpVelocity every frame, which
    /// gives a constant-speed rise. The rise ends when JumpAccelerationTimer seconds have passed or
    /// when JumpOff is called.
    /// </summary>
    public bool JumpAcceleration;
    public Vector2 JumpVelocity;

    /// <summary>
    /// Elapsed seconds of the current jump rise. JumpAccelerationTimer, despite its name, is the
    /// limit this counter is compared against.
    /// </summary>
    float JumpAccelerationTime;
    public float JumpAccelerationTimer;

    /// <summary>
    /// Marks the extra air jump as spent. It is cleared every frame while grounded, in water or on
    /// the water surface.
    /// </summary>
    public bool Jump_1;

    /// <summary>
    /// gravityScale captured in Start. Fly sets gravity to zero and FlyOff puts this value back.
    /// </summary>
    float startGravity;

    /// <summary>
    /// sneakZone pins sneaking on: SneakOff leaves sneak set while the zone flag is true, and
    /// backDash refuses to start inside it.
    /// </summary>
    public bool sneak;
    public bool sneakZone;

    /// <summary>
    /// Each skill flag is set in Start only when its PlayerPrefs key exists, and that also makes
    /// the matching button interactable and relabels it.
    /// </summary>
    public bool SkillSlide;
    public Button slideButton;
    public Text slideText;

    public bool SkillDive;
    public Button diveButton;
    public Text diveText;

    public bool SkillPassTheBarrier;
    public Button passButton;
    public Text passText;

    public bool DoubleJump;
    public Button DoubleJumpButton;
    public Text doubleJumpText;

    public bool SkillDashDown;
    public Button dashDownButton;
    public Text dashDownText;

    /// <summary>
    /// slideSpeed decays during a slide and is reset to startSlideSpeed when the slide ends.
    /// slideNonGround records that the slide left the ground, so landing ends it.
    /// </summary>
    public bool slide;
    public float slideSpeed;
    float startSlideSpeed;
    public float slideDuration;
    float slideTimer;
    bool slideNonGround;

    /// <summary>
    /// Velocity forced every frame while dashDown is set. backDash overwrites only the x part, with
    /// 0, 75 or -75, so y keeps its inspector value.
    /// </summary>
    public bool dashDown;
    public Vector2 dashDownVelocity;

    /// <summary>
    /// flyingUp follows the jump button (set in Jump, cleared in JumpOff). Move reads it only while
    /// fly is set, to climb.
    /// </summary>
    public bool fly;
    public bool flyingUp;
    public Button flyOffButton;

    /// <summary>
    /// attackAnim is swing progress from 0 to 1, sent to the Animator "Attack" float. It rises
    /// while attackFor is false, flips attackFor at 1, then falls back to 0. attackSpeed is
    /// progress per second, and cooldownAttack is the number of seconds before Attack accepts
    /// another swing.
    /// </summary>
    public bool attack;
    public float attackAnim;
    public bool attackFor;
    public float attackSpeed;
    public float cooldownAttack;
    public bool cooldownAttackBool;
    public float cooldownAttackTimer;

    /// <summary>
    /// Selects the Animator "AttackType" blend value, the swing sound and its timing, and whether
    /// an arrow or magic ball is fired at the peak.
    /// </summary>
    public AttackType type;

    /// <summary>
    /// Latch so each swing plays its sound once when attackAnim passes the type's threshold. The
    /// return phase resets it.
    /// </summary>
    bool attackOneSound;

    /// <summary>
    /// shieldOff is the lowering phase after the shield button is released. Raising and lowering
    /// reuse attackAnim as their 0 to 1 progress.
    /// </summary>
    public bool shield;
    public bool shieldOff;

    public bool BackDash;
    public float BackDashDuration;
    public float BackDashVelocity;
    float BackDashTimer;

    /// <summary>
    /// After a back dash ends, a further 0.08 s must pass before backDash accepts another one.
    /// </summary>
    bool BackDashCooldown;
    float BackDashCDTimer;

    /// <summary>
    /// Recomputed every frame in Update as one tenth of the stats component's maxMana. Both the
    /// staff mana check in Attack and the deduction at the swing peak use it.
    /// </summary>
    public float ManaForMagicAttack;
    public Text ManaForMagicAttackText;

    /// <summary>
    /// Nothing in this class sets these true. While either is set they block attacks, jumping and
    /// turning; UseUnMoveMagic also blocks walking.
    /// </summary>
    public bool UseMagic;
    public bool UseUnMoveMagic;

    /// <summary>
    /// World-space canvas that Update moves onto the player every frame with zero rotation, so its
    /// text is not mirrored when the character turns to yaw 180.
    /// </summary>
    public Canvas canvas;
    public Text text;
    public Transform textSpawn;

    /// <summary>
    /// Prefabs cloned under textSpawn's parent when an attack is refused for lack of arrows or
    /// mana.
    /// </summary>
    public Text textNoArrows;
    public Text textNoMana;
    public Text textHeal;
    public Text textPoison;

    /// <summary>
    /// DamageTaken is set from outside this class. Update runs a 0.2 s hit reaction and then a 0.75
    /// s cooldown, timed by DTC, during which further hits do not restart the reaction.
    /// </summary>
    public bool DamageTaken;
    public bool DamageTakenCooldown;
    float DamageTakenTime;
    public float DTC;


    /// <summary>
    /// Lockout for step sounds. Update clears it 0.1 s after it is set; nothing in this class sets
    /// it.
    /// </summary>
    public bool stepSoundCooldown;
    float stepTimer;


    [Header("ЗВУКИ")]

    public AudioClip swipeSound;
    public AudioClip swipeAxeSound;
    public AudioClip arrowShotSound;
    public AudioClip magicBallSound;
    public AudioClip punchSound;

    public AudioClip weaponDamageSound;
    public AudioClip poisonDamage;

    public AudioClip jumpSound;
    /// <summary>
    /// Limits one jump sound per button press. JumpOff resets it.
    /// </summary>
    bool oneJumpSound;
    public AudioClip slideSound;
    public AudioClip backdashSound;
    public AudioClip KickDownSound;
    public AudioClip KickDownDamage;
    public AudioClip landing;
    public AudioClip shieldBlock;

    public AudioClip damageTakenSound_1;
    public AudioClip damageTakenSound_2;
    public AudioClip damageTakenSound_3;

    public AudioClip getGoldSound;
    public AudioClip getEquip;
    public AudioClip getHeart;
    public GameObject heart;
    public AudioClip QuestAdd;

    public AudioClip TeleportSound;
    /// <summary>
    /// Latch so the teleport sound plays once during the teleport sequence.
    /// </summary>
    bool tpOne;

    /// <summary>
    /// Gates input polling in Update and all player-driven movement in Move. It is cleared on death
    /// and can be toggled through contOn.
    /// </summary>
    public bool ControlOn = true;
    public bool onTrans;

    public bool Dead;
    public GameObject GameOverMessage;

    /// <summary>
    /// Either flag suppresses the death check in Update, so health at or below zero does not kill
    /// the character while it is set.
    /// </summary>
    public bool UnDead;

    /// <summary>
    /// Seconds since death. Update stops adding to it once the game-over step sets the time scale
    /// to zero.
    /// </summary>
    float DeadTimer;

    public GameObject control;
    public GameObject loadscreen;

    public bool UnDamage;

    /// <summary>
    /// Setting teleportaion starts a sequence in Update that ends with loading scene index
    /// telepScene.
    /// </summary>
    public bool teleportaion;
    float telepTimer;

    public int telepScene;

    /// <summary>
    /// Remember that the analog stick, not a key, turned a direction or sneak on. The matching off
    /// call is then sent once when the stick returns inside the 0.4 threshold.
    /// </summary>
    bool jR;
    bool jL;
    bool jSneak;
    float joyX;
    float joyY;

    /// <summary>
    /// Set by the shield button while a flyBook is equipped, so that Fly is called later in the
    /// same frame.
    /// </summary>
    bool fl;

    /// <summary>
    /// Seconds toward the next rewarded ad. It is saved to PlayerPrefs so the wait carries over
    /// between sessions; adIsReady turns on after 180 s.
    /// </summary>
    public float adTimer;
    public bool adIsReady;

    #endregion

    void Start()
    {

        // Baselines are captured before anything modifies them, because slide endings, FlyOff and
        // other code restore these stored values.
        startSlideSpeed = slideSpeed;
        startGravity = GetComponent<Rigidbody2D>().gravityScale;
        startSpeed = speed;

        // Only the presence of the key matters, not its value. The label is Russian when the
        // system language is Russian, Ukrainian or Belarusian, and English otherwise; the other
        // four skills below follow the same pattern.
        if (PlayerPrefs.HasKey("Slide"))
        {
            SkillSlide = true;
            slideButton.interactable = true;
            if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || 
                Application.systemLanguage == SystemLanguage.Belarusian)
            {
                slideText.text = "Подкат";
            }
            else
            {
                slideText.text = "Slide";
            }

        }

        if (PlayerPrefs.HasKey("Dive"))
        {
            SkillDive = true;
            diveButton.interactable = true;
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian ||
                Application.systemLanguage == SystemLanguage.Belarusian)
            {
                diveText.text = "Плавание под водой";
            }
            else
            {
                diveText.text = "Swimming under water";
            }
        }

        if (PlayerPrefs.HasKey("PassTheBarrier"))
        {
            SkillPassTheBarrier = true;
            passButton.interactable = true;
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian ||
                Application.systemLanguage == SystemLanguage.Belarusian)
            {
                passText.text = "Пройти барьер";
            }
            else
            {
                passText.text = "Pass barrier";
            }
        }

        if (PlayerPrefs.HasKey("DoubleJump"))
        {
            DoubleJump = true;
            DoubleJumpButton.interactable = true;
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian ||
                Application.systemLanguage == SystemLanguage.Belarusian)
            {
                doubleJumpText.text = "Двойной прыжок";
            }
            else
            {
                doubleJumpText.text = "Double jump";
            }
        }

        if (PlayerPrefs.HasKey("DashDown"))
        {
            SkillDashDown = true;
            dashDownButton.interactable = true;
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian ||
                Application.systemLanguage == SystemLanguage.Belarusian)
            {
                dashDownText.text = "Удар с прыжка";
            }
            else
            {
                dashDownText.text = "Kick down";
            }
        }

        // Time.timeScale is global and survives scene loads, so it is reset here after the
        // game-over screen or a pause set it to zero.
        time(1);

        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_GAME_ID");
        }

        if (!Advertisement.isSupported)
        {
            Debug.Log("NOTSUP");
        }

        // The saved ad state is restored only once PlayerPrefs "Prolog" equals 1. If "adrdy" was 1
        // the ad is offered right away. Otherwise adTimer and adIsReady keep their serialized
        // values.
        if (PlayerPrefs.HasKey("adtimer") && PlayerPrefs.GetInt("Prolog") == 1)
        {
            adTimer = PlayerPrefs.GetFloat("adtimer");
            if (PlayerPrefs.GetInt("adrdy") == 0)
            {
                adIsReady = false;
            }

            if (PlayerPrefs.GetInt("adrdy") == 1)
            {
                adIsReady = true;
                adv();
            }
        }
    }


    void Update()
    {

        // Time.deltaTime is scaled, so the wait pauses while time is frozen. The running total is
        // written every frame but explicitly saved only when it reaches 180; at 60 fps that takes
        // about 10800 frames.
        if (adIsReady == false)
        {
            adTimer += Time.deltaTime;
            PlayerPrefs.SetFloat("adtimer", adTimer);

            if (adTimer >= 180)
            {
                adIsReady = true;
                adTimer = 0;
                PlayerPrefs.SetFloat("adtimer", 0);
                PlayerPrefs.SetInt("adrdy", 1);

                PlayerPrefs.Save();
            }                 
        }

        

        canvas.transform.position = transform.position;
        canvas.transform.rotation = Quaternion.Euler(0, 0, 0);

        // Death fires once, because the Dead guard stops it from repeating. Every action is halted
        // and every other Animator bool is cleared so that only "Dead" can play.
        if (UnDead == false && GetComponent<PelrinixStats>().health <= 0 && Dead == false && UnDamage == false)
        {
            control.SetActive(false);
            ControlOn = false;

            stopAction();

            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("Jumping", false);
            GetComponent<Animator>().SetBool("Sneak", false);
            GetComponent<Animator>().SetBool("Slide", false);
            GetComponent<Animator>().SetBool("DamageTaken", false);
            GetComponent<Animator>().SetBool("dashDown", false);
            GetComponent<Animator>().SetBool("UnMoveMagic", false);
            GetComponent<Animator>().SetBool("Fly", false);
            GetComponent<Animator>().SetBool("OnWater", false);
            GetComponent<Animator>().SetBool("Walk", false);
            GetComponent<Animator>().SetBool("BackDash", false);
            GetComponent<Animator>().SetBool("Dead", true);
            Dead = true;

        }

        // After 1.25 s the game-over message appears and time freezes. With timeScale 0, deltaTime
        // becomes 0, so DeadTimer stays put and this branch keeps re-showing the message
        // harmlessly.
        if (Dead == true)
        {
            DeadTimer += Time.deltaTime;

            if(DeadTimer >= 1.25f)
            {
                GameOverMessage.SetActive(true);
                time(0);
            }
        }

        // The movement bools are cleared every frame so that no other state can override "TP". The
        // sound plays once at 0.4 s, and at 1.75 s the load screen appears and telepScene is
        // loaded.
        if (teleportaion == true)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("Jumping", false);
            GetComponent<Animator>().SetBool("Sneak", false);
            GetComponent<Animator>().SetBool("Slide", false);
            GetComponent<Animator>().SetBool("DamageTaken", false);
            GetComponent<Animator>().SetBool("dashDown", false);
            GetComponent<Animator>().SetBool("UnMoveMagic", false);
            GetComponent<Animator>().SetBool("Fly", false);
            GetComponent<Animator>().SetBool("OnWater", false);
            GetComponent<Animator>().SetBool("Walk", false);
            GetComponent<Animator>().SetBool("BackDash", false);
            GetComponent<Animator>().SetBool("TP", true);
            control.SetActive(false);

            telepTimer += Time.deltaTime;

            if(telepTimer >= 0.4 && tpOne == false)
            {
                play(TeleportSound);
                tpOne = true;
            }

            if(telepTimer >= 1.75)
            {
                loadscreen.SetActive(true);
                SceneManager.LoadScene(telepScene);
            }
        }

        

        #region Передвижение камеры
        // The three cases copy only the axes that are enabled. With both flags false the follow
        // object stays where it is.
        if (camFollowX == true && camFollowY == false)
        {
            camFollowObject.transform.position = new Vector2(transform.position.x, camFollowObject.transform.position.y);
        }

        if (camFollowY == true && camFollowX == false)
        {
            camFollowObject.transform.position = new Vector2(camFollowObject.transform.position.x, transform.position.y);
        }

        if (camFollowX == true && camFollowY == true)
        {
            camFollowObject.transform.position = new Vector2(this.transform.position.x, this.transform.position.y);
        }

        // The shake runs on scaled time, so a frozen time scale also freezes the countdown.
        if (camShake == true)
        {
            cam.GetComponent<Animator>().SetBool("Shake", true);

            camShakeTimer -= Time.deltaTime;

            if(camShakeTimer <= 0)
            {
                cam.GetComponent<Animator>().SetBool("Shake", false);
                camShakeTimer = 0;
                camShake = false;
            }
        }
        #endregion

        #region Базовые действия
        // Landing refills the air jump and ends a dash down. "Jumping" is left alone while a jump
        // is still rising, so a jump started from the ground keeps its animation.
        if (OnGround == true)
        {
            Jump_1 = false;
            dashDown = false;
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("dashDown", false);

            if(JumpAcceleration == false)
            {
                GetComponent<Animator>().SetBool("Jumping", false);
            }
        }

        // In water, Jump never sets Jump_1. On the surface Jump sets it, but it is cleared here on
        // the next frame, so jumping from water is repeatable.
        if(InWater == true || OnWater == true)
        {
            Jump_1 = false;
        }

        // Airborne and not flying or swimming: ground animations are cleared, a back dash is
        // cancelled and a slide is marked airborne. The falling "Jump" pose is used only when the
        // character is neither rising nor dashing down.
        if (OnGround == false && fly == false && OnWater == false)
        {
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Sneak", false);
            GetComponent<Animator>().SetBool("Slide", false);
            GetComponent<Animator>().SetBool("OnWater", false);
            if(BackDash == true)
            {
                BackDashOff();
            }
            if (slide == true)
            {
                slideNonGround = true;
            }
            if(JumpAcceleration == false && dashDown == false)
            {
                GetComponent<Animator>().SetBool("Jumping", false);
                GetComponent<Animator>().SetBool("Jump", true);
            }
        }

        // On the water surface the swim pose shows when idle, and the rising pose replaces it
        // during a jump.
        if (OnGround == false && fly == false && OnWater == true)
        {
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Sneak", false);
            GetComponent<Animator>().SetBool("Slide", false);
            GetComponent<Animator>().SetBool("Jump", false);
            if (slide == true)
            {
                slideNonGround = true;
            }
            if (JumpAcceleration == false && dashDown == false)
            {
                GetComponent<Animator>().SetBool("Jumping", false);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("OnWater", true);
            }


            if(JumpAcceleration == true && dashDown == false)
            {
                GetComponent<Animator>().SetBool("Jumping", true);
                GetComponent<Animator>().SetBool("OnWater", false);
            }
        }

        // Idle shows only when no movement, sneak, slide, flight, dialogue walk or back dash is
        // active.
        if (OnGround == true && rightMove == false && leftMove == false && sneak == false 
            && slide == false && fly == false && dialogueRightMove == false && dialogueMove == false && BackDash == false)
        {
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Sneak", false);
            GetComponent<Animator>().SetBool("Idle", true);
        }
        if (OnGround == true && GetComponent<PelrinixMagic>().IceSkill_2_Use == true && BackDash == false)
        {
            GetComponent<Animator>().SetBool("Idle", true);
        }

        // Facing flips only when no attack, cast, slide or dash down is running, so a swing keeps
        // its direction while the stick is turned. The run animation additionally needs ground
        // contact and control.
        if (rightMove == true && DamageTaken == false && BackDash == false)
        {
            if (attack == false && UseMagic == false && slide == false && dashDown == false)
            {

                transform.rotation = Quaternion.Euler(0, 0, 0);

                rotateRight = true;
            }
            if (OnGround == true && sneak == false && slide == false && UseUnMoveMagic == false 
                && fly == false && ControlOn == true)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Sneak", false);
                GetComponent<Animator>().SetBool("Run", true);
            }
        }

        if (leftMove == true && DamageTaken == false && BackDash == false)
        {
            if (attack == false && UseMagic == false && slide == false && dashDown == false)
            {

                transform.rotation = Quaternion.Euler(0, 180, 0);

                rotateRight = false;
            }
            if (OnGround == true && sneak == false && slide == false && UseUnMoveMagic == false
                && fly == false && ControlOn == true)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Sneak", false);
                GetComponent<Animator>().SetBool("Run", true);
            }
        }

        if (dialogueRightMove == true || dialogueMove == true)
        {
            if(attack == false && UseMagic == false && OnGround == true && sneak == false && slide == false 
                && UseUnMoveMagic == false && fly == false)
            {
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Sneak", false);
                GetComponent<Animator>().SetBool("Run", true);
            }
        }

        // Replacing the whole velocity makes the rise a fixed speed, and horizontal travel comes
        // from Move shifting the transform. Under water the elapsed time is not advanced, so the
        // rise lasts until JumpOff.
        if (JumpAcceleration == true && DamageTaken == false && fly == false)
        {

            GetComponent<Rigidbody2D>().velocity = JumpVelocity;

            if (InWater == false)
            {
                GetComponent<Rigidbody2D>().velocity = JumpVelocity;
                JumpAccelerationTime += Time.deltaTime;

                if(JumpAccelerationTime >= JumpAccelerationTimer)
                {
                    JumpAcceleration = false;
                    JumpAccelerationTime = 0;
                }

            }
        }

        // Velocity is forced every frame until landing or damage. Shackling divides both axes by
        // 1.7, so an x of 75 becomes about 44.1.
        if(dashDown == true && fly == false)
        {
            if(GetComponent<PelrinixStats>().shackling == false)
            {
                GetComponent<Rigidbody2D>().velocity = dashDownVelocity;
            }
            if (GetComponent<PelrinixStats>().shackling == true)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(dashDownVelocity.x / 1.7f, dashDownVelocity.y / 1.7f);
            }
                GetComponent<Animator>().SetBool("dashDown", true);
        }

        if (sneak == true && OnGround == true && DamageTaken == false && fly == false && BackDash == false)
        {
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Sneak", true);
        }

        // The push velocity is set once in backDash. This timer only decides when BackDashOff ends
        // the state.
        if(BackDash == true)
        {
            BackDashTimer += Time.deltaTime;

            if(BackDashTimer >= BackDashDuration)
            {
                BackDashOff();
            }
        }

        // The cooldown counts only after the dash has ended. The total lockout is therefore
        // BackDashDuration plus 0.08 s.
        if(BackDashCooldown == true && BackDash == false)
        {
            BackDashCDTimer += Time.deltaTime;

            if (BackDashCDTimer >= 0.08f)
            {
                BackDashCooldown = false;
                BackDashCDTimer = 0;
            }
        }
        #endregion

        #region Атака
        GetComponent<Animator>().SetFloat("Attack", attackAnim);


        // For example, a maxMana of 200 gives 20 mana per staff shot, and the label shows it
        // rounded.
        ManaForMagicAttack = (GetComponent<PelrinixStats>().maxMana / 100) * 10;
        ManaForMagicAttackText.text = string.Empty + Mathf.RoundToInt(ManaForMagicAttack);

        // A swing runs only while no hit reaction or shield lowering is active. Progress rises at
        // attackSpeed per second, or half that while shackled. With attackSpeed 4 it reaches 1
        // after 0.25 s, or 0.5 s when shackled.
        if (attack == true && DamageTaken == false && shieldOff == false)
        {
            if (attackFor == false)
            {
                if(GetComponent<PelrinixStats>().shackling == false)
                {
                    attackAnim += Time.deltaTime * attackSpeed;
                }
                if (GetComponent<PelrinixStats>().shackling == true)
                {
                    attackAnim += Time.deltaTime * attackSpeed / 2;
                }
                if (type == AttackType.Stitching)
                {
                    GetComponent<Animator>().SetFloat("AttackType", 0);

                    if (attackAnim >= 0.55f && attackOneSound == false)
                    {
                        play(swipeSound);
                        attackOneSound = true;
                    }
                }
                if (type == AttackType.Chopping)
                {
                    GetComponent<Animator>().SetFloat("AttackType", 1);

                    if (attackAnim >= 0.55f && attackOneSound == false)
                    {
                        play(swipeAxeSound);
                        attackOneSound = true;
                    }
                }
                if (type == AttackType.Punch)
                {
                    GetComponent<Animator>().SetFloat("AttackType", 3);

                    if (attackAnim >= 0.7f && attackOneSound == false)
                    {
                        play(punchSound);
                        attackOneSound = true;
                    }
                }
                if (type == AttackType.Staff)
                {
                    GetComponent<Animator>().SetFloat("AttackType", 7);

                    if (attackAnim >= 0.7f && attackOneSound == false)
                    {
                        play(punchSound);
                        attackOneSound = true;
                    }
                }
                // The bow pose and sound need an Arrow-type additional weapon. Attack refuses a
                // bow swing without one.
                if (type == AttackType.Bow && GetComponent<PelrinixStats>().AdditionalWeapon != null 
                    && GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().weaponType == Enquipment.WeaponType.Arrow)
                {
                    GetComponent<Animator>().SetFloat("AttackType", 5);

                    if (attackAnim >= 0.3f && attackOneSound == false)
                    {
                        play(arrowShotSound);
                        attackOneSound = true;
                    }
                }

                // At the peak the swing switches to its return phase. The bow fires the equipped
                // arrow's number. The staff fires its book's number if a book is equipped, and 0
                // otherwise, then spends the mana that Attack checked beforehand.
                if (attackAnim >= 1)
                {
                    attackFor = true;

                    if(type == AttackType.Bow)
                    {
                        GetComponent<arrows>().shootArrow(GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().enquipNubmer);
                    }
                    if(type == AttackType.Staff)
                    {
                        if (GetComponent<PelrinixStats>().AdditionalWeapon == null)
                        {
                            GetComponent<MagicBalls>().shootBall(0);
                        }    
                        if (GetComponent<PelrinixStats>().AdditionalWeapon != null)
                        {
                            if(GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().weaponType == Enquipment.WeaponType.book)
                            {
                                GetComponent<MagicBalls>().shootBall(GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().enquipNubmer);
                            }
                            if (GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().weaponType != Enquipment.WeaponType.book)
                            {
                                GetComponent<MagicBalls>().shootBall(0);
                            }
                        }

                        play(magicBallSound);

                        GetComponent<PelrinixStats>().mana -= ManaForMagicAttack;
                    }

                }

            }

            // Return-phase blend values differ per type. The phase falls at the same rate as the
            // rise, and at 0 it clears the attack so the next swing may start once the cooldown
            // allows.
            if (attackFor == true)
            {
                if (type == AttackType.Stitching)
                {
                    GetComponent<Animator>().SetFloat("AttackType", -1);
                }
                if (type == AttackType.Chopping)
                {
                    GetComponent<Animator>().SetFloat("AttackType", 2);
                }
                if (type == AttackType.Punch)
                {
                    GetComponent<Animator>().SetFloat("AttackType", 3.6f);
                }
                if (type == AttackType.Bow)
                {
                    GetComponent<Animator>().SetFloat("AttackType", -2);
                }
                if (type == AttackType.Staff)
                {
                    GetComponent<Animator>().SetFloat("AttackType", 8);
                }

                attackOneSound = false;

                if (GetComponent<PelrinixStats>().shackling == false)
                {
                    attackAnim -= Time.deltaTime * attackSpeed;
                }
                if (GetComponent<PelrinixStats>().shackling == true)
                {
                    attackAnim -= Time.deltaTime * attackSpeed / 2;
                }

                if (attackAnim <= 0)
                {
                    attackAnim = 0;
                    GetComponent<Animator>().SetFloat("AttackType", 0);
                    attackFor = false;
                    attack = false;
                }

            }

        }

        // The cooldown runs from the moment Attack accepts a swing, alongside the animation. While
        // shackled it runs at half speed, so a cooldownAttack of 0.5 takes 1 s.
        if (cooldownAttackBool == true)
        {
            if (GetComponent<PelrinixStats>().shackling == false)
            {
                cooldownAttackTimer += Time.deltaTime;
            }
            if (GetComponent<PelrinixStats>().shackling == true)
            {
                cooldownAttackTimer += Time.deltaTime / 2;
            }

            if (cooldownAttackTimer >= cooldownAttack)
            {
                cooldownAttackTimer = 0;
                cooldownAttackBool = false;
            }
        }

        // The shield rises at 13 per second and is clamped at 1, which takes about 0.077 s from
        // zero.
        if(shield == true && shieldOff == false && attack == false && DamageTaken == false)
        {
            GetComponent<Animator>().SetFloat("AttackType", 9);
            if(attackAnim < 1)
            {
                attackAnim += Time.deltaTime * 13;
            }

            if(attackAnim > 1)
            {
                attackAnim = 1;
            }
        }

        // Lowering takes the same time. When it reaches 0, shieldOff clears, and that lets a
        // queued attack swing start.
        if(shieldOff == true)
        {
            GetComponent<Animator>().SetFloat("AttackType", 9);

            if (attackAnim > 0)
            {
                attackAnim -= Time.deltaTime * 13;
            }

            if (attackAnim <= 0)
            {
                attackAnim = 0;
                shieldOff = false;
                GetComponent<Animator>().SetFloat("AttackType", 0);
            }
        }
        #endregion

        #region Скольжение

        // Each frame keeps 14/15 of slideSpeed, so after 15 frames about 35% remains (20 becomes
        // roughly 7.1). The decay depends on frame count, not time.
        if (slide == true && DamageTaken == false && fly == false)
        {
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Sneak", false);
            GetComponent<Animator>().SetBool("Run", false);
            if(OnGround == true)
            {
                GetComponent<Animator>().SetBool("Slide", true);
            }

            slideTimer += Time.deltaTime;
            slideSpeed -= slideSpeed / 15;
            // A slide that went airborne ends the moment the character lands, with the same reset
            // as a timed ending.
            if(slideNonGround == true && OnGround == true)
            {
                slideTimer = 0;
                slideSpeed = startSlideSpeed;
                slideNonGround = false;
                GetComponent<Animator>().SetBool("Slide", false);
                slide = false;
            }

            // A timed ending restores the speed so the next slide starts at full strength.
            if (slideTimer >= slideDuration)
            {
                slideTimer = 0;
                slideSpeed = startSlideSpeed;
                slideNonGround = false;
                GetComponent<Animator>().SetBool("Slide", false);
                slide = false;
            }
        }
        #endregion

        #region Получение урона
        // The hit reaction cancels the attack, slide, back dash, dash down, jump rise, flight and
        // every active magic skill. It also re-shows the main weapon object that the ice hammer
        // hides. After 0.2 s it hands over to the damage cooldown.
        if(DamageTaken == true && DamageTakenCooldown == false && Dead == false)
        {
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("Jumping", false);
            GetComponent<Animator>().SetBool("Slide", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Sneak", false);
            GetComponent<Animator>().SetBool("dashDown", false);
            GetComponent<Animator>().SetBool("OnWater", false);


            dashDown = false;

            attackAnim = 0;
            attackOneSound = false;
            cooldownAttackTimer = 0;
            cooldownAttackBool = false;
            GetComponent<Animator>().SetFloat("AttackType", 0);
            GetComponent<Animator>().SetBool("DamageTaken", true);
            attack = false;
            attackFor = false;
            slide = false;
            slideTimer = 0;
            slideSpeed = startSlideSpeed;
            slideNonGround = false;
            GetComponent<Animator>().SetBool("Slide", false);
            UseMagic = false;
            UseUnMoveMagic = false;
            BackDashOff();

            GetComponent<PelrinixMagic>().attackFor = false;

            GetComponent<PelrinixMagic>().FireSkill_1_Use = false;
            GetComponent<PelrinixMagic>().FireSkill_3_Off();

            GetComponent<PelrinixMagic>().IceSkill_1_Use = false;
            GetComponent<PelrinixMagic>().IceHammer.SetActive(false);
            if(GetComponent<PelrinixStats>().MainWeapon != null)
            {
                GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(true);
            }
            GetComponent<PelrinixMagic>().IceSkill_2_Off();
            GetComponent<PelrinixMagic>().IceSkill_3_Use = false;
            GetComponent<PelrinixMagic>().IceSkill_3_Timer = 0;

            GetComponent<PelrinixMagic>().LightningSkill_1_Use = false;
            GetComponent<PelrinixMagic>().LightningSkill_2_Use = false;
            GetComponent<PelrinixMagic>().LightningSkill_3_Off();

            GetComponent<PelrinixMagic>().WindSkill_1_Use = false;
            GetComponent<PelrinixMagic>().WindSkill_3_Off();

            GetComponent<PelrinixMagic>().StoneSkill_1_Use = false;
            GetComponent<PelrinixMagic>().StoneSkill_2_Use = false;
            GetComponent<PelrinixMagic>().StoneSkill_3_Use = false;

            GetComponent<PelrinixMagic>().LightSkill_1_Use = false;
            GetComponent<PelrinixMagic>().LightSkill_2_Use = false;
            GetComponent<PelrinixMagic>().LightSkill_3_Off();

            GetComponent<PelrinixMagic>().DarkSkill_1_Use = false;
            GetComponent<PelrinixMagic>().DarkSkill_1_Timer = 0;
            GetComponent<PelrinixMagic>().DarkSkill_2_Use = false;
            GetComponent<PelrinixMagic>().DarkSkill_3_Use = false;
            GetComponent<PelrinixMagic>().DarkSkill_3_Timer = 0;

            if (fly == true)
            {
                FlyOff();
            }

            JumpAcceleration = false;
            JumpAccelerationTime = 0;

            DamageTakenTime += Time.deltaTime;

            if(DamageTakenTime >= 0.2f)
            {
                GetComponent<Animator>().SetBool("DamageTaken", false);
                GetComponent<Animator>().SetFloat("Attack", 0);
                GetComponent<Animator>().SetFloat("AttackType", 0);
                DamageTakenTime = 0;
                DamageTaken = false;
                DamageTakenCooldown = true;
            }
        }

        // DamageTaken is forced false throughout the 0.75 s cooldown, so hits that land during it
        // never start a new reaction.
        if(DamageTakenCooldown == true && Dead == false)
        {
            DTC += Time.deltaTime;
            DamageTaken = false;

            if(DTC >= 0.75f)
            {
                DTC = 0;
                DamageTakenCooldown = false;
            }
        }
        #endregion

        #region Звук шагов

        if(stepSoundCooldown == true)
        {
            stepTimer += Time.deltaTime;

            if(stepTimer >= 0.1f)
            {
                stepTimer = 0;
                stepSoundCooldown = false;
            }
        }

        #endregion

        // The stick uses a 0.4 threshold. A joyX of 0.6 calls RightOn each frame; when it drops to
        // 0.2, the jR latch sends RightOff once instead of every frame.
        if (ControlOn == true)
        {
            joyX = Input.GetAxis("Horizontal");
           
            if(joyX >= 0.4f)
            {
                jR = true;
                RightOn();
            }
            if(joyX < 0.4f && jR == true)
            {
                RightOff();
                jR = false;
            }

            if (joyX <= -0.4f)
            {
                jL = true;
                LeftOn();
            }
            if (joyX > -0.4f && jL == true)
            {
                leftOff();
                jL = false;
            }

            joyY = Input.GetAxis("Vertical");
            

            // A vertical axis value of 0.4 or more starts sneaking, with the same one-shot release
            // through jSneak.
            if (joyY >= 0.4f)
            {
                jSneak = true;
                Sneak();
            }
            if (joyY < 0.4f && jSneak == true)
            {
                SneakOff();
                jSneak = false;
            }

            // Arrow keys are polled every frame while held, and only the key-up event releases
            // them. Keypad and joystick buttons below map to jump, attack, shield and back dash.
            if (Input.GetKey(KeyCode.RightArrow))
            {
                RightOn();
            }
            if (Input.GetKeyUp(KeyCode.RightArrow))
            {
                RightOff();
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                LeftOn();
            }
            if (Input.GetKeyUp(KeyCode.LeftArrow))
            {
                leftOff();
            }
            if (Input.GetKeyDown(KeyCode.Keypad1) || Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                Jump();
            }
            if (Input.GetKeyUp(KeyCode.Keypad1) || Input.GetKeyUp(KeyCode.JoystickButton0))
            {
                JumpOff();
            }
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                Sneak();
            }
            if (Input.GetKeyUp(KeyCode.DownArrow))
            {
                SneakOff();
            }
            if (Input.GetKeyDown(KeyCode.Keypad4) || Input.GetKeyDown(KeyCode.JoystickButton2))
            {
                Attack();
            }
            if (Input.GetKeyDown(KeyCode.Keypad2) || Input.GetKeyDown(KeyCode.JoystickButton1))
            {
                Shield();
            }
            if (Input.GetKeyUp(KeyCode.Keypad2) || Input.GetKeyUp(KeyCode.JoystickButton1))
            {
                ShieldOff();
            }
            if (Input.GetKeyDown(KeyCode.Keypad5) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                backDash();
            }

            // With a flyBook equipped, the shield button also toggles flight. FlyOff is checked
            // before Fly and clears fl, so a single press that lands while flying does not turn
            // flight back on.
            if (GetComponent<PelrinixStats>().AdditionalWeapon != null &&
                GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().weaponType == Enquipment.WeaponType.flyBook)
            { 
                if (Input.GetKeyDown(KeyCode.Keypad2) || Input.GetKeyDown(KeyCode.JoystickButton1))
                {
                    fl = true;
                }
                if (fly == true)
                {
                    if (Input.GetKeyDown(KeyCode.Keypad2) || Input.GetKeyDown(KeyCode.JoystickButton1))
                    {
                        FlyOff();
                        fl = false;
                    }
                }
                if (fl == true)
                {
                    Fly();
                    fl = false;
                }
            }
        }

        // Editor-only shortcut that wipes every PlayerPrefs entry.
        if(Application.isEditor && Input.GetKeyDown(KeyCode.M))
        {
            deleteSaves();
        }
    }

    private void FixedUpdate()
    {
        // Player-driven movement stops on death, but the camera easing below keeps running.
        if (Dead == false)
        {
            Move();
        }

        #region ФиксАпдейт камеры
        // The camera moves toward the target at 7 times the offset per second, outside a 0.5 dead
        // zone. An offset of 2 gives 14 units per second, or 0.28 per 0.02 s step. It moves along
        // the camera's own axes, so a rotated camera would drift off the world axis.
        if(camX == true)
        {
            if (cam.transform.position.x - camFollowObject.transform.position.x > 0.5f)
            {
                cam.transform.position += cam.transform.right * (-(cam.transform.position.x - camFollowObject.transform.position.x) * 7) * 
                    Time.fixedDeltaTime;
            }
            if (cam.transform.position.x - camFollowObject.transform.position.x < -0.5f)
            {
                cam.transform.position += cam.transform.right * (-(cam.transform.position.x - camFollowObject.transform.position.x) * 7) *
                   Time.fixedDeltaTime;
            }
        }

        if (camY == true)
        {
            if (cam.transform.position.y - camFollowObject.transform.position.y > 0.5f)
            {
                cam.transform.position += cam.transform.up * (-(cam.transform.position.y - camFollowObject.transform.position.y) * 7) *
                    Time.fixedDeltaTime;
            }
            if (cam.transform.position.y - camFollowObject.transform.position.y < -0.5f)
            {
                cam.transform.position += cam.transform.up * (-(cam.transform.position.y - camFollowObject.transform.position.y) * 7) *
                   Time.fixedDeltaTime;
            }
        }
        #endregion

        // While rising out of water, vertical velocity is overwritten with a speed that grows each
        // step. Horizontal velocity is kept.
        if (OnWaterUp == true && JumpAcceleration == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, startVelocityY);
            startVelocityY += 7 * Time.fixedDeltaTime;
        }

        // dialogueRightMove walks along the camera's right, which is screen-right whatever the
        // facing. dialogueMove walks along the character's own facing.
        if (dialogueRightMove == true && sneak == false && attack == false && UseMagic == false)
        {
            transform.position += cam.transform.right * speed * Time.fixedDeltaTime;
        }

        if (dialogueMove == true && sneak == false && attack == false && UseMagic == false)
        {
            transform.position += transform.right * speed * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Moves the transform directly instead of the Rigidbody2D. On the ground, sneaking, attacking
    /// and casting freeze walking; in the air they do not, so air control survives an attack.
    /// Slides follow the facing, while flight climbs with the jump button and descends with sneak.
    /// </summary>
    void Move()
    {

        if (OnGround == true && slide == false && DamageTaken == false && dashDown == false && UseUnMoveMagic == false && ControlOn == true && BackDash == false)
        {
            if (rightMove == true && sneak == false && attack == false && UseMagic == false)
            {
                transform.position += cam.transform.right * speed * Time.fixedDeltaTime;
            }

            if (leftMove == true && sneak == false && attack == false && UseMagic == false)
            {
                transform.position += cam.transform.right * -speed * Time.fixedDeltaTime;
            }
        }

        if (OnGround == false && slide == false && DamageTaken == false && dashDown == false && UseUnMoveMagic == false && ControlOn == true && BackDash == false)
        {
            if (rightMove == true)
            {
                transform.position += cam.transform.right * speed * Time.fixedDeltaTime;
            }

            if (leftMove == true)
            {
                transform.position += cam.transform.right * -speed * Time.fixedDeltaTime;
            }
        }


        if (slide == true && DamageTaken == false && fly == false)
        {
            if(GetComponent<PelrinixStats>().shackling == false)
            {
                transform.position += transform.right * slideSpeed * Time.fixedDeltaTime;
            }
            if (GetComponent<PelrinixStats>().shackling == true)
            {
                transform.position += transform.right * (slideSpeed / 1.7f) * Time.fixedDeltaTime;
            }
        }

        if (sneak == true && fly == true)
        {
            transform.position += cam.transform.up * -speed * Time.fixedDeltaTime;
        }
        if(flyingUp == true && fly == true)
        {
            transform.position += cam.transform.up * speed * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// The first held direction wins: pressing right while left is held is ignored until left is
    /// released.
    /// </summary>
    public void RightOn()
    {
        if (leftMove == false)
        {
            rightMove = true;
        }
    }
    public void RightOff()
    {
        rightMove = false;
    }

    public void LeftOn()
    {
        if (rightMove == false)
        {
            leftMove = true;
        }
    }
    public void leftOff()
    {
        leftMove = false;
    }

    /// <summary>
    /// The three blocks are independent, so one press can run more than one of them. The first
    /// allows an extra jump when DoubleJump is unlocked or the character is in or on water. The
    /// second is the ground jump. The third turns a grounded sneak into a slide when Slide is
    /// unlocked.
    /// </summary>
    public void Jump()
    {
        if(DoubleJump == true || InWater == true || OnWater == true)
        {
            if (Jump_1 == false && slide == false && sneak == false && DamageTaken == false && UseUnMoveMagic == false && fly == false && dashDown == false)
            {
                if (oneJumpSound == false && JumpAcceleration == false)
                {
                    play(jumpSound);
                    oneJumpSound = true;
                }
                JumpAcceleration = true;
                if (InWater == false)
                {
                    Jump_1 = true;
                }

                // BackDashOff zeroes velocity when grounded. That is harmless here, because Update
                // overwrites velocity with JumpVelocity on the next frame.
                BackDashOff();

                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Sneak", false);
                GetComponent<Animator>().SetBool("Jumping", true);


            }
        }

        if (OnGround == true && sneak == false && slide == false && DamageTaken == false && UseUnMoveMagic == false && fly == false && dashDown == false)
        {
            if (oneJumpSound == false && JumpAcceleration == false)
            {
                play(jumpSound);
                oneJumpSound = true;
            }
            JumpAcceleration = true;

            // A ground jump also clears the attack cooldown, so an attack is available right after
            // take-off.
            cooldownAttackTimer = 0;
            cooldownAttackBool = false;

            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("Sneak", false);
            GetComponent<Animator>().SetBool("Jumping", true);

            BackDashOff();
        }

        if (sneak == true && OnGround == true && DamageTaken == false && attack == false && 
            UseMagic == false && UseUnMoveMagic == false && fly == false && SkillSlide == true 
            && shield == false && BackDash == false)
        {

            // The slide sound plays only when a slide starts, not when jump is pressed again
            // mid-slide.
            if(slide == false)
            {
                play(slideSound);
            }    
           
            slide = true;
        }

        // Set unconditionally, but Move reads it only while flying.
        flyingUp = true;

    }
    /// <summary>
    /// Releasing the button cuts the rise short, which gives a variable jump height. While flying,
    /// JumpAcceleration is left alone.
    /// </summary>
    public void JumpOff()
    {
        if(fly == false)
        {
            JumpAcceleration = false;
            JumpAccelerationTime = 0;
        }

        oneJumpSound = false;

        flyingUp = false;
        
    }

    /// <summary>
    /// Melee types start a swing directly. If the shield is up or lowering, shieldOff is set
    /// instead of resetting attackAnim, and the swing in Update waits until the shield has come
    /// down. Staff and bow swings need mana or an Arrow weapon; otherwise a floating message is
    /// spawned and no cooldown starts.
    /// </summary>
    public void Attack()
    {
        if(cooldownAttackBool == false && slide == false && dashDown == false && type != AttackType.Bow 
            && type != AttackType.Staff && UseMagic == false && UseUnMoveMagic == false)
        {
            if(shield == false && shieldOff == false)
            {
                attack = true;
                cooldownAttackBool = true;
                attackFor = false;
                attackAnim = 0;
                GetComponent<Animator>().SetFloat("AttackType", 0);
                attackOneSound = false;
                BackDashOff();
            }

            if (shield == true || shieldOff == true)
            {
                attack = true;
                cooldownAttackBool = true;
                attackFor = false;
                shieldOff = true;
                attackOneSound = false;
                BackDashOff();
            }
        }

        if (cooldownAttackBool == false && slide == false && dashDown == false && type == AttackType.Staff && UseMagic == false && UseUnMoveMagic == false)
        {
            if (GetComponent<PelrinixStats>().mana >= ManaForMagicAttack)
            {
                attack = true;
                cooldownAttackBool = true;
                attackFor = false;
                attackAnim = 0;
                GetComponent<Animator>().SetFloat("AttackType", 0);
                attackOneSound = false;
                BackDashOff();
            }

            if (GetComponent<PelrinixStats>().mana < ManaForMagicAttack)
            {
                attackAnim = 0;
                GetComponent<Animator>().SetFloat("AttackType", 0);
                attack = false;
                attackFor = false;

                Instantiate(textNoMana, textSpawn.transform.position, Quaternion.identity, textSpawn.transform.parent);
            }
        }

        if (cooldownAttackBool == false && slide == false && dashDown == false && type == AttackType.Bow && 
            UseMagic == false && UseUnMoveMagic == false)
        {

            if (type == AttackType.Bow && GetComponent<PelrinixStats>().AdditionalWeapon != null && 
                GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().weaponType != Enquipment.WeaponType.Arrow)
            {
                attackAnim = 0;
                GetComponent<Animator>().SetFloat("AttackType", 0);
                attack = false;
                attackFor = false;

                Instantiate(textNoArrows, textSpawn.transform.position, Quaternion.identity, textSpawn.transform.parent);
            }

            if (type == AttackType.Bow && GetComponent<PelrinixStats>().AdditionalWeapon == null)
            {
                attackAnim = 0;
                GetComponent<Animator>().SetFloat("AttackType", 0);
                attack = false;
                attackFor = false;

                Instantiate(textNoArrows, textSpawn.transform.position, Quaternion.identity, textSpawn.transform.parent);
            }

            if (type == AttackType.Bow && GetComponent<PelrinixStats>().AdditionalWeapon != null && 
                GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().weaponType == Enquipment.WeaponType.Arrow)
            {
                attack = true;
                cooldownAttackBool = true;
                attackFor = false;
                attackAnim = 0;
                GetComponent<Animator>().SetFloat("AttackType", 0);
                attackOneSound = false;
                BackDashOff();
            }

        }
    }

    /// <summary>
    /// The shield rises only while a Shield-type additional weapon is equipped.
    /// </summary>
    public void Shield()
    {
        if (GetComponent<PelrinixStats>().AdditionalWeapon != null &&
            GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().weaponType == Enquipment.WeaponType.Shield)
        {
            shield = true;
            BackDashOff();
        }
    }

    /// <summary>
    /// Lowering starts only if the shield was actually up, so a release without a shield does not
    /// run the lowering phase.
    /// </summary>
    public void ShieldOff()
    {
        if (shield == true)
        {
            shieldOff = true;
        }
        shield = false;
    }

    public void Sneak()
    {
        sneak = true;
    }
    public void SneakOff()
    {
        if(sneakZone == false)
        {
            sneak = false;
        }
        
    }

    /// <summary>
    /// On the ground this is a back dash: a one-off horizontal push away from the facing (divided
    /// by 1.7 when shackled) that cancels attacks and all magic. In the air, with DashDown
    /// unlocked, it becomes a kick downward. The two branches need opposite OnGround values, so one
    /// call runs at most one of them.
    /// </summary>
    public void backDash()
    {
        if (OnGround == true && sneak == false && sneakZone == false && fly == false 
            && dashDown == false && slide == false && DamageTaken == false && BackDashCooldown == false)
        {
            if (GetComponent<PelrinixStats>().shackling == false)
            {
                if (rotateRight == true)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-BackDashVelocity, 0);
                }
                if (rotateRight == false)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(BackDashVelocity, 0);
                }
            }

            if (GetComponent<PelrinixStats>().shackling == true)
            {
                if (rotateRight == true)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-BackDashVelocity / 1.7f, 0);
                }
                if (rotateRight == false)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(BackDashVelocity / 1.7f, 0);
                }
            }

            play(backdashSound);

            GetComponent<Animator>().SetBool("BackDash", true);
            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Sneak", false);
            GetComponent<Animator>().SetBool("OnWater", false);

            attackAnim = 0;
            attackOneSound = false;
            cooldownAttackTimer = 0;
            cooldownAttackBool = false;
            GetComponent<Animator>().SetFloat("AttackType", 0);
            attack = false;
            attackFor = false;

            UseMagic = false;
            UseUnMoveMagic = false;

            GetComponent<PelrinixMagic>().attackFor = false;

            GetComponent<PelrinixMagic>().FireSkill_1_Use = false;
            GetComponent<PelrinixMagic>().FireSkill_3_Off();

            GetComponent<PelrinixMagic>().IceSkill_1_Use = false;
            GetComponent<PelrinixMagic>().IceHammer.SetActive(false);
            if (GetComponent<PelrinixStats>().MainWeapon != null)
            {
                GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(true);
            }
            GetComponent<PelrinixMagic>().IceSkill_2_Off();
            GetComponent<PelrinixMagic>().IceSkill_3_Use = false;
            GetComponent<PelrinixMagic>().IceSkill_3_Timer = 0;

            GetComponent<PelrinixMagic>().LightningSkill_1_Use = false;
            GetComponent<PelrinixMagic>().LightningSkill_2_Use = false;
            GetComponent<PelrinixMagic>().LightningSkill_3_Off();

            GetComponent<PelrinixMagic>().WindSkill_1_Use = false;
            GetComponent<PelrinixMagic>().WindSkill_3_Off();

            GetComponent<PelrinixMagic>().StoneSkill_1_Use = false;
            GetComponent<PelrinixMagic>().StoneSkill_2_Use = false;
            GetComponent<PelrinixMagic>().StoneSkill_3_Use = false;

            GetComponent<PelrinixMagic>().LightSkill_1_Use = false;
            GetComponent<PelrinixMagic>().LightSkill_2_Use = false;
            GetComponent<PelrinixMagic>().LightSkill_3_Off();

            GetComponent<PelrinixMagic>().DarkSkill_1_Use = false;
            GetComponent<PelrinixMagic>().DarkSkill_1_Timer = 0;
            GetComponent<PelrinixMagic>().DarkSkill_2_Use = false;
            GetComponent<PelrinixMagic>().DarkSkill_3_Use = false;
            GetComponent<PelrinixMagic>().DarkSkill_3_Timer = 0;

            BackDashCooldown = true;
            BackDash = true;
        }

        if (SkillDashDown == true && OnGround == false && DamageTaken == false && 
            UseMagic == false && UseUnMoveMagic == false && attack == false && fly == false && shield == false)
        {
            JumpAcceleration = false;
            JumpAccelerationTime = 0;

            if(dashDown == false)
            {
                play(KickDownSound);
            }
            
            dashDown = true;
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("Jumping", false);
            GetComponent<Animator>().SetFloat("dashDownAngle", 0);

            // The kick falls straight down unless a direction is held. A held direction sets x to
            // 75 or -75 and turns the character to face it.
            dashDownVelocity.x = 0;

            BackDashOff();

            if (rightMove == true)
            {
                GetComponent<Animator>().SetFloat("dashDownAngle", 1);
                dashDownVelocity.x = 75;

                transform.rotation = Quaternion.Euler(0, 0, 0);

                rotateRight = true;
            }

            if(leftMove == true)
            {
                GetComponent<Animator>().SetFloat("dashDownAngle", 1);
                dashDownVelocity.x = -75;

                transform.rotation = Quaternion.Euler(0, 180, 0);

                rotateRight = false;
            }

            GetComponent<Animator>().SetBool("dashDown", true);
        }
    }

    /// <summary>
    /// Velocity is zeroed only when grounded and unhurt, so airborne and knockback momentum
    /// survive. Callers invoke this even when no dash is running, and on the ground that also stops
    /// any horizontal Rigidbody2D velocity.
    /// </summary>
    void BackDashOff()
    {
        BackDash = false;
        BackDashTimer = 0;

        GetComponent<Animator>().SetBool("BackDash", false);

        if (OnGround == true && DamageTaken == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }

    /// <summary>
    /// Flight zeroes gravity and velocity and clears OnGround, so the ground branches in Update
    /// stop until something sets OnGround again.
    /// </summary>
    public void Fly()
    {
        if (DamageTaken == false && attack == false && UseMagic == false && UseUnMoveMagic == false && dashDown == false && slide == false)
        {
            fly = true;
            JumpAcceleration = false;
            JumpAccelerationTime = 0;
            sneak = false;

            dashDown = false;

            OnGround = false;

            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

            GetComponent<Animator>().SetBool("Idle", false);
            GetComponent<Animator>().SetBool("Run", false);
            GetComponent<Animator>().SetBool("Jump", false);
            GetComponent<Animator>().SetBool("Jumping", false);
            GetComponent<Animator>().SetBool("Sneak", false);
            GetComponent<Animator>().SetBool("Fly", true);

            GetComponent<Rigidbody2D>().gravityScale = 0;

            flyOffButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Restores the gravity captured in Start and hides the flight-off button.
    /// </summary>
    public void FlyOff()
    {
        fly = false;
        flyingUp = false;
        GetComponent<Rigidbody2D>().gravityScale = startGravity;
        GetComponent<Animator>().SetBool("Fly", false);

        flyOffButton.gameObject.SetActive(false);
    }

    #region Остановка действий
    /// <summary>
    /// Halts movement, sneaking, back dash, flight, attack and every magic skill. Unlike the damage
    /// and back-dash resets, it also turns off fire skill 2 and wind skill 2.
    /// </summary>
    public void stopAction()
    {
        rightMove = false;
        leftMove = false;
        sneak = false;
        BackDashOff();

        if (fly == true)
        {
            FlyOff();
        }

        attackAnim = 0;
        attackOneSound = false;
        cooldownAttackTimer = 0;
        cooldownAttackBool = false;
        GetComponent<Animator>().SetFloat("AttackType", 0);
        attack = false;
        attackFor = false;

        UseMagic = false;
        UseUnMoveMagic = false;

        GetComponent<PelrinixMagic>().FireSkill_1_Use = false;
        GetComponent<PelrinixMagic>().FireSkill_2_Off();
        GetComponent<PelrinixMagic>().FireSkill_3_Off();

        GetComponent<PelrinixMagic>().IceSkill_1_Use = false;
        GetComponent<PelrinixMagic>().IceHammer.SetActive(false);
        if (GetComponent<PelrinixStats>().MainWeapon != null)
        {
            GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(true);
        }
        GetComponent<PelrinixMagic>().IceSkill_2_Off();
        GetComponent<PelrinixMagic>().IceSkill_3_Use = false;
        GetComponent<PelrinixMagic>().IceSkill_3_Timer = 0;

        GetComponent<PelrinixMagic>().LightningSkill_1_Use = false;
        GetComponent<PelrinixMagic>().LightningSkill_2_Use = false;
        GetComponent<PelrinixMagic>().LightningSkill_3_Off();

        GetComponent<PelrinixMagic>().WindSkill_1_Use = false;
        GetComponent<PelrinixMagic>().WindSkill_2_Off();
        GetComponent<PelrinixMagic>().WindSkill_3_Off();

        GetComponent<PelrinixMagic>().StoneSkill_1_Use = false;
        GetComponent<PelrinixMagic>().StoneSkill_2_Use = false;
        GetComponent<PelrinixMagic>().StoneSkill_3_Use = false;

        GetComponent<PelrinixMagic>().LightSkill_1_Use = false;
        GetComponent<PelrinixMagic>().LightSkill_2_Use = false;
        GetComponent<PelrinixMagic>().LightSkill_3_Off();

        GetComponent<PelrinixMagic>().DarkSkill_1_Use = false;
        GetComponent<PelrinixMagic>().DarkSkill_1_Timer = 0;
        GetComponent<PelrinixMagic>().DarkSkill_2_Use = false;
        GetComponent<PelrinixMagic>().DarkSkill_3_Use = false;
        GetComponent<PelrinixMagic>().DarkSkill_3_Timer = 0;
    }

    /// <summary>
    /// The same skill and attack reset as stopAction, but it leaves movement, sneak, flight and
    /// back dash untouched.
    /// </summary>
    public void stopSkills()
    {
        attackAnim = 0;
        attackOneSound = false;
        cooldownAttackTimer = 0;
        cooldownAttackBool = false;
        GetComponent<Animator>().SetFloat("AttackType", 0);
        attack = false;
        attackFor = false;

        UseMagic = false;
        UseUnMoveMagic = false;

        GetComponent<PelrinixMagic>().FireSkill_1_Use = false;
        GetComponent<PelrinixMagic>().FireSkill_2_Off();
        GetComponent<PelrinixMagic>().FireSkill_3_Off();

        GetComponent<PelrinixMagic>().IceSkill_1_Use = false;
        GetComponent<PelrinixMagic>().IceHammer.SetActive(false);
        if (GetComponent<PelrinixStats>().MainWeapon != null)
        {
            GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(true);
        }
        GetComponent<PelrinixMagic>().IceSkill_2_Off();
        GetComponent<PelrinixMagic>().IceSkill_3_Use = false;
        GetComponent<PelrinixMagic>().IceSkill_3_Timer = 0;

        GetComponent<PelrinixMagic>().LightningSkill_1_Use = false;
        GetComponent<PelrinixMagic>().LightningSkill_2_Use = false;
        GetComponent<PelrinixMagic>().LightningSkill_3_Off();

        GetComponent<PelrinixMagic>().WindSkill_1_Use = false;
        GetComponent<PelrinixMagic>().WindSkill_2_Off();
        GetComponent<PelrinixMagic>().WindSkill_3_Off();

        GetComponent<PelrinixMagic>().StoneSkill_1_Use = false;
        GetComponent<PelrinixMagic>().StoneSkill_2_Use = false;
        GetComponent<PelrinixMagic>().StoneSkill_3_Use = false;

        GetComponent<PelrinixMagic>().LightSkill_1_Use = false;
        GetComponent<PelrinixMagic>().LightSkill_2_Use = false;
        GetComponent<PelrinixMagic>().LightSkill_3_Off();

        GetComponent<PelrinixMagic>().DarkSkill_1_Use = false;
        GetComponent<PelrinixMagic>().DarkSkill_1_Timer = 0;
        GetComponent<PelrinixMagic>().DarkSkill_2_Use = false;
        GetComponent<PelrinixMagic>().DarkSkill_3_Use = false;
        GetComponent<PelrinixMagic>().DarkSkill_3_Timer = 0;
    }

    public void stopMove()
    {
        rightMove = false;
        leftMove = false;
        sneak = false;
    }
    #endregion

    /// <summary>
    /// Touching a trigger tagged "Wall" ends a slide immediately, with the same reset as a timed
    /// ending.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Wall")
        {
            slideTimer = 0;
            slideSpeed = startSlideSpeed;
            slideNonGround = false;
            GetComponent<Animator>().SetBool("Slide", false);
            slide = false;
        }
    }

    //Функции
    #region Функции
    public void time(float timescale)
    {
        // Every timer in this class uses Time.deltaTime, so a scale of 0 freezes them all.
        Time.timeScale = timescale;
    }

    /// <summary>
    /// Sound plays only when PlayerPrefs "sound" equals 1. GetInt returns 0 for a missing key, so
    /// sound stays off until that key is saved.
    /// </summary>
    public void play(AudioClip clip)
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            cam.GetComponent<AudioSource>().PlayOneShot(clip);
        }
    }

    /// <summary>
    /// Time is restored first, because these loaders are reached from the frozen game-over screen.
    /// </summary>
    public void loadLastPoint()
    {
        time(1);
        loadscreen.SetActive(true);
        SceneManager.LoadScene(PlayerPrefs.GetInt("LoadScene"));
    }

    public void loadScene(int sc)
    {
        time(1);
        loadscreen.SetActive(true);
        SceneManager.LoadScene(sc);
    }

    /// <summary>
    /// Loads the scene at build index 0.
    /// </summary>
    public void qMenu()
    {
        time(1);
        loadscreen.SetActive(true);
        SceneManager.LoadScene(0);
    }
    public void q()
    {
        Application.Quit();
    }

    /// <summary>
    /// Clears every PlayerPrefs key, which includes unlocked skills, sound settings and the ad
    /// state.
    /// </summary>
    public void deleteSaves()
    {
        PlayerPrefs.DeleteAll();
        Debug.Log("СОХРАНЕНИЯ УДАЛЕНЫ");
    }
    public void contOn(bool act)
    {
        ControlOn = act;
    }

    /// <summary>
    /// The ad is shown only when ads are supported, an ad is ready and the 180 s wait has passed. A
    /// finished view pays the stored reward and raises it by 25 gold and 15 experience: the first
    /// view pays 100 and 25 and stores 125 and 40, and the next pays 125 and 40. Any result
    /// restarts the wait.
    /// </summary>
    public void adv()
    {
        if (Advertisement.isSupported)
        {
            if (Advertisement.IsReady() && adIsReady == true)
            {
                var options = new ShowOptions
                {
                    resultCallback = result =>
                    {

                        if (result == ShowResult.Finished)
                        {
                            if (PlayerPrefs.HasKey("adGold"))
                            {
                                GetComponent<PelrinixStats>().gold += PlayerPrefs.GetInt("adGold");
                                GetComponent<PelrinixStats>().Exp += PlayerPrefs.GetInt("adExp");

                                PlayerPrefs.SetInt("adGold", PlayerPrefs.GetInt("adGold") + 25);
                                PlayerPrefs.SetInt("adExp", PlayerPrefs.GetInt("adExp") + 15);
                            }
                            if (!PlayerPrefs.HasKey("adGold"))
                            {
                                GetComponent<PelrinixStats>().gold += 100;
                                GetComponent<PelrinixStats>().Exp += 25;

                                PlayerPrefs.SetInt("adGold", 125);
                                PlayerPrefs.SetInt("adExp", 40);
                            }

                            PlayerPrefs.SetInt("adrdy", 0);
                            adIsReady = false;
                            // The saved "adtimer" is not reset here. Update overwrites it on the
                            // next frame because adIsReady is now false.
                            adTimer = 0;

                            PlayerPrefs.Save();
                        }
                        else
                        {
                            PlayerPrefs.SetInt("adrdy", 0);
                            adIsReady = false;
                            adTimer = 0;

                            PlayerPrefs.Save();
                        }

                    }
                };

                Advertisement.Show(options);
            }
            // This logs whenever ads are supported, whether or not an ad was shown.
            Debug.Log("SUP");
        }

        if (!Advertisement.isSupported)
        {
            Debug.Log("NO");
        }
    }
    #endregion

    /// <summary>
    /// The member order is not used numerically. Update maps each type to its own Animator blend
    /// values by explicit comparisons.
    /// </summary>
    public enum AttackType
    {
        Stitching,
        Chopping,
        Punch,
        Bow,
        Staff
    }
}
