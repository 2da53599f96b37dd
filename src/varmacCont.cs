/*
 * Drives a flying boss fight. Once a start method sets agr, Update refreshes the health bar, steps
 * through four stages as health falls, and runs one attack at a time (dash, bubble volley or ray),
 * each returning to the cooldown state when it ends. During cooldown FixedUpdate chases the hero,
 * keeping it 6 to 7 units above the body. The flags dash, dashMove, bubbles, ray and cooldown are
 * shared by Update, FixedUpdate and the trigger handler, and actionTimer is reused by whichever
 * attack is running. At zero health Dead or BRDead sets oneDead, after which the body only drifts
 * toward deadPoint's height.
 */
using UnityEngine;
using UnityEngine.UI;

public class varmacCont : MonoBehaviour {
    /// <summary>
    /// Set by startBattle or BRstartBattle. Until it is true, Update does nothing except the death
    /// drift.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Hero x minus this x, refreshed each fighting frame. A positive value means the hero is to
    /// the right.
    /// </summary>
    public float rangeToPelrinix;
    /// <summary>
    /// Hero y minus this y while fighting. After death it instead holds deadPoint's y minus this y,
    /// which FixedUpdate uses for the death drift.
    /// </summary>
    public float heightToPelrinix;
    
    /// <summary>
    /// True when the body is turned 180 degrees on Y. FixedUpdate only chases horizontally in the
    /// direction this says the body faces.
    /// </summary>
    public bool rotateLeft;

    /// <summary>
    /// Shared by the dash wind-up, the dash slowdown steps, the bubble volley and the ray. Each of
    /// them resets it to zero when it finishes.
    /// </summary>
    public float actionTimer;

    /// <summary>
    /// Goes from 1 to 4, raised in Update as health crosses the thresholds set in Start. From stage
    /// 3 on, the dash ricochets once.
    /// </summary>
    private int stage = 1;
    public float runSpeed;

    /// <summary>
    /// Approach phase of the dash. The body closes in until the hero is 6 to 7 units above it and
    /// within 20 units horizontally.
    /// </summary>
    public bool dash;
    private bool dashReady; //прыжок в сторону Гуни перед рывком
    private bool dashMove; //рывок
    private float dashSpeed; //Скорость рывка
    public GameObject weapColl_1; //Коллайдер оружия (в ОБЪЕКТЕ У ВАРМАКА)
    public Transform weapColl_1_Pos;
    /// <summary>
    /// Dashes made in the current dash attack. It is reset to 0 when a dash is picked, so at stage
    /// 3 and later the first dash ricochets and the second ends the attack.
    /// </summary>
    private int dashNumber = 0;

    public bool bubbles;
    public GameObject bubbleMissile;
    public Transform bubble_1;
    public Transform bubble_2;
    public Transform bubble_3;
    public Transform bubble_4;
    public Transform bubble_5;
    public Transform bubble_6;
    public Transform bubble_7;
    public Transform bubble_8;
    /// <summary>
    /// Keeps the volley to one spawn per bubble attack. It is cleared when the attack ends.
    /// </summary>
    private bool bubblesOne;

    public bool ray;
    public GameObject weapColl_2; //Коллайдер оружия (в АНИМАЦИИ)
    /// <summary>
    /// Accumulates time during the ray so its two sounds repeat every 0.14 s.
    /// </summary>
    private float soundCycle;

    /// <summary>
    /// Idle-and-chase state between attacks. When cooldownTimer reaches cooldownDuration, a new
    /// attack is picked and this is cleared.
    /// </summary>
    public bool cooldown;
    //  варьируемый кд
    private float cooldownTimer;
    /// <summary>
    /// Drawn at random between the min and max bounds at battle start and after each pick. It stays
    /// 0 until a start method sets it.
    /// </summary>
    private float cooldownDuration;

    /// <summary>
    /// Current bounds. Update replaces them with each stage's pair as the stages advance.
    /// </summary>
    public float cooldownMinDuration;
    public float cooldownMaxDuration;

    public GameObject diveSkill;
    public GameObject colliders_1; //коллайдер 1

    public GameObject colliders; //транспортные ворота
    private bool collOne;

    public GameObject barObject; //полоска HP
    public Slider HealthBar; //слайдер HP
    public Text HealthText; //текст HP
    /// <summary>
    /// Health read in Start. It sets the bar's maximum, the bar text and the stage thresholds.
    /// </summary>
    private float maxHealth; //Макс ХП Босса
    /// <summary>
    /// Set by Dead or BRDead. After that, attacks and chase stop and only the drift toward
    /// deadPoint runs.
    /// </summary>
    private bool oneDead;

