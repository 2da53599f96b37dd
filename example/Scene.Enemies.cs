// Enemy wiring as the rooms hold it: the trigger zones around an enemy (aggro zone, ground
// sensor, ledge), the floor, missile and trophy prefabs, and the few enemies whose controllers
// move a separate object (bat, medusa, moray) or come from a spawn zone.
using System.Reflection;
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        /// A trigger of the enemy's room (its aggro zone, ground sensor or a ledge): a trigger
        /// collider carrying the script, whose enemy field points at the enemy.
        public static T Sensor<T>(GameObject enemy, Vector2 position = default(Vector2)) where T : MonoBehaviour, new()
        {
            var g = new GameObject(typeof(T).Name);
            g.transform.position = position;
            g.AddComponent<BoxCollider2D>();
            T s = g.AddComponent<T>();
            foreach (FieldInfo f in typeof(T).GetFields())
                if (f.FieldType == typeof(GameObject) && f.Name.ToLower() == "enemy") f.SetValue(s, enemy);
            return Fill(s);
        }

        /// The hero walks into a trigger zone.
        public static void Enter(Hero h, Component zone) { Engine.Touch(zone.GetComponent<Collider2D>(), h.body); }

        /// The floor under a ground sensor: a solid collider tagged Ground, touching it.
        public static Collider2D Ground(Component sensor)
        {
            BoxCollider2D c = Solid("Ground");
            c.isTrigger = false;
            Engine.Touch(sensor.GetComponent<Collider2D>(), c);
            return c;
        }

        /// A missile prefab as the enemies and bosses shoot: a flying Arrow with its body and
        /// trigger (tag EnemyMissile), and the extra components given.
        public static GameObject Missile(string name, params System.Type[] more)
        {
            GameObject m = Prefab(name, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Arrow));
            foreach (System.Type t in more) Add(m, t);
            m.tag = "EnemyMissile";
            return m;
        }

        /// What the death step pays: experience, and a trophy pickup (GetEnquip) that may drop once
        /// the kills reach needKills, at the chance given.
        public static void Rewards(MonoBehaviour cont, float exp, int needKills = 0, float percent = 100)
        {
            System.Type t = cont.GetType();
            t.GetField("expForKill").SetValue(cont, exp);
            t.GetField("needKillsToTrophy").SetValue(cont, needKills);
            t.GetField("percentToDropTrophy").SetValue(cont, percent);
            t.GetField("trophy").SetValue(cont, Prefab("trophy", typeof(BoxCollider2D), typeof(GetEnquip)));
        }

        /// A bat: the bat and the object it flies after (movingObj) start at the same place.
        public static Bat BuildBat(Hero h, int enemyID, Vector2 position)
        {
            Bat bat = BuildEnemy<Bat>(h, enemyID, position);
            bat.bat = bat.gameObject;
            bat.movingObj.transform.position = position;
            bat.speed = 10;
            return bat;
        }

        /// A medusa moving itself between five waypoints, the first one current.
        public static medusaCont BuildMedusa(Hero h, Vector2 position, params Vector2[] points)
        {
            medusaCont m = BuildEnemy<medusaCont>(h, 17, position);
            m.moveObject = m.transform;
            GameObject[] p = { m.point_1, m.point_2, m.point_3, m.point_4, m.point_5 };
            for (int i = 0; i < p.Length; i++) p[i].transform.position = points[i];
            m.currentPoint = m.point_1;
            m.star = Missile("star");
            m.Speed = 10;
            return m;
        }

        /// A moray swimming itself after the hero, turning its look object too.
        public static morayCont BuildMoray(Hero h, Vector2 position)
        {
            morayCont m = BuildEnemy<morayCont>(h, 19, position);
            m.moveObject = m.transform;
            m.missile = Missile("morayMissile");
            m.moveObjSpeed = 10; m.moveObjSpeedRotation = 5; m.missileCycleSpawn = 1;
            return m;
        }

        /// A spawn zone of flying enemies (MovingEnemy prefab of the enemyID given) with the
        /// mother dragon that comes after ten kills.
        public static enemySpawnZone BuildSpawnZone(Hero h, int enemyID)
        {
            MovingEnemy e = BuildEnemy<MovingEnemy>(h, enemyID, Vector2.zero);
            e.speed = 5;
            Rewards(e, 3);
            Engine.Prefab(e.gameObject);
            enemySpawnZone z = Sensor<enemySpawnZone>(null);
            z.enemy = e.gameObject;
            z.minTimeSpawn = z.maxTimeSpawn = 0.1f;
            z.Pelrinix = h.go;
            z.motherDragon = Prefab("motherDragon");
            return z;
        }
    }
}
