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
    }
}
