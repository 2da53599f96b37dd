// Enemy wiring as the rooms hold it: an enemy with its reward and missiles, the trigger zones
// around it (aggro zone, ground sensor, ledge), the missile prefabs of enemies, bosses and the
// hero, and the few enemies whose controllers move a separate object (bat, medusa, moray) or come
// from a spawn zone.
using System;
using System.Reflection;
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        /// An enemy of a room with 15 health, the missile prefabs it fires (named by the
        /// controller's fields) and what its death step pays: 25 experience and a trophy pickup
        /// (GetEnquip) that drops from the first kill on.
        public static T Enemy<T>(Hero h, int enemyID, Vector2 position, params string[] missiles) where T : MonoBehaviour, new()
        {
            T c = BuildEnemy<T>(h, enemyID, position, 15);
            Type t = typeof(T);
            t.GetField("expForKill").SetValue(c, 25f);
            t.GetField("percentToDropTrophy").SetValue(c, 100f);
            t.GetField("trophy").SetValue(c, Prefab("trophy", typeof(BoxCollider2D), typeof(GetEnquip)));
            foreach (string m in missiles) t.GetField(m).SetValue(c, Missile(m));
            return c;
        }

        /// A trigger of the enemy's room (its aggro zone, ground sensor or a ledge): a trigger
        /// collider carrying the script, whose enemy field (a turret's zone: gun) points at the enemy.
        public static T Sensor<T>(GameObject enemy, Vector2 position = default(Vector2)) where T : MonoBehaviour, new()
        {
            var g = new GameObject(typeof(T).Name);
            g.transform.position = position;
            g.AddComponent<BoxCollider2D>();
            T s = g.AddComponent<T>();
            foreach (FieldInfo f in typeof(T).GetFields())
                if (f.FieldType == typeof(GameObject) && (f.Name.ToLower() == "enemy" || f.Name == "gun")) f.SetValue(s, enemy);
            return Fill(s);
        }

        /// A missile prefab: a flying Arrow with its body and trigger, tagged as the game's missiles
        /// are (EnemyMissile, or Missle for the hero's), of the damage type given, with the extra
        /// components given.
        public static Arrow Missile(string name, string tag, Arrow.DamageType damageType, float damagePercent, float speed, params Type[] more)
        {
            GameObject g = Prefab(name, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Arrow));
            foreach (Type t in more) Add(g, t);
            g.tag = tag;
            Arrow a = g.GetComponent<Arrow>();
            a.damageType = damageType; a.damagePercent = damagePercent; a.speed = speed;
            return Fill(a, "Pelrinix", "ExplosiveEffect", "DestroyEffect");
        }

        /// An enemy's or a boss's missile prefab, with the damage its prefab carries (a firer may set its own).
        public static GameObject Missile(string name, params Type[] more)
        {
            return Missile(name, "EnemyMissile", Arrow.DamageType.col, 20, 0, more).gameObject;
        }

        /// A bat: the bat and the object it flies after (movingObj) start at the same place.
        public static Bat BuildBat(Hero h, int enemyID, Vector2 position)
        {
            Bat bat = Enemy<Bat>(h, enemyID, position);
            bat.bat = bat.gameObject;
            bat.movingObj.transform.position = position;
            bat.speed = 10;
            return bat;
        }

        /// A medusa moving itself between five waypoints, the first one current.
        public static medusaCont BuildMedusa(Hero h, Vector2 position, params Vector2[] points)
        {
            medusaCont m = Enemy<medusaCont>(h, 17, position, "star");
            m.moveObject = m.transform;
            GameObject[] p = { m.point_1, m.point_2, m.point_3, m.point_4, m.point_5 };
            for (int i = 0; i < p.Length; i++) p[i].transform.position = points[i];
            m.currentPoint = m.point_1;
            m.Speed = 10;
            return m;
        }

        /// A moray swimming itself after the hero, turning its look object too.
        public static morayCont BuildMoray(Hero h, Vector2 position)
        {
            morayCont m = Enemy<morayCont>(h, 19, position, "missile");
            m.moveObject = m.transform;
            m.moveObjSpeed = 10; m.moveObjSpeedRotation = 5; m.missileCycleSpawn = 1;
            return m;
        }

        /// A spawn zone of flying enemies (MovingEnemy prefab of the enemyID given) with the
        /// mother dragon that comes after ten kills.
        public static enemySpawnZone BuildSpawnZone(Hero h, int enemyID)
        {
            MovingEnemy e = Enemy<MovingEnemy>(h, enemyID, Vector2.zero);
            e.speed = 5;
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
