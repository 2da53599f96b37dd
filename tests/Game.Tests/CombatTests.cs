using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class CombatTests : TestScene
    {
        static GameObject[] Spawned(string name)
        {
            return Engine.Objects.Where(g => g.name == name + "(Clone)").ToArray();
        }

        [Fact]
        public void SwordSwingHurtsKnightOncePerSwingByResistanceWakesAndKnocksItBack()
        {
            Engine.throwErrors = true;
            Random.InitState(1);
            Hero h = Scene.BuildHero();
            Scene.Gear(h, "Sword", "MainWeapon", Enquipment.WeaponType.Stitching, 3, 5).enquip();
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(3, 0));
            EnemyStats enemy = knight.GetComponent<EnemyStats>();
            enemy.ResistCol = 50; enemy.EnemyDamageTakenSpeed = 8; knight.DamageTakenTime = 0.5f;
            decorDestr pot = Scene.Decor(h, new Vector2(-2, 0));
            Engine.Run(2);

            Scene.Hit(h, knight.gameObject);
            Assert.Equal(30 - 15 * 0.5f, enemy.Health);
            Assert.Equal("-8", Spawned("enemyDamageText").Single().GetComponent<Text>().text);
            Assert.Equal("50%", enemy.ResistColText.text);
            Assert.True(knight.agr);
            Assert.True(knight.DamageTaken);
            Assert.Equal(8, knight.GetComponent<Rigidbody2D>().velocity.x);

            Scene.Hit(h, knight.gameObject);
            Assert.Equal(22.5f, enemy.Health);

            Scene.Meet(h.weaponCollider, pot.gameObject);
            Engine.Run(30);
            Assert.False(pot);
            Assert.Equal(1, h.statistics.DecorationBroken);

            Scene.Hit(h, knight.gameObject);
            Assert.Equal(15, enemy.Health);
        }
    
        [Fact]
        public void BowShootsFlyingArrowThatHurtsByDamageTypeAndPoisonsWithoutArrowsSaysSo()
        {
            Engine.throwErrors = true;
            Hero h = Scene.BuildHero();
            arrows quiver = Scene.Bow(h);
            Scene.Gear(h, "Bow", "MainWeapon", Enquipment.WeaponType.Bow, 4, 5).enquip();
            Enquipment arrowGear = Scene.Gear(h, "Arrows", "AdditionalWeapon", Enquipment.WeaponType.Arrow, 17);
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(12, 0));
            EnemyStats enemy = knight.GetComponent<EnemyStats>();
            enemy.ResistCol = 60; knight.agrSpeed = 10;
            Engine.Run(2);

            Scene.Tap(KeyCode.Keypad4);
            Assert.Single(Spawned("textNoArrows"));
            Assert.False(h.ctl.attack);

            arrowGear.enquip();
            Scene.Tap(KeyCode.Keypad4);
            Engine.Run(10);
            GameObject shot = Spawned("arrow").Single();
            float x = shot.transform.position.x;
            Engine.Run(5);
            Assert.True(shot.transform.position.x > x);
            Scene.Meet(shot, knight.gameObject);
            Assert.Equal(30 - 15 * 0.6f, enemy.Health);
            Assert.True(knight.agr);

            quiver.arrow.GetComponent<Arrow>().poisonArrow = true;
            Engine.Run(20);
            Scene.Tap(KeyCode.Keypad4);
            Engine.Run(10);
            Scene.Meet(Spawned("arrow").Last(), knight.gameObject);
            Assert.Equal(21 - 9, enemy.Health);
            Assert.True(enemy.poisoned);
            Assert.Equal(7, knight.agrSpeed, 3);
            Engine.Run(100);
            Assert.Equal(12 - 5 * 1.5f, enemy.Health, 3);
            Assert.Equal(5, Spawned("textPoison").Length);
            Assert.False(enemy.poisoned);
            Assert.Equal(10, knight.agrSpeed, 3);
        }
    
        [Fact]
        public void StaffSpendsManaOnBallThatHurtsAndWithoutManaSaysSo()
        {
            Engine.throwErrors = true;
            Hero h = Scene.BuildHero();
            Scene.Staff(h);
            Scene.Gear(h, "Staff", "MainWeapon", Enquipment.WeaponType.Staff, 5, 5).enquip();
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(12, 0));
            EnemyStats enemy = knight.GetComponent<EnemyStats>();
            Engine.Run(2);

            Scene.Tap(KeyCode.Keypad4);
            Engine.Run(15);
            Assert.Equal(45, h.stats.mana);
            GameObject ball = Spawned("magicBall").Single();
            Scene.Meet(ball, knight.gameObject);
            Assert.Equal(30 - 15, enemy.Health, 3);
            Assert.True(knight.agr);

            h.stats.mana = 4;
            Engine.Run(30);
            Scene.Tap(KeyCode.Keypad4);
            Engine.Run(15);
            Assert.Single(Spawned("textNoMana"));
            Assert.Single(Spawned("magicBall"));
            Assert.Equal(4, h.stats.mana);
        }
    }
}
