/*
 * Spawns the player's spell projectile for a given book number and ties it back to the caster. The
 * book number picks one of eight prefabs: 0 gives the plain magic ball and 9 to 15 give the
 * elemental balls. Each ball is created at the ballSpawn point with this object's rotation. It is
 * placed in the scene under the parent of the destroy effect, reached through
 * PelrinixStats.nextRoomObjects and its ObjectDestroyed component.
 */
using UnityEngine;

public class MagicBalls : MonoBehaviour
{
    /// <summary>
    /// Prefab for book 0. Like the seven elemental prefabs below, it must carry an Arrow component,
    /// because shootBall writes into that component straight after spawning.
    /// </summary>
    public GameObject magicBall;
    public GameObject fireBall;
    public GameObject IceBall;
    public GameObject LightningBall;
    public GameObject WindBall;
    public GameObject StoneBall;
    public GameObject LightBall;
    public GameObject DarkBall;
    /// <summary>
    /// The spawn position comes from this transform, while the rotation comes from the object this
    /// script sits on.
    /// </summary>
    public Transform ballSpawn;

    /// <summary>
    /// Each branch compares against its own number, so at most one ball spawns per call. Any number
    /// outside 0 and 9–15 spawns nothing, for example 1 to 8 or 16.
    /// </summary>
    public void shootBall(int bookNumber)
    {
        if (bookNumber == 0)
        {
            // Parenting the ball under the destroy effect's parent keeps it in the same hierarchy
            // as the next room's objects, so it follows whatever happens to that hierarchy. This
            // needs PelrinixStats.nextRoomObjects to be set and to hold an ObjectDestroyed
            // component.
            GameObject ball = Instantiate(magicBall, ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            // Records this object as the ball's owner in its Arrow component.
            ball.GetComponent<Arrow>().Pelrinix = gameObject;
        }
        if (bookNumber == 9)
        {
            GameObject ball = Instantiate(fireBall, ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            ball.GetComponent<Arrow>().Pelrinix = gameObject;
        }
        if (bookNumber == 10)
        {
            GameObject ball = Instantiate(IceBall, ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            ball.GetComponent<Arrow>().Pelrinix = gameObject;
        }
        if (bookNumber == 11)
        {
            GameObject ball = Instantiate(LightningBall, ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            ball.GetComponent<Arrow>().Pelrinix = gameObject;
        }
        if (bookNumber == 12)
        {
            GameObject ball = Instantiate(WindBall, ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            ball.GetComponent<Arrow>().Pelrinix = gameObject;
        }
        if (bookNumber == 13)
        {
            GameObject ball = Instantiate(StoneBall, ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            ball.GetComponent<Arrow>().Pelrinix = gameObject;
        }
        if (bookNumber == 14)
        {
            GameObject ball = Instantiate(LightBall, ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            ball.GetComponent<Arrow>().Pelrinix = gameObject;
        }
        if (bookNumber == 15)
        {
            GameObject ball = Instantiate(DarkBall, ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            ball.GetComponent<Arrow>().Pelrinix = gameObject;
        }
    }
}
