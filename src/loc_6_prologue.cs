/*
 * Waits until all six enemies have Health at or below zero, then runs startPlot once: player
 * control is removed and the gate animation is raised. stage_1 shows the dialog at 0.5 s and
 * activates Pelrinix_1 at 1 s. EndDialogue hides the dialog and starts a 1 s countdown, after
 * which control and the controls return and the plot is marked done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loc_6_prologue : MonoBehaviour
{
	public GameObject Pelrinix, control, enemy_1, enemy_2, enemy_3, enemy_4, enemy_5, enemy_6,
	gate, dialog, Pelrinix_1;
	
	public bool stage_1;
	float stageTimer;
	
	public bool endDialogue;
	bool one;
	void Update()
	{
		// one stops this check from restarting the plot on later frames, since the dead enemies
		// keep meeting the condition.
		if (enemy_1.GetComponent<EnemyStats>().Health <= 0 && enemy_2.GetComponent<EnemyStats>().Health <= 0 && enemy_3.GetComponent<EnemyStats>().Health <= 0 && enemy_4.GetComponent<EnemyStats>().Health <= 0 && enemy_5.GetComponent<EnemyStats>().Health <= 0 && enemy_6.GetComponent<EnemyStats>().Health <= 0 && !one)
        {
			startPlot();
			one = true;
		}

        if (stage_1)
        {
            stageTimer = stageTimer + Time.deltaTime;

            if (stageTimer >= 0.5f)
            {
                dialog.SetActive(true);
            }

            // Both thresholds are checked on each frame, so the dialog stays active when stage_1
            // ends at 1 s.
            if (stageTimer >= 1f)
            {
                Pelrinix_1.SetActive(true);
                stage_1 = false;
            }
        }

        if (endDialogue)
        {
            stageTimer = stageTimer + Time.deltaTime;
            if (stageTimer >= 1f)
            {
                Pelrinix.GetComponent<PelrinixController>().ControlOn = true;
                control.SetActive(true);
                dialog.SetActive(false);
                endDialogue = false;
                GetComponent<plotsObjects>().isTrue = true;
            }
        }
	}
	public void startPlot()
	{
		Pelrinix.GetComponent<PelrinixController>().ControlOn = false;
		Pelrinix.GetComponent<PelrinixController>().stopAction();
		control.SetActive(false);
		gate.GetComponent<Animator>().SetBool("Up", true);
		stage_1 = true;
	}
	public void EndDialogue()
	{
		stage_1 = false;
		// The timer is reset so that the endDialogue countdown starts from zero, and stage_1 is
		// cleared so it stops adding to the timer.
		stageTimer = 0f;
		endDialogue = true;
		dialog.GetComponent<Animator>().SetBool("Hide", true);
	}
}
