// The Progress area's scene code: a save point with everything its save reads (the gear, books,
// familiars and items of the hero's menu, the quest journal), a room's objects and background,
// map zones with their pieces, location exits and entrances, rooms, story pickups and a knight
// whose bestiary entry is kept. Art and UI are blank placeholders.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// A save point and the parts of the scene its save reads.
    public class SaveSpot
    {
        public SavePoint point;
        public Quests quests;
        public Enquipment sword;
        public itemScript potion;
        public GameObject shelf, room;
        public Button messageButton;
    }

    /// A location's map: two pieces, the whole map's percent, the same in the pause menu and the
    /// zones that reveal each piece.
    public class MapParts
    {
        public saveMaps allMap, allMapMenu;
        public Image[] pieces, menuPieces;
        public MapSystem[] zones;
    }

    public static partial class Scene
    {
        /// A save point at `at`, numbered pointNumber in scene sceneNumber, with its room template,
        /// background, save message and what save() goes through: the hero's menu (a sword and a
        /// heal potion on show, the rest of the 80 gear, 8 books, 4 familiars and 49 items on a
        /// closed menu page) and the quest journal.
        public static SaveSpot BuildSavePoint(Hero h, int pointNumber, int sceneNumber, Vector2 at, GameObject on = null)
        {
            var s = new SaveSpot();
            GameObject g = on ?? new GameObject("SavePoint");
            g.transform.position = at;
            if (g.GetComponent<BoxCollider2D>() == null) g.AddComponent<BoxCollider2D>().isTrigger = true;
            s.point = g.AddComponent<SavePoint>();
            s.point.Pelrinix = h.go;
            s.point.pointNumber = pointNumber;
            s.point.sceneNumber = sceneNumber;
            s.point.loadPosition = new GameObject("loadPosition").transform;
            s.point.loadPosition.position = at;
            s.point.camPos = new GameObject("camPos").transform;
            s.point.camPos.position = new Vector3(at.x, at.y, -10);
            s.point.camX = s.point.camY = true;
            s.point.background = Blank("Background");
            s.point.background.SetActive(false);
            s.room = new GameObject("RoomObjects");
            var destroyed = s.room.AddComponent<ObjectDestroyed>();
            destroyed.destrEffect = new GameObject("destrEffect");
            destroyed.destrEffect.transform.SetParent(s.room.transform);
            destroyed.destrEffect.SetActive(false);
            s.room.SetActive(false);
            s.point.roomObjects = s.room;

            s.point.SaveMessage = Blank("SaveMessage");
            s.messageButton = s.point.SaveMessage.GetComponent<Button>();
            s.messageButton.onClick.AddListener(() => h.ctl.time(1f));
            s.point.SaveMessage.SetActive(false);
            s.point.quests = BuildQuests().gameObject;

            s.shelf = new GameObject("MenuPage");
            s.shelf.SetActive(false);
            s.sword = Fill(Blank("Sword").AddComponent<Enquipment>(), "Object_1", "Object_2", "Object_3", "Object_4", "Object_5", "Object_6", "attackImage", "punchImage");
            s.sword.Pelrinix = h.go;
            s.sword.enquipName = "Sword"; s.sword.enquipNubmer = 1; s.sword.slotName = "MainWeapon";
            s.sword.weaponType = Enquipment.WeaponType.Stitching;
            s.sword.damage = 5;
            s.potion = Fill(Blank("HealPotion").AddComponent<itemScript>());
            s.potion.Pelrinix = h.go;
            s.potion.itemName = "HealPotion";
            s.point.enquipmnets = Shelf<Enquipment>(s.shelf, 80, s.sword.gameObject);
            s.point.books = Shelf<Enquipment>(s.shelf, 8, null);
            foreach (GameObject b in s.point.books) b.AddComponent<book>();
            s.point.familiars = Shelf<Enquipment>(s.shelf, 4, null);
            foreach (GameObject f in s.point.familiars) f.AddComponent<Familiar>();
            s.point.item = Shelf<itemScript>(s.shelf, 49, s.potion.gameObject);
            return s;
        }

        /// n menu entries with component T on the closed menu page; `first`, when given, is the
        /// entry on show and takes index 0. Each entry has its own name and number, as in the menu.
        static GameObject[] Shelf<T>(GameObject page, int n, GameObject first) where T : Component
        {
            var all = new GameObject[n];
            for (int i = 0; i < n; i++)
            {
                if (i == 0 && first != null) { all[0] = first; continue; }
                var g = new GameObject(typeof(T).Name + "_" + i);
                g.transform.SetParent(page.transform);
                Component c = Add(g, typeof(T));
                if (c is Enquipment e) { e.enquipName = g.name; e.enquipNubmer = 100 + i; e.slotName = "Slot" + i; }
                if (c is itemScript it) it.itemName = g.name;
                all[i] = g;
            }
            return all;
        }

        /// The quest journal: the questmen's and quests' buttons closed, each status text with its
        /// English text, as the pause menu holds them.
        public static Quests BuildQuests()
        {
            Quests q = Fill(new GameObject("Quests").AddComponent<Quests>());
            foreach (FieldInfo f in typeof(Quests).GetFields())
            {
                if (f.GetValue(q) is Button b) b.interactable = false;
                if (f.Name.EndsWith("_StatusText")) ((Text)f.GetValue(q)).gameObject.AddComponent<EnglishText>().englishText = "In progress";
            }
            return q;
        }

        /// A location's map (names loc_N_...): two pieces of `percent` each, their copies in the
        /// pause menu and a zone for each piece; the save point saves the pieces.
        public static MapParts BuildMap(Hero h, SaveSpot s, int loc, float percent)
        {
            var m = new MapParts();
            m.allMap = MapPart("loc_" + loc + "_allMap", 0, null);
            m.allMap.TextPercentMap = m.allMap.GetComponent<Text>();
            m.allMapMenu = MapPart("loc_" + loc + "_allMap", 0, null);
            m.allMapMenu.TextPercentMap = m.allMapMenu.GetComponent<Text>();
            m.pieces = new Image[2]; m.menuPieces = new Image[2]; m.zones = new MapSystem[2];
            Image playerPos = Blank("playerPos").GetComponent<Image>();
            for (int i = 0; i < 2; i++)
            {
                string name = "loc_" + loc + "_map_" + (i + 1);
                m.pieces[i] = MapPart(name, percent, m.allMap.gameObject).GetComponent<Image>();
                m.menuPieces[i] = MapPart(name, percent, m.allMapMenu.gameObject).GetComponent<Image>();
                var zone = new GameObject("MapZone_" + (i + 1));
                zone.AddComponent<BoxCollider2D>().isTrigger = true;
                m.zones[i] = zone.AddComponent<MapSystem>();
                m.zones[i].mapImage = m.pieces[i];
                m.zones[i].mapImageMenu = m.menuPieces[i];
                m.zones[i].playerPos = playerPos;
            }
            s.point.maps = new[] { m.pieces[0].gameObject, m.pieces[1].gameObject };
            s.point.numberMaps = 1;
            return m;
        }

        static saveMaps MapPart(string name, float percent, GameObject allMap)
        {
            GameObject g = Blank(name);
            g.GetComponent<Image>().enabled = allMap == null;
            saveMaps sm = g.AddComponent<saveMaps>();
            sm.nameMap = name;
            sm.plusPercent = percent;
            sm.allMap = allMap;
            return sm;
        }

        /// A location's exit at `at`: a save point (its save is the exit's save) with LocatinTrans
        /// that leads to scene sceneNumber, entrance arrival, and opens the way pathName on the map.
        public static LocatinTrans BuildExit(Hero h, Vector2 at, int arrival, int sceneNumber, string pathName)
        {
            var g = new GameObject("LocationExit");
            BuildSavePoint(h, 90, 1, at, g);
            var t = g.AddComponent<LocatinTrans>();
            t.Control = h.ctl.control;
            t.blackBack = Blank("blackBack");
            t.loadScreen = Blank("loadScreen");
            t.loadScreen.SetActive(false);
            t.pointNumber = arrival;
            t.sceneNumber = sceneNumber;
            t.pathToNextLocName = pathName;
            return t;
        }

        /// The way to a location on the world map: hidden until the location is opened.
        public static pathToNextLoc BuildPath(string pathName)
        {
            GameObject g = Blank("path_" + pathName);
            g.GetComponent<Image>().enabled = false;
            var p = g.AddComponent<pathToNextLoc>();
            p.sceneNumber = pathName;
            p.nextLocName = Blank("nextLocName").GetComponent<Text>();
            p.nextLocName.enabled = false;
            p.nextLocImage = Blank("nextLocImage").GetComponent<Image>();
            p.nextLocImage.enabled = false;
            return p;
        }

        /// A location's entrance numbered locPos at `at`, the camera set to `cam`, and the room
        /// (transRoom) whose objects the entrance spawns.
        public static LocatinLoad BuildEntrance(Hero h, int locPos, Vector2 at, Vector2 cam, transRoom room)
        {
            var g = new GameObject("Entrance_" + locPos);
            g.transform.position = at;
            var l = g.AddComponent<LocatinLoad>();
            l.LocPos = locPos;
            l.Pelrinix = h.go;
            l.camX = true; l.camY = false;
            l.camPos = new GameObject("camPos").transform;
            l.camPos.position = new Vector3(cam.x, cam.y, -10);
            l.RotateOnLeft = false;
            l.trans = room != null ? room.gameObject : null;
            return l;
        }

        /// A passage into a room at `at`: the hero is put at `to`, the camera at `cam`, the room's
        /// backgrounds switched and its objects (a template) copied in.
        public static transRoom BuildRoomPassage(Vector2 at, Vector2 to, Vector2 cam, GameObject backgroundOff)
        {
            var g = new GameObject("RoomPassage");
            g.transform.position = at;
            g.AddComponent<BoxCollider2D>().isTrigger = true;
            var t = g.AddComponent<transRoom>();
            t.pelrinixPos = new GameObject("pelrinixPos").transform;
            t.pelrinixPos.position = to;
            t.camPos = new GameObject("camPos").transform;
            t.camPos.position = new Vector3(cam.x, cam.y, -10);
            t.BackgroundOn = Blank("NextBackground");
            t.BackgroundOn.SetActive(false);
            t.BackgroundOff = backgroundOff;
            t.nextRoomObjects = new GameObject("NextRoomTemplate");
            var destroyed = t.nextRoomObjects.AddComponent<ObjectDestroyed>();
            destroyed.destrEffect = new GameObject("destrEffect");
            destroyed.destrEffect.transform.SetParent(t.nextRoomObjects.transform);
            destroyed.destrEffect.SetActive(false);
            t.nextRoomObjects.SetActive(false);
            return t;
        }

        /// A pickup lying in a room: gear (enquip) or an item for the menu entry `entry`.
        public static GetEnquip BuildPickup(GameObject entry, string itemID, bool enquip, Vector2 at)
        {
            var g = new GameObject("Pickup_" + itemID);
            g.transform.position = at;
            g.AddComponent<BoxCollider2D>().isTrigger = true;
            var p = g.AddComponent<GetEnquip>();
            p.itemScript = entry;
            p.itemID = itemID;
            p.enquip = enquip;
            p.nameENG = entry.name;
            return p;
        }

        /// Gold lying in a room as a story object: once taken it stays taken.
        public static GetGold BuildStoryGold(Vector2 at, int gold, string plotName)
        {
            var g = new GameObject("Gold_" + plotName);
            g.transform.position = at;
            g.AddComponent<BoxCollider2D>().isTrigger = true;
            var p = g.AddComponent<plotsObjects>();
            p.plotName = plotName;
            var gg = g.AddComponent<GetGold>();
            gg.getGold = gold;
            return gg;
        }

        /// Mayber, the questman: the trigger where he first speaks (a story object, gone once his
        /// quest is given) and his talk with the quest's goods: 4 convalist and 4 iron ore, the
        /// reward potions.
        public static MayberStart BuildMayber(Hero h, SaveSpot s, out MayberTalk talk)
        {
            var g = new GameObject("MayberStart");
            g.AddComponent<BoxCollider2D>().isTrigger = true;
            g.AddComponent<plotsObjects>().plotName = "MayberStart";
            MayberStart start = Fill(g.AddComponent<MayberStart>());
            start.Pelrinix = h.go;
            start.questsScript = s.point.quests;
            talk = Fill(new GameObject("Mayber").AddComponent<MayberTalk>(), "convalistScript", "IronOreScript", "potion_1", "healPotion_3", "ManaPotion_3");
            talk.Pelrinix = h.go;
            talk.questScript = s.point.quests;
            talk.talkButton.onClick.AddListener(talk.talk);
            talk.convalistScript = Item(h, "Convalist", 4);
            talk.IronOreScript = Item(h, "IronOre", 4);
            talk.potion_1 = Item(h, "Potion_1", 0);
            talk.healPotion_3 = Item(h, "HealPotion_3", 0);
            talk.ManaPotion_3 = Item(h, "ManaPotion_3", 0);
            return start;
        }

        static GameObject Item(Hero h, string name, int number)
        {
            itemScript i = Fill(Blank(name).AddComponent<itemScript>());
            i.Pelrinix = h.go;
            i.itemName = name;
            i.number = number;
            return i.gameObject;
        }

        /// A knight whose bestiary entry keeps what the hero learns: the entry's button, the
        /// kills, the trophy (dropped from the first kill on) and the resistances, on the closed
        /// bestiary page.
        public static KnightCont BuildBestiaryKnight(Hero h, Vector2 at)
        {
            KnightCont k = BuildEnemy<KnightCont>(h, 37, at, 1);
            EnemyStats s = k.GetComponent<EnemyStats>();
            EnemyBestiary b = s.bestiaryButton.GetComponent<EnemyBestiary>();
            b.stateName = "enemy_37"; b.button = true; b.EngStateText = "Knight"; b.stateText = "Рыцарь";
            EnemyBestiary kills = s.killsText.GetComponent<EnemyBestiary>();
            kills.stateName = "enemy_37_kills"; kills.kills = true;
            EnemyBestiary trophy = s.trophyText.GetComponent<EnemyBestiary>();
            trophy.stateName = "enemy_37_trophy"; trophy.trophy = true; trophy.EngStateText = "Knight's helm";
            // The bestiary is a page of the pause menu, closed while the hero plays.
            var page = new GameObject("BestiaryPage");
            page.SetActive(false);
            s.bestiaryButton.transform.SetParent(page.transform);
            s.killsText.transform.SetParent(page.transform);
            s.trophyText.transform.SetParent(page.transform);
            foreach (string r in new[] { "Col", "Rub", "Fire", "Ice", "Lightning", "Wind", "Stone", "Light", "Dark" })
            {
                Text t = (Text)typeof(EnemyStats).GetField("Resist" + r + "Text").GetValue(s);
                t.GetComponent<EnemyBestiary>().resists = true;
                t.transform.SetParent(page.transform);
            }
            k.needKillsToTrophy = 1;
            k.percentToDropTrophy = 100;
            k.trophy = Prefab("KnightTrophy", typeof(GetEnquip));
            return k;
        }
    }
}
