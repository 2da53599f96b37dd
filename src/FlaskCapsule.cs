/*
 * Trades one empty flask for a flask capsule when the tagged player enters this trigger, but only
 * while dyl_quest_1_Button is interactable. It then starts a fight: it activates the shooter and
 * gate, sets the player's bossBattle flag and marks this plot object done. Finally it hides
 * itself, so the exchange cannot repeat.
 */
using UnityEngine;

public class FlaskCapsule : MonoBehaviour
{
	public GameObject QuestScript, EmptyFlask, flaskCapsule, shooter, gate;
	public AudioClip getFlask, gateSound;
	void OnTriggerEnter2D(Collider2D col)
	    {
        if (col.tag == "Pelrinix" && EmptyFlask.GetComponent<itemScript>().number >= 1 && QuestScript.GetComponent<Quests>().dyl_quest_1_Button.interactable)
        {
            EmptyFlask.GetComponent<itemScript>().number--;
            // isOpen is read before open() is called, so ItemsOpen rises only when the capsule had
            // not been opened before.
            if (!flaskCapsule.GetComponent<itemScript>().isOpen)
            {
                col.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().ItemsOpen++;
            }
            flaskCapsule.GetComponent<itemScript>().open();
            flaskCapsule.GetComponent<itemScript>().number++;
            col.GetComponent<PelrinixController>().play(getFlask);
                // Russian, Ukrainian and Belarusian system languages get the Cyrillic label; the
                // second argument differs between the two branches.
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    col.GetComponent<PelrinixStats>().itemIndic("Колба", 165);
                }
                else
                {
                col.GetComponent<PelrinixStats>().itemIndic("Flask", 150);
                }
            // Activating the shooter and gate and setting bossBattle begins the fight; shootGate
            // clears bossBattle when the shooter dies.
            shooter.SetActive(true);
            gate.SetActive(true);
            col.GetComponent<PelrinixController>().play(gateSound);
            col.GetComponent<PelrinixStats>().bossBattle = true;
            GetComponent<plotsObjects>().isTrue = true;
            gameObject.SetActive(false);
        }
    }
}
