using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

namespace Game.Tests
{
    /// Each enemy wakes when the hero comes (its aggro zone, or a first hit), moves and attacks as
    /// its controller says, and at zero health pays out once through the hero.
    public class Enemies1Tests : TestScene
    {
        const int Seed = 7;
        readonly Hero h;

        public Enemies1Tests() { h = Scene.BuildHero(); }

        static int Count<T>() where T : Component { return Engine.Objects.Count(g => g.GetComponent<T>() != null); }

        /// The hero, hurt (a heart is likely), strikes the last blow; the death step runs once.
        void KillPaysOut(MonoBehaviour cont, Func<EnemyKills, int> kills, bool heart = true)
        {
            EnemyStats s = cont.GetComponent<EnemyStats>();
            h.stats.health = 20;
            s.Health = 1;
            Random.InitState(Seed);
            Scene.Hit(h, cont.gameObject);
            Engine.Run(10);
            Assert.Equal(1, kills(h.kills));
            Assert.Equal("1", s.killsText.text);
            Assert.Equal(5f, h.stats.Exp);
            Assert.Equal(1, h.statistics.EnemiesKilled);
            Assert.Equal(1, h.statistics.EnemiesFound);
            Assert.True(s.bestiaryButton.interactable && s.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen);
            Assert.True(s.trophyText.GetComponent<EnemyBestiary>().IsOpen);
            Assert.Equal(heart ? 1 : 0, Count<GetHeart>());
            GetEnquip trophy = Engine.Objects.Select(g => g.GetComponent<GetEnquip>()).Single(t => t != null);
            Assert.Same(cont.GetType().GetField("trophyScript").GetValue(cont), trophy.itemScript);
        }

        T Enemy<T>(int id, float x, float y = 0) where T : MonoBehaviour, new()
        {
            T c = Scene.BuildEnemy<T>(h, id, new Vector2(x, y));
            Scene.Rewards(c, 5);
            return c;
        }

        [Fact]
        public void BatWokenByFirstHitFliesAtHeroAndDies()
        {
            Bat bat = Scene.BuildBat(h, 2, new Vector2(6, 0));
            Scene.Rewards(bat, 5);
            Engine.Run(2);
            Scene.Hit(h, bat.gameObject);
            Assert.True(bat.GetComponent<EnemyStats>().Health < 30);
            Assert.True(bat.move);
            Engine.Run(10);
            Assert.True(bat.transform.position.x < 5.5f);
            KillPaysOut(bat, k => k.batkills, heart: false);
        }

        [Fact]
        public void BatriderFliesAtHeroSwingsAndDies()
        {
            var b = Enemy<BatriderCont>(28, 8, 3);
            b.agrSpeed = 5;
            Scene.Enter(h, Scene.Sensor<batriderAgr>(b.gameObject));
            Engine.Run(5);
            Assert.True(b.agr && b.rotateLeft && b.attack && b.weapColl.activeSelf);
            Assert.True(b.transform.position.x < 8);
            KillPaysOut(b, k => k.batrider);
        }

        [Fact]
        public void BoarChargesLeapsAtHeroAndDies()
        {
            var b = Enemy<boarCont>(8, 8);
            b.agrSpeed = 5; b.cooldownDuration = 1; b.OnGround = false;
            Scene.Ground(Scene.Sensor<boarGroundCheck>(b.gameObject));
            Scene.Enter(h, Scene.Sensor<boarAgr>(b.gameObject));
            Engine.Run(110);
            Assert.True(b.GetComponent<Rigidbody2D>().velocity.x <= -72);
            KillPaysOut(b, k => k.hungryBoarKills);
        }

        [Fact]
        public void CrocoSatyrBitesLungingAtHeroAndDies()
        {
            var c = Enemy<crocoCont>(1, 5);
            c.agrSpeed = 5; c.cooldownDuration = 0.2f; c.OnGround = false;
            Scene.Ground(Scene.Sensor<crocoGroundCheck>(c.gameObject));
            Scene.Enter(h, Scene.Sensor<crocoAgr>(c.gameObject));
            Engine.Run(40);
            Assert.True(c.attack_1 && c.weaponCollider.activeSelf);
            Assert.Equal(-25, c.GetComponent<Rigidbody2D>().velocity.x);
            KillPaysOut(c, k => k.crorosatyrKills);
        }

