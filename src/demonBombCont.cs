/*
 * Drives an enemy that fires a volley of three projectiles. Once agr is set from outside, it faces
 * the hero each frame. It starts an attack when the hero is within attackRange horizontally and
 * Height vertically and no cooldown is running. The attack advances attackAnim from 0 to 1 at
 * attackSpeed per second and feeds it to the Animator's Attack float. It releases the volley once
 * at spawnTimeInAnimation and then waits cooldownAttack seconds. When EnemyStats.Health reaches
 * zero, Dead() runs once to grant rewards, update the bestiary and roll for drops.
 */
using UnityEngine;
using UnityEngine.UI;

public class demonBombCont : MonoBehaviour {

	/// <summary>
	/// Set by a trigger such as bombAgr; until it is true no attack can start.
	/// </summary>
	public bool agr;
	/// <summary>
	/// True when the enemy is turned 180 degrees toward a hero on its left; it chooses the sign of
	/// the volley's horizontal velocities.
	/// </summary>
	public bool rotateLeft;
	float rangeToPelrinix;
	public float heightToPelrinix;

    [Header("Атака")]
    public bool attack;
    public float attackSpeed;
    /// <summary>
    /// Normalized attack progress from 0 to 1; with attackSpeed 2 an attack lasts about 0.5 s.
    /// </summary>
    float attackAnim;
    public float attackRange;
    public float cooldownAttack;
    bool attackOnCooldown;
    float cdAttackTimer;

    #region Arrow
    [Header("Снаряд")]
    public GameObject missle;
	public Transform missleSpawn;
	/// <summary>
	/// Point on attackAnim's 0 to 1 scale where the volley is released.
	/// </summary>
	public float spawnTimeInAnimation;
	bool MissleIsSpawn;
    public AudioClip shotSound;
    /// <summary>
    /// Half-height of the vertical window; the hero must be strictly between -Height and Height.
    /// </summary>
    public float Height;
    #endregion

    #region death
    [Header("Смерть")]
	public float expForKill;
	bool oneDead;
    public AudioClip deadSound;
    #endregion
    #region trophy
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;
    #endregion

