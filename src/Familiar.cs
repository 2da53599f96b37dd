/*
 * Tracks a companion's level, damage and experience, loading them from PlayerPrefs under keys
 * prefixed by Name. Each frame it mirrors the hero's attack animation. Experience is applied
 * through famExp, which levels up, caps the level at 10 and refreshes the UI texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Familiar : MonoBehaviour {
	public GameObject Pelrinix, familiar;
	public float attackAnim;
	public string Name;
	public float damage, PlusDamage;
	public Text damageText;
	public int level;
	public Text levelText;
	public float Exp, MaxExp = 500, addExp;
	public Text ExpText;
	bool one, maxLVL;

	void Start () {
		if (PlayerPrefs.HasKey(Name + "Level")) {
			level = PlayerPrefs.GetInt(Name + "Level");
		}
		if (PlayerPrefs.HasKey(Name + "MaxExp")) {
			MaxExp = PlayerPrefs.GetFloat(Name + "MaxExp");
		}
		if (PlayerPrefs.HasKey(Name + "Exp")) {
			Exp = PlayerPrefs.GetFloat(Name + "Exp");
		}
		if (PlayerPrefs.HasKey(Name + "Damage")) {
			damage = PlayerPrefs.GetFloat(Name + "Damage");
		}

		// maxLVL marks a familiar that was already maxed when loaded, so reaching the cap again
		// does not count another upgrade.
		if (level >= 10) {
			maxLVL = true; 
		}

		// famExp(0) applies the level cap and fills the texts without adding experience.
		famExp(0);
    }
	

	void Update () {
		if (familiar.activeSelf == true) {
			if (Pelrinix.GetComponent<PelrinixController>().DamageTaken == false) {
				// SetFloat runs before the copy, so the animator gets the attackAnim stored on the
				// previous frame. Nothing is copied while the hero's DamageTaken is set.
				familiar.GetComponent<Animator>().SetFloat("Attack", attackAnim);
				attackAnim = Pelrinix.GetComponent<PelrinixController>().attackAnim;
			}
			if (Pelrinix.GetComponent<PelrinixController>().attackFor == false) {
				familiar.GetComponent<Animator>().SetFloat("AttackType", 0);
			}
			if (Pelrinix.GetComponent<PelrinixController>().attackFor == true) {
				familiar.GetComponent<Animator>().SetFloat("AttackType", -1);
			}
		}
	}

	public void famExp(float exp) {
		Exp += exp;

		// Each call raises the level by at most one and carries the excess over. With MaxExp 500,
		// Exp 450 and a gain of 120, Exp becomes 70, the level rises by 1 and MaxExp becomes 500 +
		// addExp.
		if (Exp >= MaxExp && level < 10) {

			if (Exp == MaxExp) {
				Exp = 0;
			}
			if (Exp > MaxExp) {
				float toTake = Exp - MaxExp;
				Exp = toTake;
			}
			
			level += 1;

			damage += PlusDamage;

			MaxExp += addExp;

			
			if (level < 10) {
				Instantiate(GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixStats>().FamUpText, GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent);
				GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixController>().play(GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixStats>().lvlUpSound);
			}
		}

		// The one flag limits this block to a single run per instance. Setting Exp to MaxExp keeps
		// the bar shown full.
		if (level >= 10 && one == false) {
			level = 10;
			Exp = MaxExp;
			if (maxLVL == false) {
				Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().FamiliarsUpgraded += 1;
				
				Instantiate(GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixStats>().FamUpText, GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent);
				GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixController>().play(GetComponent<Enquipment>().Pelrinix.GetComponent<PelrinixStats>().lvlUpSound);
			}
			one = true;
		}

		damageText.text = "" + damage;
		levelText.text = "" + level;
		ExpText.text = "" + Mathf.RoundToInt(Exp) + "/" + Mathf.RoundToInt(MaxExp);

	}
}
