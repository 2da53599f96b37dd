/*
 * Trigger zone that wakes a linked SnakeCont when the hero enters and lets it rest when the hero
 * leaves.
 */
using UnityEngine;

public class SnakeAgr : MonoBehaviour
{
    public GameObject enemy;
    public AudioClip startSound;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            if (enemy.GetComponent<SnakeCont>())
            {
                // The wake sound plays only when the snake was asleep, alive and not mid-strike.
                if (!enemy.GetComponent<SnakeCont>().agr && enemy.GetComponent<EnemyStats>().Health > 0 && !enemy.GetComponent<SnakeCont>().attack && !enemy.GetComponent<SnakeCont>().attack_2)
                {
                    enemy.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(startSound);
                }

                enemy.GetComponent<SnakeCont>().agr = true;
                
                // Unless a strike is running, the first strike waits a full cooldownAttack from
                // the moment the hero enters.
                if (!enemy.GetComponent<SnakeCont>().attack && !enemy.GetComponent<SnakeCont>().attack_2)
                {
                    enemy.GetComponent<SnakeCont>().attackOnCooldown = true;
                    enemy.GetComponent<SnakeCont>().cdAttackTimer = 0;
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            if (enemy.GetComponent<SnakeCont>())
            {
                // Clearing agr does not stop a strike already running; SnakeCont finishes it.
                enemy.GetComponent<SnakeCont>().agr = false;
            }
        }
    }
}
