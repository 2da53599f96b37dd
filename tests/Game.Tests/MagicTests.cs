using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MagicTests : TestScene
    {
        Hero h;
        Magic m;
        EnemyStats knight;

        /// The hero with a staff and book number n (its level loaded as a save holds it) and a
        /// knight before him; the book has climbed to its level after the first frames.
        void Start(int n, int level)
        {
            h = Scene.BuildHero();
            m = Scene.BuildMagic(h, n, level);
            knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(6, 0), 100000).GetComponent<EnemyStats>();
            Engine.Run(level + 2);
            Assert.Equal(level, m.Book(n).level);
        }

        /// The spells the game spawned under the room's holder, by prefab name.
        List<GameObject> Spawned(string prefab)
        {
            Transform holder = h.rooms.GetComponent<ObjectDestroyed>().destrEffect.transform.parent;
            return Engine.Objects.Where(g => g.name == prefab + "(Clone)" && g.transform.parent == holder).ToList();
        }

        /// The spell touches the knight; what he lost.
        float Hit(GameObject spell)
        {
            float before = knight.Health;
            Assert.True(Engine.Touch(spell.GetComponent<Collider2D>(), knight.GetComponent<Collider2D>()));
            Engine.Part(spell.GetComponent<Collider2D>(), knight.GetComponent<Collider2D>());
            return before - knight.Health;
        }

        /// The cooldown picture is shown, counts down, and is hidden again once the time is over.
        void CoolsDown(Image img, int framesLeft)
        {
            Assert.True(img.gameObject.activeSelf);
            Assert.True(img.fillAmount < 1);
            Engine.Run(framesLeft);
            Assert.False(img.gameObject.activeSelf);
            Assert.Equal(1f, img.fillAmount);
        }

        [Fact]
        public void FireBookCastsFireballShieldAndFireRain()
        {
            Start(1, 4);
            float mana = h.stats.mana;

            Scene.Tap(KeyCode.Keypad7);
            Engine.Run(12);
            GameObject ball = Assert.Single(Spawned("FireBall"));
            Assert.Equal(Arrow.DamageType.fire, ball.GetComponent<Arrow>().damageType);
            Assert.Equal(mana - 14, h.stats.mana, 3);
            Assert.Equal(14f, Hit(ball), 3);                 // 10 damage x 140 %
            Assert.Equal("100%", knight.ResistFireText.text);
            Assert.Equal(14f, m.Book(1).Exp, 3);
            CoolsDown(h.magic.FireSkill_1_CooldownImage, 60);

            mana = h.stats.mana;
            Scene.Tap(KeyCode.Keypad8);
            Engine.Run(20);
            Assert.True(h.magic.FireShield_lvl_4.activeSelf);
            Assert.True(h.stats.mana < mana);
            Scene.Tap(KeyCode.Keypad8);
            Assert.False(h.magic.FireShield_lvl_4.activeSelf);
            Assert.False(h.magic.FireSkill_2_Use);

            mana = h.stats.mana;
            Input.Press(KeyCode.Keypad9);
            Engine.Run(30);
            Input.Release(KeyCode.Keypad9);
            Engine.Run(2);
            Assert.False(h.magic.FireSkill_3_Use);
            List<GameObject> rain = Spawned("FireRain");
            Assert.True(rain.Count >= 5);
            Assert.True(h.stats.mana <= mana - 3 * 3);          // 3 mana each 0.1 s
            Assert.Equal(3f, Hit(rain[0]), 3);               // 10 x 30 %
        }
    }
}
