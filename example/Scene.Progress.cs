// The Progress area's scene code: a save point with everything its save reads (the gear, books,
// familiars and items of the hero's menu, the quest journal), a room's objects and background,
// map zones with their pieces, location exits and entrances, rooms and a knight whose bestiary
// entry is kept. Art and UI are blank placeholders.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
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
        /// background, save message (its button lets time run on) and what save() goes through: the
        /// quest journal and the hero's menu, whose 80 gear, 8 books, 4 familiars and 49 items hold
        /// the entries given first (gear as its Enquipment, a book as its book, a familiar as its
        /// Familiar, an item as its itemScript; in order) and spares on a closed page.
        public static SavePoint BuildSavePoint(Hero h, int pointNumber, int sceneNumber, Vector2 at, params Component[] entries)
        {
            var g = new GameObject("SavePoint" + pointNumber);
            g.transform.position = at;
            g.AddComponent<BoxCollider2D>();
            SavePoint s = g.AddComponent<SavePoint>();
            s.Pelrinix = h.go;
            s.pointNumber = pointNumber;
            s.sceneNumber = sceneNumber;
            s.loadPosition = new GameObject("loadPosition").transform;
            s.loadPosition.position = at;
            s.camPos = new GameObject("camPos").transform;
            s.camPos.position = new Vector3(at.x, at.y, -10);
            s.camX = s.camY = true;
            s.background = Hidden("Background");
            s.roomObjects = Room("RoomObjects");
            s.roomObjects.SetActive(false);
            s.SaveMessage = Hidden("SaveMessage");
            Clicks(s.SaveMessage, () => h.ctl.time(1f));
            s.quests = BuildQuests().gameObject;
            s.enquipmnets = Shelf(h, "gear", 80, entries.OfType<Enquipment>().ToArray());
            s.books = Shelf(h, "book", 8, entries.OfType<book>().ToArray());
            s.familiars = Shelf(h, "familiar", 4, entries.OfType<Familiar>().ToArray());
            s.item = Shelf(h, "items", 49, entries.OfType<itemScript>().ToArray());
            return s;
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
        public static MapParts BuildMap(Hero h, SavePoint s, int loc, float percent)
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
                zone.AddComponent<BoxCollider2D>();
                m.zones[i] = zone.AddComponent<MapSystem>();
                m.zones[i].mapImage = m.pieces[i];
                m.zones[i].mapImageMenu = m.menuPieces[i];
                m.zones[i].playerPos = playerPos;
            }
            s.maps = new[] { m.pieces[0].gameObject, m.pieces[1].gameObject };
            s.numberMaps = 1;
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
            var t = BuildSavePoint(h, 90, 1, at).gameObject.AddComponent<LocatinTrans>();
            t.Control = h.ctl.control;
            t.blackBack = Blank("blackBack");
            t.loadScreen = Hidden("loadScreen");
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
            g.AddComponent<BoxCollider2D>();
            var t = g.AddComponent<transRoom>();
            t.pelrinixPos = new GameObject("pelrinixPos").transform;
            t.pelrinixPos.position = to;
            t.camPos = new GameObject("camPos").transform;
            t.camPos.position = new Vector3(cam.x, cam.y, -10);
            t.BackgroundOn = Hidden("NextBackground");
            t.BackgroundOff = backgroundOff;
            t.nextRoomObjects = Room("NextRoomTemplate");
            t.nextRoomObjects.SetActive(false);
            return t;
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
