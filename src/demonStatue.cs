/*
 * Secret quest at a statue. While the player is inside the trigger, sneaking and facing right,
 * wearing any demon item in any of the four slots advances prayerTimer. At 3 s, quest 4-4 is
 * completed: statistics and experience are raised, time is halted, a message appears, both plot
 * objects are marked and the statue's Animator starts. SND later plays openSound twice, 0.45 s
 * apart, and then disables this object.
 */
using UnityEngine;

public class demonStatue : MonoBehaviour
{
	public GameObject Pelrinix, QuestScript, quest_4_4_Completed, statue;
	
	[Header("СНАРЯЖЕНИЕ")]
	public GameObject demonicVoulge, demonStaff, demonShield, darkBook, archdemon,
	demonArmor, demonRobe, demonHelmet, demonHat;
	/// <summary>
	/// The four slot flags are recomputed on every qualifying frame and only read by the check that
	/// follows.
	/// </summary>
	public bool mainWeap, addWeap, torsWeap, helmWeap, OnTrigger;
	public float prayerTimer;
	public AudioClip openSound;
	/// <summary>
	/// State for the two-sound sequence that SND starts.
	/// </summary>
	bool sound, prayOne; float sndTimer; int sndNumb;
	void Update()
	{ 
		if (OnTrigger && Pelrinix.GetComponent<PelrinixController>().sneak && Pelrinix.GetComponent<PelrinixController>().rotateRight)
		{
			// An empty slot counts as not demonic, the same as a non-demon item.
			if (Pelrinix.GetComponent<PelrinixStats>().MainWeapon != null)
            {
				if (Pelrinix.GetComponent<PelrinixStats>().MainWeapon == demonicVoulge || Pelrinix.GetComponent<PelrinixStats>().MainWeapon == demonStaff)
                {
					mainWeap = true;
                }
				else
                {
					mainWeap = false;
                }
            }
			else
            {
				mainWeap = false;
            }

			if (Pelrinix.GetComponent<PelrinixStats>().AdditionalWeapon != null)
            {
				if (Pelrinix.GetComponent<PelrinixStats>().AdditionalWeapon == demonShield || Pelrinix.GetComponent<PelrinixStats>().AdditionalWeapon == darkBook || Pelrinix.GetComponent<PelrinixStats>().AdditionalWeapon == archdemon)
                {
					addWeap = true;
                }
				else
                {
					addWeap = false;
                }
            }
			else
            {
				addWeap = false;
            }

			if (Pelrinix.GetComponent<PelrinixStats>().Torso != null)
            {
				if (Pelrinix.GetComponent<PelrinixStats>().Torso == demonArmor || Pelrinix.GetComponent<PelrinixStats>().Torso == demonRobe)
                {
					torsWeap = true;
                }
				else
                {
					torsWeap = false;
                }
            }
			else
            {
				torsWeap = false;
            }
			
			if (Pelrinix.GetComponent<PelrinixStats>().Head != null)
            {
				if (Pelrinix.GetComponent<PelrinixStats>().Head == demonHelmet || Pelrinix.GetComponent<PelrinixStats>().Head == demonHat)
                {
					helmWeap = true;
                }
				else
                {
					helmWeap = false;
                }
            }
			else
            {
				helmWeap = false;
            }

			// A single slot is enough: for example, wearing only demonHat sets helmWeap, and the
			// timer advances.
			if (mainWeap || addWeap || torsWeap || helmWeap)
            {
				// If the player keeps sneaking in place while wearing no demon item, the timer
				// holds its value; it resets only in the outer else branch.
				prayerTimer = prayerTimer + Time.deltaTime;
				// prayOne makes the reward fire once, even though the conditions stay true on
				// later frames.
				if (prayerTimer >= 3f && !prayOne)
                {
                Pelrinix.GetComponent<PelrinixController>().control.SetActive(false);
                QuestScript.GetComponent<Quests>().giveQuest(4, 4, 1);
                Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().QuestsCompleted++;
                Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().SecretsFound++;
                Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().QuestAdd);
                Pelrinix.GetComponent<PelrinixStats>().Exp = Pelrinix.GetComponent<PelrinixStats>().Exp + 2000f;
                // Halting timeScale also freezes prayerTimer and sndTimer, because both advance by
                // Time.deltaTime.
                Time.timeScale = 0f;
                quest_4_4_Completed.SetActive(true);
				GetComponent<plotsObjects>().isTrue = true;
				statue.GetComponent<plotsObjects>().isTrue = true;
				statue.GetComponent<Animator>().enabled = true;
				prayOne = true;
                }
			}
        }
		else
        {
			prayerTimer = 0f;
        }

		if (sound)
        {
		sndTimer = sndTimer + Time.deltaTime;
			// The first sound plays at 0.45 s and resets sndTimer, so the second branch cannot
			// fire on the same frame; it fires 0.45 s later and then disables the object.
			if (sndTimer >= 0.45 && sndNumb == 0)
			{
            Pelrinix.GetComponent<PelrinixController>().play(openSound);
            sndTimer = 0f;
			sndNumb = 1;
			}
            if (sndTimer >= 0.45 && sndNumb == 1)
			{
            Pelrinix.GetComponent<PelrinixController>().play(openSound);
            sndTimer = 0f;
            gameObject.SetActive(false);
			}
        }
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Pelrinix")
        {
			OnTrigger = true;
        }
	}
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag == "Pelrinix")
		{ 
			OnTrigger = false;
		}
	}
	/// <summary>
	/// Starts the two-sound sequence in Update.
	/// </summary>
	public void SND()
    {
		sound = true;
    }
}
