// Enemies, part 2, as the rooms hold them: the parts that some of them fire or stand on beyond
// Enemy's (the sorcerer's spheres, the shooter's bomb, the turret gun). Missing art and sound are
// blank placeholders.
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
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
            GameObject bomb = Missile("bomb", typeof(shooterBomb));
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
    }
}
