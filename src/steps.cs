/*
 * Plays one of three grass footstep clips, chosen at random, through the player's controller
 * whenever this trigger touches a collider tagged Ground.
 */
using UnityEngine;

public class steps : MonoBehaviour
{
    public GameObject Pelrinix;
    public AudioClip grassStep_1;
    public AudioClip grassStep_2;
    public AudioClip grassStep_3;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            if (Pelrinix != null)
            {
                // The integer overload of Random.Range excludes its upper bound, so step is 1, 2
                // or 3, and each clip has an equal chance.
                int step = Random.Range(1, 4);
                if (step == 1)
                {
                    Pelrinix.GetComponent<PelrinixController>().play(grassStep_1);
                }
                if (step == 2)
                {
                    Pelrinix.GetComponent<PelrinixController>().play(grassStep_2);
                }
                if (step == 3)
                {
                    Pelrinix.GetComponent<PelrinixController>().play(grassStep_3);
                }
            }
           

        }
    }




   
}
