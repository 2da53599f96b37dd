/*
 * On entering this trigger, snaps any living Enemy-tagged object that has a MovingEnemy component
 * to the fixed Euler angles rotX, rotY, rotZ.
 */
using UnityEngine;

public class enemyRotate : MonoBehaviour
{
    public float rotX;
    public float rotY;
    public float rotZ;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Enemy" && col.GetComponent<MovingEnemy>() && col.GetComponent<EnemyStats>().Health > 0)
        {
           col.transform.rotation =  Quaternion.Euler(rotX, rotY, rotZ);
     
        }
        

    }

}
