// The story's scene parts as the locations hold them: plot triggers, the prologue, the questmen
// Tofur, Dylan and Mayber with what their quests ask for and give, the archdemon's lair and the
// tavern scene. Dialogue windows are hidden blanks until the plot shows them.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// A trigger zone of the scene at a place.
        public static GameObject StoryTrigger(string name, float x = 0, string plotName = null, bool offIfTrue = true)
        {
            var g = new GameObject(name);
            g.transform.position = new Vector3(x, 0, 0);
            g.AddComponent<BoxCollider2D>();
            if (plotName != null) StoryPlot(g, plotName, offIfTrue);
            return g;
        }

        public static plotsObjects StoryPlot(GameObject g, string plotName, bool offIfTrue = true)
        {
            var p = g.AddComponent<plotsObjects>();
            p.plotName = plotName;
            p.EnabledFalseIfTrue = offIfTrue;
            return p;
        }

        /// The prologue of the first location: the hero's stand-ins, Darius, Skallagrim, the
        /// dialogues, the fireballs and ice, the camera's way; the object meets the fireball (tag Finish).
        public static prologue StoryPrologue(Hero h)
        {
            var go = new GameObject("Prologue");
            go.tag = "Finish";
            go.AddComponent<BoxCollider2D>();
            var p = go.AddComponent<prologue>();
            p.Pelrinix = h.go;
            p.Control = h.ctl.control;
            foreach (string n in new[] { "prologPelrinix", "prologDarius", "startDialogue", "startPelrinixDialogue",
                "dialogue_Stage_3", "skallagrim_9_5", "dialogueEndStage", "col_1" })
                typeof(prologue).GetField(n).SetValue(p, Hidden(n));
            p.startCamPos = StoryPlace("startCamPos", 0);
            p.stage_2_Pelrinix_Pos = StoryPlace("stage_2_Pelrinix_Pos", 5);
            p.stage_2_Darius_Pos = StoryPlace("stage_2_Darius_Pos", 4);
            p.stage_2_Cam_Pos = StoryPlace("stage_2_Cam_Pos", 3);
            p.FireballSpawn = StoryPlace("FireballSpawn", 12);
            p.Fireball = Prefab("SkallagrimFireball", typeof(SkallagrimFireball), typeof(CircleCollider2D));
            p.Fireball.GetComponent<SkallagrimFireball>().speed = 20;
            p.Fireball.GetComponent<SkallagrimFireball>().destr = Prefab("fireballExplosion");
            p.Fireball_2 = StoryMissile("SkallagrimFireball_2");
            p.ice = StoryMissile("DariusIce");
            p.loc_1_music = new AudioClip { name = "loc_1_music" };
            p.boss_music = new AudioClip { name = "boss_music" };
            Fill(p, "ThisDialogue");
            return p;
        }

        static GameObject StoryMissile(string name)
        {
            GameObject g = Prefab(name, typeof(ObjectDestroyed));
            g.GetComponent<ObjectDestroyed>().LifeTime = 0.5f;
            g.GetComponent<ObjectDestroyed>().TimerOn = true;
            return g;
        }

        public static Transform StoryPlace(string name, float x, float y = 0)
        {
            var t = new GameObject(name).transform;
            t.position = new Vector3(x, y, 0);
            return t;
        }

        /// Tofur at his place with his talk button and the class gear; the meeting trigger on the way.
        /// His first dialogue's two replies (the mage's, then the archer's) give the class gear and
        /// end it; the dialogue after quest 1.1 ends it.
        public static TofurTalk StoryTofur(Hero h, Quests q, out TofurStart meeting)
        {
            var go = new GameObject("Tofur");
            go.transform.position = new Vector3(6, 0, 0);
            StoryPlot(go, "TofurTalked", false);
            var t = go.AddComponent<TofurTalk>();
            t.Pelrinix = h.go;
            t.Control = h.ctl.control;
            t.questsScript = q.gameObject;
            t.buttonTalk = Clicks(Blank("TofurTalkButton"), t.talk);
            t.buttonTalk.interactable = false;
            foreach (string n in new[] { "dialogWindow", "dialog_1", "quest_1_1_message", "dialog_1_afterQuest_1_1", "dialog_1_skipButton" })
                typeof(TofurTalk).GetField(n).SetValue(t, Hidden(n));
            Clicks(Blank("Mage", t.dialog_1.transform), t.getMage, t.EndDialog);
            Clicks(Blank("Archer", t.dialog_1.transform), t.getArcher, t.EndDialog);
            Clicks(t.dialog_1_afterQuest_1_1, t.q_1_end);
            t.staff_1 = Gear(h, "staff_1", 1, "MainWeapon", Enquipment.WeaponType.Staff).gameObject;
            t.fireBook = Gear(h, "fireBook", 1, "AdditionalWeapon", Enquipment.WeaponType.book).gameObject;
            t.bow_1 = Gear(h, "bow_1", 2, "MainWeapon", Enquipment.WeaponType.Bow).gameObject;
            t.arrow_1 = Gear(h, "arrow_1", 2, "AdditionalWeapon", Enquipment.WeaponType.Arrow).gameObject;
            t.manaPotion = Item(h, "manaPotion").gameObject;
            t.healPotion = Item(h, "healPotion").gameObject;
            t.potion_2 = Item(h, "potion_2").gameObject;
            t.questAdd = new AudioClip { name = "questAdd" };

            GameObject trig = StoryTrigger("TofurStart", 3, "TofurMet");
            meeting = trig.AddComponent<TofurStart>();
            meeting.Tofur = go;
            return t;
        }

        /// Dylan with his talk button, the meeting trigger, the flask capsule in the lab and the
        /// archdemon's lair, with the items his quests ask for and give. Each dialogue's button
        /// gives or ends its quest; those that end quest 2 (giving quest 3) and quest 3 also hand
        /// control back to the hero.
        public class StoryDylanScene
        {
            public DylanStart meeting;
            public DylanTalk talk;
            public FlaskCapsule capsule;
            public itemScript emptyFlask;
        }

        public static StoryDylanScene StoryDylan(Hero h, Quests q)
        {
            var d = new StoryDylanScene();
            var go = new GameObject("Dylan");
            go.transform.position = new Vector3(-4, 0, 0);
            d.talk = go.AddComponent<DylanTalk>();
            d.talk.Pelrinix = h.go;
            d.talk.questScript = q.gameObject;
            d.talk.talkButton = Clicks(Blank("DylanTalkButton"), d.talk.talk);
            foreach (string n in new[] { "dialogWindow_q_1", "dialog_1", "dialogWindow_q_2", "dialog_1_2", "dialogWindow_q_3", "dialog_1_3" })
                typeof(DylanTalk).GetField(n).SetValue(d.talk, Hidden(n));
            d.talk.flaskLiquid = Item(h, "flaskLiquid").gameObject;
            for (int i = 1; i <= 6; i++)
                typeof(DylanTalk).GetField("ingr_" + i).SetValue(d.talk, Item(h, "ingr_" + i).gameObject);
            d.talk.antidemon = Item(h, "antidemon").gameObject;
            d.talk.superPotion = Item(h, "superPotion").gameObject;
            d.talk.archPlot = StoryTrigger("ArchdemonPlot", 40, "archdemonDead", false);
            Clicks(d.talk.dialog_1, d.talk.q_1_end);
            Clicks(d.talk.dialog_1_2, d.talk.q_2_end, () => h.ctl.contOn(true));
            Clicks(d.talk.dialog_1_3, d.talk.q_3_end, () => h.ctl.contOn(true));
            d.emptyFlask = Item(h, "emptyFlask");

            GameObject meet = StoryTrigger("DylanStart", -2, "DylanMet");
            d.meeting = meet.AddComponent<DylanStart>();
            d.meeting.Pelrinix = h.go;
            d.meeting.questsScript = q.gameObject;
            d.meeting.dialogWindow = Hidden("DylanDialogWindow");
            d.meeting.dialog_1 = Hidden("DylanDialog_1");
            Clicks(d.meeting.dialog_1, d.meeting.givQuest);
            d.meeting.emptyFlask = d.emptyFlask.gameObject;

            GameObject caps = StoryTrigger("FlaskCapsule", 20, "flaskTaken");
            d.capsule = caps.AddComponent<FlaskCapsule>();
            d.capsule.QuestScript = q.gameObject;
            d.capsule.EmptyFlask = d.emptyFlask.gameObject;
            d.capsule.flaskCapsule = d.talk.flaskLiquid;
            d.capsule.shooter = Hidden("LabShooter");
            d.capsule.gate = Hidden("LabGate");
            Fill(d.capsule);
            return d;
        }

        /// The archdemon's lair: its plot trigger and the archdemon, off until the lair is entered;
        /// his death marks the plot.
        public static archdemonActive StoryArchdemonLair(Hero h, Quests q, GameObject plot)
        {
            var a = new GameObject("ArchdemonActive").AddComponent<archdemonActive>();
            a.QuestScript = q.gameObject;
            a.plot = plot;
            archdemonCont archdemon = Enemy<archdemonCont>(h, 41, new Vector2(3, 0), "shockwave", "darkball");
            archdemon.archPlot = plot;
            a.archDemon = archdemon.gameObject;
            a.archDemon.SetActive(false);
            return a;
        }

        /// The scene in the tavern where Darius turns demon: its button starts it, the hero's replies
        /// (Pelrinix_1, Pelrinix_3) lead it on; its end marks quest 1.1.
        public static dariusDemonPlot StoryDariusDemon(Hero h, Quests q, out Button start)
        {
            var go = new GameObject("DariusDemonPlot");
            go.AddComponent<Animator>();
            dariusDemonPlot p = go.AddComponent<dariusDemonPlot>();
            p.Pelrinix = h.go;
            p.questsScript = q.gameObject;
            p.control = h.ctl.control;
            p.camPos = StoryPlace("camPos", 20, 3);
            p.endPelrinixPosition = StoryPlace("endPelrinixPosition", 25);
            foreach (string n in new[] { "giveQ_1_1_Message", "dialog", "Pelrinix_1", "Pelrinix_3" })
                typeof(dariusDemonPlot).GetField(n).SetValue(p, Hidden(n));
            Fill(p, "thisDialog");
            Clicks(p.Pelrinix_1, p.STAGE_2);
            Clicks(p.Pelrinix_3, p.EndDialogue);
            go.SetActive(false);
            start = Clicks(Blank("DariusDemonPlotButton"), p.startPlot);
            return p;
        }

        /// Mayber with his talk button, the meeting trigger and the items his quests ask for and give;
        /// each dialogue's button gives or ends its quest.
        public static MayberTalk BuildMayber(Hero h, Quests q, out MayberStart meeting)
        {
            var go = new GameObject("Mayber");
            go.transform.position = new Vector3(5, 0, 0);
            var m = go.AddComponent<MayberTalk>();
            m.Pelrinix = h.go;
            m.questScript = q.gameObject;
            m.talkButton = Clicks(Blank("MayberTalkButton"), m.talk);
            foreach (string n in new[] { "dialogWindow_q_1_1", "dialog_1", "quest_1_2_message", "dialogWindow_q_2_1", "dialog_1_2",
                "quest_2_2_message", "dialogWindow_q_3_1", "dialog_1_3", "quest_3_2_message" })
                typeof(MayberTalk).GetField(n).SetValue(m, Hidden(n));
            Clicks(m.dialog_1, m.q_1_end);
            Clicks(m.dialog_1_2, m.q_2_end);
            Clicks(m.dialog_1_3, m.q_3_end);
            m.convalistScript = Item(h, "convalist").gameObject;
            m.IronOreScript = Item(h, "ironOre").gameObject;
            m.potion_1 = Item(h, "potion_1").gameObject;
            m.healPotion_3 = Item(h, "healPotion_3").gameObject;
            m.ManaPotion_3 = Item(h, "manaPotion_3").gameObject;

            GameObject trig = StoryTrigger("MayberStart", 3, "MayberMet");
            meeting = trig.AddComponent<MayberStart>();
            meeting.Pelrinix = h.go;
            meeting.questsScript = q.gameObject;
            meeting.dialogWindow = Hidden("MayberDialogWindow");
            meeting.dialog_1 = Hidden("MayberDialog_1");
            Clicks(meeting.dialog_1, meeting.givQuest);
            meeting.quest_2_1_message = Hidden("quest_2_1_message");
            return m;
        }
    }
}
