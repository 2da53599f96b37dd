/*
 * Kills a knight with a single hit. It checks that the hero's knight count and the enemy's kills
 * label both read 1. It then checks that, after the save point saves and the scene restarts, a
 * newly built hero reads the count back.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EnemyKillsTests : TestScene
    {
        [Fact]
        public void KnightDeathCountsKillAndCountSurvivesSaveAndRestart()
        {
            Hero h = Scene.BuildHero();
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(3, 0));
            SavePoint s = Scene.BuildSavePoint(h, 1, 1, Vector2.zero);
            s.enemy_1 = knight.gameObject;
            Engine.Run(2);

            // With health at 5, the single hit below is enough for the kill to be counted.
            knight.GetComponent<EnemyStats>().Health = 5;
            Hit(h, knight.gameObject);
            Engine.Run(2);

            Assert.Equal(1, h.kills.knight);
            Assert.Equal("1", knight.GetComponent<EnemyStats>().killsText.text);

            s.save();
            Restart();
            Hero again = Scene.BuildHero();
            Engine.Run(1);
            Assert.Equal(1, again.kills.knight);
        }
    }
}
