/*
 * When the player enters, starts boss rush stage one on brObj's BossRush and removes the trigger
 * so the rush starts only once.
 */
using UnityEngine;

public class startBR : MonoBehaviour
{
    public GameObject brObj;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Pelrinix")
        {
            brObj.GetComponent<BossRush>().startB_1();
            Destroy(this.gameObject);
        }
    }
}
