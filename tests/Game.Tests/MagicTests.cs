/*
 * Casts each book's three spells through their keypad keys and checks the mana spent, the damage
 * dealt to a knight, the resist text, book experience and cooldown pictures. Start builds the
 * hero, a book and the knight, and stores them in fields that every helper and test reads, so it
 * must run first in each test and again after Restart. Cast taps a key, runs frames and checks the
 * mana cost; InRoom finds the spawned spells parented under the room's holder. Hit touches and
 * then parts, so the same object can hit again. The last test levels a book by damage and checks
 * that a save keeps its level and the StudiedBooks statistic.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MagicTests : TestScene
    {
        /// <summary>
        /// Set by Start and replaced on each call, including after Restart.
        /// </summary>
        Hero h;
        Magic m;
        EnemyStats knight;

        /// The hero with a staff and book number n (its level loaded as a save holds it) and a
        /// knight before him; the book has climbed to its level after the first frames.
        void Start(int n, int level, float damage = 10)
        {
            h = Scene.BuildHero();
            // The spell damages below are this value times the spell's percentage at the book's
            // level.
            h.stats.MainDamage = damage;
            m = Scene.BuildMagic(h, n, level);
            knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(6, 0), 1000000).GetComponent<EnemyStats>();
            // The number of frames grows with the level, to give the book time to climb to it; the
            // doc comment notes it climbs during the first frames.
            Engine.Run(level + 2);
        }

        /// A fireball hits the knight, and its cooldown passes.
        void Fireball()
        {
            Scene.Tap(KeyCode.Keypad7);
            Engine.Run(12);
            // Uses the last FireBall spawned in the room, so earlier balls from repeated calls are
            // not hit again.
            Hit(InRoom("FireBall").Last());
            // 60 frames let the cooldown end before the next cast.
            Engine.Run(60);
        }

        /// <summary>
        /// Counts only no-mana texts parented beside the hero's text spawn point, so the total
        /// grows by one for each refusal.
        /// </summary>
        int NoManaTexts() { return Spawned("textNoMana").Count(g => g.transform.parent == h.ctl.textSpawn.parent); }

        /// The spells the game spawned under the room's holder, by prefab name.
        List<GameObject> InRoom(string prefab)
        {
            // The holder is found through the destroy effect's parent, the same parent the game is
            // expected to give spawned spells.
            Transform holder = h.rooms.GetComponent<ObjectDestroyed>().destrEffect.transform.parent;
            return Spawned(prefab).Where(g => g.transform.parent == holder).ToList();
        }

        /// The spell's key tapped and `frames` frames run: the cast took `cost` mana; the spells
        /// the game spawned under the room's holder, by prefab name.
        List<GameObject> Cast(KeyCode key, int frames, string prefab, float cost)
        {
            float mana = h.stats.mana;
            Scene.Tap(key);
            Engine.Run(frames);
            // The comparison uses 3 decimal places, since mana is a float.
            Assert.Equal(mana - cost, h.stats.mana, 3);
            return InRoom(prefab);
        }

        /// The spell touches the knight; what he lost.
        float Hit(GameObject spell)
        {
            float before = knight.Health;
            // Touch must report contact, or a zero damage result could come from a missed hit.
            Assert.True(Engine.Touch(spell.GetComponent<Collider2D>(), knight.GetComponent<Collider2D>()));
            // Parting after each touch lets the same spell hit again, as the fire shield does
            // twice.
            Engine.Part(spell.GetComponent<Collider2D>(), knight.GetComponent<Collider2D>());
            return before - knight.Health;
        }

        /// The cooldown picture is shown, counts down, and is hidden again once the time is over.
        void CoolsDown(Image img, int framesLeft)
        {
            Assert.True(img.gameObject.activeSelf);
            Assert.True(img.fillAmount < 1);
            Engine.Run(framesLeft);
            Assert.False(img.gameObject.activeSelf);
            // When the cooldown ends, the picture is hidden and its fill is reset to full.
            Assert.Equal(1f, img.fillAmount);
        }

        [Fact]
        public void FireBookCastsFireballShieldAndFireRain()
        {
            Start(1, 4);

            // A level 4 fireball costs 14 mana and spawns exactly one ball.
            GameObject ball = Assert.Single(Cast(KeyCode.Keypad7, 12, "FireBall", 14));
            Assert.Equal(Arrow.DamageType.fire, ball.GetComponent<Arrow>().damageType);
            Assert.Equal(14f, Hit(ball), 3);                 // 10 damage x 140 %
            Assert.Equal("100%", knight.ResistFireText.text);
            // The book gains experience equal to the damage dealt: 14.
            Assert.Equal(14f, m.Book(1).Exp, 3);
            CoolsDown(h.magic.FireSkill_1_CooldownImage, 60);

            float mana = h.stats.mana;
            Scene.Tap(KeyCode.Keypad8);
            Engine.Run(20);
            Assert.True(h.magic.FireShield_lvl_4.activeSelf);
            Assert.True(h.stats.mana < mana);
            // Level 4 shield: 10 x 50% = 5. It stays active while being hit.
            Assert.Equal(5f, Hit(h.magic.FireShield_lvl_4), 3);   // 10 x 50 %
            Assert.Equal(5f, Hit(h.magic.FireShield_lvl_4), 3);   // the shield stays on a hit
            // A second tap of the same key turns the shield off.
            Scene.Tap(KeyCode.Keypad8);
            Assert.False(h.magic.FireShield_lvl_4.activeSelf);
            Assert.False(h.magic.FireSkill_2_Use);

            mana = h.stats.mana;
            // Fire rain is held, not tapped: it spawns drops and drains mana while the key is down
            // and stops on release.
            Input.Press(KeyCode.Keypad9);
            Engine.Run(30);
            Input.Release(KeyCode.Keypad9);
            Engine.Run(2);
            Assert.False(h.magic.FireSkill_3_Use);
            List<GameObject> rain = InRoom("FireRain");
            Assert.True(rain.Count >= 5);
            Assert.True(h.stats.mana <= mana - 3 * 3);          // 3 mana each 0.1 s
            Assert.Equal(3f, Hit(rain[0]), 3);               // 10 x 30 %
        }

        [Fact]
        public void IceBookSwingsHammerShootsIceAndRaisesThorns()
        {
            Start(2, 4);
            float mana = h.stats.mana;

            // With the ice book the hero's attack type is Staff. The hammer replaces the staff's
            // own object while it swings.
            Assert.Equal(PelrinixController.AttackType.Staff, h.ctl.type);
            Scene.Tap(KeyCode.Keypad7);
            Assert.True(h.magic.IceHammer.activeSelf);
            Assert.False(m.staff.GetComponent<Enquipment>().Object_1.activeSelf);
            Assert.Equal(14f, Hit(h.magic.IceHammer), 3);
            Assert.Equal("100%", knight.ResistIceText.text);
            Assert.Equal(14f, m.Book(2).Exp, 3);             // the level's own damage, not level 5's
            Engine.Run(14);
            Assert.False(h.magic.IceHammer.activeSelf);
            Assert.True(m.staff.GetComponent<Enquipment>().Object_1.activeSelf);
            Assert.Single(Spawned("IceHammerDestroy"));
            // The hammer's mana is checked after the swing ends, not through Cast.
            Assert.Equal(mana - 14, h.stats.mana, 3);
            CoolsDown(h.magic.IceSkill_1_CooldownImage, 50);

            // Held for 45 frames, the ice ball spell is expected to release exactly two balls.
            Input.Press(KeyCode.Keypad8);
            Engine.Run(45);
            Input.Release(KeyCode.Keypad8);
            Engine.Run(20);
            Assert.False(h.magic.IceSkill_2_Use);
            List<GameObject> balls = InRoom("IceBall");
            Assert.Equal(2, balls.Count);
            Assert.Equal(6f, Hit(balls[0]), 3);

            // The thorn spell costs 30 and spawns 12 thorns, each hitting for 3.
            List<GameObject> thorns = Cast(KeyCode.Keypad9, 15, "IceThorn", 30);
            Assert.Equal(12, thorns.Count);
            Assert.Equal(3f, Hit(thorns[5]), 3);
            CoolsDown(h.magic.IceSkill_3_CooldownImage, 50);
        }

        [Fact]
        public void LightningBookStrikesChainsAllBoltsInTheRoomAndCallsBallLightning()
        {
            // Level 5, so the first lightning spell hits for 10 x 160% = 16.
            Start(3, 5);

            GameObject bolt = Assert.Single(Cast(KeyCode.Keypad7, 12, "Lightning", 16));
            Assert.Equal(16f, Hit(bolt), 3);
            Assert.Equal("100%", knight.ResistLightningText.text);
            CoolsDown(h.magic.LightningSkill_1_CooldownImage, 50);

            List<GameObject> chain = Cast(KeyCode.Keypad8, 12, "ChainLightning", 24);
            Assert.Equal(5, chain.Count);                    // every bolt is held by the room, to go with it
            Assert.Equal(7f, Hit(chain[4]), 3);
            Assert.True(h.magic.LightningSkill_2_CooldownImage.gameObject.activeSelf);
            // Lets the chain's cooldown run out before the next spell.
            Engine.Run(12);

            Input.Press(KeyCode.Keypad9);
            Engine.Run(20);
            Assert.True(h.magic.LightningSkill_3.activeSelf);
            // Ball lightning hits for 4 while its key is held, and goes away on release.
            Assert.Equal(4f, Hit(h.magic.LightningSkill_3), 3);
            Input.Release(KeyCode.Keypad9);
            Engine.Run(2);
            Assert.False(h.magic.LightningSkill_3.activeSelf);
            Assert.False(h.magic.LightningSkill_3_Use);
        }

        [Fact]
        public void WindBookThrowsBoomerangSpinsBladesAndSendsTornadoes()
        {
            Start(4, 4);

            GameObject boomerang = Assert.Single(Cast(KeyCode.Keypad7, 12, "WindBoomerang", 14));
            Assert.Equal(h.go, boomerang.GetComponent<SoundCycle>().Pelrinix);
            Assert.Equal(14f, Hit(boomerang), 3);
            Assert.Equal("100%", knight.ResistWindText.text);
            CoolsDown(h.magic.WindSkill_1_CooldownImage, 50);

            float mana = h.stats.mana;
            Scene.Tap(KeyCode.Keypad8);
            Assert.True(h.magic.WindSkill_2_Tornado.activeSelf);
            Engine.Run(20);
            List<GameObject> blades = InRoom("WindBlade");
            Assert.True(blades.Count >= 2);
            Assert.True(h.stats.mana < mana);
            Assert.Equal(6f, Hit(blades[0]), 3);
            Scene.Tap(KeyCode.Keypad8);
            Assert.False(h.magic.WindSkill_2_Tornado.activeSelf);
            Assert.False(h.magic.WindSkill_2_Use);

            Input.Press(KeyCode.Keypad9);
            Engine.Run(30);
            Input.Release(KeyCode.Keypad9);
            Engine.Run(2);
            Assert.False(h.magic.WindSkill_3_Use);
            List<GameObject> tornadoes = InRoom("Tornado");
            Assert.Equal(2, tornadoes.Count);
            // The two tornadoes spawn 27 units to either side of the camera's x.
            Assert.Equal(h.cam.transform.position.x - 27, tornadoes[0].transform.position.x, 3);
            Assert.Equal(h.cam.transform.position.x + 27, tornadoes[1].transform.position.x, 3);
            Assert.Equal(3f, Hit(tornadoes[1]), 3);
        }

        [Fact]
        public void StoneBookThrowsBouldersRaisesSpikesAndSummonsFists()
        {
            Start(5, 4);

            List<GameObject> boulders = Cast(KeyCode.Keypad7, 12, "Boulder", 14);
            Assert.Equal(4, boulders.Count);
            // Each boulder moves at a speed of 60 along x, in either direction.
            Assert.Equal(60f, System.Math.Abs(boulders[0].GetComponent<Rigidbody2D>().velocity.x));
            Assert.Equal(14f, Hit(boulders[3]), 3);
            Assert.Equal("100%", knight.ResistStoneText.text);
            CoolsDown(h.magic.StoneSkill_1_CooldownImage, 50);

            GameObject spikes = Assert.Single(Cast(KeyCode.Keypad8, 14, "StoneSpikes", 22));
            Assert.Equal(6f, Hit(spikes), 3);
            CoolsDown(h.magic.StoneSkill_2_CooldownImage, 25);

            // Zero frames: the fists are expected to be spawned during the tap itself.
            List<GameObject> fists = Cast(KeyCode.Keypad9, 0, "StoneFist", 30);
            Assert.Equal(2, fists.Count);
            Assert.Equal(3f, Hit(fists[1]), 3);
            CoolsDown(h.magic.StoneSkill_3_CooldownImage, 50);
        }

        [Fact]
        public void LightBookCastsRayHealingLightAndSun()
        {
            Start(6, 4);

            GameObject ray = Assert.Single(Cast(KeyCode.Keypad7, 8, "LightRay", 14));
            Assert.Equal(14f, Hit(ray), 3);
            Assert.Equal("100%", knight.ResistLightText.text);
            CoolsDown(h.magic.LightSkill_1_CooldownImage, 50);

            // Healing light also spawns during the tap; it damages the knight for 6.
            GameObject healing = Assert.Single(Cast(KeyCode.Keypad8, 0, "HealingLight", 22));
            Assert.Equal(6f, Hit(healing), 3);
            CoolsDown(h.magic.LightSkill_2_CooldownImage, 25);

            Input.Press(KeyCode.Keypad9);
            Engine.Run(20);
            Assert.True(h.magic.LightSkill_3_Sun.activeSelf);
            List<GameObject> lightballs = InRoom("LightBall");
            Assert.True(lightballs.Count >= 2);
            Assert.Equal(3f, Hit(lightballs[0]), 3);
            Input.Release(KeyCode.Keypad9);
            Engine.Run(2);
            Assert.False(h.magic.LightSkill_3_Sun.activeSelf);
        }

        [Fact]
        public void DarkBookCallsSpheresSealAndWrath()
        {
            Start(7, 4);

            GameObject balls = Assert.Single(Cast(KeyCode.Keypad7, 18, "DarkBalls", 14));
            Assert.Equal(h.go, balls.GetComponent<SoundCycle>().Pelrinix);
            // The damage is dealt by the spheres held on linkToSpheres, not by the parent object.
            Assert.Equal(14f, Hit(balls.GetComponent<linkToSpheres>().sphere_2), 3);
            Assert.Equal("100%", knight.ResistDarkText.text);
            CoolsDown(h.magic.DarkSkill_1_CooldownImage, 50);

            GameObject sphere = Assert.Single(Cast(KeyCode.Keypad8, 12, "DarkSphere", 22));
            Assert.Equal(6f, Hit(sphere), 3);
            CoolsDown(h.magic.DarkSkill_2_CooldownImage, 25);

            List<GameObject> wrath = Cast(KeyCode.Keypad9, 18, "DarkRain", 30);
            Assert.Equal(13, wrath.Count);
            Assert.Equal(3f, Hit(wrath[12]), 3);
            CoolsDown(h.magic.DarkSkill_3_CooldownImage, 50);
        }

        [Fact]
        public void WithoutManaTheNoManaTextComesInsteadOfTheSpell()
        {
            Start(1, 4);
            // 5 mana is below the fireball's 14, so the cast is refused and no mana is taken.
            h.stats.mana = 5;
            Scene.Tap(KeyCode.Keypad7);
            Engine.Run(12);
            Assert.Equal(1, NoManaTexts());
            Assert.False(h.magic.FireSkill_1_Use);
            Assert.Empty(InRoom("FireBall"));
            Assert.Equal(5f, h.stats.mana);

            // a fire rain held until the mana runs out stops with the same text
            h.stats.mana = 31;
            Input.Press(KeyCode.Keypad9);
            // 31 mana is not enough to hold the rain for 80 frames, so it runs out and stops on
            // its own while the key is still down.
            Engine.Run(80);
            Assert.False(h.magic.FireSkill_3_Use);
            Assert.False(h.ctl.UseUnMoveMagic);
            Assert.Equal(2, NoManaTexts());
            int rain = InRoom("FireRain").Count;
            // No more rain spawns after the stop, although the key is still pressed.
            Engine.Run(10);
            Assert.Equal(rain, InRoom("FireRain").Count);
        }

        [Fact]
        public void BookGainsExperienceFromItsSpellsLevelsUpToFiveAndKeepsItsLevel()
        {
            // A damage of 10000 makes each fireball's experience large enough to cross level
            // thresholds.
            Start(1, 2, 10000);
            book b = m.Book(1);
            Assert.Equal(2, b.level);
            Assert.True(b.Skill_1_Description.activeSelf);
            Assert.False(b.Skill_2_Description.activeSelf);

            Fireball();                                      // 10000 x 100 %: 3500 to level 3
            // 10000 gained, 3500 of it needed to reach level 3, leaves 6500. Level 3 opens the
            // second skill.
            Assert.Equal(3, b.level);
            Assert.Equal(6500f, b.Exp, 3);
            Assert.True(b.Skill_2_Description.activeSelf);
            Assert.True(b.Skill_2_Button.activeSelf);
            Assert.False(b.Skill_2_Closed.activeSelf);
            // 6500 + 12000 = 18500; 10000 to level 4 leaves 8500, shown against the 25000 needed
            // for level 5.
            Fireball();                                      // 12000 more: 10000 to level 4
            Assert.Equal(4, b.level);
            Assert.Equal("8500/25000", b.ExpText.text);
            Assert.True(b.Skill_3_Description.activeSelf);
            Assert.False(b.Skill_3_Closed.activeSelf);

            // a save point whose books hold book_1 saves its level
            Scene.BuildSavePoint(h, 1, 1, Vector2.zero, m.Book(1)).save();
            Restart();
            Start(1, 1, 10000);
            b = m.Book(1);
            Assert.Equal(4, b.level);
            Assert.Equal(8500f, b.Exp, 3);
            Assert.Equal("4", b.levelText.text);
            Assert.True(b.Skill_3_Button.activeSelf);
            // Reaching level 4 does not count as a studied book.
            Assert.Equal(0, h.statistics.StudiedBooks);

            Fireball();
            Fireball();                                      // 2 x 14000: 25000 to level 5
            // 8500 + 2 x 14000 = 36500, which crosses 25000 to reach level 5, the top level.
            Assert.Equal(5, b.level);
            Assert.Equal("5", b.levelText.text);
            // At level 5 the first skill's multiplier is shown as 1.6.
            Assert.Equal("1.6", b.Skill_1_Damage_Text.text);
            Assert.Equal(1, h.statistics.StudiedBooks);
            Fireball();
            Assert.Equal(5, b.level);
            // More experience at level 5 neither raises the level nor counts the book twice.
            Assert.Equal(1, h.statistics.StudiedBooks);

            // the studied book counts in the saved statistics
            Scene.BuildSavePoint(h, 1, 1, Vector2.zero, m.Book(1)).save();
            Restart();
            Start(1, 1, 10000);
            // The count comes back from the save after the restart.
            Assert.Equal(1, h.statistics.StudiedBooks);
        }
    }
}
