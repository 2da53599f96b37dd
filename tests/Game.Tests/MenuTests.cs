/*
 * Drives the main menu through built scenes and checks what its buttons leave behind: PlayerPrefs,
 * the quality level, the quit and URL flags, and the scene SceneManager is asked to load. Each
 * test builds a Menu with Scene.BuildMenu and runs one Engine.Frame before using it, so the menu's
 * start-up work is done first. Prefs set before the build stand in for an earlier game's save. The
 * sound test then uses Restart and a second build to show that the switches are read back at the
 * next start.
 */
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class MenuTests : TestScene
    {
        [Fact]
        public void NewGameKeepsSettingsWipesTheRestAndAsksForSceneOne()
        {
            // The prefs mix settings (sound, BossRush) with game progress (LoadScene, Gold). The
            // asserts below expect New Game to keep the first kind and delete the second.
            PlayerPrefs.SetInt("sound", 0);
            PlayerPrefs.SetInt("BossRush", 1);
            PlayerPrefs.SetInt("LoadScene", 4);
            PlayerPrefs.SetInt("Gold", 500);
            Menu m = Scene.BuildMenu();
            Engine.Frame();

            Scene.Click(m.newGame);

            Assert.Equal(1, SceneManager.requestedScene);
            Assert.Equal(0, PlayerPrefs.GetInt("sound"));
            // music is never set in this test, so the default of 1 passes unless New Game writes
            // 0. Prolog is read with -1 as its default, so only a written 0 passes.
            Assert.NotEqual(0, PlayerPrefs.GetInt("music", 1));
            Assert.Equal(1, PlayerPrefs.GetInt("BossRush"));
            Assert.Equal(0, PlayerPrefs.GetInt("Prolog", -1));
            Assert.False(PlayerPrefs.HasKey("Gold"));
            Assert.False(PlayerPrefs.HasKey("LoadScene"));
        }

        [Fact]
        public void ContinueAsksForTheSavedSceneOrStartsAnew()
        {
            // With no LoadScene saved, Continue acts like New Game: it asks for scene 1 and writes
            // Prolog as 0. Later, with LoadScene 5 and Prolog 1, it asks for scene 5 and leaves
            // Prolog at 1.
            Menu m = Scene.BuildMenu();
            Engine.Frame();
            Scene.Click(m.continueGame);
            Assert.Equal(1, SceneManager.requestedScene);
            Assert.Equal(0, PlayerPrefs.GetInt("Prolog", -1));

            PlayerPrefs.SetInt("LoadScene", 5);
            PlayerPrefs.SetInt("Prolog", 1);
            Scene.Click(m.continueGame);
            Assert.Equal(5, SceneManager.requestedScene);
            Assert.Equal(1, PlayerPrefs.GetInt("Prolog"));
        }

        [Fact]
        public void QualityQuitAndLinks()
        {
            Menu m = Scene.BuildMenu();
            Engine.Frame();
            // Quality levels 0 and 1 are set from two different menu parts. Each link call
            // overwrites Application.openedURL, so every check looks only for a substring of the
            // latest one.
            m.load.LowQuality();
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            m.sound.DefaultQuality();
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            m.load.q();
            Assert.True(Application.quitRequested);
            m.load.moreGames();
            Assert.Contains("developer", Application.openedURL);
            m.load.vk();
            Assert.Contains("vk.com", Application.openedURL);
            m.load.yt();
            Assert.Contains("youtube", Application.openedURL);
        }

        [Fact]
        public void SoundAndMusicSwitchesMuteAndAreRememberedAtTheNextStart()
        {
            Menu m = Scene.BuildMenu();
            Engine.Frame();
            // A first start with no sound pref leaves sound at 1 and the source unmuted. After
            // both are switched off, soundFalse shows and musicTrue hides. The second build after
            // Restart starts muted, so the choice was stored.
            Assert.Equal(1, PlayerPrefs.GetInt("sound"));
            Assert.False(m.sound.GetComponent<AudioSource>().mute);

            m.sound.soundOff();
            m.sound.musicOff();
            Assert.True(m.sound.GetComponent<AudioSource>().mute);
            Assert.True(m.sound.musicObj.GetComponent<AudioSource>().mute);
            Assert.True(m.sound.soundFalse.activeSelf);
            Assert.False(m.sound.musicTrue.activeSelf);

            Restart();
            Menu again = Scene.BuildMenu();
            Engine.Frame();
            Assert.True(again.sound.GetComponent<AudioSource>().mute);
            Assert.True(again.sound.musicObj.GetComponent<AudioSource>().mute);

            again.sound.soundOn();
            again.sound.musicOn();
            Assert.False(again.sound.GetComponent<AudioSource>().mute);
            Assert.False(again.sound.musicObj.GetComponent<AudioSource>().mute);
            Assert.Equal(1, PlayerPrefs.GetInt("music"));
        }

        [Fact]
        public void BossRushButtonOpensOnlyAfterTheGameIsCleared()
        {
            Menu m = Scene.BuildMenu();
            Engine.Frame();
            // Without the BossRush pref the button stays locked. With BossRush set to 1 and a new
            // scene, it opens, reads Boss Rush and asks for scene 10.
            Assert.False(m.bossRushButton.interactable);

            PlayerPrefs.SetInt("BossRush", 1);
            Scene.New();
            Menu cleared = Scene.BuildMenu();
            Engine.Frame();
            Assert.True(cleared.bossRushButton.interactable);
            Assert.Equal("Boss Rush", cleared.bossRush.brText.text);
            Scene.Click(cleared.bossRushButton);
            Assert.Equal(10, SceneManager.requestedScene);
        }
    }
}
