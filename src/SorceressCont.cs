/*
 * Drives a ranged enemy through a loop of states held in public bools. Cooldown waits and picks an
 * attack, attack_1 or attack_2 fires a projectile, teleport moves the enemy near the hero, and
 * then cooldown runs again. Update checks the states in a fixed order each frame. attack_1,
 * attack_2 and teleport share one attackTimer, and each resets it to zero when it hands over.
 * Nothing happens until agr is set and some state flag is true. When EnemyStats reports Health at
 * or below zero, dead() grants the rewards once and oneDead stops all further updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class SorceressCont : MonoBehaviour
{
	/// <summary>
	/// Gate for the whole state loop; while it is false, Update only watches for death.
	/// </summary>
	public bool agr;
	/// <summary>
	/// Signed horizontal offset, hero x minus own x. It is refreshed only inside the cooldown
	/// block, and a positive value means the hero is to the right.
	/// </summary>
	private float rangeToPelrinix;
	/// <summary>
	/// Signed vertical offset, hero y minus own y, refreshed only during cooldown.
	/// </summary>
	public float heightToPelrinix;
	/// <summary>
	/// Half-width of a square around the enemy, applied to both axes. Inside it the cooldown clock
	/// advances and attack_1 can be chosen.
	/// </summary>
	public float attackRange;
	/// <summary>
	/// Shared clock for the attack_1, attack_2 and teleport phases; each phase zeroes it when it
	/// ends.
	/// </summary>
	public float attackTimer;

	public bool attack_1;
	public GameObject darkBall;
	public Transform darkBallSpawn;
	/// <summary>
	/// Aimed at the hero with LookAt just before each dark ball takes darkBallSpawn's position and
	/// rotation.
	/// </summary>
	public Transform darkBallSpawnParent;

	public bool attack_2;
	public GameObject nova;
	/// <summary>
	/// Makes attack_2 spawn exactly one nova; it is cleared when the cooldown picks attack_2 again.
	/// </summary>
	private bool novaIsSpaw;

	public bool teleport;
	/// <summary>
	/// Limits relocation to one per teleport; it is cleared when the teleport finishes.
	/// </summary>
	private bool tpOne;
	public bool cooldown;
	/// <summary>
	/// Advances only while the hero is inside attackRange and is not reset when the hero leaves, so
	/// time already waited carries over.
	/// </summary>
	private float cooldownTimer;

	[Header("Смерть")]
	public float expForKill;
	/// <summary>
	/// Set at the end of dead() so that rewards and statistics are granted only once.
	/// </summary>
	private bool oneDead;
	public AudioClip novaSound;
	public AudioClip deadSound;

	[Header("Приз")]
	public int needKillsToTrophy;
	/// <summary>
	/// Compared against an integer roll from 0 to 99, so a value of 25 means 25 of the 100 outcomes
	/// drop a trophy.
	/// </summary>
	public float percentToDropTrophy;
	public GameObject trophy;
	public GameObject trophyScript;

	private void Update()
	{
		if (!oneDead)
		{
			// Death is checked before any state, so a killed enemy stops mid-attack; the return
			// skips the rest of this frame.
			if (this.GetComponent<EnemyStats>().Health <= 0)
			{
				dead();
				return;
			}


			if (agr)
			{
				if (attack_1)
				{
					attackTimer += Time.deltaTime;

					this.GetComponent<Animator>().SetBool("Idle", false);
					this.GetComponent<Animator>().SetBool("Attack_1", true);

					// At 0.75 s into attack_1 the dark ball is released, the animator returns to
					// Idle and teleport takes over.
					if (attackTimer >= 0.75f)
					{
						darkBallSpawnParent.LookAt(this.GetComponent<EnemyStats>().hero.transform);


                        // The projectile is parented under the parent of destrEffect, reached
                        // through the hero's nextRoomObjects, so it lives in that object's
                        // hierarchy rather than under this enemy.
                        GameObject darkBall = Instantiate(this.darkBall, this.darkBallSpawn.position, this.darkBallSpawn.rotation, this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
						darkBall.GetComponent<Arrow>().Pelrinix = this.GetComponent<EnemyStats>().hero;

						this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().magicBallSound);

						attackTimer = 0;
						attack_1 = false;
						// attack_1 ends by starting teleport. The teleport block runs later in
						// this same frame, so it adds this frame's deltaTime to the attackTimer
						// that was just zeroed.
						teleport = true;

						this.GetComponent<Animator>().SetBool("Attack_1", false);
						this.GetComponent<Animator>().SetBool("Idle", true);
					}
				}
				if (attack_2)
				{
					attackTimer += Time.deltaTime;

					this.GetComponent<Animator>().SetBool("Idle", false);
					this.GetComponent<Animator>().SetBool("Attack_2", true);

					// The nova spawns at 0.55 s at the enemy's own position with no rotation; the
					// animation then continues until 0.82 s.
					if (attackTimer >= 0.55f && !novaIsSpaw)
					{
                        GameObject nova = Instantiate(this.nova, this.transform.position, Quaternion.identity, this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
						nova.GetComponent<Arrow>().Pelrinix = this.GetComponent<EnemyStats>().hero;

						this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(novaSound);
						novaIsSpaw = true;
					}

					if (attackTimer >= 0.82f)
					{
						attackTimer = 0;
						attack_2 = false;
						teleport = true;

						this.GetComponent<Animator>().SetBool("Attack_2", false);
						this.GetComponent<Animator>().SetBool("Idle", true);
					}
				}

				//телепортация
				if (teleport)
				{
					// Teleport timeline on attackTimer: tp_1 animation from 0.2 to 0.3 s,
					// relocation at 0.6 s, tp_2 from 1.0 to 1.2 s, and finish at 1.3 s.
					attackTimer += Time.deltaTime;

					//анимация телепортации 1
					if (attackTimer >= 0.2f && attackTimer < 0.3f)
					{
						this.GetComponent<Animator>().SetBool("Idle", false);
						this.GetComponent<Animator>().SetBool("tp_1", true);
					}

					//телепортация Х
					if (attackTimer >= 0.6f && !tpOne)
					{
						// The integer Random.Range excludes its max, so this yields 1 or 2 and one
						// side is always chosen.
						int TPXYRandom = Random.Range(1, 3);

						if (TPXYRandom == 1)
						{
							// Lands 6 to 15 units left of the hero while keeping the current y.
							// For example, a hero at x = 20 gives an x between 5 and 14.
							float rdmX = Random.Range(this.GetComponent<EnemyStats>().hero.transform.position.x - 6, this.GetComponent<EnemyStats>().hero.transform.position.x - 15);
							this.transform.position = new Vector2(rdmX, this.transform.position.y);
						}
						if (TPXYRandom == 2)
						{
							// Mirror of the left case: 6 to 15 units to the right of the hero.
							float rdmX = Random.Range(this.GetComponent<EnemyStats>().hero.transform.position.x + 6, this.GetComponent<EnemyStats>().hero.transform.position.x + 15);
							this.transform.position = new Vector2(rdmX, this.transform.position.y);
						}

						//телепортация Y
						int TPYRandom = Random.Range(1, 3);
						// The y roll works the same way, so both axes always move. The new y lies
						// 6 to 8.5 units below or above the hero.
						if (TPYRandom == 1)
						{
							float rdmY = Random.Range(this.GetComponent<EnemyStats>().hero.transform.position.y - 6, this.GetComponent<EnemyStats>().hero.transform.position.y - 8.5f);
							this.transform.position = new Vector2(this.transform.position.x, rdmY);
						}
						if (TPYRandom == 2)
						{
							float rdmY = Random.Range(this.GetComponent<EnemyStats>().hero.transform.position.y + 6, this.GetComponent<EnemyStats>().hero.transform.position.y + 8.5f);
							this.transform.position = new Vector2(this.transform.position.x, rdmY);
						}

						tpOne = true;
					}

					//анимация телепортации 2
					if (attackTimer >= 1 && attackTimer < 1.2f)
					{
						this.GetComponent<Animator>().SetBool("tp_1", false);
						this.GetComponent<Animator>().SetBool("tp_2", true);
					}

					// The teleport ends by zeroing the shared timer and clearing tpOne so the next
					// teleport can relocate again, then hands control to cooldown.
					if (attackTimer >= 1.3f)
					{
						this.GetComponent<Animator>().SetBool("Idle", true);
						this.GetComponent<Animator>().SetBool("tp_2", false);

						teleport = false;
						attackTimer = 0;
						tpOne = false;
						cooldown = true;
					}
				}

				if (cooldown)
				{
					this.GetComponent<Animator>().SetBool("Idle", true);

					// Offsets are recomputed every cooldown frame and drive both the attack choice
					// and the facing below.
					rangeToPelrinix = this.GetComponent<EnemyStats>().hero.transform.position.x - this.transform.position.x;
					heightToPelrinix = this.GetComponent<EnemyStats>().hero.transform.position.y - this.transform.position.y;

					// Uses strict bounds on both axes; outside this square the cooldown clock
					// pauses.
					if (rangeToPelrinix < attackRange && rangeToPelrinix > -attackRange && heightToPelrinix < attackRange && heightToPelrinix > -attackRange)
					{

						cooldownTimer += Time.deltaTime;

						// After 1.2 s the close test runs first. Being within 10 units on both
						// axes selects attack_2 and clears cooldown, which makes the attack_1 test
						// fail through its cooldown term. For example, with attackRange 20, a hero
						// 5 units away gets the nova and one 12 units away gets the dark ball.
						// With attackRange 10 or less, only attack_2 can be chosen.
						if (cooldownTimer >= 1.2f)
						{
							//атака 2
							if (rangeToPelrinix < 10 && rangeToPelrinix > -10 && heightToPelrinix < 10 && heightToPelrinix > -10)
							{
								attack_2 = true;
								cooldownTimer = 0;
								attackTimer = 0;
								// Reset so the new attack_2 can spawn its nova.
								novaIsSpaw = false;
								cooldown = false;
							}

							//атака 1
							if (rangeToPelrinix < attackRange && rangeToPelrinix > -attackRange && heightToPelrinix < attackRange && heightToPelrinix > -attackRange && cooldown)
							{
								attack_1 = true;
								cooldownTimer = 0;
								attackTimer = 0;
								cooldown = false;
							}
						}
					}

					// Faces right (y rotation 0) when the hero is to the right and flips 180
					// degrees when the hero is to the left. Equal x leaves the rotation unchanged,
					// and facing updates only during cooldown.
					if (rangeToPelrinix > 0)
					{
						this.transform.rotation = Quaternion.Euler(0, 0, 0);
					}

					if (rangeToPelrinix < 0)
					{
						this.transform.rotation = Quaternion.Euler(0, 180, 0);

					}
				}

			}
		}
	}


	//Funcs
	private void dead()
	{
		// Clears every other animator bool so Dead is the only state requested.
		this.GetComponent<Animator>().SetBool("Dead", true);
		this.GetComponent<Animator>().SetBool("Idle", false);
		this.GetComponent<Animator>().SetBool("Attack_1", false);
		this.GetComponent<Animator>().SetBool("Attack_2", false);
		this.GetComponent<Animator>().SetBool("tp_1", false);
		this.GetComponent<Animator>().SetBool("tp_2", false);

		this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

		this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;

		// EnemiesFound counts only when the bestiary entry was not yet open. This check must come
		// before IsOpen is set true below, or the first kill would never count as a find.
		this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
		if (!this.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
		{
			this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
		}
		// The kill is registered by enemyID before killsText reads the hero's sorceress counter.
		this.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(this.GetComponent<EnemyStats>().enemyID);

		this.GetComponent<EnemyStats>().killsText.text = "" + this.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().sorceress;
		this.GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

		this.GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;

		// Russian, Ukrainian and Belarusian system languages get stateText; every other language
		// gets EngStateText.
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
		// xpos is the hero's health as a percentage of maxHealth, and Score_Heart is an integer
		// roll from 0 to 99 stored as a float. The bands do not overlap, so at most one heart
		// spawns: none above 75, 16 of 100 rolls over 50 up to 75, 36 over 25 up to 50, and 61 at
		// 25 or less. For example, 30 of 100 health gives 30, so a roll of 35 or less drops a
		// heart.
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
		if (this.GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().sorceress >= needKillsToTrophy)
		{
			// Reads the sorceress counter after plusKills ran above. The 0 to 99 roll must be
			// below percentToDropTrophy, so 0 never drops a trophy and 100 or more always does.
			float Score_Drop = Random.Range(0, 100);
			if (Score_Drop < percentToDropTrophy)
			{
                GameObject item = Instantiate(trophy, this.transform.position, Quaternion.identity, this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
				item.GetComponent<GetEnquip>().itemScript = trophyScript;
				this.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;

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
		

		// Set last; from now on the outer check in Update skips everything, so dead() runs only
		// once.
		oneDead = true;
	}

}
