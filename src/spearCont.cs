/*
 * Runs a melee enemy as a frame-timed state machine over public bools. In cooldown it moves toward
 * the hero and waits; attack_1 lunges with a separate weapon hitbox; DamageTaken interrupts, then
 * either resumes or backs off with a dash that throws a spear. Update processes these states in a
 * fixed order: attack_1 uses attackTimer, while DamageTaken and dash share dmgTimer. FixedUpdate
 * moves the body toward its facing while cooldown is set. spearAgr calls start() to enter
 * cooldown, and spearGround keeps OnGround current. When EnemyStats Health reaches zero, dead()
 * grants rewards once and oneDead freezes the state machine.
 */
using UnityEngine;
using UnityEngine.UI;

public class spearCont : MonoBehaviour
{
	/// <summary>
	/// Read by spearAgr so start() is called once; Update itself runs on cooldown, not on agr.
	/// </summary>
	public bool agr;
	/// <summary>
	/// Units per second moved along the facing direction in FixedUpdate during cooldown.
	/// </summary>
	public float agrSpeed;
	private float rangeToPelrinix;
	private float heightToPelrinix;

	[Header("Атака")]
	private float attackTimer;
	private bool attackOne;

	public bool attack_1;
	public GameObject weaponCollider;
	public Transform weapCollTransform;
	/// <summary>
	/// Becomes true at 0.8 s and closes the lunge-velocity window that opens at 0.65 s.
	/// </summary>
	private bool attack_1_one;

	public bool cooldown;
	/// <summary>
	/// Seconds of cooldown needed before an attack can trigger. After damage or a dash, the timer
	/// restarts 0.15 s short of this value.
	/// </summary>
	public float cooldownDuration;
	private float cooldownTimer;
	/// <summary>
	/// True when facing left (y rotation 180); it sets the sign of the lunge, the dash and the
	/// spear throw.
	/// </summary>
	private bool rotateLeft;

	/// <summary>
	/// Interrupts everything: it cancels attack_1 and blocks cooldown and its movement. After
	/// DamageTakenTime it leads either back to cooldown or into a dash.
	/// </summary>
	public bool DamageTaken;
	public float DamageTakenTime;
	/// <summary>
	/// Shared by the DamageTaken and dash phases; DamageTaken zeroes it before a dash begins.
	/// </summary>
	private float dmgTimer;

	public bool dash;
	public GameObject spear;
	public Transform spearSpawn;
	public float dashVelocity;
	/// <summary>
	/// Ensures one spear per dash.
	/// </summary>
	private bool spearOne;

	[Header("Смерть")]
	public float expForKill;
	private bool oneDead;
	public AudioClip attackDelaySound;
	/// <summary>
	/// Makes the wind-up sound play once per attack.
	/// </summary>
	private bool attDel;
	public AudioClip attackSound;
	/// <summary>
	/// Makes the attack sound play once per attack.
	/// </summary>
	private bool att;
	public AudioClip spearSound;
	public AudioClip dmgTakenSound;
	public AudioClip deadSound;

	[Header("Приз")]
	public int needKillsToTrophy;
	public float percentToDropTrophy;
	public GameObject trophy;
	public GameObject trophyScript;

	private float rotateTimer;

	[Header("Прочее")]
	public bool OnGround = true;
	/// <summary>
	/// Turning lock. After each turn during cooldown it stays false for about 0.5 s, which stops
	/// the enemy from flipping every frame when the hero is near its x.
	/// </summary>
	private bool rotateReady = true;

