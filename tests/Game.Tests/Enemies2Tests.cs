using System;
using Example;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

namespace Game.Tests
{
    public class Enemies2Tests : TestScene
    {
        readonly Hero h;

        public Enemies2Tests() { h = Scene.BuildHero(); }

        /// Frames run until the game makes the condition true (false if it never does).
        static bool Until(Func<bool> cond, int frames = 200)
        {
            for (int i = 0; i < frames && !cond(); i++) Engine.Frame();
            return cond();
        }

        /// The enemy sleeps while the hero is away, then the hero walks into its aggro trigger.
        void Wake(MonoBehaviour c, Collider2D zone, string missile = null)
        {
            Engine.Run(30);
            if (missile != null) Assert.Equal(0, Scene.Enemy2Count(missile));
            Engine.Touch(h.body, zone);
        }

        /// Two strikes: the first takes 10 of the enemy's 15 health, the second kills; then the
        /// death step has paid out through the hero, once.
        void KillAndCheckPayout(MonoBehaviour c, Func<EnemyKills, int> kills)
        {
            EnemyStats s = c.GetComponent<EnemyStats>();
            Scene.Hit(h, c.gameObject);
            Assert.Equal(5f, s.Health);
            Engine.Run(40);
            h.stats.health = 10;
            Random.InitState(3);
            Scene.Hit(h, c.gameObject);
            Engine.Run(10);
            Assert.Equal(25f, h.stats.Exp);
            Assert.Equal(1, h.statistics.EnemiesKilled);
            Assert.Equal(1, h.statistics.EnemiesFound);
            Assert.Equal(1, kills(h.kills));
            Assert.Equal("1", s.killsText.text);
            Assert.True(s.bestiaryButton.interactable && s.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen);
            Assert.Equal(1, Scene.Enemy2Count("heart"));
            Assert.Equal(1, Scene.Enemy2Count("trophy"));
            Assert.Equal(1, h.statistics.EquipmentsDropped + h.statistics.ItemsDropped);
            Assert.True(s.trophyText.GetComponent<EnemyBestiary>().IsOpen);
        }

        [Fact]
        public void ScoutWakesWalksUpThrowsItsSpearAndPaysOut()
        {
            var c = Scene.Enemy2<ScoutCont>(h, 31, new Vector2(20, 0), "spearMissile");
            c.Height = 5; c.agrSpeed = 5;
            Scene.Enemy2OnGround<scoutGrond>(c.gameObject);
            Wake(c, Scene.Enemy2Zone<scoutAgr>(c.gameObject), "spearMissile");
            Assert.True(Until(() => Scene.Enemy2Count("spearMissile") == 1));
            Assert.True(c.transform.position.x < 20);
            KillAndCheckPayout(c, k => k.scout);
        }

        [Fact]
        public void ShooterWakesThrowsABombThatBurstsAndPaysOut()
        {
            var c = Scene.Enemy2<ShooterCont>(h, 42, new Vector2(30, 0));
            c.bomb = Scene.Enemy2Bomb(); c.cooldownDuration = 0.2f; c.agrSpeed = 5;
            Scene.Enemy2OnGround<ShooterGroundCheck>(c.gameObject);
            Wake(c, Scene.Enemy2Zone<ShooterAgr>(c.gameObject), "bomb");
            Assert.True(Until(() => Scene.Enemy2Count("bomb") == 1));
            Assert.True(Until(() => Scene.Enemy2Count("bombExplosion") == 1, 120));
            KillAndCheckPayout(c, k => k.shooter);
        }

        [Fact]
        public void UrnSnakeStrikesWhileTheHeroIsNearHidesWhenHeLeavesAndPaysOut()
        {
            var c = Scene.Enemy2<SnakeCont>(h, 26, new Vector2(5, 0));
            c.cooldownAttack = 0.3f;
            Collider2D zone = Scene.Enemy2Zone<SnakeAgr>(c.gameObject);
            Wake(c, zone);
            Assert.True(Until(() => c.GetComponent<Animator>().GetBool("AttackBot")));
            Engine.Part(h.body, zone);
            Assert.True(Until(() => c.GetComponent<Animator>().GetBool("InUrn")));
            KillAndCheckPayout(c, k => k.snake);
        }

        [Fact]
        public void SoaringDemonFliesAtTheHeroAndPaysOut()
        {
            var c = Scene.Enemy2<SoaringCont>(h, 13, new Vector2(10, 5));
            c.moveObject.position = c.dmgObj.position = c.transform.position;
            c.moveObjSpeed = 5; c.moveObjSpeedRotation = 5;
            Wake(c, Scene.Enemy2Zone<SoaringAgr>(c.gameObject));
            Engine.Run(50);
            Assert.True(Vector2.Distance(c.transform.position, h.go.transform.position) < 9);
            KillAndCheckPayout(c, k => k.soaringDemon);
        }

