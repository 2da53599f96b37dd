/*
 * Clears both hit flags every frame while the hero's attackAnim is at or below 0.1.
 */
using UnityEngine;

public class enemyDamageTaken : MonoBehaviour
{
    public bool damageTaken;
    public bool FamiliarDmgTaken;

    void Update()
    {
        if (GetComponent<EnemyStats>().hero.GetComponent<PelrinixController>().attackAnim <= 0.1f)
        { damageTaken = false; FamiliarDmgTaken = false; }
    }
}