    public Transform deadPoint;
    
    public float expForKill;
    public GameObject plot;

    public GameObject coll_1;
    public GameObject coll_2;
    public GameObject coll_3;
    public GameObject coll_4;

	/// <summary>
	/// Each later stage loads its own cooldown bounds. The matching health thresholds are computed
	/// in Start.
	/// </summary>
	[Header ("STAGE_2")]
	private float health_Stage_2;
	public float cd_Max_Stage_2;
	public float cd_Min_Stage_2;

	[Header ("STAGE_3")]
	private float health_Stage_3;
	public float cd_Max_Stage_3;
	public float cd_Min_Stage_3;

	[Header ("STAGE_4")]
	private float health_Stage_4;
	public float cd_Max_Stage_4;
	public float cd_Min_Stage_4;

	public AudioClip dashCharge;
	public AudioClip dashBubbles;
	public AudioClip rayCycleSound;
	public AudioClip rayCycleSound_2;
	public AudioClip deadSound;

	public GameObject musicObj; //обьект с триггером музыки

	public AudioClip bossMusic;
	public AudioClip locMusic; 
	/// <summary>
	/// Chooses BRDead instead of Dead at zero health.
	/// </summary>
	public bool bossRush;
	public GameObject brObj;
    // Start is called before the first frame update
    void Start(){
        // Thresholds are fractions of the starting health. For example, 300 health gives stage 2
        // at 200, stage 3 at 150 and stage 4 at 75.
        maxHealth = GetComponent<EnemyStats>().Health;
        HealthBar.maxValue = maxHealth;
		health_Stage_2 = maxHealth / 1.5f;
		health_Stage_3 = maxHealth / 2f;
		health_Stage_4 = maxHealth / 4f;
    }

