/*
 * Scripts a staged fight and exit, with one component serving either as the satyr enemy or as the
 * ally Tofur. The two copies read and write each other's fields. The satyr runs at Tofur until
 * within 5 units and swings, and Tofur swings back and knocks it away. At 0 health the satyr
 * awards experience, clears Tofur's satyr reference, opens the dialogue and destroys itself.
 * EndDialogue, called on Tofur, walks Tofur and the player right, then fades, saves, writes
 * next-location keys to PlayerPrefs and moves to the next location.
 */
using UnityEngine;

public class TofurSatyr : MonoBehaviour {

	/// <summary>
	/// Role switches: Update runs the satyr or Tofur branch by these flags, while the endDialog
	/// block runs for either role.
	/// </summary>
	public bool SATYR;
	public bool TOFUR;
	public GameObject PLOT_OBJ;
	public GameObject tofur;					//перса для отслеживания
	public float RangeToTofur;					//расстояние до перса
	private bool agr;							//агр?
	public bool attack;
	private float attackAnim;
	private bool attackFor;
	private float attackTimer;

	public bool Dead;							//когда  враг умер
	public float expForKill;					//количество опыта за убийство
	private bool oneDead;
	private float timer;
	public GameObject satyr;
	public float RangeToSatyr;
	private bool cdattack;
	public AudioClip swordSwipe;
	private bool sw;
	public AudioClip swordSound;
	public AudioClip satyrDmgTaken;
	public AudioClip satyrDead;
	public GameObject Pelrinix;
	public GameObject Control;
	public GameObject dialog;

	public GameObject fisrtDialog;

	public bool endDialog;
	public GameObject nextLoc;
	private bool one;
	public GameObject thisDialog;
	private float endTimer;
	public GameObject blackBack;