        [Fact]
        public void SorcererWakesCastsItsSpheresAndPaysOut()
        {
            var c = Scene.Enemy2<SorcererCont>(h, 36, new Vector2(10, 5));
            Scene.Enemy2Spheres(c);
            c.parent = new GameObject("Sorcerer");
            c.transform.SetParent(c.parent.transform);
            c.moveObject.position = c.transform.position;
            c.moveObjSpeed = 3; c.moveObjSpeedRotation = 2; c.cooldownDuration = 0.2f;
            Wake(c, Scene.Enemy2Zone<sorcererAgr>(c.gameObject), "spheres");
            Assert.True(Until(() => Scene.Enemy2Count("spheres") + Scene.Enemy2Count("Explosion") > 0));
            KillAndCheckPayout(c, k => k.sorcerer);
        }

        [Fact]
        public void SorceressCastsADarkBallTeleportsNearTheHeroAndPaysOut()
        {
            var c = Scene.Enemy2<SorceressCont>(h, 27, new Vector2(15, 5), "darkBall", "nova");
            c.cooldown = true; c.attackRange = 20;
            Wake(c, Scene.Enemy2Zone<sorceressAgr>(c.gameObject), "darkBall");
            Assert.True(Until(() => Scene.Enemy2Count("darkBall") == 1));
            Assert.True(Until(() => c.cooldown));
            Assert.InRange(Math.Abs(c.transform.position.x), 6, 15);
            KillAndCheckPayout(c, k => k.sorceress);
        }

        [Fact]
        public void SpearmanLungesWithItsSpearAndPaysOut()
        {
            var c = Scene.Enemy2<spearCont>(h, 46, new Vector2(10, 0), "spear");
            c.cooldownDuration = 0.2f; c.agrSpeed = 5;
            Scene.Enemy2OnGround<spearGround>(c.gameObject);
            Wake(c, Scene.Enemy2Zone<spearAgr>(c.gameObject));
            Assert.True(Until(() => c.weaponCollider.activeSelf));
            Assert.True(Until(() => c.GetComponent<Rigidbody2D>().velocity.x == -40));
            KillAndCheckPayout(c, k => k.spearman);
        }

        [Fact]
        public void SpikedDinosaurRunsUpBitesAndPaysOut()
        {
            var c = Scene.Enemy2<spikedCont>(h, 3, new Vector2(12, 0));
            c.cooldownDuration = 0.2f; c.agrSpeed = 10;
            Scene.Enemy2OnGround<spikedGroundCheck>(c.gameObject);
            Wake(c, Scene.Enemy2Zone<spikedAgr>(c.gameObject));
            Assert.True(Until(() => c.GetComponent<Animator>().GetBool("Attack")));
            Assert.True(c.transform.position.x <= 7.5f);
            KillAndCheckPayout(c, k => k.spikedDinosaurKills);
        }

        [Fact]
        public void StoneGolemHurlsStonesFromAfarAndPaysOut()
        {
            var c = Scene.Enemy2<stoneGolemCont>(h, 29, new Vector2(20, 0), "smallBoulder", "boulder");
            c.attackOnCooldown = true; c.Height = 5;
            Scene.Enemy2OnGround<stoneGolemGround>(c.gameObject);
            Wake(c, Scene.Enemy2Zone<stoneGolemAgr>(c.gameObject), "boulder");
            Assert.True(Until(() => Scene.Enemy2Count("smallBoulder") == 5 || Scene.Enemy2Count("boulder") == 1));
            KillAndCheckPayout(c, k => k.stoneGolem);
        }

        [Fact]
        public void DemonSwordsmanSwingsAndPaysOut()
        {
            var c = Scene.Enemy2<swordCont>(h, 10, new Vector2(8, 0));
            c.cooldownDuration = 0.2f;
            Scene.Enemy2OnGround<swordGround>(c.gameObject);
            Wake(c, Scene.Enemy2Zone<swordAgr>(c.gameObject));
            Assert.True(Until(() => c.weaponCollider.activeSelf));
            KillAndCheckPayout(c, k => k.demonSword);
        }

        [Fact]
        public void EvilTulipSpitsAtTheHeroAndPaysOut()
        {
            var c = Scene.Enemy2<venelteyCont>(h, 6, new Vector2(10, 0), "missile");
            c.cooldownDuration = 0.2f;
            Wake(c, Scene.Enemy2Zone<venelteyAgr>(c.gameObject), "missile");
            Assert.True(Until(() => Scene.Enemy2Count("missile") == 1));
            KillAndCheckPayout(c, k => k.evilTulip);
        }

        [Fact]
        public void WingedDemonTakesItsPlaceAboveDivesAndPaysOut()
        {
            var c = Scene.Enemy2<WingedDemonCont>(h, 22, new Vector2(-10, 3));
            c.agrSpeed = 5; c.pushSpeed = 20; c.pushCooldown = 1;
            Wake(c, Scene.Enemy2Zone<wingedAgr>(c.gameObject));
            Assert.True(Until(() => c.push, 400));
            float y = c.transform.position.y;
            Engine.Run(20);
            Assert.True(c.transform.position.y < y);
            KillAndCheckPayout(c, k => k.wingedDemon);
        }

