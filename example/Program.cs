// The start: plays the engine's part. It builds the main menu from the game's classes, clicks
// New game, builds the scene that the game then asks for (the hero with his parts), runs frames
// with key presses and prints what the game's own code changed.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Scene.New();
            Menu menu = Scene.BuildMenu();
            Engine.Frame();
            Scene.Click(menu.newGame);
            int scene = SceneManager.requestedScene;
            Console.WriteLine("New game asked for scene " + scene);
            // GetInt's default of 1 makes a missing key print "on", so only a stored 0 prints
            // "off".
            Console.WriteLine("PlayerPrefs after New game: sound " + (PlayerPrefs.GetInt("sound", 1) == 0 ? "off" : "on") + ", music " + (PlayerPrefs.GetInt("music", 1) == 0 ? "off" : "on")
                + " Prolog=" + PlayerPrefs.GetInt("Prolog") + " LoadScene set=" + PlayerPrefs.HasKey("LoadScene"));

            Scene.New();
            Hero h = Scene.BuildHero();
            // Ground puts a Ground-tagged collider one unit below groundCheck and already touching
            // it, so the hero starts standing.
            BoxCollider2D ground = Scene.Ground(h.groundCheck);
            KnightCont knight = Scene.BuildEnemy<KnightCont>(h, 37, new Vector2(6, 0), 8);
            knight.expForKill = 150;
            Engine.Run(2);
            Print("Scene " + scene + " built", h);

            Input.Press(KeyCode.RightArrow);
            Engine.Run(25);
            Print("Walking right", h);
            Input.Release(KeyCode.RightArrow);
            Engine.Frame();

            Input.Press(KeyCode.Keypad1);
            Engine.Run(5);
            Engine.Part(h.groundCheck, ground);
            Engine.Run(5);
            Print("Jumping", h);
            Input.Release(KeyCode.Keypad1);
            Engine.Touch(h.groundCheck, ground);
            Engine.Run(2);

            Scene.Tap(KeyCode.Keypad4);
            Engine.Run(5);
            Print("Attacking", h);
            // The weapon's collider is made to touch the knight's, so the hit lands without moving
            // either body.
            Engine.Touch(h.weaponCollider.GetComponent<BoxCollider2D>(), knight.GetComponent<BoxCollider2D>());
            Engine.Run(30);
            // Health comes from the knight's EnemyStats, and the kill count from the hero's kills
            // record.
            Print("Knight hit (health " + knight.GetComponent<EnemyStats>().Health + ", knight kills " + h.kills.knight + ")", h);
            Console.WriteLine("Script errors: " + Engine.errors.Count);
        }

        static void Print(string what, Hero h)
        {
            // F2 rounds attackAnim to two decimals.
            Console.WriteLine(what + ": position " + h.go.transform.position + ", facing right " + h.ctl.rotateRight
                + ", health " + h.stats.health + ", mana " + h.stats.mana + ", level " + h.stats.level + ", gold " + h.stats.gold
                + ", Run " + h.go.GetComponent<Animator>().GetBool("Run") + ", attack " + h.ctl.attack + ", attackAnim " + h.ctl.attackAnim.ToString("F2"));
        }
    }
}
