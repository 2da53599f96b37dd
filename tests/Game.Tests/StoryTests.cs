/*
 * Plays the game's story scenes and quest givers and checks what each step leaves: shown
 * dialogues, given gear and items, experience, gold, quest flags and statistics, hero control, and
 * time scale. Parts come from Scene's story builders or are wired by hand on new GameObjects.
 * Engine.Run advances frames between steps so timed stages can finish. Dialogue buttons are
 * clicked with Scene.Click, and messages that stop time are closed through h.ctl.time(1). Some
 * tests save and Restart to check that a plot or quest comes back done.
 */
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class StoryTests : TestScene
    {
        static Hero Hero()
        {
            Hero h = Scene.BuildHero();
            // The Exp totals these tests compare, a few thousand at most, stay far below this
            // MaxExp.
            h.stats.MaxExp = 100000;
            return h;
        }

        /// The hero walks into a questman's meeting trigger: his dialogue shows and takes control.
        static void Meets(Hero h, Component meeting, GameObject dialog)
        {
            Touch(h.body, meeting);
            Engine.Run(30);
            Assert.True(dialog.activeSelf);
            Assert.False(h.ctl.ControlOn);
        }

        /// The hero talks to a questman through his talk button, which the game has opened: the
        /// quest's dialogue shows.
        static void Talks(Button talk, GameObject dialog)
        {
            Engine.Run(1);
            Scene.Click(talk);
            Engine.Run(30);
            Assert.True(dialog.activeSelf);
        }

        [Fact]
        public void PrologueRunsItsStagesAndHandsControlBack()
        {
            Hero h = Hero();
            prologue p = Scene.StoryPrologue(h);
            Engine.Run(2);
            // At the start the prologue takes control and hides the control UI.
            Assert.False(h.ctl.ControlOn);
            Assert.False(h.ctl.control.activeSelf);

            // Each stage method is called after waiting for the previous stage. The waits let
            // timed moves end, such as Pelrinix reaching x 5 or more.
            Engine.Run(430);
            Assert.True(p.prologDarius.activeSelf);
            Assert.True(p.startPelrinixDialogue.activeSelf);

            p.Stage_2();
            Engine.Run(150);
            Assert.True(p.dialogue_Stage_3.activeSelf);
            Assert.True(p.prologPelrinix.transform.position.x >= 5);

            p.Stage_3();
            Engine.Run(40);
            // Stage 3 throws exactly one fireball. Single finds it, and making it touch the
            // prologue leads on to the Down animation on Darius.
            GameObject fb = Engine.Objects.Single(g => g.GetComponent<SkallagrimFireball>() != null);
            Touch(fb, p);
            Engine.Run(170);
            Assert.True(p.skallagrim_9_5.activeSelf);
            Assert.True(p.prologDarius.GetComponent<Animator>().GetBool("Down"));

            p.Stage_5_1();
            Engine.Run(300);
            // Stage 5_1 hides the hero while the closing dialogue shows.
            Assert.False(h.go.activeSelf);
            Assert.True(p.dialogueEndStage.activeSelf);

            // Ending hands everything back: hero shown, control on, location arrow shown, prologue
            // hidden, location music playing, and one equipment counted.
            p.EndPrologue();
            Engine.Run(120);
            Assert.True(h.go.activeSelf);
            Assert.True(h.ctl.ControlOn);
            Assert.True(h.ctl.control.activeSelf);
            Assert.True(p.arrowLoc.activeSelf);
            Assert.False(p.gameObject.activeSelf);
            Assert.Equal(p.loc_1_music, p.music.GetComponent<AudioSource>().clip);
            Assert.Equal(1, h.statistics.EquipmentsOpen);
        }

        [Fact]
        public void TofurMeetsGivesTheMageGearAndQuest11AndEndsItWithItsReward()
        {
            Hero h = Hero();
            SavePoint save = Scene.BuildSavePoint(h, 1, 1, Vector2.zero);
            Quests q = save.quests.GetComponent<Quests>();
            TofurTalk t = Scene.StoryTofur(h, q, out TofurStart meeting);
            // The meeting and the talk object become the save point's plots, so their state goes
            // into the save.
            save.plot_1 = meeting.gameObject;
            save.plot_2 = t.gameObject;
            dariusDemonPlot tavern = Scene.StoryDariusDemon(h, q, out Button startTavern);
            Engine.Run(2);

            Meets(h, meeting, t.dialog_1);

            // Child 0 of the first dialogue is the mage's reply. It gives the staff, the fire book
            // and a mana potion, counting two equipments and one item. Quest 1.1 opens but is not
            // done, and the talk button stays locked.
            Scene.Click(t.dialog_1.transform.GetChild(0).GetComponent<Button>());   // the mage's reply
            Assert.True(t.staff_1.GetComponent<Enquipment>().isOpen);
            Assert.Equal(1, t.fireBook.GetComponent<Enquipment>().number);
            Assert.Equal(1, t.manaPotion.GetComponent<itemScript>().number);
            Assert.False(t.bow_1.GetComponent<Enquipment>().isOpen);
            Assert.Equal(2, h.statistics.EquipmentsOpen);
            Assert.Equal(1, h.statistics.ItemsOpen);
            Assert.True(q.tof_quest_1_Button.interactable);
            Assert.False(q.tof_quest_1);
            Assert.False(t.buttonTalk.interactable);

            // The potion found: the scene in the tavern marks it done; a save point saves it.
            Scene.Click(startTavern);
            // The tavern scene runs in three timed parts, each started by a button. After the last
            // part, quest 1.1 is marked done.
            Engine.Run(300);
            Scene.Click(tavern.Pelrinix_1.GetComponent<Button>());
            Engine.Run(260);
            Scene.Click(tavern.Pelrinix_3.GetComponent<Button>());
            Engine.Run(210);
            Assert.True(q.tof_quest_1);
            save.save();
            Restart();
            h = Hero();
            // After the restart the quests are built without a save point. The meeting is already
            // hidden, and talking shows the after-quest dialogue.
            q = Scene.BuildQuests();
            t = Scene.StoryTofur(h, q, out meeting);
            Engine.Run(2);
            Assert.False(meeting.gameObject.activeSelf);
            Talks(t.buttonTalk, t.dialog_1_afterQuest_1_1);
            Assert.True(q.tof_quest_1_comp);
            Scene.Click(t.dialog_1_afterQuest_1_1.GetComponent<Button>());
            // The reward: potion_2 at 2, Exp 200, one quest completed, and the talk button hidden.
            Assert.Equal(2, t.potion_2.GetComponent<itemScript>().number);
            Assert.Equal(200, h.stats.Exp);
            Assert.Equal(1, h.statistics.QuestsCompleted);
            Assert.False(t.buttonTalk.gameObject.activeSelf);
        }

        [Fact]
        public void TofurArcherChoiceGivesTheBowArrowsAndHealing()
        {
            Hero h = Hero();
            TofurTalk t = Scene.StoryTofur(h, Scene.BuildQuests(), out TofurStart meeting);
            Engine.Run(2);
            Meets(h, meeting, t.dialog_1);
            // Child 1 is the archer's reply: bow, arrow and heal potion, with the staff left
            // closed.
            Scene.Click(t.dialog_1.transform.GetChild(1).GetComponent<Button>());   // the archer's reply
            Assert.True(t.bow_1.GetComponent<Enquipment>().isOpen);
            Assert.Equal(1, t.arrow_1.GetComponent<Enquipment>().number);
            Assert.Equal(1, t.healPotion.GetComponent<itemScript>().number);
            Assert.False(t.staff_1.GetComponent<Enquipment>().isOpen);
            Assert.Equal(2, h.statistics.EquipmentsOpen);
        }

        [Fact]
        public void TofurSatyrFightEndsInTheMoveToTheNextLocation()
        {
            Hero h = Hero();
            // The satyr and the fighting Tofur both use TofurSatyr and are told apart by the SATYR
            // and TOFUR flags. Each is given the other, the hero and the control.
            TofurSatyr satyr = Scene.BuildEnemy<TofurSatyr>(h, 1, new Vector2(0, 0), 5);
            var tofurGo = new GameObject("TofurFighter");
            tofurGo.transform.position = new Vector3(12, 0, 0);
            tofurGo.AddComponent<Animator>();
            TofurSatyr tofur = Scene.Fill(tofurGo.AddComponent<TofurSatyr>(), "thisDialog");
            // The exit to the next location: position 1, scene 2, name Loc2. Its save point holds
            // the satyr plot as plot_1.
            SavePoint next = Scene.BuildExit(h, Vector2.zero, 1, 2, "Loc2").GetComponent<SavePoint>();
            tofur.TOFUR = true; tofur.satyr = satyr.gameObject; tofur.Pelrinix = h.go;
            tofur.Control = h.ctl.control; tofur.nextLoc = next.gameObject;
            tofur.PLOT_OBJ = next.plot_1 = Scene.StoryTrigger("SatyrPlot", 0, "satyrPlot");
            satyr.SATYR = true; satyr.tofur = tofurGo; satyr.Pelrinix = h.go; satyr.Control = h.ctl.control;
            satyr.expForKill = 30; satyr.dialog = tofur.dialog; satyr.fisrtDialog = Scene.Hidden("fisrtDialog");
            Engine.Run(20);
            // After 20 frames the satyr has moved right of its start at x 0.
            Assert.True(satyr.transform.position.x > 0);

            Hit(h, satyr.gameObject);
            Engine.Run(70);
            Assert.Equal(30, h.stats.Exp);
            Assert.True(satyr.fisrtDialog.activeSelf);
            // The kill gives the satyr's 30 experience, shows the first dialogue and destroys the
            // satyr. Its fisrtDialog reference is still used below.
            Assert.True(satyr == null);

            // Ending the dialogue saves: the way to Loc2 opens, LoadScene becomes 2 and satyrPlot
            // is marked. Scene 2 is asked for only after the save message's button.
            tofur.di(satyr.fisrtDialog);
            tofur.EndDialogue();
            Engine.Run(30);
            Assert.False(satyr.fisrtDialog.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("OpenLocLoc2"));
            Assert.Equal(2, PlayerPrefs.GetInt("LoadScene"));
            Assert.Equal(1, PlayerPrefs.GetInt("satyrPlot"));
            h.ctl.time(1);   // the save message's button
            Engine.Run(100);
            Assert.Equal(2, SceneManager.requestedScene);

            Restart();
            // After the restart the satyr plot trigger is already hidden, and the 30 experience is
            // kept, stored as a float.
            GameObject plot = Scene.StoryTrigger("SatyrPlot", 0, "satyrPlot");
            Engine.Run(1);
            Assert.False(plot.activeSelf);
            Assert.Equal(30, PlayerPrefs.GetFloat("Exp"));
        }

        [Fact]
        public void DylanGivesQuestsOneToThreeAndEndsThemWithTheirRewards()
        {
            Hero h = Hero();
            Quests q = Scene.BuildQuests();
            Scene.StoryDylanScene d = Scene.StoryDylan(h, q);
            DylanTalk t = d.talk;
            Engine.Run(2);
            // Before the meeting, Dylan's talk button is locked.
            Assert.False(t.talkButton.interactable);

            Meets(h, d.meeting, d.meeting.dialog_1);
            // Clicking the meeting dialogue gives quest 1 and one empty flask, then hides the
            // meeting.
            Scene.Click(d.meeting.dialog_1.GetComponent<Button>());
            Assert.True(q.dyl_quest_1_Button.interactable);
            Assert.Equal(1, d.emptyFlask.number);
            Assert.False(d.meeting.gameObject.activeSelf);

            // Touching the capsule with the flask uses the flask up and starts the fight: shooter,
            // gate and bossBattle all on.
            Touch(h.body, d.capsule.gameObject);
            Assert.Equal(0, d.emptyFlask.number);
            Assert.True(d.capsule.shooter.activeSelf);
            Assert.True(d.capsule.gate.activeSelf);
            Assert.True(h.stats.bossBattle);
            Talks(t.talkButton, t.dialog_1);
            // Finishing quest 1 opens quest 2, leaves flaskLiquid at 0 and gives 1000 experience.
            Scene.Click(t.dialog_1.GetComponent<Button>());
            Assert.True(q.dyl_quest_1);
            Assert.True(q.dyl_quest_2_Button.interactable);
            Assert.Equal(0, t.flaskLiquid.GetComponent<itemScript>().number);
            Assert.Equal(1000, h.stats.Exp);

            Engine.Run(1);
            Assert.False(t.talkButton.interactable);
            // All six ingredients are set to 12. Quest 2 leaves ingr_6 at 2, gives one antidemon
            // potion and adds 2500 experience, from 1000 to 3500.
            foreach (GameObject i in new[] { t.ingr_1, t.ingr_2, t.ingr_3, t.ingr_4, t.ingr_5, t.ingr_6 })
                i.GetComponent<itemScript>().number = 12;
            Talks(t.talkButton, t.dialog_1_2);
            Scene.Click(t.dialog_1_2.GetComponent<Button>());
            Assert.True(q.dyl_quest_2);
            Assert.Equal(1, t.antidemon.GetComponent<itemScript>().number);
            Assert.Equal(2, t.ingr_6.GetComponent<itemScript>().number);
            Assert.Equal(3500, h.stats.Exp);

            archdemonActive lair = Scene.StoryArchdemonLair(h, q, t.archPlot);
            Engine.Run(1);
            Assert.True(lair.archDemon.activeSelf);
            // While the archdemon lives, talking does not bring up quest 3's dialogue.
            Scene.Click(t.talkButton);
            Engine.Run(30);
            Assert.False(t.dialog_1_3.activeSelf);
            // Health 1 lets one hit kill him, which marks archPlot done. Quest 3 then completes:
            // the super potion, exactly 2000 more experience, three quests completed in all, the
            // talk button hidden, and control back.
            lair.archDemon.GetComponent<EnemyStats>().Health = 1;
            Hit(h, lair.archDemon);
            Engine.Run(1);
            Assert.True(t.archPlot.GetComponent<plotsObjects>().isTrue);
            float exp = h.stats.Exp;
            Talks(t.talkButton, t.dialog_1_3);
            Scene.Click(t.dialog_1_3.GetComponent<Button>());
            Engine.Run(1);
            Assert.True(q.dyl_quest_3);
            Assert.Equal(1, t.superPotion.GetComponent<itemScript>().number);
            Assert.Equal(exp + 2000, h.stats.Exp);
            Assert.Equal(3, h.statistics.QuestsCompleted);
            Assert.False(t.talkButton.gameObject.activeSelf);
            Assert.True(h.ctl.ControlOn);
        }

        [Fact]
        public void MayberTakesTheOreAndHerbsAndGivesGoldAndExperience()
        {
            Hero h = Hero();
            Quests q = Scene.BuildQuests();
            MayberTalk m = Scene.BuildMayber(h, q, out MayberStart meeting);
            Engine.Run(2);

            Meets(h, meeting, meeting.dialog_1);
            Scene.Click(meeting.dialog_1.GetComponent<Button>());
            Assert.True(q.may_quest_1_Button.interactable);
            // Once quest 1 is given its message shows. The talk button stays locked until the
            // items are there.
            Assert.True(meeting.quest_2_1_message.activeSelf);
            Engine.Run(1);
            Assert.False(m.talkButton.interactable);

            // Convalist 5 and ore 4. Handing in leaves 1 and 0, so the quest takes 4 of each. It
            // gives 4 of potion_1 and 100 experience.
            m.convalistScript.GetComponent<itemScript>().number = 5;
            m.IronOreScript.GetComponent<itemScript>().number = 4;
            Talks(m.talkButton, m.dialog_1);
            Scene.Click(m.dialog_1.GetComponent<Button>());
            Assert.Equal(1, m.convalistScript.GetComponent<itemScript>().number);
            Assert.Equal(0, m.IronOreScript.GetComponent<itemScript>().number);
            Assert.Equal(4, m.potion_1.GetComponent<itemScript>().number);
            Assert.True(q.may_quest_1);
            Assert.Equal(100, h.stats.Exp);

            // 60 living rose kills finish quest 2 for 2000 gold and open quest 3.
            h.kills.livingRoseKills = 60;
            Talks(m.talkButton, m.dialog_1_2);
            Scene.Click(m.dialog_1_2.GetComponent<Button>());
            Assert.Equal(2000, h.stats.gold);
            Assert.True(q.may_quest_3_Button.interactable);

            // One dragon kill finishes quest 3. Gold rises by 4000 to 6000, experience by 575 to
            // 675, and 4 mana potions are given.
            h.kills.mDragon = 1;
            Talks(m.talkButton, m.dialog_1_3);
            Scene.Click(m.dialog_1_3.GetComponent<Button>());
            Engine.Run(1);
            Assert.Equal(6000, h.stats.gold);
            Assert.Equal(675, h.stats.Exp);
            Assert.Equal(4, m.ManaPotion_3.GetComponent<itemScript>().number);
            Assert.Equal(3, h.statistics.QuestsCompleted);
            Assert.False(m.talkButton.gameObject.activeSelf);
        }

        [Fact]
        public void TntBlowsUpTheStoneWallAndCompletesItsQuest()
        {
            Hero h = Hero();
            Quests q = Scene.BuildQuests();
            itemScript tntItem = Scene.Item(h, "tnt");
            GameObject wall = Scene.StoryTrigger("StoneWall", 10, "stoneWallDown");
            var bomb = new GameObject("TNT").AddComponent<tnt>();
            bomb.gameObject.SetActive(false);
            bomb.destroyObject = Scene.Hidden("wallRubble");
            bomb.stoneWall = wall;
            bomb.questsScript = q.gameObject;
            bomb.questMessage = Scene.Hidden("quest_4_3_message");
            bomb.Pelrinix = h.go;
            tnt place = Scene.StoryTrigger("TntPlace", 9).AddComponent<tnt>();
            place.tntObject = bomb.gameObject;
            place.tntItemScript = tntItem.gameObject;
            place.stonesWall = wall;
            Engine.Run(2);

            // With no tnt item the place does nothing. With one tnt, leaving and touching again
            // sets the bomb and uses up the item.
            Touch(h.body, place.gameObject);
            Assert.False(bomb.gameObject.activeSelf);
            tntItem.number = 1;
            Part(h.body, place);
            Touch(h.body, place.gameObject);
            Assert.True(bomb.gameObject.activeSelf);
            Assert.Equal(0, tntItem.number);
            // 30 frames after placing, oth_quest_3 is done: 800 experience, and its message stops
            // time.
            Engine.Run(30);
            Assert.True(q.oth_quest_3);
            Assert.Equal(800, h.stats.Exp);
            Assert.Equal(1, h.statistics.QuestsCompleted);
            Assert.True(bomb.questMessage.activeSelf);
            Assert.Equal(0f, Time.timeScale);

            // After the message's button, 90 frames let the wall fall. The wall is hidden and its
            // plot done, rubble shows, the bomb is gone, and the quest is still counted once.
            h.ctl.time(1);   // the quest message's button
            Engine.Run(90);
            Assert.False(wall.activeSelf);
            Assert.True(wall.GetComponent<plotsObjects>().isTrue);
            Assert.True(bomb.destroyObject.activeSelf);
            Assert.False(bomb.gameObject.activeSelf);
            Assert.Equal(1, h.statistics.QuestsCompleted);
        }

        /// The hero's arrow in flight, explosive or not.
        static Arrow Shot(Hero h, bool explosive)
        {
            // Instantiate copies the missile, so each shot is an arrow of its own.
            Arrow a = Object.Instantiate(Scene.Missile("arrow", "Missle", global::Arrow.DamageType.col, 100, 0));
            a.Pelrinix = h.go;
            a.explosiveArrow = explosive;
            a.type = explosive ? global::Arrow.Type.Explosive : global::Arrow.Type.normal;
            return a;
        }

        [Fact]
        public void OnlyAnExplosiveArrowBreaksTheWoodenWallAndCompletesItsQuest()
        {
            Hero h = Hero();
            Quests q = Scene.BuildQuests();
            GameObject wall = Scene.StoryTrigger("WoodWall", 8, "woodWallBroken");
            wall.AddComponent<Animator>().enabled = false;
            woodWall w = wall.AddComponent<woodWall>();
            w.Pelrinix = h.go;
            w.QuestScript = q.gameObject;
            w.quest_4_2_Completed = Scene.Hidden("quest_4_2_Completed");
            w.quest_4_2_trigger = Scene.StoryTrigger("quest_4_2_trigger", 5, "quest_4_2");
            Engine.Run(2);

            // A normal arrow leaves the quest open and the wall's animator off.
            Touch(Shot(h, false), wall);
            Engine.Run(1);
            Assert.False(q.oth_quest_2);
            Assert.False(wall.GetComponent<Animator>().enabled);

            // An explosive arrow completes oth_quest_2 at once: 500 experience, one secret found,
            // time stopped, message shown, trigger hidden, animation on, and the plot done.
            Touch(Shot(h, true), wall);
            Assert.True(q.oth_quest_2);
            Assert.Equal(500, h.stats.Exp);
            Assert.Equal(1, h.statistics.SecretsFound);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(w.quest_4_2_Completed.activeSelf);
            Assert.False(w.quest_4_2_trigger.activeSelf);
            Assert.True(wall.GetComponent<Animator>().enabled);
            Assert.True(wall.GetComponent<plotsObjects>().isTrue);
        }

        [Fact]
        public void PrayerAtTheDemonStatueNeedsDemonGearAndCompletesItsQuest()
        {
            Hero h = Hero();
            Quests q = Scene.BuildQuests();
            var statue = new GameObject("DemonStatue");
            statue.AddComponent<Animator>().enabled = false;
            Scene.StoryPlot(statue, "demonStatueOpen", false);
            demonStatue d = Scene.StoryTrigger("Prayer", 0, "demonPrayer", false).AddComponent<demonStatue>();
            d.Pelrinix = h.go;
            d.QuestScript = q.gameObject;
            d.statue = statue;
            Enquipment voulge = Scene.Gear(h, "demonicVoulge", 5, "MainWeapon", Enquipment.WeaponType.Chopping);
            d.demonicVoulge = voulge.gameObject;
            Scene.Fill(d);
            d.quest_4_4_Completed.SetActive(false);
            Engine.Run(2);

            // The hero taps right, steps into the trigger and holds down, which makes him sneak.
            // Without the voulge equipped, the quest stays open.
            Scene.Tap(KeyCode.RightArrow);
            Touch(h.body, d.gameObject);
            Input.Press(KeyCode.DownArrow);
            Engine.Run(200);
            Assert.True(h.ctl.sneak);
            Assert.False(q.oth_quest_4);

            // With the key still held, equipping the voulge completes oth_quest_4 within 160
            // frames: 2000 experience, one secret, the statue's animator on, and time stopped.
            voulge.number = 1;
            voulge.enquip();
            Engine.Run(160);
            Assert.True(q.oth_quest_4);
            Assert.Equal(2000, h.stats.Exp);
            Assert.Equal(1, h.statistics.SecretsFound);
            Assert.True(d.quest_4_4_Completed.activeSelf);
            Assert.True(statue.GetComponent<Animator>().enabled);
            Assert.True(d.GetComponent<plotsObjects>().isTrue);
            Assert.Equal(0f, Time.timeScale);
        }

        [Fact]
        public void Location6FightEndsInItsDialogueAndHandsControlBack()
        {
            Hero h = Hero();
            var plot = new GameObject("Loc6Prologue");
            Scene.StoryPlot(plot, "loc6Fight", false);
            loc_6_prologue l = plot.AddComponent<loc_6_prologue>();
            var knights = new KnightCont[6];
            for (int i = 0; i < 6; i++)
            {
                knights[i] = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(3, 0), 5);
                // The six enemy fields are named enemy_1 to enemy_6, so reflection fills them from
                // the loop index.
                typeof(loc_6_prologue).GetField("enemy_" + (i + 1)).SetValue(l, knights[i].gameObject);
            }
            l.Pelrinix = h.go;
            l.control = h.ctl.control;
            l.dialog = Scene.Hidden("loc6Dialog");
            l.Pelrinix_1 = Scene.Hidden("loc6Pelrinix_1");
            Scene.Fill(l);
            Engine.Run(2);

            // Five kills, 25 frames apart, leave control on. The sixth starts the scene: control
            // and its UI off, gate Up, dialogue shown.
            for (int i = 0; i < 5; i++) { Hit(h, knights[i].gameObject); Engine.Run(25); }
            Assert.True(h.ctl.ControlOn);
            Hit(h, knights[5].gameObject);
            Engine.Run(60);
            Assert.False(h.ctl.ControlOn);
            Assert.False(h.ctl.control.activeSelf);
            Assert.True(l.gate.GetComponent<Animator>().GetBool("Up"));
            Assert.True(l.dialog.activeSelf);
            Assert.True(l.Pelrinix_1.activeSelf);

            // EndDialogue gives control back, hides the dialogue and marks the plot done.
            l.EndDialogue();
            Engine.Run(60);
            Assert.True(h.ctl.ControlOn);
            Assert.True(h.ctl.control.activeSelf);
            Assert.False(l.dialog.activeSelf);
            Assert.True(l.GetComponent<plotsObjects>().isTrue);
        }

        [Fact]
        public void DariusStandsInHisPlaceOnceHisBossFightIsSaved()
        {
            Hero h = Hero();
            SavePoint save = Scene.BuildSavePoint(h, 1, 1, Vector2.zero);
            // boss_8 is the save point's plot_1, so marking it done and saving stores it.
            save.plot_1 = Scene.StoryTrigger("DariusBossPlot", 30, "boss_8");
            darPlot d = new GameObject("darPlot").AddComponent<darPlot>();
            d.darius = Scene.Hidden("Darius");
            Engine.Run(1);
            // Until the boss fight is saved, Darius stays hidden. After the save and restart, a
            // new darPlot shows him.
            Assert.False(d.darius.activeSelf);

            save.plot_1.GetComponent<plotsObjects>().isTrue = true;   // Darius beaten
            save.save();
            Restart();
            d = new GameObject("darPlot").AddComponent<darPlot>();
            d.darius = Scene.Hidden("Darius");
            Engine.Run(1);
            Assert.True(d.darius.activeSelf);
        }

        [Fact]
        public void PrologueIsNotPlayedAgain()
        {
            // Prolog 1 marks the prologue as seen. After 450 frames it is gone, with control and
            // its UI given back and its start dialogue hidden.
            PlayerPrefs.SetInt("Prolog", 1);
            Hero h = Hero();
            prologue p = Scene.StoryPrologue(h);
            Engine.Run(450);
            Assert.True(p == null);
            Assert.True(h.ctl.ControlOn);
            Assert.True(h.ctl.control.activeSelf);
            Assert.False(p.startDialogue.activeSelf);
        }

        [Fact]
        public void QuestPartsWaitForTheirConditions()
        {
            Hero h = Hero();
            Quests q = Scene.BuildQuests();
            Scene.StoryDylanScene d = Scene.StoryDylan(h, q);
            TofurTalk t = Scene.StoryTofur(h, q, out TofurStart meeting);
            Engine.Run(2);

            // The flask is taken only with an empty flask and Dylan's quest.
            d.emptyFlask.number = 1;
            Touch(h.body, d.capsule.gameObject);
            // With a flask but no quest, the capsule stays and no shooter appears.
            Assert.True(d.capsule.gameObject.activeSelf);
            Assert.False(d.capsule.shooter.activeSelf);
            // giveQuest(3, 1, 0) gives Dylan's quest 1 in progress, but with the flask at 0 the
            // capsule still stays shut. Both conditions are needed.
            q.giveQuest(3, 1, 0);
            d.emptyFlask.number = 0;
            Part(h.body, d.capsule);
            Touch(h.body, d.capsule.gameObject);
            Assert.False(d.capsule.shooter.activeSelf);

            // Tofur ends quest 1.1 only once the potion was brought and saved.
            t.GetComponent<plotsObjects>().isTrue = true;
            t.talk();
            Engine.Run(30);
            Assert.False(t.dialog_1_afterQuest_1_1.activeSelf);
            Assert.False(q.tof_quest_1_comp);

            // The archdemon waits in his lair only while quest 3 is open and he lives.
            q.giveQuest(3, 3, 0);
            d.talk.archPlot.GetComponent<plotsObjects>().isTrue = true;
            archdemonActive lair = Scene.StoryArchdemonLair(h, q, d.talk.archPlot);
            Engine.Run(1);
            Assert.False(lair.archDemon.activeSelf);
        }

        [Fact]
        public void QuestBookComesBackAfterSaveAndRestart()
        {
            Quests q = Scene.BuildQuests();
            Engine.Run(1);
            // The asserts read the three arguments as: the giver (2 Mayber, 3 Dylan, 4 other), the
            // quest number, and 1 for completed or 0 for in progress.
            q.giveQuest(2, 1, 1);
            q.giveQuest(2, 2, 0);
            q.giveQuest(3, 3, 1);
            q.giveQuest(4, 2, 1);
            q.giveQuest(4, 4, 0);
            // After the save and reload, quests never given stay locked, such as Mayber 3, Dylan 1
            // and all of Tofur's.
            q.saveQuests();
            Restart();
            q = Scene.BuildQuests();
            Engine.Run(1);
            Assert.True(q.may_quest_1);
            Assert.True(q.may_quest_2_Button.interactable);
            Assert.False(q.may_quest_2);
            Assert.False(q.may_quest_3_Button.interactable);
            Assert.True(q.dyl_quest_3);
            Assert.Equal("Completed", q.dyl_quest_3_StatusText.text);
            Assert.False(q.dyl_quest_1_Button.interactable);
            Assert.True(q.oth_quest_2);
            Assert.True(q.oth_quest_4_Button.interactable);
            Assert.False(q.oth_quest_4);
            Assert.Equal("In progress", q.oth_quest_4_StatusText.text);
            Assert.False(q.TofurQuests_Button.interactable);
            Assert.Equal("Other", q.otherQuests_nameText.text);
        }

        [Fact]
        public void DariusDemonCapsuleSceneWalksTalksAndGivesBackControlWithQuest()
        {
            Hero h = Hero();
            Quests q = Scene.BuildQuests();
            dariusDemonPlot p = Scene.StoryDariusDemon(h, q, out Button start);
            GameObject go = p.gameObject;
            GameObject stop = Scene.StoryTrigger("trigMoveOff", 10);
            stop.AddComponent<trigMoveOff>();
            Engine.Run(2);

            // The start button takes control and makes the hero walk right on his own until he
            // touches trigMoveOff.
            Scene.Click(start);
            Assert.True(go.activeSelf);
            Assert.False(h.ctl.ControlOn);
            Assert.True(h.ctl.dialogueRightMove);
            Assert.False(p.trans_1.activeSelf);
            Engine.Run(20);
            Assert.True(h.go.transform.position.x > 0);
            Touch(h.body, stop);
            Assert.False(h.ctl.dialogueRightMove);
            Engine.Run(260);
            Assert.True(p.dialog.activeSelf);
            Assert.True(p.Pelrinix_1.activeSelf);
            // The camera sits at x 20 while the dialogue runs.
            Assert.Equal(20, h.ctl.cam.transform.position.x);

            Scene.Click(p.Pelrinix_1.GetComponent<Button>());
            Engine.Run(260);
            Assert.True(p.Pelrinix_3.activeSelf);
            Assert.True(h.go.GetComponent<Animator>().GetBool("DarStage_2"));

            // The last button ends the scene. The hero stands at x 25 with control back and the
            // camera following x. The capsule is hidden and trans_1 shown, quest 1.1 is done, and
            // its message stops time.
            Scene.Click(p.Pelrinix_3.GetComponent<Button>());
            Engine.Run(210);
            Assert.False(p.Pelrinix_3.activeSelf);
            Assert.True(q.tof_quest_1);
            Assert.Equal(25, h.go.transform.position.x);
            Assert.True(h.ctl.ControlOn);
            Assert.True(h.ctl.camFollowX);
            Assert.False(p.capsule.activeSelf);
            Assert.True(p.trans_1.activeSelf);
            Assert.True(p.giveQ_1_1_Message.activeSelf);
            Assert.False(go.activeSelf);
            Assert.Equal(0f, Time.timeScale);
        }

        [Fact]
        public void EnemyAppearsWhenTheHeroComesNear()
        {
            Hero h = Hero();
            // The zone's enemy starts hidden. When the hero enters, the enemy shows and the zone
            // is destroyed.
            enemyActive zone = Scene.StoryTrigger("enemyActive", 5).AddComponent<enemyActive>();
            zone.Enemy = Scene.Hidden("Ambusher");
            Engine.Run(1);
            Touch(h.body, zone.gameObject);
            Engine.Run(1);
            Assert.True(zone.Enemy.activeSelf);
            Assert.True(zone == null);
        }
    }
}
