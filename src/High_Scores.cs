/*
 * Draws the high-score screen as part of Game1 in this order: background, a drifting star field, a
 * score table chosen by leveltype, bouncing title letters, then an overlay and a column header, so
 * later items paint over earlier ones. Table rows come from HighScoreData, whose parallel arrays
 * hold the name, score, level and bullet count for each rank. The row that matches the current run
 * is redrawn in blendedColor, and the trumpet sound plays once for it. The letter animation keeps
 * its state in bounce and bounceBool between calls and advances one step per call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;


namespace Torvora
    {
        public partial class Game1 : Microsoft.Xna.Framework.Game

        {

        #region HighScore


        /// <summary>
        /// Keeps one Random instance for the whole program, reached as RandomManager.Random.
        /// </summary>
        public static class RandomManager
        {
            public static Random Random = new Random();
        }


        /// <summary>
        /// Stores a table as parallel arrays with one slot per row. Index i in PlayerName, Score,
        /// Level and Bullet belongs to the same row, and Count is the number of rows the drawing
        /// loops walk.
        /// </summary>
        public struct HighScoreData
        {
            public string[] PlayerName;
            public int[] Score;
            public int[] Level;
            public int[] Bullet;
            public int Count;

            /// <summary>
            /// Allocates all four arrays at length count, so names start null and all numbers start
            /// at zero.
            /// </summary>
            public HighScoreData(int count)
            {
                PlayerName = new string[count];
                Score = new int[count];
                Level = new int[count];
                Bullet = new int[count];
                Count = count;
            }
        }


        /// <summary>
        /// Issues only SpriteBatch Draw and DrawString calls, so it has to run between that batch's
        /// Begin and End.
        /// </summary>
        private void highscorebatch()
            {

            // Draws the end image from the top-left corner, scaled ten times, with no tint,
            // rotation or flip.
            spriteBatch.Draw(theend, new Vector2(0, 0), null, new Color(255, 255, 255, 255), 0, new Vector2(0, 0), 10.00f, SpriteEffects.None, 0);



            // Starts at a quarter of the viewport on each axis. For a 1280x720 viewport this is
            // (320, 180), and the row cursor highScorePosition2 then starts at (370, 200).
            Vector2 highScorePosition = new Vector2(this.GraphicsDevice.Viewport.Width / 4, this.GraphicsDevice.Viewport.Height / 4);
            Vector2 highScorePosition2 = new Vector2(highScorePosition.X + 50, highScorePosition.Y + 20);



            #region Stars

            // Shifts each star down by a share of spacemove that depends on its size: sizes up to
            // 1.3 and above 1.6 use one fifth, and sizes in between use one tenth. With spacemove
            // 100, a star of size 1.5 moves 10 pixels and a star of size 2.0 moves 20. Each star
            // is centered on its position through the texture-center origin.
            foreach (Star star in stars)
            {
                if (star.size <= 1.3)
                {
                    spriteBatch.Draw(StarImage, new Vector2(star.position.X, star.position.Y + spacemove / 5), null,
                        star.color,
                        0, new Vector2(StarImage.Width / 2, StarImage.Height / 2), star.size, SpriteEffects.None, 0);
                }
                if (star.size > 1.3 && star.size <= 1.6)
                {
                    spriteBatch.Draw(StarImage, new Vector2(star.position.X, star.position.Y + spacemove / 10), null,
                        star.color,
                        0, new Vector2(StarImage.Width / 2, StarImage.Height / 2), star.size, SpriteEffects.None, 0);

                }
                if (star.size > 1.6)
                {
                    spriteBatch.Draw(StarImage, new Vector2(star.position.X, star.position.Y + spacemove / 5), null,
                        star.color,
                        0, new Vector2(StarImage.Width / 2, StarImage.Height / 2), star.size, SpriteEffects.None, 0);
                }
            }
            #endregion


            // Draws the table only when a save device exists and reports ready; otherwise the
            // screen shows no rows.
            if (Global.SaveDevice != null &&
                   Global.SaveDevice.IsReady)
            {

                    // leveltype 1 reads entries and leveltype 2 reads entries1; any other value
                    // draws no table.
                    if (leveltype == 1)
                    {

                        // rank[i] is read alongside entries, so rank needs at least entries.Count
                        // strings.
                        for (int i = 0; i < entries.Count; i++)
                        {


                            // An origin at half the line height centers each string vertically on
                            // the row's Y.
                            Vector2 origin = new Vector2(0, menuFont.LineSpacing / 2);

                            // Places the columns relative to the row cursor. With the cursor at X
                            // 370, rank sits at 170, the name at 270, the score at 630, the level
                            // at 830 and the bullet count at 1030.
                            Vector2 ranking = new Vector2(highScorePosition2.X - 200, highScorePosition2.Y);
                            Vector2 playernamez = new Vector2(highScorePosition2.X + 260, highScorePosition2.Y);
                            Vector2 playerscore = new Vector2(playernamez.X + 200, playernamez.Y);
                            Vector2 playerLevel = new Vector2(playerscore.X + 200, playerscore.Y);

                            spriteBatch.DrawString(menuFont, rank[i], ranking,
                                Color.White, 0, origin, 1.0f, SpriteEffects.None, 0);

                            // A null name leaves that cell blank instead of passing null to
                            // DrawString.
                            if (entries.PlayerName[i] != null)
                            {
                                spriteBatch.DrawString(menuFont, entries.PlayerName[i],
                                    new Vector2(highScorePosition2.X - 100, highScorePosition2.Y),
                                    Color.White, 0, origin, 1.0f, SpriteEffects.None, 0);

                            }

                            spriteBatch.DrawString(menuFont, entries.Score[i].ToString(),
                                playernamez,
                                Color.White, 0, origin, 1.0f, SpriteEffects.None, 0);

                            spriteBatch.DrawString(menuFont, entries.Level[i].ToString(),
                            playerscore,
                             Color.White, 0, origin, 1.0f, SpriteEffects.None, 0);

                            spriteBatch.DrawString(menuFont, entries.Bullet[i].ToString(),
                                playerLevel,
                                Color.White, 0, origin, 1.0f, SpriteEffects.None, 0);

                            // A row matches the current run only when its level equals killz, its
                            // bullet count equals bulletz and its score equals playerScore. A
                            // matching row is drawn again on top in blendedColor so it stands out
                            // from the white rows.
                            if (killz == entries.Level[i] && bulletz == entries.Bullet[i] && playerScore == entries.Score[i])
                            {

                                // trumpets stays true after the first match, so later frames
                                // showing the same match do not replay the sound.
                                if (trumpets == false)
                                {
                                    sfxtrump.Play(0.5f, 0.0f, 0.0f);
                                    trumpets = true;
                                }

                                spriteBatch.DrawString(menuFont, rank[i], ranking,
                                    blendedColor, 0, origin, 1.0f, SpriteEffects.None, 0);

                                if (entries.PlayerName[i] != null)
                                {
                                    spriteBatch.DrawString(menuFont, entries.PlayerName[i],
                                        new Vector2(highScorePosition2.X - 100, highScorePosition2.Y),
                                        blendedColor, 0, origin, 1.0f, SpriteEffects.None, 0);

                                }

                                spriteBatch.DrawString(menuFont, entries.Score[i].ToString(),
                                    playernamez,
                                    blendedColor, 0, origin, 1.0f, SpriteEffects.None, 0);

                                spriteBatch.DrawString(menuFont, entries.Level[i].ToString(),
                                playerscore,
                                 blendedColor, 0, origin, 1.0f, SpriteEffects.None, 0);

                                spriteBatch.DrawString(menuFont, entries.Bullet[i].ToString(),
                                    playerLevel,
                                    blendedColor, 0, origin, 1.0f, SpriteEffects.None, 0);



                            }

                            // Moves the cursor down one line per row.
                            highScorePosition2.Y += menuFont.LineSpacing;

                        }
                    }
                    #region Level 2
                    // Uses the same layout and matching rules as leveltype 1, but reads entries1.
                    if (leveltype == 2)
                    {

                        for (int i = 0; i < entries1.Count; i++)
                        {


                            Vector2 origin = new Vector2(0, menuFont.LineSpacing / 2);

                            Vector2 ranking = new Vector2(highScorePosition2.X - 200, highScorePosition2.Y);
                            Vector2 playernamez = new Vector2(highScorePosition2.X + 260, highScorePosition2.Y);
                            Vector2 playerscore = new Vector2(playernamez.X + 200, playernamez.Y);
                            Vector2 playerLevel = new Vector2(playerscore.X + 200, playerscore.Y);

                            spriteBatch.DrawString(menuFont, rank[i], ranking,
                            Color.White, 0, origin, 1.0f, SpriteEffects.None, 0);

                            if (entries1.PlayerName[i] != null)
                            {
                                spriteBatch.DrawString(menuFont, entries1.PlayerName[i],
                                    new Vector2(highScorePosition2.X - 100, highScorePosition2.Y),
                                    Color.White, 0, origin, 1.0f, SpriteEffects.None, 0);

                            }

                            spriteBatch.DrawString(menuFont, entries1.Score[i].ToString(),
                                playernamez,
                                Color.White, 0, origin, 1.0f, SpriteEffects.None, 0);

                            spriteBatch.DrawString(menuFont, entries1.Level[i].ToString(),
                            playerscore,
                             Color.White, 0, origin, 1.0f, SpriteEffects.None, 0);

                            spriteBatch.DrawString(menuFont, entries1.Bullet[i].ToString(),
                                playerLevel,
                                Color.White, 0, origin, 1.0f, SpriteEffects.None, 0);

                            if (killz == entries1.Level[i] && bulletz == entries1.Bullet[i] && playerScore == entries1.Score[i])
                            {

                                if (trumpets == false)
                                {
                                    sfxtrump.Play(0.5f, 0.0f, 0.0f);
                                    trumpets = true;
                                }

                                spriteBatch.DrawString(menuFont, rank[i], ranking,
                                    blendedColor, 0, origin, 1.0f, SpriteEffects.None, 0);

                                if (entries1.PlayerName[i] != null)
                                {
                                    spriteBatch.DrawString(menuFont, entries1.PlayerName[i],
                                        new Vector2(highScorePosition2.X - 100, highScorePosition2.Y),
                                        blendedColor, 0, origin, 1.0f, SpriteEffects.None, 0);

                                }

                                spriteBatch.DrawString(menuFont, entries1.Score[i].ToString(),
                                    playernamez,
                                    blendedColor, 0, origin, 1.0f, SpriteEffects.None, 0);

                                spriteBatch.DrawString(menuFont, entries1.Level[i].ToString(),
                                playerscore,
                                 blendedColor, 0, origin, 1.0f, SpriteEffects.None, 0);

                                spriteBatch.DrawString(menuFont, entries1.Bullet[i].ToString(),
                                    playerLevel,
                                    blendedColor, 0, origin, 1.0f, SpriteEffects.None, 0);



                            }

                            highScorePosition2.Y += menuFont.LineSpacing;

                        }
                    }
                    #endregion
                
                }



            #region Bounce Letters
            // Each letter climbs from 0 to 20 and falls back, one step per call. bounceBool[i]
            // marks the falling phase and flips at 20 and at 0. Letter i moves up only while
            // letter i-1 is above 10, and moves down only while letter i-1 is below 10.
            for (int i = 0; i < letters1.Length; i++)
                {



                    // Letters after the first follow only their left neighbour, so the wave
                    // travels rightward.
                    if (i > 0)
                    {
                        if (bounceBool[i] == false)
                        {
                            if (bounce[i - 1] > 10)
                            {
                                if (bounce[i] < 20)
                                {
                                    bounce[i]++;
                                }
                                else
                                {
                                    bounceBool[i] = true;
                                }
                            }
                        }
                        else if (bounceBool[i] == true)
                        {
                            if (bounce[i - 1] < 10)
                            {
                                if (bounce[i] > 0)
                                {
                                    bounce[i]--;
                                }
                                else
                                {
                                    bounceBool[i] = false;
                                }
                            }
                        }
                    }
                    else if (bounceBool[i] == false && bounceBool[i + 1] == false)
                    {
                        // The first letter climbs while both it and the second letter are in the
                        // rising phase. At 20 it waits for bounce[9] to reach 20 before it starts
                        // falling, so bounce needs at least ten entries and bounceBool at least
                        // two.
                        if (bounce[i] < 20)
                        {
                            bounce[i]++;
                        }
                        else if (bounce[9] == 20)
                        {
                            bounceBool[i] = true;
                        }
                    }
                    else if (bounce[i] > 0)
                    {
                        // If the first or second letter is falling, the first letter steps down to
                        // 0 and then rejoins the rising phase.
                        bounce[i]--;
                    }
                    else
                    {
                        bounceBool[i] = false;
                    }

                    // Letters sit 50 pixels apart starting at (430, 50) and lift by bounce/4, so a
                    // bounce of 20 raises a letter 5 pixels.
                    spriteBatch.DrawString(menuFont, letters1[i],
                        new Vector2(430, 50) + new Vector2(50 * i, -bounce[i] / 4), blendedColor);
                }
                #endregion

            #region Vegas
                // The overlay and header are drawn last so they paint over the table and the
                // letters.
                spriteBatch.Draw(hitable, new Vector2(0f, 0f), Color.White);

            spriteBatch.DrawString(menuFont, "          Name                           Score           Kills            Bullets",
                                    new Vector2(170f, 130f), blendedColor);
                #endregion

        }
#endregion


    public enum GameState
    {
        Intro,
        Menu,
        InGame,
        GameOver
    }

    public enum InGameState
    {
        Playing,
        Paused,
    }

    public enum InMenuState
    {
        Start
    }

    public enum MenuState
    {
        Start,
        Options,
        Exit
    }

    }
    }
