/*
 * Moves the object each frame along every enabled local axis at Speed units per second. Enabling
 * several flags adds their motions together.
 */
using UnityEngine;

public class ObjectMoving : MonoBehaviour
{
    public float Speed;

    public bool Forward;
    public bool Right;
    public bool Up;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Forward)
        {
            transform.position += transform.forward * Speed * Time.deltaTime;
        }

        if (Right)
        {
            transform.position += transform.right * Speed * Time.deltaTime;
        }

        if (Up)
        {
            transform.position += transform.up * Speed * Time.deltaTime;
        }
    }
}
