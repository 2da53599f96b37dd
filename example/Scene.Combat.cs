// The combat area's scene parts: the hero's bow, staff, shield and familiar as he holds them.
// Art, sound and UI are blank placeholders.
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        /// The combat area's builders, kept apart so their names meet no other area's.
        public static class Combat
        {
            /// The hero's quiver (arrows) with the three arrow prefabs and the spawn points at his hand.
            public static arrows Bow(Hero h)
            {
                var q = h.go.AddComponent<arrows>();
                q.arrow = Missile("arrow", "Missle", Arrow.DamageType.col, 100, 30).gameObject;
                q.piercingArrow = Missile("piercingArrow", "Missle", Arrow.DamageType.col, 100, 30).gameObject;
                q.piercingArrow.GetComponent<Arrow>().type = Arrow.Type.Piercing;
                q.ExplosiveArrow = Missile("ExplosiveArrow", "Missle", Arrow.DamageType.col, 100, 30).gameObject;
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
                m.magicBall = Missile("magicBall", "Missle", Arrow.DamageType.pure, 100, 30).gameObject;
                m.fireBall = Missile("fireBall", "Missle", Arrow.DamageType.fire, 100, 30).gameObject;
                m.IceBall = Missile("IceBall", "Missle", Arrow.DamageType.ice, 100, 30).gameObject;
                m.LightningBall = Missile("LightningBall", "Missle", Arrow.DamageType.lightning, 100, 30).gameObject;
                m.WindBall = Missile("WindBall", "Missle", Arrow.DamageType.wind, 100, 30).gameObject;
                m.StoneBall = Missile("StoneBall", "Missle", Arrow.DamageType.stone, 100, 30).gameObject;
                m.LightBall = Missile("LightBall", "Missle", Arrow.DamageType.light, 100, 30).gameObject;
                m.DarkBall = Missile("DarkBall", "Missle", Arrow.DamageType.dark, 100, 30).gameObject;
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
                Enquipment e = Gear(h, name, number, "AdditionalWeapon", Enquipment.WeaponType.none);
                e.isOpen = true; e.number = 1;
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
        }
    }
}
