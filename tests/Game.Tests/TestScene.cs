// What every test shares: one test at a time (the engine is one), a PlayerPrefs file of the
// tests' own, and an empty scene to start from.
using System;
using System.IO;
using UnityEngine;
using Xunit;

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
            Example.Scene.New();
        }

        public void Dispose() { Engine.throwErrors = false; }

        /// A restart of the program: a quit, on which the engine writes PlayerPrefs to disk, and a
        /// start that reads them back into an empty scene.
        protected static void Restart()
        {
            PlayerPrefs.Save();
            PlayerPrefs.Reload();
            Example.Scene.New();
        }
    }
}
