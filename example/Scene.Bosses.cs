// The bosses' arenas as the locations hold them: each boss built with BuildEnemy, then given the
// parts its jobs use (arena colliders, the aggro trigger, missiles as prefabs, the music object,
// the plot object), and the boss-rush room that hands the hero from one boss to the next.
using System;
using UnityEngine;
using UnityEngine.UI;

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

        /// A missile prefab: an Arrow with its body and collider, as the bosses throw them.
        public static GameObject Missile(string name, params Type[] more)
        {
            GameObject g = Prefab(name, typeof(Arrow), typeof(Rigidbody2D), typeof(BoxCollider2D));
            foreach (Type t in more) Add(g, t);
            return g;
        }

        /// The aggro trigger of an arena, a collider the hero walks into.
        public static C Trigger<C>(GameObject boss) where C : MonoBehaviour, new()
        {
            var g = new GameObject(typeof(C).Name);
            g.AddComponent<BoxCollider2D>();
            C c = g.AddComponent<C>();
            typeof(C).GetField("enemy")?.SetValue(c, boss);
            return c;
        }

        public static TreantaurController BuildTreantaur(Hero h, Vector2 position, float health = 300)
        {
            var b = BuildEnemy<TreantaurController>(h, 9, position, health);
            b.plot = Part<plotsObjects>("plot");
            b.coll_1 = Part<PolygonCollider2D>("coll_1");
            b.coll_2 = Part<PolygonCollider2D>("coll_2");
            b.lanceObj = Missile("lance");
            b.Thorn = Missile("thorn");
            b.walkSpeed = 5; b.walkDuration = 2; b.runSpeed = 20;
            b.cooldownMinDuration = 1; b.cooldownMaxDuration = 2;
            b.cd_Min_Stage_2 = 0.8f; b.cd_Max_Stage_2 = 1.5f;
            b.cd_Min_Stage_3 = 0.6f; b.cd_Max_Stage_3 = 1.2f;
            b.cd_Min_Stage_4 = 0.4f; b.cd_Max_Stage_4 = 0.8f;
            b.DamageTakenTime = 0.3f; b.expForKill = 500;
            b.pointLeft.position = position + new Vector2(-30, 0);
            b.pointRight.position = position + new Vector2(30, 0);
            b.trohpy.SetActive(false);
            b.barObject.SetActive(false);
            return b;
        }

        /// The hero swings at the boss until its health is gone (or tries run out), letting each
        /// swing end before the next.
        public static int HitUntilDead(Hero h, GameObject boss, int tries = 60)
        {
            var s = boss.GetComponent<EnemyStats>();
            int n = 0;
            while (s.Health > 0 && n < tries) { Hit(h, boss); Engine.Run(25); n++; }
            return n;
        }
    }
}
