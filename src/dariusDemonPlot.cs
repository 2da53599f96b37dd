/*
 * Runs a timed cutscene in three phases that share one timer advanced in Update. startPlot takes
 * away player control, hides the controls, transitions and camera blocks, and starts stage_1. In
 * stage_1 the camera moves, an animation plays, the dialog opens and Pelrinix_1 appears at 5.5 s.
 * STAGE_2 hides the dialog and runs stage_2, which plays the glass and kick effects, reopens the
 * dialog and registers Pelrinix_3 through di. EndDialogue hides that node and starts the closing
 * phase, which restores the scene, gives quest 1-1, pauses time and disables this object.
 */
using UnityEngine;

public class dariusDemonPlot : MonoBehaviour
{
	public GameObject Pelrinix, questsScript, giveQ_1_1_Message, destroyCapsule, control, blackBack, trans_1, 
	trans_2, cameraBlock_1, cameraBlock_2, capsule, dariusDemon, dialog, Pelrinix_1;
	/// <summary>
	/// The phases run one after another, and each adds deltaTime to this single timer, so it is
	/// reset to zero between them.
	/// </summary>
	public float timer;
	public bool stage_1;
	public Transform camPos;
	
	public bool stage_2;
	public GameObject Pelrinix_3;
	public GameObject thisDialog;
	
	public bool endDialogue;
	public Transform endPelrinixPosition;
	public AudioClip questAdd, glassSound;
	/// <summary>
	/// One-shot flags; without them the sound and kick would replay on every frame after their
	/// thresholds.
	/// </summary>
	bool glassOne, kickOne;
	void Update()
	{
        if (stage_1)
        {
		timer = timer + Time.deltaTime;
        // The camera is snapped to camPos on every frame from 1.3 s until the phase ends.
        if (timer >= 1.3f)
        {
            Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = camPos.position;
            Pelrinix.GetComponent<PelrinixController>().cam.transform.position = camPos.position;
        }
        if (timer >= 3f)
        {
            GetComponent<Animator>().SetBool("1", true);
        }
        // The 0.1 s window means the dialog is activated only during the frames around 5 s, not on
        // every later frame.
        if (timer >= 5f && timer < 5.1f)
        {
            dialog.SetActive(true);
        }

            if (timer >= 5.5f)
            {
            Pelrinix_1.SetActive(true);
            // The timer is reset here so that stage_2 counts from zero when STAGE_2 starts it.
            timer = 0;
            stage_1 = false;
            }
        }

        if (stage_2)
        {
            timer = timer + Time.deltaTime;

            if (timer >= 0.7f)
            {
            GetComponent<Animator>().SetBool("3", true);
            }

            if (timer >= 1.3f && !glassOne)
            {
                Pelrinix.GetComponent<PelrinixController>().play(glassSound);
                glassOne = true;
            }

            if (timer >= 1.82f && !kickOne)
            {
                Pelrinix.GetComponent<Animator>().SetBool("DarStage_2", true);
                Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().KickDownDamage);
                Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_3);
                kickOne = true;
            }

            // Setting Hide back to false reopens the dialog that STAGE_2 hid.
            if (timer >= 4f)
            {
                dialog.SetActive(true);
                dialog.GetComponent<Animator>().SetBool("Hide", false);
            }

            // di stores Pelrinix_3 so that EndDialogue can hide it later.
            if (timer >= 5f)
            {
                Pelrinix_3.SetActive(true);
                di(Pelrinix_3);
                stage_2 = false;
            }
        }

        if (endDialogue)
        {
            timer = timer + Time.deltaTime;

            // This block runs on every frame from 2 s until the object disables itself at 4 s, so
            // the player stays placed at endPelrinixPosition for that span.
            if (timer >= 2f)
            {
            blackBack.GetComponent<Animator>().SetBool("Hide", false);
            blackBack.GetComponent<Animator>().SetBool("UnHide", true);
            destroyCapsule.SetActive(true);
            trans_1.SetActive(true);
            trans_2.SetActive(true);
            cameraBlock_1.SetActive(true);
            cameraBlock_2.SetActive(true);
            Pelrinix.GetComponent<Animator>().SetBool("DarStage_2", false);
            Pelrinix.transform.position = endPelrinixPosition.position;
            // A Y rotation of 180° mirrors the player relative to the 0° that startPlot set.
            Pelrinix.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Pelrinix.GetComponent<PelrinixController>().camFollowObject.transform.position = new Vector2(Pelrinix.transform.position.x, camPos.position.y);
            // The camera keeps z = -30 while following the player's x at camPos height.
            Pelrinix.GetComponent<PelrinixController>().cam.transform.position = new Vector3(Pelrinix.transform.position.x, camPos.position.y, -30f);
            Pelrinix.GetComponent<PelrinixController>().camFollowX = true;
            capsule.SetActive(false);
            dariusDemon.SetActive(false);
            Pelrinix.GetComponent<PelrinixController>().ControlOn = true;
            dialog.SetActive(false);
            }

            // Controls reappear 0.4 s after the scene is restored.
            if (timer >= 2.4)
            {
            control.SetActive(true);
            }

            if (timer >= 4f)
            {
                giveQ_1_1_Message.SetActive(true);
                questsScript.GetComponent<Quests>().giveQuest(1, 1, 1);
                Pelrinix.GetComponent<PelrinixController>().play(questAdd);
                control.SetActive(false);
                Pelrinix.GetComponent<PelrinixController>().stopMove();
                // With timeScale at 0, deltaTime is 0; the object is also deactivated, so this
                // Update stops for good.
                Time.timeScale = 0f;
                gameObject.SetActive(false);
            }
        }
	}
	public void startPlot()
	{
		Pelrinix.GetComponent<PelrinixController>().ControlOn = false;
		Pelrinix.GetComponent<PelrinixController>().stopAction();
        Pelrinix.GetComponent<PelrinixController>().dialogueRightMove = true;
        Pelrinix.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        // The object is activated here so that its Update can drive the phases.
        gameObject.SetActive(true);
        destroyCapsule.SetActive(false);
        control.SetActive(false);
		trans_1.SetActive(false);
		trans_2.SetActive(false);
		cameraBlock_1.SetActive(false);
		cameraBlock_2.SetActive(false);
		Pelrinix.GetComponent<PelrinixController>().camFollowX = false;
		stage_1 = true;
	}
	

    public void STAGE_2()
    {
        // The dialog is hidden here and reopened by stage_2 at 4 s.
        dialog.GetComponent<Animator>().SetBool("Hide", true);
        stage_2 = true;
    }
    public void di(GameObject thisDialogue)
    {
        thisDialog = thisDialogue;
    }
    public void EndDialogue()
	{
		 // thisDialog is null if EndDialogue runs before stage_2 reaches 5 s.
		 if (thisDialog != null)
		 {
			 thisDialog.SetActive(false);
		 }
		questsScript.GetComponent<Quests>().giveQuest(1, 1, 1);
		// Both stage flags are cleared so that no earlier phase keeps adding to the shared timer
		// once it is reset.
		stage_1 = false;
		stage_2 = false;
		timer = 0f;
		endDialogue = true;
		blackBack.GetComponent<Animator>().SetBool("Hide", true);
		blackBack.GetComponent<Animator>().SetBool("UnHide", false);
		dialog.GetComponent<Animator>().SetBool("Hide", true);
	}
}