	private void Update()
	{
		if (oneDead)
		{
			// Once dead, the weapon hitbox is forced off every frame.
			weaponCollider.SetActive(false);
		}

		if (!oneDead)
		{
			if (this.GetComponent<EnemyStats>().Health <= 0)
			{
				dead();
				return;
			}



			//rotateReady
			if (!rotateReady)
			{
				rotateTimer += Time.deltaTime;

				if (rotateTimer > 0.5f)
				{
					rotateReady = true;
					rotateTimer = 0;
				}
			}



			//Атака
			if (attack_1)
			{
				// attack_1 timeline on attackTimer: Attack animation from 0.15 s, wind-up sound at
				// 0.21 s, hitbox active from 0.58 to 1 s, and lunge at 40 units/s from 0.65 to 0.8
				// s. The attack sound plays at 0.65 s, Idle returns at 1 s, and cooldown begins at
				// 1.2 s.
				attackTimer += Time.deltaTime;

				if (attackTimer >= 0.15f && attackTimer < 0.3f)
				{
					this.GetComponent<Animator>().SetBool("Attack", true);
					this.GetComponent<Animator>().SetBool("Idle", false);
				}

				if (attackTimer >= 0.21 && !attDel)
				{
					this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackDelaySound);
					attDel = true;
				}

				if (attackTimer >= 0.58f && attackTimer < 1)
				{
					// The hitbox is a separate object snapped to weapCollTransform on each frame
					// of its window, so it follows the lunge.
					weaponCollider.transform.position = weapCollTransform.position;
					weaponCollider.transform.rotation = weapCollTransform.rotation;

					weaponCollider.SetActive(true);
				}

				//отсечка повт вызова скорости
				if (attackTimer >= 0.65f && !attack_1_one && !DamageTaken)
				{
					// The lunge goes the way the enemy faces: +40 on x when facing right, −40 when
					// facing left. Vertical velocity is set to zero on every such frame.
					if (!rotateLeft)
					{
						this.GetComponent<Rigidbody2D>().velocity = new Vector2(40, 0);
					}
					if (rotateLeft)
					{
						this.GetComponent<Rigidbody2D>().velocity = new Vector2(-40, 0);
					}
				}

				if (attackTimer >= 0.65f && !att && !DamageTaken)
				{
					this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(attackSound);
					att = true;
				}


				if (attackTimer >= 0.8f && !attack_1_one)
				{
					attack_1_one = true;
				}

				if (attackTimer >= 1)
				{
					this.GetComponent<Animator>().SetBool("Attack", false);
					this.GetComponent<Animator>().SetBool("Idle", true);
					weaponCollider.SetActive(false);
				}

				// Resets the one-shot flags so the next attack plays its sounds and lunge again.
				if (attackTimer >= 1.2f)
				{
					attack_1 = false;
					attackTimer = 0;
					attack_1_one = false;

					attDel = false;
					att = false;

					cooldown = true;
				}
			}


			//Dash
			if (dash)
			{
				// Dash timeline on dmgTimer: backs away for 0.37 s, brakes to zero once grounded,
				// throws one spear at 0.53 s, and ends at 0.65 s.
				dmgTimer += Time.deltaTime;

				if (dmgTimer < 0.37f)
				{
					if (!rotateLeft)
					{
						// Facing right gives a negative x velocity, so the dash moves opposite to
						// the facing direction.
						this.GetComponent<Rigidbody2D>().velocity = new Vector2(-dashVelocity, 0);
					}
					if (rotateLeft)
					{
						this.GetComponent<Rigidbody2D>().velocity = new Vector2(dashVelocity, 0);
					}
				}

				if (dmgTimer >= 0.37f && OnGround)
				{
					this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
				}

				if (dmgTimer >= 0.53f && !spearOne)
				{
                    GameObject spear = Instantiate(this.spear, this.spearSpawn.position, this.spearSpawn.rotation, this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
					spear.GetComponent<Arrow>().Pelrinix = this.GetComponent<EnemyStats>().hero;

					this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(spearSound);

					if (rotateLeft)
					{
						// The spawn rotation is replaced to match the facing side with an 8 degree
						// z tilt; the torque of 45 flips sign with the side.
						spear.transform.rotation = Quaternion.Euler(0, 180, 8);
						spear.GetComponent<Rigidbody2D>().AddTorque(45);
					}

					if (!rotateLeft)
					{
						spear.transform.rotation = Quaternion.Euler(0, 0, 8);
						spear.GetComponent<Rigidbody2D>().AddTorque(-45);
					}

					spearOne = true;
				}

				//сброс
				if (dmgTimer >= 0.65f)
				{
					dmgTimer = 0;
					dash = false;
					spearOne = false;
					this.GetComponent<Animator>().SetBool("Dash", false);
					// Restarts cooldown 0.15 s short of cooldownDuration, so the next attack check
					// can pass about 0.15 s later. For example, a duration of 2 starts the timer
					// at 1.85.
					cooldownTimer = cooldownDuration - 0.15f;
					cooldown = true;
				}
			}



			//Cooldown
			if (cooldown && !dash && !DamageTaken)
			{
				// This block is skipped during dash and DamageTaken, so rangeToPelrinix keeps its
				// last value in those states.
				rangeToPelrinix = this.GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
				heightToPelrinix = this.GetComponent<EnemyStats>().hero.transform.position.y - this.transform.position.y;

				// Turns toward the hero only when the turning lock allows, then re-arms the lock.
				if (rangeToPelrinix > 0 && rotateReady)
				{
					this.transform.rotation = Quaternion.Euler(0, 0, 0);
					rotateLeft = false;
					rotateReady = false;
				}

				if (rangeToPelrinix < 0 && rotateReady)
				{
					this.transform.rotation = Quaternion.Euler(0, 180, 0);
					rotateLeft = true;
					rotateReady = false;
				}

				cooldownTimer += Time.deltaTime;

				//анимация OnGround
				if (OnGround)
				{
					this.GetComponent<Animator>().SetBool("Run", true);
					this.GetComponent<Animator>().SetBool("Idle", false);
					this.GetComponent<Animator>().SetBool("Jump", false);
				}

				if (!OnGround)
				{
					this.GetComponent<Animator>().SetBool("Run", false);
					this.GetComponent<Animator>().SetBool("Idle", false);
					this.GetComponent<Animator>().SetBool("Jump", true);
				}


				// Attack triggers when the hero is within 14 units horizontally and between 4
				// below and 12 above, the enemy is grounded, and cooldownTimer has reached
				// cooldownDuration. For example, a hero 10 units right and 3 above after a full
				// wait starts attack_1.
				if (rangeToPelrinix >= -14 && rangeToPelrinix <= 14 && OnGround && cooldownTimer >= cooldownDuration && heightToPelrinix > -4 && heightToPelrinix < 12)
				{
					attack_1 = true;
					cooldown = false;
					cooldownTimer = 0;

					this.GetComponent<Animator>().SetBool("Run", false);
					this.GetComponent<Animator>().SetBool("Idle", true);
					this.GetComponent<Animator>().SetBool("Jump", false);
				}
			}

			//DamageTaken
			if (DamageTaken)
			{
				this.GetComponent<Animator>().SetBool("DamageTaken", true);
				this.GetComponent<Animator>().SetBool("Jump", false);
				this.GetComponent<Animator>().SetBool("Idle", false);
				this.GetComponent<Animator>().SetBool("Attack", false);
				this.GetComponent<Animator>().SetBool("Run", false);

				// Taking damage cancels the attack and its one-shot flags, so the next attack
				// restarts from zero.
				attack_1 = false;
				attackTimer = 0;
				attack_1_one = false;
				att = false;
				attDel = false;
				weaponCollider.SetActive(false);



				dmgTimer += Time.deltaTime;

				if (dmgTimer >= DamageTakenTime)
				{
					// Integer roll from 1 to 100. Values 1 to 66 (66%) resume cooldown nearly
					// ready; 67 to 100 (34%) turn toward the hero and dash.
					int rdmDTDash = Random.Range(1, 101);

					if (rdmDTDash < 67)
					{
						dmgTimer = 0;
						DamageTaken = false;

						this.GetComponent<Animator>().SetBool("DamageTaken", false);

						cooldownTimer = cooldownDuration - 0.15f;
						cooldown = true;
					}
					if (rdmDTDash >= 67)
					{
						// Uses rangeToPelrinix from the last cooldown frame, because the cooldown
						// block does not run while DamageTaken is set.
						if (rangeToPelrinix > 0)
						{
							this.transform.rotation = Quaternion.Euler(0, 0, 0);
							rotateLeft = false;
						}

						if (rangeToPelrinix < 0)
						{
							this.transform.rotation = Quaternion.Euler(0, 180, 0);
							rotateLeft = true;
						}


						dmgTimer = 0;
						DamageTaken = false;

						this.GetComponent<Animator>().SetBool("DamageTaken", false);
						this.GetComponent<Animator>().SetBool("Dash", true);

						this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().backdashSound);
						dash = true;
					}
				}
			}
		}
	}





	//FixedUpdate
	private void FixedUpdate()
	{
		if (!oneDead)
		{
			if (cooldown && !DamageTaken)
			{
				// Moves the transform directly, not the Rigidbody2D. transform.right points along
				// −x when rotated 180 degrees on y, so movement follows the facing; for example,
				// agrSpeed 5 covers 5 units per second.
				transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
			}
		}
	}


	//Funcs
	public void start()
	{
		// Enters cooldown, which enables movement and the attack check. Setting agr keeps spearAgr
		// from calling this again.
		cooldown = true;
		agr = true;
	}

	private void dead()
	{
		// Clears every other animator bool so Dead is the only state requested.
		this.GetComponent<Animator>().SetBool("Dead", true);

		this.GetComponent<Animator>().SetBool("Jump", false);
		this.GetComponent<Animator>().SetBool("Idle", false);
		this.GetComponent<Animator>().SetBool("Attack", false);
		this.GetComponent<Animator>().SetBool("Run", false);
		this.GetComponent<Animator>().SetBool("DamageTaken", false);
		this.GetComponent<Animator>().SetBool("Dash", false);



		attack_1 = false;
		weaponCollider.SetActive(false);


		this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

		this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;

		this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
		// Must run before IsOpen is set true below, so only the first kill counts as a find.
		if (!this.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
		{
			this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
		}
		this.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(this.GetComponent<EnemyStats>().enemyID);

		// Reads the spearman counter after plusKills registered this kill.
		this.GetComponent<EnemyStats>().killsText.text = "" + this.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().spearman;
		this.GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

		this.GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;

		if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
		{
			this.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = this.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
		}
		else
		{
			this.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = this.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
		}
		this.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;


		//Выпадение сердечка
		float Score_Heart = Random.Range(0, 100);
		// Heart drop: health percentage bands with integer rolls 0 to 99. For example, 40 of 100
		// health drops a heart on rolls of 35 or less.
		float xpos = (this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100) / this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
		if (xpos <= 75 && xpos > 50 && Score_Heart <= 15)
		{
            GameObject heart = Instantiate(this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, this.transform.position, Quaternion.identity, this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
		}
		if (xpos <= 50 && xpos > 25 && Score_Heart <= 35)
		{
            GameObject heart1 = Instantiate(this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, this.transform.position, Quaternion.identity, this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
		}
		if (xpos <= 25 && Score_Heart <= 60)
		{
            GameObject heart2 = Instantiate(this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, this.transform.position, Quaternion.identity, this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
		}

		//Выпадение обьекта из бронзового набора
		if (this.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().spearman >= needKillsToTrophy)
		{
			// Trophy drop only after enough spearman kills, when the 0 to 99 roll is below
			// percentToDropTrophy.
			float Score_Drop = Random.Range(0, 100);
			if (Score_Drop < percentToDropTrophy)
			{
                GameObject item = Instantiate(trophy, this.transform.position, Quaternion.identity, this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
				item.GetComponent<GetEnquip>().itemScript = trophyScript;
				this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped++;

				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
				{
					this.GetComponent<EnemyStats>().trophyText.text = this.GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
				}
				else
				{
					this.GetComponent<EnemyStats>().trophyText.text = this.GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
				}

				this.GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
			}
		}


		// Set last, so Update skips all states from now on and dead() runs once.
		oneDead = true;
	}
}
