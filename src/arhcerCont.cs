/*
 * Drives a ranged enemy that alternates between a cooldown phase and a timed shot. Once start()
 * sets cooldown, each frame it turns to face the hero and waits out cooldownDuration. When the
 * hero is within reach it begins a shot that picks one of two animation pairs and spawns a single
 * missile at a fixed moment, then returns to cooldown. attackTimer and cooldownTimer advance by
 * Time.deltaTime and are zeroed at the end of their phase. When EnemyStats.Health reaches zero,
 * dead() runs once to grant experience, update statistics and the bestiary, and roll for drops.
 */
using UnityEngine;
using UnityEngine.UI;

public class arhcerCont : MonoBehaviour {

	public bool agr;
	/// <summary>
	/// Horizontal and vertical offsets from this enemy to the hero, recomputed only while cooldown
	/// is true.
	/// </summary>
	float rangeToPelrinix, heightToPelrinix;

	GameObject Pelrinix;
	EnemyStats enemyStat;

    [Header("Атака")]
	float attackTimer;
	bool attackOne;
	/// <summary>
	/// True while a shot is in progress; attackTimer only advances in this state.
	/// </summary>
	public bool attack_1;
	public GameObject missile;
	public Transform missileSpawn;
	/// <summary>
	/// Limits each shot to one missile; cleared when the shot ends at 0.45 s.
	/// </summary>
	bool attack_1_one;
	/// <summary>
	/// Either 1 or 2, chosen when a shot starts; 1 drives Attack_1 with Idle, 2 drives Attack_2
	/// with Sneak.
	/// </summary>
	int attackType;

	/// <summary>
	/// Set by start() and at the end of every shot; while true the enemy tracks the hero and counts
	/// toward its next shot.
	/// </summary>
	public bool cooldown;
	public float cooldownDuration;
	float cooldownTimer;
    #region death
    [Header("Смерть")]
	public float expForKill;

	bool oneDead, oneAtt;
    public AudioClip deadSound;
    #endregion
    #region trophy
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;
    #endregion


