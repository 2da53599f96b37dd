// The hero's own jobs: the parts of a location the hero moves through and is hurt by (ground,
// water, walls, a low passage, spikes, barriers, enemy missiles), his hurt box and steps, built as
// a location's scene holds them.
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        /// A scene collider with its tag ("Ground", "OnWater", "InWater", "Wall", "Spikes", ...).
        public static BoxCollider2D Solid(string tag, Vector2 position = default(Vector2))
        {
            var g = new GameObject(tag);
            g.tag = tag;
            g.transform.position = position;
            return g.AddComponent<BoxCollider2D>();
        }

        /// The floor under a ground sensor (the hero's groundCheck, an enemy's sensor): a collider
        /// tagged Ground that touches it until Engine.Part(sensor, ground).
        public static BoxCollider2D Ground(Component sensor)
        {
            BoxCollider2D ground = Solid("Ground", sensor.transform.position - new Vector3(0, 1, 0));
            Engine.Touch(sensor.GetComponent<Collider2D>(), ground);
            return ground;
        }

        /// The hero's hurt box: a child collider with DamageTaken, which enemy missiles, spikes and
        /// barriers touch.
        public static BoxCollider2D HurtBox(Hero h)
        {
            var g = new GameObject("DamageTaken");
            g.transform.SetParent(h.go.transform, false);
            g.AddComponent<DamageTaken>().Pelrinix = h.go;
            return g.AddComponent<BoxCollider2D>();
        }

        /// An enemy's missile in flight at the hero, as an enemy spawns it from its prefab.
        public static Arrow EnemyMissile(Hero h, Vector2 position, float damagePercent)
        {
            Arrow a = Missile("EnemyMissile", "EnemyMissile", Arrow.DamageType.col, damagePercent, 0);
            a.Pelrinix = h.go;
            a.textXPosition = 15; a.textYPosition = 10;
            return Object.Instantiate(a, position, Quaternion.identity);
        }

        /// A hazard that hurts through its ObjectDestroyed (spikes: LifeTime is the damage; barrier).
        public static ObjectDestroyed Hazard(string tag, Vector2 position, float lifeTime)
        {
            BoxCollider2D c = Solid(tag, position);
            var o = c.gameObject.AddComponent<ObjectDestroyed>();
            o.LifeTime = lifeTime;
            o.spikesSound = new AudioClip { name = "spikesSound" };
            return o;
        }

        /// A foot of the hero's art, animated over the floor's "step" marks and the ground.
        public static GameObject Foot(Hero h)
        {
            var g = new GameObject("Foot");
            g.transform.SetParent(h.go.transform, false);
            g.AddComponent<BoxCollider2D>();
            var s = Fill(g.AddComponent<PelrinixSteps>());
            s.Pelrinix = h.go;
            s.numberOfSounds = 3;
            Fill(g.AddComponent<steps>()).Pelrinix = h.go;
            return g;
        }
    }
}
