/*
 * Moves a steering point forward while turning it gradually toward Pelrinix, then puts the drone on
 * it; facing follows which side Pelrinix is on.
 */
using UnityEngine;

public class dronMove : MonoBehaviour
{
    public GameObject Pelrinix;
    public Transform moveObject;
    public float moveObjSpeed;
    public float moveObjSpeedRotation;

    private float rangeToPelrinix;

    void Update()
    {

        rangeToPelrinix = Pelrinix.transform.position.x - transform.position.x;

        // When both x positions are equal neither branch runs and the previous facing is kept.
        if(rangeToPelrinix > 0f)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        if(rangeToPelrinix < 0f)
        {
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }

    }



    void FixedUpdate()
    {
        moveObject.position += moveObject.forward * moveObjSpeed * Time.fixedDeltaTime; // enemy move object follwing Pelrinix
        moveObject.position = new Vector3(moveObject.position.x, moveObject.position.y, 0); // enemy move object position Z is kept at 0

        // Inside FixedUpdate Time.deltaTime equals the fixed step, so with moveObjSpeedRotation 2
        // and a 0.02 s step each step turns 4% of the remaining angle.
        moveObject.rotation = Quaternion.Slerp(moveObject.rotation, Quaternion.LookRotation(Pelrinix.transform.position - moveObject.position), moveObjSpeedRotation * Time.deltaTime); /// enemy move object rotation directoin rotates slowly to  Pelrinix
        transform.position = moveObject.position; // enemy position is move
    }
}