        [Fact]
        public void DemonBomberThrowsThreeBombsAtHeroAndDies()
        {
            var d = Enemy<demonBombCont>(14, 8);
            d.attackRange = 15; d.Height = 5; d.attackSpeed = 2; d.spawnTimeInAnimation = 0.5f; d.cooldownAttack = 2;
            d.missle = Scene.Missile("bomb");
            Scene.Enter(h, Scene.Sensor<bombAgr>(d.gameObject));
            Engine.Run(20);
            Arrow[] bombs = Engine.Objects.Select(g => g.GetComponent<Arrow>()).Where(a => a != null).ToArray();
            Assert.Equal(new float[] { -30, -37, -44 }, bombs.Select(a => a.GetComponent<Rigidbody2D>().velocity.x));
            Assert.All(bombs, a => Assert.Same(h.go, a.Pelrinix));
            KillPaysOut(d, k => k.demonBomb);
        }

        [Theory]
        [InlineData(15)]
        [InlineData(32)]
        public void DogDemonAndRiderRunAtHeroAndDie(int id)
        {
            var d = Enemy<dogDemonCont>(id, 8);
            d.agrSpeed = 5; d.OnGround = false;
            Scene.Ground(Scene.Sensor<dogGround>(d.gameObject));
            Scene.Enter(h, Scene.Sensor<dogAgr>(d.gameObject));
            Engine.Run(10);
            Assert.True(d.agr && d.rotateLeft && d.OnGround);
            Assert.True(d.transform.position.x < 8);
            KillPaysOut(d, k => id == 15 ? k.dogDemon : k.rider);
        }

        [Fact]
        public void GoonStopsToSpinAtHeroAndDies()
        {
            var g = Enemy<GoonCont>(23, 10);
            g.agrSpeed = 5; g.attackRange = 8; g.attackHeight = 4; g.attackCooldown = 1; g.OnGround = false;
            Scene.Ground(Scene.Sensor<GoonGround>(g.gameObject));
            Scene.Enter(h, Scene.Sensor<GoonAgr>(g.gameObject));
            Engine.Run(40);
            float x = g.transform.position.x;
            Engine.Run(20);
            Assert.True(g.attack && g.GetComponent<Animator>().GetBool("Attack"));
            Assert.Equal(x, g.transform.position.x);
            Assert.True(x < 8);
            KillPaysOut(g, k => k.goon);
        }

        [Fact]
        public void KnightPicksAnAttackOnHeroAndDies()
        {
            var k = Enemy<KnightCont>(37, 8);
            k.agrSpeed = 5; k.cooldownDuration = 0.2f; k.OnGround = false;
            Scene.Ground(Scene.Sensor<KnightGroundCheck>(k.gameObject));
            Scene.Enter(h, Scene.Sensor<KnightAgr>(k.gameObject));
            Engine.Run(15);
            Assert.True(k.agr && (k.attack_1 || k.attack_2 || k.attack_3));
            KillPaysOut(k, c => c.knight);
        }

        [Fact]
        public void LivingRoseLashesLungingAtHeroAndDies()
        {
            var r = Enemy<livRoseCont>(5, 8);
            r.agrSpeed = 5; r.cooldownDuration = 0.2f; r.OnGround = false;
            Scene.Ground(Scene.Sensor<livRoseGroundCheck>(r.gameObject));
            Scene.Enter(h, Scene.Sensor<livRoseAgr>(r.gameObject));
            Engine.Run(58);
            Assert.True(r.attack_1 && r.weaponCollider.activeSelf);
            Assert.Equal(-37, r.GetComponent<Rigidbody2D>().velocity.x);
            KillPaysOut(r, k => k.livingRoseKills);
        }

        [Fact]
        public void MacropusJumpsAtHeroLandsAndDies()
        {
            var m = Enemy<MacropusCOnt>(21, 8);
            var feet = Scene.Sensor<macropusGround>(m.gameObject);
            Collider2D ground = Scene.Ground(feet);
            Scene.Enter(h, Scene.Sensor<macropusAgr>(m.gameObject));
            Engine.Run(50);
            Vector2 v = m.GetComponent<Rigidbody2D>().velocity;
            Assert.True(m.rotateLeft && v.x <= -30 && v.y >= 30);
            Engine.Part(feet.GetComponent<Collider2D>(), ground);
            Engine.Run(1);
            Assert.True(m.GetComponent<Animator>().GetBool("Fly"));
            Engine.Touch(feet.GetComponent<Collider2D>(), ground);
            Assert.True(m.jumpCooldown && m.GetComponent<Rigidbody2D>().velocity == Vector2.zero);
            KillPaysOut(m, k => k.macropus);
        }

