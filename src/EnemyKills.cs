/*
 * Keeps one kill counter per enemy type, numbered 1 to 47, in the public fields. Start fills them
 * from PlayerPrefs and plusKills raises one by one per kill, and both go through addKills. Its
 * switch is the only link between an id and its field, so a new enemy needs a field, a case and a
 * higher loop bound in Start. This component only reads PlayerPrefs; nothing here writes the
 * counts back.
 */
using UnityEngine;

// Счётчики убийств каждого врага (номер врага - enemyID в EnemyStats), хранятся под ключами "enemy_N_kills"
public class EnemyKills : MonoBehaviour
{
    /// <summary>
    /// There are 47 counters, one per id, and the order of these fields follows the ids in the
    /// switch below, from crorosatyrKills (1) to mDragon (47); some names lack the Kills suffix.
    /// </summary>
    public int crorosatyrKills, batkills, spikedDinosaurKills, killerFishKills, livingRoseKills, evilTulip, forestDragonKills, hungryBoarKills, TreantaurKills, demonSword, demonArcher, demonMage;
    public int soaringDemon, demonBomb, dogDemon, varmac, medusa, zing, moray, demon_merman, macropus, wingedDemon, goon, katsuro;
    public int grokor, snake, sorceress, batrider, stoneGolem, iceGun, scout, rider, archmage, dakhag, alchemist, sorcerer;
    public int knight, Robot, Jetpack, Aircraft, archdemon, shooter, darius, dariusGolem, garamon, spearman, mDragon;

    /// <summary>
    /// An id with no saved key is skipped, and its counter keeps whatever it already holds.
    /// </summary>
    void Start()
    {
        //загрузка сохранённых убийств
        for (int id = 1; id <= 47; id++)
        {
            if (PlayerPrefs.HasKey("enemy_" + id + "_kills"))
            {
                addKills(id, PlayerPrefs.GetInt("enemy_" + id + "_kills"));
            }
        }
    }

    /// <summary>
    /// One call counts one kill; an enemyID outside 1 to 47 changes nothing.
    /// </summary>
    public void plusKills(int enemyID)
    {
        addKills(enemyID, 1);
    }

    // прибавляет убийства к счётчику врага (при загрузке - к нулю)
    void addKills(int enemyID, int kills)
    {
        // An id without a case falls through the switch with no effect, and a negative kills value
        // would lower the counter.
        switch (enemyID)
        {
            case 1: crorosatyrKills += kills; break;
            case 2: batkills += kills; break;
            case 3: spikedDinosaurKills += kills; break;
            case 4: killerFishKills += kills; break;
            case 5: livingRoseKills += kills; break;
            case 6: evilTulip += kills; break;
            case 7: forestDragonKills += kills; break;
            case 8: hungryBoarKills += kills; break;
            case 9: TreantaurKills += kills; break;
            case 10: demonSword += kills; break;
            case 11: demonArcher += kills; break;
            case 12: demonMage += kills; break;
            case 13: soaringDemon += kills; break;
            case 14: demonBomb += kills; break;
            case 15: dogDemon += kills; break;
            case 16: varmac += kills; break;
            case 17: medusa += kills; break;
            case 18: zing += kills; break;
            case 19: moray += kills; break;
            case 20: demon_merman += kills; break;
            case 21: macropus += kills; break;
            case 22: wingedDemon += kills; break;
            case 23: goon += kills; break;
            case 24: katsuro += kills; break;
            case 25: grokor += kills; break;
            case 26: snake += kills; break;
            case 27: sorceress += kills; break;
            case 28: batrider += kills; break;
            case 29: stoneGolem += kills; break;
            case 30: iceGun += kills; break;
            case 31: scout += kills; break;
            case 32: rider += kills; break;
            case 33: archmage += kills; break;
            case 34: dakhag += kills; break;
            case 35: alchemist += kills; break;
            case 36: sorcerer += kills; break;
            case 37: knight += kills; break;
            case 38: Robot += kills; break;
            case 39: Jetpack += kills; break;
            case 40: Aircraft += kills; break;
            case 41: archdemon += kills; break;
            case 42: shooter += kills; break;
            case 43: darius += kills; break;
            case 44: dariusGolem += kills; break;
            case 45: garamon += kills; break;
            case 46: spearman += kills; break;
            case 47: mDragon += kills; break;
        }
    }
}
