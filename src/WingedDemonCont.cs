/*
 * Controls a flying enemy that, while agr is set, faces the hero, hovers to keep a set offset from
 * them and dives at them in a down-and-up arc, then hands out rewards on death. Update checks
 * EnemyStats health, measures the offsets and runs the dive state in push, pushUp and pushCD.
 * FixedUpdate only moves the transform using those values. The offsets are refreshed only outside
 * a dive, so FixedUpdate uses the last ones stored. Once dead() runs, oneDead stops both loops.
 */
using UnityEngine;
using UnityEngine.UI;

public class WingedDemonCont : MonoBehaviour {

    public bool agr, rotateLeft;
	/// <summary>
	/// rangeToPelrinix is hero x minus own x, so it is positive when the hero is to the right.
	/// heightToPelrinix is own y minus hero y, so it is positive when the enemy is above. Update
	/// writes both.
	/// </summary>
	public float agrSpeed, rangeToPelrinix, heightToPelrinix;
	[Header("Атака")]
	public bool push;
	private bool pushUp;
	public float pushSpeed, flySpeed;
	private float pushSpeedMinusTimer;
    public float pushCooldown;
    private float pushCooldownTimer;
    bool pushCD;
	[Header("Смерть")]
	public float expForKill;
	private bool oneDead;
	public AudioClip flySound, deadSound;
	[Header("Приз")]
	public int needKillsToTrophy;
	public float percentToDropTrophy;
	public GameObject trophy, trophyScript;
  

	void Update() {
		if (oneDead == false) {

			if (GetComponent<EnemyStats>().Health <= 0) {
				dead();
				return;
			}
	
			if (agr && push == false) {
				rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
				heightToPelrinix = transform.position.y - GetComponent<EnemyStats>().hero.transform.position.y;

				// At a range of exactly 0 neither branch runs and the old facing stays. The 180° Y
				// rotation flips transform.right, which FixedUpdate treats as forward.
				if (rangeToPelrinix > 0) {
						
					transform.rotation = Quaternion.Euler(0f,0f,0f);
					rotateLeft = false;
				}

				if (rangeToPelrinix < 0) {

					transform.rotation = Quaternion.Euler(0f,180f,0f);
					rotateLeft = true;
				}

				//прыжок на игрока
				//прыжок вправо
				if (rotateLeft == false && rangeToPelrinix > 19 && rangeToPelrinix < 20 && heightToPelrinix > 12 && heightToPelrinix < 13 && push == false && pushCD == false) {

					// Reached only when the hero is 19–20 units ahead and 12–13 units below, which
					// is the band FixedUpdate steers toward, and no dive or cooldown is running.
					// Setting push freezes the facing and the offsets until the dive ends.
					push = true;

					flySpeed = -22;
					
					GetComponent<Animator>().SetBool("Idle", false);
					GetComponent<Animator>().SetBool("Attack", true);

					GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(flySound);
				}
				//прыжок влево
				if (rotateLeft == true && rangeToPelrinix < -19 && rangeToPelrinix > -20 && heightToPelrinix > 12 && heightToPelrinix < 13 && push == false && pushCD == false) {

					push = true;

					flySpeed = -22;
					
					GetComponent<Animator>().SetBool("Idle", false);
					GetComponent<Animator>().SetBool("Attack", true);

					GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(flySound);
				}
			}
            
            //прыжок на игрока
            if (push == true) {
				// Descent: every 0.25 s the vertical speed rises by 7, giving −22, −15, −8, −1, 6.
				// At 6 it is reset to 0 and the climb starts, about 1 s after the dive began.
				if (pushUp == false) {

					pushSpeedMinusTimer += Time.deltaTime;

					if (pushSpeedMinusTimer >= 0.25f) {

						flySpeed += 7;

						pushSpeedMinusTimer = 0;
					}

					if (flySpeed >= 0) {
						pushUp = true;

						pushSpeedMinusTimer = 0;
						
						flySpeed = 0;

					}
				}

				// The climb is entered in the same frame the descent ends. Every 0.15 s the speed
				// goes 0, 7, 14, 21, 28, and passing 22 ends the dive after about 0.6 s, restoring
				// −22 and starting the cooldown.
				if (pushUp == true) {

					pushSpeedMinusTimer += Time.deltaTime;

					if (pushSpeedMinusTimer >= 0.15f) {

						flySpeed += 7;

						pushSpeedMinusTimer = 0;
					}

					if (flySpeed > 22) {

						pushUp = false;

						pushSpeedMinusTimer = 0;
					
						flySpeed = -22;
					   
                        GetComponent<Animator>().SetBool("Idle",true);
                        GetComponent<Animator>().SetBool("Attack",false);

						pushCD = true;
						push = false;
					}
				}
			}
			if (pushCD == true) {

                pushCooldownTimer += Time.deltaTime;

                if (pushCooldownTimer >= pushCooldown) {

                    pushCooldownTimer = 0;

                    pushCD = false;

                }
            }
		}
	}
    