        [Fact]
        public void DemonMageCastsAtHeroAndDies()
        {
            var m = Enemy<magCont>(12, 8);
            m.cooldownDuration = 0.2f; m.OnGround = false;
            m.missile = Scene.Missile("magicBall");
            Scene.Ground(Scene.Sensor<magGround>(m.gameObject));
            Scene.Enter(h, Scene.Sensor<magAgr>(m.gameObject));
            Engine.Run(35);
            Arrow ball = Engine.Objects.Select(g => g.GetComponent<Arrow>()).Single(a => a != null);
            Assert.Same(h.go, ball.Pelrinix);
            KillPaysOut(m, k => k.demonMage);
        }

        [Fact]
        public void DragonWakesByItselfAttacksHeroAndDies()
        {
            var d = Enemy<mDragonCont>(47, 8);
            d.cooldownDuration = 0.2f; d.OnGround = false;
            Scene.Ground(Scene.Sensor<mDragonAgr>(d.gameObject));
            Engine.Run(61);
            Assert.True(d.attack_1 ? d.weapColl_1.activeSelf && d.GetComponent<Rigidbody2D>().velocity.x == -50 : d.attack_2 && d.weapColl_2.activeSelf);
            KillPaysOut(d, k => k.mDragon);
        }

        [Fact]
        public void MedusaFloatsToWaypointShootsStarsAndDies()
        {
            var m = Scene.BuildMedusa(h, new Vector2(0, 10), new Vector2(30, 10), new Vector2(-30, 10), new Vector2(30, 0), new Vector2(-30, 0), new Vector2(0, 20));
            Scene.Rewards(m, 5);
            Engine.Run(100);
            Assert.True(m.transform.position.x > 15);
            Engine.Run(180);
            Assert.Contains(Engine.Objects, g => g.GetComponent<Arrow>() != null && g.GetComponent<Arrow>().Pelrinix == h.go);
            KillPaysOut(m, k => k.medusa);
        }

        [Fact]
        public void MermanSwimsAtHeroPushesAndDies()
        {
            var m = Enemy<mermanCont>(20, 8);
            m.agrSpeed = 5; m.attackSpeed = 1; m.cooldownAttack = 1;
            Scene.Enter(h, Scene.Sensor<mermanAgr>(m.gameObject));
            Engine.Run(55);
            Assert.True((m.attack || m.attack_2) && m.weapColl.activeSelf);
            Assert.True(m.transform.position.x < 8);
            KillPaysOut(m, k => k.demon_merman);
        }

        [Fact]
        public void MoraySwimsAtHeroShootsAndDies()
        {
            var m = Scene.BuildMoray(h, new Vector2(10, 0));
            Scene.Rewards(m, 5);
            Scene.Enter(h, Scene.Sensor<morayAgr>(m.gameObject));
            Engine.Run(60);
            Assert.True(m.transform.position.x < 9);
            Assert.Equal(m.transform.position, m.lookAtObject.position);
            Assert.Contains(Engine.Objects, g => g.GetComponent<Arrow>() != null && g.GetComponent<Arrow>().Pelrinix == h.go);
            KillPaysOut(m, k => k.moray);
        }

