// The start's scene code: builds in code what the game's scenes would hold (no scene files, no
// art): the main menu, the hero with his parts, camera and UI, and enemies. Missing art, sound and
// UI are blank placeholders. The tests build their scenes with it too.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// The hero as the game's scenes hold him, with the parts the tests and the start look at.
    public class Hero
    {
        public GameObject go, cam, camFollow, rooms, weaponCollider;
        public PelrinixController ctl;
        public PelrinixStats stats;
        public PelrinixMagic magic;
        public EnemyKills kills;
        public Statistics statistics;
        public BoxCollider2D body;
        /// The hero's ground and water sensor at his feet: Touch it with a "Ground", "OnWater" or "InWater" collider.
        public BoxCollider2D groundCheck;
    }

    /// The main menu's parts.
    public class Menu
    {
        public loadLocation load;
        public soundChange sound;
        public BossRush bossRush;
        public Button newGame, continueGame, bossRushButton;
    }

    public static partial class Scene
    {
        static GameObject placeholders;

        /// An empty scene: the engine's loop starts anew; PlayerPrefs stay as they are.
        public static void New()
        {
            Engine.Reset();
            placeholders = new GameObject("Placeholders");
            spares = new GameObject("SpareEntries");
            spares.SetActive(false);
            slotTexts.Clear();
        }

        /// A blank UI or scene part: it answers for the engine components the code asks of it.
        public static GameObject Blank(string name, Transform parent = null)
        {
            var g = new GameObject(name);
            g.AddComponent<RectTransform>();
            g.AddComponent<Image>();
            g.AddComponent<Text>();
            g.AddComponent<Button>();
            g.AddComponent<Animator>();
            g.AddComponent<AudioSource>();
            g.transform.SetParent(parent ?? placeholders.transform, false);
            return g;
        }

        /// A blank window, message or part that stays hidden until the game shows it.
        public static GameObject Hidden(string name, Transform parent = null)
        {
            GameObject g = Blank(name, parent);
            g.SetActive(false);
            return g;
        }

        /// A room's holder (ObjectDestroyed): what the game spawns in the room goes beside its
        /// inactive destrEffect, so it goes with the room.
        public static GameObject Room(string name)
        {
            var room = new GameObject(name);
            var destroyed = room.AddComponent<ObjectDestroyed>();
            destroyed.destrEffect = new GameObject("destrEffect");
            destroyed.destrEffect.transform.SetParent(room.transform);
            destroyed.destrEffect.SetActive(false);
            return room;
        }

        /// A prefab asset with the components given, there to be instantiated.
        public static GameObject Prefab(string name, params Type[] components)
        {
            var g = new GameObject(name);
            g.AddComponent<RectTransform>();
            foreach (Type t in components) Add(g, t);
            return Engine.Prefab(g);
        }

        public static Component Add(GameObject g, Type t)
        {
            MethodInfo m = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t);
            return (Component)m.Invoke(g, null);
        }

        /// Gives each engine-typed public field that is still empty a blank placeholder, as the
        /// scene's objects would fill it: UI parts, transforms, clips and sprites; a string is empty.
        public static T Fill<T>(T c, params string[] leaveEmpty) where T : Component
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (Array.IndexOf(leaveEmpty, f.Name) >= 0) continue;
                if (f.GetValue(c) != null && !(f.GetValue(c) is UnityEngine.Object o && o == null)) continue;
                Type t = f.FieldType;
                object v = null;
                if (t == typeof(string)) v = "";
                else if (t == typeof(GameObject)) v = Blank(f.Name);
                else if (t == typeof(Transform)) v = new GameObject(f.Name).transform;
                else if (t == typeof(AudioClip)) v = new AudioClip { name = f.Name };
                else if (t == typeof(Sprite)) v = new Sprite { name = f.Name };
                else if (t == typeof(Text)) v = Blank(f.Name).GetComponent<Text>();
                else if (t == typeof(Image)) v = Blank(f.Name).GetComponent<Image>();
                else if (t == typeof(Button)) v = Blank(f.Name).GetComponent<Button>();
                else if (t == typeof(Canvas)) v = Blank(f.Name).AddComponent<Canvas>();
                else if (t == typeof(Slider)) { var g = Blank(f.Name); g.AddComponent<Slider>(); v = g.GetComponent<Slider>(); }
                else if (t == typeof(Transform[])) v = new[] { new GameObject(f.Name).transform };
                if (v != null) f.SetValue(c, v);
            }
            return c;
        }

        /// The button of a scene object, wired as the scene wires it: a click calls the handlers given.
        public static Button Clicks(GameObject g, params UnityAction[] calls)
        {
            Button b = g.GetComponent<Button>();
            foreach (UnityAction call in calls) b.onClick.AddListener(call);
            return b;
        }

        /// Clicks a button as the player would: its onClick listeners run only while it is
        /// interactable and active in the hierarchy.
        public static void Click(Button b) { if (b.interactable && b.isActiveAndEnabled) b.onClick.Invoke(); }

        /// A key pressed for a frame and let go the next.
        public static void Tap(KeyCode key)
        {
            Input.Press(key);
            Engine.Frame();
            Input.Release(key);
            Engine.Frame();
        }

        /// The main menu, the game's first scene: loadLocation and soundChange on the menu object,
        /// the boss-rush button; New game runs NEWGAME then loadLoc, Continue runs loadLoc.
        public static Menu BuildMenu()
        {
            var m = new Menu();
            var menu = new GameObject("Menu");
            menu.AddComponent<AudioSource>();
            m.load = menu.AddComponent<loadLocation>();
            m.sound = Fill(menu.AddComponent<soundChange>());
            m.newGame = Clicks(Blank("NewGame"), m.load.NEWGAME, m.load.loadLoc);
            m.continueGame = Clicks(Blank("Continue"), m.load.loadLoc);
            GameObject br = Blank("BossRushButton");
            m.bossRush = br.AddComponent<BossRush>();
            m.bossRush.brText = br.GetComponent<Text>();
            m.bossRushButton = Clicks(br, m.bossRush.loadBR);
            m.bossRushButton.interactable = false;
            return m;
        }

        /// The hero as a location's scene holds him: controller, stats, magic, kills and the parts
        /// they use, camera, UI placeholders, the room holder and statistics.
        public static Hero BuildHero(Vector2 position = default(Vector2))
        {
            var h = new Hero();
            h.go = new GameObject("Pelrinix");
            h.go.tag = "Pelrinix";
            h.go.transform.position = position;
            h.go.AddComponent<Animator>();
            h.go.AddComponent<Rigidbody2D>().gravityScale = 5;
            h.body = h.go.AddComponent<BoxCollider2D>();

            h.cam = new GameObject("Main Camera");
            h.cam.AddComponent<Animator>();
            h.cam.AddComponent<AudioSource>();
            h.cam.transform.position = new Vector3(position.x, position.y, -10);
            h.camFollow = new GameObject("CamFollow");

            h.rooms = Room("NextRoomObjects");

            var statsObj = new GameObject("Statistics");
            h.statistics = Fill(statsObj.AddComponent<Statistics>());

            h.stats = h.go.AddComponent<PelrinixStats>();
            h.stats.StatisticsScript = statsObj;
            h.stats.nextRoomObjects = h.rooms;
            h.stats.level = 1; h.stats.MaxExp = 100;
            h.stats.maxHealth = h.stats.health = 100;
            h.stats.maxMana = h.stats.mana = 50;
            h.stats.MainDamage = 10; h.stats.MainArmor = 5; h.stats.MainMagicResistance = 5;
            h.stats.itemIndicator = Blank("itemIndicator").GetComponent<Image>();
            h.stats.itemIndicator.gameObject.AddComponent<linkToScripts>().enemyScript = Blank("itemIndicatorText");
            Fill(h.stats, "MainWeapon", "AdditionalWeapon", "Torso", "Head");

            h.ctl = h.go.AddComponent<PelrinixController>();
            h.ctl.cam = h.cam;
            h.ctl.camFollowObject = h.camFollow;
            h.ctl.camFollowX = h.ctl.camFollowY = true;
            h.ctl.camX = h.ctl.camY = true;
            h.ctl.speed = 10; h.ctl.JumpVelocity = new Vector2(0, 20); h.ctl.JumpAccelerationTimer = 0.3f;
            h.ctl.slideSpeed = 25; h.ctl.slideDuration = 0.5f;
            h.ctl.BackDashDuration = 0.2f; h.ctl.BackDashVelocity = 20;
            h.ctl.attackSpeed = 4; h.ctl.cooldownAttack = 0.3f;
            h.ctl.type = PelrinixController.AttackType.Punch;
            h.ctl.dashDownVelocity = new Vector2(0, -75);
            h.ctl.canvas = Blank("HeroCanvas").AddComponent<Canvas>();
            h.ctl.textSpawn = new GameObject("textSpawn").transform;
            h.ctl.textSpawn.SetParent(h.ctl.canvas.transform);
            h.ctl.text = TextPrefab("damageText");
            h.ctl.textNoArrows = TextPrefab("textNoArrows");
            h.ctl.textNoMana = TextPrefab("textNoMana");
            h.ctl.textHeal = TextPrefab("textHeal");
            h.ctl.textPoison = TextPrefab("textPoison");
            h.ctl.heart = Prefab("heart", typeof(GetHeart), typeof(BoxCollider2D));
            Fill(h.ctl);

            h.weaponCollider = new GameObject("Weapon");
            h.weaponCollider.tag = "Weapon";
            h.weaponCollider.transform.SetParent(h.go.transform, false);
            h.weaponCollider.AddComponent<BoxCollider2D>();
            h.weaponCollider.AddComponent<Weapon>().hero = h.go;

            var sensor = new GameObject("GroundCheck");
            sensor.transform.SetParent(h.go.transform, false);
            h.groundCheck = sensor.AddComponent<BoxCollider2D>();
            sensor.AddComponent<PelrinixGroundCheck>().Pelrinix = h.go;

            h.magic = Fill(h.go.AddComponent<PelrinixMagic>());
            h.kills = h.go.AddComponent<EnemyKills>();
            return h;
        }

        /// A text prefab (damage numbers, messages) as the UI's prefabs are.
        public static Text TextPrefab(string name) { return Prefab(name, typeof(Text)).GetComponent<Text>(); }

        /// An enemy as a room holds it: EnemyStats with its bestiary texts and the controller.
        public static T BuildEnemy<T>(Hero h, int enemyID, Vector2 position, float health = 30) where T : MonoBehaviour, new()
        {
            var g = new GameObject(typeof(T).Name);
            g.tag = "Enemy";
            g.transform.position = position;
            g.AddComponent<Animator>();
            g.AddComponent<Rigidbody2D>();
            g.AddComponent<BoxCollider2D>();
            var s = g.AddComponent<EnemyStats>();
            g.AddComponent<enemyDamageTaken>();
            s.hero = h.go;
            s.enemyID = enemyID;
            s.Health = health;
            s.damage = 10;
            s.bestiaryButton = Bestiary("bestiary_" + enemyID).GetComponent<Button>();
            s.bestiaryButton.interactable = false;
            s.bestiaryButton.GetComponent<EnemyBestiary>().buttonText = Blank("bestiaryButtonText").GetComponent<Text>();
            s.killsText = Bestiary("kills_" + enemyID).GetComponent<Text>();
            s.trophyText = Bestiary("trophy_" + enemyID).GetComponent<Text>();
            foreach (string r in new[] { "Col", "Rub", "Fire", "Ice", "Lightning", "Wind", "Stone", "Light", "Dark" })
                typeof(EnemyStats).GetField("Resist" + r + "Text").SetValue(s, Bestiary("resist" + r + "_" + enemyID).GetComponent<Text>());
            s.canv = Blank("EnemyCanvas", g.transform).AddComponent<Canvas>();
            s.textSpawn = new GameObject("textSpawn").transform;
            s.textSpawn.SetParent(s.canv.transform);
            s.text = TextPrefab("enemyDamageText");
            Fill(s);
            T cont = g.AddComponent<T>();
            Fill(cont);
            // A prefab's weapon colliders are the enemy's children with a trigger collider, off at
            // start; the enemy's code switches them on.
            foreach (FieldInfo f in typeof(T).GetFields())
                if (f.FieldType == typeof(GameObject) && (f.Name.ToLower().Contains("weapcoll") || f.Name.ToLower().Contains("weaponcollider")))
                {
                    var w = (GameObject)f.GetValue(cont);
                    w.transform.SetParent(g.transform, false);
                    w.AddComponent<BoxCollider2D>();
                    w.SetActive(false);
                }
            return cont;
        }

        static GameObject Bestiary(string stateName)
        {
            GameObject g = Blank(stateName);
            g.AddComponent<EnemyBestiary>().stateName = stateName;
            return g;
        }
    }
}
