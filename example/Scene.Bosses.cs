// The bosses' arenas as the locations hold them: each boss built with BuildEnemy, then given the
// parts its jobs use (arena colliders, the aggro trigger, missiles as prefabs, the music object,
// the plot object), and the boss-rush room that hands the hero from one boss to the next.
using System;
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        /// A part of the arena with the component the boss's code asks of it.
        public static GameObject Part<C>(string name) where C : Component, new()
        {
            GameObject g = Blank(name);
            g.AddComponent<C>();
            return g;
        }

        /// A boss as its arena holds it, on BuildEnemy's parts: the plot object its death marks, the
        /// cooldown ranges of its four stages, each shorter than the last, and its health bar, hidden
        /// until the fight.
        static T Boss<T>(Hero h, int enemyID, Vector2 position, float health) where T : MonoBehaviour, new()
        {
            T b = BuildEnemy<T>(h, enemyID, position, health);
            Type t = typeof(T);
            t.GetField("plot")?.SetValue(b, Part<plotsObjects>("plot"));
            float[] min = { 1, 0.8f, 0.6f, 0.4f }, max = { 2, 1.5f, 1.2f, 0.8f };
            t.GetField("cooldownMinDuration")?.SetValue(b, min[0]);
            t.GetField("cooldownMaxDuration")?.SetValue(b, max[0]);
            for (int i = 2; i <= 4; i++)
            {
                t.GetField("cd_Min_Stage_" + i)?.SetValue(b, min[i - 1]);
                t.GetField("cd_Max_Stage_" + i)?.SetValue(b, max[i - 1]);
            }
            (t.GetField("barObject")?.GetValue(b) as GameObject)?.SetActive(false);
            return b;
        }

        public static TreantaurController BuildTreantaur(Hero h, Vector2 position, float health = 300)
        {
            var b = Boss<TreantaurController>(h, 9, position, health);
            b.coll_1 = Part<PolygonCollider2D>("coll_1");
            b.coll_2 = Part<PolygonCollider2D>("coll_2");
            b.lanceObj = Missile("lance");
            b.Thorn = Missile("thorn");
            b.walkSpeed = 5; b.walkDuration = 2; b.runSpeed = 20;
            b.DamageTakenTime = 0.3f; b.expForKill = 500;
            b.pointLeft.position = position + new Vector2(-30, 0);
            b.pointRight.position = position + new Vector2(30, 0);
            b.trohpy.SetActive(false);
            return b;
        }

        /// A prefab whose linkToScripts points to a child holding the given components (the
        /// missile of a spinning or linked throw).
        public static GameObject Linked(string name, Type[] own, params Type[] child)
        {
            var g = new GameObject(name);
            foreach (Type t in own) Add(g, t);
            var c = new GameObject(name + "Child");
            foreach (Type t in child) Add(c, t);
            c.transform.SetParent(g.transform, false);
            g.AddComponent<linkToScripts>().enemyScript = c;
            return Engine.Prefab(g);
        }

        /// Colliders of the given kind on the boss's parts, named in its fields.
        static void Colliders<C>(Component boss, params string[] fields) where C : Component, new()
        {
            foreach (string f in fields) ((GameObject)boss.GetType().GetField(f).GetValue(boss)).AddComponent<C>();
        }

        public static KatsuroCont BuildKatsuro(Hero h, Vector2 position, float health = 300)
        {
            var b = Boss<KatsuroCont>(h, 24, position, health);
            Colliders<BoxCollider2D>(b, "coll_1", "coll_2", "coll_3", "coll_4", "coll_5");
            b.knifeObj = Missile("knife", typeof(KatsuroKnife));
            b.FumaSuriken = Linked("fumaSuriken", new[] { typeof(SoundCycle) }, typeof(Arrow));
            b.suriken = Missile("suriken");
            b.smokeBombObj = Missile("smokeBomb");
            b.runSpeed = 15; b.DamageTakenTime = 0.3f; b.expForKill = 700;
            b.Trophy.SetActive(false);
            return b;
        }

        public static GrokorCont BuildGrokor(Hero h, Vector2 position, float health = 300)
        {
            var b = Boss<GrokorCont>(h, 25, position, health);
            Colliders<BoxCollider2D>(b, "coll_1", "coll_2", "coll_3");
            for (int i = 1; i <= 7; i++) typeof(GrokorCont).GetField("collapse_" + i).SetValue(b, Missile("collapse_" + i));
            b.ball = Missile("ball");
            b.expForKill = 900;
            return b;
        }

        /// Darius with his dialogue windows: the hero's reply button picks the dialogue and starts
        /// the fight, the reply after the fight ends it. His ice gun is a hidden enemy of the
        /// arena that each cast copies.
        public static DariusCont BuildDarius(Hero h, Vector2 position, float health = 300)
        {
            var b = Boss<DariusCont>(h, 43, position, health);
            b.gameObject.AddComponent<CapsuleCollider2D>().enabled = false;
            for (int i = 1; i <= 5; i++) typeof(DariusCont).GetField("destrBoulder_" + i).SetValue(b, Missile("destrBoulder_" + i));
            b.iceRainMissile = Missile("iceRain");
            b.thorn = Prefab("iceThorns", typeof(iceThornsDarius));
            b.thorn.GetComponent<iceThornsDarius>().thorn = Missile("iceThorn");
            b.thorn.GetComponent<iceThornsDarius>().speed = 20;
            b.thorn.GetComponent<iceThornsDarius>().thornSpawnCycle = 0.2f;
            var gun = BuildEnemy<iceGun>(h, 30, position, 20);
            gun.Pelrinix = h.go; gun.Darius = b.gameObject;
            gun.missile = Missile("iceGunMissile");
            gun.MissileSpawnCycle = 1; gun.expForKill = 50;
            gun.gameObject.SetActive(false);
            b.iceGunObject = gun.gameObject;
            b.diveStartPoint.position = position + new Vector2(-20, 0);
            b.rightLimit.position = position + new Vector2(20, 0);
            b.minSpeed = 10; b.maxSpeed = 20; b.iceRainSpawnCycle = 0.2f; b.expForKill = 1200;
            Clicks(b.Pelrinix_1, () => b.di(b.Pelrinix_1), b.startBattle);
            Clicks(b._2_Pelrinix_1, b.endDialogue_2);
            foreach (GameObject g in new[] { b.Dialogue, b.Pelrinix_1, b.Dialogue_2, b._2_Pelrinix_1, b.Trophy, b.boulderCollider })
                g.SetActive(false);
            return b;
        }

        /// Darius's golem with its dialogue and the finale's parts: the anti-demon potion in the
        /// hero's items, the potion in his hand, its flight to Darius and the room after.
        public static DariusGolemCont BuildDariusGolem(Hero h, Vector2 position, float health = 300, int potions = 1)
        {
            var b = Boss<DariusGolemCont>(h, 44, position, health);
            b.gameObject.AddComponent<CapsuleCollider2D>().enabled = false;
            b.axeMissile = Missile("axe", typeof(DariusAxe), typeof(SoundCycle));
            b.spikeObject = Missile("spike", typeof(SoundCycle));
            b.head = Part<SpriteRenderer>("head");
            b.kist.gameObject.AddComponent<SpriteRenderer>();
            b.kist.position = position + new Vector2(-2, 2);
            b.potionPoint.position = position + new Vector2(-8, 2);
            b.potionMissile.AddComponent<linkToScripts>().enemyScript = Blank("potionSprite", b.potionMissile.transform);
            itemScript item = Item(h, "antiDemonism");
            item.number = potions;
            b.antiDemonism = item.gameObject;
            b.noRoom = Room("noRoom");
            b.noRoom.SetActive(false);
            b.runSpeed = 8; b.DamageTakenTime = 0.3f; b.expForKill = 1500;
            Clicks(b.Darius_1, () => b.di(b.Darius_1), b.startBattle);
            Clicks(b.Pelrinix_1, b.Dialogue_2_End);
            foreach (GameObject g in new[] { b.Dialogue, b.Darius_1, b.newDialogue, b.Pelrinix_1, b.Trophy, b.potion, b.potionMissile, b.antiD, b.dariusNotDead.gameObject })
                g.SetActive(false);
            return b;
        }

        public static DakhagCont BuildDakhag(Hero h, Vector2 position, float health = 300)
        {
            var b = Boss<DakhagCont>(h, 34, position, health);
            b.LShakePoint.transform.position = position + new Vector2(-25, 0);
            b.RShakePoint.transform.position = position + new Vector2(25, 0);
            b.snowball = Missile("snowball");
            b.spikesMissile = Prefab("spikesMissile", typeof(spikesMissile));
            b.missile = Missile("dakhagMissile");
            b.minSpikeSpawn = 0.2f; b.maxSpikeSpawn = 0.4f; b.expForKill = 1300;
            return b;
        }

        public static varmacCont BuildVarmac(Hero h, Vector2 position, float health = 300)
        {
            var b = Boss<varmacCont>(h, 16, position, health);
            Colliders<PolygonCollider2D>(b, "coll_1");
            Colliders<BoxCollider2D>(b, "coll_2", "coll_3", "coll_4");
            b.bubbleMissile = Missile("bubble");
            b.runSpeed = 10; b.expForKill = 600;
            return b;
        }

        /// The mecho trio: the robot holds MechoTrioCont; the jetpack and the aircraft are enemies
        /// of their own (their stats and bestiary), moved by the robot. The aircraft turns at the
        /// arena's two sides, each an aircraftTriggerRotate.
        public static MechoTrioCont BuildMechoTrio(Hero h, Vector2 position, float health = 300)
        {
            var b = Boss<MechoTrioCont>(h, 38, position, health);
            b.gameObject.AddComponent<CapsuleCollider2D>().enabled = false;
            b.jetpack = BuildEnemy<linkToScripts>(h, 39, position + new Vector2(-5, 8), health).gameObject;
            b.Aircraft = BuildEnemy<linkToScripts>(h, 40, position + new Vector2(0, 15), health).gameObject;
            b.jetpack.AddComponent<PolygonCollider2D>().enabled = false;
            b.Aircraft.AddComponent<PolygonCollider2D>().enabled = false;
            b.jetpackParentObject = Blank("jetpackParent").transform;
            b.jetpackParentObject.position = position + new Vector2(-5, 8);
            b.jetpackMoveObject.SetParent(b.jetpackParentObject, false);
            b.jetpackMoveObject.gameObject.AddComponent<linkToScripts>().enemyScript = Blank("jetpackSprite");
            b.rocketSpawn.gameObject.AddComponent<linkToScripts>().enemyScript = Blank("rocketAim");
            b.poisonBomb = Prefab("poisonBomb", typeof(poiSmoke));
            b.bomb = Missile("bomb");
            b.rocket = Missile("rocket");
            b.dron = Linked("dron", new Type[0], typeof(Arrow), typeof(dronMove));
            b.dron.GetComponent<linkToScripts>().enemyScript.GetComponent<dronMove>().moveObject = b.dron.transform;
            b.dron.GetComponent<linkToScripts>().enemyScript.GetComponent<dronMove>().moveObjSpeed = 10;
            b.jetpackSpeed = 10; b.AircraftSpeed = 20; b.bombMin = 1; b.bombMax = 2;
            b.runSpeed = 12; b.cooldownDuration = 1.5f; b.DamageTakenDuration = 0.3f; b.expForKill = 800;
            foreach (bool left in new[] { true, false })
            {
                var t = Sensor<aircraftTriggerRotate>(b.gameObject);
                t.aircraft = b.Aircraft; t.robot = b.gameObject; t.leftTrigger = left;
            }
            foreach (GameObject g in new[] { b.barObjectRobot, b.barObjectJetpack, b.barObjectAircraft, b.TrophyRobot, b.TrophyJetpack, b.TrophyAircraft })
                g.SetActive(false);
            return b;
        }

        /// Garamon with his dialogue, the ending cutscene's cast and screens, and the staff that the
        /// first clear gives. The staff message's button leaves for the menu.
        public static GaramonCont BuildGaramon(Hero h, Vector2 position, float health = 300)
        {
            var b = Boss<GaramonCont>(h, 45, position, health);
            b.gameObject.AddComponent<CapsuleCollider2D>().enabled = false;
            b.eightCenter.transform.position = position;
            b.sphere_1 = Linked("blueSphere", new Type[0], typeof(Arrow), typeof(CircleCollider2D));
            b.sphere_2 = Missile("sphere_2");
            b.sphere_2_Spawner = Fill(Blank("sphere_2_Spawner").AddComponent<linkToSpheres>()).transform;
            b.shield.AddComponent<CircleCollider2D>();
            b.firePilliar = Missile("firePilliar");
            b.fireball = Missile("fireball", typeof(GaramonFireball));
            b.fireball.GetComponent<GaramonFireball>().flame = Prefab("flame", typeof(iceThornsDarius));
            b.fireball.GetComponent<GaramonFireball>().flame.GetComponent<iceThornsDarius>().thorn = Missile("flameThorn");
            b.staff_8 = Gear(h, "staff_8", 8, "MainWeapon", Enquipment.WeaponType.Staff).gameObject;
            b.Speed = 20; b.pilliarSoundCycle = 0.3f; b.expForKill = 3000;
            Clicks(b.Pelrinix_1, () => b.di(b.Pelrinix_1), b.startBattle);
            Clicks(b.dialogue_1, () => b.endDialogue(true));
            Clicks(b.staffMessage, b.ld);
            foreach (GameObject g in new[] { b.Dialogue, b.Pelrinix_1, b.whiteObj, b.dialogueObject, b.dialogue_1, b.staffMessage, b.contEnd, b.bb, b.Trophy })
                g.SetActive(false);
            return b;
        }

        /// Garamon's save point (save_4, point 4 of scene 9) at `at`, its menu listing the staff he
        /// gives, its enemies Garamon.
        public static SavePoint BuildGaramonSave(Hero h, GaramonCont b, Vector2 at)
        {
            SavePoint s = BuildSavePoint(h, 4, 9, at, b.staff_8.GetComponent<Enquipment>());
            s.enemy_1 = b.gameObject;
            b.save_4 = s.gameObject;
            return s;
        }

        /// The boss-rush scene: the BossRush room holder with the potions it hands out, the nine
        /// bosses in their arenas (hidden until their turn, each in boss-rush mode), the start
        /// trigger and the end trigger with its message.
        public class BossRushScene
        {
            public BossRush br;
            public MonoBehaviour[] bosses;
            public startBR start;
            public endBossRUsh end;
        }

        public static BossRushScene BuildBossRush(Hero h)
        {
            var r = new BossRushScene();
            var holder = Blank("BossRush");
            r.br = holder.AddComponent<BossRush>();
            r.br.butt = false;
            r.br.Pelrinix = h.go;
            foreach (string n in new[] { "healPotion_", "manaPotion_" })
                for (int i = 1; i <= 4; i++)
                {
                    typeof(BossRush).GetField(n + i).SetValue(r.br, Item(h, n + i).gameObject);
                }
            r.br.newRoom = Room("newRoom");
            r.br.newRoom.SetActive(false);
            Fill(r.br);
            Vector2 at = new Vector2(10, 0);
            r.bosses = new MonoBehaviour[] { BuildTreantaur(h, at), BuildVarmac(h, at), BuildKatsuro(h, at), BuildGrokor(h, at),
                BuildDarius(h, at), BuildDakhag(h, at), BuildMechoTrio(h, at), BuildDariusGolem(h, at, 300, 0), BuildGaramon(h, at) };
            for (int i = 0; i < 9; i++)
            {
                MonoBehaviour b = r.bosses[i];
                b.GetType().GetField("bossRush").SetValue(b, true);
                b.GetType().GetField("brObj").SetValue(b, holder);
                var arena = new GameObject("boss_" + (i + 1));
                b.transform.SetParent(arena.transform);
                if (b is MechoTrioCont m) { m.jetpack.transform.SetParent(arena.transform); m.Aircraft.transform.SetParent(arena.transform); }
                arena.SetActive(false);
                typeof(BossRush).GetField("boss_" + (i + 1)).SetValue(r.br, arena);
                typeof(BossRush).GetField("boss_" + (i + 1) + "_En").SetValue(r.br, b.gameObject);
            }
            r.start = Sensor<startBR>(holder);
            r.start.brObj = holder;
            r.end = Sensor<endBossRUsh>(holder);
            r.end.endMess = Hidden("endMessage");
            return r;
        }
    }
}
