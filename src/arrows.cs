/*
 * Spawns arrow projectiles for shootArrow's integer code: 17 to 19 fire one plain, piercing or
 * explosive arrow along this object's rotation, 20 to 22 fire an up/down pair of that kind, and 23
 * and 24 fire a piercing or explosive trio. Every clone is placed at arrowSpawn, parented under
 * the parent of the destrEffect held by the ObjectDestroyed component on
 * PelrinixStats.nextRoomObjects, and given this GameObject as its Pelrinix. Arrows in pairs and
 * trios get a damagePercent of 60 or 50, and those in a pair or trio that leave the spawn tilted
 * get opposite textYPosition values.
 */
using UnityEngine;

/// <summary>
/// Must sit on a GameObject that also has PelrinixStats, whose nextRoomObjects must carry
/// ObjectDestroyed with a non-null destrEffect, because every shot dereferences that chain without
/// checks.
/// </summary>
public class arrows : MonoBehaviour
{
    /// <summary>
    /// Each prefab here must carry an Arrow component, since every branch calls
    /// GetComponent&lt;Arrow&gt;() on the clone and writes to it at once.
    /// </summary>
    public GameObject arrow; 
    public GameObject piercingArrow;
    public GameObject ExplosiveArrow;
    /// <summary>
    /// All shots start at this position; arrowSpawnUp and arrowSpawnDown contribute only their
    /// rotation, never their position.
    /// </summary>
    public Transform arrowSpawn;
    public Transform arrowSpawnUp;
    public Transform arrowSpawnDown;
    
    /// <summary>
    /// Assigned as destroySound only to explosive arrows from codes 22 and 24; the single explosive
    /// arrow of code 19 keeps the prefab's own value.
    /// </summary>
    public AudioClip expArrow_2;
    
