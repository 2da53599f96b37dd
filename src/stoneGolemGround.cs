/*
 * Ground sensor for the stone golem: while its trigger overlaps a Ground-tagged collider it sets
 * the golem's OnGround, and it clears it on leaving; it does nothing if stoneGolemCont is absent.
 */
using UnityEngine;

public class stoneGolemGround : MonoBehaviour
{
    public GameObject Enemy;

    private void OnTriggerStay2D(Collider2D col)//касание
    {
        if(col.tag == "Ground" && Enemy.GetComponent<stoneGolemCont>())
        {
            Enemy.GetComponent<stoneGolemCont>().OnGround = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if(col.tag == "Ground" && Enemy.GetComponent<stoneGolemCont>())//пропадание касания
        {
            Enemy.GetComponent<stoneGolemCont>().OnGround = false;
        }
    }
}