	void FixedUpdate() {
		if (oneDead == false) {

			if (agr && push == false) {
				//поиск по вертикали
				if (heightToPelrinix < 12) {
					// Climbs when less than 12 units above the hero and sinks when more than 13,
					// at 12 units per second or 7 when poisoned. The 12–13 gap is left as the dive
					// window's height.
					if (GetComponent<EnemyStats>().poisoned == false) {
						transform.position += transform.up * 12f * Time.fixedDeltaTime;
					}
					if (GetComponent<EnemyStats>().poisoned == true) {
						transform.position += transform.up * 7f * Time.fixedDeltaTime; 
					}
					
				}

				if (heightToPelrinix > 13) {
					if (GetComponent<EnemyStats>().poisoned == false) {
						transform.position -= transform.up * 12f * Time.fixedDeltaTime;
					}
					if (GetComponent<EnemyStats>().poisoned == true) {
						transform.position -= transform.up * 7f * Time.fixedDeltaTime; 
					}
				}

				//поиск по горизонтали
				if (rotateLeft == true && rangeToPelrinix < -20) {
					
					if (GetComponent<EnemyStats>().poisoned == false) {
						// Facing left with the hero beyond 20 units, transform.right points left,
						// so adding it approaches. Speed is (agrSpeed − range)/1.4 capped at 20:
						// agrSpeed 5 and range −30 give 25, capped to 20. Poisoned speed is 60% of
						// that value.
						float toTime = (agrSpeed + (-rangeToPelrinix))/1.4f;
						if (toTime >20) {
							toTime = 20;
						}
						transform.position += transform.right * toTime * Time.fixedDeltaTime;
					}

					if (GetComponent<EnemyStats>().poisoned == true) {
						float toTime = ((agrSpeed + (-rangeToPelrinix))/1.4f)/100*60;
						if (toTime >20) {
							toTime = 20;
						}
						transform.position += transform.right * toTime * Time.fixedDeltaTime;
					}
				}
				// Closer than 19 units while facing left, the same speed is subtracted to back
				// away: agrSpeed 5 and range −10 give 15/1.4 ≈ 10.7. Together with the block
				// above, this holds the hero 19–20 units off.
				if (rotateLeft == true && rangeToPelrinix > -19) {
					
					if (GetComponent<EnemyStats>().poisoned == false) { 
						float toTime = (agrSpeed + (-rangeToPelrinix))/1.4f;
						if (toTime >20) {
							toTime = 20;
						}
						transform.position -= transform.right * toTime * Time.fixedDeltaTime;
					}

					if (GetComponent<EnemyStats>().poisoned == true) {
						float toTime = ((agrSpeed + (-rangeToPelrinix))/1.4f)/100*60;
						if (toTime >20) {
							toTime = 20;
						}
						transform.position -= transform.right * toTime * Time.fixedDeltaTime;
					}
				}
				// Facing right, the speed is negated and clamped at −20, so subtracting it moves
				// forward: agrSpeed 5 and range 30 give −25, clamped to −20. The next block adds
				// it to back off when closer than 19.
				if (rotateLeft == false && rangeToPelrinix > 20) {
					
					if (GetComponent<EnemyStats>().poisoned == false) {
						float toTime = (-agrSpeed + (-rangeToPelrinix))/1.4f;
						if (toTime < -20) {
							toTime = -20;
						}
						transform.position -= transform.right * toTime * Time.fixedDeltaTime;
					}

					if (GetComponent<EnemyStats>().poisoned == true) {
						float toTime = ((-agrSpeed + (-rangeToPelrinix))/1.4f)/100*60;
						if (toTime < -20) {
							toTime = -20;
						}
						transform.position -= transform.right * toTime * Time.fixedDeltaTime;
					}
				}

				if (rotateLeft == false && rangeToPelrinix < 19) {
					
					if (GetComponent<EnemyStats>().poisoned == false) {
						float toTime = (-agrSpeed + (-rangeToPelrinix))/1.4f;
						if (toTime < -20) {
							toTime = -20;
						}
						transform.position += transform.right * toTime * Time.fixedDeltaTime;
					}

					if (GetComponent<EnemyStats>().poisoned == true) {
						float toTime = ((-agrSpeed + (-rangeToPelrinix))/1.4f)/100*60;
						if (toTime < -20) {
							toTime = -20;
						}
						transform.position += transform.right * toTime * Time.fixedDeltaTime;
					}
				}
			}

            //прыжок на игрока
            if (push == true) {

                // During a dive, horizontal speed is a constant pushSpeed along the facing set
                // before it, and flySpeed from Update gives the vertical arc.
                transform.position += transform.right * pushSpeed * Time.fixedDeltaTime;
                transform.position += transform.up * flySpeed * Time.fixedDeltaTime;
            }
            
		}
	}