    /// <summary>
    /// Each if tests a distinct value, so a call runs at most one block, and any code other than 17
    /// through 24 spawns nothing.
    /// </summary>
    public void shootArrow(int arrowNumber)
    {

        if (arrowNumber == 17)
            {

            // The parent is looked up afresh on every call, so new arrows follow whatever object
            // nextRoomObjects holds at that moment.
            GameObject shot1 = Instantiate(arrow, arrowSpawn.position, transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent );
            // Set after Instantiate returns, so the clone's Awake and OnEnable run before Pelrinix
            // is assigned, while its Start and later callbacks see it.
            shot1.GetComponent<Arrow>().Pelrinix = gameObject;
        }
        if (arrowNumber == 18)
        {

            GameObject shot2 = Instantiate(piercingArrow, arrowSpawn.position, transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent );
            shot2.GetComponent<Arrow>().Pelrinix = gameObject;
        }
        if (arrowNumber == 19)
        {

            GameObject shot3 = Instantiate(ExplosiveArrow, arrowSpawn.position, transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent );
            shot3.GetComponent<Arrow>().Pelrinix = gameObject;
        }
        if (arrowNumber == 20)
        {

            // Both arrows of the pair leave the same point; only the rotation taken from
            // arrowSpawnUp or arrowSpawnDown differs.
            GameObject shot1 = Instantiate(arrow, arrowSpawn.position, arrowSpawnUp.transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot1.GetComponent<Arrow>().Pelrinix = gameObject;
            // Each arrow of the pair gets damagePercent 60, so two hits total 120 against a single
            // arrow whose prefab value is left untouched.
            shot1.GetComponent<Arrow>().damagePercent = 60f;
            // The up arrow gets +1.25 and the down arrow -1.25, giving the pair opposite signs.
            shot1.GetComponent<Arrow>().textYPosition = 1.25f;

            GameObject shot4 = Instantiate(arrow, arrowSpawn.position, arrowSpawnDown.transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot4.GetComponent<Arrow>().Pelrinix = gameObject;
            shot4.GetComponent<Arrow>().damagePercent = 60f;
            shot4.GetComponent<Arrow>().textYPosition = -1.25f;
        }
        if (arrowNumber == 21)
        {

            GameObject shot2 = Instantiate(piercingArrow, arrowSpawn.position, arrowSpawnUp.transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot2.GetComponent<Arrow>().Pelrinix = gameObject;
            shot2.GetComponent<Arrow>().damagePercent = 60f;
            shot2.GetComponent<Arrow>().textYPosition = 1.25f;

            GameObject shot5 = Instantiate(piercingArrow, arrowSpawn.position, arrowSpawnDown.transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot5.GetComponent<Arrow>().Pelrinix = gameObject;
            shot5.GetComponent<Arrow>().damagePercent = 60f;
            shot5.GetComponent<Arrow>().textYPosition = -1.25f;
        }
        if (arrowNumber == 22)
        {

            GameObject shot3 = Instantiate(ExplosiveArrow, arrowSpawn.position, arrowSpawnUp.transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot3.GetComponent<Arrow>().Pelrinix = gameObject;
            shot3.GetComponent<Arrow>().damagePercent = 60f;
            shot3.GetComponent<Arrow>().textYPosition = 1.25f;
            // Unlike code 19, both explosive arrows of this pair are given expArrow_2 as their
            // destroySound.
            shot3.GetComponent<Arrow>().destroySound = expArrow_2;


            GameObject shot6 = Instantiate(ExplosiveArrow, arrowSpawn.position, arrowSpawnDown.transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot6.GetComponent<Arrow>().Pelrinix = gameObject;
            shot6.GetComponent<Arrow>().damagePercent = 60f;
            shot6.GetComponent<Arrow>().textYPosition = -1.25f;
            shot6.GetComponent<Arrow>().destroySound = expArrow_2;
        }
        if (arrowNumber == 23)
        {

            // The middle arrow of the trio keeps this object's rotation and the prefab's
            // textYPosition; only its damagePercent changes.
            GameObject shot7 = Instantiate(piercingArrow, arrowSpawn.position, transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot7.GetComponent<Arrow>().Pelrinix = gameObject;
            // All three arrows in codes 23 and 24 use 50, so three hits total 150.
            shot7.GetComponent<Arrow>().damagePercent = 50f;


            GameObject shot8 = Instantiate(piercingArrow, arrowSpawn.position, arrowSpawnUp.transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot8.GetComponent<Arrow>().Pelrinix = gameObject;
            shot8.GetComponent<Arrow>().damagePercent = 50f;
            shot8.GetComponent<Arrow>().textYPosition = 1.25f;


            GameObject shot9 = Instantiate(piercingArrow, arrowSpawn.position, arrowSpawnDown.transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot9.GetComponent<Arrow>().Pelrinix = gameObject;
            shot9.GetComponent<Arrow>().damagePercent = 50f;
            shot9.GetComponent<Arrow>().textYPosition = -1.25f;
        }
        if (arrowNumber == 24)
        {

            // Same trio layout as code 23 with the explosive prefab, and every arrow also gets
            // expArrow_2 as destroySound.
            GameObject shot10 = Instantiate(ExplosiveArrow, arrowSpawn.position, transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot10.GetComponent<Arrow>().Pelrinix = gameObject;
            shot10.GetComponent<Arrow>().damagePercent = 50f;
            shot10.GetComponent<Arrow>().destroySound = expArrow_2;


            GameObject shot11 = Instantiate(ExplosiveArrow, arrowSpawn.position, arrowSpawnUp.transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot11.GetComponent<Arrow>().Pelrinix = gameObject;
            shot11.GetComponent<Arrow>().damagePercent = 50f;
            shot11.GetComponent<Arrow>().textYPosition = 1.25f;
            shot11.GetComponent<Arrow>().destroySound = expArrow_2;


            GameObject shot12 = Instantiate(ExplosiveArrow, arrowSpawn.position, arrowSpawnDown.transform.rotation, gameObject.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            shot12.GetComponent<Arrow>().Pelrinix = gameObject;
            shot12.GetComponent<Arrow>().damagePercent = 50f;
            shot12.GetComponent<Arrow>().textYPosition = -1.25f;
            shot12.GetComponent<Arrow>().destroySound = expArrow_2;
        }
    }
}
