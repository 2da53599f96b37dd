// Enemies, part 2, as the rooms hold them: each controller on BuildEnemy's parts, with its aggro
// trigger, its ground sensor, the missile prefabs it fires and the trophy it pays out. Missing art
// and sound are blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        /// An enemy with its reward (experience, a trophy that may drop from the first kill on) and
        /// the missile prefabs it fires, named by the controller's fields.
        public static T Enemy2<T>(Hero h, int enemyID, Vector2 position, params string[] missiles) where T : MonoBehaviour, new()
        {
            T c = BuildEnemy<T>(h, enemyID, position, 15);
            Type t = typeof(T);
            t.GetField("expForKill").SetValue(c, 25f);
            t.GetField("percentToDropTrophy").SetValue(c, 100f);
            t.GetField("trophy").SetValue(c, Prefab("trophy", typeof(GetEnquip)));
            foreach (string m in missiles) t.GetField(m).SetValue(c, Missile(m));
            return c;
        }

        /// A trigger zone (aggro trigger or ground sensor) whose script holds the enemy in its
        /// GameObject field; returns the zone's collider.
        public static Collider2D Enemy2Zone<TZone>(GameObject enemy) where TZone : MonoBehaviour, new()
        {
            var g = new GameObject(typeof(TZone).Name);
            g.transform.position = enemy.transform.position;
            Collider2D col = g.AddComponent<BoxCollider2D>();
            TZone z = g.AddComponent<TZone>();
            foreach (FieldInfo f in typeof(TZone).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType == typeof(GameObject)) f.SetValue(z, enemy);
            Fill(z);
            return col;
        }

        /// A ground sensor standing on the ground.
        public static Collider2D Enemy2OnGround<TSensor>(GameObject enemy) where TSensor : MonoBehaviour, new()
        {
            Collider2D sensor = Enemy2Zone<TSensor>(enemy);
            Ground(sensor);
            return sensor;
        }

        /// The sorcerer's ring of five spheres, each an Arrow, and its homing sphere that explodes.
        public static void Enemy2Spheres(SorcererCont s)
        {
            var ring = new GameObject("spheres");
            var link = ring.AddComponent<linkToSpheres>();
            foreach (string n in new[] { "sphere_1", "sphere_2", "sphere_3", "sphere_4", "sphere_5" })
            {
                var sphere = new GameObject(n);
                sphere.AddComponent<BoxCollider2D>();
                sphere.AddComponent<Arrow>();
                sphere.transform.SetParent(ring.transform, false);
                typeof(linkToSpheres).GetField(n).SetValue(link, sphere);
            }
            s.spheres = Engine.Prefab(ring);
            s.sphere_2 = Prefab("sphere_2", typeof(sphere_2));
            s.sphere_2.GetComponent<sphere_2>().Explosion = Missile("Explosion");
            s.sphere_2.GetComponent<sphere_2>().expSound = new AudioClip { name = "expSound" };
            s.emptyObject = Prefab("emptyObject");
        }

        /// The shooter's bomb: it bursts into its explosion two seconds after it is thrown.
        public static GameObject Enemy2Bomb()
        {
            GameObject bomb = Missile("bomb");
            bomb.AddComponent<shooterBomb>();
            bomb.GetComponent<Arrow>().ExplosiveEffect = Missile("bombExplosion");
            return bomb;
        }

        /// The turret gun: its controller off until the hero enters its zone.
        public static gunCont Enemy2Gun(Hero h, Vector2 position, float shotCycle)
        {
            var g = new GameObject("Gun");
            g.transform.position = position;
            gunCont gun = g.AddComponent<gunCont>();
            gun.Pelrinix = h.go;
            gun.missile = Missile("gunMissile");
            gun.missileSpawn = g.transform;
            gun.shotCycle = shotCycle;
            gun.enabled = false;
            return gun;
        }

        /// How many objects the game spawned from the prefab of that name.
        public static int Enemy2Count(string prefab)
        {
            return Engine.Objects.Count(o => o.name == prefab + "(Clone)");
        }
    }
}
