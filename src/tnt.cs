/*
 * The component serves two roles. On the trigger, a player carrying at least one TNT item, while
 * stonesWall is still active, activates tntObject, sets the TNT count to 0 and starts that
 * object's timer. On the TNT object, quest 4-3 is granted at 0.5 s and play halts. At 2.2 s the
 * explosion appears, the wall is hidden and marked done, a sound plays and the TNT deactivates
 * itself.
 */
using UnityEngine;

public class tnt : MonoBehaviour
{
	[Header("ДЛЯ TNT")]
	public GameObject destroyObject, stoneWall;
	float timer;
	public GameObject questsScript, questMessage;
	bool gvQst;
	public GameObject Pelrinix;
	public bool timerOn;
    public AudioClip expSound;
	[Header("ДЛЯ ТРИГГЕРА")]
	public GameObject tntObject, tntItemScript, stonesWall;
	void Update()
	{
        if (timerOn)
        {
        timer = timer + Time.deltaTime;
        // gvQst keeps the quest reward from repeating on later frames.
        if (timer >= 0.5f && !gvQst)
        {
            questsScript.GetComponent<Quests>().giveQuest(4, 3, 1);
            Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().QuestsCompleted++;
            Pelrinix.GetComponent<PelrinixStats>().Exp = Pelrinix.GetComponent<PelrinixStats>().Exp + 800f;
            Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().QuestAdd);
            questMessage.SetActive(true);
            Pelrinix.GetComponent<PelrinixController>().control.SetActive(false);
            Pelrinix.GetComponent<PelrinixController>().stopMove();
            Pelrinix.GetComponent<PelrinixController>().time(0f);
            gvQst = true;
        }
        // The explosion happens 1.7 s after the reward, counted in scaled time.
        if (timer >= 2.2f)
        {
        destroyObject.SetActive(true);
		stoneWall.SetActive(false);
		stoneWall.GetComponent<plotsObjects>().isTrue = true;
        Pelrinix.GetComponent<PelrinixController>().play(expSound);
        timerOn = false;
        gameObject.SetActive(false);
        }
        }
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		// The stonesWall.activeSelf check stops the trigger from firing again once the wall has
		// been removed.
		if (tntObject != null && col.tag == "Pelrinix" && tntItemScript.GetComponent<itemScript>().number >= 1 && stonesWall.activeSelf)
		{
            tntObject.SetActive(true);
            // The count is set to zero rather than decremented, so every TNT the player holds is
            // used up.
            tntItemScript.GetComponent<itemScript>().number = 0;
            tntObject.GetComponent<tnt>().timerOn = true;
		}
	}
}
