/*
 * Makes a thrown axe come back: after its first "Finish" contact it lowers the Arrow speed step by
 * step until it equals the negated starting speed, then turns itself off.
 */
using UnityEngine;

public class DariusAxe : MonoBehaviour
{
    bool rotating;
    bool isRotate;

    float timer;
    float speed;

    void Start()
    {
        speed = GetComponent<Arrow>().speed;
    }

    void Update()
    {
        if (rotating)
        {
            timer += Time.deltaTime;

            if(timer >= 0.035f)
            {
                // At most one step per frame; e.g. a starting speed of 18 reaches -18 after four
                // steps (18, 9, 0, -9, -18).
                GetComponent<Arrow>().speed -= 9f;

                timer = 0;
            }

            if(GetComponent<Arrow>().speed <= -speed)
            {
                rotating = false; GetComponent<Arrow>().speed = -speed;
                GetComponent<DariusAxe>().enabled = false;
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Finish" && !isRotate)
        {
            rotating = true;
            isRotate = true;
        }
    }
}
