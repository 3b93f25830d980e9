/*
 * Drives the title and options menus with key presses through GameDriver, reading the game's
 * fields by name to check the score files, the scores view, the music and sound volume items, mode
 * choice, pause and its exit, and the buy item.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Torvora.Tests
{
    public class MenuTests
    {
        [Fact]
        public void ConfirmAtTheTitleWritesBothDefaultTablesAndTheScoresItemShowsThem()
        {
            using (GameDriver play = new GameDriver())
            {
                play.ToOptions();
                // The two file names differ only by a final s, so both checks are needed to catch
                // either file missing.
                Assert.True(File.Exists(Path.Combine(play.SaveFolder, "Firefly", "Firefly_Score")));
                Assert.True(File.Exists(Path.Combine(play.SaveFolder, "Firefly", "Firefly_Scores")));

                // One Right and Enter must set changeon; the default rows are then read from both
                // tables: the first name of entries and the tenth score of entries1.
                play.Press(Keys.Right, Keys.Enter);
                Assert.True(play.Get<bool>("changeon"));
                Assert.Equal("ZenveRo#1", play.Get<Game1.HighScoreData>("entries").PlayerName[0]);
                Assert.Equal(1000, play.Get<Game1.HighScoreData>("entries1").Score[9]);

                // While that view is open, Right must switch leveltype to 2, and Escape must close
                // the view and clear changeon.
                play.Press(Keys.Right);
                Assert.Equal(2, play.Get<int>("leveltype"));
                play.Press(Keys.Escape);
                Assert.False(play.Get<bool>("changeon"));
            }
        }

        [Fact]
        public void VolumeItemsMoveInTensAndStopAtTheEnds()
        {
            using (GameDriver play = new GameDriver())
            {
                play.ToOptions();
                play.Press(Keys.Right, Keys.Right, Keys.Enter);
                Assert.True(play.Get<bool>("musicbool"));
                play.Press(Keys.Down);
                // One Down gives 0.9 and three Ups from there give 1, not 1.2, so the music volume
                // moves in tenths and stops at the top.
                Assert.Equal(0.9f, MediaPlayer.Volume, 3);
                play.Press(Keys.Up, Keys.Up, Keys.Up);
                Assert.Equal(1f, MediaPlayer.Volume, 3);
                play.Press(Keys.Escape);

                play.Press(Keys.Right, Keys.Enter);
                Assert.True(play.Get<bool>("sfxbool"));
                // Twelve Downs are more than the ten steps down from full, so the master volume
                // must stop at 0, and mysfx must also read 0.
                for (int i = 0; i < 12; i++)
                    play.Press(Keys.Down);
                Assert.Equal(0f, SoundEffect.MasterVolume, 3);
                Assert.Equal(0, play.Get<int>("mysfx"));
                play.Press(Keys.Escape);
                Assert.False(play.Get<bool>("sfxbool"));
                // SoundEffect.MasterVolume is static and so outlives this GameDriver; it is set
                // back to 1 so that later tests do not start muted.
                SoundEffect.MasterVolume = 1f;
            }
        }

        [Fact]
        public void ModeChoiceStartsARoundInTheChosenModeAndBackLeavesIt()
        {
            using (GameDriver play = new GameDriver())
            {
                play.ToOptions();
                play.Press(Keys.Enter);
                // Input for the mode choice is sent only once transOn is 2 and shake is false;
                // Escape must then run transOn back to 0 and stay in Menu.
                play.Until(() => play.Get<int>("transOn") == 2 && !play.Get<bool>("shake"));
                play.Press(Keys.Escape);
                play.Until(() => play.Get<int>("transOn") == 0);
                Assert.Equal("Menu", play.State);

                play.Press(Keys.Enter);
                play.Until(() => play.Get<int>("transOn") == 2 && !play.Get<bool>("shake"));
                // Three Rights and Enter must pick the mode that sets leveltype 2, enter InGame in
                // Playing and turn fps on.
                play.Press(Keys.Right, Keys.Right, Keys.Right, Keys.Enter);
                Assert.Equal("InGame", play.State);
                Assert.Equal("Playing", play.Get<object>("gstate").ToString());
                Assert.Equal(2, play.Get<int>("leveltype"));
                Assert.True(play.Get<bool>("fps"));
                play.Until(() => play.Get<int>("transOn") == 0);
            }
        }

        [Fact]
        public void PauseResumesAndItsExitReturnsToTheTitle()
        {
            using (GameDriver play = new GameDriver())
            {
                play.StartRound(1);

                play.Press(Keys.P);
                Assert.Equal("Paused", play.Get<object>("gstate").ToString());
                play.Press(Keys.Enter);
                Assert.Equal("Playing", play.Get<object>("gstate").ToString());

                // Escape reopens the pause menu, and four Rights with Enter choose its exit;
                // menubool is false at once and turns true again only once Menu is reached.
                play.Press(Keys.Escape, Keys.Right, Keys.Right, Keys.Right, Keys.Right, Keys.Enter);
                Assert.False(play.Get<bool>("menubool"));
                play.Until(() => play.State == "Menu");
                Assert.Equal("Start", play.Get<object>("mstate").ToString());
                Assert.True(play.Get<bool>("menubool"));
            }
        }

        [Fact]
        public void BuyLeavesTheGameInTrial()
        {
            using (GameDriver play = new GameDriver())
            {
                play.ToOptions();
                // After six Rights the selection must be item 5; Enter there must leave
                // Guide.IsTrialMode true and the game in Menu.
                for (int i = 0; i < 6; i++)
                    play.Press(Keys.Right);
                Assert.Equal(5, play.MenuItem);
                play.Press(Keys.Enter);
                Assert.True(Guide.IsTrialMode);
                Assert.Equal("Menu", play.State);
            }
        }
    }
}
