/*
 * Exercises the hero's controller by pressing simulated keys, axes or buttons, running frames, and
 * reading controller flags, animator bools, Rigidbody2D velocity and position. OnGround stores an
 * optional skill key in PlayerPrefs before building the hero and returns a ground collider. Tests
 * part from that collider to go airborne and touch it again to land. Hazard and debuff tests share
 * a hurt box and compare health against damage scaled by damageResist. Tests about saved state
 * call Restart before building, so the new hero reads the stored keys.
 */
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class HeroTests : TestScene
    {

        static Animator Anim(Hero h) { return h.go.GetComponent<Animator>(); }
        static Rigidbody2D Body(Hero h) { return h.go.GetComponent<Rigidbody2D>(); }
        static float X(Hero h) { return h.go.transform.position.x; }
        static float Y(Hero h) { return h.go.transform.position.y; }

        /// The hero with the skill a save gave him (null: none), standing on the ground.
        static Hero OnGround(string skill, out BoxCollider2D ground)
        {
            // The key has to be stored before BuildHero so the hero starts with that skill.
            if (skill != null) PlayerPrefs.SetInt(skill, 1);
            Hero h = Scene.BuildHero();
            // The ground is handed back so a test can part from it to jump or fall, and touch it
            // again to land.
            ground = Scene.Ground(h.groundCheck);
            return h;
        }

        [Fact]
        public void WalkLeftAndRightWithArrowsAxisAndButtons()
        {
            Hero h = OnGround(null, out _);

            // Ten frames of RightArrow must carry the hero more than 1.5 units and turn him to
            // face right with the Run bool set.
            Input.Press(KeyCode.RightArrow);
            Engine.Run(10);
            Assert.True(X(h) > 1.5f);
            Assert.True(h.ctl.rotateRight);
            Assert.True(Anim(h).GetBool("Run"));
            // Two frames after release, rightMove is off and the Idle bool is set.
            Input.Release(KeyCode.RightArrow);
            Engine.Run(2);
            Assert.False(h.ctl.rightMove);
            Assert.True(Anim(h).GetBool("Idle"));

            float x = X(h);
            // The Horizontal axis drives the same movement. Facing left shows as a yaw of 180,
            // checked to one decimal.
            Input.SetAxis("Horizontal", -1);
            Engine.Run(10);
            Assert.True(X(h) < x - 1.5f);
            Assert.False(h.ctl.rotateRight);
            Assert.Equal(180, h.go.transform.eulerAngles.y, 1);
            Input.SetAxis("Horizontal", 0);
            Engine.Frame();
            Assert.False(h.ctl.leftMove);

            x = X(h);
            // The on-screen button calls RightOn and RightOff move the hero the same way.
            h.ctl.RightOn();
            Engine.Run(10);
            h.ctl.RightOff();
            Engine.Frame();
            Assert.True(X(h) > x + 1.5f);
            Assert.True(h.ctl.rotateRight);
            // LeftOn right afterwards turns him around within two frames.
            h.ctl.LeftOn();
            Engine.Run(2);
            Assert.True(h.ctl.leftMove);
            Assert.False(h.ctl.rotateRight);
        }

        [Fact]
        public void JumpReleaseEndsItAndDoubleJumpOnlyWithSkill()
        {
            Hero h = OnGround("DoubleJump", out BoxCollider2D ground);

            // Two grounded frames take the jump, then parting the ground check leaves him
            // airborne. While the key stays held, velocity stays at JumpVelocity and he rises
            // above y = 1.
            Input.Press(KeyCode.Keypad1);
            Engine.Run(2);
            Engine.Part(h.groundCheck, ground);
            Engine.Run(3);
            Assert.True(h.ctl.JumpAcceleration);
            Assert.Equal(h.ctl.JumpVelocity, Body(h).velocity);
            Assert.True(Y(h) > 1);
            // Releasing the key ends the acceleration on the next frame.
            Input.Release(KeyCode.Keypad1);
            Engine.Frame();
            Assert.False(h.ctl.JumpAcceleration);

            // A second press in the air is the double jump and sets Jump_1. A third press during
            // the same flight brings no acceleration.
            Input.Press(KeyCode.Keypad1);
            Engine.Frame();
            Assert.True(h.ctl.JumpAcceleration);
            Assert.True(h.ctl.Jump_1);
            Input.Release(KeyCode.Keypad1);
            Engine.Frame();
            Input.Press(KeyCode.Keypad1);
            Engine.Frame();
            Assert.False(h.ctl.JumpAcceleration);
            Input.Release(KeyCode.Keypad1);

            // Landing clears both Jump_1 and the Jump bool.
            Engine.Touch(h.groundCheck, ground);
            Engine.Frame();
            Assert.False(h.ctl.Jump_1);
            Assert.False(Anim(h).GetBool("Jump"));
        }

        [Fact]
        public void CrouchSlideWallAndLowPassage()
        {
            Hero h = OnGround("Slide", out _);

            // Holding DownArrow sets sneak and its animator bool.
            Input.Press(KeyCode.DownArrow);
            Engine.Run(2);
            Assert.True(h.ctl.sneak);
            Assert.True(Anim(h).GetBool("Sneak"));
            // Tapping jump while sneaking starts a slide. The slide ends within 30 frames after
            // carrying the hero past x = 3.
            Scene.Tap(KeyCode.Keypad1);
            Assert.True(h.ctl.slide);
            Engine.Run(30);
            Assert.False(h.ctl.slide);
            Assert.True(X(h) > 3);

            Scene.Tap(KeyCode.Keypad1);
            Assert.True(h.ctl.slide);
            float x = X(h);
            // A Wall one unit ahead stops a slide within two frames, and the hero stays short of x
            // + 1.5.
            Engine.Touch(h.body, Scene.Solid("Wall", new Vector2(x + 1, 0)));
            Engine.Run(2);
            Assert.False(h.ctl.slide);
            Engine.Run(5);
            Assert.True(X(h) < x + 1.5f);
            Input.Release(KeyCode.DownArrow);
            Engine.Frame();
            Assert.False(h.ctl.sneak);

            // A Vertical axis of 1 sets sneak here as well, and 0 clears it.
            Input.SetAxis("Vertical", 1);
            Engine.Frame();
            Assert.True(h.ctl.sneak);
            Input.SetAxis("Vertical", 0);
            Engine.Frame();
            Assert.False(h.ctl.sneak);

            // Inside a SneakZone that points at the hero, sneak stays on even through a DownArrow
            // tap. Only parting from the zone clears it.
            BoxCollider2D low = Scene.Solid("LowPassage", new Vector2(X(h), 0));
            low.gameObject.AddComponent<SneakZone>().Pelrinix = h.go;
            Engine.Touch(low, h.body);
            Engine.Frame();
            Assert.True(h.ctl.sneak);
            Scene.Tap(KeyCode.DownArrow);
            Assert.True(h.ctl.sneak);
            Engine.Part(low, h.body);
            Engine.Frame();
            Assert.False(h.ctl.sneak);
        }

        [Fact]
        public void BackDashOnGroundAndKickDownInAir()
        {
            Hero h = OnGround("DashDown", out BoxCollider2D ground);
            // The RightArrow tap first turns the hero to face right, and the back dash then moves
            // him the other way.
            Scene.Tap(KeyCode.RightArrow);

            float x = X(h);
            // The back dash pushes him left, ends within 15 frames with the body at rest, and
            // covers more than 3 units.
            Scene.Tap(KeyCode.Keypad5);
            Assert.True(h.ctl.BackDash);
            Assert.True(Body(h).velocity.x < 0);
            Engine.Run(15);
            Assert.False(h.ctl.BackDash);
            Assert.Equal(Vector2.zero, Body(h).velocity);
            Assert.True(X(h) < x - 3);

            // Off the ground with RightArrow held, the same key gives the kick down at velocity
            // (75, -75).
            Engine.Part(h.groundCheck, ground);
            Input.Press(KeyCode.RightArrow);
            Scene.Tap(KeyCode.Keypad5);
            Assert.True(h.ctl.dashDown);
            Assert.True(Anim(h).GetBool("dashDown"));
            Assert.Equal(new Vector2(75, -75), Body(h).velocity);
            // Landing clears the dashDown flag and its animator bool.
            Engine.Touch(h.groundCheck, ground);
            Engine.Frame();
            Assert.False(h.ctl.dashDown);
            Assert.False(Anim(h).GetBool("dashDown"));
        }

        [Fact]
        public void SwimFloatUpJumpInWaterAndSwimOnSurface()
        {
            // The hero is built at y = 5 and given a downward velocity of 10, so he arrives at the
            // water while falling.
            Hero h = Scene.BuildHero(new Vector2(0, 5));
            BoxCollider2D deep = Scene.Solid("InWater");
            Body(h).velocity = new Vector2(0, -10);
            // Contact with InWater sets both InWater and OnWaterUp.
            Engine.Touch(h.groundCheck, deep);
            Engine.Frame();
            Assert.True(h.ctl.InWater);
            Assert.True(h.ctl.OnWaterUp);

            // After 100 frames in the water, the next 20 must raise him with a positive vertical
            // velocity.
            Engine.Run(100);
            float y = Y(h);
            Engine.Run(20);
            Assert.True(Y(h) > y);
            Assert.True(Body(h).velocity.y > 0);

            // A jump held in deep water reaches JumpVelocity but leaves Jump_1 unset.
            Input.Press(KeyCode.Keypad1);
            Engine.Run(40);
            Assert.True(h.ctl.JumpAcceleration);
            Assert.False(h.ctl.Jump_1);
            Assert.Equal(h.ctl.JumpVelocity, Body(h).velocity);
            Input.Release(KeyCode.Keypad1);
            Engine.Frame();
            Assert.False(h.ctl.JumpAcceleration);

            // Moving from InWater to OnWater clears both water flags and sets the OnWater bool. A
            // jump from the surface accelerates again.
            Engine.Part(h.groundCheck, deep);
            Engine.Touch(h.groundCheck, Scene.Solid("OnWater"));
            Engine.Run(2);
            Assert.False(h.ctl.InWater);
            Assert.False(h.ctl.OnWaterUp);
            Assert.True(Anim(h).GetBool("OnWater"));
            Input.Press(KeyCode.Keypad1);
            Engine.Frame();
            Assert.True(h.ctl.JumpAcceleration);
        }

        [Fact]
        public void FlyWithTheFlyBook()
        {
            Hero h = Scene.BuildHero();
            // The flyBook is equipped as the additional weapon, and one frame passes before flight
            // is tried.
            Scene.Gear(h, "FlyBook", 7, "AdditionalWeapon", Enquipment.WeaponType.flyBook).enquip();
            Engine.Frame();

            // Keypad2 turns flight on: gravityScale becomes 0, the Fly bool is set and the off
            // button is shown.
            Scene.Tap(KeyCode.Keypad2);
            Assert.True(h.ctl.fly);
            Assert.Equal(0, Body(h).gravityScale);
            Assert.True(Anim(h).GetBool("Fly"));
            Assert.True(h.ctl.flyOffButton.gameObject.activeSelf);

            // Holding jump for ten frames lifts him above y = 1.5. After release he hovers, with y
            // unchanged over five frames.
            Input.Press(KeyCode.Keypad1);
            Engine.Run(10);
            Input.Release(KeyCode.Keypad1);
            Engine.Frame();
            float y = Y(h);
            Assert.True(y > 1.5f);
            Engine.Run(5);
            Assert.Equal(y, Y(h));
            // DownArrow held for ten frames brings him more than 1.5 units lower.
            Input.Press(KeyCode.DownArrow);
            Engine.Run(10);
            Input.Release(KeyCode.DownArrow);
            Assert.True(Y(h) < y - 1.5f);

            // A second Keypad2 tap ends flight, restores a gravityScale of 5 and hides the off
            // button.
            Scene.Tap(KeyCode.Keypad2);
            Assert.False(h.ctl.fly);
            Assert.Equal(5, Body(h).gravityScale);
            Assert.False(h.ctl.flyOffButton.gameObject.activeSelf);
        }

        [Fact]
        public void PoisonedMissileHurtsKnocksBackStaggersAndPoisonEnds()
        {
            Hero h = Scene.BuildHero();
            BoxCollider2D hurt = Scene.HurtBox(h);
            Engine.Frame();
            // The missile sits two units to the right with damage 20, and its poison is set to 10
            // percent for a debuffDuration of 2.
            Arrow missile = Scene.EnemyMissile(h, new Vector2(2, 0), 20);
            missile.poison = true; missile.poisonDamagePercent = 10; missile.debuffDuration = 2;

            Touch(hurt, missile);
            Engine.Frame();
            Part(hurt, missile);
            float afterHit = h.stats.health;
            // Damage is scaled by resist, so 20 damage costs 0.2 × damageResist. With a resist of
            // 10, health would go from 100 to 98.
            Assert.Equal(100 - 0.2f * h.stats.damageResist, afterHit, 2);
            // Hit from the right, the hero is thrown back to the left and upward at (-15, 10).
            Assert.Equal(new Vector2(-15, 10), Body(h).velocity);
            Assert.True(h.ctl.DamageTaken);
            Assert.True(Anim(h).GetBool("DamageTaken"));
            Assert.True(h.stats.poison);
            Assert.True(h.stats.debuffStatus.activeSelf);

            // The stagger clears within 60 frames, while poison keeps lowering health below its
            // value after the hit.
            Engine.Run(60);
            Assert.False(h.ctl.DamageTaken);
            Assert.True(h.stats.health < afterHit);
            // By 120 frames the poison flag and its status object are gone, and health stays fixed
            // afterwards.
            Engine.Run(60);
            Assert.False(h.stats.poison);
            Assert.False(h.stats.debuffStatus.activeSelf);
            float healed = h.stats.health;
            Engine.Run(60);
            Assert.Equal(healed, h.stats.health);
        }

        [Fact]
        public void SpikesCeilingSpikesAndBarrierHurtEachWithItsKnockbackAndCooldown()
        {
            Hero h = Scene.BuildHero();
            BoxCollider2D hurt = Scene.HurtBox(h);
            Scene.Tap(KeyCode.RightArrow);
            float resist = h.stats.damageResist;

            // Spikes of 30 cost 0.3 × resist and knock the hero back at (-60, 40).
            Collider2D spikes = Scene.Hazard("Spikes", new Vector2(0, -1), 30).GetComponent<Collider2D>();
            Engine.Touch(hurt, spikes);
            Engine.Frame();
            Assert.Equal(100 - 0.3f * resist, h.stats.health, 2);
            Assert.Equal(new Vector2(-60, 40), Body(h).velocity);
            Assert.True(h.ctl.DamageTaken);
            // While he stays on the spikes, no second hit lands by frame 45, but one does by frame
            // 65, for a total of 0.6 × resist.
            Engine.Run(45);
            Assert.Equal(100 - 0.3f * resist, h.stats.health, 2);
            Engine.Run(20);
            Assert.Equal(100 - 0.6f * resist, h.stats.health, 2);
            Engine.Part(hurt, spikes);
            Engine.Run(60);

            float health = h.stats.health;
            // Ceiling spikes of 20, placed ten units to the left, cost 0.2 × resist and throw him
            // right at (60, 20).
            var ceiling = Scene.Solid("CeilingSpikes", new Vector2(X(h) - 10, 3)).gameObject.AddComponent<CeilingSpikes>();
            ceiling.damage = 20;
            Touch(hurt, ceiling);
            Engine.Frame();
            Part(hurt, ceiling);
            Assert.Equal(health - 0.2f * resist, h.stats.health, 2);
            Assert.Equal(new Vector2(60, 20), Body(h).velocity);
            Engine.Run(60);

            health = h.stats.health;
            // The barrier takes a flat 50 that ignores resist. It applies on touch without a frame
            // being run and knocks back at (-60, 40).
            Collider2D barrier = Scene.Hazard("Barrier", new Vector2(X(h) + 1, 0), 1).GetComponent<Collider2D>();
            Engine.Touch(hurt, barrier);
            Assert.Equal(health - 50, h.stats.health, 2);
            Assert.Equal(new Vector2(-60, 40), Body(h).velocity);
            Engine.Part(hurt, barrier);
            // With SkillPassTheBarrier set, touching the barrier again leaves health unchanged.
            h.ctl.SkillPassTheBarrier = true;
            Engine.Touch(hurt, barrier);
            Assert.Equal(health - 50, h.stats.health, 2);
        }

        [Fact]
        public void CurseWeaknessAndShacklesTakeHoldAndEndAfterTheirTime()
        {
            Hero h = OnGround(null, out _);
            BoxCollider2D hurt = Scene.HurtBox(h);
            Engine.Frame();
            float damage = h.stats.damage, resist = h.stats.damageResist;

            // Shackles halve speed from 10 to 5. Within 60 frames after a debuffDuration of 1,
            // speed is back at 10.
            Arrow shackles = Scene.EnemyMissile(h, new Vector2(2, 0), 1);
            shackles.shackling = true; shackles.debuffDuration = 1;
            Touch(hurt, shackles);
            Engine.Frame();
            Part(hurt, shackles);
            Assert.True(h.stats.shackling);
            Assert.Equal(5, h.ctl.speed);
            Engine.Run(60);
            Assert.False(h.stats.shackling);
            Assert.Equal(10, h.ctl.speed);

            // A weaknessPercent of 2 divides damage by 2, so a damage of 10 would become 5, and it
            // raises damageResist. Both return to their stored values once weakness ends.
            Arrow weak = Scene.EnemyMissile(h, new Vector2(2, 0), 1);
            weak.weakness = true; weak.weaknessPercent = 2; weak.debuffDuration = 1;
            Touch(hurt, weak);
            Engine.Frame();
            Part(hurt, weak);
            Assert.Equal(damage / 2, h.stats.damage);
            Assert.True(h.stats.damageResist > resist);
            Engine.Run(60);
            Assert.False(h.stats.weakness);
            Assert.Equal(damage, h.stats.damage);
            Assert.Equal(resist, h.stats.damageResist);

            // The curse, with cursedManaBurnPercent 20, leaves mana below 50 once it ends, and
            // mana stays fixed for ten frames afterwards.
            Arrow curse = Scene.EnemyMissile(h, new Vector2(2, 0), 1);
            curse.cursed = true; curse.cursedManaBurnPercent = 20; curse.debuffDuration = 1;
            Touch(hurt, curse);
            Engine.Frame();
            Part(hurt, curse);
            Assert.True(h.stats.cursed);
            Engine.Run(60);
            Assert.False(h.stats.cursed);
            float mana = h.stats.mana;
            Assert.True(mana < 50);
            Engine.Run(10);
            Assert.Equal(mana, h.stats.mana);
        }

        [Fact]
        public void DeathShowsGameOverStopsTimeAndItsButtonsLoadScenes()
        {
            // Stores 4 as the scene that loadLastPoint is expected to request.
            PlayerPrefs.SetInt("LoadScene", 4);
            Hero h = OnGround(null, out _);
            BoxCollider2D hurt = Scene.HurtBox(h);
            // Both screens are hidden first so that their later activation can be observed.
            h.ctl.GameOverMessage.SetActive(false);
            h.ctl.loadscreen.SetActive(false);

            // A 500-damage missile is far more than the 100 health the hero starts with.
            Engine.Touch(hurt, Scene.EnemyMissile(h, new Vector2(2, 0), 500).GetComponent<Collider2D>());
            Engine.Run(2);
            Assert.True(h.ctl.Dead);
            Assert.False(h.ctl.ControlOn);
            Assert.False(h.ctl.control.activeSelf);
            Assert.True(Anim(h).GetBool("Dead"));
            // Input after death is ignored. Within 70 frames the game over message is shown and
            // Time.timeScale is 0.
            Input.Press(KeyCode.RightArrow);
            Engine.Run(70);
            Assert.False(h.ctl.rightMove);
            Assert.True(h.ctl.GameOverMessage.activeSelf);
            Assert.Equal(0, Time.timeScale);

            // loadLastPoint requests the stored scene 4, sets timeScale back to 1 and shows the
            // load screen.
            h.ctl.loadLastPoint();
            Assert.Equal(4, SceneManager.requestedScene);
            Assert.Equal(1, Time.timeScale);
            Assert.True(h.ctl.loadscreen.activeSelf);
            // qMenu requests scene 0.
            h.ctl.qMenu();
            Assert.Equal(0, SceneManager.requestedScene);
        }

        [Fact]
        public void CameraFollowsTheHeroAndShakesWhenABossAsks()
        {
            Hero h = OnGround(null, out _);
            // After 50 frames of running and 50 at rest, the follow target matches the hero's x to
            // three decimals, and the camera is within 0.5 of him.
            Input.Press(KeyCode.RightArrow);
            Engine.Run(50);
            Input.Release(KeyCode.RightArrow);
            Engine.Run(50);
            Assert.Equal(X(h), h.camFollow.transform.position.x, 3);
            Assert.True(X(h) > 8);
            Assert.True(System.Math.Abs(h.cam.transform.position.x - X(h)) <= 0.5f);

            // A shake with camShakeTimer 0.5 sets the Shake bool. Within 30 frames both the
            // camShake flag and the bool are cleared.
            h.ctl.camShakeTimer = 0.5f;
            h.ctl.camShake = true;
            Engine.Frame();
            Assert.True(h.cam.GetComponent<Animator>().GetBool("Shake"));
            Engine.Run(30);
            Assert.False(h.ctl.camShake);
            Assert.False(h.cam.GetComponent<Animator>().GetBool("Shake"));

            // A CamFollowXY zone with x set turns horizontal following off while the hero is
            // inside. Twenty frames of running leave the target more than 2 units behind him.
            BoxCollider2D zone = Scene.Solid("CamZone", h.go.transform.position);
            zone.gameObject.AddComponent<CamFollowXY>().x = true;
            Engine.Touch(zone, h.body);
            Input.Press(KeyCode.RightArrow);
            Engine.Run(20);
            Assert.False(h.ctl.camFollowX);
            Assert.True(X(h) - h.camFollow.transform.position.x > 2);
            // Parting from the zone turns following back on, and the target matches his x after
            // one frame.
            Engine.Part(zone, h.body);
            Engine.Frame();
            Assert.True(h.ctl.camFollowX);
            Assert.Equal(X(h), h.camFollow.transform.position.x, 3);
        }

        [Fact]
        public void FootstepsSoundWhileWalkingOnTheGround()
        {
            // Sound is switched on, and a fixed seed makes the random clip choice repeat on every
            // run.
            PlayerPrefs.SetInt("sound", 1);
            Random.InitState(3);
            Hero h = OnGround(null, out BoxCollider2D ground);
            GameObject foot = Scene.Foot(h);
            AudioSource audio = h.cam.GetComponent<AudioSource>();
            PelrinixSteps s = foot.GetComponent<PelrinixSteps>();
            BoxCollider2D mark = Scene.Solid("step");

            // Standing still on a step mark plays no sound.
            Engine.Touch(foot.GetComponent<Collider2D>(), mark);
            Assert.Null(audio.lastPlayed);

            // While walking, a fresh contact with the mark plays one of the three step clips and
            // sets stepSoundCooldown.
            Input.Press(KeyCode.RightArrow);
            Engine.Frame();
            Engine.Part(foot.GetComponent<Collider2D>(), mark);
            Engine.Touch(foot.GetComponent<Collider2D>(), mark);
            Assert.Contains(audio.lastPlayed, new[] { s.step_1, s.step_2, s.step_3 });
            Assert.True(h.ctl.stepSoundCooldown);

            // Contact with the ground collider plays one of the grass clips instead.
            steps grass = foot.GetComponent<steps>();
            Engine.Touch(foot.GetComponent<Collider2D>(), ground);
            Assert.Contains(audio.lastPlayed, new[] { grass.grassStep_1, grass.grassStep_2, grass.grassStep_3 });
        }

        [Fact]
        public void SavedSkillsComeBackAtStart()
        {
            // All five skill keys are stored, and Restart runs before the build so the new hero
            // reads them when it starts.
            foreach (string k in new[] { "Slide", "Dive", "PassTheBarrier", "DoubleJump", "DashDown" }) PlayerPrefs.SetInt(k, 1);
            Restart();
            Hero h = Scene.BuildHero();
            Button[] buttons = { h.ctl.slideButton, h.ctl.diveButton, h.ctl.passButton, h.ctl.DoubleJumpButton, h.ctl.dashDownButton };
            // The buttons are disabled first, so the test can see the start make them interactable
            // again.
            foreach (Button b in buttons) b.interactable = false;
            Engine.Frame();

            Assert.True(h.ctl.SkillSlide && h.ctl.SkillDive && h.ctl.SkillPassTheBarrier && h.ctl.DoubleJump && h.ctl.SkillDashDown);
            foreach (Button b in buttons) Assert.True(b.interactable);
            // With the kick-down skill loaded, the dash-down label reads "Kick down".
            Assert.Equal("Kick down", h.ctl.dashDownText.text);

            // M in play wipes no save
            Scene.Tap(KeyCode.M);
            Assert.True(PlayerPrefs.HasKey("Slide"));
        }
    }
}