        [Fact]
        public void ArchdemonStrikesFromAfarAndPaysOut()
        {
            var c = Scene.Enemy2<archdemonCont>(h, 41, new Vector2(30, 0), "shockwave", "darkball");
            c.archPlot = null; c.cooldownDuration = 0.2f;
            Scene.Enemy2OnGround<archdemonGroundCheck>(c.gameObject);
            Wake(c, Scene.Enemy2Zone<archdemonAgr>(c.gameObject), "darkball");
            Assert.True(Until(() => Scene.Enemy2Count("shockwave") + Scene.Enemy2Count("darkball") > 0));
            KillAndCheckPayout(c, k => k.archdemon);
        }

        [Fact]
        public void ArchmageCastsAndPaysOut()
        {
            var c = Scene.Enemy2<archmageCont>(h, 33, new Vector2(15, 0), "fireball", "lightning", "missile");
            c.cooldownDuration = 0.2f; c.fireballSpawnCycle = 0.1f;
            Scene.Enemy2OnGround<archmageGround>(c.gameObject);
            Wake(c, Scene.Enemy2Zone<archmageAgr>(c.gameObject), "fireball");
            Assert.True(Until(() => Scene.Enemy2Count("fireball") + Scene.Enemy2Count("missile") > 0));
            KillAndCheckPayout(c, k => k.archmage);
        }

        [Fact]
        public void DemonArcherShootsAndPaysOut()
        {
            var c = Scene.Enemy2<arhcerCont>(h, 11, new Vector2(20, 0), "missile");
            c.cooldownDuration = 0.2f;
            Wake(c, Scene.Enemy2Zone<archerAgr>(c.gameObject), "missile");
            Assert.True(Until(() => Scene.Enemy2Count("missile") == 1));
            KillAndCheckPayout(c, k => k.demonArcher);
        }

        [Fact]
        public void AlchemistThrowsAFlaskAndPaysOut()
        {
            var c = Scene.Enemy2<alchCont>(h, 35, new Vector2(10, 0), "flask_1", "flask_2", "flask_3", "flask_4");
            c.attackRange = 20;
            Wake(c, Scene.Enemy2Zone<alchemistAgr>(c.gameObject));
            Assert.True(Until(() => Scene.Enemy2Count("flask_1") + Scene.Enemy2Count("flask_2") + Scene.Enemy2Count("flask_3") + Scene.Enemy2Count("flask_4") == 1));
            KillAndCheckPayout(c, k => k.alchemist);
        }

        [Fact]
        public void ShooterAndArchdemonStrikeAtAFarHeroOnTheirLeftOnlyFromTheGround()
        {
            var s = Scene.Enemy2<ShooterCont>(h, 42, new Vector2(20, 0));
            s.bomb = Scene.Enemy2Bomb(); s.cooldownDuration = 0.2f;
            var a = Scene.Enemy2<archdemonCont>(h, 41, new Vector2(20, 0), "shockwave", "darkball");
            a.archPlot = null; a.cooldownDuration = 0.2f;
            Collider2D ground = Scene.Solid("Ground");
            Collider2D[] sensors = { Scene.Enemy2Zone<ShooterGroundCheck>(s.gameObject), Scene.Enemy2Zone<archdemonGroundCheck>(a.gameObject) };
            foreach (Collider2D sensor in sensors) { Engine.Touch(sensor, ground); Engine.Part(sensor, ground); }
            Engine.Touch(h.body, Scene.Enemy2Zone<archdemonAgr>(a.gameObject));
            Wake(s, Scene.Enemy2Zone<ShooterAgr>(s.gameObject));
            Engine.Run(60);
            Assert.Equal(0, Scene.Enemy2Count("bomb") + Scene.Enemy2Count("shockwave") + Scene.Enemy2Count("darkball"));
            foreach (Collider2D sensor in sensors) Engine.Touch(sensor, ground);
            Assert.True(Until(() => Scene.Enemy2Count("bomb") > 0 && Scene.Enemy2Count("shockwave") + Scene.Enemy2Count("darkball") > 0));
        }

        [Fact]
        public void TurretGunFiresOnItsCycleOnlyWhileTheHeroIsInItsZone()
        {
            gunCont gun = Scene.Enemy2Gun(h, new Vector2(10, 0), 0.3f);
            Collider2D zone = Scene.Enemy2Zone<gunAgr>(gun.gameObject);
            Engine.Run(60);
            Assert.Equal(0, Scene.Enemy2Count("gunMissile"));
            Engine.Touch(h.body, zone);
            Engine.Run(30);
            Assert.Equal(2, Scene.Enemy2Count("gunMissile"));
            Engine.Part(h.body, zone);
            Engine.Run(60);
            Assert.Equal(2, Scene.Enemy2Count("gunMissile"));
        }
    }
}