        [Theory]
        [InlineData(4)]
        [InlineData(7)]
        [InlineData(18)]
        public void SpawnZoneSendsFlyersTurnedByRotateZoneAndTenKillsBringMotherDragon(int id)
        {
            enemySpawnZone zone = Scene.BuildSpawnZone(h, id);
            Scene.Enter(h, zone);
            Engine.Run(80);
            MovingEnemy[] flyers = Engine.Objects.Select(g => g.GetComponent<MovingEnemy>()).Where(e => e != null).ToArray();
            Assert.Equal(11, zone.numberEnemyes);
            Assert.Equal(11, flyers.Length);
            Assert.All(flyers, e => Assert.Same(zone.gameObject, e.spawnZone));

            var turn = Scene.Sensor<enemyRotate>(null);
            turn.rotZ = 45;
            Engine.Touch(turn.GetComponent<Collider2D>(), flyers[0].GetComponent<Collider2D>());
            Assert.Equal(45, flyers[0].transform.eulerAngles.z, 3);

            h.stats.health = 20;
            Random.InitState(Seed);
            foreach (MovingEnemy e in flyers.Take(10))
            {
                e.GetComponent<EnemyStats>().Health = 1;
                Scene.Hit(h, e.gameObject);
                Engine.Run(25);
            }
            Assert.Equal(10, zone.numberkills);
            Assert.Equal(10, id == 4 ? h.kills.killerFishKills : id == 7 ? h.kills.forestDragonKills : h.kills.zing);
            Assert.Equal("10", flyers[0].GetComponent<EnemyStats>().killsText.text);
            Assert.Equal(30f, h.stats.Exp);
            Assert.Equal(10, Count<GetEnquip>());
            Assert.Equal(id == 4, Count<GetHeart>() > 0);
            Assert.Contains(Engine.Objects, g => g.name == "motherDragon(Clone)");
        }

        [Theory]
        [InlineData(typeof(BatriderCont), 28)]
        [InlineData(typeof(boarCont), 8)]
        [InlineData(typeof(crocoCont), 1)]
        [InlineData(typeof(demonBombCont), 14)]
        [InlineData(typeof(dogDemonCont), 15)]
        [InlineData(typeof(GoonCont), 23)]
        [InlineData(typeof(KnightCont), 37)]
        [InlineData(typeof(livRoseCont), 5)]
        [InlineData(typeof(MacropusCOnt), 21)]
        [InlineData(typeof(magCont), 12)]
        [InlineData(typeof(mermanCont), 20)]
        public void FirstHitWakesEnemyOutOfItsZone(Type cont, int id)
        {
            var c = (MonoBehaviour)typeof(Scene).GetMethod("BuildEnemy").MakeGenericMethod(cont).Invoke(null, new object[] { h, id, new Vector2(30, 0), 30f });
            Engine.Run(2);
            Scene.Hit(h, c.gameObject);
            Engine.Run(1);
            Assert.True((bool)cont.GetField("agr").GetValue(c));
            Assert.True(c.GetComponent<EnemyStats>().Health < 30);
        }

        [Fact]
        public void EnemyJumpsAtLedgeOnlyWhileChasing()
        {
            var c = Enemy<crocoCont>(1, 20);
            var ledge = Scene.Sensor<EnemyJump>(null);
            ledge.jump = 30;
            Engine.Touch(ledge.GetComponent<Collider2D>(), c.GetComponent<Collider2D>());
            Engine.Run(2);
            Assert.Equal(Vector2.zero, c.GetComponent<Rigidbody2D>().velocity);
            Scene.Enter(h, Scene.Sensor<crocoAgr>(c.gameObject));
            Engine.Run(2);
            Assert.Equal(new Vector2(0, 30), c.GetComponent<Rigidbody2D>().velocity);
        }

        [Fact]
        public void HeartNeedsAHurtHeroTrophyNeedsKillsAndEnemyIsFoundOnce()
        {
            EnemyStats first = null;
            for (int i = 1; i <= 2; i++)
            {
                var c = Enemy<crocoCont>(1, 20);
                Scene.Rewards(c, 5, 2);
                EnemyStats s = c.GetComponent<EnemyStats>();
                first = first ?? s;
                s.bestiaryButton = first.bestiaryButton; s.killsText = first.killsText; s.trophyText = first.trophyText;
                s.Health = 1;
                Engine.Run(25);
                Scene.Hit(h, c.gameObject);
                Engine.Run(5);
                Assert.Equal(i == 2 ? 1 : 0, Count<GetEnquip>());
            }
            Assert.Equal(0, Count<GetHeart>());
            Assert.Equal(2, h.statistics.EnemiesKilled);
            Assert.Equal(1, h.statistics.EnemiesFound);
            Assert.Equal(1, h.statistics.ItemsDropped);
            Assert.Equal(10f, h.stats.Exp);
        }
    }
}
