/*
 * Drives whole combat scenes frame by frame through the shared TestScene helpers. Each fact builds
 * a hero, gear and usually a knight, then steps the engine with Engine.Run or Engine.Frame. It
 * fakes input and contacts with Input, Scene.Tap, Touch and Hit, then checks health, texts, flags
 * and saved prefs. Expected values are written as the arithmetic they come from, so each assert
 * records its rule, such as damage scaled by a resistance percent or a flat shield cut. Order
 * matters inside each fact: waits between hits let cooldowns lapse, and Restart splits a fact into
 * a saving run and a loading run.
 */
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class CombatTests : TestScene
    {
        [Fact]
        public void SwordSwingHurtsKnightOncePerSwingByResistanceWakesAndKnocksItBack()
        {
            // Seeds Unity's random generator so any random choice made during the swings repeats
            // the same way on each run.
            Random.InitState(1);
            Hero h = Scene.BuildHero();
            Scene.Gear(h, "Sword", 3, "MainWeapon", Enquipment.WeaponType.Stitching, damage: 5).enquip();
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(3, 0));
            EnemyStats enemy = knight.GetComponent<EnemyStats>();
            // ResistCol 50 is the factor behind the 0.5 in the asserts below, and
            // EnemyDamageTakenSpeed 8 is the knockback speed checked after the first hit.
            enemy.ResistCol = 50; enemy.EnemyDamageTakenSpeed = 8; knight.DamageTakenTime = 0.5f;
            // A breakable decoration to the hero's left holding three items, used later for the
            // DecorationBroken count.
            decorDestr pot = Scene.Decor(h, new Vector2(-2, 0), Scene.Item(h, "herb"), Scene.Item(h, "ore"), Scene.Item(h, "flask"));
            Engine.Run(2);

            // First swing: 30 - 15 * 0.5 leaves 22.5 health.
            Hit(h, knight.gameObject);
            Assert.Equal(30 - 15 * 0.5f, enemy.Health);
            // Health falls by 7.5 but the floating text reads -8, so the text holds a whole number
            // rather than the exact loss.
            Assert.Equal("-8", Spawned("enemyDamageText").Single().GetComponent<Text>().text);
            Assert.Equal("50%", enemy.ResistColText.text);
            Assert.True(knight.agr);
            Assert.True(knight.DamageTaken);
            // The knight is pushed right at exactly its EnemyDamageTakenSpeed of 8.
            Assert.Equal(8, knight.GetComponent<Rigidbody2D>().velocity.x);

            // A second Hit within the same swing leaves health at 22.5, which is the
            // once-per-swing rule.
            Hit(h, knight.gameObject);
            Assert.Equal(22.5f, enemy.Health);

            Touch(h.weaponCollider, pot.gameObject);
            // Thirty frames give the pot time to break, and Unity's overloaded bool makes
            // Assert.False pass once the object is destroyed.
            Engine.Run(30);
            Assert.False(pot);
            Assert.Equal(1, h.statistics.DecorationBroken);

            // After the wait a new swing lands again: 22.5 - 7.5 = 15.
            Hit(h, knight.gameObject);
            Assert.Equal(15, enemy.Health);

            // the shield key let go with no shield held stalls no swing
            Engine.Run(30);
            // Keypad2 is the key that raises the shield in the facts below, and Keypad4 is the
            // attack key; both are pressed together and then released.
            Input.Press(KeyCode.Keypad2);
            Input.Press(KeyCode.Keypad4);
            Engine.Frame();
            Input.Release(KeyCode.Keypad2);
            Input.Release(KeyCode.Keypad4);
            Engine.Frame();
            // Sampling attackAnim across one frame shows whether the swing animation is advancing.
            float swing = h.ctl.attackAnim;
            Engine.Frame();
            Assert.True(h.ctl.attackAnim > swing);
        }
    
        [Fact]
        public void BowShootsFlyingArrowThatHurtsByDamageTypeAndPoisonsWithoutArrowsSaysSo()
        {
            Hero h = Scene.BuildHero();
            // The returned quiver holds the arrow prefab that is made poisonous further down.
            arrows quiver = Scene.Combat.Bow(h);
            Scene.Gear(h, "Bow", 4, "MainWeapon", Enquipment.WeaponType.Bow, damage: 5).enquip();
            Enquipment arrowGear = Scene.Gear(h, "Arrows", 17, "AdditionalWeapon", Enquipment.WeaponType.Arrow);
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(12, 0));
            EnemyStats enemy = knight.GetComponent<EnemyStats>();
            enemy.ResistCol = 60; knight.agrSpeed = 10;
            Engine.Run(2);

            // Tapping attack before any arrows are equipped only spawns the no-arrows text, and
            // h.ctl.attack stays false.
            Scene.Tap(KeyCode.Keypad4);
            Assert.Single(Spawned("textNoArrows"));
            Assert.False(h.ctl.attack);

            // Once arrows are equipped the same tap shoots: ten frames let the arrow spawn, and
            // five more show it moving right, toward the knight at x 12.
            arrowGear.enquip();
            Scene.Tap(KeyCode.Keypad4);
            Engine.Run(10);
            GameObject shot = Spawned("arrow").Single();
            float x = shot.transform.position.x;
            Engine.Run(5);
            Assert.True(shot.transform.position.x > x);
            Touch(shot, knight);
            // With ResistCol 60 the hit is 15 * 0.6 = 9, leaving 21.
            Assert.Equal(30 - 15 * 0.6f, enemy.Health);
            Assert.True(knight.agr);

            // Setting poisonArrow on the quiver's prefab makes the arrow shot after this
            // poisonous.
            quiver.arrow.GetComponent<Arrow>().poisonArrow = true;
            Engine.Run(20);
            Scene.Tap(KeyCode.Keypad4);
            Engine.Run(10);
            Touch(Spawned("arrow").Last(), knight.gameObject);
            // The poison arrow takes the same 9, so 21 - 9 = 12, and the knight's agrSpeed drops
            // from 10 to 7 while poisoned.
            Assert.Equal(21 - 9, enemy.Health);
            Assert.True(enemy.poisoned);
            Assert.Equal(7, knight.agrSpeed, 3);
            Engine.Run(100);
            // Over 100 frames, five poison ticks (one textPoison each) take 1.5 apiece, so 12 -
            // 7.5 = 4.5; then poison ends and agrSpeed is back to 10.
            Assert.Equal(12 - 5 * 1.5f, enemy.Health, 3);
            Assert.Equal(5, Spawned("textPoison").Count);
            Assert.False(enemy.poisoned);
            Assert.Equal(10, knight.agrSpeed, 3);
        }
    
        [Fact]
        public void StaffSpendsManaOnBallThatHurtsAndWithoutManaSaysSo()
        {
            Hero h = Scene.BuildHero();
            Scene.Combat.Staff(h);
            Scene.Gear(h, "Staff", 5, "MainWeapon", Enquipment.WeaponType.Staff, damage: 5).enquip();
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(12, 0));
            EnemyStats enemy = knight.GetComponent<EnemyStats>();
            Engine.Run(2);

            // One cast leaves the hero at 45 mana, and the single magicBall takes a plain 15 off
            // the knight, which has no resistance set here.
            Scene.Tap(KeyCode.Keypad4);
            Engine.Run(15);
            Assert.Equal(45, h.stats.mana);
            GameObject ball = Spawned("magicBall").Single();
            Touch(ball, knight);
            Assert.Equal(30 - 15, enemy.Health, 3);
            Assert.True(knight.agr);

            // Four mana is too little for a cast: the tap spawns textNoMana, no ball appears
            // beside the first, and mana stays 4.
            h.stats.mana = 4;
            Engine.Run(30);
            Scene.Tap(KeyCode.Keypad4);
            Engine.Run(15);
            Assert.Single(Spawned("textNoMana"));
            Assert.Single(Spawned("magicBall"));
            Assert.Equal(4, h.stats.mana);
        }
    
        [Fact]
        public void RaisedShieldStopsWeakMissileAndCutsStrongOneByDamageType()
        {
            Hero h = Scene.BuildHero();
            ShieldBlock shield = Scene.Combat.ShieldPart(h, 30, 4);
            Scene.Gear(h, "Shield", 6, "AdditionalWeapon", Enquipment.WeaponType.Shield).enquip();
            // MainMagicResistance is zeroed before the fire missile below.
            h.stats.MainMagicResistance = 0;
            Engine.Run(2);

            // Holding Keypad2 for six frames raises the shield, seen as its BoxCollider2D turning
            // on.
            Input.Press(KeyCode.Keypad2);
            Engine.Run(6);
            Assert.True(shield.GetComponent<BoxCollider2D>().enabled);

            // A damage-4 missile is fully stopped: it is destroyed on the next frame and the hero
            // keeps all 100 health.
            Arrow stone = Scene.EnemyMissile(h, new Vector2(2, 0), 4);
            Touch(stone, shield);
            Engine.Frame();
            Assert.False(stone);
            Assert.Equal(100, h.stats.health);

            Touch(Scene.EnemyMissile(h, new Vector2(2, 0), 20), shield);
            // A damage-20 missile gets through as 20 scaled by damageResist as a percent, less a
            // flat 4, and the hero still gets the DamageTaken flag.
            float blocked = 20 / 100f * h.stats.damageResist - 4;
            Assert.Equal(100 - blocked, h.stats.health, 3);
            Assert.True(h.ctl.DamageTaken);

            // After 60 frames the shield is still up because Keypad2 was never released.
            Engine.Run(60);
            Assert.True(shield.GetComponent<BoxCollider2D>().enabled);
            Arrow fire = Scene.EnemyMissile(h, new Vector2(2, 0), 20);
            // A fire missile skips the damageResist scaling: the hero loses 20 - 4 = 16 more.
            fire.damageType = Arrow.DamageType.fire;
            Touch(fire, shield);
            Assert.Equal(100 - blocked - (20 - 4), h.stats.health, 3);
        }
    
        [Fact]
        public void KnightContactHurtsHeroAfterEachCooldownAndRaisedShieldSoftensIt()
        {
            Hero h = Scene.BuildHero();
            ShieldBlock shield = Scene.Combat.ShieldPart(h, 30, 4);
            Scene.Gear(h, "Shield", 6, "AdditionalWeapon", Enquipment.WeaponType.Shield).enquip();
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(1, 0));
            EnemyStats enemy = knight.GetComponent<EnemyStats>();
            // DamageTakenSpeed 12 is the speed the hero is thrown back at, seen as -12 below since
            // the knight stands to its right.
            enemy.DamageTakenSpeed = 12; enemy.DamageTakenHeight = 6;
            Engine.Run(2);
            // One contact blow: 10 scaled by the hero's damageResist as a percent, shown as -9 in
            // the damage text.
            float blow = 10 / 100f * h.stats.damageResist;

            Touch(h.go, knight);
            Engine.Frame();
            Assert.Equal(100 - blow, h.stats.health, 3);
            Assert.Equal("-9", Spawned("damageText").Single().GetComponent<Text>().text);
            Assert.Equal(-12, h.go.GetComponent<Rigidbody2D>().velocity.x);
            // While contact holds, 40 more frames bring no second blow, but by frame 60 the next
            // blow lands, so the cooldown ends between the two.
            Engine.Run(40);
            Assert.Equal(100 - blow, h.stats.health, 3);
            Engine.Run(20);
            Assert.Equal(100 - 2 * blow, h.stats.health, 3);

            // Engine.Part ends the contact, and 60 frames let the cooldown run out before the
            // shielded touch.
            Engine.Part(h.body, enemy.GetComponent<Collider2D>());
            Engine.Run(60);
            Input.Press(KeyCode.Keypad2);
            Engine.Run(6);
            // With the shield raised and touching the knight, the next blow is cut to 30 percent:
            // blow * 0.3.
            Touch(shield.gameObject, knight);
            Touch(h.go, knight);
            Engine.Frame();
            Assert.Equal(100 - 2 * blow - blow * 0.3f, h.stats.health, 3);
        }
    
        [Fact]
        public void FamiliarMirrorsAttackHurtsKnightGainsExpAndStopsAtLevelTen()
        {
            Hero h = Scene.BuildHero();
            Familiar owl = Scene.Combat.FamiliarGear(h, "Owl", 30, 50, 10, 0);
            // Level 8 with MaxExp 100 leaves two level-ups before the cap at 10.
            owl.level = 8; owl.MaxExp = 100;
            owl.GetComponent<Enquipment>().enquip();
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(3, 0), 1000);
            EnemyStats enemy = knight.GetComponent<EnemyStats>();
            // The familiar's claws are found by object name; they carry its hits.
            GameObject claws = Engine.Objects.Single(g => g.name == "FamiliarWeapon");
            Engine.Run(2);

            // Expected damage of each of five swings: it rises by 10 at each of the two level-ups,
            // from 50 to 60 to 70.
            float[] hits = { 50, 50, 60, 60, 70 };
            float health = 1000;
            for (int i = 0; i < hits.Length; i++)
            {
                Scene.Tap(KeyCode.Keypad4);
                Engine.Run(2);
                // The familiar copies the hero's attack animation value.
                Assert.Equal(h.ctl.attackAnim, owl.attackAnim);
                // Two touches in one swing count once, and Engine.Part separates the claws so the
                // next swing's touch counts again.
                Touch(claws, knight);
                Touch(claws, knight);
                Engine.Part(claws.GetComponent<Collider2D>(), enemy.GetComponent<Collider2D>());
                health -= hits[i];
                Assert.Equal(health, enemy.Health);
                // Forty frames per swing let the next attack start.
                Engine.Run(40);
            }
            // After the last swing the familiar sits at level 10 with Exp pinned at 100/100, and
            // the upgrade counter reads 1.
            Assert.Equal(10, owl.level);
            Assert.Equal(100, owl.Exp);
            Assert.Equal("10", owl.levelText.text);
            Assert.Equal("100/100", owl.ExpText.text);
            Assert.Equal(1, h.statistics.FamiliarsUpgraded);
        }
    
        [Fact]
        public void KillRaisesLevelWithStatsBarsAndTextsAndBuffsAndPoisonWearOff()
        {
            // Sound is switched on so the level-up sound reaches the camera's AudioSource and can
            // be checked.
            PlayerPrefs.SetInt("sound", 1);
            Hero h = Scene.BuildHero();
            // buffTextENG None is the status text expected back once the buff ends.
            h.stats.mana = 20; h.stats.buffTextENG = "None";
            BoxCollider2D body = Scene.HurtBox(h);
            itemScript potion = Scene.Item(h, "BuffPotion", itemScript.ItemType.buffPotion);
            // A one-use potion with buffDamage 5, buffManaRegen 10 and buffTime 1, checked while
            // on and after it wears off.
            potion.number = 1; potion.buffDamage = 5; potion.buffManaRegen = 10; potion.buffTime = 1;
            potion.buffTextENG = "Strength";
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(3, 0), 5);
            // Killing the 5-health knight gives 120 exp.
            knight.expForKill = 120;
            Engine.Run(2);

            Hit(h, knight.gameObject);
            Engine.Run(2);
            PelrinixStats s = h.stats;
            // One level up: Exp 20 remains and MaxExp becomes 180, and damage, armor, magic
            // resistance, health and mana take the listed level 2 values.
            Assert.Equal(2, s.level);
            Assert.Equal(20, s.Exp, 3);
            Assert.Equal(180, s.MaxExp);
            Assert.Equal(new[] { 11, 5.75f, 5.5f, 115, 115, 57, 27 }, new[] { s.damage, s.armor, s.magicResistance, s.maxHealth, s.health, s.maxMana, s.mana });
            Assert.Equal("2", s.LevelCounterInGame.text);
            // Stat texts show whole numbers, so armor 5.75 reads 6.
            Assert.Equal(new[] { "11", "6", "2", "20/180", "115/115" }, new[] { s.damageTextInStats.text, s.armorTextInStats.text, s.LevelInStats.text, s.ExpInStats.text, s.healthTextInSlider.text });
            // The in-game bar fills by Exp over MaxExp: 20 / 180.
            Assert.Equal(20 / 180f, s.ExpCounterInGame.fillAmount, 3);
            Assert.Single(Spawned("levelUpText"));
            Assert.Equal(s.lvlUpSound, h.cam.GetComponent<AudioSource>().lastPlayed);

            // The potion adds its buffDamage 5 to 11, giving 16.
            potion.useItem();
            Assert.Equal(16, s.damage);
            Assert.Equal("Strength", s.buffTextStatus.text);
            Engine.Run(10);
            // Ten frames of buffed regen lift mana above 27, and the slider text shows the rounded
            // value out of 57.
            Assert.True(s.mana > 27);
            Assert.Equal(Mathf.RoundToInt(s.mana) + "/57", s.manaTextInSlider.text);
            // After 55 frames in all the buff is gone: damage is back to 11, manaRegen is 0, the
            // status reads None, and mana stops rising.
            Engine.Run(45);
            Assert.False(s.buff);
            Assert.Equal(11, s.damage);
            Assert.Equal(0, s.manaRegen);
            Assert.Equal("None", s.buffTextStatus.text);
            float mana = s.mana;
            Engine.Run(5);
            Assert.Equal(mana, s.mana);

            Arrow shot = Scene.EnemyMissile(h, Vector2.zero, 9);
            // A poison missile with poisonDamagePercent 10 and debuffDuration 2.
            shot.poison = true; shot.poisonDamagePercent = 10; shot.debuffDuration = 2;
            Touch(shot, body);
            Engine.Frame();
            Part(shot, body);
            // Impact damage: 9 scaled by damageResist as a percent, taken off 115.
            float hurt = 115 - 9 / 100f * s.damageResist;
            Assert.Equal(hurt, s.health, 3);
            Assert.True(s.poison);
            Engine.Run(55);
            // After 55 frames one tick has landed: 115 / 100 * 10 / 100 * magicResist.
            Assert.Equal(hurt - 115 / 100f * 10 / 100 * s.magicResist, s.health, 3);
            Engine.Run(50);
            // After 50 more frames the poison ends, and the debuff status returns to Normal and
            // hides.
            Assert.False(s.poison);
            Assert.Equal("Normal", s.debuffTextStatus.text);
            Assert.False(s.debuffStatus.activeSelf);
        }
    
        [Fact]
        public void AdReadyAfterThreeMinutesPaysGoldAndExpAndRaisesNextReward()
        {
            // Prolog 1 and an adtimer of 0 set up the saved ad state that is read when the hero is
            // built.
            PlayerPrefs.SetInt("Prolog", 1);
            PlayerPrefs.SetFloat("adtimer", 0);
            Hero h = Scene.BuildHero();
            // At 0.5 s per frame, 359 frames is 179.5 s and not yet ready; two more make 180.5 s,
            // past three minutes, and adrdy is saved as 1.
            Time.frameSeconds = 0.5f;
            Engine.Run(359);
            Assert.False(h.ctl.adIsReady);
            Engine.Run(2);
            Assert.True(h.ctl.adIsReady);
            Assert.Equal(1, PlayerPrefs.GetInt("adrdy"));

            // Restarting and rebuilding the hero pays the pending reward once: 100 gold and 25
            // exp, with adrdy back to 0.
            Restart();
            h = Scene.BuildHero();
            Time.frameSeconds = 0.5f;
            Engine.Run(1);
            Assert.Equal(100, h.stats.gold);
            Assert.Equal(25, h.stats.Exp);
            Assert.False(h.ctl.adIsReady);
            Assert.Equal(0, PlayerPrefs.GetInt("adrdy"));

            // After another three minutes adv pays the next reward, 125 gold and 40 exp, and saves
            // the following one as 150 and 55.
            Engine.Run(361);
            h.ctl.adv();
            Assert.Equal(225, h.stats.gold);
            Assert.Equal(65, h.stats.Exp);
            Assert.Equal(150, PlayerPrefs.GetInt("adGold"));
            Assert.Equal(55, PlayerPrefs.GetInt("adExp"));
        }
    
        [Fact]
        public void AxeHitsByChoppingResistanceAndBareHandsPunchIgnoresResistance()
        {
            Hero h = Scene.BuildHero();
            Enquipment axe = Scene.Gear(h, "Axe", 7, "MainWeapon", Enquipment.WeaponType.Chopping, damage: 10);
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(3, 0), 100);
            EnemyStats enemy = knight.GetComponent<EnemyStats>();
            // ResistCol 0 and ResistRub 40; the axe's chopping hit is scaled by ResistRub.
            enemy.ResistCol = 0; enemy.ResistRub = 40;
            Engine.Run(2);

            Hit(h, knight.gameObject);                      // bare hands from the start
            Assert.Equal(100 - 10, enemy.Health, 3);
            Engine.Run(40);
            // With the axe equipped the hit is 20 * 0.4 = 8, taking 90 to 82.
            axe.enquip();
            Hit(h, knight.gameObject);
            Assert.Equal(90 - 20 * 0.4f, enemy.Health, 3);
            Assert.Equal("40%", enemy.ResistRubText.text);

            Engine.Run(40);
            // Unequipping drops back to Punch, and the punch again takes a plain 10 with no
            // resistance factor.
            axe.UnEnquip();
            Assert.Equal(PelrinixController.AttackType.Punch, h.ctl.type);
            Hit(h, knight.gameObject);
            Assert.Equal(82 - 10, enemy.Health, 3);
        }

        [Fact]
        public void ExplosiveArrowBlastsOnEnemyAndWeaponCutsDownBreakableMissile()
        {
            Hero h = Scene.BuildHero();
            arrows quiver = Scene.Combat.Bow(h);
            // The blast is its own Arrow object; the explosive prefab points to it, and both carry
            // damagePercent 150.
            Arrow blast = Scene.Missile("blast", "Missle", Arrow.DamageType.fire, 0, 0);
            blast.type = Arrow.Type.none; blast.explosiveArrow = true;
            quiver.ExplosiveArrow.GetComponent<Arrow>().ExplosiveEffect = blast.gameObject;
            quiver.ExplosiveArrow.GetComponent<Arrow>().damagePercent = 150;
            Scene.Gear(h, "Bow", 4, "MainWeapon", Enquipment.WeaponType.Bow).enquip();
            Scene.Gear(h, "BlastArrows", 19, "AdditionalWeapon", Enquipment.WeaponType.Arrow).enquip();
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(12, 0), 100);
            EnemyStats enemy = knight.GetComponent<EnemyStats>();
            // ResistCol 100 and ResistFire 50 feed the two damage checks below.
            enemy.ResistCol = 100; enemy.ResistFire = 50;
            Engine.Run(2);

            Scene.Tap(KeyCode.Keypad4);
            Engine.Run(10);
            GameObject shot = Spawned("ExplosiveArrow").Single();
            // The arrow's hit spawns one blast with damagePercent 150, is destroyed on the next
            // frame, and has taken 15 off.
            Touch(shot, knight);
            GameObject boom = Spawned("blast").Single();
            Assert.Equal(150, boom.GetComponent<Arrow>().damagePercent);
            Engine.Frame();
            Assert.False(shot);
            Assert.Equal(100 - 15, enemy.Health, 3);
            // The blast does fire damage: 10 * 0.5 * 1.5 = 7.5.
            Touch(boom, knight);
            Assert.Equal(85 - 10 * 0.5f * 1.5f, enemy.Health, 3);

            Arrow thrown = Scene.EnemyMissile(h, Vector2.zero, 20);
            // destroyedWeapons lets the hero's weapon collider break an enemy missile; it is gone
            // one frame after contact.
            thrown.destroyedWeapons = true;
            Touch(h.weaponCollider, thrown);
            Engine.Frame();
            Assert.False(thrown);
        }
    
        [Fact]
        public void FamiliarLoadsSavedStateUnderItsNameAndMaxedOneCountsNoNewUpgrade()
        {
            Hero h = Scene.BuildHero();
            Familiar owl = Scene.Combat.FamiliarGear(h, "Owl", 30, 50, 10, 0);
            // A maxed familiar (level 10, Exp 300/300, damage 70) is handed to the save point.
            owl.level = 10; owl.MaxExp = 300; owl.Exp = 300; owl.damage = 70;
            SavePoint s = Scene.BuildSavePoint(h, 1, 1, Vector2.zero, owl);
            Engine.Run(1);
            owl.GetComponent<Enquipment>().enquip();
            // Saving while it is equipped and then restarting leaves only saved prefs for the new
            // scene to load.
            s.save();
            Restart();
            h = Scene.BuildHero();
            // The rebuilt familiar has the same name, Owl, under which its saved state is found.
            owl = Scene.Combat.FamiliarGear(h, "Owl", 30, 50, 10, 0);
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(3, 0), 1000);
            Engine.Run(2);

            // On load it is back in the AdditionalWeapon slot, active, with the saved texts, and
            // loading counts no upgrade.
            Assert.Equal(owl.gameObject, h.stats.AdditionalWeapon);
            Assert.True(owl.familiar.activeSelf);
            Assert.Equal(new[] { "10", "300/300", "70" }, new[] { owl.levelText.text, owl.ExpText.text, owl.damageText.text });
            Assert.Equal(0, h.statistics.FamiliarsUpgraded);
            Touch(Engine.Objects.Single(g => g.name == "FamiliarWeapon"), knight.gameObject);
            // A hit of its saved damage 70 takes 1000 to 930, and a maxed Exp stays at 300.
            Assert.Equal(930, knight.GetComponent<EnemyStats>().Health);
            Assert.Equal(300, owl.Exp);
        }
    }
}
