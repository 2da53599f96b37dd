/*
 * Runs a boss fight as a per-frame state machine. While agr is set and the boss is alive, Update
 * copies the EnemyStats health into the UI bar, tightens the cooldown range as health crosses
 * three thresholds, and advances whichever attack flag is set, timing it with the shared
 * actionTimer. Each attack ends by setting cooldown. The cooldown branch faces the hero and walks
 * toward it when it is over 22 units away; after a random delay it rolls one of six attacks, and
 * it may back dash if the hero attacks at close range. FixedUpdate does the walking, startBattle
 * or BRstartBattle begins the fight, and Dead or BRDead ends it when health reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Uses the Animator bools, Rigidbody2D and EnemyStats on the same GameObject, and reaches the hero
/// through EnemyStats.hero for sounds, stats and projectile targets.
/// </summary>
public class KatsuroCont : MonoBehaviour
{
	/// <summary>
	/// Health phase from 1 to 4. It only ever rises, and each step swaps in that phase's cooldown
	/// range.
	/// </summary>
	private int stage = 1;

	/// <summary>
	/// Gate for all of Update's combat logic. It is set only by startBattle or BRstartBattle.
	/// </summary>
	public bool agr;

	/// <summary>
	/// Signed horizontal offset, hero x minus boss x, so a positive value means the hero is to the
	/// right. It is refreshed every frame before any branch reads it.
	/// </summary>
	public float rangeToPelrinix;

	/// <summary>
	/// True when the boss faces left (180 degrees yaw). Attacks read it to choose the sign of their
	/// velocities.
	/// </summary>
	public bool rotateLeft;

	/// <summary>
	/// A single timer shared by every attack. It is reset to zero when an attack ends and when a
	/// new one is rolled, so the attack flags are meant to run one at a time.
	/// </summary>
	public float actionTimer;

	public float runSpeed;

	public bool slide;

	/// <summary>
	/// Slide phases: 0 is the run-up, 1 the slide, 2 the kick-up ("Flack") and 3 the recovery.
	/// </summary>
	private int slideStage = 0;

	/// <summary>
	/// Makes the slide sound play once per slide.
	/// </summary>
	private bool slideSoundOne = false;

	public GameObject slideWeapColl;

	public Transform slideWeapCollPos;

	public bool knife;

	public GameObject knifeObj;

	public Transform knifeSpawn;

	/// <summary>
	/// Makes the knife spawn once per throw.
	/// </summary>
	private bool knifeOne = false;

	public bool blink;

	/// <summary>
	/// Blink phases: 0 is the wind-up and teleport, 1 the dash strike.
	/// </summary>
	private int blinkStage = 0;

	public GameObject WeapColl;

	public Transform WeapCollTransform;

	/// <summary>
	/// When set, blink places the boss at that wall's x instead of 13 units from the hero.
	/// </summary>
	public bool leftWall;

	public bool rightWall;

	public GameObject LeftWall;

	public GameObject RightWall;

	public bool bigSuriken;

	public GameObject FumaSuriken;

	public Transform FumaSurikenSpawn;

	/// <summary>
	/// Makes the big shuriken spawn once per cast.
	/// </summary>
	private bool surikOne = false;

	public bool flip;

	/// <summary>
	/// Makes the flip launch velocity and sound apply once per flip.
	/// </summary>
	private bool flipOne = false;

	public GameObject suriken;

	/// <summary>
	/// Counts time between shuriken spawns during a flip.
	/// </summary>
	private float surikenSpawnTimer = 0f;

	public bool smokeBomb;

	public GameObject smokeBombObj;

	private bool smokeBombOne = false;

	public bool backDash;

	/// <summary>
	/// Allows only one back-dash roll per cooldown, however long the hero keeps attacking.
	/// </summary>
	private bool backDashTest = false;

	public bool DamageTaken;

	public float DamageTakenTime;

	/// <summary>
	/// Time spent in the hit-stun state. It is compared against DamageTakenTime.
	/// </summary>
	private float dmgTimer;

	public bool cooldown;

	/// <summary>
	/// Time spent idle inside the current cooldown. It only grows while the hero is within 22
	/// units.
	/// </summary>
	private float cooldownTimer;

	/// <summary>
	/// Drawn at random between cooldownMinDuration and cooldownMaxDuration each time an attack is
	/// rolled, and once at battle start.
	/// </summary>
	private float cooldownDuration;

	public float cooldownMinDuration;

	public float cooldownMaxDuration;

	public GameObject colliders;

	public GameObject barObject;

	public Slider HealthBar;

	public Text HealthText;

	private float maxHealth;

	/// <summary>
	/// Latches after Dead or BRDead, so the death code runs once and Update stops the combat logic.
	/// </summary>
	private bool oneDead = false;

	public float expForKill;

	public GameObject plot;

	public GameObject Trophy;

	[Header("ЗВУКИ")]
	public AudioClip knifeShot;

	public AudioClip bigSurikenShot;

	public AudioClip tpReady;

	public AudioClip backdash;

	/// <summary>
	/// Makes the back-dash sound play once per dash.
	/// </summary>
	private bool bd = false;

	public AudioClip dmgTakenSound;

	public AudioClip deadSound;

	private bool tpOne = false;

	private bool tpShotOne = false;

	/// <summary>
	/// Hurtboxes. During a slide only coll_4 and coll_5 are disabled; during a back dash all five
	/// are.
	/// </summary>
	public GameObject coll_1;

	public GameObject coll_2;

	public GameObject coll_3;

	public GameObject coll_4;

	public GameObject coll_5;

	[Header("STAGE_2")]
	private float health_Stage_2;

	public float cd_Max_Stage_2;

	public float cd_Min_Stage_2;

	[Header("STAGE_3")]
	private float health_Stage_3;

	public float cd_Max_Stage_3;

	public float cd_Min_Stage_3;

	[Header("STAGE_4")]
	private float health_Stage_4;

	public float cd_Max_Stage_4;

	public float cd_Min_Stage_4;

	public GameObject musicObj;

	public AudioClip bossMusic;

	public AudioClip locMusic;

	public bool bossRush;

	public GameObject brObj;

	/// <summary>
	/// Reads the starting health from EnemyStats before any damage, so the thresholds scale with
	/// it. For example, 300 health gives thresholds of 200, 150 and 75.
	/// </summary>
	private void Start()
	{
		maxHealth = GetComponent<EnemyStats>().Health;
		HealthBar.maxValue = maxHealth;
		health_Stage_2 = maxHealth / 1.5f;
		health_Stage_3 = maxHealth / 2f;
		health_Stage_4 = maxHealth / 4f;
	}

	private void Update()
	{
		// Runs even after the combat block stops. Once the boss is dead outside boss rush and the
		// Trophy object is inactive, it raises the "Up" parameter on the colliders animator.
		if (oneDead && !bossRush && !Trophy.activeSelf)
		{
			colliders.GetComponent<Animator>().SetBool("Up", true);
		}
		if (agr && !oneDead)
		{
			HealthBar.value = GetComponent<EnemyStats>().Health;
			HealthText.text = Mathf.RoundToInt(GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealth);
			// The return skips the rest of the frame. oneDead, set inside Dead, keeps the combat
			// block from running again.
			if (GetComponent<EnemyStats>().Health <= 0f && !bossRush)
			{
				Dead();
				return;
			}
			if (GetComponent<EnemyStats>().Health <= 0f && bossRush)
			{
				BRDead();
				return;
			}
			// The checks run in order and each needs the previous stage, so one large hit can pass
			// several in the same frame. Going from 300 to 70 health steps from stage 1 to 4 at
			// once and ends with the stage 4 cooldowns.
			if (GetComponent<EnemyStats>().Health <= health_Stage_2 && stage == 1)
			{
				cooldownMinDuration = cd_Min_Stage_2;
				cooldownMaxDuration = cd_Max_Stage_2;
				stage++;
			}
			if (GetComponent<EnemyStats>().Health <= health_Stage_3 && stage == 2)
			{
				cooldownMinDuration = cd_Min_Stage_3;
				cooldownMaxDuration = cd_Max_Stage_3;
				stage++;
			}
			if (GetComponent<EnemyStats>().Health <= health_Stage_4 && stage == 3)
			{
				cooldownMinDuration = cd_Min_Stage_4;
				cooldownMaxDuration = cd_Max_Stage_4;
				stage++;
			}
			rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - base.transform.position.x;
			if (slide)
			{
				// Run-up: the boss faces the hero and FixedUpdate moves it forward until the hero
				// is within 17 units. At exactly zero offset neither turn runs and the facing
				// stays as it was.
				if (slideStage == 0)
				{
					if (rangeToPelrinix > 0f)
					{
						base.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
						rotateLeft = false;
					}
					if (rangeToPelrinix < 0f)
					{
						base.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
						rotateLeft = true;
					}
					GetComponent<Animator>().SetBool("Idle", false);
					GetComponent<Animator>().SetBool("Run", true);
					if (rangeToPelrinix > -17f && rangeToPelrinix < 17f)
					{
						GetComponent<Animator>().SetBool("Idle", false);
						GetComponent<Animator>().SetBool("Run", false);
						slideStage = 1;
					}
				}
				if (slideStage == 1)
				{
					GetComponent<Animator>().SetBool("Run", false);
					GetComponent<Animator>().SetBool("Slide", true);
					slideWeapColl.transform.position = slideWeapCollPos.position;
					slideWeapColl.transform.rotation = slideWeapCollPos.rotation;
					slideWeapColl.SetActive(true);
					// Hurtboxes 4 and 5 stay off for the slide. They come back in phase 3 or in
					// the cooldown branch.
					coll_4.GetComponent<BoxCollider2D>().enabled = false;
					coll_5.GetComponent<BoxCollider2D>().enabled = false;
					actionTimer += Time.deltaTime;
					// The 53-unit push is applied only between 0.5 and 0.8 seconds into the slide;
					// outside that window velocity is left to the physics. The slide sound is tied
					// to the same 0.5 second start.
					if (actionTimer > 0.5f && actionTimer < 0.8f)
					{
						if (rotateLeft)
						{
							GetComponent<Rigidbody2D>().velocity = new Vector2(-53f, 0f);
						}
						if (!rotateLeft)
						{
							GetComponent<Rigidbody2D>().velocity = new Vector2(53f, 0f);
						}
					}
					if (actionTimer >= 0.5f && !slideSoundOne)
					{
						GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().slideSound);
						slideSoundOne = true;
					}
					if (actionTimer >= 1.1f)
					{
						actionTimer = 0f;
						slideSoundOne = false;
						slideStage = 2;
					}
				}
				if (slideStage == 2)
				{
					GetComponent<Animator>().SetBool("Slide", false);
					GetComponent<Animator>().SetBool("Flack", true);
					slideWeapColl.transform.position = slideWeapCollPos.position;
					slideWeapColl.transform.rotation = slideWeapCollPos.rotation;
					actionTimer += Time.deltaTime;
					// After 0.25 seconds the boss is launched backwards and upward, against its
					// facing. Facing left, for example, gives (68, 31).
					if (actionTimer >= 0.25f)
					{
						if (rotateLeft)
						{
							GetComponent<Rigidbody2D>().velocity = new Vector2(68f, 31f);
						}
						if (!rotateLeft)
						{
							GetComponent<Rigidbody2D>().velocity = new Vector2(-68f, 31f);
						}
						actionTimer = 0f;
						GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().KickDownSound);
						slideStage = 3;
					}
				}
				// The slide hitbox keeps following its anchor while the boss is airborne. After
				// 0.7 seconds everything is restored and the boss enters cooldown.
				if (slideStage == 3)
				{
					slideWeapColl.transform.position = slideWeapCollPos.position;
					slideWeapColl.transform.rotation = slideWeapCollPos.rotation;
					actionTimer += Time.deltaTime;
					if (actionTimer >= 0.7f)
					{
						slideWeapColl.SetActive(false);
						coll_4.GetComponent<BoxCollider2D>().enabled = true;
						coll_5.GetComponent<BoxCollider2D>().enabled = true;
						slide = false;
						slideStage = 0;
						actionTimer = 0f;
						cooldown = true;
					}
				}
			}
			if (knife)
			{
				// The throw animation is held only during the first 0.3 seconds; from 0.41 seconds
				// the boss is back to idle.
				if (actionTimer < 0.3f)
				{
					GetComponent<Animator>().SetBool("Idle", false);
					GetComponent<Animator>().SetBool("Knife", true);
				}
				actionTimer += Time.deltaTime;
				if (actionTimer >= 0.41f && !knifeOne)
				{
					// Projectiles are parented under the parent of the destroy effect in the
					// hero's next-room objects, which groups them with that room's spawned
					// objects.
					GameObject knifeInstance = Object.Instantiate(knifeObj, knifeSpawn.position, knifeSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					knifeInstance.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
					if (rotateLeft)
					{
						knifeInstance.GetComponent<KatsuroKnife>().left = true;
					}
					if (!rotateLeft)
					{
						knifeInstance.GetComponent<KatsuroKnife>().left = false;
					}
					GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().punchSound);
					knifeOne = true;
					GetComponent<Animator>().SetBool("Idle", true);
					GetComponent<Animator>().SetBool("Knife", false);
				}
				// Ends the throw at 0.6 seconds and clears the one-shot flag for the next knife.
				if (actionTimer >= 0.6f)
				{
					knife = false;
					knifeOne = false;
					actionTimer = 0f;
					cooldown = true;
				}
			}
			if (blink)
			{
				actionTimer += Time.deltaTime;
				if (blinkStage == 0)
				{
					// The teleport cue plays once, 0.2 seconds into the wind-up.
					if (actionTimer >= 0.2f && !tpOne)
					{
						GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(tpReady);
						tpOne = true;
					}
					// During the first 0.3 seconds rotateLeft tracks the hero's side without
					// turning the transform. The teleport below relies on that value.
					if (actionTimer < 0.3f)
					{
						GetComponent<Animator>().SetBool("Idle", false);
						GetComponent<Animator>().SetBool("Blink_1", true);
						if (rangeToPelrinix > 0f)
						{
							rotateLeft = false;
						}
						if (rangeToPelrinix < 0f)
						{
							rotateLeft = true;
						}
					}
					// At 0.9 seconds the boss teleports behind the hero's facing side. With the
					// hero at x 50 and the boss at x 80, the offset is -30, so rotateLeft is true;
					// the boss lands at x 37 facing right, and phase 1 dashes it at +43 back
					// through the hero.
					if (actionTimer >= 0.9f)
					{
						blinkStage = 1;
						actionTimer = 0f;
						if (!leftWall && !rightWall)
						{
							if (rotateLeft)
							{
								base.transform.position = new Vector2(GetComponent<EnemyStats>().hero.transform.position.x - 13f, GetComponent<EnemyStats>().hero.transform.position.y);
								base.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
							}
							if (!rotateLeft)
							{
								base.transform.position = new Vector2(GetComponent<EnemyStats>().hero.transform.position.x + 13f, GetComponent<EnemyStats>().hero.transform.position.y);
								base.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
							}
						}
						// Wall placement overrides the 13-unit offset. If both walls are flagged,
						// the right wall is applied last and wins.
						if (leftWall)
						{
							base.transform.position = new Vector2(LeftWall.transform.position.x, GetComponent<EnemyStats>().hero.transform.position.y);
							base.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
						}
						if (rightWall)
						{
							base.transform.position = new Vector2(RightWall.transform.position.x, GetComponent<EnemyStats>().hero.transform.position.y);
							base.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
						}
					}
				}
				if (blinkStage == 1)
				{
					// The strike hitbox is turned on and snapped to its anchor every frame of the
					// dash.
					WeapColl.transform.position = WeapCollTransform.position;
					WeapColl.transform.rotation = WeapCollTransform.rotation;
					WeapColl.SetActive(true);
					GetComponent<Animator>().SetBool("Blink_1", false);
					GetComponent<Animator>().SetBool("Blink_2", true);
					actionTimer += Time.deltaTime;
					if (actionTimer >= 0.1f)
					{
						if (rotateLeft)
						{
							GetComponent<Rigidbody2D>().velocity = new Vector2(43f, 0f);
						}
						if (!rotateLeft)
						{
							GetComponent<Rigidbody2D>().velocity = new Vector2(-43f, 0f);
						}
						// The swipe sound plays once, when the dash velocity is first applied.
						if (!tpShotOne)
						{
							GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().swipeSound);
							tpShotOne = true;
						}
					}
					// Ends the blink after 0.7 seconds and clears all of its one-shot flags before
					// entering cooldown.
					if (actionTimer >= 0.7f)
					{
						WeapColl.SetActive(false);
						actionTimer = 0f;
						blinkStage = 0;
						blink = false;
						tpOne = false;
						tpShotOne = false;
						cooldown = true;
					}
				}
			}
			if (bigSuriken)
			{
				GetComponent<Animator>().SetBool("Idle", false);
				GetComponent<Animator>().SetBool("BigSuriken", true);
				actionTimer += Time.deltaTime;
				// The shuriken spawns with the boss's own rotation, so its direction follows the
				// boss's facing. Its Arrow component sits on the object referenced by
				// linkToScripts, not on the spawned root.
				if (actionTimer >= 0.7f && !surikOne)
				{
					GameObject fumaSurikenInstance = Object.Instantiate(FumaSuriken, FumaSurikenSpawn.position, base.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					fumaSurikenInstance.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
					fumaSurikenInstance.GetComponent<SoundCycle>().Pelrinix = GetComponent<EnemyStats>().hero;
					GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(bigSurikenShot);
					surikOne = true;
				}
				// Ends the cast after 1 second, 0.3 seconds after the spawn.
				if (actionTimer >= 1f)
				{
					actionTimer = 0f;
					surikOne = false;
					cooldown = true;
					bigSuriken = false;
				}
			}
			if (flip)
			{
				GetComponent<Animator>().SetBool("Idle", false);
				GetComponent<Animator>().SetBool("Flip", true);
				actionTimer += Time.deltaTime;
				// The leap is applied once, at 0.6 seconds: 75 units sideways in the facing
				// direction and 70 upward.
				if (actionTimer >= 0.6f && !flipOne)
				{
					if (rotateLeft)
					{
						GetComponent<Rigidbody2D>().velocity = new Vector2(-75f, 70f);
					}
					if (!rotateLeft)
					{
						GetComponent<Rigidbody2D>().velocity = new Vector2(75f, 70f);
					}
					GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().KickDownSound);
					flipOne = true;
				}
				// Shuriken spawning starts at 0.52 seconds, slightly before the leap, and
				// continues every 0.17 seconds until 1.4 seconds. That gives about five shuriken,
				// each rotated -90 degrees on z.
				if (actionTimer >= 0.52f && actionTimer <= 1.4f)
				{
					surikenSpawnTimer += Time.deltaTime;
					if (surikenSpawnTimer >= 0.17f)
					{
						GameObject surikenInstance = Object.Instantiate(suriken, base.transform.position, Quaternion.Euler(0f, 0f, -90f), GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
						surikenInstance.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
						GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(knifeShot);
						surikenSpawnTimer = 0f;
					}
				}
				// The animation returns to idle at 1.55 seconds. The flip state itself lasts until
				// 1.75 seconds.
				if (actionTimer >= 1.55f)
				{
					GetComponent<Animator>().SetBool("Idle", true);
					GetComponent<Animator>().SetBool("Flip", false);
				}
				if (actionTimer >= 1.75f)
				{
					actionTimer = 0f;
					flipOne = false;
					cooldown = true;
					surikenSpawnTimer = 0f;
					flip = false;
				}
			}
			if (smokeBomb)
			{
				// Uses the same timing as the knife throw: animation for 0.3 seconds, spawn at
				// 0.41 from the knife anchor, end at 0.6.
				if (actionTimer < 0.3f)
				{
					GetComponent<Animator>().SetBool("Idle", false);
					GetComponent<Animator>().SetBool("SmokeBomb", true);
				}
				actionTimer += Time.deltaTime;
				if (actionTimer >= 0.41f && !smokeBombOne)
				{
					GameObject smokeBombInstance = Object.Instantiate(smokeBombObj, knifeSpawn.position, knifeSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					smokeBombInstance.GetComponent<Arrow>().Pelrinix = GetComponent<EnemyStats>().hero;
					GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().punchSound);
					smokeBombOne = true;
					GetComponent<Animator>().SetBool("Idle", true);
					GetComponent<Animator>().SetBool("SmokeBomb", false);
				}
				if (actionTimer >= 0.6f)
				{
					smokeBomb = false;
					smokeBombOne = false;
					actionTimer = 0f;
					cooldown = true;
				}
			}
			if (backDash)
			{
				GetComponent<Animator>().SetBool("Idle", false);
				GetComponent<Animator>().SetBool("BackDash", true);
				actionTimer += Time.deltaTime;
				// For the first 0.1 seconds the boss is pushed away from the hero. Facing left
				// means the hero is on the left, so the push is +70.
				if (actionTimer <= 0.1f)
				{
					if (rotateLeft)
					{
						GetComponent<Rigidbody2D>().velocity = new Vector2(70f, 0f);
					}
					if (!rotateLeft)
					{
						GetComponent<Rigidbody2D>().velocity = new Vector2(-70f, 0f);
					}
				}
				if (actionTimer >= 0.05f && !bd)
				{
					GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(backdash);
					bd = true;
				}
				// At 0.25 seconds all five hurtboxes that the cooldown trigger switched off come
				// back, and the boss is stopped dead before entering cooldown.
				if (actionTimer >= 0.25f)
				{
					coll_1.GetComponent<BoxCollider2D>().enabled = true;
					coll_2.GetComponent<BoxCollider2D>().enabled = true;
					coll_3.GetComponent<BoxCollider2D>().enabled = true;
					coll_4.GetComponent<BoxCollider2D>().enabled = true;
					coll_5.GetComponent<BoxCollider2D>().enabled = true;
					GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
					actionTimer = 0f;
					backDash = false;
					bd = false;
					cooldown = true;
				}
			}
			// Every cooldown frame turns off both attack hitboxes, restores hurtboxes 4 and 5, and
			// turns the boss toward the hero.
			if (cooldown)
			{
				WeapColl.SetActive(false);
				slideWeapColl.SetActive(false);
				coll_4.GetComponent<BoxCollider2D>().enabled = true;
				coll_5.GetComponent<BoxCollider2D>().enabled = true;
				if (rangeToPelrinix > 0f)
				{
					base.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
					rotateLeft = false;
				}
				if (rangeToPelrinix < 0f)
				{
					base.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
					rotateLeft = true;
				}
				// Within 22 units the boss idles and the cooldown timer runs. Farther away the
				// timer pauses and the run animation plays while FixedUpdate closes the distance.
				if (rangeToPelrinix > -22f && rangeToPelrinix < 22f)
				{
					GetComponent<Animator>().SetBool("Idle", true);
					GetComponent<Animator>().SetBool("Run", false);
					GetComponent<Animator>().SetBool("Slide", false);
					GetComponent<Animator>().SetBool("Flack", false);
					GetComponent<Animator>().SetBool("Knife", false);
					GetComponent<Animator>().SetBool("Blink_1", false);
					GetComponent<Animator>().SetBool("Blink_2", false);
					GetComponent<Animator>().SetBool("BackDash", false);
					GetComponent<Animator>().SetBool("BigSuriken", false);
					GetComponent<Animator>().SetBool("Flip", false);
					GetComponent<Animator>().SetBool("SmokeBomb", false);
					cooldownTimer += Time.deltaTime;
					// If the hero attacks within 12 units before the cooldown expires, the integer
					// Random.Range(1, 3) returns 1 or 2, so the back dash has an even chance. The
					// roll happens once per cooldown either way.
					if (cooldownTimer < cooldownDuration && !backDashTest && rangeToPelrinix > -12f && rangeToPelrinix < 12f && GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().attack)
					{
						int backDashRoll = Random.Range(1, 3);
						if (backDashRoll == 2)
						{
							backDash = true;
							cooldownTimer = 0f;
							cooldown = false;
							coll_1.GetComponent<BoxCollider2D>().enabled = false;
							coll_2.GetComponent<BoxCollider2D>().enabled = false;
							coll_3.GetComponent<BoxCollider2D>().enabled = false;
							coll_4.GetComponent<BoxCollider2D>().enabled = false;
							coll_5.GetComponent<BoxCollider2D>().enabled = false;
						}
						backDashTest = true;
					}
					if (cooldownTimer >= cooldownDuration)
					{
						// The integer Random.Range(1, 7) returns 1 to 6, one value per attack with
						// equal odds. Each attack's phase or one-shot flag is reset before it
						// starts.
						int actionRoll = Random.Range(1, 7);
						if (actionRoll == 1)
						{
							slide = true;
							slideStage = 0;
						}
						if (actionRoll == 2)
						{
							knife = true;
							knifeOne = false;
						}
						if (actionRoll == 3)
						{
							blink = true;
							blinkStage = 0;
						}
						if (actionRoll == 4)
						{
							bigSuriken = true;
							surikOne = false;
						}
						if (actionRoll == 5)
						{
							flip = true;
							flipOne = false;
						}
						if (actionRoll == 6)
						{
							smokeBomb = true;
							smokeBombOne = false;
						}
						// The next cooldown length is drawn now, from whichever phase's range is
						// current.
						cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
						actionTimer = 0f;
						cooldownTimer = 0f;
						backDashTest = false;
						cooldown = false;
					}
				}
				if (rangeToPelrinix < -22f || rangeToPelrinix > 22f)
				{
					GetComponent<Animator>().SetBool("Run", true);
					GetComponent<Animator>().SetBool("Idle", false);
				}
			}
			// Hit-stun cancels any running attack and suspends cooldown, and clears both hitboxes
			// and all attack animations every frame until DamageTakenTime passes.
			if (DamageTaken)
			{
				GetComponent<Animator>().SetBool("DamageTaken", true);
				GetComponent<Animator>().SetBool("Run", false);
				GetComponent<Animator>().SetBool("Slide", false);
				GetComponent<Animator>().SetBool("Flack", false);
				GetComponent<Animator>().SetBool("Knife", false);
				GetComponent<Animator>().SetBool("Blink_1", false);
				GetComponent<Animator>().SetBool("Blink_2", false);
				GetComponent<Animator>().SetBool("BackDash", false);
				GetComponent<Animator>().SetBool("BigSuriken", false);
				GetComponent<Animator>().SetBool("Flip", false);
				GetComponent<Animator>().SetBool("SmokeBomb", false);
				WeapColl.SetActive(false);
				slideWeapColl.SetActive(false);
				slide = false;
				knife = false;
				blink = false;
				tpOne = false;
				tpShotOne = false;
				bigSuriken = false;
				flip = false;
				smokeBomb = false;
				cooldown = false;
				actionTimer = 0f;
				dmgTimer += Time.deltaTime;
				if (dmgTimer >= DamageTakenTime)
				{
					dmgTimer = 0f;
					DamageTaken = false;
					GetComponent<Animator>().SetBool("DamageTaken", false);
					GetComponent<Animator>().SetBool("Idle", true);
					// Starts the next cooldown 0.2 seconds short of expiry, so the boss attacks
					// about 0.2 seconds after recovering if the hero is within 22 units.
					cooldownTimer = cooldownDuration - 0.2f;
					cooldown = true;
				}
			}
		}
	}

	/// <summary>
	/// transform.right points left after the 180 degree yaw, so the same expression moves the boss
	/// toward the hero whichever way it faces.
	/// </summary>
	private void FixedUpdate()
	{
		if (slide && slideStage == 0)
		{
			base.transform.position += base.transform.right * runSpeed * Time.fixedDeltaTime;
		}
		// Walks toward the hero during cooldown only while it is over 22 units away, matching the
		// run animation set in Update.
		if (cooldown && !oneDead && (rangeToPelrinix < -22f || rangeToPelrinix > 22f))
		{
			base.transform.position += base.transform.right * runSpeed * Time.fixedDeltaTime;
		}
	}

	/// <summary>
	/// Ends a normal fight: plays the death animation, marks the plot object as true, hides the bar
	/// and hitboxes, and switches the music back to the location clip. It then rewards the hero and
	/// places the trophy.
	/// </summary>
	private void Dead()
	{
		GetComponent<Animator>().SetBool("Idle", false);
		GetComponent<Animator>().SetBool("Run", false);
		GetComponent<Animator>().SetBool("Slide", false);
		GetComponent<Animator>().SetBool("Flack", false);
		GetComponent<Animator>().SetBool("Knife", false);
		GetComponent<Animator>().SetBool("Blink_1", false);
		GetComponent<Animator>().SetBool("Blink_2", false);
		GetComponent<Animator>().SetBool("BackDash", false);
		GetComponent<Animator>().SetBool("BigSuriken", false);
		GetComponent<Animator>().SetBool("Flip", false);
		GetComponent<Animator>().SetBool("Dead", true);
		plot.GetComponent<plotsObjects>().isTrue = true;
		barObject.SetActive(false);
		WeapColl.SetActive(false);
		slideWeapColl.SetActive(false);
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
		// The music object is deactivated before the clip is swapped and reactivated after it.
		musicObj.SetActive(false);
		musicObj.GetComponent<AudioSource>().clip = locMusic;
		musicObj.SetActive(true);
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled++;
		// EnemiesFound goes up only while this bestiary entry is still closed, and the entry is
		// opened below, so it counts only the first kill.
		if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
		{
			GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
		}
		GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
		// The kill count shown is the hero's katsuro counter, read after plusKills has added this
		// kill.
		GetComponent<EnemyStats>().killsText.text = string.Empty + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().katsuro;
		GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
		GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
		// Russian system language uses stateText; every other language uses EngStateText.
		if (Application.systemLanguage == SystemLanguage.Russian)
		{
			GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
		}
		if (Application.systemLanguage != SystemLanguage.Russian)
		{
			GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
		}
		GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
		// The trophy appears where the boss died. The hero's boss-battle flag is cleared, and
		// health and mana are refilled to their maximums.
		Trophy.transform.position = base.transform.position;
		Trophy.SetActive(true);
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped++;
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = false;
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().mana = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxMana;
		oneDead = true;
	}

	/// <summary>
	/// Boss-rush death: the same animation and cleanup, but no rewards, music change, plot or
	/// trophy. Control passes to BossRush.startB_4.
	/// </summary>
	private void BRDead()
	{
		GetComponent<Animator>().SetBool("Idle", false);
		GetComponent<Animator>().SetBool("Run", false);
		GetComponent<Animator>().SetBool("Slide", false);
		GetComponent<Animator>().SetBool("Flack", false);
		GetComponent<Animator>().SetBool("Knife", false);
		GetComponent<Animator>().SetBool("Blink_1", false);
		GetComponent<Animator>().SetBool("Blink_2", false);
		GetComponent<Animator>().SetBool("BackDash", false);
		GetComponent<Animator>().SetBool("BigSuriken", false);
		GetComponent<Animator>().SetBool("Flip", false);
		GetComponent<Animator>().SetBool("Dead", true);
		barObject.SetActive(false);
		WeapColl.SetActive(false);
		slideWeapColl.SetActive(false);
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);
		brObj.GetComponent<BossRush>().startB_4();
		oneDead = true;
	}

	/// <summary>
	/// Begins a normal fight: enables the collider object, the bar and all hurtboxes, flags the
	/// hero as in a boss battle and switches to boss music. It then enters cooldown with a stage 1
	/// duration, so the first attack follows that delay.
	/// </summary>
	public void startBattle()
	{
		colliders.SetActive(true);
		barObject.SetActive(true);
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = true;
		agr = true;
		coll_1.GetComponent<BoxCollider2D>().enabled = true;
		coll_2.GetComponent<BoxCollider2D>().enabled = true;
		coll_3.GetComponent<BoxCollider2D>().enabled = true;
		coll_4.GetComponent<BoxCollider2D>().enabled = true;
		coll_5.GetComponent<BoxCollider2D>().enabled = true;
		musicObj.SetActive(false);
		musicObj.GetComponent<AudioSource>().clip = bossMusic;
		musicObj.SetActive(true);
		cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
		cooldown = true;
	}

	/// <summary>
	/// Boss-rush start: the same as startBattle, but it leaves the colliders object, the hero's
	/// bossBattle flag and the music unchanged.
	/// </summary>
	public void BRstartBattle()
	{
		barObject.SetActive(true);
		agr = true;
		coll_1.GetComponent<BoxCollider2D>().enabled = true;
		coll_2.GetComponent<BoxCollider2D>().enabled = true;
		coll_3.GetComponent<BoxCollider2D>().enabled = true;
		coll_4.GetComponent<BoxCollider2D>().enabled = true;
		coll_5.GetComponent<BoxCollider2D>().enabled = true;
		cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
		cooldown = true;
	}
}
