/*
 * Plays a clip through the hero's controller every soundCycle seconds. The timer starts at
 * soundCycle, so the first play happens on the first frame.
 */
using UnityEngine;


public class SoundCycle : MonoBehaviour
{
    public GameObject Pelrinix;
    public AudioClip sound;
    private float timer;
    public float soundCycle;
    void Start()
    {
        timer = soundCycle;
    }
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= soundCycle)
        {
            Pelrinix.GetComponent<PelrinixController>().play(sound);
            timer = 0;
        }
    }
}
