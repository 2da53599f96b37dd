/*
 * Handles enemy missiles that hit the hero's raised shield. Update enables this object's
 * BoxCollider2D only while the controller has shield set and attackAnim is at least 0.5, so the
 * trigger fires only then. A non-explosive missile with noShield false is absorbed up to
 * limitMissileBlock, and only the excess reaches health. A noShield missile lets percentBlock
 * percent of its damage through. An explosive missile is replaced by its explosion effect. Every
 * hit is ignored while the hero is Dead, already has DamageTaken set, or is on
 * DamageTakenCooldown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldBlock : MonoBehaviour
{
    public GameObject Pelrinix;
    public float percentBlock;
    /// <summary>
    /// Damage at or below this value is absorbed completely; above it, only the excess is taken.
    /// </summary>
    public float limitMissileBlock;
    private float dmg;
    void Update()
    {
        if (Pelrinix.GetComponent<PelrinixController>().shield == true && Pelrinix.GetComponent<PelrinixController>().attackAnim >= 0.5f)
        {
            GetComponent<BoxCollider2D>().enabled = true;
        }
        else
        {
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "EnemyMissile" && Pelrinix.GetComponent<PelrinixController>().Dead == false && Pelrinix.GetComponent<PelrinixController>().DamageTaken == false && Pelrinix.GetComponent<PelrinixController>().DamageTakenCooldown == false && col.GetComponent<Arrow>().type != Arrow.Type.Explosive)
        {
            if(col.GetComponent<Arrow>().noShield == false)
            {
                if(col.GetComponent<Arrow>().damageType == Arrow.DamageType.col)
                {
                    // Damage is damagePercent percent of the hero's damageResist for col missiles,
                    // or of magicResist for fire missiles.
                    dmg = col.GetComponent<Arrow>().damagePercent / 100 * Pelrinix.GetComponent<PelrinixStats>().damageResist;
                }
                if(col.GetComponent<Arrow>().damageType == Arrow.DamageType.fire)
                {
                    dmg = col.GetComponent<Arrow>().damagePercent / 100 * Pelrinix.GetComponent<PelrinixStats>().magicResist;
                }

                // Example: dmg 12 with a limit of 15 destroys the missile and plays only the block
                // sound. Health is unchanged and DamageTaken stays false.
                if(dmg <= limitMissileBlock)
                {
                    col.GetComponent<Arrow>().Destr();
                    Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().shieldBlock);
                }
                if(dmg > limitMissileBlock)
                {
                    // Example: dmg 20 with a limit of 15 takes 5 from health and spawns a "-5"
                    // text at textSpawn, under textSpawn's parent.
                    Pelrinix.GetComponent<PelrinixStats>().health -= dmg - limitMissileBlock;
                    Text dmg_text = Instantiate(Pelrinix.GetComponent<PelrinixController>().text, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent) as Text;
                    dmg_text.text = "-" + Mathf.RoundToInt(dmg - limitMissileBlock);
                    // Once DamageTaken is set, the guard at the top rejects further missiles until
                    // the flag is cleared.
                    Pelrinix.GetComponent<PelrinixController>().DamageTaken = true;
                    col.GetComponent<Arrow>().Destr();
                    Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().shieldBlock);
                    // Random.Range with int bounds excludes the maximum, so a is 1, 2 or 3 and
                    // exactly one hurt sound plays.
                    int a = Random.Range(1, 4);
                    if (a == 1) { Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_1) ; }
                    if (a == 2) { Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_2); }
                    if (a == 3) { Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_3); }
                    float xdistance;
                    xdistance = Pelrinix.transform.position.x - col.transform.position.x;
                    // A value of zero or more means the hero is level with the missile or to its
                    // right, so he is pushed right; otherwise he is pushed left. Both cases
                    // replace the velocity with half of the Arrow's textXPosition and
                    // textYPosition.
                    if(xdistance >= 0)
                    {
                        Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2(col.GetComponent<Arrow>().textXPosition / 2, col.GetComponent<Arrow>().textYPosition / 2);
                    }
                    if (xdistance < 0)
                    {
                        Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2(-col.GetComponent<Arrow>().textXPosition / 2, col.GetComponent<Arrow>().textYPosition / 2);
                    }
                }
            }
            if (col.GetComponent<Arrow>().noShield == true)
            {
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.col)
                {
                    dmg = col.GetComponent<Arrow>().damagePercent / 100 * Pelrinix.GetComponent<PelrinixStats>().damageResist;
                }
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.fire)
                {
                    dmg = col.GetComponent<Arrow>().damagePercent / 100 * Pelrinix.GetComponent<PelrinixStats>().magicResist;
                }
                // Example: dmg 20 with percentBlock 25 takes 5 from health. limitMissileBlock
                // plays no part in this branch.
                Pelrinix.GetComponent<PelrinixStats>().health -= dmg / 100 * percentBlock;
                Text dmg_text_2 = Instantiate(Pelrinix.GetComponent<PelrinixController>().text, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent) as Text;
                dmg_text_2.text = "-" + Mathf.RoundToInt(dmg / 100 * percentBlock);

                float xdistance;
                xdistance = Pelrinix.transform.position.x - col.transform.position.x;
                if (xdistance >= 0)
                {
                    Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2(col.GetComponent<Arrow>().textXPosition / 2, col.GetComponent<Arrow>().textYPosition / 2);
                }
                if (xdistance < 0)
                {
                    Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2(-col.GetComponent<Arrow>().textXPosition / 2, col.GetComponent<Arrow>().textYPosition / 2);
                }

                Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().shieldBlock);
                int a = Random.Range(1, 4);
                if (a == 1) { Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_1); }
                if (a == 2) { Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_2); }
                if (a == 3) { Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_3); }

                Pelrinix.GetComponent<PelrinixController>().DamageTaken = true;
            }
        }
        // This block's Explosive check is the opposite of the one above, so at most one block runs
        // per contact.
        if (col.tag == "EnemyMissile" && Pelrinix.GetComponent<PelrinixController>().Dead == false && col.GetComponent<Arrow>().type == Arrow.Type.Explosive && Pelrinix.GetComponent<PelrinixController>().DamageTaken == false && Pelrinix.GetComponent<PelrinixController>().DamageTakenCooldown == false)
        {
            // The explosion is parented next to destrEffect of the next room's ObjectDestroyed,
            // and its own Arrow gets the hero reference. This method deals no damage for explosive
            // missiles.
            GameObject boom = Instantiate(col.GetComponent<Arrow>().ExplosiveEffect, col.transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            boom.GetComponent<Arrow>().Pelrinix = Pelrinix;
            col.GetComponent<Arrow>().Destr();
        }

        
    }
}