    void Start () {
		// Update reads Pelrinix every frame, so the hero must already be assigned in EnemyStats
		// when this runs.
		enemyStat = GetComponent <EnemyStats> ();
		Pelrinix = enemyStat.hero;
	}
	
	
	void Update () {
		if (!oneDead) {
			// dead() sets oneDead, so the death branch runs only once, and the return skips all
			// attack logic on that frame.
			if (enemyStat.Health <= 0) {
				dead();
				return;
			}

			if (attack_1) {
				attackTimer += Time.deltaTime;
				// Shot timeline in seconds since attack_1 was set: attack flags on from 0.1 to
				// 0.25, missile at 0.16, flags reverted at 0.35, shot over at 0.45.
				if (attackTimer >= 0.1f && attackTimer < 0.25f) {
					if (attackType == 1) {
						GetComponent<Animator> ().SetBool ("Attack_1", true);
						GetComponent<Animator> ().SetBool ("Idle", false);
					}
					else if (attackType == 2) {
						GetComponent<Animator> ().SetBool ("Attack_2", true);
						GetComponent<Animator> ().SetBool ("Sneak", false);
					}
				}
				if (attackTimer >= 0.16f && !oneAtt) {
					oneAtt = true;
				}

				if (attackTimer >= 0.16f && !attack_1_one) {
					// The missile is parented under the parent of the destrEffect of the hero's
					// nextRoomObjects, and its Arrow is given the hero.
					GameObject missle = Instantiate (missile, missileSpawn.position,
                    missileSpawn.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
					missle.GetComponent <Arrow> ().Pelrinix = Pelrinix;

					attack_1_one = true;
				}
				if (attackTimer >= 0.35f) {
					if (attackType == 1) {
						GetComponent<Animator> ().SetBool ("Attack_1", false);
						GetComponent<Animator> ().SetBool ("Idle", true);
					}
					else if (attackType == 2) {
						GetComponent<Animator> ().SetBool ("Attack_2", false);
						GetComponent<Animator> ().SetBool ("Sneak", true);

					}
				}
				// Ends the shot and clears its per-shot flags, so the next shot can replay the
				// whole timeline.
				if (attackTimer >= 0.45f) {
					attack_1 = false;
					attackTimer = 0f;
					oneAtt = false;
					attack_1_one = false;
					cooldown = true;
				}
			}
			if (cooldown) {
				rangeToPelrinix = Pelrinix.transform.position.x - transform.position.x;
				heightToPelrinix = Pelrinix.transform.position.y - transform.position.y; 
				// At an offset of exactly zero neither branch runs and the current facing is kept.
				if (rangeToPelrinix > 0) {
					transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				if (rangeToPelrinix < 0) {
					transform.rotation = Quaternion.Euler (0, 180, 0);
				}

				// cooldownTimer was zeroed when the last shot began and does not advance during a
				// shot. With cooldownDuration 2 and the hero staying in reach, shots start about
				// 2.45 s apart.
				cooldownTimer += Time.deltaTime;

				// The hero must be within 35 units horizontally and between 15 below and 20 above,
				// bounds exclusive.
				if (rangeToPelrinix >= -35f && rangeToPelrinix <= 35f && cooldownTimer >= cooldownDuration 
                    && heightToPelrinix > -15 && heightToPelrinix < 20) {
					attack_1 = true;

					// With int arguments Random.Range excludes the upper bound, so random is 1 or
					// 2 with equal chance.
					int random = Random.Range (1, 3);
					if (random == 1) {
						attackType = 1;
						GetComponent <EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent <EnemyStats>().hero.GetComponent<PelrinixController>().arrowShotSound);
						GetComponent<Animator> ().SetBool ("Idle", true);
						GetComponent<Animator> ().SetBool ("Sneak", false);
					}
					else if (random == 2) {
						attackType = 2;
						GetComponent <EnemyStats>().hero.GetComponent<PelrinixController>().play(GetComponent <EnemyStats>().hero.GetComponent<PelrinixController>().arrowShotSound);
						GetComponent<Animator> ().SetBool ("Idle", false);
						GetComponent<Animator> ().SetBool ("Sneak", true);
					}

					cooldown = false;
					cooldownTimer = 0f;
				}
			}
		}
	}

	public void start () {
		cooldown = true;
		agr = true;
	}

    /// <summary>
    /// Plays the death animation and sound, then credits the hero with experience, kill statistics,
    /// bestiary entries and possible heart or trophy drops.
    /// </summary>
    private void dead()
    {

        GetComponent <Animator> ().SetBool ("Dead", true);
        GetComponent <Animator> ().SetBool ("Idle", false);
        GetComponent <Animator> ().SetBool ("Attack_1", false);
        GetComponent <Animator> ().SetBool ("Attack_2", false);

        attack_1 = false;

        GetComponent <EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        Pelrinix.GetComponent<PelrinixStats>().Exp += expForKill;
        Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;

        // EnemiesFound grows only while the bestiary button is still closed; the button is opened
        // further down, so later kills skip this.
        if (!GetComponent <EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;

        GetComponent <EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent <EnemyStats>().hero.GetComponent<EnemyKills>().demonArcher;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;

        // Russian, Ukrainian and Belarusian system languages get stateText; every other language
        // gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian ||
            Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        else
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // The int overload returns 0 to 99, so heartDrop <= 15 is a 16 in 100 chance. The health
        // bands do not overlap, so at most one heart drops. For example, a hero at 40 of 100
        // health is at 40 percent and gets a heart on rolls 0 to 35.
        float heartDrop = Random.Range(0, 100);
        float heroHelthPercent = GetComponent <EnemyStats> ().hero.GetComponent<PelrinixStats> ().health * 100f / GetComponent <EnemyStats> ().hero.GetComponent<PelrinixStats> ().maxHealth;
        if (heroHelthPercent <= 75 && heroHelthPercent > 50 && heartDrop <= 15)
            Instantiate (GetComponent <EnemyStats> ().hero.GetComponent<PelrinixController> ().heart, transform.position, Quaternion.identity, GetComponent <EnemyStats> ().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        if (heroHelthPercent <= 50 && heroHelthPercent > 25 && heartDrop <= 35)
            Instantiate (GetComponent <EnemyStats> ().hero.GetComponent<PelrinixController> ().heart, transform.position, Quaternion.identity, GetComponent <EnemyStats> ().hero.GetComponent<PelrinixStats> ().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        if (heroHelthPercent <= 25 && heartDrop <= 60)
            Instantiate (GetComponent <EnemyStats> ().hero.GetComponent<PelrinixController> ().heart, transform.position, Quaternion.identity, GetComponent <EnemyStats> ().hero.GetComponent<PelrinixStats> ().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

        // The kill count is read after plusKills has been called for this kill.
        if (GetComponent <EnemyStats> ().hero.GetComponent<EnemyKills>().demonArcher >= needKillsToTrophy)
        {
            // A roll of 0 to 99 below percentToDropTrophy; with 10, rolls 0 to 9 drop, a 10 in 100
            // chance.
            float trophyDrop = Random.Range(0, 100);
            if(trophyDrop < percentToDropTrophy)
            {
                GameObject newItem = Instantiate(trophy, transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                newItem.GetComponent<GetEnquip>().itemScript = trophyScript;

                Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;

                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
		
                else
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
                GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
            }
        }
        // Set last so Update stops running this enemy's logic from the next frame on.
        oneDead = true;
	}
}