    // Update is called once per frame
    void Update(){
        // After death, only the drift target is refreshed, and both weapon colliders are kept off
        // every frame.
        if(oneDead){
            heightToPelrinix = deadPoint.position.y - transform.position.y;//Смотрим ниже ли Гуни - движение вниз
            weapColl_1.SetActive(false);
            weapColl_2.SetActive(false);
        }

        if(agr && !oneDead){
            HealthBar.value = GetComponent<EnemyStats>().Health;
            HealthText.text = Mathf.RoundToInt(GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealth);
            // The return skips the rest of this frame, so no stage change or attack runs on the
            // frame the boss dies.
            if(GetComponent<EnemyStats>().Health <= 0 && !bossRush){
                Dead();
                return;
            }
            if(GetComponent<EnemyStats>().Health <= 0 && bossRush){
                BRDead();
                return;
            }
			// These checks run one after another in the same frame. A hit that drops health below
			// several thresholds at once can move stage from 1 straight to 4, leaving the last
			// stage's cooldown bounds loaded.
			if(GetComponent<EnemyStats>().Health <= health_Stage_2 && stage == 1){
				cooldownMinDuration = cd_Min_Stage_2;
				cooldownMaxDuration = cd_Max_Stage_2;
				stage++;
			}
			if(GetComponent<EnemyStats>().Health <= health_Stage_3 && stage == 2){
				cooldownMinDuration = cd_Min_Stage_3;
				cooldownMaxDuration = cd_Max_Stage_3;
				stage++;
			}
			if(GetComponent<EnemyStats>().Health <= health_Stage_4 && stage == 3){
				cooldownMinDuration = cd_Min_Stage_4;
				cooldownMaxDuration = cd_Max_Stage_4;
				stage++;
			}

			rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x; 
			heightToPelrinix = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

            // This band is the one the dash approach in FixedUpdate steers toward. Once it is
            // reached, the approach flag is cleared and the wind-up begins.
            if(dash && heightToPelrinix >= 6f && heightToPelrinix <= 7f && rangeToPelrinix >= -20f && rangeToPelrinix <= 20){ //С какой высоты начнется рывок от Гуни	
                dashReady = true;
                dash = false;
				GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(dashCharge);
            }
			
            // Wind-up. After 0.38 s the Dash animation starts and the body is launched along its
            // facing at 145 units per second.
            if(dashReady){
                actionTimer += Time.deltaTime;
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("DashReady", true);

                if(actionTimer >= 0.38f){
                    GetComponent<Animator>().SetBool("DashReady", false);
                    GetComponent<Animator>().SetBool("Dash", true);
					GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(dashBubbles);
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().KickDownSound);
                    dashMove = true;
                    dashReady = false;
                    dashSpeed = 145f;
                    actionTimer = 0;
                }
            }

            if(dashMove){ //Тело варамака вернуть назад при дэше
                // While the dash lasts, the weapon collider follows weapColl_1_Pos and the body's
                // polygon collider is switched off.
                weapColl_1.transform.position = weapColl_1_Pos.position;
                weapColl_1.transform.rotation = weapColl_1_Pos.rotation;
                weapColl_1.SetActive(true);
                coll_1.GetComponent<PolygonCollider2D>().enabled = false;
            
                actionTimer += Time.deltaTime;
                // Speed drops by 12 each time 0.05 s has built up. From 145 it reaches 25 after
                // ten steps, about half a second.
                if(actionTimer >= 0.05){
                    dashSpeed -= 12f;
                    actionTimer = 0;
                } 
                // Before stage 3, a single dash ends the attack once speed is down to 25.
                if(stage < 3){
                    if(dashSpeed <= 25f){
                        coll_1.GetComponent<PolygonCollider2D>().enabled = true;
                        weapColl_1.SetActive(false);
                        GetComponent<Animator>().SetBool("Dash", false);
                        dashMove = false;
                        actionTimer = 0;
                        cooldown = true;
                    }
                }
                // From stage 3, the first dash stops early, at the first speed of 60 or less. That
                // is 49, reached after eight steps (145, 133 … 61, 49). The body then turns toward
                // the hero and goes back to the dash approach. The second dash ends at 25.
                if(stage >= 3){
                    if(dashSpeed <= 25f && dashNumber >= 1){
                        weapColl_1.SetActive(false);
                        coll_1.GetComponent<PolygonCollider2D>().enabled = true;
                        GetComponent<Animator>().SetBool("Dash", false);
                        dashMove = false;
                        actionTimer = 0;
                        cooldown = true;
                    }
                    if(dashSpeed <= 60 && dashNumber == 0){
                        weapColl_1.SetActive(false);
                        coll_1.GetComponent<PolygonCollider2D>().enabled = true;
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Animator>().SetBool("Dash", false);
                        if(rangeToPelrinix > 0f){
                            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                            rotateLeft = false;
                        }
                        if(rangeToPelrinix < 0f){
                            transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                            rotateLeft = true;
                        }
                        dash = true;
                        dashMove = false;
                        actionTimer = 0;
                        dashNumber ++;
                    }
                }
            }

			// Bubble attack. At 0.75 s eight missiles spawn once from the aimed spawn points, each
			// given the hero as its target. At 1.1 s the attack ends.
			if(bubbles){
                actionTimer += Time.deltaTime;
                if(actionTimer >= 0.75 && !bubblesOne){
                    GameObject missile_1 = Instantiate(bubbleMissile, bubble_1.position, bubble_1.rotation);
                    GameObject missile_2 = Instantiate(bubbleMissile, bubble_2.position, bubble_2.rotation);
                    GameObject missile_3 = Instantiate(bubbleMissile, bubble_3.position, bubble_3.rotation);
                    GameObject missile_4 = Instantiate(bubbleMissile, bubble_4.position, bubble_4.rotation);
                    GameObject missile_5 = Instantiate(bubbleMissile, bubble_5.position, bubble_5.rotation);
                    GameObject missile_6 = Instantiate(bubbleMissile, bubble_6.position, bubble_6.rotation);
                    GameObject missile_7 = Instantiate(bubbleMissile, bubble_7.position, bubble_7.rotation);
                    GameObject missile_8 = Instantiate(bubbleMissile, bubble_8.position, bubble_8.rotation);
                    missile_1.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    missile_2.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    missile_3.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    missile_4.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    missile_5.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    missile_6.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    missile_7.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    missile_8.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
                    GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixMagic>().IceSkill_3_CastSound);
                    bubblesOne = true;
                }
                if(actionTimer >= 1.1){
                    GetComponent<Animator>().SetBool("Bubbles", false);
                    actionTimer = 0;
                    bubblesOne = false;
                    bubbles = false;
                    cooldown = true;
                }
            }