	void Update () {
		if (SATYR && !Dead) {
			// Positive while Tofur is to the right of the satyr.
			RangeToTofur = tofur.transform.position.x - transform.position.x;

			if (GetComponent<EnemyStats> ().Health <= 0f) {
				Dead = true;						//враг умер
			}

			// Any distance below 5, including Tofur being behind the satyr, stops the chase and
			// starts an attack; exactly 5 changes nothing.
			if (RangeToTofur < 5f) {
				agr = false;
				attack = true;
				GetComponent<Animator> ().SetBool ("Run", true);
				GetComponent<Animator> ().SetBool ("Attack", true);
			}

			if (RangeToTofur > 5f) {
				agr = true;
				attack = false;
				attackTimer = 0f;
				GetComponent<Animator> ().SetBool ("Attack", false);
				GetComponent<Animator> ().SetBool ("Run", true);
			}

			// Ends the swing after 0.75 s; while Tofur is still within 5 units, the next frame
			// sets attack again with a fresh timer, so swings repeat.
			if (attack) {
				attackTimer += Time.deltaTime;
				if (attackTimer >= 0.75f) {
					GetComponent<Animator> ().SetBool ("Attack", false);
					GetComponent<Animator> ().SetBool ("Idle", true);
					attack = false;
					attackTimer = 0f;
				}
			}
		}

		if (SATYR && Dead) {
			GetComponent<Animator> ().SetBool ("Dead", true);
			GetComponent<Animator> ().SetBool ("Idle", false);
			GetComponent<Animator> ().SetBool ("Run", false);
			attackAnim = 0f;
			GetComponent<Animator> ().SetFloat ("Attack", 0f);
			attack = false;
			// Nulling Tofur's reference switches the Tofur copy into its idle branch.
			tofur.GetComponent<TofurSatyr> ().satyr = null;
			// персу пишется опыт
			if (!oneDead) {
				GetComponent<EnemyStats> ().hero.GetComponent<PelrinixStats> ().Exp += expForKill;			
				Pelrinix.GetComponent<PelrinixController> ().play (satyrDead);
				Control.SetActive (false);
				oneDead = true;
			}
			timer += Time.deltaTime;
			// Runs on every frame from 0.3 s until the object is destroyed, repeatedly locking
			// controls and re-facing the two characters.
			if (timer >= 0.3f && !tofur.GetComponent<TofurSatyr> ().endDialog) {
				Control.SetActive (false);
				Pelrinix.GetComponent<PelrinixController> ().ControlOn = false;
				Pelrinix.GetComponent<PelrinixController> ().stopAction ();
				Pelrinix.transform.rotation = Quaternion.Euler (0, 0, 0);
				dialog.SetActive (true);
				// Negative dir means the player is left of Tofur, so the player faces rotation 0
				// and Tofur turns 180 degrees to face back.
				float dir = Pelrinix.transform.position.x - tofur.transform.position.x;
				if (dir < 0f) {
					Pelrinix.transform.rotation = Quaternion.Euler (0, 0, 0);
					tofur.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				if (dir > 0f) {
					Pelrinix.transform.rotation = Quaternion.Euler (0, 180, 0);
					tofur.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
			}
			// At 1.3 s, a second after the dialogue opened, the first line is shown and the satyr
			// removed.
			if (timer >= 1.3f && !tofur.GetComponent<TofurSatyr> ().endDialog) {
				fisrtDialog.SetActive (true);
				Dead = false;
				Destroy (gameObject);
			}
		}

		if (TOFUR) {
			if (satyr != null) {
				RangeToSatyr = satyr.transform.position.x - transform.position.x;
				// A satyr within 5 units on Tofur's left, or anywhere to the right, starts a
				// swing; cdattack blocks a new one until the satyr is more than 5 units left.
				if (RangeToSatyr > -5f) {
					attack = true;
				}
				if (RangeToSatyr < -5f) {
					cdattack = false;
				}
				if (attack && !cdattack) {
					GetComponent<Animator> ().SetFloat ("Attack", attackAnim);
					if (!attackFor) {
						// attackAnim changes by 4 per second, so the wind-up to 1 takes 0.25 s and
						// the return to 0 another 0.25 s.
						attackAnim += Time.deltaTime * 4f;
						if (attackAnim <= 0.6 && !sw) {
							Pelrinix.GetComponent<PelrinixController> ().play (swordSwipe);		
							sw = true;
						}
						// The hit lands at the top of the swing: hit sounds play and the satyr is
						// thrown left at 35 units per second, which can carry it past -5 and
						// re-arm the next swing.
						if (attackAnim >= 1f) {
							attackFor = true;
							Pelrinix.GetComponent<PelrinixController> ().play (swordSound);		
							Pelrinix.GetComponent<PelrinixController> ().play (satyrDmgTaken);		
							GetComponent<Animator> ().SetFloat ("AttackType", -1f);
							satyr.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-35f, 0f);
							sw = false;
						}
					}
					if (attackFor) {
						attackAnim -= Time.deltaTime * 4f;
						if (attackAnim <= 0f) {
							cdattack = true;
							attackAnim = 0f;
							GetComponent<Animator> ().SetFloat ("Attack", 0f);
							GetComponent<Animator> ().SetFloat ("AttackType", 0f);
							attackFor = false;
							attack = false;
						}
					}

				}
			}
			// With the satyr gone, a swing already in progress is wound back down to 0 instead of
			// being cut off.
			if (satyr == null) {
				GetComponent<Animator> ().SetBool ("Idle", true);
				if (attack) {
					GetComponent<Animator> ().SetFloat ("Attack", attackAnim);
					attackAnim -= Time.deltaTime * 4f;
					if (attackAnim <= 0f) {
						cdattack = true;
						attackAnim = 0f;
						GetComponent<Animator> ().SetFloat ("Attack", 0f);
						GetComponent<Animator> ().SetFloat ("AttackType", 0f);
						attackFor = false;
						attack = false;
					}

				}
			}
		}

		if(endDialog) {
			Control.SetActive (false);
			Pelrinix.transform.rotation = Quaternion.Euler (0, 0, 0);
			transform.rotation = Quaternion.Euler (0, 0, 0);
			endTimer += Time.deltaTime;
			// one makes the fade, save and PlayerPrefs writes happen once, 0.5 s into the
			// walk-off.
			if (endTimer > 0.5f && !one) {
				blackBack.GetComponent<Animator> ().SetBool ("UnHide", false);
				blackBack.GetComponent<Animator> ().SetBool ("Hide", true);
				nextLoc.GetComponent<SavePoint> ().save ();
				PlayerPrefs.SetInt ("OpenLoc" + nextLoc.GetComponent<LocatinTrans> ().pathToNextLocName, 1);
				PlayerPrefs.SetInt ("LoadPosition", nextLoc.GetComponent<LocatinTrans> ().pointNumber);
				PlayerPrefs.SetInt ("LoadScene", nextLoc.GetComponent<LocatinTrans> ().sceneNumber);
				one = true;
			}
			// Leaves 1.8 s between the start of the fade and the location change.
			if (endTimer > 2.3f) {
				nextLoc.GetComponent<LocatinTrans> ().locTrans ();
			}
		}
	}

	void FixedUpdate () {
		if (agr && SATYR) {							//если агр
			// Chases at 13 units per second along the satyr's facing.
			transform.position += transform.right * 13f * Time.fixedDeltaTime;
		}
		if(endDialog) {
			// With both rotations forced to 0 in Update, transform.right points along +x, so both
			// walk right at 9 units per second.
			Pelrinix.transform.position += Pelrinix.transform.right * 9f * Time.fixedDeltaTime;
			transform.position += transform.right * 9f * Time.fixedDeltaTime;
		}
	}

	/// <summary>
	/// Stores the dialogue object that EndDialogue will close.
	/// </summary>
	public void di (GameObject thisDialogue) {
		thisDialog = thisDialogue;
	}

	public void EndDialogue () {
		if (thisDialog != null) {
			thisDialog.SetActive (false);
		}
		endDialog = true;
		PLOT_OBJ.GetComponent<plotsObjects> ().isTrue = true;
		dialog.GetComponent<Animator> ().SetBool ("Hide", true);
		GetComponent<Animator> ().SetBool ("Walk", true);
		// Disabling the controller keeps player input out of the scripted walk.
		Pelrinix.GetComponent<PelrinixController> ().enabled = false;
		Pelrinix.GetComponent<Animator> ().SetBool ("Walk", true);
	}

}
