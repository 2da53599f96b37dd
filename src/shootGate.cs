/*
 * Once the shooter's Health reaches zero or below, the gate's Open animation starts, the hero's
 * bossBattle flag is cleared and a sound plays.
 */
using UnityEngine;

public class shootGate : MonoBehaviour
{
public GameObject shooter;
public AudioClip gateOpen;
/// <summary>
/// Guards the block so that it runs once, although the dead shooter keeps meeting the condition.
/// </summary>
bool one;
	void Update()
	{
		if (shooter.GetComponent<EnemyStats>().Health <= 0 && !one)
		{
			GetComponent<Animator>().SetBool("Open", true);
			shooter.GetComponent<EnemyStats>().hero.GetComponent<PelrinixStats>().bossBattle = false;
			shooter.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(gateOpen);
            one = true;
		}
	}
}