	/// <summary>
	/// Called from Update in the first frame that health is 0 or less. oneDead, set last, keeps it
	/// from running again.
	/// </summary>
	void dead() {
		GetComponent<Animator>().SetBool("Idle",false);
		GetComponent<Animator>().SetBool("Attack", false);
		
		GetComponent<Animator>().SetBool("Dead",true);

		//Звук
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;

		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled += 1;
        
        // EnemiesFound grows only on the first kill of this type, because the entry is checked
        // here before the lines below mark it open.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false) {
            GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
        }

		// killsText is filled after plusKills, so it shows the wingedDemon count as EnemyKills
		// holds it after this call.
		GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);

	   	GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().wingedDemon;
        
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

		GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
		// Russian, Ukrainian and Belarusian get stateText, and all others get EngStateText. The
		// trophy text below switches on Russian only.
		if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {

			GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
		} else {
			GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
		}
		GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

		// Random.Range with int bounds yields a whole number from 0 to 99. playerHeals is hero
		// health as a percent of its maximum.
		float randomDrop = Random.Range(0, 100), playerHeals = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
		
		// Hearts drop more often at lower health. Over 75% they never drop; at 50–75% they need a
		// roll of 15 or less (16 in 100); at 25–50%, 35 or less (36 in 100); at 25% or less, 60 or
		// less (61 in 100). Health 30 of 100 gives 30, so the chance is 36 in 100.
		if (playerHeals <= 75 && playerHeals > 50 && randomDrop <= 15) {
			Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
		}
		if (playerHeals <= 50 && playerHeals > 25 && randomDrop <= 35) {
			Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
		}
		if (playerHeals <= 25 && randomDrop <= 60) {
			Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
		}

		// Once the hero's wingedDemon count reaches needKillsToTrophy, a roll below
		// percentToDropTrophy drops the trophy. A value of 10 succeeds on 10 of the 100 rolls.
		if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().wingedDemon >= needKillsToTrophy) {
			float randomTrophy = Random.Range(0, 100);

			if (randomTrophy < percentToDropTrophy) {
				GameObject trophyLoc = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
				trophyLoc.GetComponent<GetEnquip>().itemScript = trophyScript;
				GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped += 1;
				
				if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
					GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
				}
				
				else {
					GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
				}

				GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
			}
		}
		oneDead = true;
	}
}
