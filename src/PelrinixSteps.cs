/*
 * Plays footstep sounds when this trigger touches a collider tagged step. For the hero, a step
 * needs horizontal movement, ground contact, an inactive step cooldown and none of the listed
 * action states; it then picks one of up to three clips and sets the cooldown. With treantaur set,
 * it plays step_1 while that creature walks or runs. Every sound goes through a
 * PelrinixController's play method.
 */
using UnityEngine;

public class PelrinixSteps : MonoBehaviour
{
    public GameObject Pelrinix;

    public int numberOfSounds;

    public AudioClip step_1;
    public AudioClip step_2;
    public AudioClip step_3;

    public bool treantaur;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "step" && !treantaur)
        {
            if (Pelrinix.GetComponent<PelrinixController>().leftMove || Pelrinix.GetComponent<PelrinixController>().rightMove)
            {
                if (Pelrinix.GetComponent<PelrinixController>().OnGround == true
                && !Pelrinix.GetComponent<PelrinixController>().stepSoundCooldown
                && !Pelrinix.GetComponent<PelrinixController>().sneak
                && !Pelrinix.GetComponent<PelrinixController>().slide
                && !Pelrinix.GetComponent<PelrinixController>().UseUnMoveMagic
                && !Pelrinix.GetComponent<PelrinixController>().fly
                && !Pelrinix.GetComponent<PelrinixController>().attack
                && !Pelrinix.GetComponent<PelrinixController>().UseMagic
                && !Pelrinix.GetComponent<PelrinixController>().dashDown)
                {
                    // Random.Range(1, numberOfSounds + 1) gives 1 to numberOfSounds, so 3 yields
                    // 1, 2 or 3. Only 1 to 3 have a branch, so a larger value plays nothing.
                    int v = Random.Range(1, numberOfSounds + 1);
                    Pelrinix.GetComponent<PelrinixController>().stepSoundCooldown = true;

                    if (v == 1)
                    {                        
                        Pelrinix.GetComponent<PelrinixController>().play(step_1);
                    }
                    if (v == 2)
                    {
                        Pelrinix.GetComponent<PelrinixController>().play(step_2);
                    }
                    if (v == 3)
                    {
                        Pelrinix.GetComponent<PelrinixController>().play(step_3);
                    }
                }
            }
        }

        if (col.tag == "step" && treantaur)
        {            
            // In this branch Pelrinix holds the creature, and the sound plays through the hero
            // reached via EnemyStats.hero.
            if (Pelrinix.GetComponent<TreantaurController>().walk || Pelrinix.GetComponent<TreantaurController>().run)
            {
                Pelrinix.GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().play(step_1);
            }
        }
    }

}