    // Update is called once per frame
    void Update () {
		if (!oneDead) {
			// Dead() sets oneDead, so it runs only once; the checks below still run for the rest
			// of this frame.
			if (GetComponent <EnemyStats> ().Health <= 0)
				Dead ();

			// Offsets are refreshed only while no attack runs, so during an attack the enemy keeps
			// the facing taken at the moment it began.
			if (agr && !attack) {
				rangeToPelrinix = GetComponent <EnemyStats> ().hero.transform.position.x - transform.position.x;
				heightToPelrinix = GetComponent <EnemyStats> ().hero.transform.position.y - transform.position.y;
				if (rangeToPelrinix > 0) {
					transform.rotation = Quaternion.Euler (0, 0, 0);
					rotateLeft = false;
				}
				if (rangeToPelrinix < 0) {
					transform.rotation = Quaternion.Euler (0, 180, 0);
					rotateLeft = true;
				}

				// All bounds are strict, so a hero exactly attackRange away does not trigger an
				// attack.
				if (rangeToPelrinix < attackRange && rangeToPelrinix > -attackRange && heightToPelrinix < Height && heightToPelrinix > -Height && !attackOnCooldown) {
					attack = true;

				}
			}

			if (attack && !attackOnCooldown) {
				if (rangeToPelrinix > 0) {
					transform.rotation = Quaternion.Euler (0, 0, 0);
					rotateLeft = false;
				}
				if (rangeToPelrinix < 0) {
					transform.rotation = Quaternion.Euler (0, 180, 0);
					rotateLeft = true;
				}

				// The Animator receives the value from before this frame's increment, so each
				// attack starts from 0.
				GetComponent <Animator> ().SetFloat ("Attack", attackAnim);
				attackAnim += Time.deltaTime * attackSpeed;

				if (attackAnim >= spawnTimeInAnimation && !MissleIsSpawn) {
					// All three bombs use the same spawn point and parent, the parent of the
					// destrEffect of the hero's nextRoomObjects.
					GameObject bomb_1 = Instantiate (missle, missleSpawn.position,
						missleSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
					GameObject bomb_2 = Instantiate (missle, missleSpawn.position,
						missleSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
					GameObject bomb_3 = Instantiate (missle, missleSpawn.position,
						missleSpawn.rotation, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;

					// The bombs differ only in launch velocity. Each one adds 7 to both components
					// (30,5 then 37,12 then 44,19), and x is negated when facing left.
					if (rotateLeft) {
						bomb_1.GetComponent <Rigidbody2D> ().velocity = new Vector2 (-30, 5f);
						bomb_2.GetComponent <Rigidbody2D> ().velocity = new Vector2 (-37, 12f);
						bomb_3.GetComponent <Rigidbody2D> ().velocity = new Vector2 (-44, 19f);
					}
					if (!rotateLeft) {
						bomb_1.GetComponent <Rigidbody2D> ().velocity = new Vector2 (30,5f);
						bomb_2.GetComponent <Rigidbody2D> ().velocity = new Vector2 (37,12f);
						bomb_3.GetComponent <Rigidbody2D> ().velocity = new Vector2 (44,19f);
					}

					bomb_1.GetComponent <Arrow> ().Pelrinix = GetComponent <EnemyStats> ().hero;
					bomb_2.GetComponent <Arrow> ().Pelrinix = GetComponent <EnemyStats> ().hero;
					bomb_3.GetComponent <Arrow> ().Pelrinix = GetComponent <EnemyStats> ().hero;

					// The sound is played through the hero's PelrinixController.
					GetComponent <EnemyStats> ().hero.GetComponent<PelrinixController> ().play(shotSound);

					MissleIsSpawn = true;
				}

				// Resetting the spawn flag here allows one volley per attack, and the cooldown
				// starts right away.
				if (attackAnim >= 1f) {
					attackAnim = 0;
					GetComponent <Animator> ().SetFloat ("Attack", 0f);
					attack = false;
					MissleIsSpawn = false;
					attackOnCooldown = true;
				}
			}
		}

		// This sits outside the oneDead check, so the cooldown keeps counting after death.
		if (attackOnCooldown) {
			cdAttackTimer += Time.deltaTime;

			// The comparison is strict, so the wait lasts slightly longer than cooldownAttack.
			if (cdAttackTimer > cooldownAttack) {
				attackOnCooldown = false;
				cdAttackTimer = 0;
			}
		}
	}

    /// <summary>
    /// Plays the death animation and sound, then credits the hero with experience, kill statistics,
    /// bestiary entries and possible heart or trophy drops.
    /// </summary>
    private void Dead()
    {
        GetComponent <Animator> ().SetBool ("Dead", true);
        attack = false;
        GetComponent <EnemyStats>().hero.GetComponent<PelrinixStats>().Exp += expForKill;

        GetComponent <EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);

        GetComponent <EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;

        // EnemiesFound is counted only while the bestiary button is still closed; it is opened
        // below, so only the first reveal counts.
        if (!GetComponent <EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
            GetComponent <EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;

        GetComponent <EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // This shows the hero's demonBomb count, read after plusKills has been called for this
        // enemyID.
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent <EnemyStats>().hero.GetComponent<EnemyKills>().demonBomb;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;

        if (Application.systemLanguage == SystemLanguage.Russian ||
            Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        else
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        // The roll is an int from 0 to 99. Hearts drop on rolls up to 15 for hero health above 50
        // and up to 75 percent, up to 35 for above 25 and up to 50, and up to 60 at 25 or less. At
        // 80 percent health no heart drops.
        float heartDrop = Random.Range(0, 100);
        float heroHelthPercent = GetComponent <EnemyStats> ().hero.GetComponent<PelrinixStats> ().health * 100f / GetComponent <EnemyStats> ().hero.GetComponent<PelrinixStats> ().maxHealth;
        if (heroHelthPercent <= 75 && heroHelthPercent > 50 && heartDrop <= 15)
            Instantiate (GetComponent <EnemyStats> ().hero.GetComponent<PelrinixController> ().heart, transform.position, Quaternion.identity, GetComponent <EnemyStats> ().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        if (heroHelthPercent <= 50 && heroHelthPercent > 25 && heartDrop <= 35)
            Instantiate (GetComponent <EnemyStats> ().hero.GetComponent<PelrinixController> ().heart, transform.position, Quaternion.identity, GetComponent <EnemyStats> ().hero.GetComponent<PelrinixStats> ().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        if (heroHelthPercent <= 25 && heartDrop <= 60)
            Instantiate (GetComponent <EnemyStats> ().hero.GetComponent<PelrinixController> ().heart, transform.position, Quaternion.identity, GetComponent <EnemyStats> ().hero.GetComponent<PelrinixStats> ().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

        // A trophy is only possible once demonBomb reaches needKillsToTrophy. Rolls 0 to 99 below
        // percentToDropTrophy drop it, and each drop adds to ItemsDropped.
        if (GetComponent <EnemyStats> ().hero.GetComponent<EnemyKills>().demonBomb >= needKillsToTrophy)
        {
            float trophyDrop = Random.Range(0, 100);
            if(trophyDrop < percentToDropTrophy)
            {
                GameObject newItem = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent <EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                newItem.GetComponent<GetEnquip>().itemScript = trophyScript;
                GetComponent <EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped++;

                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
		
                else
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
                GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
            }
        }
        // Set last so Update skips this enemy's attack logic from the next frame on.
        oneDead = true;
	}
}
