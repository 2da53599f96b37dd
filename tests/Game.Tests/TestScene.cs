// What every test shares: one test at a time (the engine is one), a PlayerPrefs file of the
// tests' own, an empty scene to start from, and the host's hands: contacts, frames run until the
// game does something, what the game spawned, and an enemy's death step.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public abstract class TestScene : IDisposable
    {
        /// A script's exception fails the test instead of being only logged.
        protected TestScene()
        {
            Engine.throwErrors = true;
            Environment.SetEnvironmentVariable("PELRINIX_PREFS", Path.Combine(Path.GetTempPath(), "pelrinix-tests-" + Environment.ProcessId + ".txt"));
            PlayerPrefs.Reload();
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
            Application.systemLanguage = SystemLanguage.English;
            Scene.New();
        }

        public void Dispose() { Engine.throwErrors = false; }

        /// A restart of the program: a quit, on which the engine writes PlayerPrefs to disk, and a
        /// start that reads them back into an empty scene.
        protected static void Restart()
        {
            PlayerPrefs.Save();
            PlayerPrefs.Reload();
            Scene.New();
        }

        /// The collider of an object, or of a component's object.
        protected static Collider2D Col(Object o) { return o is GameObject g ? g.GetComponent<Collider2D>() : ((Component)o).GetComponent<Collider2D>(); }

        /// Two objects' colliders touch, as their shapes would meet (false if one can't touch).
        protected static bool Touch(Object a, Object b) { return Engine.Touch(Col(a), Col(b)); }

        /// Two objects' colliders part.
        protected static void Part(Object a, Object b) { Engine.Part(Col(a), Col(b)); }

        /// The hero swings: the attack key, then the weapon's contact with the target.
        protected static void Hit(Hero h, GameObject target)
        {
            Input.Press(KeyCode.Keypad4);
            Engine.Frame();
            Input.Release(KeyCode.Keypad4);
            Touch(h.weaponCollider, target);
            Part(h.weaponCollider, target);
            Engine.Frame();
        }

        /// Frames run until the game makes the condition true (false if it never does).
        protected static bool Until(Func<bool> cond, int frames = 200)
        {
            for (int i = 0; i < frames && !cond(); i++) Engine.Frame();
            return cond();
        }

        /// The live objects the game spawned from the prefab of that name.
        protected static List<GameObject> Spawned(string prefab)
        {
            return Engine.Objects.Where(g => g.name == prefab + "(Clone)").ToList();
        }

        /// Two strikes at an enemy of a room (Scene.Enemy): the first takes 10 of its 15 health, the
        /// second, dealt by a hurt hero, kills. Its death step pays out through the hero, once: its
        /// experience, its counter and the bestiary, a heart (unless it has no heart roll) and the
        /// trophy its controller names.
        protected static void KillPaysOut(Hero h, MonoBehaviour enemy, Func<EnemyKills, int> kills, bool heart = true)
        {
            EnemyStats s = enemy.GetComponent<EnemyStats>();
            s.Health = 15;
            Hit(h, enemy.gameObject);
            Assert.Equal(5f, s.Health);
            Engine.Run(40);
            h.stats.health = 10;
            Random.InitState(3);
            Hit(h, enemy.gameObject);
            Engine.Run(10);
            Assert.Equal(25f, h.stats.Exp);
            Assert.Equal(1, h.statistics.EnemiesKilled);
            Assert.Equal(1, h.statistics.EnemiesFound);
            Assert.Equal(1, kills(h.kills));
            Assert.Equal("1", s.killsText.text);
            Assert.True(s.bestiaryButton.interactable && s.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen);
            Assert.True(s.trophyText.GetComponent<EnemyBestiary>().IsOpen);
            Assert.Equal(heart ? 1 : 0, Spawned("heart").Count);
            GetEnquip trophy = Assert.Single(Spawned("trophy")).GetComponent<GetEnquip>();
            Assert.Same(enemy.GetType().GetField("trophyScript").GetValue(enemy), trophy.itemScript);
            Assert.Equal(1, h.statistics.EquipmentsDropped + h.statistics.ItemsDropped);
        }
    }
}