			// Ray. weapColl_2 is active from 0.5 s to 2.15 s, following weapColl_1_Pos, and both
			// ray sounds replay every 0.14 s. The attack ends at 2.25 s.
			if(ray){
				actionTimer += Time.deltaTime;
				if (actionTimer >= 0.5 && actionTimer < 2.15){
					weapColl_2.transform.position = weapColl_1_Pos.position;
					weapColl_2.transform.rotation = weapColl_1_Pos.rotation;
					weapColl_2.SetActive(true);
					soundCycle += Time.deltaTime;
					if (soundCycle >= 0.14){
						GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(rayCycleSound);
						GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(rayCycleSound_2);
						soundCycle = 0;
					}
				}
				if (actionTimer >= 2.15){
					weapColl_2.SetActive(false);
				}
				if (actionTimer >= 2.25){
					GetComponent<Animator>().SetBool("Ray", false);
					actionTimer = 0;
					soundCycle = 0;
					ray = false;
					cooldown = true;
				}
			}

            // Every cooldown frame turns the weapon colliders off again, restores the body
            // collider and faces the hero. If the range is exactly 0, the facing is left as it is.
            if(cooldown){
                weapColl_1.SetActive(false);
                weapColl_2.SetActive(false);
                coll_1.GetComponent<PolygonCollider2D>().enabled = true;
                if(rangeToPelrinix > 0f){
                    transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    rotateLeft = false;
                }
                if(rangeToPelrinix < 0f){
                    transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                    rotateLeft = true;
                }
                GetComponent<Animator>().SetBool("Idle", true);

                cooldownTimer += Time.deltaTime;
                if(cooldownTimer >= cooldownDuration){
                    // With integer arguments Random.Range excludes the upper bound, so the type is
                    // 1, 2 or 3.
                    int atackType = Random.Range(1,4);
                    if(atackType == 1){
                        dashNumber = 0;
                        dash = true;
                    }
                    if(atackType == 2){
						bubbles = true;
						GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(dashCharge);
                        GetComponent<Animator>().SetBool("Idle", false);
						GetComponent<Animator>().SetBool("Bubbles", true);
                        // Each spawn point gets a random Z angle from its own band. The bands step
                        // round the circle, so the eight missiles spread in all directions.
                        bubble_1.transform.rotation = Quaternion.Euler(0f,0f,Random.Range(-70,-110));
                        bubble_2.transform.rotation = Quaternion.Euler(0f,0f,Random.Range(-25,-65));
                        bubble_3.transform.rotation = Quaternion.Euler(0f,0f,Random.Range(0,20));
                        bubble_4.transform.rotation = Quaternion.Euler(0f,0f,Random.Range(25,65));
                        bubble_5.transform.rotation = Quaternion.Euler(0f,0f,Random.Range(70,110));
                        bubble_6.transform.rotation = Quaternion.Euler(0f,0f,Random.Range(115,155));
                        bubble_7.transform.rotation = Quaternion.Euler(0f,0f,Random.Range(160,200));
                        bubble_8.transform.rotation = Quaternion.Euler(0f,0f,Random.Range(205,245));
                    }
                    if(atackType == 3){
                        GetComponent<Animator>().SetBool("Idle", false);
						GetComponent<Animator>().SetBool("Ray", true);
						ray = true;
                    }
                    // The next pause is drawn now, using the bounds of the current stage.
                    cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
                    cooldownTimer = 0f;
                    cooldown = false;
                }
            }
        }
    }

    /// <summary>
    /// Update fills in rangeToPelrinix and heightToPelrinix, and this method moves the body from
    /// them. The chase runs only during cooldown.
    /// </summary>
    void FixedUpdate(){
        if(!oneDead && cooldown){ //Бой
            if(!GetComponent<EnemyStats>().poisoned){
                // Vertical speed is runSpeed plus how far the hero is from the band, capped at 22.
                // For example, runSpeed 10 with the hero 2 above gives 10 − 2 = 8 downward. With
                // the hero 9 above it gives −10 − 9 = −19, moving up at 19. Inside the 6 to 7 band
                // there is no vertical move.
                if(heightToPelrinix < 6f){
                    float runHeightFix = runSpeed + -heightToPelrinix;
                    if(runHeightFix > 22f){
                        runHeightFix = 22f;
                    }
                    transform.position -= transform.up * runHeightFix * Time.fixedDeltaTime; //Если выше - вниз
                }
                if(heightToPelrinix > 7f){
                    float runHeightFix = -runSpeed + -heightToPelrinix;
                    if(runHeightFix < -22){
                        runHeightFix = -22f;
                    }
                    transform.position -= transform.up * runHeightFix * Time.fixedDeltaTime; //Если ниже - вверх
                }
            }
            if(GetComponent<EnemyStats>().poisoned){
                if(heightToPelrinix < 6f){
                    // Poisoned movement multiplies the same value by 0.6 before the cap, so 8
                    // becomes 4.8.
                    float runHeightFix = (runSpeed + -heightToPelrinix) / 100f * 60f;
                    if(runHeightFix > 22f){
                        runHeightFix = 22f;
                    }
                    transform.position -= transform.up * runHeightFix * Time.fixedDeltaTime; //Если выше - вниз
                }
                if(heightToPelrinix > 7f){
                    float runHeightFix = (-runSpeed + -heightToPelrinix) / 100f * 60f;
                    if(runHeightFix < -22){
                        runHeightFix = -22f;
                    }
                    transform.position -= transform.up * runHeightFix * Time.fixedDeltaTime; //Если ниже - вверх
                }
            }


            if(!GetComponent<EnemyStats>().poisoned){
                // Horizontal chase runs only toward the facing side and only beyond 10 units. When
                // turned 180 on Y, transform.right points left, so both branches move toward the
                // hero. For example, runSpeed 10 and range −15 give 10 + 15 = 25, capped to 22.
                if(rotateLeft && rangeToPelrinix < -10f){
                    float runRangeFix = runSpeed + -rangeToPelrinix;
                    if(runRangeFix > 22f){
                        runRangeFix = 22f;
                    }
                    transform.position += transform.right * runRangeFix * Time.fixedDeltaTime;
                }
                if(!rotateLeft && rangeToPelrinix > 10f){
                    float runRangeFix = -runSpeed + -rangeToPelrinix;
                    if(runRangeFix < -22){
                        runRangeFix = -22f;
                    }
                    transform.position -= transform.right * runRangeFix * Time.fixedDeltaTime;
                }
            }
            if(GetComponent<EnemyStats>().poisoned){
                if(rotateLeft && rangeToPelrinix < -10f){
                    float runRangeFix = (runSpeed + -rangeToPelrinix) / 100f * 60f;
                    if(runRangeFix > 22f){
                        runRangeFix = 22f;
                    }
                    transform.position += transform.right * runRangeFix * Time.fixedDeltaTime;
                }
                if(!rotateLeft && rangeToPelrinix > 10f){
                    float runRangeFix = (-runSpeed + -rangeToPelrinix) / 100f * 60f;
                    if(runRangeFix < -22){
                        runRangeFix = -22f;
                    }
                    transform.position -= transform.right * runRangeFix * Time.fixedDeltaTime;
                }
            }
        }
        // Dash approach at a fixed 30 units per second toward the band, and forward along the
        // facing while more than 18 units away horizontally. Inside FixedUpdate, Time.deltaTime
        // returns the fixed step.
        if(dash && !oneDead){
            if(heightToPelrinix < 6f){
                transform.position -= transform.up * 30f * Time.deltaTime; //Если выше - вниз
            }
            if(heightToPelrinix > 7f){
                transform.position += transform.up * 30f * Time.deltaTime; //Если ниже - вверх
            }
            if(rangeToPelrinix < -18f || rangeToPelrinix > 18){
                transform.position += transform.right * 30f * Time.deltaTime;
            }
        }
        // Dash travel along the facing at the slowing dashSpeed set in Update.
        if(dashMove && !oneDead){
            transform.position += transform.right * dashSpeed * Time.deltaTime;
        }
        // The body moves at 15 units per second until it is within 2 units of deadPoint's height.
        if(oneDead){
            if(heightToPelrinix < -2f){
                transform.position -= transform.up * 15f * Time.deltaTime; //Если выше - вниз
            }
            if(heightToPelrinix > 2f){
                transform.position += transform.up * 15f * Time.deltaTime; //Если ниже - вверх
            }
        }
    }

    /// <summary>
    /// Death in normal play. It marks the plot object, raises the gates through their Up flag,
    /// switches the music back to locMusic, rewards the hero, updates statistics and the bestiary,
    /// clears bossBattle and refills the hero's health and mana. oneDead is set last, and Update
    /// takes the dead path from then on.
    /// </summary>
    void Dead(){
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Dead", true);
        plot.GetComponent<plotsObjects>().isTrue = true;
        barObject.SetActive(false);
        colliders.GetComponent<Animator>().SetBool("Up",true);
        colliders_1.GetComponent<Animator>().enabled = true;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().OnGround = false;
		// The music object is switched off before the clip change and back on after it, so its
		// source is re-enabled with the new clip.
		musicObj.SetActive(false);
		musicObj.GetComponent<AudioSource>().clip = locMusic;
		musicObj.SetActive(true);
        weapColl_1.SetActive(false);
        weapColl_2.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled++;
        // EnemiesFound is raised only while the bestiary entry is still closed. The entry is
        // opened further down, so later kills skip this.
        if(!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen){
			GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }
		GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
		GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().varmac; //Количество убийств
		GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true; //Открывается заметка
		GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true; //Интерактив кнопки
		// The button shows stateText on a Russian system language and EngStateText on any other.
		if (Application.systemLanguage == SystemLanguage.Russian){ //Убираем ?
			GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
		}
		if (Application.systemLanguage != SystemLanguage.Russian){
			GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
		}
		GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = false;
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().mana = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxMana;
        oneDead = true;
    }

    /// <summary>
    /// Boss-rush death. There are no rewards, plot flag, gate or music changes; it hands off to the
    /// BossRush object's startB_3 and sets oneDead.
    /// </summary>
    void BRDead(){
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Dead", true);
        barObject.SetActive(false);
        weapColl_1.SetActive(false);
        weapColl_2.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
		brObj.GetComponent<BossRush>().startB_3();
        oneDead = true;
    }

    /// <summary>
    /// Starts the fight in normal play with the gates, bar, bossBattle flag, the four body
    /// colliders and boss music. The first pause is drawn before cooldown is set, so the first
    /// attack waits a random time instead of starting at once with a duration of zero.
    /// </summary>
    public void startBattle(){ //Старт боя
        colliders.SetActive(true);
        barObject.SetActive(true);
        GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = true;
        agr = true;
        colliders.GetComponent<Animator>().enabled = true;
        coll_1.GetComponent<PolygonCollider2D>().enabled = true;
        coll_2.GetComponent<BoxCollider2D>().enabled = true;
        coll_3.GetComponent<BoxCollider2D>().enabled = true;
        coll_4.GetComponent<BoxCollider2D>().enabled = true;
		musicObj.SetActive(false);
		musicObj.GetComponent<AudioSource>().clip = bossMusic;
		musicObj.SetActive(true);
        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
        cooldown = true;
    }

    /// <summary>
    /// Boss-rush start. It is the same combat setup without the gates, the bossBattle flag or the
    /// music change.
    /// </summary>
    public void BRstartBattle(){ //Старт боя
        barObject.SetActive(true);
        agr = true;
        coll_1.GetComponent<PolygonCollider2D>().enabled = true;
        coll_2.GetComponent<BoxCollider2D>().enabled = true;
        coll_3.GetComponent<BoxCollider2D>().enabled = true;
        coll_4.GetComponent<BoxCollider2D>().enabled = true;
        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
        cooldown = true;
    }

    void OnTriggerEnter2D(Collider2D col){
        // Hitting a Finish-tagged trigger ends a dash in flight, just as the speed limits in
        // Update do.
        if(col.tag == "Finish" && dashMove){ //Если что-то клипается с финишем дэша

            if(stage < 3){ //Если не 3 фаза заканчиваем дэш

                GetComponent<Animator>().SetBool("Dash", false);
                dashMove = false;
                actionTimer = 0;
                cooldown = true;
            }

            
            if(stage >= 3){
                // This test comes before the ricochet block. In the other order, the increment to
                // 1 below would end the whole attack in the same call.
                if(dashNumber >= 1){ //Если срикошетил хоть 1ый раз дэш закончится на следующем рывке.
                    GetComponent<Animator>().SetBool("Dash", false);
                    dashMove = false;
                    actionTimer = 0;
                    cooldown = true;
                }

                // The ricochet matches Update's early stop: the body faces the hero and goes back
                // to the dash approach for a second dash.
                if(dashNumber == 0){ //Если это первый рырвок рикошетим
                    weapColl_1.SetActive(false);
                    coll_1.GetComponent<PolygonCollider2D>().enabled = true;
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Dash", false);
                    if(rangeToPelrinix > 0f){ //Рикошетил в первый раз в правую сторону
                        transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        rotateLeft = false;
                    }
                    if(rangeToPelrinix < 0f){ //Рикошетил в первый раз в левую сторону
                        transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                        rotateLeft = true;
                    }
                    dash = true;
                    dashMove = false;
                    actionTimer = 0;
                    dashNumber ++;
                }
            }
        }
    }
}
