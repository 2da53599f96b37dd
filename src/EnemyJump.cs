/*
 * Launches aggressive enemies straight upward while they stay inside this trigger. On every stay
 * callback it checks the touching collider, which must be tagged Enemy, against a list of enemy
 * controller types, each with its own readiness test. On a match it replaces the enemy's
 * Rigidbody2D velocity with (0, jump), cancelling any horizontal motion. A matching enemy keeps
 * getting the same upward velocity for as long as it overlaps and the conditions hold.
 */
using UnityEngine;

public class EnemyJump : MonoBehaviour
{
    /// <summary>
    /// Vertical speed given to the enemy; a positive value sends it up, and zero only stops it.
    /// </summary>
    public float jump;

    void OnTriggerStay2D(Collider2D col)
    {
        // These six controllers, plus archdemon and Shooter below, are launched only while agr and
        // cooldown are both true.
        if (col.tag == "Enemy" && col.GetComponent<crocoCont>() && col.GetComponent<crocoCont>().agr == true && col.GetComponent<crocoCont>().cooldown == true)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        // If an object carries more than one listed controller, each matching test sets the same
        // velocity again, so the result does not change.
        if (col.tag == "Enemy" && col.GetComponent<spikedCont>() && col.GetComponent<spikedCont>().agr == true && col.GetComponent<spikedCont>().cooldown == true)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        if (col.tag == "Enemy" && col.GetComponent<livRoseCont>() && col.GetComponent<livRoseCont>().agr == true && col.GetComponent<livRoseCont>().cooldown == true)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        if (col.tag == "Enemy" && col.GetComponent<swordCont>() && col.GetComponent<swordCont>().agr == true && col.GetComponent<swordCont>().cooldown == true)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        if (col.tag == "Enemy" && col.GetComponent<magCont>() && col.GetComponent<magCont>().agr == true && col.GetComponent<magCont>().cooldown == true)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        if (col.tag == "Enemy" && col.GetComponent<spearCont>() && col.GetComponent<spearCont>().agr == true && col.GetComponent<spearCont>().cooldown == true)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }

        // dogDemon and archmage only need agr; no cooldown or attack flag is checked.
        if (col.tag == "Enemy" && col.GetComponent<dogDemonCont>() && col.GetComponent<dogDemonCont>().agr == true)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        // Golem, Goon, Scout and Knight are launched only when none of their attack flags is set,
        // so no launch happens while any of those flags is on.
        if (col.tag == "Enemy" && col.GetComponent<stoneGolemCont>() && col.GetComponent<stoneGolemCont>().agr == true && col.GetComponent<stoneGolemCont>().attack_1 == false && col.GetComponent<stoneGolemCont>().attack_2 == false && col.GetComponent<stoneGolemCont>().attack_3 == false)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        if (col.tag == "Enemy" && col.GetComponent<GoonCont>() && col.GetComponent<GoonCont>().agr == true && col.GetComponent<GoonCont>().attack == false)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        if (col.tag == "Enemy" && col.GetComponent<ScoutCont>() && col.GetComponent<ScoutCont>().agr == true && col.GetComponent<ScoutCont>().attack_1 == false && col.GetComponent<ScoutCont>().attack_2 == false)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        if (col.tag == "Enemy" && col.GetComponent<archmageCont>() && col.GetComponent<archmageCont>().agr == true)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        if (col.tag == "Enemy" && col.GetComponent<KnightCont>() && col.GetComponent<KnightCont>().agr == true && col.GetComponent<KnightCont>().attack_1 == false && col.GetComponent<KnightCont>().attack_2 == false && col.GetComponent<KnightCont>().attack_3 == false)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        if (col.tag == "Enemy" && col.GetComponent<archdemonCont>() && col.GetComponent<archdemonCont>().agr == true && col.GetComponent<archdemonCont>().cooldown == true)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        if (col.tag == "Enemy" && col.GetComponent<ShooterCont>() && col.GetComponent<ShooterCont>().agr == true && col.GetComponent<ShooterCont>().cooldown == true)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
        // The mDragon test leaves out agr and depends on cooldown alone.
        if (col.tag == "Enemy" && col.GetComponent<mDragonCont>() && col.GetComponent<mDragonCont>().cooldown == true)
        { col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump); }
    }

}
