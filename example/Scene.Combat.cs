// The combat area's scene parts: gear as the inventory holds it (Enquipment), the hero's bow,
// staff, shield and familiar, enemy missiles, and a decoration the weapon can break. Art, sound
// and UI are blank placeholders.
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        /// The combat area's builders, kept apart so their names meet no other area's.
        public static class Combat
        {
            /// A piece of gear in the inventory, unlocked, for the hero; the UI's Enquip button would
            /// call its enquip().
            public static Enquipment Gear(Hero h, string name, string slot, Enquipment.WeaponType type, int number, float damage = 0)
            {
                var e = new GameObject(name).AddComponent<Enquipment>();
                e.Pelrinix = h.go;
                e.enquipName = name; e.slotName = slot; e.weaponType = type; e.enquipNubmer = number;
                e.damage = damage; e.isOpen = true; e.number = 1;
                if (slot == "MainWeapon")
                {
                    e.Object_1 = new GameObject(name + "InHand");
                    e.Object_1.transform.SetParent(h.go.transform, false);
                    e.Object_1.SetActive(false);
                }
                return Fill(e, "Object_1", "Object_2", "Object_3", "Object_4", "Object_5", "Object_6");
            }

            /// A missile prefab: a trigger with Arrow, tagged as the game's missiles are.
            public static Arrow Missile(string name, string tag, Arrow.DamageType damageType, float damagePercent, float speed = 30)
            {
                GameObject g = Prefab(name, typeof(BoxCollider2D), typeof(Arrow));
                g.tag = tag;
                Arrow a = g.GetComponent<Arrow>();
                a.damageType = damageType; a.damagePercent = damagePercent; a.speed = speed;
                return Fill(a, "Pelrinix", "ExplosiveEffect", "DestroyEffect");
            }

            /// The hero's quiver (arrows) with the three arrow prefabs and the spawn points at his hand.
            public static arrows Bow(Hero h)
            {
                var q = h.go.AddComponent<arrows>();
                q.arrow = Missile("arrow", "Missle", Arrow.DamageType.col, 100).gameObject;
                q.piercingArrow = Missile("piercingArrow", "Missle", Arrow.DamageType.col, 100).gameObject;
                q.piercingArrow.GetComponent<Arrow>().type = Arrow.Type.Piercing;
                q.ExplosiveArrow = Missile("ExplosiveArrow", "Missle", Arrow.DamageType.col, 100).gameObject;
                q.ExplosiveArrow.GetComponent<Arrow>().type = Arrow.Type.Explosive;
                foreach (string s in new[] { "arrowSpawn", "arrowSpawnUp", "arrowSpawnDown" })
                {
                    var t = new GameObject(s).transform;
                    t.SetParent(h.go.transform, false);
                    t.localPosition = new Vector3(1, 0, 0);
                    typeof(arrows).GetField(s).SetValue(q, t);
                }
                q.expArrow_2 = new AudioClip { name = "expArrow_2" };
                return q;
            }

            /// The hero's staff balls (MagicBalls): the plain ball and the books' balls, by their damage types.
            public static MagicBalls Staff(Hero h)
            {
                var m = h.go.AddComponent<MagicBalls>();
                m.magicBall = Missile("magicBall", "Missle", Arrow.DamageType.pure, 100).gameObject;
                m.fireBall = Missile("fireBall", "Missle", Arrow.DamageType.fire, 100).gameObject;
                m.IceBall = Missile("IceBall", "Missle", Arrow.DamageType.ice, 100).gameObject;
                m.LightningBall = Missile("LightningBall", "Missle", Arrow.DamageType.lightning, 100).gameObject;
                m.WindBall = Missile("WindBall", "Missle", Arrow.DamageType.wind, 100).gameObject;
                m.StoneBall = Missile("StoneBall", "Missle", Arrow.DamageType.stone, 100).gameObject;
                m.LightBall = Missile("LightBall", "Missle", Arrow.DamageType.light, 100).gameObject;
                m.DarkBall = Missile("DarkBall", "Missle", Arrow.DamageType.dark, 100).gameObject;
                m.ballSpawn = new GameObject("ballSpawn").transform;
                m.ballSpawn.SetParent(h.go.transform, false);
                m.ballSpawn.localPosition = new Vector3(1, 0, 0);
                return m;
            }

            /// The hero's shield part (tag "Shield", its collider on only while the shield is up).
            public static ShieldBlock ShieldPart(Hero h, float percentBlock, float limitMissileBlock)
            {
                var g = new GameObject("Shield");
                g.tag = "Shield";
                g.transform.SetParent(h.go.transform, false);
                g.AddComponent<BoxCollider2D>().enabled = false;
                var s = g.AddComponent<ShieldBlock>();
                s.Pelrinix = h.go; s.percentBlock = percentBlock; s.limitMissileBlock = limitMissileBlock;
                return s;
            }

            /// A familiar as the inventory holds it: its gear (Enquipment, Familiar) in the additional
            /// slot, the creature (Object_1, shown when equipped) and its weapon collider.
            public static Familiar FamiliarGear(Hero h, string name, int number, float damage, float plusDamage, float addExp)
            {
                Enquipment e = Gear(h, name, "AdditionalWeapon", Enquipment.WeaponType.none, number);
                var f = e.gameObject.AddComponent<Familiar>();
                f.Pelrinix = h.go; f.Name = name;
                f.damage = damage; f.PlusDamage = plusDamage; f.addExp = addExp;
                f.familiar = new GameObject(name + "Creature");
                f.familiar.AddComponent<Animator>();
                f.familiar.SetActive(false);
                e.Object_1 = f.familiar;
                var w = new GameObject("FamiliarWeapon");
                w.tag = "Weapon";
                w.transform.SetParent(f.familiar.transform, false);
                w.AddComponent<BoxCollider2D>();
                Weapon fw = w.AddComponent<Weapon>();
                fw.hero = h.go; fw.Familiar = true; fw.FamiliarDamageSound = new AudioClip { name = "FamiliarDamageSound" };
                return Fill(f);
            }

            /// A decoration a weapon breaks (tag "Decor").
            public static decorDestr Decor(Hero h, Vector2 position)
            {
                var g = new GameObject("Decor");
                g.tag = "Decor";
                g.transform.position = position;
                g.AddComponent<BoxCollider2D>();
                var d = g.AddComponent<decorDestr>();
                d.Pelrinix = h.go;
                d.destrEffect = Prefab("decorDestrEffect");
                d.gold_1 = Prefab("gold_1"); d.gold_2 = Prefab("gold_2");
                d.item_1 = Prefab("item_1"); d.item_2 = Prefab("item_2"); d.item_3 = Prefab("item_3");
                return d;
            }

            /// A buff potion in the inventory (itemScript); its Use button calls useItem().
            public static itemScript BuffPotion(Hero h, float buffDamage, float buffManaRegen, float buffTime)
            {
                var p = new GameObject("BuffPotion").AddComponent<itemScript>();
                p.Pelrinix = h.go; p.itemName = "BuffPotion"; p.itemType = itemScript.ItemType.buffPotion;
                p.isOpen = true; p.number = 1;
                p.buffDamage = buffDamage; p.buffManaRegen = buffManaRegen; p.buffTime = buffTime;
                p.buffTextENG = "Strength"; p.buffTextRU = "Сила";
                p.buffTextStatus = h.stats.buffTextStatus;
                return Fill(p, "savePoint", "telepObj");
            }

            /// Lets a spawned object's collider touch another's, as their shapes would meet.
            public static void Meet(GameObject a, GameObject b)
            {
                Engine.Touch(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>());
            }
        }
    }
}
