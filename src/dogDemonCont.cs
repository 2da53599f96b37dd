/*
 * Drives a ground enemy that runs toward the hero along its facing once agr is set, and turns
 * around about 0.65 s after the hero crosses to its other side. Update handles facing, picks the
 * Run or Jump animation from OnGround, runs the hit-stun timer and checks for death, while
 * FixedUpdate does the movement; both go idle once oneDead is set. On death it rewards the hero,
 * updates statistics and bestiary UI, and may spawn a heart depending on the hero's health. Past a
 * kill threshold it may also drop a trophy. enemyID 15 and 32 pick which kill counter is shown and
 * checked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class dogDemonCont : MonoBehaviour
{
	/// <summary>
	/// Set true by dogAgr; turning and movement run only while it is true, and nothing in this
	/// class clears it.
	/// </summary>
	public bool agr;     //агр моне

	/// <summary>
	/// Units per second moved along transform.right in FixedUpdate, so the facing alone sets the
	/// direction.
	/// </summary>
	public float agrSpeed;

	/// <summary>
	/// Hero x minus this x: positive means the hero is to the right.
	/// </summary>
	private float rangeToPelrinix;       //растояние до Гуня

	/// <summary>
	/// True when facing left (Y rotation 180); dogAgr, the delayed turn and rot keep it in step
	/// with the rotation.
	/// </summary>
	public bool rotateLeft;    //трансформ поворота влево

	public int percentToDmg;

	public bool OnGround = true; //на земле или на платформе, для другой анимации

	/// <summary>
	/// Public so damage code elsewhere can set it; while true, movement and the turn timer pause
	/// until DamageTakenTime has passed.
	/// </summary>
	public bool DamageTaken;   //получили урон
	public float DamageTakenTime;  //время анимации получения урона

	private float dmgTimer;   //таймер на время анимации

	[Header("Смерть")]
	public float expForKill;   //опыт за убийство этого врага
	/// <summary>
	/// Set at the end of dead so the reward runs once and both update methods go idle.
	/// </summary>
	private bool oneDead;    //умер ли уже однажды

	public AudioClip dmgTakenSound;   //звук получения урона
	public AudioClip deadSound;     //звук смерти

	[Header("Приз")]
	public int needKillsToTrophy;       //сколько нужно килов, чтобы из трофея пошла уникальная способность
	/// <summary>
	/// Compared as RandResult1 &lt; percentToDropTrophy against a whole number 0–99, so 30 gives 30
	/// of 100 outcomes.
	/// </summary>
	public float percentToDropTrophy;   //процент выпадения трофея за полное количество убийств
	public GameObject trophy;      //трофей за убийство
	public GameObject trophyScript;  //скрипт трофея за убийство
	/// <summary>
	/// Chooses which statistic a dropped trophy counts toward: EquipmentsDropped when true,
	/// ItemsDropped otherwise.
	/// </summary>
	public bool trophyIsEquip;

	/// <summary>
	/// Seconds since a pending turn was armed; the turn fires once it passes 0.65.
	/// </summary>
	private float rotateTimer;
	/// <summary>
	/// Armed when the hero is on the side opposite the facing; cleared when the turn fires or rot
	/// is called.
	/// </summary>
	private bool rotateReady;

	void Update()
	{
		if (!oneDead)
		{
			// Checked first so a dead enemy does no movement or animation work this frame.
			if (GetComponent<EnemyStats>().Health <= 0)
			{
				dead();
				return;
			}
			if (agr && !DamageTaken)
			{
				// Reads rangeToPelrinix from the previous frame, since it is recomputed just
				// below. Example: the hero crosses to the left, the flag arms, and about 0.65 s
				// later the dog faces left; until then it keeps running the old way. If the range
				// is exactly 0 at that moment, facing stays and the turn is used up.
				if(rotateReady)
				{
					rotateTimer += Time.deltaTime;
					if (rotateTimer > 0.65f)
					{
						rotateReady = false;
						if (rangeToPelrinix > 0)
						{
							transform.rotation = Quaternion.Euler(0f, 0f, 0f);
							rotateLeft = false;
						}
						if (rangeToPelrinix < 0)
						{
							transform.rotation = Quaternion.Euler(0f, 180f, 0f);
							rotateLeft = true;
						}
						rotateTimer = 0;
					}
				}

				rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

				// Arms only when no turn is pending, so the timer isn't restarted while the hero
				// moves about.
				if (rangeToPelrinix > 0 && rotateLeft && !rotateReady)      //если гг справа и разворот влево
				{
					rotateReady = true;

				}
				if (rangeToPelrinix < 0 && !rotateLeft && !rotateReady)            //если слева и разворот вправо
				{
					rotateReady = true;
				}

				// OnGround is maintained by dogGround's triggers.
				if (OnGround)   //анимации того, стоит ли на земле, или на платформе
				{
					GetComponent<Animator>().SetBool("Run", true);
					GetComponent<Animator>().SetBool("Jump", false);
				}
				else
				{
					GetComponent<Animator>().SetBool("Jump", true);
					GetComponent<Animator>().SetBool("Run", false);
				}

			}
			// Runs whether or not agr is set; it forces Run and Jump off each frame until
			// DamageTakenTime elapses, then clears the flag so chasing resumes.
			if (DamageTaken)    //если получен урон
			{
				GetComponent<Animator>().SetBool("DamageTaken", true);
				GetComponent<Animator>().SetBool("Jump", false);
				GetComponent<Animator>().SetBool("Run", false);
				dmgTimer = dmgTimer + Time.deltaTime;
				if (dmgTimer >= DamageTakenTime)  //заканчивается анимация
				{
					dmgTimer = 0;
					DamageTaken = false;
					GetComponent<Animator>().SetBool("DamageTaken", false);
				}

			}
		}
	}
	/// <summary>
	/// transform.right points left after the 180° Y rotation, so one positive speed serves both
	/// directions.
	/// </summary>
	void FixedUpdate()
	{
		if (!oneDead)
			if (agr && !DamageTaken) //если агр
			{
				this.transform.position += transform.right * agrSpeed * Time.fixedDeltaTime; //едем в право(лево)
			}
	}

	/// <summary>
	/// Called once from Update when Health reaches zero or below; oneDead is set at the very end.
	/// </summary>
	void dead()
	{
		GetComponent<Animator>().SetBool("Dead", true);
		GetComponent<Animator>().SetBool("Jump", false);
		GetComponent<Animator>().SetBool("Run", false);

		GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(deadSound);   //проигрываем звук смерти

		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp = GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().Exp + expForKill;
		GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
		// EnemiesFound counts only while the bestiary entry is still closed, so once per entry.
		if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
		{
			GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
		}
		// enemyID selects the counter shown: 15 shows dogDemon, 32 shows rider; any other ID
		// leaves killsText unchanged.
		GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
		if (GetComponent<EnemyStats>().enemyID == 15)
		{
			GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().dogDemon;
		}
		if (GetComponent<EnemyStats>().enemyID == 32)
		{
			GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().rider;
		}
		GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
		GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
		// Russian, Ukrainian and Belarusian systems get stateText; all others get EngStateText.
		if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
		{
			GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
		}
		else
		{
			GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
		}
		GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;


		// Int overload, so a whole number 0–99. At most one health band matches: hero at 40 of 100
		// health gives hpProc 40, so a heart spawns when RandResult is 0–35, 36 of 100 outcomes.
		// Above 75 no heart drops.
		float RandResult = UnityEngine.Random.Range(0, 100);
		float hpProc = (GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().health * 100) / GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().maxHealth;
		if (hpProc <= 75 && hpProc > 50 && RandResult <= 15)
		{
			// Hearts and trophies are parented under the parent of the next room's destrEffect
			// object.
			Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
		}
		if (hpProc <= 50 && hpProc > 25 && RandResult <= 35)
		{
			Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

		}
		if (hpProc <= 25 && RandResult <= 60)
		{
			Instantiate(GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

		}

		// The trophy roll applies only once the counter for this enemyID reaches
		// needKillsToTrophy.
		if (GetComponent<EnemyStats>().enemyID == 15 && GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().dogDemon >= needKillsToTrophy)     //смотрим трофей или нет
		{
			dropItem();

		}
		if(GetComponent<EnemyStats>().enemyID == 32 && GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().rider >= needKillsToTrophy)
        {
			dropItem();
		}
		oneDead = true;
	}
    void dropItem()
    {
		// Whole number 0–99 compared with <, so a percentToDropTrophy of 0 never drops and 100
		// always drops.
		float RandResult1 = UnityEngine.Random.Range(0, 100);
		if (RandResult1 < percentToDropTrophy)        //проверка процента выпадания
		{
			GameObject tr = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);  //создаём трофей
			// Passes trophyScript to the spawned object's GetEnquip component.
			tr.GetComponent<GetEnquip>().itemScript = trophyScript;  //добавляем скрипт с его функцией в юнити, чтобы включить возможность выбирать
			if (trophyIsEquip)
			{
				GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;
			}
			if (!trophyIsEquip)
			{
				GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsDropped++;
			}
			if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
			{
				GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
			}
			else
			{
				GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
			}
			GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;

		}
	}

	/// <summary>
	/// Faces the hero at once and cancels any pending delayed turn; if the hero shares this x,
	/// facing is left as is.
	/// </summary>
	public void rot()
	{
		rangeToPelrinix = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
		rotateReady = false;
		if (rangeToPelrinix > 0)
		{
			transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			rotateLeft = false;

		}
		if (rangeToPelrinix < 0)
		{
			transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			rotateLeft = true;
		}
		rotateTimer = 0;
	}
}
