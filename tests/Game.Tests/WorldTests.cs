/*
 * Exercises the location's scripted objects (levers, arena gates, breakable walls, traps,
 * spawners, sounds, help and rating prompts) by building them with TestScene's helpers, running
 * frames and simulating contacts. Each test starts from the empty scene the base constructor makes
 * and builds a hero with sound on. It adds parts through Part<T> and runs at least one frame so
 * their start-up code runs before any contact. Spawned effects are counted by their clone names,
 * and audio is checked through the lastPlayed clip of an AudioSource. The save tests call a save
 * point's save and then Restart. They then rebuild the same objects, so only what PlayerPrefs kept
 * can restore their state.
 */
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class WorldTests : TestScene
    {
        /// A part of the location with its art's animator, a body and its collider.
        static T Part<T>(string name, string tag = "Untagged") where T : MonoBehaviour, new()
        {
            // This generic Part overloads the inherited two-object Part that separates colliders.
            // Calls with objects, such as Part(water, h.body), reach that one, and only a string
            // name reaches this builder.
            GameObject g = Scene.Part<PolygonCollider2D>(name);
            g.tag = tag;
            g.AddComponent<Rigidbody2D>();
            return Scene.Fill(g.AddComponent<T>());
        }

        static Hero HeroWithSound()
        {
            // Sound is switched on before the hero is built, since the base constructor has just
            // emptied PlayerPrefs. The tests read played clips from the camera's AudioSource.
            PlayerPrefs.SetInt("sound", 1);
            Hero h = Scene.BuildHero();
            // This frame lets the hero's start-up code run before any part is added.
            Engine.Frame();
            return h;
        }

        [Fact]
        public void LeverHitNearbyOpensItsGateAndALeverOneStaysOpenAfterASave()
        {
            Hero h = HeroWithSound();
            Lever lever = Part<Lever>("Lever", "Lever");
            lever.Pelrinix = h.go;
            lever.mainObj = lever.gameObject;
            levelCollActive zone = Part<levelCollActive>("LeverZone");
            zone.lever = lever.gameObject;
            // The lever's collider starts off, so the test shows that entering the zone, not the
            // hit, turns it on.
            Col(lever).enabled = false;
            Engine.Frame();

            Touch(zone, h.body);
            Assert.True(Col(lever).enabled);
            Hit(h, lever.gameObject);

            Assert.True(lever.leverIsActive);
            Assert.False(lever.gate.activeSelf);
            Assert.True(lever.GetComponent<Animator>().GetBool("On"));
            Assert.Equal(lever.leverActSound, h.cam.GetComponent<AudioSource>().lastPlayed);

            LeverOne one = Part<LeverOne>("LeverOne", "Lever");
            // plotName ties this lever's state to the saved plot that the rebuilt LeverOne below
            // reads back after the restart.
            one.gameObject.AddComponent<plotsObjects>().plotName = "leverOne_1";
            one.gameObject.GetComponent<plotsObjects>().EnabledFalseIfTrue = false;
            one.door.AddComponent<SoundCycle>().Pelrinix = h.go;
            // The door's animator and sound cycle both start off, so the hit is what enables them.
            one.door.GetComponent<Animator>().enabled = false;
            one.door.GetComponent<SoundCycle>().enabled = false;
            Engine.Frame();
            Hit(h, one.gameObject);
            Assert.True(one.door.GetComponent<Animator>().enabled);
            Assert.True(one.door.GetComponent<SoundCycle>().enabled);
            Assert.True(one.GetComponent<plotsObjects>().isTrue);

            // The save point records lever_1's state. Restart then writes and rereads PlayerPrefs
            // and empties the scene, so the rebuilt lever has only the saved plot to go on.
            SavePoint s = Scene.BuildSavePoint(h, 1, 1, Vector2.zero);
            s.lever_1 = one.gameObject;
            s.save();
            Restart();
            Scene.BuildHero();
            LeverOne again = Part<LeverOne>("LeverOne", "Lever");
            again.gameObject.AddComponent<plotsObjects>().plotName = "leverOne_1";
            again.gameObject.GetComponent<plotsObjects>().EnabledFalseIfTrue = false;
            Engine.Frame();
            // One frame after the rebuild, the saved state has applied: the door is inactive and
            // the lever's collider is off.
            Assert.False(again.door.activeSelf);
            Assert.False(Col(again).enabled);
        }

        [Fact]
        public void ArenaClosesOnEntryAndItsGateOpensWhenItsEnemyDies()
        {
            Hero h = HeroWithSound();
            wallTrigger arena = Part<wallTrigger>("Arena");
            arena.Pelrinix = h.go;
            // colliders_1 starts inactive, so entering the arena is what activates it and sets
            // bossBattle.
            arena.colliders_1.SetActive(false);
            KnightCont guard = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(3, 0));
            shootGate gate = Part<shootGate>("Gate");
            gate.shooter = guard.gameObject;
            Engine.Frame();

            Touch(arena, h.body);
            Assert.True(arena.colliders_1.activeSelf);
            Assert.True(h.stats.bossBattle);
            // A frame after entry the gate is still shut, because its shooter, the guard, is
            // alive.
            Engine.Frame();
            Assert.False(gate.GetComponent<Animator>().GetBool("Open"));

            // A hit takes 10 health (KillPaysOut goes from 15 to 5), so 5 health makes the one Hit
            // a kill. The extra frame lets the gate see the death, open, and end the boss battle.
            guard.GetComponent<EnemyStats>().Health = 5;
            Hit(h, guard.gameObject);
            Engine.Frame();
            Assert.True(gate.GetComponent<Animator>().GetBool("Open"));
            Assert.False(h.stats.bossBattle);
            Assert.Equal(gate.gateOpen, h.cam.GetComponent<AudioSource>().lastPlayed);
        }

        [Fact]
        public void SecretWallBreaksOnItsFourthHitCountsASecretAndStaysBroken()
        {
            Hero h = HeroWithSound();
            DestroyWalls wall = Part<DestroyWalls>("Wall", "DestroyWall");
            wall.Pelrinix = h.go;
            wall.wall_ID = 7;
            wall.desrt_Stage_Effect = Scene.Prefab("stageEffect");
            wall.destr_Effect = Scene.Prefab("wallEffect");
            // The three stage objects start hidden, so a stage's activation is visible; only
            // destr_2 is checked.
            foreach (GameObject s in new[] { wall.destr_1, wall.destr_2, wall.destr_3 }) s.SetActive(false);
            Engine.Frame();

            // Swing taps the attack key and runs 3 frames before the contact, unlike Hit, which
            // presses, runs one frame and releases.
            void Swing()
            {
                Scene.Tap(KeyCode.Keypad4);
                Engine.Run(3);
                Touch(h.weaponCollider, wall);
                Part(h.weaponCollider, wall);
            }
            Swing();
            // This second contact comes without a new swing, and the stage stays 1, so only swings
            // advance it.
            Touch(h.weaponCollider, wall);
            Assert.Equal(1, wall.stage_destr);
            // Forty frames pass between swings, as between the strikes in KillPaysOut.
            Engine.Run(40);
            Swing();
            Assert.Equal(2, wall.stage_destr);
            Assert.True(wall.destr_2.activeSelf);
            // These are swings three and four: 1 + 1 + 2 = four hits. They deactivate the wall,
            // count its secret, and play its destroy sound.
            for (int i = 0; i < 2; i++) { Engine.Run(40); Swing(); }
            Assert.False(wall.gameObject.activeSelf);
            Assert.Equal(1, h.statistics.SecretsFound);
            Assert.Equal(wall.destrSound, h.cam.GetComponent<AudioSource>().lastPlayed);

            // A separate secret with ID 3 raises the count from 1 to 2 on contact.
            secretFound secret = Part<secretFound>("Secret");
            secret.secretID = 3;
            Touch(secret, h.body);
            Assert.Equal(2, h.statistics.SecretsFound);

            SavePoint point = Scene.BuildSavePoint(h, 1, 1, Vector2.zero);
            point.wall_1 = wall.gameObject;
            point.secret_1 = secret.gameObject;
            point.save();
            Restart();
            Hero again = Scene.BuildHero();
            // The rebuilt wall and secret reuse IDs 7 and 3, which is how the saved state finds
            // them.
            DestroyWalls same = Part<DestroyWalls>("Wall", "DestroyWall");
            same.Pelrinix = again.go;
            same.wall_ID = 7;
            secretFound found = Part<secretFound>("Secret");
            found.secretID = 3;
            Engine.Frame();
            Assert.False(same.gameObject.activeSelf);
            Assert.Equal(2, again.statistics.SecretsFound);
            // Touching an already saved secret leaves the count at 2, so it is not counted twice.
            Touch(found, again.body);
            Assert.Equal(2, again.statistics.SecretsFound);
        }

        [Fact]
        public void CeilingSpikeFallsWhenTheHeroPassesAndBreaksOnTheGround()
        {
            Hero h = HeroWithSound();
            // Both parts are CeilingSpikes. The trigger holds the spike in ceilingSpike, while the
            // spike's own reference is cleared.
            CeilingSpikes trigger = Part<CeilingSpikes>("SpikeTrigger");
            CeilingSpikes spike = Part<CeilingSpikes>("Spike");
            trigger.ceilingSpike = spike.gameObject;
            spike.ceilingSpike = null;
            spike.Pelrinix = h.go;
            spike.destroyEffect = Scene.Prefab("spikeBreak");
            Engine.Frame();

            Touch(trigger, h.body);
            Assert.Equal(20, spike.GetComponent<Rigidbody2D>().gravityScale);

            Touch(spike, Scene.Solid("Ground"));
            Engine.Frame();
            // UnityEngine's == makes a destroyed object equal null, yet plain fields such as
            // destroySound below can still be read.
            Assert.True(spike == null);
            Assert.NotEmpty(Spawned("spikeBreak"));
            Assert.Equal(spike.destroySound, h.cam.GetComponent<AudioSource>().lastPlayed);
        }

        [Fact]
        public void SnowballSpawnerDropsItsFirstBallAtOnceThenOneEachCycle()
        {
            Hero h = HeroWithSound();
            snowballs ball = Part<snowballs>("Snowball");
            // The ball becomes a template through Engine.Prefab. Its clones are named
            // "Snowball(Clone)", so Spawned counts only them, never the template.
            ball.gameObject.AddComponent<Arrow>();
            ball.isSnowball = true;
            Engine.Prefab(ball.gameObject);
            snowballs spawner = Part<snowballs>("Spawner");
            spawner.basic = true;
            spawner.ballSpawnCycle = 1;
            spawner.snowball = ball.gameObject;
            spawner.Pelrinix = h.go;
            Engine.Frame();

            int Balls() => Spawned("Snowball").Count;
            // The spawner's first ball appears within the first frame, before any cycle has
            // passed.
            Assert.Equal(1, Balls());
            GameObject first = Spawned("Snowball")[0];
            Assert.Equal(h.go, first.GetComponent<Arrow>().Pelrinix);
            // Run(50) spans one second, as the mover test below shows (speed 5 ends at 5). So a
            // cycle of 1 yields exactly one more ball.
            Engine.Run(50);
            Assert.Equal(2, Balls());

            // Touching the "Respawn" solid removes the first ball, leaving the second.
            Touch(first, Scene.Solid("Respawn"));
            Engine.Frame();
            Assert.Equal(1, Balls());
        }

        [Fact]
        public void FallingIceSmokeSplashesAndMovingThornsSpawnTheirEffects()
        {
            Hero h = HeroWithSound();
            spikesMissile ice = Part<spikesMissile>("Ice");
            ice.Pelrinix = h.go;
            ice.speed = 10;
            ice.spikes = Scene.Prefab("iceSpikes");
            poiSmoke smoke = Part<poiSmoke>("Smoke");
            smoke.Pelrinix = h.go;
            smoke.smoke = Scene.Prefab("poisonCloud", typeof(Arrow));
            watersplashSpawn water = Part<watersplashSpawn>("Water");
            water.watersplash = Scene.Prefab("splash");
            iceThornsDarius thorns = Part<iceThornsDarius>("Thorns");
            thorns.Pelrinix = h.go;
            thorns.speed = 5;
            thorns.thornSpawnCycle = 1;
            thorns.thorn = Scene.Prefab("thorn", typeof(Arrow));
            // Ten frames let the ice fall below its start at speed 10, move the thorns right, and
            // spawn their first thorn.
            Engine.Run(10);

            Assert.True(ice.transform.position.y < 0);
            Touch(ice, Scene.Solid("Respawn"));
            Touch(smoke, Scene.Solid("Finish"));
            // Touching and parting the water each spawn a splash, hence the count of 2.
            Touch(water, h.body);
            Part(water, h.body);
            Engine.Frame();
            Assert.True(ice == null && smoke == null);
            Assert.NotEmpty(Spawned("iceSpikes"));
            // The poison cloud's Arrow receives the smoke's Pelrinix.
            Assert.Equal(h.go, Spawned("poisonCloud")[0].GetComponent<Arrow>().Pelrinix);
            Assert.Equal(2, Spawned("splash").Count);

            Assert.Equal(1, Spawned("thorn").Count);
            Assert.True(thorns.transform.position.x > 0);
            Engine.Run(50);
            // Another 50 frames, one cycle of 1, add the second thorn.
            Assert.Equal(2, Spawned("thorn").Count);
            Touch(thorns, Scene.Solid("Finish"));
            Engine.Frame();
            Assert.True(thorns == null);
        }

        [Fact]
        public void MovingObjectsSelfDestroyingObjectsAndExplosiveMissiles()
        {
            Hero h = HeroWithSound();
            ObjectMoving mover = Part<ObjectMoving>("Mover");
            mover.Speed = 5;
            mover.Right = true;
            mover.Up = true;
            ObjectDestroyed timed = Part<ObjectDestroyed>("Timed");
            timed.LifeTime = 0.5f;
            timed.TimerOn = true;
            // The timed object's own destrEffect child is hidden, so the active check below
            // applies to the spawned clone.
            timed.destrEffect.SetActive(false);
            timed.Pelrinix = h.go;
            Arrow bomb = Part<Arrow>("Bomb");
            bomb.Pelrinix = h.go;
            bomb.type = Arrow.Type.Explosive;
            bomb.damagePercent = 150;
            bomb.ExplosiveEffect = Scene.Prefab("boom", typeof(Arrow));
            bomb.DestroyEffect = Scene.Prefab("bombBreak");
            // Fifty frames make one second: the mover, going right and up at speed 5, ends at (5,
            // 5) to one decimal. This is past the timed object's 0.5 lifetime.
            Engine.Run(50);

            Assert.Equal(5f, mover.transform.position.x, 1);
            Assert.Equal(5f, mover.transform.position.y, 1);
            Assert.True(timed == null);
            // The parent filter picks the clone spawned at the scene root among any objects of
            // that name.
            Assert.True(Spawned("destrEffect").Single(g => g.transform.parent == null).activeSelf);
            Assert.Equal(timed.prologueSound_2, h.cam.GetComponent<AudioSource>().lastPlayed);

            Touch(bomb, Scene.Solid("Ground"));
            Engine.Frame();
            Assert.True(bomb == null);
            // The explosion spawned on ground contact carries the bomb's damagePercent of 150 and
            // its Pelrinix.
            Arrow boom = Assert.Single(Spawned("boom")).GetComponent<Arrow>();
            Assert.Equal(150, boom.damagePercent);
            Assert.Equal(h.go, boom.Pelrinix);
            Assert.NotEmpty(Spawned("bombBreak"));
        }

        [Fact]
        public void SoundsFollowTheSoundAndMusicSettings()
        {
            Hero h = HeroWithSound();
            SoundCycle cycle = Part<SoundCycle>("Cycle");
            cycle.Pelrinix = h.go;
            cycle.soundCycle = 1;
            oneSound once = Part<oneSound>("Once");
            // lastPlayed is cleared so the checks below show only what once itself plays.
            once.canv.GetComponent<AudioSource>().lastPlayed = null;
            Engine.Frame();
            Assert.Equal(cycle.sound, h.cam.GetComponent<AudioSource>().lastPlayed);
            Touch(once, Scene.Solid("Ground"));
            Assert.Equal(once.sound, once.canv.GetComponent<AudioSource>().lastPlayed);
            // The first ground contact plays the sound. After clearing again, the second contact
            // plays nothing, so once sounds only once.
            once.canv.GetComponent<AudioSource>().lastPlayed = null;
            Touch(once, Scene.Solid("Ground"));
            Assert.Null(once.canv.GetComponent<AudioSource>().lastPlayed);

            var music = new GameObject("Location");
            music.AddComponent<AudioSource>();
            // The soundChange sits on an object named "Location" with its own AudioSource. Fill
            // supplies the musicObj the boss is given.
            soundChange settings = Scene.Fill(music.AddComponent<soundChange>());
            TreantaurController boss = Scene.BuildEnemy<TreantaurController>(h, 9, new Vector2(10, 0));
            boss.musicObj = settings.musicObj;
            boss.coll_1.AddComponent<PolygonCollider2D>();
            boss.coll_2.AddComponent<PolygonCollider2D>();
            Engine.Frame();
            // With sound and music off, the following 50 frames, a full cycle of 1, play nothing
            // on the camera.
            settings.soundOff();
            settings.musicOff();
            h.cam.GetComponent<AudioSource>().lastPlayed = null;
            Engine.Run(50);
            Assert.Null(h.cam.GetComponent<AudioSource>().lastPlayed);

            // startBattle swaps the music clip to bossMusic, but the source stays muted under the
            // music setting.
            boss.startBattle();
            Assert.Equal(boss.bossMusic, boss.musicObj.GetComponent<AudioSource>().clip);
            Assert.True(boss.musicObj.GetComponent<AudioSource>().mute);
        }

        [Fact]
        public void HelpShowsOnceHintsPickOneUiUnhidesAndEnglishTextReplacesRussian()
        {
            Hero h = HeroWithSound();
            helpTrigger help = Part<helpTrigger>("Help");
            help.gameObject.AddComponent<plotsObjects>().plotName = "help_1";
            help.UIMessage.SetActive(false);
            Hints hints = Part<Hints>("Hints");
            // There are 21 hidden hints, and seeding Random with 3 makes the pick repeatable;
            // exactly one is shown.
            hints.hint = Enumerable.Range(0, 21).Select(i => { var g = Scene.Blank("hint" + i); g.SetActive(false); return g; }).ToArray();
            enableUI near = Part<enableUI>("Near");
            var text = Scene.Blank("Label");
            text.GetComponent<Text>().text = "Русский";
            text.AddComponent<EnglishText>().englishText = "English";
            Random.InitState(3);
            Engine.Frame();

            Assert.Equal(1, hints.hint.Count(g => g.activeSelf));
            // The base constructor set the language to English, so EnglishText replaces the label
            // on the first frame.
            Assert.Equal("English", text.GetComponent<Text>().text);
            Touch(near, h.body);
            Assert.True(near.ui.GetComponent<Animator>().GetBool("UnHide"));
            Part(near, h.body);
            Assert.True(near.ui.GetComponent<Animator>().GetBool("Hide"));

            Touch(help, h.body);
            Assert.True(help.UIMessage.activeSelf);
            // The help pauses the game with timeScale 0, deactivates its own trigger and marks its
            // plot.
            Assert.Equal(0, Time.timeScale);
            Assert.False(help.gameObject.activeSelf);
            Assert.True(help.GetComponent<plotsObjects>().isTrue);

            // Under another language, a label created now keeps its own text after the frame.
            Application.systemLanguage = SystemLanguage.Russian;
            var ru = Scene.Blank("LabelRu");
            ru.GetComponent<Text>().text = "Русский";
            ru.AddComponent<EnglishText>().englishText = "English";
            Engine.Frame();
            Assert.Equal("Русский", ru.GetComponent<Text>().text);
        }

        [Fact]
        public void RatingPromptShowsOncePerLevelUntilTheLinkIsOpened()
        {
            Hero h = HeroWithSound();
            valuat first = Part<valuat>("Rate1");
            first.level = "1";
            first.ValuationObj.SetActive(false);
            Engine.Frame();
            Touch(first, h.body);
            Assert.True(first.ValuationObj.activeSelf);
            Assert.Equal(0, Time.timeScale);
            // The first contact stores 1 under a key ending in the level, "valu1" here, beside
            // showing the prompt and pausing.
            Assert.Equal(1, PlayerPrefs.GetInt("valu1"));

            first.ValuationObj.SetActive(false);
            // Leaving and re-entering the same level's trigger leaves the prompt hidden, so it
            // shows once per level.
            Part(first, h.body);
            Touch(first, h.body);
            Assert.False(first.ValuationObj.activeSelf);

            // The link call records the opened URL. Restart saves PlayerPrefs, so after it a
            // different level's prompt stays hidden.
            first.googlePlayLink();
            Assert.Contains("play.google.com", Application.openedURL);
            Restart();
            Hero again = Scene.BuildHero();
            valuat second = Part<valuat>("Rate2");
            second.level = "2";
            second.ValuationObj.SetActive(false);
            Engine.Frame();
            Touch(second, again.body);
            Assert.False(second.ValuationObj.activeSelf);
        }
    }
}
