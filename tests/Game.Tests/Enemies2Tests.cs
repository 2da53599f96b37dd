/*
 * Runs one enemy type per test through a scripted encounter. Each test places the enemy at an
 * offset and shortens its cooldowns or raises its speeds so the attack comes early in the run.
 * Walkers get a ground contact. Wake then moves the hero into the aggro sensor. Until waits for
 * the attack's sign: a spawned projectile, an animator bool, an active weapon collider, a velocity
 * or a position change. Most tests end in KillPaysOut with a lambda that picks the kill counter
 * for that enemy. The last two tests check that grounded attackers and the turret hold fire when
 * their conditions are not met.
 */
using System;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Inherits the helpers these tests call from TestScene: Until, Spawned, Touch, Part, Hit and
    /// KillPaysOut. xUnit builds a new instance for every Fact, so no state carries over between
    /// tests.
    /// </summary>
    public class Enemies2Tests : TestScene
    {
        readonly Hero h;

        /// <summary>
        /// Runs before every Fact, so each test starts with a freshly built hero, which every
        /// Scene.Enemy call needs as its target.
        /// </summary>
        public Enemies2Tests() { h = Scene.BuildHero(); }

        /// The enemy sleeps while the hero is away, then the hero walks into its aggro trigger.
        void Wake(Component zone, string missile = null)
        {
            // Thirty frames pass with the hero outside the zone. When a projectile name is given,
            // none of that kind may have spawned by then, which shows the enemy stays idle until
            // woken.
            Engine.Run(30);
            if (missile != null) Assert.Empty(Spawned(missile));
            // Only from here does the hero overlap the aggro sensor, so every spawn counted
            // afterwards comes after the wake-up.
            Touch(h.body, zone);
        }

        [Fact]
        public void ScoutWakesWalksUpThrowsItsSpearAndPaysOut()
        {
            // The trailing names passed to Scene.Enemy are the same spawn names that Spawned
            // counts later in the test.
            var c = Scene.Enemy<ScoutCont>(h, 31, new Vector2(20, 0), "spearMissile");
            c.Height = 5; c.agrSpeed = 5;
            Scene.Ground(Scene.Sensor<scoutGrond>(c.gameObject));
            Wake(Scene.Sensor<scoutAgr>(c.gameObject), "spearMissile");
            Assert.True(Until(() => Spawned("spearMissile").Count == 1));
            // The scout starts at x = 20, so any x below 20 once the spear has spawned shows it
            // walked in before throwing.
            Assert.True(c.transform.position.x < 20);
            // The lambda selects the kill counter that the payout check reads for this enemy type.
            KillPaysOut(h, c, k => k.scout);
        }

        [Fact]
        public void ShooterWakesThrowsABombThatBurstsAndPaysOut()
        {
            var c = Scene.Enemy<ShooterCont>(h, 42, new Vector2(30, 0));
            // A bomb prefab and a 0.2 cooldown let the first throw come soon after the wake.
            c.bomb = Scene.Enemy2Bomb(); c.cooldownDuration = 0.2f; c.agrSpeed = 5;
            Scene.Ground(Scene.Sensor<ShooterGroundCheck>(c.gameObject));
            Wake(Scene.Sensor<ShooterAgr>(c.gameObject), "bomb");
            Assert.True(Until(() => Spawned("bomb").Count == 1));
            // The burst is waited for with an explicit bound of 120 passed to Until.
            Assert.True(Until(() => Spawned("bombExplosion").Count == 1, 120));
            KillPaysOut(h, c, k => k.shooter);
        }

        [Fact]
        public void ShooterHurtDropsTheDashItsCooldownStartsMeanwhile()
        {
            // Here the shooter starts only 10 units out, and DamageTakenTime is set to 1 so the
            // hurt state lasts long enough to be seen.
            var c = Scene.Enemy<ShooterCont>(h, 42, new Vector2(10, 0));
            c.bomb = Scene.Enemy2Bomb(); c.cooldownDuration = 0.2f; c.DamageTakenTime = 1f;
            Scene.Ground(Scene.Sensor<ShooterGroundCheck>(c.gameObject));
            Wake(Scene.Sensor<ShooterAgr>(c.gameObject));
            // Seeding Unity's random generator makes any random choice after the hit repeat the
            // same way on every run.
            UnityEngine.Random.InitState(3);
            Hit(h, c.gameObject);
            Assert.True(c.DamageTaken);
            // The hurt flag has to clear by itself once its time runs out.
            Assert.True(Until(() => !c.DamageTaken));
            // After the stagger, attack_2 and cooldown must not both be set at once.
            Assert.False(c.attack_2 && c.cooldown);
        }

        [Fact]
        public void UrnSnakeStrikesWhileTheHeroIsNearHidesWhenHeLeavesAndPaysOut()
        {
            var c = Scene.Enemy<SnakeCont>(h, 26, new Vector2(5, 0));
            c.cooldownAttack = 0.3f;
            SnakeAgr zone = Scene.Sensor<SnakeAgr>(c.gameObject);
            Wake(zone);
            // With cooldownAttack at 0.3, the strike shows up as the AttackBot bool while the hero
            // stays in the zone.
            Assert.True(Until(() => c.GetComponent<Animator>().GetBool("AttackBot")));
            // Ending the overlap with the zone must lead to the InUrn bool.
            Part(h.body, zone);
            Assert.True(Until(() => c.GetComponent<Animator>().GetBool("InUrn")));
            KillPaysOut(h, c, k => k.snake);
        }

        [Fact]
        public void SoaringDemonFliesAtTheHeroAndPaysOut()
        {
            var c = Scene.Enemy<SoaringCont>(h, 13, new Vector2(10, 5));
            // Both the movement anchor and the damage anchor are put on the demon's own position,
            // so the flight starts from where it stands.
            c.moveObject.position = c.dmgObj.position = c.transform.position;
            c.moveObjSpeed = 5; c.moveObjSpeedRotation = 5;
            Wake(Scene.Sensor<SoaringAgr>(c.gameObject));
            // After 50 frames of flight the demon must be within 9 units of the hero.
            Engine.Run(50);
            Assert.True(Vector2.Distance(c.transform.position, h.go.transform.position) < 9);
            KillPaysOut(h, c, k => k.soaringDemon);
        }

        [Fact]
        public void SorcererWakesCastsItsSpheresAndPaysOut()
        {
            var c = Scene.Enemy<SorcererCont>(h, 36, new Vector2(10, 5));
            // The sorcerer gets its spheres and a parent object, and is attached to that parent
            // before its movement anchor is placed.
            Scene.Enemy2Spheres(c);
            c.parent = new GameObject("Sorcerer");
            c.transform.SetParent(c.parent.transform);
            c.moveObject.position = c.transform.position;
            c.moveObjSpeed = 3; c.moveObjSpeedRotation = 2; c.cooldownDuration = 0.2f;
            Wake(Scene.Sensor<sorcererAgr>(c.gameObject), "spheres");
            // Either a spheres spawn or an Explosion spawn counts as a cast.
            Assert.True(Until(() => Spawned("spheres").Count + Spawned("Explosion").Count > 0));
            KillPaysOut(h, c, k => k.sorcerer);
        }

        [Fact]
        public void SorceressCastsADarkBallTeleportsNearTheHeroAndPaysOut()
        {
            var c = Scene.Enemy<SorceressCont>(h, 27, new Vector2(15, 5), "darkBall", "nova");
            // attackRange is set to 20, more than the 15 units the sorceress starts out along x.
            c.cooldown = true; c.attackRange = 20;
            Wake(Scene.Sensor<sorceressAgr>(c.gameObject), "darkBall");
            Assert.True(Until(() => Spawned("darkBall").Count == 1));
            Assert.True(Until(() => c.cooldown));
            // After she teleports, her x must lie between 6 and 15 in either direction from x = 0.
            Assert.InRange(Math.Abs(c.transform.position.x), 6, 15);
            KillPaysOut(h, c, k => k.sorceress);
        }

        [Fact]
        public void SpearmanLungesWithItsSpearAndPaysOut()
        {
            var c = Scene.Enemy<spearCont>(h, 46, new Vector2(10, 0), "spear");
            c.cooldownDuration = 0.2f; c.agrSpeed = 5;
            Scene.Ground(Scene.Sensor<spearGround>(c.gameObject));
            Wake(Scene.Sensor<spearAgr>(c.gameObject));
            // An active weapon collider marks the thrust. The lunge then shows as an x velocity of
            // exactly -40, moving left from the start at x = 10.
            Assert.True(Until(() => c.weaponCollider.activeSelf));
            Assert.True(Until(() => c.GetComponent<Rigidbody2D>().velocity.x == -40));
            KillPaysOut(h, c, k => k.spearman);
        }

        [Fact]
        public void SpikedDinosaurRunsUpBitesAndPaysOut()
        {
            var c = Scene.Enemy<spikedCont>(h, 3, new Vector2(12, 0));
            c.cooldownDuration = 0.2f; c.agrSpeed = 10;
            Scene.Ground(Scene.Sensor<spikedGroundCheck>(c.gameObject));
            Wake(Scene.Sensor<spikedAgr>(c.gameObject));
            Assert.True(Until(() => c.GetComponent<Animator>().GetBool("Attack")));
            // From x = 12, the dinosaur must have run to x = 7.5 or less by the time the Attack
            // bool is set.
            Assert.True(c.transform.position.x <= 7.5f);
            KillPaysOut(h, c, k => k.spikedDinosaurKills);
        }

        [Fact]
        public void StoneGolemHurlsStonesFromAfarAndPaysOut()
        {
            var c = Scene.Enemy<stoneGolemCont>(h, 29, new Vector2(20, 0), "smallBoulder", "boulder");
            // attackOnCooldown starts true. Five smallBoulder spawns or one boulder spawn both
            // count as a throw.
            c.attackOnCooldown = true; c.Height = 5;
            Scene.Ground(Scene.Sensor<stoneGolemGround>(c.gameObject));
            Wake(Scene.Sensor<stoneGolemAgr>(c.gameObject), "boulder");
            Assert.True(Until(() => Spawned("smallBoulder").Count == 5 || Spawned("boulder").Count == 1));
            KillPaysOut(h, c, k => k.stoneGolem);
        }

        [Fact]
        public void DemonSwordsmanSwingsAndPaysOut()
        {
            var c = Scene.Enemy<swordCont>(h, 10, new Vector2(8, 0));
            c.cooldownDuration = 0.2f;
            Scene.Ground(Scene.Sensor<swordGround>(c.gameObject));
            Wake(Scene.Sensor<swordAgr>(c.gameObject));
            Assert.True(Until(() => c.weaponCollider.activeSelf));
            KillPaysOut(h, c, k => k.demonSword);
        }

        [Fact]
        public void EvilTulipSpitsAtTheHeroAndPaysOut()
        {
            var c = Scene.Enemy<venelteyCont>(h, 6, new Vector2(10, 0), "missile");
            c.cooldownDuration = 0.2f;
            Wake(Scene.Sensor<venelteyAgr>(c.gameObject), "missile");
            Assert.True(Until(() => Spawned("missile").Count == 1));
            KillPaysOut(h, c, k => k.evilTulip);
        }

        [Fact]
        public void WingedDemonTakesItsPlaceAboveDivesAndPaysOut()
        {
            var c = Scene.Enemy<WingedDemonCont>(h, 22, new Vector2(-10, 3));
            c.agrSpeed = 5; c.pushSpeed = 20; c.pushCooldown = 1;
            Wake(Scene.Sensor<wingedAgr>(c.gameObject));
            // Until gets a bound of 400 here because pushCooldown is 1.
            Assert.True(Until(() => c.push, 400));
            // Once push is set, the y read at that moment must drop within 20 frames, showing the
            // dive heads downward.
            float y = c.transform.position.y;
            Engine.Run(20);
            Assert.True(c.transform.position.y < y);
            KillPaysOut(h, c, k => k.wingedDemon);
        }

        [Fact]
        public void ArchdemonStrikesFromAfarAndPaysOut()
        {
            var c = Scene.Enemy<archdemonCont>(h, 41, new Vector2(30, 0), "shockwave", "darkball");
            // archPlot is cleared, and the cooldown is shortened to 0.2.
            c.archPlot = null; c.cooldownDuration = 0.2f;
            Scene.Ground(Scene.Sensor<archdemonGroundCheck>(c.gameObject));
            Wake(Scene.Sensor<archdemonAgr>(c.gameObject), "darkball");
            Assert.True(Until(() => Spawned("shockwave").Count + Spawned("darkball").Count > 0));
            KillPaysOut(h, c, k => k.archdemon);
        }

        [Fact]
        public void ArchmageCastsAndPaysOut()
        {
            var c = Scene.Enemy<archmageCont>(h, 33, new Vector2(15, 0), "fireball", "lightning", "missile");
            c.cooldownDuration = 0.2f; c.fireballSpawnCycle = 0.1f;
            Scene.Ground(Scene.Sensor<archmageGround>(c.gameObject));
            Wake(Scene.Sensor<archmageAgr>(c.gameObject), "fireball");
            // A fireball spawn or a missile spawn counts as a cast.
            Assert.True(Until(() => Spawned("fireball").Count + Spawned("missile").Count > 0));
            KillPaysOut(h, c, k => k.archmage);
        }

        [Fact]
        public void DemonArcherShootsAndPaysOut()
        {
            var c = Scene.Enemy<arhcerCont>(h, 11, new Vector2(20, 0), "missile");
            c.cooldownDuration = 0.2f;
            Wake(Scene.Sensor<archerAgr>(c.gameObject), "missile");
            Assert.True(Until(() => Spawned("missile").Count == 1));
            KillPaysOut(h, c, k => k.demonArcher);
        }

        [Fact]
        public void AlchemistThrowsAFlaskAndPaysOut()
        {
            var c = Scene.Enemy<alchCont>(h, 35, new Vector2(10, 0), "flask_1", "flask_2", "flask_3", "flask_4");
            c.attackRange = 20;
            Wake(Scene.Sensor<alchemistAgr>(c.gameObject));
            // Exactly one spawn across the four flask names must appear, whichever flask is
            // thrown.
            Assert.True(Until(() => Spawned("flask_1").Count + Spawned("flask_2").Count + Spawned("flask_3").Count + Spawned("flask_4").Count == 1));
            KillPaysOut(h, c, k => k.alchemist);
        }

        [Fact]
        public void ShooterAndArchdemonStrikeAtAFarHeroOnTheirLeftOnlyFromTheGround()
        {
            var s = Scene.Enemy<ShooterCont>(h, 42, new Vector2(20, 0));
            s.bomb = Scene.Enemy2Bomb(); s.cooldownDuration = 0.2f;
            var a = Scene.Enemy<archdemonCont>(h, 41, new Vector2(20, 0), "shockwave", "darkball");
            a.archPlot = null; a.cooldownDuration = 0.2f;
            Component[] sensors = { Scene.Sensor<ShooterGroundCheck>(s.gameObject), Scene.Sensor<archdemonGroundCheck>(a.gameObject) };
            Collider2D[] grounds = { Scene.Ground(sensors[0]), Scene.Ground(sensors[1]) };
            // Parting each ground sensor from its floor leaves both enemies airborne.
            for (int i = 0; i < 2; i++) Part(sensors[i], grounds[i]);
            // The archdemon is woken by a plain Touch, without Wake's idle check. The shooter then
            // goes through Wake.
            Touch(h.body, Scene.Sensor<archdemonAgr>(a.gameObject));
            Wake(Scene.Sensor<ShooterAgr>(s.gameObject));
            // Sixty awake but airborne frames must spawn no bomb, shockwave or darkball.
            Engine.Run(60);
            Assert.Equal(0, Spawned("bomb").Count + Spawned("shockwave").Count + Spawned("darkball").Count);
            // Restoring the ground contacts must lead to at least one bomb and at least one
            // shockwave or darkball.
            for (int i = 0; i < 2; i++) Touch(sensors[i], grounds[i]);
            Assert.True(Until(() => Spawned("bomb").Count > 0 && Spawned("shockwave").Count + Spawned("darkball").Count > 0));
        }

        [Fact]
        public void TurretGunFiresOnItsCycleOnlyWhileTheHeroIsInItsZone()
        {
            // The turret is built with a 0.3 cycle and runs 60 frames before the hero enters, so
            // no shot may come early.
            gunCont gun = Scene.Enemy2Gun(h, new Vector2(10, 0), 0.3f);
            gunAgr zone = Scene.Sensor<gunAgr>(gun.gameObject);
            Engine.Run(60);
            Assert.Empty(Spawned("gunMissile"));
            Touch(h.body, zone);
            // Thirty frames inside the zone must give exactly two shots at that cycle.
            Engine.Run(30);
            Assert.Equal(2, Spawned("gunMissile").Count);
            // Once the hero leaves, the count has to stay at two for 60 more frames.
            Part(h.body, zone);
            Engine.Run(60);
            Assert.Equal(2, Spawned("gunMissile").Count);
        }
    }
}
