/*
 * Plays each boss fight and the boss rush frame by frame in the stub engine, then checks the game
 * state they leave behind. Most tests build a seeded hero with NewHero and a boss through Scene.
 * They start the fight with Enter or Talked, reseed Random and let frames pass with Engine.Run,
 * then finish the boss with StrikeDown, which sets its health to 100 and hits until it dies. Paid
 * then checks the payout: experience, kill counters, the bestiary text, restored health and the
 * cleared boss-battle flag. Bosses are passed as dynamic, so fields such as agr, bossMusic and
 * plot are read by name at runtime. Progress that must outlive a run is checked through
 * PlayerPrefs across Restart calls: the Boss Rush unlock, the Garamon save and the rush record.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

namespace Game.Tests
{
    /// <summary>
    /// Hit, Touch, Until, Spawned and Restart are called unqualified and so come from TestScene;
    /// Until returns a bool that the tests assert on.
    /// </summary>
    public class BossesTests : TestScene
    {
        /// <summary>
        /// Exp is compared exactly, so this holds only while no level-up changes it, and killsText
        /// must read "1", the boss's first kill; health must equal maxHealth after StrikeDown left
        /// it at 50, so the win must have restored it.
        /// </summary>
        static void Paid(Hero h, EnemyStats s, float exp, int bossesKilled = 1)
        {
            Assert.Equal(exp, h.stats.Exp);
            Assert.Equal(bossesKilled, h.statistics.BossesKilled);
            Assert.True(s.bestiaryButton.interactable);
            Assert.False(h.stats.bossBattle);
            Assert.Equal(h.stats.maxHealth, h.stats.health);
            Assert.Equal("1", s.killsText.text);
        }

        /// The hero as the start builds him (the draws from here on repeatable), with room for a boss's experience without a level-up.
        static Hero NewHero()
        {
            // Seeding before BuildHero makes every draw the build takes the same in each test,
            // whatever ran before it.
            Random.InitState(1);
            Hero h = Scene.BuildHero();
            // The largest sums checked here are 3000 for Garamon and 3 × 800 = 2400 for the trio,
            // far under 100000.
            h.stats.MaxExp = 100000;
            return h;
        }

        /// The hero swings at the boss until its health is gone (or tries run out), letting each
        /// swing end before the next.
        static void HitUntilDead(Hero h, GameObject boss)
        {
            var s = boss.GetComponent<EnemyStats>();
            // The 25 frames after each Hit let the swing finish; the loop itself asserts nothing,
            // so a boss still alive after 60 tries shows up only in the caller's later checks.
            for (int n = 0; s.Health > 0 && n < 60; n++) { Hit(h, boss); Engine.Run(25); }
        }

        /// The hero, hurt, strikes the boss down from 100 health: by then it fights at its last
        /// stage's pace.
        static EnemyStats StrikeDown(Hero h, dynamic b)
        {
            // The boss arrives as dynamic so any controller type fits and its fields are read by
            // name; the cast gives back a MonoBehaviour for GetComponent.
            EnemyStats s = ((MonoBehaviour)b).GetComponent<EnemyStats>();
            // Hero health at 50 lets Paid see the win restore it to maxHealth; boss health at 100
            // keeps the number of swings small whatever the boss's own maximum is.
            h.stats.health = 50;
            s.Health = 100;
            HitUntilDead(h, s.gameObject);
            // Casting both sides to float settles the Assert.Equal overload at compile time rather
            // than by runtime binding on dynamic values; equality means the boss ended on its
            // fourth stage's timing.
            Assert.Equal((float)b.cd_Min_Stage_4, (float)b.cooldownMinDuration);
            return s;
        }

        /// The hero walks into the boss's aggro trigger.
        static void Enter<TAgr>(Hero h, dynamic b) where TAgr : MonoBehaviour, new()
        {
            var trigger = Scene.Sensor<TAgr>(((MonoBehaviour)b).gameObject);
            // Two frames pass before contact so the newly built trigger and boss have been run by
            // the engine first.
            Engine.Run(2);
            Touch(h.body, trigger);
        }

        /// The clip the boss's music object holds.
        static AudioClip Music(dynamic b) { return ((GameObject)b.musicObj).GetComponent<AudioSource>().clip; }

        /// The fight the boss's aggro trigger starts, with the boss's music and what the boss shows
        /// (fighting); meanwhile runs from the seed; the boss struck down pays out once, its plot is
        /// marked and the location's music is back.
        static void Fight<TAgr>(Hero h, dynamic b, Func<bool> fighting, int seed, Action meanwhile, float exp) where TAgr : MonoBehaviour, new()
        {
            Enter<TAgr>(h, b);
            // fighting is the boss's own sign of the fight, such as Treantaur's health bar or
            // Katsuro's colliders, checked straight after the touch.
            Assert.True(b.agr && h.stats.bossBattle && fighting());
            Assert.Equal((AudioClip)b.bossMusic, Music(b));
            // Reseeding after the trigger makes the boss's random choices during meanwhile repeat
            // from run to run, with a seed picked per test.
            Random.InitState(seed);
            meanwhile();
            EnemyStats s = StrikeDown(h, b);
            // Five frames after the kill give the payout time to land before Paid checks it.
            Engine.Run(5);
            Paid(h, s, exp);
            Assert.True(((GameObject)b.plot).GetComponent<plotsObjects>().isTrue);
            Assert.Equal((AudioClip)b.locMusic, Music(b));
        }

        /// The boss's aggro trigger opens its dialogue and takes control from the hero; the hero's
        /// reply starts the fight with the boss's music; control comes back once the dialogue closes.
        static void Talked<TAgr>(Hero h, dynamic b, GameObject reply, int frames) where TAgr : MonoBehaviour, new()
        {
            Enter<TAgr>(h, b);
            // Right after the touch the dialogue is open and the hero has no control; 60 frames
            // pass before the reply is clicked.
            Assert.True(((GameObject)b.Dialogue).activeSelf && !h.ctl.ControlOn);
            Engine.Run(60);
            Scene.Click(reply.GetComponent<Button>());
            // The click alone starts the fight: agr and bossBattle are set and the reply hidden
            // before any further frame runs.
            Assert.True(b.agr && h.stats.bossBattle && !reply.activeSelf);
            Assert.Equal((AudioClip)b.bossMusic, Music(b));
            // frames is the wait before control must be back: 60 for Darius and Garamon, 80 for
            // the golem.
            Engine.Run(frames);
            Assert.True(h.ctl.ControlOn && !((GameObject)b.Dialogue).activeSelf);
        }

        [Fact]
        public void TreantaurFightsFasterAsItWeakensAndPaysOutOnce()
        {
            Hero h = NewHero();
            TreantaurController b = Scene.BuildTreantaur(h, new Vector2(10, 0));
            // Seed 4, 400 frames of fighting, then a kill worth 500 experience; trohpy is the
            // trophy the kill must show.
            Fight<treantaurAgr>(h, b, () => b.barObject.activeSelf, 4, () => Engine.Run(400), 500);
            Assert.Equal(1, h.kills.TreantaurKills);
            Assert.True(b.trohpy.activeSelf);
        }

        [Fact]
        public void KatsuroFightsFasterAsItWeakensAndPaysOutOnce()
        {
            Hero h = NewHero();
            KatsuroCont b = Scene.BuildKatsuro(h, new Vector2(10, 0));
            Fight<KaturoAgr>(h, b, () => b.colliders.activeSelf, 3, () =>
            {
                // the hero swings close by just after a thrown knife: the back dash still dashes
                Assert.True(Until(() => b.knife, 500));
                Assert.True(Until(() => b.cooldown));
                // The hero is put six units to the boss's left, and Keypad4 is held for a single
                // frame; backDash must then appear within 5 frames and still be set one frame
                // later.
                h.go.transform.position = b.transform.position + new Vector3(-6, 0, 0);
                Input.Press(KeyCode.Keypad4);
                Engine.Frame();
                Input.Release(KeyCode.Keypad4);
                Assert.True(Until(() => b.backDash, 5));
                Engine.Frame();
                Assert.True(b.backDash);
                Engine.Run(400);
            }, 700);
            Assert.Equal(1, h.kills.katsuro);
            Assert.True(b.Trophy.activeSelf);
        }

        [Fact]
        public void GrokorFightsFasterAsItWeakensAndPaysOutOnce()
        {
            Hero h = NewHero();
            GrokorCont b = Scene.BuildGrokor(h, new Vector2(10, 0));
            // Grokor shows the fight through start plus its colliders; after the kill start is
            // false again and the wall is hidden.
            Fight<GrokorAgr>(h, b, () => b.start && b.colliders.activeSelf, 7, () => Engine.Run(500), 900);
            Assert.False(b.start);
            Assert.Equal(1, h.kills.grokor);
            Assert.False(b.wall.activeSelf);
        }

        [Fact]
        public void VarmacFightsFasterAsItWeakensAndPaysOutWithItsOwnKills()
        {
            Hero h = NewHero();
            // Katsuro's count is set to 4 first, so the "1" that Paid expects in the kill text
            // shows Varmac's own kill, not Katsuro's.
            h.kills.katsuro = 4;
            varmacCont b = Scene.BuildVarmac(h, new Vector2(10, 0));
            Fight<VarmacAgr>(h, b, () => b.cooldown && b.colliders.activeSelf, 1, () => Engine.Run(300), 600);
            Assert.Equal(1, h.kills.varmac);
            // After the kill the Animator on colliders_1 is enabled.
            Assert.True(b.colliders_1.GetComponent<Animator>().enabled);
        }

        [Fact]
        public void DariusTalksFightsWithIceGunsCountedAndTalksAgainAfter()
        {
            Hero h = NewHero();
            DariusCont b = Scene.BuildDarius(h, new Vector2(10, 0));
            Talked<dariusAgr>(h, b, b.Pelrinix_1, 60);

            Random.InitState(11);
            // Seed 11; Darius gets up to 3000 frames to reach two ice guns, and exactly two active
            // iceGun objects must then exist, matching gunsNumber.
            Assert.True(Until(() => b.gunsNumber == 2, 3000));
            Assert.Equal(2, Engine.Objects.Count(g => g.activeSelf && g.GetComponent<iceGun>() != null));
            Engine.Run(600);
            Assert.False(b.iceGun);
            EnemyStats s = StrikeDown(h, b);
            Engine.Run(5);
            // The kill clears gunsNumber to 0 and credits both guns to the iceGun kill count.
            Assert.Equal(0, b.gunsNumber);
            Assert.Equal(2, h.kills.iceGun);
            Assert.Equal(1, h.kills.darius);
            // Five frames after the kill the plot is marked and the battle is over, but control
            // stays off until the second dialogue closes.
            Assert.True(!h.ctl.ControlOn && !h.stats.bossBattle && b.plot.GetComponent<plotsObjects>().isTrue);
            Engine.Run(160);
            Assert.True(b.Dialogue_2.activeSelf && b._2_Pelrinix_1.activeSelf);
            Scene.Click(b._2_Pelrinix_1.GetComponent<Button>());
            Engine.Run(60);
            Assert.True(h.ctl.ControlOn && b.Trophy.activeSelf && !b.Dialogue_2.activeSelf);
            // Payout is checked only after the closing dialogue: 1200 + 2 × 50 = 1300, the test's
            // own split into Darius's share and 50 for each of the two guns.
            Paid(h, s, 1200 + 2 * 50);
        }
    
        /// The golem's dialogue and fight up to his death; the hero stands beside him.
        static DariusGolemCont GolemFoughtDown(Hero h, int potions)
        {
            // The tests pass 1 or 0 potions, and the golem then falls to the potion or the run
            // ends in game over.
            DariusGolemCont b = Scene.BuildDariusGolem(h, new Vector2(8, 0), 300, potions);
            Talked<DariusGolemAgr>(h, b, b.Darius_1, 80);
            Random.InitState(13);
            Engine.Run(400);
            // The hero is put 4 units left of the golem before the final blows.
            h.go.transform.position = b.transform.position + new Vector3(-4, 0, 0);
            StrikeDown(h, b);
            return b;
        }

        [Fact]
        public void DariusGolemFallsToThePotionAndPaysOut()
        {
            Hero h = NewHero();
            DariusGolemCont b = GolemFoughtDown(h, 1);
            // With one potion, a potion missile appears after the kill and the antiDemonism item
            // count drops to 0; 15 frames later antiD shows and the missile is gone.
            Assert.True(Until(() => b.potionMissile.activeSelf));
            Assert.Equal(0, b.antiDemonism.GetComponent<itemScript>().number);
            Engine.Run(15);
            Assert.True(b.antiD.activeSelf && !b.potionMissile.activeSelf);
            Engine.Run(420);
            Assert.True(b.newDialogue.activeSelf && b.Pelrinix_1.activeSelf);
            Scene.Click(b.Pelrinix_1.GetComponent<Button>());
            Engine.Run(80);
            Assert.True(b.Trophy.activeSelf && h.ctl.ControlOn && !b.Pelrinix_1.activeSelf);
            // The stub Instantiate names a copy of an object called noRoom "noRoom(Clone)", so the
            // next room was set from an instantiated copy.
            Assert.Equal("noRoom(Clone)", h.stats.nextRoomObjects.name);
            // One equipment drop is counted, and the payout checks wait until the closing dialogue
            // is done.
            Assert.Equal(1, h.statistics.EquipmentsDropped);
            var s = b.GetComponent<EnemyStats>();
            Paid(h, s, 1500);
            Assert.Equal(1, h.kills.dariusGolem);
            Assert.Equal(b.locMusic, Music(b));
        }

        [Fact]
        public void DariusGolemWithoutThePotionEndsInGameOver()
        {
            Hero h = NewHero();
            DariusGolemCont b = GolemFoughtDown(h, 0);
            // Without the potion, dariusNotDead shows 200 frames after the kill; 120 frames later
            // the game-over message replaces it and no kill or boss count is credited.
            Engine.Run(200);
            Assert.True(b.dariusNotDead.gameObject.activeSelf);
            Engine.Run(120);
            Assert.True(h.ctl.GameOverMessage.activeSelf && !b.dariusNotDead.gameObject.activeSelf);
            Assert.Equal(0, h.kills.dariusGolem);
            Assert.Equal(0, h.statistics.BossesKilled);
        }
    
        [Fact]
        public void DakhagShowersSnowballsOnBothSidesAndPaysOutOnce()
        {
            Hero h = NewHero();
            DakhagCont b = Scene.BuildDakhag(h, new Vector2(10, 0));
            // Seed 4, Showers as the middle of the fight, and 1300 experience for the kill.
            Fight<dakhagAgr>(h, b, () => b.start && b.colliders.activeSelf, 4, () => Showers(h), 1300);
            Assert.Equal(1, h.kills.dakhag);
        }

        /// Six of Dakhag's showers: each drops ten snowballs over the camera, on the side it comes from.
        static void Showers(Hero h)
        {
            int showers = 0;
            // Up to 9000 frames to see six showers; a frame with fewer than ten fresh snowballs is
            // passed over.
            for (int i = 0; i < 9000 && showers < 6; i++)
            {
                Engine.Frame();
                // Fresh means at least 17.9 above the camera, which is where the checks expect a
                // shower to start.
                var fresh = Spawned("snowball").Where(g => g.transform.position.y >= h.cam.transform.position.y + 17.9f).ToList();
                if (fresh.Count < 10) continue;
                float cam = h.cam.transform.position.x;
                Assert.Equal(10, fresh.Count);
                // Snowballs moving right count as coming from the left: side -10 shifts the
                // allowed span from -25..35 to -35..25 around the camera's x.
                float side = fresh[0].GetComponent<Rigidbody2D>().velocity.x > 0 ? -10 : 0;
                Assert.All(fresh, g => Assert.InRange(g.transform.position.x - cam, -25f + side, 35f + side));
                // Moving the counted balls 100 down takes them out of the fresh band, so the same
                // shower is not counted again next frame.
                fresh.ForEach(g => g.transform.position -= new Vector3(0, 100, 0));
                showers++;
            }
            Assert.Equal(6, showers);
        }
    
        [Fact]
        public void MechoTrioTurnsTheAircraftHardensAsEachFallsAndPaysOutThrice()
        {
            Hero h = NewHero();
            MechoTrioCont b = Scene.BuildMechoTrio(h, new Vector2(10, 0));
            Enter<mechoAgr>(h, b);
            // Entering starts the trio fight, with the jetpack's health bar shown and the
            // aircraft's collider on.
            Assert.True(b.agr && h.stats.bossBattle && b.barObjectJetpack.activeSelf && b.Aircraft.GetComponent<PolygonCollider2D>().enabled);
            Assert.Equal(b.bossMusic, Music(b));
            Engine.Run(100);
            // The aircraft reaches the side it flies to and turns there, slowing down and back up.
            var right = Engine.Objects.Select(g => g.GetComponent<aircraftTriggerRotate>()).First(t => t != null && !t.leftTrigger);
            Touch(b.Aircraft, right);
            Assert.True(b.AircraftRotating);
            Engine.Run(100);
            // 100 frames after the touch the turn is done and the aircraft faces left, its right
            // axis having a negative x.
            Assert.True(b.AircraftLeftRotate && !b.AircraftRotating && b.Aircraft.transform.right.x < 0);

            GameObject[] trio = { b.gameObject, b.jetpack, b.Aircraft };
            // 30 health each keeps every kill short.
            foreach (GameObject g in trio) g.GetComponent<EnemyStats>().Health = 30;
            HitUntilDead(h, b.gameObject);
            Engine.Run(2);
            // With the robot down two bosses remain and the jetpack has been raised to 300 health,
            // so it is set back to 30 along with the aircraft.
            Assert.Equal(2, b.numberOfLivingBosses);
            Assert.Equal(300, b.jetpack.GetComponent<EnemyStats>().Health);
            b.jetpack.GetComponent<EnemyStats>().Health = b.Aircraft.GetComponent<EnemyStats>().Health = 30;
            HitUntilDead(h, b.jetpack);
            Engine.Run(200);
            // 200 frames after the jetpack falls, drones have spawned.
            Assert.NotEmpty(Spawned("dron"));
            HitUntilDead(h, b.Aircraft);
            Engine.Run(5);
            Assert.True(b.dead && !h.stats.bossBattle && b.plot.GetComponent<plotsObjects>().isTrue);
            Assert.True(b.TrophyRobot.activeSelf && b.TrophyJetpack.activeSelf && b.TrophyAircraft.activeSelf);
            // Three kills at 800 each give 2400 experience and three counted bosses; each member's
            // kill text reads its own "1".
            Assert.Equal(3 * 800, h.stats.Exp);
            Assert.Equal(3, h.statistics.BossesKilled);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { h.kills.Robot, h.kills.Jetpack, h.kills.Aircraft });
            Assert.Equal(new[] { "1", "1", "1" }, trio.Select(g => g.GetComponent<EnemyStats>().killsText.text).ToArray());
            Assert.Equal(b.locMusic, Music(b));
        }
    
        /// Garamon with his save point, talked to and fought down; the ending runs up to its last line.
        static GaramonCont GaramonFoughtDown(Hero h, out SavePoint save)
        {
            GaramonCont b = Scene.BuildGaramon(h, new Vector2(10, 0));
            // The save point stands at -20 on x, where a later load must put the hero.
            save = Scene.BuildGaramonSave(h, b, new Vector2(-20, 0));
            Talked<GaramonAgr>(h, b, b.Pelrinix_1, 60);
            // Garamon is in its cooldown right after the dialogue.
            Assert.True(b.cooldown);
            Random.InitState(17);
            Engine.Run(600);
            EnemyStats s = StrikeDown(h, b);
            Engine.Run(2);
            // Two frames after the kill come the white overlay, control off and time slowed below
            // 1, while Paid already holds.
            Assert.True(b.whiteObj.activeSelf && !h.ctl.ControlOn && Time.timeScale < 1);
            Paid(h, s, 3000);
            Assert.Equal(1, h.kills.garamon);
            // The ending: time comes back, the camera moves, the last dialogue opens.
            Engine.Run(700);
            // 700 frames later time is back at 1 and the last dialogue is open; clicking its first
            // line carries the ending on.
            Assert.Equal(1f, Time.timeScale);
            Assert.True(b.dialogueObject.activeSelf && b.dialogue_1.activeSelf);
            Scene.Click(b.dialogue_1.GetComponent<Button>());
            return b;
        }

        [Fact]
        public void GaramonsFirstClearGivesTheStaffAndOpensBossRushALaterOneSavesThroughHisSavePoint()
        {
            Hero h = NewHero();
            GaramonCont b = GaramonFoughtDown(h, out _);
            // The first clear opens staff_8 with a count of 1.
            Assert.True(b.staff_8.GetComponent<Enquipment>().isOpen);
            Assert.Equal(1, b.staff_8.GetComponent<Enquipment>().number);
            Engine.Run(210);
            Assert.True(b.staffMessage.activeSelf && !b.contEnd.activeSelf);
            // No LoadPosition is written on this clear, and BossRush becomes 1, the value the menu
            // test sets to find the Boss Rush button interactable.
            Assert.False(PlayerPrefs.HasKey("LoadPosition"));
            Assert.Equal(1, PlayerPrefs.GetInt("BossRush"));
            Assert.Equal(b.titlesMusic, Music(b));
            Scene.Click(b.staffMessage.GetComponent<Button>());
            Engine.Run(380);
            // 380 frames after the staff message is clicked, scene 0 is requested.
            Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.requestedScene);
            // The second clear after Restart gives no staff, so the first clear's mark outlives
            // Restart.
            Restart();

            // A later clear gives no staff; the ending saves through save_4 and shows the end screen.
            h = NewHero();
            b = GaramonFoughtDown(h, out SavePoint save);
            Assert.False(b.staff_8.GetComponent<Enquipment>().isOpen);
            Engine.Run(210);
            // On a later clear the end screen (contEnd and bb) shows instead of the staff message,
            // along with the save point's message.
            Assert.True(b.contEnd.activeSelf && b.bb.activeSelf && !b.cont.activeSelf && !b.BlackBack.activeSelf && !b.staffMessage.activeSelf);
            Assert.True(save.SaveMessage.activeSelf);
            Assert.Equal(b.titlesMusic, Music(b));
            Restart();

            Hero again = NewHero();
            // One frame after a fresh hero, Garamon and save point are built, the save is loaded:
            // the hero stands within 0.1 of the save point, with scene 9 and the first clear's
            // exp, kill and boss count.
            Scene.BuildGaramonSave(again, Scene.BuildGaramon(again, new Vector2(10, 0)), new Vector2(-20, 0));
            Engine.Run(1);
            Assert.True(Vector2.Distance(new Vector2(-20, 0), again.go.transform.position) < 0.1f);
            Assert.Equal(9, PlayerPrefs.GetInt("LoadScene"));
            Assert.Equal(3000, again.stats.Exp);
            Assert.Equal(1, again.kills.garamon);
            Assert.Equal(1, again.statistics.BossesKilled);
            Assert.Equal(1, PlayerPrefs.GetInt("BossRush"));
        }
    
        /// A boss rush from its start trigger through the nine bosses, `wait` frames into each fight.
        static Scene.BossRushScene RunBossRush(int wait)
        {
            // Scene.New runs first, since one test runs the rush three times.
            Scene.New();
            Hero h = NewHero();
            var r = Scene.BuildBossRush(h);
            Engine.Run(2);
            // Two frames after the build the hero is in boss-rush mode and healPotion_4 is open.
            Assert.True(h.stats.bossRush && r.br.healPotion_4.GetComponent<itemScript>().isOpen);
            Touch(h.body, r.start);
            Assert.True(r.br.bossRushTime);
            for (int i = 0; i < 9; i++)
            {
                MonoBehaviour b = r.bosses[i];
                // Each boss must turn aggressive on its own within 60 frames; its type name labels
                // a failure.
                Assert.True(Until(() => ((dynamic)b).agr, 60), b.GetType().Name);
                Assert.True(b.gameObject.activeInHierarchy);
                Engine.Run(wait);
                var trio = b is MechoTrioCont m ? new[] { b.gameObject, m.jetpack, m.Aircraft } : new[] { b.gameObject };
                // Each member is set to 20 health and hit down in turn.
                foreach (GameObject g in trio) { g.GetComponent<EnemyStats>().Health = 20; HitUntilDead(h, g); }
                Engine.Run(2);
                // From the second boss on, the previous boss is already inactive.
                if (i > 0) Assert.False(r.bosses[i - 1].gameObject.activeInHierarchy);
            }
            // A rush kill counts toward neither BossesKilled nor Garamon's kills.
            Assert.Equal(0, h.statistics.BossesKilled);
            Assert.Equal(0, h.kills.garamon);
            // 30 frames after the ninth kill the timer stops and the end music plays.
            Engine.Run(30);
            Assert.False(r.br.bossRushTime);
            Assert.Equal(r.br.endMusic, r.br.MusicObj.GetComponent<AudioSource>().clip);
            return r;
        }

        [Fact]
        public void BossRushRunsTheNineBossesInTurnAndKeepsTheBestTimeAsRecord()
        {
            // Setting BossRush to 1 before the menu is built makes its button interactable; the
            // click requests scene 10.
            PlayerPrefs.SetInt("BossRush", 1);
            Menu menu = Scene.BuildMenu();
            Engine.Frame();
            Assert.True(menu.bossRushButton.interactable);
            Scene.Click(menu.bossRushButton);
            Assert.Equal(10, UnityEngine.SceneManagement.SceneManager.requestedScene);

            var r = RunBossRush(50);
            string time = r.br.timeText.text;
            // The time shows minutes under 10 and two-digit seconds, such as "03 : 27"; with no
            // earlier record, the first run's time becomes the record.
            Assert.Matches(@"^0\d : \d\d$", time);
            Assert.Equal(time, r.br.recordText.text);
            // Pelrinix touching the end trigger shows the end message and stops time at timeScale
            // 0.
            Touch(r.br.Pelrinix, r.end);
            Assert.True(r.end.endMess.activeSelf);
            Assert.Equal(0f, Time.timeScale);
            Restart();
            // After Restart the record sits in PlayerPrefs as the floats BRmin and BRsec.
            Assert.Equal(r.br.brMin, PlayerPrefs.GetFloat("BRmin"));
            Assert.Equal(r.br.brSec, PlayerPrefs.GetFloat("BRsec"));

            // A slower run keeps the record; a faster one replaces it.
            var slow = RunBossRush(150);
            Assert.NotEqual(time, slow.br.timeText.text);
            Assert.Equal(time, slow.br.recordText.text);
            var fast = RunBossRush(20);
            Assert.NotEqual(time, fast.br.timeText.text);
            Assert.Equal(fast.br.timeText.text, fast.br.recordText.text);
            Restart();
            Assert.Equal(fast.br.brMin, PlayerPrefs.GetFloat("BRmin"));
            Assert.Equal(fast.br.brSec, PlayerPrefs.GetFloat("BRsec"));
        }
    }
}
