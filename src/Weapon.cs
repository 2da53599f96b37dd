/*
 * When a weapon hitbox touches something, it advances wall destruction, breaks decor, activates
 * levers, or destroys enemy missiles marked destroyedWeapons. Decor breaks on contact with any
 * weapon, including the ice hammer and familiars.
 */
using UnityEngine;

//Жестяной (шаблон для любого скрипта оружия, которое наносит урон)
public class Weapon : MonoBehaviour
{
    //Герой  
    public GameObject hero;
    public bool IceHammer;
    public bool Familiar;
    public AudioClip FamiliarDamageSound;
    private void OnTriggerEnter2D(Collider2D col)
    {
        //Разрушение стен стенобитом
        if (col.tag == "DestroyWall" && col.GetComponent<DestroyWalls>().damageTaken == false && !IceHammer && !this.Familiar)
        {
            // damageTaken is set before the stage is raised, so a wall advances only one stage
            // until the flag is cleared. Ice-hammer and familiar hits never damage walls.
            col.GetComponent<DestroyWalls>().damageTaken = true;
            col.GetComponent<DestroyWalls>().stage_destr += 1;
            col.GetComponent<DestroyWalls>().destr();
        }

        //Разрушение локаций (горшков, ящиков и т.д.)
        if (col.tag == "Decor")
        {
            col.GetComponent<decorDestr>().destr();
        }

        if (col.tag == "Lever")
        {
            // A Lever gets leverActive(true) and a LeverOne gets its parameterless leverActive. An
            // object with both components gets both calls.
            if (col.GetComponent<Lever>())
            {
                col.GetComponent<Lever>().leverActive(true);
            }
            if (col.GetComponent<LeverOne>())
            {
                col.GetComponent<LeverOne>().leverActive();
            }
        }

        if (col.tag == "EnemyMissile" && col.GetComponent<Arrow>().destroyedWeapons == true)
        {
            col.GetComponent<Arrow>().Destr();
        }
    }
}
