/*
 * Checks each enemy kind's behaviour in a scene built around one hero. A fact builds an enemy
 * through Scene and wakes it by touching its aggro sensor with the hero body, by a first hit, or
 * on its own. It then runs frames and asserts movement, velocities, spawned missiles or attack
 * flags. Most facts end with KillPaysOut, given a selector for the kill counter that enemy kind
 * adds to. The later facts cover spawn zones, ledge jumps and drops, reading kill exp, trophies,
 * hearts and statistics counters off the hero.
 */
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
        /// <summary>
        /// xUnit builds a new class instance for each fact, so each fact gets its own hero from the
        /// constructor.
        /// </summary>
        readonly Hero h;

        public Enemies1Tests()
        {
            h = Scene.BuildHero();
            // A very high MaxExp keeps the hero from levelling, so Exp stays the plain sum of kill
            // rewards, as the later checks of 250 and 50 expect.
            h.stats.MaxExp = 100000;
        }

        [Fact]
        public void BatWokenByFirstHitFliesAtHeroAndDies()
        {
            // A bat at x 6; the first hit both hurts it and sets move, waking it with no aggro
            // sensor involved.
            Bat bat = Scene.BuildBat(h, 2, new Vector2(6, 0));
            Engine.Run(2);
            Hit(h, bat.gameObject);
            Assert.True(bat.GetComponent<EnemyStats>().Health < 15);
            Assert.True(bat.move);
            Engine.Run(10);
            // Flying at the hero, it passes x 5.5 within ten frames.
            Assert.True(bat.transform.position.x < 5.5f);
            KillPaysOut(h, bat, k => k.batkills, heart: false);

            // the dead bat flies no further
            float fell = bat.transform.position.x;
            Engine.Run(10);
            Assert.Equal(fell, bat.transform.position.x);
        }

        [Fact]
        public void BatriderFliesAtHeroSwingsAndDies()
        {
            var b = Scene.Enemy<BatriderCont>(h, 28, new Vector2(8, 3));
            b.agrSpeed = 5;
            // The hero body touching the aggro sensor wakes the batrider; five frames later it
            // faces left, attacks with its weapon collider on, and has moved left of x 8.
            Touch(Scene.Sensor<batriderAgr>(b.gameObject), h.body);
            Engine.Run(5);
            Assert.True(b.agr && b.rotateLeft && b.attack && b.weapColl.activeSelf);
            Assert.True(b.transform.position.x < 8);
            KillPaysOut(h, b, k => k.batrider);
        }

        [Fact]
        public void BoarChargesLeapsAtHeroAndDies()
        {
            var b = Scene.Enemy<boarCont>(h, 8, new Vector2(8, 0));
            // OnGround starts false and comes back through the ground sensor that Scene.Ground
            // touches.
            b.agrSpeed = 5; b.cooldownDuration = 1; b.OnGround = false;
            Scene.Ground(Scene.Sensor<boarGroundCheck>(b.gameObject));
            Touch(Scene.Sensor<boarAgr>(b.gameObject), h.body);
            Engine.Run(110);
            // After 110 frames the boar moves left at a speed of at least 72.
            Assert.True(b.GetComponent<Rigidbody2D>().velocity.x <= -72);
            KillPaysOut(h, b, k => k.hungryBoarKills);
        }

        /// Its bite is its weapon, not its body: it hurts the hero only while the attack has it on.
        [Fact]
        public void CrocoSatyrBitesLungingAtHeroAndDies()
        {
            var c = Scene.Enemy<crocoCont>(h, 1, new Vector2(5, 0));
            c.agrSpeed = 5; c.cooldownDuration = 0.2f; c.OnGround = false;
            Scene.Ground(Scene.Sensor<crocoGroundCheck>(c.gameObject));
            // Before waking, Touch on the bite collider reports no contact.
            Assert.False(Touch(c.weaponCollider, h.body));
            Touch(Scene.Sensor<crocoAgr>(c.gameObject), h.body);
            Engine.Run(40);
            Assert.True(c.attack_1 && c.weaponCollider.activeSelf);
            // The lunge moves it left at 25.
            Assert.Equal(-25, c.GetComponent<Rigidbody2D>().velocity.x);
            Touch(c.weaponCollider, h.body);
            Engine.Run(1);
            // Part ends the contact after one frame, and the hero has lost health by then.
            Part(c.weaponCollider, h.body);
            Assert.True(h.stats.health < 100);
            KillPaysOut(h, c, k => k.crorosatyrKills);
        }

        [Fact]
        public void DemonBomberThrowsThreeBombsAtHeroAndDies()
        {
            var d = Scene.Enemy<demonBombCont>(h, 14, new Vector2(8, 0), "missle");
            d.attackRange = 15; d.Height = 5; d.attackSpeed = 2; d.spawnTimeInAnimation = 0.5f; d.cooldownAttack = 2;
            Touch(Scene.Sensor<bombAgr>(d.gameObject), h.body);
            Engine.Run(20);
            Arrow[] bombs = Engine.Objects.Select(g => g.GetComponent<Arrow>()).Where(a => a != null).ToArray();
            // Throw speeds step by 7 (-30, -37, -44), and every bomb has the hero as its Pelrinix.
            Assert.Equal(new float[] { -30, -37, -44 }, bombs.Select(a => a.GetComponent<Rigidbody2D>().velocity.x));
            Assert.All(bombs, a => Assert.Same(h.go, a.Pelrinix));
            KillPaysOut(h, d, k => k.demonBomb);
        }

        [Theory]
        [InlineData(15)]
        [InlineData(32)]
        public void DogDemonAndRiderRunAtHeroAndDie(int id)
        {
            // Ids 15 and 32 share dogDemonCont; the id picks the kill counter, dogDemon for 15 and
            // rider for 32.
            var d = Scene.Enemy<dogDemonCont>(h, id, new Vector2(8, 0));
            d.agrSpeed = 5; d.OnGround = false;
            Scene.Ground(Scene.Sensor<dogGround>(d.gameObject));
            Touch(Scene.Sensor<dogAgr>(d.gameObject), h.body);
            Engine.Run(10);
            Assert.True(d.agr && d.rotateLeft && d.OnGround);
            Assert.True(d.transform.position.x < 8);
            KillPaysOut(h, d, k => id == 15 ? k.dogDemon : k.rider);
        }

        [Fact]
        public void GoonStopsToSpinAtHeroAndDies()
        {
            var g = Scene.Enemy<GoonCont>(h, 23, new Vector2(10, 0));
            g.agrSpeed = 5; g.attackRange = 8; g.attackHeight = 4; g.attackCooldown = 1; g.OnGround = false;
            Scene.Ground(Scene.Sensor<GoonGround>(g.gameObject));
            Touch(Scene.Sensor<GoonAgr>(g.gameObject), h.body);
            // Forty frames let it close in; over 20 more, x stays put while the Attack flag is on,
            // so it spins in place left of x 8.
            Engine.Run(40);
            float x = g.transform.position.x;
            Engine.Run(20);
            Assert.True(g.attack && g.GetComponent<Animator>().GetBool("Attack"));
            Assert.Equal(x, g.transform.position.x);
            Assert.True(x < 8);
            KillPaysOut(h, g, k => k.goon);
        }

        [Fact]
        public void KnightPicksAnAttackOnHeroAndDies()
        {
            var k = Scene.Enemy<KnightCont>(h, 37, new Vector2(8, 0));
            k.agrSpeed = 5; k.cooldownDuration = 0.2f; k.OnGround = false;
            Scene.Ground(Scene.Sensor<KnightGroundCheck>(k.gameObject));
            Touch(Scene.Sensor<KnightAgr>(k.gameObject), h.body);
            Engine.Run(15);
            // Any one of the three attack flags may be the one chosen.
            Assert.True(k.agr && (k.attack_1 || k.attack_2 || k.attack_3));
            KillPaysOut(h, k, c => c.knight);
        }

        [Fact]
        public void LivingRoseLashesLungingAtHeroAndDies()
        {
            var r = Scene.Enemy<livRoseCont>(h, 5, new Vector2(8, 0));
            r.agrSpeed = 5; r.cooldownDuration = 0.2f; r.OnGround = false;
            Scene.Ground(Scene.Sensor<livRoseGroundCheck>(r.gameObject));
            Touch(Scene.Sensor<livRoseAgr>(r.gameObject), h.body);
            Engine.Run(58);
            Assert.True(r.attack_1 && r.weaponCollider.activeSelf);
            // The rose lunges left at 37 with its weapon collider on.
            Assert.Equal(-37, r.GetComponent<Rigidbody2D>().velocity.x);
            KillPaysOut(h, r, k => k.livingRoseKills);
        }

        [Fact]
        public void MacropusJumpsAtHeroLandsAndDies()
        {
            var m = Scene.Enemy<MacropusCOnt>(h, 21, new Vector2(8, 0));
            // The feet sensor and its ground are kept so the contact can be broken and restored.
            var feet = Scene.Sensor<macropusGround>(m.gameObject);
            Collider2D ground = Scene.Ground(feet);
            Touch(Scene.Sensor<macropusAgr>(m.gameObject), h.body);
            Engine.Run(50);
            Vector2 v = m.GetComponent<Rigidbody2D>().velocity;
            // After 50 frames it leaps up and left, at 30 or more each way.
            Assert.True(m.rotateLeft && v.x <= -30 && v.y >= 30);
            // Leaving the ground sets Fly after one frame, and touching it again sets jumpCooldown
            // and stops the body dead.
            Engine.Part(feet.GetComponent<Collider2D>(), ground);
            Engine.Run(1);
            Assert.True(m.GetComponent<Animator>().GetBool("Fly"));
            Engine.Touch(feet.GetComponent<Collider2D>(), ground);
            Assert.True(m.jumpCooldown && m.GetComponent<Rigidbody2D>().velocity == Vector2.zero);
            KillPaysOut(h, m, k => k.macropus);
        }

        [Fact]
        public void DemonMageCastsAtHeroAndDies()
        {
            var m = Scene.Enemy<magCont>(h, 12, new Vector2(8, 0), "missile");
            m.cooldownDuration = 0.2f; m.OnGround = false;
            Scene.Ground(Scene.Sensor<magGround>(m.gameObject));
            Touch(Scene.Sensor<magAgr>(m.gameObject), h.body);
            Engine.Run(35);
            // Exactly one Arrow exists, aimed at the hero, and a hurt box lets it land.
            Arrow ball = Engine.Objects.Select(g => g.GetComponent<Arrow>()).Single(a => a != null);
            Assert.Same(h.go, ball.Pelrinix);
            BoxCollider2D hurt = Scene.HurtBox(h);
            Touch(ball, hurt);
            Engine.Run(1);
            Part(ball, hurt);
            Assert.True(h.stats.health < 100);
            KillPaysOut(h, m, k => k.demonMage);
        }

        [Fact]
        public void DragonWakesByItselfAttacksHeroAndDies()
        {
            var d = Scene.Enemy<mDragonCont>(h, 47, new Vector2(8, 0));
            d.cooldownDuration = 0.2f; d.OnGround = false;
            Scene.Ground(Scene.Sensor<mDragonAgr>(d.gameObject));
            // No aggro sensor is touched, so within 61 frames the dragon has woken by itself.
            Engine.Run(61);
            // Either attack 1 with its collider on and a dash at -50, or attack 2 with its second
            // collider.
            Assert.True(d.attack_1 ? d.weapColl_1.activeSelf && d.GetComponent<Rigidbody2D>().velocity.x == -50 : d.attack_2 && d.weapColl_2.activeSelf);
            KillPaysOut(h, d, k => k.mDragon);
        }

        [Fact]
        public void MedusaFloatsToWaypointShootsStarsAndDies()
        {
            var m = Scene.BuildMedusa(h, new Vector2(0, 10), new Vector2(30, 10), new Vector2(-30, 10), new Vector2(30, 0), new Vector2(-30, 0), new Vector2(0, 20));
            // After 100 frames it is past x 15, and 180 more see an Arrow aimed at the hero.
            Engine.Run(100);
            Assert.True(m.transform.position.x > 15);
            Engine.Run(180);
            Assert.Contains(Engine.Objects, g => g.GetComponent<Arrow>() != null && g.GetComponent<Arrow>().Pelrinix == h.go);
            KillPaysOut(h, m, k => k.medusa);
        }

        [Fact]
        public void MermanSwimsAtHeroPushesAndDies()
        {
            var m = Scene.Enemy<mermanCont>(h, 20, new Vector2(8, 0));
            m.agrSpeed = 5; m.attackSpeed = 1; m.cooldownAttack = 1;
            Touch(Scene.Sensor<mermanAgr>(m.gameObject), h.body);
            Engine.Run(55);
            Assert.True((m.attack || m.attack_2) && m.weapColl.activeSelf);
            Assert.True(m.transform.position.x < 8);
            KillPaysOut(h, m, k => k.demon_merman);
        }

        [Fact]
        public void MoraySwimsAtHeroShootsAndDies()
        {
            var m = Scene.BuildMoray(h, new Vector2(10, 0));
            Touch(Scene.Sensor<morayAgr>(m.gameObject), h.body);
            Engine.Run(60);
            Assert.True(m.transform.position.x < 9);
            // The moray's lookAtObject follows its own position.
            Assert.Equal(m.transform.position, m.lookAtObject.position);
            Assert.Contains(Engine.Objects, g => g.GetComponent<Arrow>() != null && g.GetComponent<Arrow>().Pelrinix == h.go);
            KillPaysOut(h, m, k => k.moray);
        }

        /// The zone's flyers after it has sent its first eleven.
        MovingEnemy[] Flyers(enemySpawnZone zone)
        {
            Touch(zone, h.body);
            // Eighty frames give the zone time to send its flyers.
            Engine.Run(80);
            return Spawned("MovingEnemy").Select(g => g.GetComponent<MovingEnemy>()).ToArray();
        }

        [Fact]
        public void SpawnZoneSendsFlyersTurnedByRotateZoneAndTenKillsBringMotherDragon()
        {
            enemySpawnZone zone = Scene.BuildSpawnZone(h, 4);
            MovingEnemy[] flyers = Flyers(zone);
            // numberEnemyes and the flyer count agree at 11, and each flyer points back to this
            // zone.
            Assert.Equal(11, zone.numberEnemyes);
            Assert.Equal(11, flyers.Length);
            Assert.All(flyers, e => Assert.Same(zone.gameObject, e.spawnZone));

            var turn = Scene.Sensor<enemyRotate>(null);
            turn.rotZ = 45;
            // An enemyRotate sensor with rotZ 45 turns the first flyer it touches to 45 degrees.
            Touch(turn, flyers[0]);
            Assert.Equal(45, flyers[0].transform.eulerAngles.z, 3);

            // At 20 health the hero is hurt, so a heart can drop, and seeding with 7 makes drops
            // repeat.
            h.stats.health = 20;
            Random.InitState(7);
            // Ten one-health flyers, each killed by one hit with 25 frames to settle.
            foreach (MovingEnemy e in flyers.Take(10))
            {
                e.GetComponent<EnemyStats>().Health = 1;
                Hit(h, e.gameObject);
                Engine.Run(25);
            }
            Assert.Equal(10, zone.numberkills);
            Assert.Equal(10, h.kills.killerFishKills);
            Assert.Equal("10", flyers[0].GetComponent<EnemyStats>().killsText.text);
            // Ten kills at 25 exp each make 250; each kill drops a trophy, and the tenth brings a
            // motherDragon.
            Assert.Equal(250f, h.stats.Exp);
            Assert.Equal(10, Spawned("trophy").Count);
            Assert.NotEmpty(Spawned("heart"));
            Assert.NotEmpty(Spawned("motherDragon"));
        }

        /// The forest dragon (7) and the zing (18) count on their own counters and, unlike the
        /// killer fish, drop no heart for a hurt hero.
        [Theory]
        [InlineData(7)]
        [InlineData(18)]
        public void OtherFlyersCountTheirOwnKillsAndDropNoHeart(int id)
        {
            // Only the zone's first flyer is used.
            EnemyStats flyer = Flyers(Scene.BuildSpawnZone(h, id))[0].GetComponent<EnemyStats>();
            h.stats.health = 20;
            flyer.Health = 1;
            Random.InitState(7);
            Hit(h, flyer.gameObject);
            Engine.Run(25);
            Assert.Equal(1, id == 7 ? h.kills.forestDragonKills : h.kills.zing);
            Assert.Equal("1", flyer.killsText.text);
            Assert.Empty(Spawned("heart"));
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
            // BuildEnemy is generic, so reflection builds the data row's type; x 30 puts it far
            // from the hero, and 30f is its health.
            var c = (MonoBehaviour)typeof(Scene).GetMethod("BuildEnemy").MakeGenericMethod(cont).Invoke(null, new object[] { h, id, new Vector2(30, 0), 30f });
            Engine.Run(2);
            Hit(h, c.gameObject);
            Engine.Run(1);
            // The agr field is read by name on the controller type.
            Assert.True((bool)cont.GetField("agr").GetValue(c));
            Assert.True(c.GetComponent<EnemyStats>().Health < 30);
        }

        [Fact]
        public void EnemyJumpsAtLedgeOnlyWhileChasing()
        {
            var c = Scene.Enemy<crocoCont>(h, 1, new Vector2(20, 0));
            var ledge = Scene.Sensor<EnemyJump>(null);
            ledge.jump = 30;
            Touch(ledge, c);
            // A ledge with jump 30 touched before the chase leaves velocity at zero; after aggro
            // the same contact gives (0, 30).
            Engine.Run(2);
            Assert.Equal(Vector2.zero, c.GetComponent<Rigidbody2D>().velocity);
            Touch(Scene.Sensor<crocoAgr>(c.gameObject), h.body);
            Engine.Run(2);
            Assert.Equal(new Vector2(0, 30), c.GetComponent<Rigidbody2D>().velocity);
        }

        [Fact]
        public void HeartNeedsAHurtHeroTrophyNeedsKillsAndEnemyIsFoundOnce()
        {
            EnemyStats first = null;
            for (int i = 1; i <= 2; i++)
            {
                var c = Scene.Enemy<crocoCont>(h, 1, new Vector2(20, 0));
                // With needKillsToTrophy 2, only the second kill drops a trophy.
                c.needKillsToTrophy = 2;
                EnemyStats s = c.GetComponent<EnemyStats>();
                first = first ?? s;
                // Both crocos share the first one's bestiary button and texts, so their kills land
                // on one entry.
                s.bestiaryButton = first.bestiaryButton; s.killsText = first.killsText; s.trophyText = first.trophyText;
                s.Health = 1;
                Engine.Run(25);
                Hit(h, c.gameObject);
                Engine.Run(5);
                Assert.Equal(i == 2 ? 1 : 0, Spawned("trophy").Count);
            }
            // No heart drops because the hero is unhurt; two kills, one enemy found, one drop (the
            // trophy), and 2 * 25 = 50 exp.
            Assert.Equal(0, Spawned("heart").Count);
            Assert.Equal(2, h.statistics.EnemiesKilled);
            Assert.Equal(1, h.statistics.EnemiesFound);
            Assert.Equal(1, h.statistics.ItemsDropped);
            Assert.Equal(50f, h.stats.Exp);
        }
    }
}
