/*
 * Tracks one enemy's health and elemental resistances and resolves its trigger contacts with the
 * hero's body, shield, weapons and missiles. OnTriggerEnter2D and OnTriggerStay2D read the hero's
 * stats through the hero field, subtract scaled damage from Health or from the hero, spawn
 * floating damage numbers, and reveal the matching bestiary resistance entries. After a hit, agr
 * wakes or staggers whichever enemy controller sits on the same object. Start snapshots that
 * controller's base speed into startSpeed, which speedChange scales when a poison missile slows
 * the enemy and Update's poison ticks later restore. enemySave and enemyLoad persist and reload
 * bestiary state through PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Looks up every component through GetComponent at each use. Weapon hits need an enemyDamageTaken
/// component on this object, knockback needs a Rigidbody2D, and hero must carry PelrinixStats and
/// PelrinixController.
/// </summary>
public class EnemyStats : MonoBehaviour
{
    /// <summary>
    /// Every damage formula, sound and text prefab here comes from components on this object.
    /// PelrinixStats supplies damage and resistance, PelrinixController supplies flags, sounds and
    /// text, PelrinixMagic supplies the ice skill book, and EnemyKills supplies the kill counts
    /// that enemySave writes.
    /// </summary>
    public GameObject hero;
    /// <summary>
    /// Contact damage dealt to the hero, used as a percentage base. On body contact the hero loses
    /// damage / 100 * damageResist, so damage 20 against damageResist 80 removes 16 health.
    /// </summary>
    public float damage;
    /// <summary>
    /// Subtractions are not clamped, so Health can fall below zero. The Health &gt; 0 checks
    /// throughout stop a depleted enemy from dealing contact damage, taking further hits, ticking
    /// poison or reacting in agr.
    /// </summary>
    public float Health;
    /// <summary>
    /// Chooses which EnemyKills counter enemySave writes, under the key enemy_&lt;id&gt;_kills.
    /// Only IDs 1 to 47 are mapped, and any other value saves no kill count.
    /// </summary>
    public int enemyID;
    /// <summary>
    /// Its EnemyBestiary holds the stateName key. Start treats the mere presence of that
    /// PlayerPrefs key as unlocked, whatever value it holds, and enemySave writes the key once
    /// IsOpen is true.
    /// </summary>
    public Button bestiaryButton;

    /// <summary>
    /// Read only by enemyLoad, which asks its EnemyBestiary to reload.
    /// </summary>
    public Text killsText;
    int kills;
    /// <summary>
    /// Its EnemyBestiary.IsOpen is saved by enemySave and reloaded by enemyLoad; nothing in this
    /// class sets it open.
    /// </summary>
    public Text trophyText;

    /// <summary>
    /// Percentage of the hero's damage that lands for each damage type, with 100 meaning full
    /// damage. Missiles divide by 100 again and multiply by the arrow's damagePercent, so hero
    /// damage 50, ResistFire 80 and damagePercent 120 give 50 / 100 * 80 / 100 * 120 = 48.
    /// ResistCol and ResistRub also scale melee swings, which have no second division.
    /// </summary>
    public float ResistCol = 100;
    public float ResistRub = 100;
    public float ResistFire = 100;
    public float ResistIce = 100;
    public float ResistLightning = 100;
    public float ResistWind = 100;
    public float ResistStone = 100;
    public float ResistLight = 100;
    public float ResistDark = 100;
    /// <summary>
    /// Each Text carries an EnemyBestiary. A hit of the matching type writes the percentage into
    /// both the Text and stateText and sets IsOpen, which enemySave then stores.
    /// </summary>
    public Text ResistColText;
    public Text ResistRubText;
    public Text ResistFireText;
    public Text ResistIceText;
    public Text ResistLightningText;
    public Text ResistWindText;
    public Text ResistStoneText;
    public Text ResistLightText;
    public Text ResistDarkText;

    /// <summary>
    /// Update sets this canvas to zero world rotation every frame, so any rotation of the enemy
    /// carrying it is cancelled.
    /// </summary>
    public Canvas canv;
    /// <summary>
    /// Prefab for this enemy's damage numbers. Copies are parented to textSpawn's parent, while
    /// damage dealt to the hero uses the hero's own text prefab and spawn point.
    /// </summary>
    public Text text;
    public Transform textSpawn;
    /// <summary>
    /// Knockback velocity given to the hero. Body contact uses the full values and a shield hit
    /// uses half; the x sign depends on which side of the enemy the hero is.
    /// </summary>
    public float DamageTakenSpeed;
    public float DamageTakenHeight;
    /// <summary>
    /// Horizontal speed pushed onto this enemy's Rigidbody2D when agr staggers it, always directed
    /// away from the hero with zero vertical velocity.
    /// </summary>
    public float EnemyDamageTakenSpeed;

    /// <summary>
    /// Restores the unlock flag of the main bestiary entry, then records the base movement speed.
    /// Later slows, and the restore after poison, are computed from this snapshot rather than from
    /// an already slowed value.
    /// </summary>
    private void Start()
    {
        if (PlayerPrefs.HasKey(bestiaryButton.GetComponent<EnemyBestiary>().stateName))
        {
            bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        }
        // These are separate ifs, not else-if, so with several listed controllers on one object
        // the last match wins. With none, startSpeed stays 0, but speedChange only touches
        // controllers that are present. Keep this list in step with speedChange, which writes back
        // to the same fields.
        if(this.GetComponent<crocoCont>())
        {
            startSpeed = this.GetComponent<crocoCont>().agrSpeed;
        }
        if (this.GetComponent<spikedCont>())
        {
            startSpeed = this.GetComponent<spikedCont>().agrSpeed;
        }
        if (this.GetComponent<livRoseCont>())
        {
            startSpeed = this.GetComponent<livRoseCont>().agrSpeed;
        }
        if (this.GetComponent<boarCont>())
        {
            startSpeed = this.GetComponent<boarCont>().agrSpeed;
        }
        // The field read differs by controller: walkSpeed here, runSpeed for KatsuroCont and
        // DariusGolemCont, moveObjSpeed for SoaringCont, morayCont and SorcererCont, speed for
        // MovingEnemy, and agrSpeed for the rest.
        if (this.GetComponent<TreantaurController>())
        {
            startSpeed = this.GetComponent<TreantaurController>().walkSpeed;
        }
        if (this.GetComponent<swordCont>())
        {
            startSpeed = this.GetComponent<swordCont>().agrSpeed;
        }
        if (this.GetComponent<magCont>())
        {
            startSpeed = this.GetComponent<magCont>().agrSpeed;
        }
        if (this.GetComponent<dogDemonCont>())
        {
            startSpeed = this.GetComponent<dogDemonCont>().agrSpeed;
        }
        if (this.GetComponent<SoaringCont>())
        {
            startSpeed = this.GetComponent<SoaringCont>().moveObjSpeed;
        }
        if (this.GetComponent<morayCont>())
        {
            startSpeed = this.GetComponent<morayCont>().moveObjSpeed;
        }
        if (this.GetComponent<GoonCont>())
        {
            startSpeed = this.GetComponent<GoonCont>().agrSpeed;
        }
        if (this.GetComponent<KatsuroCont>())
        {
            startSpeed = this.GetComponent<KatsuroCont>().runSpeed;
        }
        if (this.GetComponent<stoneGolemCont>())
        {
            startSpeed = this.GetComponent<stoneGolemCont>().agrSpeed;
        }
        if (this.GetComponent<ScoutCont>())
        {
            startSpeed = this.GetComponent<ScoutCont>().agrSpeed;
        }
        if (this.GetComponent<archmageCont>())
        {
            startSpeed = this.GetComponent<archmageCont>().agrSpeed;
        }
        if (this.GetComponent<KnightCont>())
        {
            startSpeed = this.GetComponent<KnightCont>().agrSpeed;
        }
        if (this.GetComponent<SorcererCont>())
        {
            startSpeed = this.GetComponent<SorcererCont>().moveObjSpeed;
        }
        if (this.GetComponent<archdemonCont>())
        {
            startSpeed = this.GetComponent<archdemonCont>().agrSpeed;
        }
        if (this.GetComponent<ShooterCont>())
        {
            startSpeed = this.GetComponent<ShooterCont>().agrSpeed;
        }
        if (this.GetComponent<DariusGolemCont>())
        {
            startSpeed = this.GetComponent<DariusGolemCont>().runSpeed;
        }
        if (this.GetComponent<spearCont>())
        {
            startSpeed = this.GetComponent<spearCont>().agrSpeed;
        }
        if (this.GetComponent<MovingEnemy>())
        {
            startSpeed = this.GetComponent<MovingEnemy>().speed;
        }
    }

    void Update()
    {
        // Assigning world rotation directly undoes whatever rotation the enemy has picked up,
        // every frame.
        canv.transform.rotation = Quaternion.Euler(0, 0, 0);
        // Poison runs as five ticks spaced at least 0.3 seconds apart, each removing 10% of the
        // hero's current damage stat regardless of resistances. Hero damage 30 gives 3 per tick
        // and 15 in all. Ticking pauses while Health is 0 or below.
        if (poisoned && Health > 0)
        {
            poisonTimer += Time.deltaTime;
            // poisonProks counts ticks already dealt, so this guard allows ticks 0 to 4. Resetting
            // the timer to 0 drops any overshoot past 0.3, so a slow frame rate can only lengthen
            // the gap between ticks.
            if (poisonTimer >= 0.3f && poisonProks <= 4)
            {
                // Health drops by the unrounded amount while the number shown is rounded. With
                // hero damage 25 each tick removes 2.5 but displays 2, since Mathf.RoundToInt
                // rounds halves to the even number.
                Health -= hero.GetComponent<PelrinixStats>().damage / 100 * 10;
                Text itemText = Instantiate(hero.GetComponent<PelrinixController>().textPoison, textSpawn.transform.position, Quaternion.identity, textSpawn.transform.parent);
                itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * 10);
                hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().poisonDamage);
                poisonTimer = 0;
                poisonProks++;
            }
            // The fifth tick raises poisonProks to 5, so this block runs in the same frame. It
            // clears the poison, resets both counters for the next application and restores speed
            // to 100% of startSpeed.
            if (poisonProks > 4)
            {
                poisoned = false;
                speedChange(100);
                poisonTimer = 0;
                poisonProks = 0;
            }
        }
    }

    /// <summary>
    /// Branches on the other collider's tag; a collider tagged anything other than Shield, Weapon
    /// or Missle is ignored. The tag strings must match the scene tags exactly as written.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        // The enemy touched the hero's shield. A reduced hit lands only when the hero is not
        // already hurt, dead, invulnerable or in post-hit cooldown, and this enemy is alive.
        if (col.tag == "Shield")
        {
            if (!hero.GetComponent<PelrinixController>().DamageTaken && !hero.GetComponent<PelrinixController>().Dead && !hero.GetComponent<PelrinixController>().UnDamage && !hero.GetComponent<PelrinixController>().DamageTakenCooldown && Health > 0)
            {
                // Blocked damage is damage / 100 * damageResist / 100 * percentBlock. Damage 20,
                // damageResist 100 and percentBlock 25 give 0.2 * 100 / 100 * 25 = 5. The
                // displayed number repeats the same formula, rounded.
                hero.GetComponent<PelrinixStats>().health -= (damage / 100) * hero.GetComponent<PelrinixStats>().damageResist / 100 * col.GetComponent<ShieldBlock>().percentBlock;
                Text itemText = Instantiate(hero.GetComponent<PelrinixController>().text, hero.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, hero.GetComponent<PelrinixController>().textSpawn.transform.parent);
                itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(damage / 100 * hero.GetComponent<PelrinixStats>().damageResist / 100 * col.GetComponent<ShieldBlock>().percentBlock);
                // dir is the shield's x minus the enemy's x, so a shield to the right, or exactly
                // level, pushes the hero right. The knockback is half that of an unblocked hit.
                float dir = col.transform.position.x - gameObject.transform.position.x;
                if (dir >= 0)
                {
                    hero.GetComponent<Rigidbody2D>().velocity = new Vector2(DamageTakenSpeed / 2, DamageTakenHeight / 2);
                }
                if (dir < 0)
                {
                    hero.GetComponent<Rigidbody2D>().velocity = new Vector2(-DamageTakenSpeed / 2, DamageTakenHeight / 2);
                }
                hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().shieldBlock);
                // Random.Range with int arguments excludes the maximum, so Num is 1, 2 or 3 and
                // exactly one of the three hurt sounds plays after the block sound.
                int Num = UnityEngine.Random.Range(1, 4);
                if (Num == 1)
                {
                    hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().damageTakenSound_1);
                }
                if (Num == 2)
                {
                    hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().damageTakenSound_2);
                }
                if (Num == 3)
                {
                    hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().damageTakenSound_3);
                }
                // Setting the hero's DamageTaken flag closes the guard above. Neither this branch
                // nor OnTriggerStay2D can hit again until the hero controller clears it.
                hero.GetComponent<PelrinixController>().DamageTaken = true;
            }           
        }

        // Weapon hits have three independent paths: ordinary swings, the ice hammer and the
        // familiar. The first two share this enemy's enemyDamageTaken.damageTaken flag, so one
        // gets through until that flag is cleared; the familiar has its own flag.
        if (col.tag == "Weapon" && Health > 0)
        {
            // An ordinary swing counts only while the hero's attack flag is on. IceHammer and
            // Familiar weapons are excluded here and handled below.
            if (hero.GetComponent<PelrinixController>().attack && !gameObject.GetComponent<enemyDamageTaken>().damageTaken && !col.GetComponent<Weapon>().IceHammer && !col.GetComponent<Weapon>().Familiar)
            {
                Text itemText = Instantiate(text, textSpawn.transform.position, Quaternion.identity, textSpawn.transform.parent);
                if (hero.GetComponent<PelrinixController>().type == PelrinixController.AttackType.Stitching)
                {
                    // Stitching scales by ResistCol as a straight percentage, so hero damage 40
                    // with ResistCol 75 removes 30.
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistCol;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistCol);
                    hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().weaponDamageSound);
                    // Landing a typed hit reveals that resistance in the bestiary. The percentage
                    // goes into the entry text, and IsOpen becomes true so enemySave will keep it.
                    ResistColText.GetComponent<EnemyBestiary>().stateText = ResistCol + "%";
                    ResistColText.text = string.Empty + ResistCol + "%";
                    ResistColText.GetComponent<EnemyBestiary>().IsOpen = true;
                }
                if (hero.GetComponent<PelrinixController>().type == PelrinixController.AttackType.Chopping)
                {
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistRub;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistRub);
                    hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().weaponDamageSound);
                    ResistRubText.GetComponent<EnemyBestiary>().stateText = ResistRub + "%";
                    ResistRubText.text = string.Empty + ResistRub + "%";
                    ResistRubText.GetComponent<EnemyBestiary>().IsOpen = true;
                }
                // Punch deals the hero's full damage, ignores resistances and reveals no bestiary
                // entry.
                if (hero.GetComponent<PelrinixController>().type == PelrinixController.AttackType.Punch)
                {
                    Health -= (hero.GetComponent<PelrinixStats>().damage);
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage);
                    hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().KickDownDamage);
                }
                // Set after any swing type so the same swing, still overlapping, cannot damage
                // twice.
                gameObject.GetComponent<enemyDamageTaken>().damageTaken = true;
                if (Health > 0)
                {
                    // Only a surviving enemy reacts. Passing true lets agr play a hurt reaction
                    // and knockback.
                    agr(true);
                }
            }
            // The ice hammer needs no attack flag, only a clear damageTaken flag.
            if (!gameObject.GetComponent<enemyDamageTaken>().damageTaken && col.GetComponent<Weapon>().IceHammer)
            {
                // Storing Health before the hit makes the book experience below equal the Health
                // actually removed by whichever level branch ran.
                float healthBefore = Health;
                Text itemText = Instantiate(text, textSpawn.transform.position, Quaternion.identity, textSpawn.transform.parent);
                // Only book levels 2 to 5 have a damage branch. At any other level Health is
                // unchanged, though the sound, bestiary reveal and agr below still run.
                if (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().level == 2)
                {
                    // Skill damage values are multiplied by 100 to act as percentages.
                    // Skill_1_Damage_LVL_2 of 1.5, hero damage 40 and ResistIce 100 give 0.4 * 100
                    // / 100 * 150 = 60.
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistIce / 100 * (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100);
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistIce / 100 * (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100));
                }
                if (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().level == 3)
                {
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistIce / 100 * (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100);
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistIce / 100 * (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100));
                }
                if (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().level == 4)
                {
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistIce / 100 * (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100);
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistIce / 100 * (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100));
                }
                if (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().level == 5)
                {
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistIce / 100 * (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100);
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistIce / 100 * (hero.GetComponent<PelrinixMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100));
                }
                hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().weaponDamageSound);
                ResistIceText.GetComponent<EnemyBestiary>().stateText = ResistIce + "%";
                ResistIceText.text = string.Empty + ResistIce + "%";
                ResistIceText.GetComponent<EnemyBestiary>().IsOpen = true;
			    // Experience goes to the hero's AdditionalWeapon book, not the IceSkills book, and
			    // stops once that book reaches level 5.
			    if (hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().level < 5)
			    {
                    hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().bookExp(healthBefore - Health);
			    }
                if (Health > 0)
                {
                    agr(true);
                }
                gameObject.GetComponent<enemyDamageTaken>().damageTaken = true;
            }
		    // Familiar hits need no hero attack flag. They are gated only by FamiliarDmgTaken, so
		    // they never use up the melee flag.
		    if (col.GetComponent<Weapon>().Familiar)
            {
                if (!gameObject.GetComponent<enemyDamageTaken>().FamiliarDmgTaken)
                {
                    // The number spawns 1.2 units above the usual spawn point.
                    Text itemText = Instantiate(text, new Vector2(textSpawn.transform.position.x, textSpawn.transform.position.y + 1.2f), Quaternion.identity, textSpawn.transform.parent);
                    // Familiar damage is flat, with no resistance applied and no bestiary reveal.
                    Health -= hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Familiar>().damage;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Familiar>().damage);
				if (hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Familiar>().level < 10)
				{
                    // Below level 10 the familiar earns experience equal to its full damage value,
                    // even when the enemy had less Health left.
                    hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Familiar>().famExp(hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Familiar>().damage);
				}
                    hero.GetComponent<PelrinixController>().play(col.GetComponent<Weapon>().FamiliarDamageSound);
                    gameObject.GetComponent<enemyDamageTaken>().FamiliarDmgTaken = true;
                    if (Health > 0)
                    {
                        agr(true);
                    }
                }
            }
        }

        // Missile hits apply only to a live enemy, and every branch below reads the Arrow
        // component on the collider.
        if (col.tag == "Missle" && Health > 0 && Health > 0)
        {
            // NoText missiles skip damage, text, bestiary reveal and poison entirely. For them
            // only the explosion, destruction, sound and agr steps after this block run.
            if (!col.GetComponent<Arrow>().NoText)
            {
                // Every typed branch computes hero damage / 100 * resistance / 100 *
                // damagePercent, so damagePercent 100 against resistance 100 deals the hero's full
                // damage. Only one branch matches the single damageType.
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.col)
                {
                    // The text spawns at the missile's position. With TextOnEnemy its local
                    // position is instead set from the arrow's textXPosition and textYPosition.
                    Text itemText = Instantiate(text, col.transform.position, Quaternion.identity, textSpawn.transform.parent);
                    if (col.GetComponent<Arrow>().TextOnEnemy)
                    {
                        itemText.GetComponent<RectTransform>().localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition, col.GetComponent<Arrow>().textYPosition);
                    }
                    // Physical missiles reveal ResistCol but grant no book experience.
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistCol / 100 * col.GetComponent<Arrow>().damagePercent;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistCol / 100 * col.GetComponent<Arrow>().damagePercent);
                    ResistColText.GetComponent<EnemyBestiary>().stateText = ResistCol + "%";
                    ResistColText.text = string.Empty + ResistCol + "%";
                    ResistColText.GetComponent<EnemyBestiary>().IsOpen = true;
                }
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.fire)
                {
                    Text itemText = Instantiate(text, col.transform.position, Quaternion.identity, textSpawn.transform.parent);
                    if (col.GetComponent<Arrow>().TextOnEnemy)
                    {
                        itemText.GetComponent<RectTransform>().localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition, col.GetComponent<Arrow>().textYPosition);
                    }
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistFire / 100 * col.GetComponent<Arrow>().damagePercent;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistFire / 100 * col.GetComponent<Arrow>().damagePercent);
                    ResistFireText.GetComponent<EnemyBestiary>().stateText = ResistFire + "%";
                    ResistFireText.text = string.Empty + ResistFire + "%";
                    ResistFireText.GetComponent<EnemyBestiary>().IsOpen = true;
                    
				    // Fire missiles flagged explosiveArrow grant no book experience. Other fire
				    // missiles grant the computed hit amount while the book is below level 5.
				    if (!col.GetComponent<Arrow>().explosiveArrow)
				    {
					    if (hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().level < 5)
					    {
                            hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<PelrinixStats>().damage / 100 * ResistFire / 100 * col.GetComponent<Arrow>().damagePercent);
					    }
				    }
                }
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.ice)
                {
                    Text itemText = Instantiate(text, col.transform.position, Quaternion.identity, textSpawn.transform.parent);
                    if (col.GetComponent<Arrow>().TextOnEnemy)
                    {
                        itemText.GetComponent<RectTransform>().localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition, col.GetComponent<Arrow>().textYPosition);
                    }
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistIce / 100 * col.GetComponent<Arrow>().damagePercent;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistIce / 100 * col.GetComponent<Arrow>().damagePercent);
                    ResistIceText.GetComponent<EnemyBestiary>().stateText = ResistIce + "%";
                    ResistIceText.text = string.Empty + ResistIce + "%";
                    ResistIceText.GetComponent<EnemyBestiary>().IsOpen = true;
                    // Experience here is the computed hit amount, not the Health actually lost, so
                    // a hit larger than the remaining Health still grants the full figure.
                    if (hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().level < 5)
				    {
                        hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<PelrinixStats>().damage / 100 * ResistIce / 100 * col.GetComponent<Arrow>().damagePercent);
				    }
                }
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.lightning)
                {
                    Text itemText = Instantiate(text, col.transform.position, Quaternion.identity, textSpawn.transform.parent);
                    if (col.GetComponent<Arrow>().TextOnEnemy)
                    {
                        // Lightning with TextOnEnemy moves the text to textSpawn's world position
                        // instead of using the arrow offsets the other types apply.
                        itemText.GetComponent<RectTransform>().position = textSpawn.position;
                    }
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistLightning / 100 * col.GetComponent<Arrow>().damagePercent;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistLightning / 100 * col.GetComponent<Arrow>().damagePercent);
                    ResistLightningText.GetComponent<EnemyBestiary>().stateText = ResistLightning + "%";
                    ResistLightningText.text = string.Empty + ResistLightning + "%";
                    ResistLightningText.GetComponent<EnemyBestiary>().IsOpen = true;
                    if (hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().level < 5)
				    {
                        hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<PelrinixStats>().damage / 100 * ResistLightning / 100 * col.GetComponent<Arrow>().damagePercent);
				    }
                }
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.wind)
                {
                    Text itemText = Instantiate(text, col.transform.position, Quaternion.identity, textSpawn.transform.parent);
                    if (col.GetComponent<Arrow>().TextOnEnemy)
                    {
                        itemText.GetComponent<RectTransform>().localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition, col.GetComponent<Arrow>().textYPosition);
                    }
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistWind / 100 * col.GetComponent<Arrow>().damagePercent;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistWind / 100 * col.GetComponent<Arrow>().damagePercent);
                    ResistWindText.GetComponent<EnemyBestiary>().stateText = ResistWind + "%";
                    ResistWindText.text = string.Empty + ResistWind + "%";
                    ResistWindText.GetComponent<EnemyBestiary>().IsOpen = true;
                    if (hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().level < 5)
				    {
                        hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<PelrinixStats>().damage / 100 * ResistWind / 100 * col.GetComponent<Arrow>().damagePercent);
				    }
                }
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.stone)
                {
                    Text itemText = Instantiate(text, col.transform.position, Quaternion.identity, textSpawn.transform.parent);
                    if (col.GetComponent<Arrow>().TextOnEnemy)
                    {
                        itemText.GetComponent<RectTransform>().localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition, col.GetComponent<Arrow>().textYPosition);
                    }
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistStone / 100 * col.GetComponent<Arrow>().damagePercent;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistStone / 100 * col.GetComponent<Arrow>().damagePercent);
                    ResistStoneText.GetComponent<EnemyBestiary>().stateText = ResistStone + "%";
                    ResistStoneText.text = string.Empty + ResistStone + "%";
                    ResistStoneText.GetComponent<EnemyBestiary>().IsOpen = true;
                    if (hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().level < 5)
				    {
                        hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<PelrinixStats>().damage / 100 * ResistStone / 100 * col.GetComponent<Arrow>().damagePercent);
				    }
                }
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.light)
                {
                    Text itemText = Instantiate(text, col.transform.position, Quaternion.identity, textSpawn.transform.parent);
                    if (col.GetComponent<Arrow>().TextOnEnemy)
                    {
                        itemText.GetComponent<RectTransform>().localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition, col.GetComponent<Arrow>().textYPosition);
                    }
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistLight / 100 * col.GetComponent<Arrow>().damagePercent;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistLight / 100 * col.GetComponent<Arrow>().damagePercent);
                    ResistLightText.GetComponent<EnemyBestiary>().stateText = ResistLight + "%";
                    ResistLightText.text = string.Empty + ResistLight + "%";
                    ResistLightText.GetComponent<EnemyBestiary>().IsOpen = true;
                    if (hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().level < 5)
				    {
                        hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<PelrinixStats>().damage / 100 * ResistLight / 100 * col.GetComponent<Arrow>().damagePercent);
				    }
                }
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.dark)
                {
                    Text itemText = Instantiate(text, col.transform.position, Quaternion.identity, textSpawn.transform.parent);
                    if (col.GetComponent<Arrow>().TextOnEnemy)
                    {
                        itemText.GetComponent<RectTransform>().localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition, col.GetComponent<Arrow>().textYPosition);
                    }
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * ResistDark / 100 * col.GetComponent<Arrow>().damagePercent;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * ResistDark / 100 * col.GetComponent<Arrow>().damagePercent);
                    ResistDarkText.GetComponent<EnemyBestiary>().stateText = ResistDark + "%";
                    ResistDarkText.text = string.Empty + ResistDark + "%";
                    ResistDarkText.GetComponent<EnemyBestiary>().IsOpen = true;
                    if (hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().level < 5)
				    {
                        hero.GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<PelrinixStats>().damage / 100 * ResistDark / 100 * col.GetComponent<Arrow>().damagePercent);
				    }
                }
                // Pure damage ignores every resistance: hero damage / 100 * damagePercent, so 50
                // and 60 give 30. It reveals no entry and grants no experience.
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.pure)
                {
                    Text itemText = Instantiate(text, col.transform.position, Quaternion.identity, textSpawn.transform.parent);
                    if (col.GetComponent<Arrow>().TextOnEnemy)
                    {
                        itemText.GetComponent<RectTransform>().localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition, col.GetComponent<Arrow>().textYPosition);
                    }
                    Health -= (hero.GetComponent<PelrinixStats>().damage / 100) * col.GetComponent<Arrow>().damagePercent;
                    itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(hero.GetComponent<PelrinixStats>().damage / 100 * col.GetComponent<Arrow>().damagePercent);
                }
                // Poison restarts the five-tick count and slows the enemy to 70% of startSpeed. A
                // second poison arrow while poisoned restarts the count without stacking the slow,
                // because speedChange sets an absolute fraction.
                if (col.GetComponent<Arrow>().poisonArrow)
                {
                    poison();
                    speedChange(70);
                }
            }
            if (col.GetComponent<Arrow>().type == Arrow.Type.Explosive)
            {
                // An explosive missile spawns its effect under the same parent as the next room's
                // destruction effect. It copies the hero, damagePercent and text offsets into the
                // effect's own Arrow, so the blast's hits use the same numbers, then destroys the
                // original. This also runs for NoText missiles.
                GameObject itemDestr = Instantiate(col.GetComponent<Arrow>().ExplosiveEffect, col.transform.position, Quaternion.identity, hero.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent) as GameObject;
                itemDestr.GetComponent<Arrow>().Pelrinix = hero;
                itemDestr.GetComponent<Arrow>().damagePercent = col.GetComponent<Arrow>().damagePercent;
                itemDestr.GetComponent<Arrow>().textXPosition = col.GetComponent<Arrow>().textXPosition;
                itemDestr.GetComponent<Arrow>().textYPosition = col.GetComponent<Arrow>().textYPosition;
                col.GetComponent<Arrow>().Destr();
            }
            // Plain and onlyEnemyes missiles are removed on contact. Other types, apart from
            // Explosive handled above, are left to continue.
            if (col.GetComponent<Arrow>().type == Arrow.Type.none || col.GetComponent<Arrow>().type == Arrow.Type.onlyEnemyes) { col.GetComponent<Arrow>().Destr(); }
            // The hit sound plays for every missile that reaches this point, whether or not it
            // dealt damage.
            hero.GetComponent<PelrinixController>().play(col.GetComponent<Arrow>().damageSound);
            if (Health > 0)
            {
                // Missiles wake the enemy with false, so agr skips the hurt reaction and knockback
                // that melee hits can trigger. A Bat still attacks, and controllers that only
                // react to aggro still start.
                agr(false);
            }
        }
    }

    /// <summary>
    /// Called on every physics step while the hero's collider overlaps this enemy, so contact
    /// damage repeats for as long as they touch. Only the hero's DamageTaken and
    /// DamageTakenCooldown flags space the hits out, and sliding avoids damage entirely.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Pelrinix")
        {
            //урон по игроку
            if (!hero.GetComponent<PelrinixController>().UnDamage && !col.GetComponent<PelrinixController>().DamageTaken && !col.GetComponent<PelrinixController>().Dead && !col.GetComponent<PelrinixController>().slide && !col.GetComponent<PelrinixController>().DamageTakenCooldown && Health > 0)
            {
                // Unblocked contact damage is damage / 100 * damageResist, so damage 20 with
                // damageResist 80 removes 16. The hero gets full knockback instead of the shield's
                // half.
                col.GetComponent<PelrinixStats>().health -= (damage / 100) * col.GetComponent<PelrinixStats>().damageResist;
                Text itemText = Instantiate(col.GetComponent<PelrinixController>().text, col.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, col.GetComponent<PelrinixController>().textSpawn.transform.parent);
                itemText.GetComponent<Text>().text = "-" + Mathf.RoundToInt(damage / 100 * col.GetComponent<PelrinixStats>().damageResist);
                // dir >= 0 means the hero is to the right or level with the enemy, so it is thrown
                // right; otherwise it is thrown left.
                float dir = col.transform.position.x - gameObject.transform.position.x;
                if (dir >= 0)
                {
                    col.GetComponent<Rigidbody2D>().velocity = new Vector2(DamageTakenSpeed, DamageTakenHeight);
                }
                if (dir < 0)
                {
                    col.GetComponent<Rigidbody2D>().velocity = new Vector2(-DamageTakenSpeed, DamageTakenHeight);
                }
                int Num = UnityEngine.Random.Range(1, 4);
                if (Num == 1)
                {
                    hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().damageTakenSound_1);
                }
                if (Num == 2)
                {
                    hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().damageTakenSound_2);
                }
                if (Num == 3)
                {
                    hero.GetComponent<PelrinixController>().play(hero.GetComponent<PelrinixController>().damageTakenSound_3);
                }
                // Raising DamageTaken here stops the next physics step from dealing the same hit
                // again.
                col.GetComponent<PelrinixController>().DamageTaken = true;
            }
        }
    }

    /// <summary>
    /// Writes unlock flags and this enemy's kill count to PlayerPrefs. It only ever sets keys, so
    /// an entry once saved as unlocked stays unlocked in storage even if IsOpen later turns false.
    /// </summary>
    public void enemySave()
    {
        if (bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            PlayerPrefs.SetInt(bestiaryButton.GetComponent<EnemyBestiary>().stateName, 1);
        }
        // Each enemyID maps to one EnemyKills counter on the hero, and at most one line matches. A
        // new enemy type needs its own line here and its own counter.
        if(enemyID == 1){ PlayerPrefs.SetInt("enemy_1_kills", hero.GetComponent<EnemyKills>().crorosatyrKills);}   //все убийства
        if(enemyID == 2){ PlayerPrefs.SetInt("enemy_2_kills", hero.GetComponent<EnemyKills>().batkills);}
        if(enemyID == 3){ PlayerPrefs.SetInt("enemy_3_kills", hero.GetComponent<EnemyKills>().spikedDinosaurKills);}
        if(enemyID == 4){ PlayerPrefs.SetInt("enemy_4_kills", hero.GetComponent<EnemyKills>().killerFishKills);}
        if(enemyID == 5){ PlayerPrefs.SetInt("enemy_5_kills", hero.GetComponent<EnemyKills>().livingRoseKills);}
        if(enemyID == 6){ PlayerPrefs.SetInt("enemy_6_kills", hero.GetComponent<EnemyKills>().evilTulip);}
        if(enemyID == 7){ PlayerPrefs.SetInt("enemy_7_kills", hero.GetComponent<EnemyKills>().forestDragonKills);}
        if(enemyID == 8){ PlayerPrefs.SetInt("enemy_8_kills", hero.GetComponent<EnemyKills>().hungryBoarKills);}
        if(enemyID == 9){ PlayerPrefs.SetInt("enemy_9_kills", hero.GetComponent<EnemyKills>().TreantaurKills);}
        if(enemyID == 10){ PlayerPrefs.SetInt("enemy_10_kills", hero.GetComponent<EnemyKills>().demonSword);}
        if(enemyID == 11){ PlayerPrefs.SetInt("enemy_11_kills", hero.GetComponent<EnemyKills>().demonArcher);}
        if(enemyID == 12){ PlayerPrefs.SetInt("enemy_12_kills", hero.GetComponent<EnemyKills>().demonMage);}
        if(enemyID == 13){ PlayerPrefs.SetInt("enemy_13_kills", hero.GetComponent<EnemyKills>().soaringDemon);}
        if(enemyID == 14){ PlayerPrefs.SetInt("enemy_14_kills", hero.GetComponent<EnemyKills>().demonBomb);}
        if(enemyID == 15){ PlayerPrefs.SetInt("enemy_15_kills", hero.GetComponent<EnemyKills>().dogDemon);}
        if(enemyID == 16){ PlayerPrefs.SetInt("enemy_16_kills", hero.GetComponent<EnemyKills>().varmac);}
        if(enemyID == 17){ PlayerPrefs.SetInt("enemy_17_kills", hero.GetComponent<EnemyKills>().medusa);}
        if(enemyID == 18){ PlayerPrefs.SetInt("enemy_18_kills", hero.GetComponent<EnemyKills>().zing);}
        if(enemyID == 19){ PlayerPrefs.SetInt("enemy_19_kills", hero.GetComponent<EnemyKills>().moray);}
        if(enemyID == 20){ PlayerPrefs.SetInt("enemy_20_kills", hero.GetComponent<EnemyKills>().demon_merman);}
        if(enemyID == 21){ PlayerPrefs.SetInt("enemy_21_kills", hero.GetComponent<EnemyKills>().macropus);}
        if(enemyID == 22){ PlayerPrefs.SetInt("enemy_22_kills", hero.GetComponent<EnemyKills>().wingedDemon);}
        if(enemyID == 23){ PlayerPrefs.SetInt("enemy_23_kills", hero.GetComponent<EnemyKills>().goon);}
        if(enemyID == 24){ PlayerPrefs.SetInt("enemy_24_kills", hero.GetComponent<EnemyKills>().katsuro);}
        if(enemyID == 25){ PlayerPrefs.SetInt("enemy_25_kills", hero.GetComponent<EnemyKills>().grokor);}
        if(enemyID == 26){ PlayerPrefs.SetInt("enemy_26_kills", hero.GetComponent<EnemyKills>().snake);}
        if(enemyID == 27){ PlayerPrefs.SetInt("enemy_27_kills", hero.GetComponent<EnemyKills>().sorceress);}
        if(enemyID == 28){ PlayerPrefs.SetInt("enemy_28_kills", hero.GetComponent<EnemyKills>().batrider);}
        if(enemyID == 29){ PlayerPrefs.SetInt("enemy_29_kills", hero.GetComponent<EnemyKills>().stoneGolem);}
        if(enemyID == 30){ PlayerPrefs.SetInt("enemy_30_kills", hero.GetComponent<EnemyKills>().iceGun);}
        if(enemyID == 31){ PlayerPrefs.SetInt("enemy_31_kills", hero.GetComponent<EnemyKills>().scout);}
        if(enemyID == 32){ PlayerPrefs.SetInt("enemy_32_kills", hero.GetComponent<EnemyKills>().rider);}
        if(enemyID == 33){ PlayerPrefs.SetInt("enemy_33_kills", hero.GetComponent<EnemyKills>().archmage);}
        if(enemyID == 34){ PlayerPrefs.SetInt("enemy_34_kills", hero.GetComponent<EnemyKills>().dakhag);}
        if(enemyID == 35){ PlayerPrefs.SetInt("enemy_35_kills", hero.GetComponent<EnemyKills>().alchemist);}
        if(enemyID == 36){ PlayerPrefs.SetInt("enemy_36_kills", hero.GetComponent<EnemyKills>().sorcerer);}
        if(enemyID == 37){ PlayerPrefs.SetInt("enemy_37_kills", hero.GetComponent<EnemyKills>().knight);}
        if(enemyID == 38){ PlayerPrefs.SetInt("enemy_38_kills", hero.GetComponent<EnemyKills>().Robot);}
        if(enemyID == 39){ PlayerPrefs.SetInt("enemy_39_kills", hero.GetComponent<EnemyKills>().Jetpack);}
        if(enemyID == 40){ PlayerPrefs.SetInt("enemy_40_kills", hero.GetComponent<EnemyKills>().Aircraft);}
        if(enemyID == 41){ PlayerPrefs.SetInt("enemy_41_kills", hero.GetComponent<EnemyKills>().archdemon);}
        if(enemyID == 42){ PlayerPrefs.SetInt("enemy_42_kills", hero.GetComponent<EnemyKills>().shooter);}
        if(enemyID == 43){ PlayerPrefs.SetInt("enemy_43_kills", hero.GetComponent<EnemyKills>().darius);}
        if(enemyID == 44){ PlayerPrefs.SetInt("enemy_44_kills", hero.GetComponent<EnemyKills>().dariusGolem);}
        if(enemyID == 45){ PlayerPrefs.SetInt("enemy_45_kills", hero.GetComponent<EnemyKills>().garamon);}
        if(enemyID == 46){ PlayerPrefs.SetInt("enemy_46_kills", hero.GetComponent<EnemyKills>().spearman);}
        if(enemyID == 47){ PlayerPrefs.SetInt("enemy_47_kills", hero.GetComponent<EnemyKills>().mDragon);}

        // The trophy entry is saved like the main entry, as 1 under its stateName.
        if(trophyText.GetComponent<EnemyBestiary>().IsOpen)
        {
            PlayerPrefs.SetInt(trophyText.GetComponent<EnemyBestiary>().stateName, 1);
        }

        // An unlocked resistance stores two keys: 1 under stateName, and the current percentage as
        // a float under stateName with P appended.
        if(ResistColText.GetComponent<EnemyBestiary>().IsOpen)
        {
            PlayerPrefs.SetInt(ResistColText.GetComponent<EnemyBestiary>().stateName, 1);
            PlayerPrefs.SetFloat(ResistColText.GetComponent<EnemyBestiary>().stateName + "P", ResistCol);
        }
        if(ResistRubText.GetComponent<EnemyBestiary>().IsOpen)
        {
            PlayerPrefs.SetInt(ResistRubText.GetComponent<EnemyBestiary>().stateName, 1);
            PlayerPrefs.SetFloat(ResistRubText.GetComponent<EnemyBestiary>().stateName + "P", ResistRub);
        }
        if(ResistFireText.GetComponent<EnemyBestiary>().IsOpen)
        {
            PlayerPrefs.SetInt(ResistFireText.GetComponent<EnemyBestiary>().stateName, 1);
            PlayerPrefs.SetFloat(ResistFireText.GetComponent<EnemyBestiary>().stateName + "P", ResistFire);
        }
        if(ResistIceText.GetComponent<EnemyBestiary>().IsOpen)
        {
            PlayerPrefs.SetInt(ResistIceText.GetComponent<EnemyBestiary>().stateName, 1);
            PlayerPrefs.SetFloat(ResistIceText.GetComponent<EnemyBestiary>().stateName + "P", ResistIce);
        }
        if(ResistLightningText.GetComponent<EnemyBestiary>().IsOpen)
        {
            PlayerPrefs.SetInt(ResistLightningText.GetComponent<EnemyBestiary>().stateName, 1);
            PlayerPrefs.SetFloat(ResistLightningText.GetComponent<EnemyBestiary>().stateName + "P", ResistLightning);
        }
        if(ResistWindText.GetComponent<EnemyBestiary>().IsOpen)
        {
            PlayerPrefs.SetInt(ResistWindText.GetComponent<EnemyBestiary>().stateName, 1);
            PlayerPrefs.SetFloat(ResistWindText.GetComponent<EnemyBestiary>().stateName + "P", ResistWind);
        }
        if(ResistStoneText.GetComponent<EnemyBestiary>().IsOpen)
        {
            PlayerPrefs.SetInt(ResistStoneText.GetComponent<EnemyBestiary>().stateName, 1);
            PlayerPrefs.SetFloat(ResistStoneText.GetComponent<EnemyBestiary>().stateName + "P", ResistStone);
        }
        if(ResistLightText.GetComponent<EnemyBestiary>().IsOpen)
        {
            PlayerPrefs.SetInt(ResistLightText.GetComponent<EnemyBestiary>().stateName, 1);
            PlayerPrefs.SetFloat(ResistLightText.GetComponent<EnemyBestiary>().stateName + "P", ResistLight);
        }
        if(ResistDarkText.GetComponent<EnemyBestiary>().IsOpen)
        {
            PlayerPrefs.SetInt(ResistDarkText.GetComponent<EnemyBestiary>().stateName, 1);
            PlayerPrefs.SetFloat(ResistDarkText.GetComponent<EnemyBestiary>().stateName + "P", ResistDark);
        }
    }

    /// <summary>
    /// Asks each bestiary entry linked to this enemy to reload its own state. Nothing here reads
    /// PlayerPrefs directly, and unlike Start it does not set IsOpen itself.
    /// </summary>
    public void enemyLoad()
    {
        bestiaryButton.GetComponent<EnemyBestiary>().loadBedstiary();
        killsText.GetComponent<EnemyBestiary>().loadBedstiary();     //все убийства
        trophyText.GetComponent<EnemyBestiary>().loadBedstiary();

        ResistColText.GetComponent<EnemyBestiary>().loadBedstiary();
        ResistRubText.GetComponent<EnemyBestiary>().loadBedstiary();
        ResistFireText.GetComponent<EnemyBestiary>().loadBedstiary();
        ResistIceText.GetComponent<EnemyBestiary>().loadBedstiary();
        ResistLightningText.GetComponent<EnemyBestiary>().loadBedstiary();
        ResistWindText.GetComponent<EnemyBestiary>().loadBedstiary();
        ResistStoneText.GetComponent<EnemyBestiary>().loadBedstiary();
        ResistLightText.GetComponent<EnemyBestiary>().loadBedstiary();
        ResistDarkText.GetComponent<EnemyBestiary>().loadBedstiary();
    }

    /// <summary>
    /// Wakes the controller on this object and, when dt is true, may stagger it. One roll from 0 to
    /// 100 inclusive is shared by every check in a call. Each controller block is a separate if, so
    /// every controller present has its block run.
    /// </summary>
    void agr(bool dt)
    {
        int Rndmpercent = UnityEngine.Random.Range(0, 101);
        // Start the controller if it is not yet aggressive. On a damaging hit, set its
        // DamageTaken, play its hurt sound through the hero and push the enemy away from the hero.
        if (this.GetComponent<crocoCont>())
        {
            if (!this.GetComponent<crocoCont>().agr)
            {
                this.GetComponent<crocoCont>().start();
            }
            if (dt == true)
            {
                this.GetComponent<crocoCont>().DamageTaken = true;
                hero.GetComponent<PelrinixController>().play(this.GetComponent<crocoCont>().dmgTakenSound);
                // dir > 0 means the hero is to the right, so the enemy gets negative velocity;
                // with dir exactly 0 neither branch sets a velocity.
                float dir = hero.transform.position.x - transform.position.x;
                if (dir > 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                }
                if (dir < 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                }
            }
        }
        // spikedCont, venelteyCont, boarCont, arhcerCont, SorcererCont and BatriderCont are only
        // started here; hits never stagger them.
        if (this.GetComponent<spikedCont>())
        {
            if (!this.GetComponent<spikedCont>().agr)
            {
                this.GetComponent<spikedCont>().start();
            }
        }
        if (this.GetComponent<livRoseCont>())
        {
            if (!this.GetComponent<livRoseCont>().agr)
            {
                this.GetComponent<livRoseCont>().start();
            }
            if (dt == true)
            {
                // livRoseCont staggers on every damaging hit but plays no hurt sound.
                this.GetComponent<livRoseCont>().DamageTaken = true;
                float dir = hero.transform.position.x - transform.position.x;
                if (dir > 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                }
                if (dir < 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                }
            }
        }
        if (this.GetComponent<venelteyCont>())
        {
            if (!this.GetComponent<venelteyCont>().agr)
            {
                this.GetComponent<venelteyCont>().start();
            }
        }
        if (this.GetComponent<boarCont>())
        {
            if (!this.GetComponent<boarCont>().agr)
            {
                this.GetComponent<boarCont>().start();
            }
        }
        if (this.GetComponent<TreantaurController>())
        {
            // TreantaurController is never started here. It staggers only while its cooldown flag
            // is set and the roll is below 50, which is 50 of the 101 possible values.
            if (this.GetComponent<TreantaurController>().cooldown && Rndmpercent < 50)
            {
                if (dt == true)
                {
                    this.GetComponent<TreantaurController>().DamageTaken = true;
                    hero.GetComponent<PelrinixController>().play(this.GetComponent<TreantaurController>().dmgTakenSound);
                    float dir = hero.transform.position.x - transform.position.x;
                    if (dir > 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                    }
                    if (dir < 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                    }
                }
            }
        }
        if (this.GetComponent<swordCont>())
        {
            if (!this.GetComponent<swordCont>().agr)
            {
                this.GetComponent<swordCont>().start();
            }
            if (dt == true)
            {
                this.GetComponent<swordCont>().DamageTaken = true;
                hero.GetComponent<PelrinixController>().play(this.GetComponent<swordCont>().dmgTakenSound);
                float dir = hero.transform.position.x - transform.position.x;
                if (dir > 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                }
                if (dir < 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                }
            }
        }
        if (this.GetComponent<arhcerCont>())
        {
            if (!this.GetComponent<arhcerCont>().agr)
            {
                this.GetComponent<arhcerCont>().start();
            }
        }
        if (this.GetComponent<magCont>())
        {
            if (!this.GetComponent<magCont>().agr)
            {
                this.GetComponent<magCont>().start();
            }
            if (dt == true)
            {
                this.GetComponent<magCont>().DamageTaken = true;
                hero.GetComponent<PelrinixController>().play(this.GetComponent<magCont>().dmgTakenSound);
                float dir = hero.transform.position.x - transform.position.x;
                if (dir > 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                }
                if (dir < 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                }
            }
        }
        if (this.GetComponent<Bat>())
        {
            // Bat.attack is called on every agr, whether or not the hit dealt damage.
            this.GetComponent<Bat>().attack();
        }
        if (this.GetComponent<SoaringCont>())
        {
            // SoaringCont is made aggressive on each call, and its dmgOn reaction fires for every
            // damaging hit.
            this.GetComponent<SoaringCont>().agr = true;
            if (dt == true)
            {
                this.GetComponent<SoaringCont>().dmgOn();
            }
        }
        if (this.GetComponent<demonBombCont>())
        {
            this.GetComponent<demonBombCont>().agr = true;
        }
        if (this.GetComponent<dogDemonCont>())
        {
            if (!this.GetComponent<dogDemonCont>().agr)
            {
                // rot runs only on the first aggro, while agr is still false.
                this.GetComponent<dogDemonCont>().rot();
                this.GetComponent<dogDemonCont>().agr = true;
            }
            // The stagger chance comes from percentToDmg: with 30 the roll succeeds on 0 to 30,
            // which is 31 of 101 values.
            if (Rndmpercent <= this.GetComponent<dogDemonCont>().percentToDmg)
            {
                if (dt == true)
                {
                    this.GetComponent<dogDemonCont>().DamageTaken = true;
                    hero.GetComponent<PelrinixController>().play(this.GetComponent<dogDemonCont>().dmgTakenSound);
                    float dir = hero.transform.position.x - transform.position.x;
                    if (dir > 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                    }
                    if (dir < 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                    }
                }
            }
        }
        if (this.GetComponent<morayCont>())
        {
            this.GetComponent<morayCont>().agr = true;
        }
        if (this.GetComponent<mermanCont>())
        {
            this.GetComponent<mermanCont>().agr = true;
            // mermanCont reacts only when neither attack nor attack_2 is running, so a hit
            // mid-attack does not interrupt it.
            if (!this.GetComponent<mermanCont>().attack && !this.GetComponent<mermanCont>().attack_2)
            {
                if (dt == true)
                {
                    this.GetComponent<mermanCont>().dmgOn();
                }
            }
        }
        if (this.GetComponent<MacropusCOnt>())
        {
            this.GetComponent<MacropusCOnt>().agr = true;
        }
        if (this.GetComponent<WingedDemonCont>())
        {
            this.GetComponent<WingedDemonCont>().agr = true;
        }
        if (this.GetComponent<GoonCont>())
        {
            this.GetComponent<GoonCont>().agr = true;
            // GoonCont staggers on a roll of 50 or less, 51 of 101 values, and only outside its
            // attack.
            if (Rndmpercent <= 50 && !this.GetComponent<GoonCont>().attack)
            {
                if (dt == true)
                {
                    this.GetComponent<GoonCont>().DamageTaken = true;
                    hero.GetComponent<PelrinixController>().play(this.GetComponent<GoonCont>().dmgTakenSound);
                    float dir = hero.transform.position.x - transform.position.x;
                    if (dir > 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                    }
                    if (dir < 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                    }
                }
            }
        }
        if (this.GetComponent<KatsuroCont>())
        {
            // KatsuroCont is never started here. It needs its cooldown flag set and a roll below
            // 55 to stagger.
            if (this.GetComponent<KatsuroCont>().cooldown && Rndmpercent < 55)
            {
                if (dt == true)
                {
                    this.GetComponent<KatsuroCont>().DamageTaken = true;
                    hero.GetComponent<PelrinixController>().play(this.GetComponent<KatsuroCont>().dmgTakenSound);
                    float dir = hero.transform.position.x - transform.position.x;
                    if (dir > 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                    }
                    if (dir < 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                    }
                }
            }
        }
        if (this.GetComponent<SorceressCont>())
        {
            this.GetComponent<SorceressCont>().agr = true;
        }
        if (this.GetComponent<BatriderCont>())
        {
            if (!this.GetComponent<BatriderCont>().agr)
            {
                this.GetComponent<BatriderCont>().start();
            }
        }
        if (this.GetComponent<stoneGolemCont>())
        {
            this.GetComponent<stoneGolemCont>().agr = true;
            // stoneGolemCont staggers on rolls below 40, with knockback but no hurt sound.
            if (dt == true && Rndmpercent < 40)
            {
                this.GetComponent<stoneGolemCont>().DamageTaken = true;
                float dir = hero.transform.position.x - transform.position.x;
                if (dir > 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                }
                if (dir < 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                }
            }
        }
        if (this.GetComponent<ScoutCont>())
        {
            if (!this.GetComponent<ScoutCont>().agr)
            {
                this.GetComponent<ScoutCont>().start();
            }
            // ScoutCont cannot be staggered during a dash.
            if (dt == true && !this.GetComponent<ScoutCont>().dash)
            {
                this.GetComponent<ScoutCont>().DamageTaken = true;
                hero.GetComponent<PelrinixController>().play(this.GetComponent<ScoutCont>().dmgTakenSound);
                float dir = hero.transform.position.x - transform.position.x;
                if (dir > 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                }
                if (dir < 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                }
            }
        }
        if (this.GetComponent<archmageCont>())
        {
            // The first aggro also sets cooldown, so the archmage's first damaging hit always
            // staggers it. Later hits stagger only while cooldown is still set.
            if (!this.GetComponent<archmageCont>().agr)
            {
                this.GetComponent<archmageCont>().agr = true;
                this.GetComponent<archmageCont>().cooldown = true;
            }
            if (dt == true && this.GetComponent<archmageCont>().cooldown)
            {
                this.GetComponent<archmageCont>().DamageTaken = true;
                hero.GetComponent<PelrinixController>().play(this.GetComponent<archmageCont>().dmgTakenSound);
                float dir = hero.transform.position.x - transform.position.x;
                if (dir > 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                }
                if (dir < 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                }
            }
        }
        if (this.GetComponent<alchCont>())
        {
            // alchCont is initialised like the archmage but is never staggered.
            if (!this.GetComponent<alchCont>().agr)
            {
                this.GetComponent<alchCont>().agr = true;
                this.GetComponent<alchCont>().cooldown = true;
            }
        }
        if (this.GetComponent<SorcererCont>())
        {
            if (!this.GetComponent<SorcererCont>().agr)
            {
                this.GetComponent<SorcererCont>().start();
            }
        }
        if (this.GetComponent<KnightCont>())
        {
            if (!this.GetComponent<KnightCont>().agr)
            {
                this.GetComponent<KnightCont>().start();
            }
            // KnightCont staggers only between attacks and on rolls below 40. archdemonCont and
            // ShooterCont below follow the same rule with their own attack flags.
            if (!this.GetComponent<KnightCont>().attack_1 && !this.GetComponent<KnightCont>().attack_2 && !this.GetComponent<KnightCont>().attack_3 && Rndmpercent < 40)
            {
                if (dt == true)
                {
                    this.GetComponent<KnightCont>().DamageTaken = true;
                    hero.GetComponent<PelrinixController>().play(this.GetComponent<KnightCont>().dmgTakenSound);
                    float dir = hero.transform.position.x - transform.position.x;
                    if (dir > 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                    }
                    if (dir < 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                    }
                }
            }
        }
        if (this.GetComponent<MechoTrioCont>())
        {
            // MechoTrioCont is not started here. It staggers only while cooldown is set and the
            // roll is below 35, and plays RobotDmgTaken.
            if (this.GetComponent<MechoTrioCont>().cooldown && Rndmpercent < 35)
            {
                if (dt == true)
                {
                    this.GetComponent<MechoTrioCont>().DamageTaken = true;
                    hero.GetComponent<PelrinixController>().play(this.GetComponent<MechoTrioCont>().RobotDmgTaken);
                    float dir = hero.transform.position.x - transform.position.x;
                    if (dir > 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                    }
                    if (dir < 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                    }
                }
            }
        }
        if (this.GetComponent<archdemonCont>())
        {
            if (!this.GetComponent<archdemonCont>().agr)
            {
                this.GetComponent<archdemonCont>().start();
            }
            if (!this.GetComponent<archdemonCont>().attack_1 && !this.GetComponent<archdemonCont>().attack_2 && !this.GetComponent<archdemonCont>().attack_3 && Rndmpercent < 40)
            {
                if (dt == true)
                {
                    this.GetComponent<archdemonCont>().DamageTaken = true;
                    hero.GetComponent<PelrinixController>().play(this.GetComponent<archdemonCont>().dmgTakenSound);
                    float dir = hero.transform.position.x - transform.position.x;
                    if (dir > 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                    }
                    if (dir < 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                    }
                }
            }
        }
        if (this.GetComponent<ShooterCont>())
        {
            if (!this.GetComponent<ShooterCont>().agr)
            {
                this.GetComponent<ShooterCont>().start();
            }
            if (!this.GetComponent<ShooterCont>().attack_1 && !this.GetComponent<ShooterCont>().attack_2 && Rndmpercent < 40)
            {
                if (dt == true)
                {
                    this.GetComponent<ShooterCont>().DamageTaken = true;
                    hero.GetComponent<PelrinixController>().play(this.GetComponent<ShooterCont>().dmgTakenSound);
                    float dir = hero.transform.position.x - transform.position.x;
                    if (dir > 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                    }
                    if (dir < 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                    }
                }
            }
        }
        if (this.GetComponent<DariusGolemCont>())
        {
            // DariusGolemCont is never started here. It staggers only while cooldown is set and
            // the roll is below 40.
            if (this.GetComponent<DariusGolemCont>().cooldown && Rndmpercent < 40)
            {
                if (dt == true)
                {
                    this.GetComponent<DariusGolemCont>().DamageTaken = true;
                    hero.GetComponent<PelrinixController>().play(this.GetComponent<DariusGolemCont>().dmgTakenSound);
                    float dir = hero.transform.position.x - transform.position.x;
                    if (dir > 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                    }
                    if (dir < 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                    }
                }
            }
        }
        if (this.GetComponent<spearCont>())
        {
            if (!this.GetComponent<spearCont>().agr)
            {
                this.GetComponent<spearCont>().start();
            }
            // spearCont staggers on every damaging hit outside a dash, with no random roll.
            if (!this.GetComponent<spearCont>().dash)
            {
                if (dt == true)
                {
                    this.GetComponent<spearCont>().DamageTaken = true;
                    hero.GetComponent<PelrinixController>().play(this.GetComponent<spearCont>().dmgTakenSound);
                    float dir = hero.transform.position.x - transform.position.x;
                    if (dir > 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0);
                    }
                    if (dir < 0)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Seconds since the last poison tick. poison does not reset it, so a reapplied poison can tick
    /// sooner than 0.3 seconds.
    /// </summary>
    float poisonTimer;
    /// <summary>
    /// Set by poison and cleared by Update after the fifth tick; public, so other components can
    /// read it.
    /// </summary>
    public bool poisoned = false;
    /// <summary>
    /// Base speed captured in Start. speedChange always scales from it, never from the current
    /// speed.
    /// </summary>
    float startSpeed;

    /// <summary>
    /// Poison ticks dealt so far, from 0 up to 5.
    /// </summary>
    int poisonProks;

    /// <summary>
    /// Starts or restarts poison; the caller applies the slow separately.
    /// </summary>
    void poison()
    {
        poisoned = true;
        poisonProks = 0;
    }
    /// <summary>
    /// Sets each present controller's speed field to minusSpeed percent of startSpeed, so 70 with
    /// startSpeed 5 gives 3.5 and 100 restores 5. Because the value is absolute, repeated calls
    /// never compound. When several controllers are present they all get the same value, taken from
    /// whichever one Start read last.
    /// </summary>
    void speedChange(float minusSpeed)
    {
        if (this.GetComponent<crocoCont>())
        {
            this.GetComponent<crocoCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<spikedCont>())
        {
            this.GetComponent<spikedCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<livRoseCont>())
        {
            this.GetComponent<livRoseCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<boarCont>())
        {
            this.GetComponent<boarCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<TreantaurController>())
        {
            this.GetComponent<TreantaurController>().walkSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<swordCont>())
        {
            this.GetComponent<swordCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<dogDemonCont>())
        {
            this.GetComponent<dogDemonCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<magCont>())
        {
            this.GetComponent<magCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<SoaringCont>())
        {
            this.GetComponent<SoaringCont>().moveObjSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<morayCont>())
        {
            this.GetComponent<morayCont>().moveObjSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<GoonCont>())
        {
            this.GetComponent<GoonCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<KatsuroCont>())
        {
            this.GetComponent<KatsuroCont>().runSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<stoneGolemCont>())
        {
            this.GetComponent<stoneGolemCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<ScoutCont>())
        {
            this.GetComponent<ScoutCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<archmageCont>())
        {
            this.GetComponent<archmageCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<KnightCont>())
        {
            this.GetComponent<KnightCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<SorcererCont>())
        {
            this.GetComponent<SorcererCont>().moveObjSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<archdemonCont>())
        {
            this.GetComponent<archdemonCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<ShooterCont>())
        {
            this.GetComponent<ShooterCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<DariusGolemCont>())
        {
            this.GetComponent<DariusGolemCont>().runSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<spearCont>())
        {
            this.GetComponent<spearCont>().agrSpeed = startSpeed / 100 * minusSpeed;
        }
        if (this.GetComponent<MovingEnemy>())
        {
            this.GetComponent<MovingEnemy>().speed = startSpeed / 100 * minusSpeed;
        }
    }
}
