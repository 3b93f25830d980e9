/*
 * Plays rounds through GameDriver and checks the movement limits, shooting, flys splitting, bombs,
 * contact with and without the shield, both clock modes, every powerup kind and the high-score
 * tables at game over. Round starts a round in the chosen mode and sets wavesOn false before any
 * test step. Add creates an enemy or powerup from a list field name, a type name, a texture field
 * name and a position. The tests then read or change the new object's fields and properties
 * through reflection.
 */
using System;
using System.Collections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Torvora.Tests
{
    public class RoundTests
    {
        /// <summary>
        /// uchoose 1 is the mode whose clock counts down to zero, and 2 the one that counts up, as
        /// TheClockModeEndsAtZero and TheSurvivalModeCountsUp show.
        /// </summary>
        static GameDriver Round(int uchoose = 1)
        {
            GameDriver play = new GameDriver();
            play.StartRound(uchoose);
            play.Set("wavesOn", false);
            return play;
        }

        /// <summary>
        /// Read afresh from m_position on each call, so it gives the position after the latest
        /// frame.
        /// </summary>
        static Vector2 Player(GameDriver play)
        {
            return play.Get<Vector2>("m_position");
        }

        [Fact]
        public void MovingKeepsThePlayerInsideTheArena()
        {
            using (GameDriver play = Round())
            {
                // Twenty frames of D must carry the player past x 700; 300 frames of A and 150 of
                // W then pin the player at the left and top limits, which must be exactly (132,
                // 76).
                play.Hold(Keys.D, 20);
                Assert.True(Player(play).X > 700);
                play.Hold(Keys.A, 300);
                play.Hold(Keys.W, 150);
                Assert.Equal(new Vector2(132, 76), Player(play));
            }
        }

        [Fact]
        public void ShootingAnEnemyKillsItAndScoresItsValueTimesTheMultiplier()
        {
            using (GameDriver play = Round())
            {
                // With xScore 2, a single kill that scores 50 means an ant is worth 25; the shot
                // must also count in bulletz and leave entries in points and pollens.
                play.Set("xScore", 2);
                object ant = play.Add("ants", "Ant", "AntImage", Player(play) + new Vector2(200, 0));
                // Arrow keys fire in their direction while WASD moves, so holding Right shoots at
                // the ant 200 to the right.
                play.Hold(Keys.Right, 40);
                Assert.False((bool)ant.GetType().GetProperty("isAlive").GetValue(ant));
                Assert.Equal(1, play.Get<int>("killz"));
                Assert.Equal(50, play.Get<int>("playerScore"));
                Assert.True(play.Get<int>("bulletz") > 0);
                Assert.NotEmpty(play.Get<IList>("points"));
                Assert.NotEmpty(play.Get<IList>("pollens"));
            }
        }

        [Fact]
        public void AShotFlySplitsIntoBabyFlys()
        {
            using (GameDriver play = Round())
            {
                // The fly is placed 200 above the player and slowed to 0.1 on each axis so the
                // upward shots reach it; the hit must empty flys and leave exactly three babyflys.
                object fly = play.Add("flys", "Fly", "FlyImage", Player(play) + new Vector2(0, -200));
                fly.GetType().GetField("speed").SetValue(fly, new Vector2(0.1f, 0.1f));
                play.Hold(Keys.Up, 30);
                Assert.Empty(play.Get<IList>("flys"));
                Assert.Equal(3, play.Get<IList>("babyflys").Count);
            }
        }

        [Fact]
        public void ABombSpendsOneAndKillsWhatIsInReach()
        {
            using (GameDriver play = Round())
            {
                play.Add("ants", "Ant", "AntImage", Player(play) + new Vector2(100, 0));
                play.Add("wasps", "Wasp", "WaspImage", Player(play) + new Vector2(0, 150));
                // Two enemies lie within 150 of the player and this ant lies far off at (1140,
                // 70); Space must spend one bomb from 5 to 4, and once bombOn ends exactly the two
                // near ones are dead.
                object far = play.Add("ants", "Ant", "AntImage", new Vector2(1140, 70));
                play.Press(Keys.Space);
                Assert.Equal(4, play.Get<int>("bombcount"));
                play.Until(() => !play.Get<bool>("bombOn"));
                Assert.Equal(2, play.Get<int>("killz"));
                Assert.True((bool)far.GetType().GetProperty("isAlive").GetValue(far));
            }
        }

        [Fact]
        public void ContactCostsAGiftButWithTheShieldTheEnemyDies()
        {
            using (GameDriver play = Round())
            {
                // With shield 1 and 5 seconds left, an ant placed on the player must die within
                // two frames while gift stays at its starting 3.
                play.Set("shield", 1);
                play.Set("shieldtime", 5f);
                play.Add("ants", "Ant", "AntImage", Player(play));
                play.Frames(2);
                Assert.Equal(1, play.Get<int>("killz"));
                Assert.Equal(3, play.Get<int>("gift"));

                // Without the shield the next contact must cost one gift, 3 to 2, and still remove
                // the ant, and playerOn stays true while gifts remain.
                play.Set("shield", 0);
                play.Add("ants", "Ant", "AntImage", Player(play));
                play.Until(() => play.Get<int>("gift") == 2, 300);
                Assert.True(play.Get<bool>("playerOn"));
                Assert.Empty(play.Get<IList>("ants"));
            }
        }

        [Fact]
        public void LosingTheLastGiftEndsTheRound()
        {
            using (GameDriver play = Round())
            {
                // With one gift left a single contact brings gift to 0, which must turn playerOn
                // off; after that P must not pause, so gstate stays Playing.
                play.Set("gift", 1);
                play.Add("ants", "Ant", "AntImage", Player(play));
                play.Until(() => play.Get<int>("gift") == 0, 300);
                Assert.False(play.Get<bool>("playerOn"));
                play.Press(Keys.P);
                Assert.Equal("Playing", play.Get<object>("gstate").ToString());
            }
        }

        [Fact]
        public void TheClockModeEndsAtZero()
        {
            using (GameDriver play = Round())
            {
                // Mode 1 starts the clock above 2.9 minutes; set to half a second, 40 frames must
                // bring it to exactly zero and not below, and that end must set playerOn false and
                // gift 0.
                Assert.True(play.Get<TimeSpan>("totaltime") > TimeSpan.FromMinutes(2.9));
                play.Set("totaltime", TimeSpan.FromSeconds(0.5));
                play.Frames(40);
                Assert.Equal(TimeSpan.Zero, play.Get<TimeSpan>("totaltime"));
                Assert.False(play.Get<bool>("playerOn"));
                Assert.Equal(0, play.Get<int>("gift"));
            }
        }

        [Fact]
        public void TheSurvivalModeCountsUp()
        {
            using (GameDriver play = Round(2))
            {
                TimeSpan before = play.Get<TimeSpan>("totaltime");
                // Mode 2 must add between 0.4 and 0.7 seconds over 30 frames, a window around the
                // half second that 30 steps of 1/60 second give.
                play.Frames(30);
                Assert.InRange((play.Get<TimeSpan>("totaltime") - before).TotalSeconds, 0.4, 0.7);
            }
        }

        [Fact]
        public void EachKindOfPowerupHasItsEffect()
        {
            using (GameDriver play = Round())
            {
                // Entry k is the effect expected from powerup kind k set through whichpower: 0
                // weapon 2 with bullet texture b1, 1 bouncing bullets, 2 a shield with over 5
                // seconds, 3 a sixth bomb, 4 a fourth gift, 5 double score, 6 three babys.
                Func<bool>[] effects =
                {
                    () => play.Get<int>("weapon") == 2 && play.Get<Texture2D>("BulletImage") == play.Get<Texture2D>("b1"),
                    () => play.Get<bool>("bullbounce"),
                    () => play.Get<int>("shield") == 1 && play.Get<float>("shieldtime") > 5,
                    () => play.Get<int>("bombcount") == 6,
                    () => play.Get<int>("gift") == 4,
                    () => play.Get<int>("xScore") == 2,
                    () => play.Get<bool>("babe") && play.Get<IList>("babys").Count == 3,
                };
                for (int kind = 0; kind < effects.Length; kind++)
                {
                    // Each effect must be absent before its own powerup, so the kinds run in order
                    // and no earlier kind may already have caused a later effect.
                    Assert.False(effects[kind](), "kind " + kind + " before");
                    play.Set("whichpower", kind);
                    // Placed 16 up and left of the player with its life set to 5, the powerup must
                    // be picked up within two frames and gone from powerups.
                    object powerup = play.Add("powerups", "Powerup", "PowerupImage", Player(play) - new Vector2(16, 16));
                    powerup.GetType().GetField("life").SetValue(powerup, 5f);
                    play.Frames(2);
                    Assert.Empty(play.Get<IList>("powerups"));
                    Assert.True(effects[kind](), "kind " + kind);
                }
            }
        }

        /// <summary>
        /// Rows: 150000 in mode 1 lands at rank 4 of entries, 300000 in mode 2 at rank 3 of
        /// entries1, and 500 in mode 1 ranks nowhere, shown as rank -1.
        /// </summary>
        [Theory]
        [InlineData(1, 150000, "entries", 4)]
        [InlineData(2, 300000, "entries1", 3)]
        [InlineData(1, 500, "entries", -1)]
        public void AtGameOverTheScoreLandsInItsTableAtItsRankAsGuest(int uchoose, int score, string table, int rank)
        {
            using (GameDriver play = Round(uchoose))
            {
                Game1.HighScoreData before = play.Get<Game1.HighScoreData>(table);
                // A guard is added and every star made transparent, so stars alone cannot satisfy
                // the check below for a non-black pixel in screenshot.
                play.Add("guards", "Guard", "GuardImage", new Vector2(300, 200));
                foreach (object star in play.Get<IList>("stars"))
                    star.GetType().GetField("color").SetValue(star, Color.Transparent);
                play.Set("playerScore", score);
                // playerOn false with gift 0 ends the round; after two frames Enter leads on to
                // GameOver.
                play.Set("playerOn", false);
                play.Set("gift", 0);
                play.Frames(2);
                play.Press(Keys.Enter);
                play.Until(() => play.State == "GameOver");
                RenderTarget2D shot = play.Get<RenderTarget2D>("screenshot");
                Color[] pixels = new Color[shot.Width * shot.Height];
                GameDriver.OnGameThread(() => shot.GetData(pixels));
                Assert.Contains(pixels, pixel => pixel != Color.Black);

                Game1.HighScoreData after = play.Get<Game1.HighScoreData>(table);
                for (int i = 0; i < 10; i++)
                {
                    if (i == rank)
                    {
                        Assert.Equal("Guest", after.PlayerName[i]);
                        Assert.Equal(score, after.Score[i]);
                    }
                    else
                    {
                        // Rows above the rank must be unchanged and rows below shifted down by
                        // one; with rank 4, old rows 4 to 8 become rows 5 to 9 and the old row 9
                        // drops off, while with rank -1 no row moves.
                        Assert.Equal(before.Score[rank >= 0 && i > rank ? i - 1 : i], after.Score[i]);
                    }
                }
                // Only the table of the round's own mode may gain the Guest entry.
                Game1.HighScoreData other = play.Get<Game1.HighScoreData>(table == "entries" ? "entries1" : "entries");
                Assert.DoesNotContain("Guest", other.PlayerName);

                // Once goa is set, Enter must leave GameOver for Menu in its Options state.
                play.Until(() => play.Get<bool>("goa"));
                play.Press(Keys.Enter);
                Assert.Equal("Menu", play.State);
                Assert.Equal("Options", play.Get<object>("mstate").ToString());
            }
        }
    }
}
