// The start's scene code for magic: the staff in the hero's hand, the seven spell books (each an
// Enquipment with its book and its skills' UI), and the spells as the scene and its prefabs hold
// them (projectiles with Arrow and a collider, the shields, tornado, sun and ice hammer that live
// on the hero). Art and sound are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// The staff and the seven books, books[1] to books[7] being book_1 to book_7.
    public class Magic
    {
        public GameObject staff;
        public GameObject[] books = new GameObject[8];
        public book Book(int n) { return books[n].GetComponent<book>(); }
    }

    public static partial class Scene
    {
        static readonly string[] bookObjects = { null, "FireSkills", "IceSkills", "LightningSkills", "WindSkills", "StoneSkills", "LightSkills", "DarkSkills" };
        static readonly Arrow.DamageType[] bookTypes = { Arrow.DamageType.col, Arrow.DamageType.fire, Arrow.DamageType.ice, Arrow.DamageType.lightning,
            Arrow.DamageType.wind, Arrow.DamageType.stone, Arrow.DamageType.light, Arrow.DamageType.dark };

        /// Gives the hero a staff and the seven books, book number equipped (0: none) and standing
        /// on the ground. The staff and the book are equipped, and a level above 1 is put, in
        /// PlayerPrefs as a save point stores them, so the gear equips itself and the book climbs
        /// to its level through their own loading in the first frames.
        public static Magic BuildMagic(Hero h, int equipped, int level = 1)
        {
            var m = new Magic();
            PelrinixMagic pm = h.magic;
            Ground(h.groundCheck);
            h.stats.maxMana = h.stats.mana = 300;

            m.staff = Gear(h, "staff", 1, "MainWeapon", Enquipment.WeaponType.Staff).gameObject;
            PlayerPrefs.SetInt("MainWeaponEnquip", 1);

            for (int n = 1; n <= 7; n++)
            {
                Enquipment e = Gear(h, "book_" + n, 8 + n, "AdditionalWeapon", Enquipment.WeaponType.book);
                e.isOpen = true;
                GameObject g = e.gameObject;
                book b = g.AddComponent<book>();
                b.level = 1;
                b.Skill_1_Damage_LVL_2 = 1.0f; b.Skill_1_Damage_LVL_3 = 1.2f; b.Skill_1_Damage_LVL_4 = 1.4f; b.Skill_1_Damage_LVL_5 = 1.6f;
                b.Skill_1_Mana_LVL_2 = 10; b.Skill_1_Mana_LVL_3 = 12; b.Skill_1_Mana_LVL_4 = 14; b.Skill_1_Mana_LVL_5 = 16;
                b.Skill_1_Cooldown_LVL_2 = b.Skill_1_Cooldown_LVL_3 = b.Skill_1_Cooldown_LVL_4 = b.Skill_1_Cooldown_LVL_5 = 1;
                b.Skill_2_Damage_LVL_3 = 0.5f; b.Skill_2_Damage_LVL_4 = 0.6f; b.Skill_2_Damage_LVL_5 = 0.7f;
                b.Skill_2_Mana_LVL_3 = 20; b.Skill_2_Mana_LVL_4 = 22; b.Skill_2_Mana_LVL_5 = 24;
                b.Skill_2_Cooldown_LVL_3 = b.Skill_2_Cooldown_LVL_4 = b.Skill_2_Cooldown_LVL_5 = 0.5f;
                b.Skill_3_Damage_LVL_4 = 0.3f; b.Skill_3_Damage_LVL_5 = 0.4f;
                b.Skill_3_Mana_LVL_4 = 30; b.Skill_3_Mana_LVL_5 = 35;
                b.Skill_3_Cooldown_LVL_4 = b.Skill_3_Cooldown_LVL_5 = 1;
                Fill(b);
                foreach (string s in new[] { "Skill_1_", "Skill_2_", "Skill_3_" })
                {
                    ((GameObject)typeof(book).GetField(s + "Description").GetValue(b)).SetActive(false);
                    ((GameObject)typeof(book).GetField(s + "Button").GetValue(b)).SetActive(false);
                }
                if (n == equipped && level > 1) PlayerPrefs.SetInt(e.enquipName + "level", level);
                m.books[n] = g;
                typeof(PelrinixMagic).GetField(bookObjects[n]).SetValue(pm, g);
            }
            if (equipped > 0) PlayerPrefs.SetInt("AdditionalWeaponEnquip", 8 + equipped);

            MagicBalls balls = h.go.AddComponent<MagicBalls>();
            balls.ballSpawn = new GameObject("ballSpawn").transform;
            balls.ballSpawn.SetParent(h.go.transform, false);
            balls.IceBall = Missile("IceBall", "Missle", bookTypes[2], 0, 0).gameObject;

            // The fire shields carry their fire damage, which stays on a hit.
            foreach (string n in new[] { "FireShield_lvl_3", "FireShield_lvl_4", "FireShield_lvl_5" })
                typeof(PelrinixMagic).GetField(n).SetValue(pm, UnityEngine.Object.Instantiate(Missile(n, "Missle", bookTypes[1], 50, 0).gameObject, h.go.transform));

            // Cooldown pictures and the spells that live on the hero start hidden.
            foreach (var f in typeof(PelrinixMagic).GetFields())
                if (f.FieldType == typeof(Image) && f.GetValue(pm) is Image img) img.gameObject.SetActive(false);
            foreach (GameObject g in new[] { pm.FireShield_lvl_3, pm.FireShield_lvl_4, pm.FireShield_lvl_5, pm.WindSkill_2_Tornado, pm.LightSkill_3_Sun })
                g.SetActive(false);

            pm.FireSkill_1_Fireball = Missile("FireBall", "Missle", bookTypes[0], 0, 0).gameObject;
            pm.FireSkill_3_Fireball = Missile("FireRain", "Missle", bookTypes[1], 0, 0).gameObject;

            pm.IceHammer = new GameObject("IceHammer");
            pm.IceHammer.tag = "Weapon";
            pm.IceHammer.transform.SetParent(h.go.transform, false);
            pm.IceHammer.AddComponent<BoxCollider2D>();
            Weapon hammer = pm.IceHammer.AddComponent<Weapon>();
            hammer.hero = h.go; hammer.IceHammer = true;
            pm.IceHammer.SetActive(false);
            pm.IceHammerDestroy = Prefab("IceHammerDestroy");
            pm.IceSkill_3_Thorn = Missile("IceThorn", "Missle", bookTypes[2], 0, 0).gameObject;
            pm.IceSkill_3_Spawns = new Transform[12];
            for (int i = 0; i < 12; i++) { pm.IceSkill_3_Spawns[i] = new GameObject("thornSpawn_" + i).transform; pm.IceSkill_3_Spawns[i].SetParent(h.go.transform, false); }

            pm.LightningSkill_1_Lightning = Missile("Lightning", "Missle", bookTypes[3], 0, 0).gameObject;
            pm.LightningSkill_2_Lightning = Missile("ChainLightning", "Missle", bookTypes[3], 0, 0).gameObject;
            pm.LightningSkill_3 = Missile("BallLightning", "Missle", bookTypes[3], 0, 0).gameObject;
            pm.LightningSkill_3 = UnityEngine.Object.Instantiate(pm.LightningSkill_3, h.go.transform);
            pm.LightningSkill_3.SetActive(false);

            pm.WindSkill_Boomerang = Missile("WindBoomerang", "Missle", bookTypes[4], 0, 0, typeof(SoundCycle)).gameObject;
            pm.Windkill_WindBlade = Missile("WindBlade", "Missle", bookTypes[4], 0, 0).gameObject;
            pm.WindSkill_3_Tornado = Missile("Tornado", "Missle", bookTypes[4], 0, 0).gameObject;

            pm.Boulder = Missile("Boulder", "Missle", bookTypes[0], 0, 0).gameObject;
            pm.StoneSpikes = Missile("StoneSpikes", "Missle", bookTypes[5], 0, 0).gameObject;
            pm.StoneFists = Missile("StoneFist", "Missle", bookTypes[5], 0, 0, typeof(SoundCycle)).gameObject;

            pm.LightSkill_1_Ray = Missile("LightRay", "Missle", bookTypes[6], 0, 0).gameObject;
            pm.LightSkill_2_HealingLight = Missile("HealingLight", "Missle", bookTypes[6], 0, 0, typeof(ExplosiveDamage)).gameObject;
            pm.LightSkill_3_Lightball = Missile("LightBall", "Missle", bookTypes[6], 0, 0).gameObject;

            pm.DarkSkill_1_Balls = Prefab("DarkBalls", typeof(linkToSpheres), typeof(SoundCycle));
            linkToSpheres link = pm.DarkSkill_1_Balls.GetComponent<linkToSpheres>();
            link.sphere_1 = Sphere(pm.DarkSkill_1_Balls, 1);
            link.sphere_2 = Sphere(pm.DarkSkill_1_Balls, 2);
            link.sphere_3 = Sphere(pm.DarkSkill_1_Balls, 3);
            pm.DarkSkill_2_Sphere = Missile("DarkSphere", "Missle", bookTypes[7], 0, 0, typeof(SoundCycle)).gameObject;
            pm.DarkSkill_3_Balls = Missile("DarkRain", "Missle", bookTypes[7], 0, 0).gameObject;
            return m;
        }

        static GameObject Sphere(GameObject balls, int i)
        {
            var s = new GameObject("sphere_" + i);
            s.tag = "Missle";
            s.AddComponent<BoxCollider2D>();
            s.AddComponent<Arrow>().damageType = Arrow.DamageType.dark;
            s.transform.SetParent(balls.transform, false);
            Engine.Prefab(s);
            return s;
        }
    }
}
