// The story's scene parts as the locations hold them: the quest book, items and gear in the
// hero's menu, dialogue windows (blank, off until the plot shows them), plot triggers, the
// prologue, the questmen Tofur, Dylan and Mayber, and a save point on the way to the next location.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// A dialogue window or message: blank, hidden until the plot shows it.
        public static GameObject StoryDialog(string name)
        {
            GameObject g = Blank(name);
            g.SetActive(false);
            return g;
        }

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

        /// The quest book of the hero's menu: buttons and texts, each status text translated.
        public static Quests StoryQuests()
        {
            var q = Fill(new GameObject("QuestsScript").AddComponent<Quests>());
            foreach (var f in typeof(Quests).GetFields())
                if (f.FieldType == typeof(Text) && f.Name.EndsWith("StatusText"))
                    ((Text)f.GetValue(q)).gameObject.AddComponent<EnglishText>().englishText = "In progress";
            foreach (var f in typeof(Quests).GetFields())
                if (f.FieldType == typeof(Button)) ((Button)f.GetValue(q)).interactable = false;
            return q;
        }

        /// An item of the hero's menu (potions, ingredients, quest things), locked until found.
        public static itemScript StoryItem(Hero h, string itemName)
        {
            var i = new GameObject(itemName).AddComponent<itemScript>();
            i.Pelrinix = h.go;
            i.itemName = itemName;
            i.itemType = itemScript.ItemType.Unused;
            Fill(i, "savePoint", "loadScreen", "PelrinixMenu", "telepObj");
            i.ButtonInEnquipment.interactable = false;
            i.UseButton.interactable = false;
            return i;
        }

        /// A piece of gear of the hero's menu, locked until found.
        public static Enquipment StoryGear(Hero h, string enquipName, string slot, Enquipment.WeaponType type, int enquipNumber)
        {
            var e = new GameObject(enquipName).AddComponent<Enquipment>();
            e.Pelrinix = h.go;
            e.enquipName = enquipName;
            e.slotName = slot;
            e.weaponType = type;
            e.enquipNubmer = enquipNumber;
            Fill(e, "attackImage", "punchImage", "ManaForMagicAttack", "magic");
            e.ButtonInEnquipment.interactable = false;
            return e;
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
                typeof(prologue).GetField(n).SetValue(p, StoryDialog(n));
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

        /// A save point as a location holds it, with the menu's gear, books, familiars and items
        /// that it saves (kept off, as the menu's pages are until opened).
        public static SavePoint StorySavePoint(Hero h, Quests q, string name)
        {
            var menu = new GameObject("StoryMenuPages");
            menu.SetActive(false);
            var s = new GameObject(name).AddComponent<SavePoint>();
            s.Pelrinix = h.go;
            s.quests = q.gameObject;
            s.enquipmnets = StoryPages(menu, 80, typeof(Enquipment));
            s.books = StoryPages(menu, 8, typeof(Enquipment), typeof(book));
            s.familiars = StoryPages(menu, 4, typeof(Enquipment), typeof(Familiar));
            s.item = StoryPages(menu, 49, typeof(itemScript));
            s.maps = new GameObject[0];
            s.SaveMessage = StoryDialog("SaveMessage");
            s.loadPosition = StoryPlace("loadPosition", 0);
            s.camPos = StoryPlace("camPos", 0);
            s.pointNumber = -1;
            return s;
        }

        static GameObject[] StoryPages(GameObject menu, int n, params Type[] parts)
        {
            var a = new GameObject[n];
            for (int i = 0; i < n; i++)
            {
                a[i] = new GameObject(parts[parts.Length - 1].Name + "_" + i);
                a[i].transform.SetParent(menu.transform, false);
                foreach (Type t in parts) Add(a[i], t);
            }
            return a;
        }

        /// Tofur at his place with his talk button and the class gear; the meeting trigger on the way.
        public static TofurTalk StoryTofur(Hero h, Quests q, out TofurStart meeting)
        {
            var go = new GameObject("Tofur");
            go.transform.position = new Vector3(6, 0, 0);
            StoryPlot(go, "TofurTalked", false);
            var t = go.AddComponent<TofurTalk>();
            t.Pelrinix = h.go;
            t.Control = h.ctl.control;
            t.questsScript = q.gameObject;
            t.buttonTalk = Blank("TofurTalkButton").GetComponent<Button>();
            t.buttonTalk.interactable = false;
            t.buttonTalk.onClick.AddListener(t.talk);
            foreach (string n in new[] { "dialogWindow", "dialog_1", "quest_1_1_message", "dialog_1_afterQuest_1_1", "dialog_1_skipButton" })
                typeof(TofurTalk).GetField(n).SetValue(t, StoryDialog(n));
            t.staff_1 = StoryGear(h, "staff_1", "MainWeapon", Enquipment.WeaponType.Staff, 1).gameObject;
            t.fireBook = StoryGear(h, "fireBook", "AdditionalWeapon", Enquipment.WeaponType.book, 1).gameObject;
            t.bow_1 = StoryGear(h, "bow_1", "MainWeapon", Enquipment.WeaponType.Bow, 2).gameObject;
            t.arrow_1 = StoryGear(h, "arrow_1", "AdditionalWeapon", Enquipment.WeaponType.Arrow, 2).gameObject;
            t.manaPotion = StoryItem(h, "manaPotion").gameObject;
            t.healPotion = StoryItem(h, "healPotion").gameObject;
            t.potion_2 = StoryItem(h, "potion_2").gameObject;
            t.questAdd = new AudioClip { name = "questAdd" };

            GameObject trig = StoryTrigger("TofurStart", 3, "TofurMet");
            meeting = trig.AddComponent<TofurStart>();
            meeting.Tofur = go;
            return t;
        }

        /// Dylan with his talk button, the meeting trigger, the flask capsule in the lab and the
        /// archdemon's lair, with the items his quests ask for and give.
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
            d.talk.talkButton = Blank("DylanTalkButton").GetComponent<Button>();
            d.talk.talkButton.onClick.AddListener(d.talk.talk);
            foreach (string n in new[] { "dialogWindow_q_1", "dialog_1", "dialogWindow_q_2", "dialog_1_2", "dialogWindow_q_3", "dialog_1_3" })
                typeof(DylanTalk).GetField(n).SetValue(d.talk, StoryDialog(n));
            d.talk.flaskLiquid = StoryItem(h, "flaskLiquid").gameObject;
            for (int i = 1; i <= 6; i++)
                typeof(DylanTalk).GetField("ingr_" + i).SetValue(d.talk, StoryItem(h, "ingr_" + i).gameObject);
            d.talk.antidemon = StoryItem(h, "antidemon").gameObject;
            d.talk.superPotion = StoryItem(h, "superPotion").gameObject;
            d.talk.archPlot = StoryTrigger("ArchdemonPlot", 40, "archdemonDead", false);
            d.emptyFlask = StoryItem(h, "emptyFlask");

            GameObject meet = StoryTrigger("DylanStart", -2, "DylanMet");
            d.meeting = meet.AddComponent<DylanStart>();
            d.meeting.Pelrinix = h.go;
            d.meeting.questsScript = q.gameObject;
            d.meeting.dialogWindow = StoryDialog("DylanDialogWindow");
            d.meeting.dialog_1 = StoryDialog("DylanDialog_1");
            d.meeting.emptyFlask = d.emptyFlask.gameObject;

            GameObject caps = StoryTrigger("FlaskCapsule", 20, "flaskTaken");
            d.capsule = caps.AddComponent<FlaskCapsule>();
            d.capsule.QuestScript = q.gameObject;
            d.capsule.EmptyFlask = d.emptyFlask.gameObject;
            d.capsule.flaskCapsule = d.talk.flaskLiquid;
            d.capsule.shooter = StoryDialog("LabShooter");
            d.capsule.gate = StoryDialog("LabGate");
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
            archdemonCont archdemon = Enemy2<archdemonCont>(h, 41, new Vector2(3, 0), "shockwave", "darkball");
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
                typeof(dariusDemonPlot).GetField(n).SetValue(p, StoryDialog(n));
            Fill(p, "thisDialog");
            p.Pelrinix_1.GetComponent<Button>().onClick.AddListener(p.STAGE_2);
            p.Pelrinix_3.GetComponent<Button>().onClick.AddListener(p.EndDialogue);
            go.SetActive(false);
            start = Blank("DariusDemonPlotButton").GetComponent<Button>();
            start.onClick.AddListener(p.startPlot);
            return p;
        }

        /// Mayber with his talk button, the meeting trigger and the items his quests ask for and give.
        public static MayberTalk StoryMayber(Hero h, Quests q, out MayberStart meeting)
        {
            var go = new GameObject("Mayber");
            go.transform.position = new Vector3(5, 0, 0);
            var m = go.AddComponent<MayberTalk>();
            m.Pelrinix = h.go;
            m.questScript = q.gameObject;
            m.talkButton = Blank("MayberTalkButton").GetComponent<Button>();
            m.talkButton.onClick.AddListener(m.talk);
            foreach (string n in new[] { "dialogWindow_q_1_1", "dialog_1", "quest_1_2_message", "dialogWindow_q_2_1", "dialog_1_2",
                "quest_2_2_message", "dialogWindow_q_3_1", "dialog_1_3", "quest_3_2_message" })
                typeof(MayberTalk).GetField(n).SetValue(m, StoryDialog(n));
            m.convalistScript = StoryItem(h, "convalist").gameObject;
            m.IronOreScript = StoryItem(h, "ironOre").gameObject;
            m.potion_1 = StoryItem(h, "potion_1").gameObject;
            m.healPotion_3 = StoryItem(h, "healPotion_3").gameObject;
            m.ManaPotion_3 = StoryItem(h, "manaPotion_3").gameObject;

            GameObject trig = StoryTrigger("MayberStart", 3, "MayberMet");
            meeting = trig.AddComponent<MayberStart>();
            meeting.Pelrinix = h.go;
            meeting.questsScript = q.gameObject;
            meeting.dialogWindow = StoryDialog("MayberDialogWindow");
            meeting.dialog_1 = StoryDialog("MayberDialog_1");
            meeting.quest_2_1_message = StoryDialog("quest_2_1_message");
            return m;
        }
    }
}
