using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class StoryTests : TestScene
    {
        static Hero Hero()
        {
            Hero h = Scene.BuildHero();
            h.stats.MaxExp = 100000;
            return h;
        }

        static void NoErrors()
        {
            Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors.Select(e => e.GetType().Name + " " + e.StackTrace.Split('\n')[0])));
        }

        static void Meet(Hero h, GameObject trigger)
        {
            Engine.Touch(h.body, trigger.GetComponent<Collider2D>());
        }

        [Fact]
        public void PrologueRunsItsStagesAndHandsControlBack()
        {
            Hero h = Hero();
            prologue p = Scene.StoryPrologue(h);
            Engine.Run(2);
            Assert.False(h.ctl.ControlOn);
            Assert.False(h.ctl.control.activeSelf);

            Engine.Run(430);
            Assert.True(p.prologDarius.activeSelf);
            Assert.True(p.startPelrinixDialogue.activeSelf);

            p.Stage_2();
            Engine.Run(150);
            Assert.True(p.dialogue_Stage_3.activeSelf);
            Assert.True(p.prologPelrinix.transform.position.x >= 5);

            p.Stage_3();
            Engine.Run(40);
            GameObject fb = Engine.Objects.Single(g => g.GetComponent<SkallagrimFireball>() != null);
            Engine.Touch(fb.GetComponent<Collider2D>(), p.GetComponent<Collider2D>());
            Engine.Run(170);
            Assert.True(p.skallagrim_9_5.activeSelf);
            Assert.True(p.prologDarius.GetComponent<Animator>().GetBool("Down"));

            p.Stage_5_1();
            Engine.Run(300);
            Assert.False(h.go.activeSelf);
            Assert.True(p.dialogueEndStage.activeSelf);

            p.EndPrologue();
            Engine.Run(120);
            Assert.True(h.go.activeSelf);
            Assert.True(h.ctl.ControlOn);
            Assert.True(h.ctl.control.activeSelf);
            Assert.True(p.arrowLoc.activeSelf);
            Assert.False(p.gameObject.activeSelf);
            Assert.Equal(p.loc_1_music, p.music.GetComponent<AudioSource>().clip);
            Assert.Equal(1, h.statistics.EquipmentsOpen);
            NoErrors();
        }

        [Fact]
        public void TofurMeetsGivesTheMageGearAndQuest11AndEndsItWithItsReward()
        {
            Hero h = Hero();
            Quests q = Scene.StoryQuests();
            TofurTalk t = Scene.StoryTofur(h, q, out TofurStart meeting);
            Engine.Run(2);

            Meet(h, meeting.gameObject);
            Engine.Run(30);
            Assert.False(h.ctl.ControlOn);
            Assert.True(t.dialog_1.activeSelf);

            t.getMage();
            t.EndDialog();
            Assert.True(t.staff_1.GetComponent<Enquipment>().isOpen);
            Assert.Equal(1, t.fireBook.GetComponent<Enquipment>().number);
            Assert.Equal(1, t.manaPotion.GetComponent<itemScript>().number);
            Assert.False(t.bow_1.GetComponent<Enquipment>().isOpen);
            Assert.Equal(2, h.statistics.EquipmentsOpen);
            Assert.Equal(1, h.statistics.ItemsOpen);
            Assert.True(q.tof_quest_1_Button.interactable);
            Assert.False(q.tof_quest_1);
            Assert.False(t.buttonTalk.interactable);

            // The potion found (the plot in the tavern marks it done), saved at a save point.
            q.giveQuest(1, 1, 1);
            q.saveQuests();
            PlayerPrefs.SetInt("TofurMet", 1);
            PlayerPrefs.SetInt("TofurTalked", 1);
            PlayerPrefs.Save();
            Restart();
            h = Hero();
            q = Scene.StoryQuests();
            t = Scene.StoryTofur(h, q, out meeting);
            Engine.Run(2);
            Assert.False(meeting.gameObject.activeSelf);
            Assert.True(t.buttonTalk.interactable);

            t.talk();
            Engine.Run(30);
            Assert.True(t.dialog_1_afterQuest_1_1.activeSelf);
            Assert.True(q.tof_quest_1_comp);
            t.q_1_end();
            Assert.Equal(2, t.potion_2.GetComponent<itemScript>().number);
            Assert.Equal(200, h.stats.Exp);
            Assert.Equal(1, h.statistics.QuestsCompleted);
            Assert.False(t.buttonTalk.gameObject.activeSelf);
            NoErrors();
        }

        [Fact]
        public void TofurArcherChoiceGivesTheBowArrowsAndHealing()
        {
            Hero h = Hero();
            TofurTalk t = Scene.StoryTofur(h, Scene.StoryQuests(), out TofurStart meeting);
            Engine.Run(2);
            t.getArcher();
            Assert.True(t.bow_1.GetComponent<Enquipment>().isOpen);
            Assert.Equal(1, t.arrow_1.GetComponent<Enquipment>().number);
            Assert.Equal(1, t.healPotion.GetComponent<itemScript>().number);
            Assert.False(t.staff_1.GetComponent<Enquipment>().isOpen);
            Assert.Equal(2, h.statistics.EquipmentsOpen);
            NoErrors();
        }

        [Fact]
        public void TofurSatyrFightEndsInTheMoveToTheNextLocation()
        {
            Hero h = Hero();
            Quests q = Scene.StoryQuests();
            TofurSatyr satyr = Scene.BuildEnemy<TofurSatyr>(h, 1, new Vector2(0, 0), 5);
            var tofurGo = new GameObject("TofurFighter");
            tofurGo.transform.position = new Vector3(12, 0, 0);
            tofurGo.AddComponent<Animator>();
            TofurSatyr tofur = Scene.Fill(tofurGo.AddComponent<TofurSatyr>(), "thisDialog");
            SavePoint next = Scene.StorySavePoint(h, q, "PathToLoc2");
            LocatinTrans trans = Scene.Fill(next.gameObject.AddComponent<LocatinTrans>());
            trans.sceneNumber = 2; trans.pointNumber = 1; trans.pathToNextLocName = "Loc2";
            tofur.TOFUR = true; tofur.satyr = satyr.gameObject; tofur.Pelrinix = h.go;
            tofur.Control = h.ctl.control; tofur.nextLoc = next.gameObject;
            tofur.PLOT_OBJ = next.plot_1 = Scene.StoryTrigger("SatyrPlot", 0, "satyrPlot");
            satyr.SATYR = true; satyr.tofur = tofurGo; satyr.Pelrinix = h.go; satyr.Control = h.ctl.control;
            satyr.expForKill = 30; satyr.dialog = tofur.dialog; satyr.fisrtDialog = Scene.StoryDialog("fisrtDialog");
            Engine.Run(20);
            Assert.True(satyr.transform.position.x > 0);

            Scene.Hit(h, satyr.gameObject);
            Engine.Run(70);
            Assert.Equal(30, h.stats.Exp);
            Assert.True(satyr.fisrtDialog.activeSelf);
            Assert.True(satyr == null);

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
            NoErrors();
        }

        [Fact]
        public void DylanGivesQuestsOneToThreeAndEndsThemWithTheirRewards()
        {
            Hero h = Hero();
            Quests q = Scene.StoryQuests();
            Scene.StoryDylanScene d = Scene.StoryDylan(h, q);
            DylanTalk t = d.talk;
            Engine.Run(2);
            Assert.False(t.talkButton.interactable);

            Meet(h, d.meeting.gameObject);
            Engine.Run(30);
            Assert.True(d.meeting.dialog_1.activeSelf);
            Assert.False(h.ctl.ControlOn);
            d.meeting.givQuest();
            Assert.True(q.dyl_quest_1_Button.interactable);
            Assert.Equal(1, d.emptyFlask.number);
            Assert.False(d.meeting.gameObject.activeSelf);

            Meet(h, d.capsule.gameObject);
            Assert.Equal(0, d.emptyFlask.number);
            Assert.True(d.capsule.shooter.activeSelf);
            Assert.True(d.capsule.gate.activeSelf);
            Assert.True(h.stats.bossBattle);
            Engine.Run(1);
            Assert.True(t.talkButton.interactable);
            t.talk();
            Engine.Run(30);
            Assert.True(t.dialog_1.activeSelf);
            t.q_1_end();
            Assert.True(q.dyl_quest_1);
            Assert.True(q.dyl_quest_2_Button.interactable);
            Assert.Equal(0, t.flaskLiquid.GetComponent<itemScript>().number);
            Assert.Equal(1000, h.stats.Exp);

            Engine.Run(1);
            Assert.False(t.talkButton.interactable);
            foreach (GameObject i in new[] { t.ingr_1, t.ingr_2, t.ingr_3, t.ingr_4, t.ingr_5, t.ingr_6 })
                i.GetComponent<itemScript>().number = 12;
            Engine.Run(1);
            Assert.True(t.talkButton.interactable);
            t.talk();
            Engine.Run(30);
            Assert.True(t.dialog_1_2.activeSelf);
            t.q_2_end();
            Assert.True(q.dyl_quest_2);
            Assert.Equal(1, t.antidemon.GetComponent<itemScript>().number);
            Assert.Equal(2, t.ingr_6.GetComponent<itemScript>().number);
            Assert.Equal(3500, h.stats.Exp);

            archdemonActive lair = Scene.StoryArchdemonLair(q, t.archPlot);
            Engine.Run(1);
            Assert.True(lair.archDemon.activeSelf);
            Assert.False(t.talkButton.interactable);
            t.archPlot.GetComponent<plotsObjects>().isTrue = true;   // the archdemon's death
            Engine.Run(1);
            Assert.True(t.talkButton.interactable);
            t.talk();
            Engine.Run(30);
            Assert.True(t.dialog_1_3.activeSelf);
            t.q_3_end();
            Engine.Run(1);
            Assert.True(q.dyl_quest_3);
            Assert.Equal(1, t.superPotion.GetComponent<itemScript>().number);
            Assert.Equal(5500, h.stats.Exp);
            Assert.Equal(3, h.statistics.QuestsCompleted);
            Assert.False(t.talkButton.gameObject.activeSelf);
            NoErrors();
        }

        [Fact]
        public void MayberTakesTheOreAndHerbsAndGivesGoldAndExperience()
        {
            Hero h = Hero();
            Quests q = Scene.StoryQuests();
            MayberTalk m = Scene.StoryMayber(h, q, out MayberStart meeting);
            Engine.Run(2);

            Meet(h, meeting.gameObject);
            Engine.Run(30);
            Assert.True(meeting.dialog_1.activeSelf);
            meeting.givQuest();
            Assert.True(q.may_quest_1_Button.interactable);
            Assert.True(meeting.quest_2_1_message.activeSelf);
            Engine.Run(1);
            Assert.False(m.talkButton.interactable);

            m.convalistScript.GetComponent<itemScript>().number = 5;
            m.IronOreScript.GetComponent<itemScript>().number = 4;
            Engine.Run(1);
            Assert.True(m.talkButton.interactable);
            m.talk();
            Engine.Run(30);
            Assert.True(m.dialog_1.activeSelf);
            m.q_1_end();
            Assert.Equal(1, m.convalistScript.GetComponent<itemScript>().number);
            Assert.Equal(0, m.IronOreScript.GetComponent<itemScript>().number);
            Assert.Equal(4, m.potion_1.GetComponent<itemScript>().number);
            Assert.True(q.may_quest_1);
            Assert.Equal(100, h.stats.Exp);

            h.kills.livingRoseKills = 60;
            Engine.Run(1);
            Assert.True(m.talkButton.interactable);
            m.talk();
            Engine.Run(30);
            Assert.True(m.dialog_1_2.activeSelf);
            m.q_2_end();
            Assert.Equal(2000, h.stats.gold);
            Assert.True(q.may_quest_3_Button.interactable);

            h.kills.mDragon = 1;
            Engine.Run(1);
            m.talk();
            Engine.Run(30);
            Assert.True(m.dialog_1_3.activeSelf);
            m.q_3_end();
            Engine.Run(1);
            Assert.Equal(6000, h.stats.gold);
            Assert.Equal(675, h.stats.Exp);
            Assert.Equal(4, m.ManaPotion_3.GetComponent<itemScript>().number);
            Assert.Equal(3, h.statistics.QuestsCompleted);
            Assert.False(m.talkButton.gameObject.activeSelf);
            NoErrors();
        }
    }
}
