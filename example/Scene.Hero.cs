// The hero's own jobs: the parts of a location the hero moves through and is hurt by (ground,
// water, walls, a low passage, spikes, barriers, enemy missiles), his hurt box, steps and the fly
// book, built as a location's scene holds them.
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

        /// Puts the hero on the ground: a "Ground" collider touches his ground sensor; from the next
        /// frame on, OnGround is true until Engine.Part(h.groundCheck, ground).
        public static BoxCollider2D PutOnGround(Hero h)
        {
            BoxCollider2D ground = Solid("Ground", new Vector2(h.go.transform.position.x, h.go.transform.position.y - 1));
            Engine.Touch(h.groundCheck, ground);
            Engine.Frame();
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

        /// An enemy's missile in flight (tag EnemyMissile), as an enemy spawns it.
        public static Arrow EnemyMissile(Hero h, Vector2 position, float damagePercent)
        {
            var g = new GameObject("EnemyMissile");
            g.tag = "EnemyMissile";
            g.transform.position = position;
            g.AddComponent<BoxCollider2D>();
            var a = g.AddComponent<Arrow>();
            a.Pelrinix = h.go;
            a.damagePercent = damagePercent;
            a.textXPosition = 15; a.textYPosition = 10;
            a.damageSound = new AudioClip { name = "missileDamage" };
            return a;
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

        /// The fly book in the inventory, taken in hand with its equip button.
        public static Enquipment FlyBook(Hero h)
        {
            GameObject g = Blank("FlyBook");
            var e = g.AddComponent<Enquipment>();
            e.Pelrinix = h.go;
            e.enquipName = "FlyBook";
            e.enquipNubmer = 7;
            e.slotName = "AdditionalWeapon";
            e.weaponType = Enquipment.WeaponType.flyBook;
            Fill(e, "Object_1", "Object_2", "Object_3", "Object_4", "Object_5", "Object_6", "attackImage", "punchImage", "ManaForMagicAttack", "magic");
            e.EnquipButton.onClick.AddListener(e.enquip);
            return e;
        }
    }
}
