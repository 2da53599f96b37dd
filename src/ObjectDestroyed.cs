/*
 * Counts down while TimerOn is set, then destroys its object. Before that it spawns an active copy
 * of destrEffect at its own pose and, if Pelrinix is set, plays the two prologue clips through the
 * hero. Other scripts also use the parent of destrEffect to hold spawned objects.
 */
using UnityEngine;

public class ObjectDestroyed : MonoBehaviour
{
    public float LifeTime;
    float TimerDestroyed;

    public bool TimerOn; //если true - таймер запущен

    public GameObject destrEffect;

    public AudioClip spikesSound;

    [Header("ДЛЯ ПРОЛОГА")]
    public AudioClip prologueSound;
    public AudioClip prologueSound_2;

    public GameObject Pelrinix;

    // Update is called once per frame
    void Update()
    {
        if (TimerOn)
        {
            TimerDestroyed += Time.deltaTime;

            if(TimerDestroyed >= LifeTime)
            {
                if (destrEffect != null)
                {
                    GameObject effectDestroy = Instantiate(destrEffect, transform.position, transform.rotation);
                    // The copy is activated explicitly, so destrEffect itself may stay inactive.
                    effectDestroy.SetActive(true);

                }
                

                if (Pelrinix != null)
                {
                    Pelrinix.GetComponent<PelrinixController>().play(prologueSound);
                    Pelrinix.GetComponent<PelrinixController>().play(prologueSound_2);
                }
          

                Destroy(this.gameObject);
            }

        }
    }
}
