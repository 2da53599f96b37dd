using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ProgressTests : TestScene
    {
        static void Near(Vector3 want, Vector3 got)
        {
            Assert.True(Vector2.Distance(want, got) < 0.1f, "want " + want + ", got " + got);
        }

        [Fact]
        public void SaveWritesTheHeroRefillsHimAndStopsTimeUntilTheMessageButton()
        {
            Hero h = Scene.BuildHero();
            SaveSpot s = Scene.BuildSavePoint(h, 3, 2, Vector2.zero);
            s.point.item_1 = Scene.BuildPickup(s.sword.gameObject, "sword_1", true, new Vector2(2, 0)).gameObject;
            Engine.Run(2);
            Engine.Touch(h.body, s.point.item_1.GetComponent<BoxCollider2D>());
            s.sword.enquip();
            h.stats.level = 2; h.stats.gold = 150;
            h.stats.health = 20; h.stats.mana = 5; h.stats.poison = true;
            h.ctl.SkillSlide = true;
            s.potion.open(); s.potion.number = 3;

            s.point.save();

            Assert.Equal(h.stats.maxHealth, h.stats.health);
            Assert.Equal(h.stats.maxMana, h.stats.mana);
            Assert.False(h.stats.poison);
            Assert.True(s.point.SaveMessage.activeSelf);
            Assert.Equal(0f, Time.timeScale);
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

            Scene.Click(s.messageButton);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void SceneLoadPlacesTheHeroAtTheSavedPointAndEachPartTakesItsStateBack()
        {
            Hero h = Scene.BuildHero();
            SaveSpot s = Scene.BuildSavePoint(h, 3, 2, new Vector2(40, 6));
            s.point.item_1 = Scene.BuildPickup(s.sword.gameObject, "sword_1", true, new Vector2(2, 0)).gameObject;
            Engine.Run(2);
            Engine.Touch(h.body, s.point.item_1.GetComponent<BoxCollider2D>());
            s.sword.enquip();
            h.stats.level = 2; h.stats.gold = 150; h.ctl.SkillSlide = true;
            s.point.save();
            Restart();

            Hero again = Scene.BuildHero();
            SaveSpot other = Scene.BuildSavePoint(again, 1, 2, new Vector2(-20, 0));
            SaveSpot back = Scene.BuildSavePoint(again, 3, 2, new Vector2(40, 6));
            GetEnquip pickup = Scene.BuildPickup(back.sword.gameObject, "sword_1", true, new Vector2(2, 0));
            Engine.Run(1);

            Near(new Vector3(40, 6), again.go.transform.position);
            Near(new Vector3(40, 6), again.cam.transform.position);
            Assert.True(back.point.background.activeSelf);
            Assert.False(other.point.background.activeSelf);
            GameObject room = again.stats.nextRoomObjects;
            Assert.Equal("RoomObjects(Clone)", room.name);
            Assert.True(room.activeInHierarchy);
            Assert.Equal(2, again.stats.level);
            Assert.Equal(150, again.stats.gold);
            Assert.True(again.ctl.SkillSlide);
            Assert.True(back.sword.isOpen);
            Assert.Equal(1, back.sword.number);
            Assert.False(pickup.gameObject.activeSelf);
            Assert.Same(back.sword.gameObject, again.stats.MainWeapon);
        }

        [Fact]
        public void LeavingSavesOpensTheWayAsksForTheSceneAndTheEntranceTakesTheHero()
        {
            Hero h = Scene.BuildHero();
            LocatinTrans exit = Scene.BuildExit(h, new Vector2(2, 0), 5, 4, "loc_2");
            Engine.Run(1);
            Engine.Touch(h.body, exit.GetComponent<BoxCollider2D>());
            Engine.Run(30);
            Assert.Equal(1, PlayerPrefs.GetInt("OpenLocloc_2"));
            Assert.Equal(5, PlayerPrefs.GetInt("LoadPosition"));
            Assert.Equal(4, PlayerPrefs.GetInt("LoadScene"));
            Assert.Equal(-1, SceneManager.requestedScene);

            // The save's message stops time; its button lets the way go on.
            Scene.Click(exit.GetComponent<SavePoint>().SaveMessage.GetComponent<Button>());
            Engine.Run(100);
            Assert.Equal(4, SceneManager.requestedScene);
            Assert.True(exit.loadScreen.activeSelf);
            Restart();

            Hero again = Scene.BuildHero();
            transRoom firstRoom = Scene.BuildRoomPassage(new Vector2(-40, 0), new Vector2(-30, 2), new Vector2(-28, 2), null);
            Scene.BuildEntrance(again, 6, new Vector2(60, 0), new Vector2(60, 0), null);
            Scene.BuildEntrance(again, 5, new Vector2(-30, 2), new Vector2(-28, 2), firstRoom);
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
            transRoom pass = Scene.BuildRoomPassage(new Vector2(5, 0), new Vector2(12, 3), new Vector2(14, 3), oldBackground);
            var zone = new GameObject("BackgroundZone");
            zone.AddComponent<BoxCollider2D>().isTrigger = true;
            backgroundEnable bg = zone.AddComponent<backgroundEnable>();
            bg.background = Scene.Blank("FarBackground");
            bg.background.SetActive(false);
            GameObject oldRoom = h.rooms;
            Engine.Run(1);

            Engine.Touch(h.body, pass.GetComponent<BoxCollider2D>());
            Engine.Run(1);
            Near(new Vector3(12, 3), h.go.transform.position);
            Near(new Vector3(14, 3), h.cam.transform.position);
            Assert.True(pass.BackgroundOn.activeSelf);
            Assert.False(oldBackground.activeSelf);
            Assert.True(oldRoom == null);
            Assert.Equal("NextRoomTemplate(Clone)", h.stats.nextRoomObjects.name);
            Assert.True(h.stats.nextRoomObjects.activeSelf);

            Engine.Touch(h.body, zone.GetComponent<BoxCollider2D>());
            Assert.True(bg.background.activeSelf);
            Engine.Part(h.body, zone.GetComponent<BoxCollider2D>());
            Assert.False(bg.background.activeSelf);
        }

        [Fact]
        public void MapZonesRevealPiecesCountTheWholeMapAndComeBackAfterSave()
        {
            Hero h = Scene.BuildHero();
            SaveSpot s = Scene.BuildSavePoint(h, 3, 2, Vector2.zero);
            MapParts m = Scene.BuildMap(h, s, 1, 50);
            Engine.Run(1);

            Engine.Touch(h.body, m.zones[0].GetComponent<BoxCollider2D>());
            Assert.True(m.pieces[0].enabled);
            Assert.True(m.menuPieces[0].enabled);
            Assert.Equal("50%", m.allMap.TextPercentMap.text);
            Assert.Equal("50%", m.allMapMenu.TextPercentMap.text);
            Assert.Equal(0, h.statistics.Map);
            Engine.Touch(h.body, m.zones[1].GetComponent<BoxCollider2D>());
            Assert.Equal("100%", m.allMap.TextPercentMap.text);
            Assert.Equal(1, h.statistics.Map);
            Engine.Part(h.body, m.zones[0].GetComponent<BoxCollider2D>());
            Engine.Touch(h.body, m.zones[0].GetComponent<BoxCollider2D>());
            Assert.Equal(100f, m.allMap.percentOpenMap);
            Assert.Equal(1, h.statistics.Map);

            s.point.save();
            Restart();
            Hero again = Scene.BuildHero();
            SaveSpot s2 = Scene.BuildSavePoint(again, 3, 2, Vector2.zero);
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
            SaveSpot s = Scene.BuildSavePoint(h, 3, 2, Vector2.zero);
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(3, 0), 5);
            Engine.Run(2);
            Scene.Hit(h, knight.gameObject);
            Engine.Run(150);

            h.statistics.UpdateStats();
            Assert.Equal("1", h.statistics.TextEnemiesKilled.text);
            Assert.Equal("1/47", h.statistics.TextEnemiesFound.text);
            Assert.Equal("00 : 00 : 03", h.statistics.timeText.text);

            s.point.save();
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
            SaveSpot s = Scene.BuildSavePoint(h, 3, 2, Vector2.zero);
            MayberStart mayber = Scene.BuildMayber(h, s, out MayberTalk talk);
            Engine.Run(2);
            Quests q = s.point.quests.GetComponent<Quests>();

            mayber.givQuest();
            Assert.True(q.MayberQuests_Button.interactable);
            Assert.Equal("Mayber", q.MayberQuests_nameText.text);
            Assert.True(q.may_quest_1_Button.interactable);
            Assert.Equal("In progress", q.may_quest_1_StatusText.text);
            Engine.Run(1);
            Scene.Click(talk.talkButton);
            talk.q_1_end();
            Assert.True(q.may_quest_1);
            Assert.Equal("Completed", q.may_quest_1_StatusText.text);
            Assert.True(q.may_quest_2_Button.interactable);
            Assert.Equal(1, h.statistics.QuestsCompleted);

            s.point.save();
            Restart();
            Hero again = Scene.BuildHero();
            Quests q2 = Scene.BuildSavePoint(again, 3, 2, Vector2.zero).point.quests.GetComponent<Quests>();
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

        [Fact]
        public void KilledKnightsBestiaryEntryComesBackAfterSave()
        {
            Hero h = Scene.BuildHero();
            SaveSpot s = Scene.BuildSavePoint(h, 3, 2, Vector2.zero);
            KnightCont knight = Scene.BuildBestiaryKnight(h, new Vector2(3, 0));
            EnemyStats e = knight.GetComponent<EnemyStats>();
            e.ResistCol = 80;
            s.point.enemy_1 = knight.gameObject;
            h.ctl.type = PelrinixController.AttackType.Stitching;
            Engine.Run(2);
            Scene.Hit(h, knight.gameObject);
            Engine.Run(2);
            Assert.True(e.bestiaryButton.interactable);
            Assert.Equal("Knight", e.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text);
            Assert.Equal("1", e.killsText.text);
            Assert.Equal("80%", e.ResistColText.text);
            Assert.Equal("Knight's helm", e.trophyText.text);

            s.point.save();
            Restart();
            Hero again = Scene.BuildHero();
            SaveSpot s2 = Scene.BuildSavePoint(again, 3, 2, Vector2.zero);
            EnemyStats e2 = Scene.BuildBestiaryKnight(again, new Vector2(3, 0)).GetComponent<EnemyStats>();
            s2.point.loadEnemies = true;
            s2.point.enemy_1 = e2.gameObject;
            Engine.Run(1);
            Assert.True(e2.bestiaryButton.interactable);
            Assert.Equal("Knight", e2.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text);
            Assert.Equal("1", e2.killsText.text);
            Assert.Equal("80%", e2.ResistColText.text);
            Assert.Equal("", e2.ResistFireText.text);
            Assert.Equal("Knight's helm", e2.trophyText.text);
        }

        [Fact]
        public void TakenStoryGoldStaysTakenAfterSave()
        {
            Hero h = Scene.BuildHero();
            SaveSpot s = Scene.BuildSavePoint(h, 3, 2, Vector2.zero);
            GetGold gold = Scene.BuildStoryGold(new Vector2(4, 0), 50, "loc_1_gold_1");
            GetGold other = Scene.BuildStoryGold(new Vector2(8, 0), 70, "loc_1_gold_2");
            s.point.gold_1 = gold.gameObject;
            s.point.gold_2 = other.gameObject;
            Engine.Run(1);
            Engine.Touch(h.body, gold.GetComponent<BoxCollider2D>());
            Assert.Equal(50, h.stats.gold);
            Assert.False(gold.gameObject.activeSelf);

            s.point.save();
            Restart();
            Hero again = Scene.BuildHero();
            GetGold gold2 = Scene.BuildStoryGold(new Vector2(4, 0), 50, "loc_1_gold_1");
            GetGold other2 = Scene.BuildStoryGold(new Vector2(8, 0), 70, "loc_1_gold_2");
            Engine.Run(1);
            Assert.False(gold2.gameObject.activeSelf);
            Assert.True(other2.gameObject.activeSelf);
            Assert.Equal(50, again.stats.gold);
        }

        [Fact]
        public void SavePointPlacesNobodyUnlessItsNumberIsSavedAndOpensWhenItsPlotIsDone()
        {
            Hero h = Scene.BuildHero(new Vector2(1, 1));
            SaveSpot zero = Scene.BuildSavePoint(h, 0, 2, new Vector2(30, 0));
            SaveSpot closed = Scene.BuildSavePoint(h, 4, 2, new Vector2(50, 0));
            closed.point.isOpen = false;
            closed.point.nameOfOpenningPlot = "loc_1_gate";
            closed.point.GetComponent<BoxCollider2D>().enabled = false;
            Engine.Run(1);
            Near(new Vector3(1, 1), h.go.transform.position);
            Assert.False(zero.point.background.activeSelf);
            Assert.Same(h.rooms, h.stats.nextRoomObjects);
            Assert.False(closed.point.GetComponent<BoxCollider2D>().enabled);

            PlayerPrefs.SetInt("LoadPosition", 7);
            PlayerPrefs.SetInt("loc_1_gate", 1);
            Restart();
            Hero again = Scene.BuildHero(new Vector2(1, 1));
            SaveSpot zero2 = Scene.BuildSavePoint(again, 0, 2, new Vector2(30, 0));
            SaveSpot closed2 = Scene.BuildSavePoint(again, 4, 2, new Vector2(50, 0));
            closed2.point.isOpen = false;
            closed2.point.nameOfOpenningPlot = "loc_1_gate";
            closed2.point.GetComponent<BoxCollider2D>().enabled = false;
            Engine.Run(1);
            Near(new Vector3(1, 1), again.go.transform.position);
            Assert.False(zero2.point.background.activeSelf);
            Assert.True(closed2.point.GetComponent<BoxCollider2D>().enabled);
        }

        [Fact]
        public void StoryRoomHoldsItsPlotUntilThePlotIsDoneThenItsObjects()
        {
            Hero h = Scene.BuildHero();
            transRoom pass = Scene.BuildRoomPassage(new Vector2(5, 0), new Vector2(12, 3), new Vector2(14, 3), null);
            pass.MainPlot = true;
            pass.plotName = "loc_1_boss";
            pass.plotObject = Scene.Blank("BossPlot");
            pass.plotObject.SetActive(false);
            pass.noRoom = new GameObject("NoRoom");
            pass.noRoom.SetActive(false);
            Engine.Run(1);
            Engine.Touch(h.body, pass.GetComponent<BoxCollider2D>());
            Assert.True(pass.plotObject.activeSelf);
            Assert.Equal("NoRoom(Clone)", h.stats.nextRoomObjects.name);
            Assert.True(h.stats.nextRoomObjects.activeSelf);

            PlayerPrefs.SetInt("loc_1_boss", 1);
            Engine.Part(h.body, pass.GetComponent<BoxCollider2D>());
            Engine.Touch(h.body, pass.GetComponent<BoxCollider2D>());
            Engine.Run(1);
            Assert.Equal("NextRoomTemplate(Clone)", h.stats.nextRoomObjects.name);
            Assert.DoesNotContain(Engine.Objects, o => o.name == "NoRoom(Clone)");
        }
    }
}
