/*
 * Checks saving and loading. A save point writes the hero's level, gold, skill, gear, items, its
 * own number and its scene into PlayerPrefs. After Restart, a newly built scene reads them back
 * into the hero, save points, room passages, map, statistics, quests, bestiary and pickups. Most
 * tests play a part, call save on a SavePoint, Restart, build the same parts again, and run one
 * frame so they load before the asserts. Positions are compared with Near. Several steps stop time
 * with a message, and the scene goes on only after that message's button is clicked.
 */
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ProgressTests : TestScene
    {
        /// <summary>
        /// Vector2.Distance takes the Vector3 values as Vector2, so z is ignored. The two points
        /// must lie less than 0.1 apart in x and y.
        /// </summary>
        static void Near(Vector3 want, Vector3 got)
        {
            Assert.True(Vector2.Distance(want, got) < 0.1f, "want " + want + ", got " + got);
        }

        /// A save point (point 3 of scene 2) at `at` whose menu holds the hero's sword and a heal
        /// potion, the sword's pickup lying in its room (item_1). Played: the hero has taken the
        /// sword and wields it, and is at level 2 with 150 gold and the slide skill.
        static SavePoint SwordRoom(Hero h, Vector2 at, out Enquipment sword, bool played)
        {
            // The same Enquipment goes to the save point's menu and to the room's pickup, so
            // taking the pickup shows up on the gear the save point writes.
            sword = Scene.Gear(h, "Sword", 1, "MainWeapon", Enquipment.WeaponType.Stitching, damage: 5);
            SavePoint s = Scene.BuildSavePoint(h, 3, 2, at, sword, Scene.Item(h, "HealPotion", itemScript.ItemType.healPotion));
            s.item_1 = Scene.Pickup(sword, "sword_1", new Vector2(2, 0)).gameObject;
            // Unplayed, the room is only built. The loading tests rebuild it this way so it can
            // receive saved state.
            if (!played) return s;
            // Two frames first, so the parts have started before the hero touches the pickup.
            Engine.Run(2);
            Touch(h.body, s.item_1);
            sword.enquip();
            h.stats.level = 2; h.stats.gold = 150; h.ctl.SkillSlide = true;
            return s;
        }

        [Fact]
        public void SaveWritesTheHeroRefillsHimAndStopsTimeUntilTheMessageButton()
        {
            Hero h = Scene.BuildHero();
            SavePoint s = SwordRoom(h, Vector2.zero, out _, true);
            // Health, mana and poison are spoiled before the save so the refill is visible. The
            // potion is opened and set to 3 so HealPotionNumber has a value other than its default
            // to check.
            h.stats.health = 20; h.stats.mana = 5; h.stats.poison = true;
            itemScript potion = s.item[0].GetComponent<itemScript>();
            potion.open(); potion.number = 3;

            s.save();

            Assert.Equal(h.stats.maxHealth, h.stats.health);
            Assert.Equal(h.stats.maxMana, h.stats.mana);
            Assert.False(h.stats.poison);
            Assert.True(s.SaveMessage.activeSelf);
            Assert.Equal(0f, Time.timeScale);
            // Keys follow the gear and item names. Sword gives SwordOpen and SwordNumber; the
            // pickup named sword_1 gives itemIDsword_1; the MainWeapon slot gives
            // MainWeaponEnquip. LoadPosition 3 and LoadScene 2 are the point and scene numbers the
            // save point was built with.
            PlayerPrefs.Reload();
            Assert.Equal(2, PlayerPrefs.GetInt("Level"));
            Assert.Equal(150, PlayerPrefs.GetInt("Gold"));
            Assert.Equal(1, PlayerPrefs.GetInt("SwordOpen"));
            Assert.Equal(1, PlayerPrefs.GetInt("SwordNumber"));
            Assert.Equal(1, PlayerPrefs.GetInt("itemIDsword_1"));
            Assert.Equal(1, PlayerPrefs.GetInt("MainWeaponEnquip"));
            Assert.Equal(1, PlayerPrefs.GetInt("Slide"));
            Assert.Equal(3, PlayerPrefs.GetInt("HealPotionNumber"));
            Assert.Equal(3, PlayerPrefs.GetInt("LoadPosition"));
            Assert.Equal(2, PlayerPrefs.GetInt("LoadScene"));

            // After saving, time stays at 0 until the message's button is clicked.
            Scene.Click(s.SaveMessage.GetComponent<Button>());
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void SceneLoadPlacesTheHeroAtTheSavedPointAndEachPartTakesItsStateBack()
        {
            // Saved at (40, 6) as point 3 of scene 2. The scene is then rebuilt with a second
            // point, number 1 at (-20, 0), before the unplayed room at the same place as before.
            SwordRoom(Scene.BuildHero(), new Vector2(40, 6), out _, true).save();
            Restart();

            Hero again = Scene.BuildHero();
            SavePoint other = Scene.BuildSavePoint(again, 1, 2, new Vector2(-20, 0));
            SavePoint back = SwordRoom(again, new Vector2(40, 6), out Enquipment sword, false);
            // One frame runs the loading. The hero and camera go to point 3, and only that point's
            // background shows. The saved level, gold, slide skill and taken sword come back, with
            // the pickup hidden and the sword as MainWeapon.
            Engine.Run(1);

            Near(new Vector3(40, 6), again.go.transform.position);
            Near(new Vector3(40, 6), again.cam.transform.position);
            Assert.True(back.background.activeSelf);
            Assert.False(other.background.activeSelf);
            // The current room becomes a clone of the save point's room objects.
            GameObject room = again.stats.nextRoomObjects;
            Assert.Equal("RoomObjects(Clone)", room.name);
            Assert.True(room.activeInHierarchy);
            Assert.Equal(2, again.stats.level);
            Assert.Equal(150, again.stats.gold);
            Assert.True(again.ctl.SkillSlide);
            Assert.True(sword.isOpen);
            Assert.Equal(1, sword.number);
            Assert.False(back.item_1.activeSelf);
            Assert.Same(sword.gameObject, again.stats.MainWeapon);
        }

        [Fact]
        public void LeavingSavesOpensTheWayAsksForTheSceneAndTheEntranceTakesTheHero()
        {
            Hero h = Scene.BuildHero();
            // An exit at (2, 0) built with position 5, scene 4 and location name loc_2. Touching
            // it writes OpenLoc plus that name, LoadPosition 5 and LoadScene 4.
            LocatinTrans exit = Scene.BuildExit(h, new Vector2(2, 0), 5, 4, "loc_2");
            Engine.Run(1);
            Touch(h.body, exit);
            Engine.Run(30);
            Assert.Equal(1, PlayerPrefs.GetInt("OpenLocloc_2"));
            Assert.Equal(5, PlayerPrefs.GetInt("LoadPosition"));
            Assert.Equal(4, PlayerPrefs.GetInt("LoadScene"));
            // -1 shows no scene has been asked for yet, because the save message still holds time
            // at 0.
            Assert.Equal(-1, SceneManager.requestedScene);

            // The save's message stops time; its button lets the way go on.
            Scene.Click(exit.GetComponent<SavePoint>().SaveMessage.GetComponent<Button>());
            Engine.Run(100);
            Assert.Equal(4, SceneManager.requestedScene);
            Assert.True(exit.loadScreen.activeSelf);
            Restart();

            Hero again = Scene.BuildHero();
            // After the restart there are two entrances, numbered 6 and 5. Only 5 matches the
            // saved LoadPosition, so the hero lands at (-30, 2) turned 180 degrees about y, and
            // the camera at (-28, 2). The room comes from the passage given to that entrance.
            transRoom firstRoom = Scene.BuildRoomPassage(new Vector2(-40, 0), new Vector2(-30, 2), new Vector2(-28, 2), null);
            Scene.BuildEntrance(again, 6, new Vector2(60, 0), new Vector2(60, 0), null);
            Scene.BuildEntrance(again, 5, new Vector2(-30, 2), new Vector2(-28, 2), firstRoom);
            // The path sign for loc_2 shows because its OpenLoc key was written before the
            // restart.
            pathToNextLoc path = Scene.BuildPath("loc_2");
            Engine.Run(1);

            Near(new Vector3(-30, 2), again.go.transform.position);
            Near(new Vector3(-28, 2), again.cam.transform.position);
            Assert.Equal(180f, again.go.transform.eulerAngles.y, 1);
            Assert.Equal("NextRoomTemplate(Clone)", again.stats.nextRoomObjects.name);
            Assert.True(path.GetComponent<Image>().enabled);
            Assert.True(path.nextLocName.enabled);
        }

        [Fact]
        public void PassageMovesHeroAndCameraSwitchesBackgroundsAndRenewsTheRoom()
        {
            Hero h = Scene.BuildHero();
            GameObject oldBackground = Scene.Blank("RoomBackground");
            // The passage at (5, 0) sends the hero to (12, 3) and the camera to (14, 3), and is
            // given the old background to switch off.
            transRoom pass = Scene.BuildRoomPassage(new Vector2(5, 0), new Vector2(12, 3), new Vector2(14, 3), oldBackground);
            var zone = new GameObject("BackgroundZone");
            zone.AddComponent<BoxCollider2D>();
            backgroundEnable bg = zone.AddComponent<backgroundEnable>();
            bg.background = Scene.Blank("FarBackground");
            bg.background.SetActive(false);
            // Kept so the test can see that passing destroys the old room object.
            GameObject oldRoom = h.rooms;
            Engine.Run(1);

            Touch(h.body, pass);
            Engine.Run(1);
            Near(new Vector3(12, 3), h.go.transform.position);
            Near(new Vector3(14, 3), h.cam.transform.position);
            Assert.True(pass.BackgroundOn.activeSelf);
            Assert.False(oldBackground.activeSelf);
            // A destroyed UnityEngine.Object compares equal to null under its overloaded ==, which
            // is what this checks.
            Assert.True(oldRoom == null);
            Assert.Equal("NextRoomTemplate(Clone)", h.stats.nextRoomObjects.name);
            Assert.True(h.stats.nextRoomObjects.activeSelf);

            // The background zone shows its background only while the hero is inside: Touch turns
            // it on and Part turns it off.
            Touch(h.body, zone);
            Assert.True(bg.background.activeSelf);
            Part(h.body, zone);
            Assert.False(bg.background.activeSelf);
        }

        [Fact]
        public void MapZonesRevealPiecesCountTheWholeMapAndComeBackAfterSave()
        {
            Hero h = Scene.BuildHero();
            SavePoint s = Scene.BuildSavePoint(h, 3, 2, Vector2.zero);
            // With these arguments the map has two zones, and each one opened adds 50%.
            MapParts m = Scene.BuildMap(h, s, 1, 50);
            Engine.Run(1);

            Touch(h.body, m.zones[0]);
            Assert.True(m.pieces[0].enabled);
            Assert.True(m.menuPieces[0].enabled);
            Assert.Equal("50%", m.allMap.TextPercentMap.text);
            Assert.Equal("50%", m.allMapMenu.TextPercentMap.text);
            // statistics.Map stays 0 at 50% and turns 1 only once the whole map is open.
            Assert.Equal(0, h.statistics.Map);
            Touch(h.body, m.zones[1]);
            Assert.Equal("100%", m.allMap.TextPercentMap.text);
            Assert.Equal(1, h.statistics.Map);
            // Leaving zone 0 and entering it again must not count it twice: the percent stays 100
            // and Map stays 1.
            Part(h.body, m.zones[0]);
            Touch(h.body, m.zones[0]);
            Assert.Equal(100f, m.allMap.percentOpenMap);
            Assert.Equal(1, h.statistics.Map);

            // After save and restart, the rebuilt map shows both pieces, in the world and in the
            // menu, and reads 100% without any zone being touched.
            s.save();
            Restart();
            Hero again = Scene.BuildHero();
            SavePoint s2 = Scene.BuildSavePoint(again, 3, 2, Vector2.zero);
            MapParts m2 = Scene.BuildMap(again, s2, 1, 50);
            Engine.Run(1);
            Assert.True(m2.pieces[0].enabled && m2.pieces[1].enabled && m2.menuPieces[1].enabled);
            Assert.Equal(100f, m2.allMap.percentOpenMap);
            Assert.Equal("100%", m2.allMapMenu.TextPercentMap.text);
            Assert.Equal(1, again.statistics.Map);
        }

        [Fact]
        public void StatisticsCountKillsAndPlayTimeShowThemAndKeepThemOverASave()
        {
            Hero h = Scene.BuildHero();
            SavePoint s = Scene.BuildSavePoint(h, 3, 2, Vector2.zero);
            // One knight in reach of the hit. Killing it makes the killed text 1 and the found
            // text 1/47.
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(3, 0), 5);
            Engine.Run(2);
            Hit(h, knight.gameObject);
            Engine.Run(150);

            // UpdateStats is called before each read so the texts are refreshed. The play time is
            // read after 152 frames in all. After Restart only one frame runs, so the same time
            // text shows it was read back from the save.
            h.statistics.UpdateStats();
            Assert.Equal("1", h.statistics.TextEnemiesKilled.text);
            Assert.Equal("1/47", h.statistics.TextEnemiesFound.text);
            Assert.Equal("00 : 00 : 03", h.statistics.timeText.text);

            s.save();
            Restart();
            Hero again = Scene.BuildHero();
            Engine.Run(1);
            again.statistics.UpdateStats();
            Assert.Equal("1", again.statistics.TextEnemiesKilled.text);
            Assert.Equal("1/47", again.statistics.TextEnemiesFound.text);
            Assert.Equal("00 : 00 : 03", again.statistics.timeText.text);
        }

        [Fact]
        public void QuestGivenAndCompletedShowsInTheJournalAndComesBackAfterSave()
        {
            Hero h = Scene.BuildHero();
            SavePoint s = Scene.BuildSavePoint(h, 3, 2, Vector2.zero);
            Quests q = s.quests.GetComponent<Quests>();
            MayberTalk talk = Scene.BuildMayber(h, q, out MayberStart mayber);
            // Both items are set to 4, enough to finish Mayber's first quest on the second talk.
            talk.convalistScript.GetComponent<itemScript>().number = talk.IronOreScript.GetComponent<itemScript>().number = 4;
            Engine.Run(2);

            // Meeting Mayber and clicking the first dialogue gives quest 1: his journal button
            // opens and it reads In progress. Talking to him again completes it and opens quest 2.
            Touch(h.body, mayber);
            Engine.Run(30);
            Scene.Click(mayber.dialog_1.GetComponent<Button>());
            Assert.True(q.MayberQuests_Button.interactable);
            Assert.Equal("Mayber", q.MayberQuests_nameText.text);
            Assert.True(q.may_quest_1_Button.interactable);
            Assert.Equal("In progress", q.may_quest_1_StatusText.text);
            Engine.Run(1);
            Scene.Click(talk.talkButton);
            Engine.Run(30);
            Scene.Click(talk.dialog_1.GetComponent<Button>());
            Assert.True(q.may_quest_1);
            Assert.Equal("Completed", q.may_quest_1_StatusText.text);
            Assert.True(q.may_quest_2_Button.interactable);
            Assert.Equal(1, h.statistics.QuestsCompleted);

            s.save();
            Restart();
            Hero again = Scene.BuildHero();
            // After the restart, the quest book comes only from the save point's Quests: quest 1
            // completed, quest 2 open and in progress, and Dylan's button still locked.
            Quests q2 = Scene.BuildSavePoint(again, 3, 2, Vector2.zero).quests.GetComponent<Quests>();
            Engine.Run(1);
            Assert.True(q2.MayberQuests_Button.interactable);
            Assert.True(q2.may_quest_1);
            Assert.Equal("Completed", q2.may_quest_1_StatusText.text);
            Assert.True(q2.may_quest_2_Button.interactable);
            Assert.False(q2.may_quest_2);
            Assert.Equal("In progress", q2.may_quest_2_StatusText.text);
            Assert.False(q2.DylanQuests_Button.interactable);
            Assert.Equal(1, again.statistics.QuestsCompleted);
        }

        /// The knight's bestiary entry as the hero learnt it: opened, one kill, the resistance that
        /// struck him and his trophy.
        static void Known(EnemyStats e)
        {
            Assert.True(e.bestiaryButton.interactable);
            Assert.Equal("Knight", e.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text);
            Assert.Equal("1", e.killsText.text);
            Assert.Equal("80%", e.ResistColText.text);
            Assert.Equal("Knight's helm", e.trophyText.text);
        }

        [Fact]
        public void KilledKnightsBestiaryEntryComesBackAfterSave()
        {
            Hero h = Scene.BuildHero();
            SavePoint s = Scene.BuildSavePoint(h, 3, 2, Vector2.zero);
            KnightCont knight = Scene.BuildBestiaryKnight(h, new Vector2(3, 0));
            EnemyStats e = knight.GetComponent<EnemyStats>();
            e.ResistCol = 80;
            s.enemy_1 = knight.gameObject;
            // The equipped weapon is what strikes the knight, so its resistance is the one
            // entered.
            Scene.Gear(h, "Sword", 3, "MainWeapon", Enquipment.WeaponType.Stitching).enquip();
            Engine.Run(2);
            Hit(h, knight.gameObject);
            Engine.Run(2);
            Known(e);

            s.save();
            Restart();
            Hero again = Scene.BuildHero();
            SavePoint s2 = Scene.BuildSavePoint(again, 3, 2, Vector2.zero);
            EnemyStats e2 = Scene.BuildBestiaryKnight(again, new Vector2(3, 0)).GetComponent<EnemyStats>();
            // Loading the entry needs loadEnemies set and the rebuilt knight placed in enemy_1
            // before the first frame.
            s2.loadEnemies = true;
            s2.enemy_1 = e2.gameObject;
            Engine.Run(1);
            Known(e2);
            // The fire resistance text stays empty because that resistance never struck the
            // knight.
            Assert.Equal("", e2.ResistFireText.text);
        }

        /// The location's two story golds (50 and 70).
        static GetGold[] Golds()
        {
            // Each gold has a fixed id, so a rebuilt gold can be matched with the saved one.
            return new[] { Scene.GoldPickup(50, new Vector2(4, 0), "loc_1_gold_1"), Scene.GoldPickup(70, new Vector2(8, 0), "loc_1_gold_2") };
        }

        [Fact]
        public void TakenStoryGoldStaysTakenAfterSave()
        {
            Hero h = Scene.BuildHero();
            SavePoint s = Scene.BuildSavePoint(h, 3, 2, Vector2.zero);
            GetGold[] golds = Golds();
            GetGold gold = golds[0];
            s.gold_1 = gold.gameObject;
            s.gold_2 = golds[1].gameObject;
            Engine.Run(1);
            Touch(h.body, gold);
            Assert.Equal(50, h.stats.gold);
            Assert.False(gold.gameObject.activeSelf);

            s.save();
            Restart();
            // The rebuilt scene has no save point. The golds come back with the same ids: the
            // taken one stays hidden, the other is still there, and the hero keeps 50 gold.
            Hero again = Scene.BuildHero();
            golds = Golds();
            Engine.Run(1);
            Assert.False(golds[0].gameObject.activeSelf);
            Assert.True(golds[1].gameObject.activeSelf);
            Assert.Equal(50, again.stats.gold);
        }

        /// A save point numbered 0, and a closed one (point 4) that the plot loc_1_gate opens.
        static SavePoint Closed(Hero h, out SavePoint zero)
        {
            zero = Scene.BuildSavePoint(h, 0, 2, new Vector2(30, 0));
            SavePoint closed = Scene.BuildSavePoint(h, 4, 2, new Vector2(50, 0));
            // The closed point starts with its collider off. It should come on only once its plot
            // is marked done.
            closed.isOpen = false;
            closed.nameOfOpenningPlot = "loc_1_gate";
            closed.GetComponent<BoxCollider2D>().enabled = false;
            return closed;
        }

        [Fact]
        public void SavePointPlacesNobodyUnlessItsNumberIsSavedAndOpensWhenItsPlotIsDone()
        {
            Hero h = Scene.BuildHero(new Vector2(1, 1));
            SavePoint closed = Closed(h, out SavePoint zero);
            Engine.Run(1);
            // With no LoadPosition saved, neither point moves the hero from (1, 1) or shows its
            // background, and the room stays h.rooms. So point 0 does not count as saved.
            Near(new Vector3(1, 1), h.go.transform.position);
            Assert.False(zero.background.activeSelf);
            Assert.Same(h.rooms, h.stats.nextRoomObjects);
            Assert.False(closed.GetComponent<BoxCollider2D>().enabled);

            // LoadPosition 7 matches neither point, so the hero stays put again. loc_1_gate set to
            // 1 marks the plot done, and the closed point's collider comes on at load.
            PlayerPrefs.SetInt("LoadPosition", 7);
            PlayerPrefs.SetInt("loc_1_gate", 1);
            Restart();
            Hero again = Scene.BuildHero(new Vector2(1, 1));
            SavePoint closed2 = Closed(again, out SavePoint zero2);
            Engine.Run(1);
            Near(new Vector3(1, 1), again.go.transform.position);
            Assert.False(zero2.background.activeSelf);
            Assert.True(closed2.GetComponent<BoxCollider2D>().enabled);
        }

        [Fact]
        public void StoryRoomHoldsItsPlotUntilThePlotIsDoneThenItsObjects()
        {
            Hero h = Scene.BuildHero();
            transRoom pass = Scene.BuildRoomPassage(new Vector2(5, 0), new Vector2(12, 3), new Vector2(14, 3), null);
            // A story passage. While the plot loc_1_boss is not done, passing shows plotObject and
            // uses a clone of noRoom as the next room.
            pass.MainPlot = true;
            pass.plotName = "loc_1_boss";
            pass.plotObject = Scene.Blank("BossPlot");
            pass.plotObject.SetActive(false);
            pass.noRoom = new GameObject("NoRoom");
            pass.noRoom.SetActive(false);
            Engine.Run(1);
            Touch(h.body, pass);
            Assert.True(pass.plotObject.activeSelf);
            Assert.Equal("NoRoom(Clone)", h.stats.nextRoomObjects.name);
            Assert.True(h.stats.nextRoomObjects.activeSelf);

            // Once the plot is marked done, passing again uses NextRoomTemplate, and no NoRoom
            // clone is left.
            PlayerPrefs.SetInt("loc_1_boss", 1);
            Part(h.body, pass);
            Touch(h.body, pass);
            Engine.Run(1);
            Assert.Equal("NextRoomTemplate(Clone)", h.stats.nextRoomObjects.name);
            Assert.Empty(Spawned("NoRoom"));
        }
    }
}
