#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Torvora
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Input

        bool KeyPressed(Keys key)
        {
            return currentKeyboardState.IsKeyDown(key) && lastKeyboardState.IsKeyUp(key);
        }

        bool ButtonPressed(Buttons button)
        {
            return currentGamePadState.IsButtonDown(button) && lastGamePadState.IsButtonUp(button);
        }

        bool ConfirmPressed()
        {
            return KeyPressed(Keys.Enter) || ButtonPressed(Buttons.A) || ButtonPressed(Buttons.Start);
        }

        bool BackPressed()
        {
            return KeyPressed(Keys.Escape) || KeyPressed(Keys.Back) || ButtonPressed(Buttons.B);
        }

        bool PausePressed()
        {
            return KeyPressed(Keys.P) || KeyPressed(Keys.Escape) || ButtonPressed(Buttons.Start);
        }

        bool LeftPressed()
        {
            return KeyPressed(Keys.Left) || ButtonPressed(Buttons.DPadLeft) || ButtonPressed(Buttons.LeftThumbstickLeft);
        }

        bool RightPressed()
        {
            return KeyPressed(Keys.Right) || ButtonPressed(Buttons.DPadRight) || ButtonPressed(Buttons.LeftThumbstickRight);
        }

        bool UpPressed()
        {
            return KeyPressed(Keys.Up) || ButtonPressed(Buttons.DPadUp) || ButtonPressed(Buttons.LeftThumbstickUp);
        }

        bool DownPressed()
        {
            return KeyPressed(Keys.Down) || ButtonPressed(Buttons.DPadDown) || ButtonPressed(Buttons.LeftThumbstickDown);
        }

        #endregion

        /// <summary>
        /// Moves the game on by one frame: reads the input and drives everything that Draw shows.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            HandleInput();
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            #region Colours

            colorChangeTimer += elapsed;
            if (colorChangeTimer >= 1f)
            {
                colorChangeTimer = 0f;
                colorIndex = nextColorIndex;
                nextColorIndex = (nextColorIndex + 1) % changingColors.Length;
            }
            blendedColor = Color.Lerp(changingColors[colorIndex], changingColors[nextColorIndex], colorChangeTimer);

            mFadeDelay -= gameTime.ElapsedGameTime.TotalSeconds;
            if (mFadeDelay <= 0)
            {
                mFadeDelay = .035;
                mAlphaValue += mFadeIncrement;
                if (mAlphaValue >= 255 || mAlphaValue <= 0)
                {
                    mFadeIncrement = -mFadeIncrement;
                }
            }

            blockRotation += 0.05f;

            colorblinkran = random.Next(0, 10);
            if (colorblinkran == 0)
            {
                colorblink = colorblink == Color.White ? Color.Transparent : Color.White;
            }

            ffcolorran = random.Next(0, 30);
            if (ffcolorran == 0 || ffcolor.A == 0)
            {
                ffcolor = new Color(random.Next(128, 256), random.Next(128, 256), random.Next(128, 256));
            }

            #endregion

            #region Stars

            if (stars.Count == 0)
            {
                for (int i = 0; i < 150; i++)
                {
                    Star star = new Star(StarImage);
                    star.position = new Vector2(random.Next(0, 1280), random.Next(0, 720));
                    star.size = 1f + (float)random.NextDouble();
                    staralpharan = random.Next(50, 256);
                    star.color = new Color(255, 255, 255, staralpharan);
                    star.Create();
                    stars.Add(star);
                }
            }

            spacemove += 1f;
            foreach (Star star in stars)
            {
                divisor = (star.size > 1.3 && star.size <= 1.6) ? 10.0f : 5.0f;
                if (star.position.Y + spacemove / divisor > 720)
                {
                    star.position.Y -= 720;
                }
            }

            #endregion

            #region Particles

            for (int i = 0; i < particleEngine10s.Count; i++)
            {
                particleEngine10s[i].Update();
                particleEngine10s[i].ExpoTimer += elapsed;
                if (particleEngine10s[i].ExpoTimer >= particleEngine10s[i].ExpoTimerTime)
                {
                    particleEngine10s[i].Kill();
                }
                if (!particleEngine10s[i].isAlive && particleEngine10s[i].particles.Count == 0)
                {
                    particleEngine10s.RemoveAt(i);
                    i--;
                }
            }

            #endregion

            #region Transitions

            if (transOn == 3)
            {
                transYa = Math.Max(transYa - 15, -450);
                transYb = Math.Min(transYb + 15, 450);
                if (transYa == -450)
                {
                    transOn = 0;
                }
            }

            #endregion

            //********************************************
            //************ UPDATE LOGOS ******************
            //********************************************

            if (currentGameState == GameState.Intro)
            {
                if (splash == 1)
                {
                    splash_screen.Update(gameTime);
                    if (splash_screen.introend)
                    {
                        ToMenu(MenuState.Start);
                    }
                }
                else
                {
                    if (!vidbool)
                    {
                        videoPlayer.Play(logo);
                        vidbool = true;
                    }
                    else if (videoPlayer.State == MediaState.Stopped)
                    {
                        ToMenu(MenuState.Start);
                    }
                }
            }

            //********************************************
            //************ UPDATE MENU *******************
            //********************************************

            else if (currentGameState == GameState.Menu)
            {
                UpdateMenu(elapsed);
            }

            //********************************************
            //************ UPDATE GAME *******************
            //********************************************

            else if (currentGameState == GameState.InGame)
            {
                if (gstate == InGameState.Playing)
                {
                    UpdateRound(gameTime, elapsed);
                }
                else if (gstate == InGameState.Paused)
                {
                    UpdatePause();
                }
            }

            //********************************************
            //************ UPDATE GAME OVER **************
            //********************************************

            else if (currentGameState == GameState.GameOver)
            {
                textmove -= 3;
                if (textmove < -2000 * text.Length)
                {
                    textmove = 2000;
                }

                if (LeftPressed() || RightPressed())
                {
                    leveltype = leveltype == 1 ? 2 : 1;
                    sfxmenu.Play();
                }

                if (transOn == 7)
                {
                    transYa = Math.Max(transYa - 10, -450);
                    transYb = Math.Min(transYb + 10, 450);
                    if (transYa == -450)
                    {
                        transOn = 0;
                        goa = true;
                    }
                }
                else if (goa && (ConfirmPressed() || BackPressed()))
                {
                    sfxmenusel.Play();
                    goa = false;
                    ToMenu(MenuState.Options);
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Goes to the title menu, with the title song.
        /// </summary>
        void ToMenu(MenuState state)
        {
            currentGameState = GameState.Menu;
            mstate = state;
            m.curMenuItem = 0;
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(title);
        }

        #region Menu

        void UpdateMenu(float elapsed)
        {
            scroller -= 1f;
            if (scroller < -bgscroll.Width * 10)
            {
                scroller = 1280;
            }

            if (mstate == MenuState.Start)
            {
                opbgstretch = 0;
                opsbgup = 0;
                opsbgmove = 640;
                if (ConfirmPressed())
                {
                    sfxstartit.Play();
                    if (saveDevice == null)
                    {
                        PromptMe();
                    }
                    mstate = MenuState.Options;
                }
                return;
            }

            // The options panel opens: the lines stretch, slide in and part to exactly 75.
            opbgstretch = Math.Min(opbgstretch + 0.05f, 1f);
            opsbgmove = Math.Max(opsbgmove - 32, 0);
            if (opbgstretch == 1f)
            {
                opsbgup = Math.Min(opsbgup + 5, 75);
            }
            scroller2 += 6f;
            if (scroller2 > 1280)
            {
                scroller2 = -3000f;
            }
            logoscale = Math.Min(logoscale + 0.02f, 1f);

            if (opsbgup != 75)
            {
                return;
            }

            if (!menubool)
            {
                end += 5;
                if (end >= 300)
                {
                    Exit();
                }
            }
            else if (transOn == 1)
            {
                transYa = Math.Min(transYa + 15, 0);
                transYb = Math.Max(transYb - 15, 0);
                if (transYa == 0 && transYb == 0)
                {
                    transOn = 2;
                    shake = true;
                    transtime = 0;
                    sfxbh.Play();
                }
            }
            else if (transOn == 2)
            {
                transtime += elapsed;
                if (transtime > 0.4f)
                {
                    shake = false;
                }

                if (!shake)
                {
                    if (LeftPressed() && uchoose > 1)
                    {
                        uchoose--;
                        sfxmenu.Play();
                    }
                    else if (RightPressed() && uchoose < 4)
                    {
                        uchoose++;
                        sfxmenu.Play();
                    }
                    else if (ConfirmPressed())
                    {
                        sfxmenusel.Play();
                        StartRound();
                    }
                    else if (BackPressed())
                    {
                        sfxmenudel.Play();
                        transOn = 3;
                    }
                }
            }
            else if (transOn == 3)
            {
            }
            else if (changeon)
            {
                if (LeftPressed() || RightPressed())
                {
                    leveltype = leveltype == 1 ? 2 : 1;
                    sfxmenu.Play();
                }
                else if (BackPressed())
                {
                    sfxmenudel.Play();
                    changeon = false;
                }
            }
            else if (!UpdateVolume())
            {
                if (LeftPressed() && m.curMenuItem > 0)
                {
                    m.curMenuItem--;
                    sfxmenu.Play();
                }
                else if (RightPressed() && m.curMenuItem < (Guide.IsTrialMode ? 5 : 4))
                {
                    m.curMenuItem++;
                    sfxmenu.Play();
                }
                else if (BackPressed())
                {
                    sfxmenudel.Play();
                    mstate = MenuState.Start;
                }
                else if (ConfirmPressed())
                {
                    sfxmenusel.Play();
                    switch (m.curMenuItem)
                    {
                        case 0:
                            transOn = 1;
                            break;
                        case 1:
                            changeon = true;
                            LoadTables();
                            break;
                        case 5:
                            Guide.ShowMarketplace(CurrentPlayer);
                            break;
                        default:
                            ConfirmOption();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Confirms the music, sound or exit item, shared by the title and pause menus.
        /// </summary>
        void ConfirmOption()
        {
            if (m.curMenuItem == 2)
                musicbool = true;
            if (m.curMenuItem == 3)
                sfxbool = true;
            if (m.curMenuItem == 4)
            {
                menubool = false;
                end = 0;
            }
        }

        /// <summary>
        /// While the music or sound item is open, down/up change its volume in tens and back closes
        /// it. Returns whether one was open.
        /// </summary>
        bool UpdateVolume()
        {
            if (!musicbool && !sfxbool)
            {
                return false;
            }

            int step = DownPressed() ? -10 : UpPressed() ? 10 : 0;
            if (musicbool)
            {
                myVolume = (int)MathHelper.Clamp(myVolume + step, 0, 100);
                MediaPlayer.Volume = myVolume / 100f;
            }
            else
            {
                mysfx = (int)MathHelper.Clamp(mysfx + step, 0, 100);
                SoundEffect.MasterVolume = mysfx / 100f;
            }
            if (step != 0)
            {
                sfxmenu.Play();
            }

            if (BackPressed() || ConfirmPressed())
            {
                sfxmenudel.Play();
                musicbool = false;
                sfxbool = false;
            }
            return true;
        }

        void LoadTables()
        {
            if (Global.SaveDevice != null && Global.SaveDevice.IsReady)
            {
                entries = LoadHighScores(HighScoresContainer, HighScoresFilename);
                entries1 = LoadHighScores(HighScoresContainer, HighScoresFilename1);
                scoreloaded = true;
            }
        }

        void StartRound()
        {
            Reset();
            leveltype = (uchoose == 1 || uchoose == 3) ? 1 : 2;
            fps = uchoose > 2;
            totaltime = leveltype == 1 ? TimeSpan.FromMinutes(3) : TimeSpan.Zero;
            trumpets = false;
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(game);
            currentGameState = GameState.InGame;
            gstate = InGameState.Playing;
            transOn = 3;
        }

        #endregion

        #region Pause

        void UpdatePause()
        {
            if (!menubool)
            {
                end += 5;
                if (end >= 300)
                {
                    menubool = true;
                    end = 0;
                    ToMenu(MenuState.Start);
                }
            }
            else if (highscoresOn)
            {
                if (BackPressed() || ConfirmPressed())
                {
                    sfxmenudel.Play();
                    highscoresOn = false;
                }
            }
            else if (!UpdateVolume())
            {
                if (LeftPressed() && m.curMenuItem > 0)
                {
                    m.curMenuItem--;
                    sfxmenu.Play();
                }
                else if (RightPressed() && m.curMenuItem < (Guide.IsTrialMode ? 5 : 4))
                {
                    m.curMenuItem++;
                    sfxmenu.Play();
                }
                else if (BackPressed() || PausePressed() || (ConfirmPressed() && m.curMenuItem == 0))
                {
                    sfxmenusel.Play();
                    gstate = InGameState.Playing;
                    MediaPlayer.Resume();
                }
                else if (ConfirmPressed())
                {
                    sfxmenusel.Play();
                    switch (m.curMenuItem)
                    {
                        case 1:
                            highscoresOn = true;
                            LoadTables();
                            break;
                        case 5:
                            Guide.ShowMarketplace(CurrentPlayer);
                            break;
                        default:
                            ConfirmOption();
                            break;
                    }
                }
            }
        }

        #endregion

        #region Round

        void UpdateRound(GameTime gameTime, float elapsed)
        {
            bool roundOver = !playerOn && gift == 0;

            if (!roundOver && PausePressed())
            {
                gstate = InGameState.Paused;
                mstate = MenuState.Options;
                m.curMenuItem = 0;
                MediaPlayer.Pause();
                return;
            }
        }

        #endregion
    }
}
