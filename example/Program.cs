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
            Console.WriteLine("New game asked for scene " + SceneManager.requestedScene);

            Scene.New();
            Hero h = Scene.BuildHero();
            Engine.Run(5);
            Console.WriteLine("errors: " + Engine.errors.Count);
            foreach (var e in System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(Engine.errors, x => x.GetType().Name + " " + x.StackTrace.Split('\n')[0]))) Console.WriteLine(e);
        }
    }
}
