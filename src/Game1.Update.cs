/*
 * Advances the game by one frame. Update animates colours, stars, particles and the transition
 * panels in every state, then branches on currentGameState to the intro, menu, round or game-over
 * logic. The panels are driven by transOn as a stage number shared by several methods. In a
 * playing round, UpdateRound calls GiftReset, then the player, shots, bomb, waves, enemies and
 * powerups in that order, with effects last. Because of this order, each step reads what earlier
 * steps changed this frame, such as bullet positions and the bomb radius. Shared fields such as
 * m_position, freeze, shield and newlives tie the methods together, and the arena bounds clamp
 * movement, shots and spawns.
 */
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

        /// <summary>
        /// True only on the frame the key goes down, provided the two states hold this frame's and
        /// last frame's keyboard. A held key therefore counts once.
        /// </summary>
        bool KeyPressed(Keys key)
        {
            return currentKeyboardState.IsKeyDown(key) && lastKeyboardState.IsKeyUp(key);
        }

        /// <summary>
        /// Does the same edge test for the gamepad: true on the first frame the button is down.
        /// </summary>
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

        /// <summary>
        /// Escape both pauses and goes back, and Start both confirms and pauses. Callers test them
        /// in an order that decides which meaning wins in each screen.
        /// </summary>
        bool PausePressed()
        {
            return KeyPressed(Keys.P) || KeyPressed(Keys.Escape) || ButtonPressed(Buttons.Start);
        }

        /// <summary>
        /// Each direction accepts an arrow key, the d-pad or the left stick. The stick counts as a
        /// button edge, so one push moves a menu one step.
        /// </summary>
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

            // colorChangeTimer runs from 0 to 1 over a second and is used directly as the Lerp
            // amount, so blendedColor fades from one entry of changingColors to the next each
            // second. Example: with four colours, after index 3 comes (3 + 1) % 4 = 0.
            colorChangeTimer += elapsed;
            if (colorChangeTimer >= 1f)
            {
                colorChangeTimer = 0f;
                colorIndex = nextColorIndex;
                nextColorIndex = (nextColorIndex + 1) % changingColors.Length;
            }
            blendedColor = Color.Lerp(changingColors[colorIndex], changingColors[nextColorIndex], colorChangeTimer);

            // Every 0.035 seconds mAlphaValue moves by mFadeIncrement, and the sign flips once it
            // reaches 255 or 0, so the alpha pulses up and down.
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

            // On average one frame in ten toggles colorblink between white and transparent, giving
            // an irregular blink.
            colorblinkran = random.Next(0, 10);
            if (colorblinkran == 0)
            {
                colorblink = colorblink == Color.White ? Color.Transparent : Color.White;
            }

            // About one frame in thirty, or whenever ffcolor is fully transparent (as a Color
            // never set is), a new bright colour is picked with each channel from 128 to 255.
            ffcolorran = random.Next(0, 30);
            if (ffcolorran == 0 || ffcolor.A == 0)
            {
                ffcolor = new Color(random.Next(128, 256), random.Next(128, 256), random.Next(128, 256));
            }

            #endregion

            #region Stars

            // The 150 stars are made on a frame when the list is empty. They are spread over the
            // 1280x720 screen with size 1 to 2 and alpha 50 to 255.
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

            // spacemove grows by one each frame. The wrap test adds spacemove divided by 10 for
            // stars sized over 1.3 up to 1.6, and divided by 5 for the rest. Once that sum passes
            // 720, the star's stored Y is lowered by 720.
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

            // Uses an index loop because finished engines are removed in place, and i-- keeps the
            // next engine from being skipped. An engine is killed when ExpoTimer reaches
            // ExpoTimerTime but stays listed until its last particles are gone.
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

            // Stage 3 opens the panels at 15 per frame until transYa is -450 (30 frames from
            // closed), then sets stage 0. It runs here in every state, so both StartRound and the
            // mode chooser's back action rely on it.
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
                // splash chooses between the splash_screen object and the logo video. Either way,
                // the start menu follows when it ends.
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
                    // vidbool makes Play run once; later frames only wait for the player to report
                    // Stopped.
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
                // The game-over text moves left 3 per frame and restarts at 2000 once it has moved
                // past 2000 times text.Length.
                textmove -= 3;
                if (textmove < -2000 * text.Length)
                {
                    textmove = 2000;
                }

                if (LeftPressed() || RightPressed())
                {
                    // Left or right flips leveltype between 1 and 2 here, as it does in the menu's
                    // table view.
                    leveltype = leveltype == 1 ? 2 : 1;
                    sfxmenu.Play();
                }

                // Stage 7 is set by UpdateRoundOver on entering this state and opens the panels at
                // 10 per frame. goa is set only once they are fully open, so confirm or back is
                // ignored until then.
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
            // On each call, whatever state is asked for, the selection returns to the first item
            // and the title song restarts, looping.
            currentGameState = GameState.Menu;
            mstate = state;
            m.curMenuItem = 0;
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(title);
        }

        #region Menu

        /// <summary>
        /// The start state only waits for confirm. The options state first plays the panel opening,
        /// then routes input through one chain in priority order: the exit countdown, transition
        /// stages 1 to 3, the table view, an open volume item, and last the item row.
        /// </summary>
        void UpdateMenu(float elapsed)
        {
            // The background moves left a pixel per frame and jumps back to 1280 once it is more
            // than ten bgscroll widths off to the left.
            scroller -= 1f;
            if (scroller < -bgscroll.Width * 10)
            {
                scroller = 1280;
            }

            if (mstate == MenuState.Start)
            {
                // On the start screen the panel values are held closed, so the panel opens from
                // the beginning each time options is entered.
                opbgstretch = 0;
                opsbgup = 0;
                opsbgmove = 640;
                if (ConfirmPressed())
                {
                    sfxstartit.Play();
                    // PromptMe is called only while saveDevice is null.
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
            // opsbgmove reaches 0 after 20 frames at 32 per frame, and the stretch reaches 1 in
            // about 20. Only then does opsbgup climb 5 per frame to 75, about 15 more frames.
            opsbgmove = Math.Max(opsbgmove - 32, 0);
            if (opbgstretch == 1f)
            {
                opsbgup = Math.Min(opsbgup + 5, 75);
            }
            // scroller2 moves right 6 per frame and restarts at -3000 after passing 1280.
            scroller2 += 6f;
            if (scroller2 > 1280)
            {
                scroller2 = -3000f;
            }
            logoscale = Math.Min(logoscale + 0.02f, 1f);

            // Until the panel has fully parted, no input is read.
            if (opsbgup != 75)
            {
                return;
            }

            // menubool false means exit was chosen. end climbs 5 per frame, so the game exits 60
            // frames later, at 300.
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
                // Stage 1 closes the panels at 15 per frame. When both reach 0 it moves to stage
                // 2, starts the shake and restarts transtime.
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
                // The shake lasts 0.4 seconds, and the mode chooser reads no input until it stops.
                transtime += elapsed;
                if (transtime > 0.4f)
                {
                    shake = false;
                }

                if (!shake)
                {
                    // uchoose runs from 1 to 4. StartRound reads it as mode (1 and 3 give
                    // leveltype 1, 2 and 4 give 2) and view (3 and 4 turn fps on).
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
                        // Back reopens the panels through stage 3 without starting a round.
                        sfxmenudel.Play();
                        transOn = 3;
                    }
                }
            }
            else if (transOn == 3)
            {
                // The panels slide out (every frame, above); no input until they are gone.
            }
            else if (changeon)
            {
                // changeon is the table view opened by item 1. Left or right flips leveltype
                // between the two tables, and back closes it.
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
                        // Item 0 starts the mode chooser by closing the panels. Item 1 opens the
                        // tables, and items 2 to 4 go to ConfirmOption.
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
            // Items 2 and 3 open the music and sound volume, which UpdateVolume handles from the
            // next frame. Item 4 starts the exit countdown; the title menu turns it into Exit, and
            // the pause menu into a return to the start screen.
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

            // Each press moves the value by 10, and Clamp keeps it from 0 to 100. Example: 95 up
            // gives 105, clamped to 100, so the volume becomes 1.0.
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

            // Both flags are cleared, so whichever item was open closes. true is still returned,
            // so the item row does not read this frame's press again.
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
            // Both tables load only when Global.SaveDevice is ready; otherwise entries, entries1
            // and scoreloaded keep their previous values.
            if (Global.SaveDevice != null && Global.SaveDevice.IsReady)
            {
                entries = LoadHighScores(HighScoresContainer, HighScoresFilename);
                entries1 = LoadHighScores(HighScoresContainer, HighScoresFilename1);
                scoreloaded = true;
            }
        }

        void StartRound()
        {
            // Reset must come first because it clears fps and the lists that the following lines
            // set up. Example: uchoose 3 gives leveltype 1, fps on and a 3-minute countdown;
            // uchoose 2 gives leveltype 2, fps off and a clock counting up from zero.
            Reset();
            leveltype = (uchoose == 1 || uchoose == 3) ? 1 : 2;
            fps = uchoose > 2;
            totaltime = leveltype == 1 ? TimeSpan.FromMinutes(3) : TimeSpan.Zero;
            trumpets = false;
            LoadTables();
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(game);
            currentGameState = GameState.InGame;
            gstate = InGameState.Playing;
            // The panels, closed during the chooser, open over the new round through stage 3.
            transOn = 3;
        }

        #endregion

        #region Pause

        /// <summary>
        /// Uses the same priority chain as the options menu: exit countdown, then the table view,
        /// an open volume item, and last the item row.
        /// </summary>
        void UpdatePause()
        {
            // After exit is chosen from pause, 60 frames pass and the game returns to the start
            // screen instead of exiting. menubool and end are restored for the next time.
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
                            // Item 1 shows the tables, which LoadTables refreshes first.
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

        /// <summary>
        /// Arena bounds in screen pixels are shared by movement, shots, enemies, spawns, powerups
        /// and pollen; their centre is (640, 360).
        /// </summary>
        const int ArenaLeft = 132, ArenaRight = 1148, ArenaTop = 76, ArenaBottom = 644;

        void UpdateRound(GameTime gameTime, float elapsed)
        {
            // The round is over once the player is gone with no gift left. From then on, pause is
            // ignored and only the end sequence and effects run.
            bool roundOver = !playerOn && gift == 0;

            if (!roundOver && PausePressed())
            {
                gstate = InGameState.Paused;
                mstate = MenuState.Options;
                m.curMenuItem = 0;
                MediaPlayer.Pause();
                return;
            }

            // GiftReset runs before the clear, so a resetall raised at its frame 50 empties the
            // field in the same frame.
            GiftReset();

            if (resetall)
            {
                ClearField();
                resetall = false;
            }

            if (!roundOver)
            {
                #region Time

                // leveltype 1 counts down from 3 minutes and ends the round at zero by setting
                // playerOn false and gift to 0. leveltype 2 counts up with no limit.
                if (leveltype == 1)
                {
                    totaltime -= gameTime.ElapsedGameTime;
                    if (totaltime <= TimeSpan.Zero)
                    {
                        totaltime = TimeSpan.Zero;
                        playerOn = false;
                        gift = 0;
                    }
                }
                else
                {
                    totaltime += gameTime.ElapsedGameTime;
                }

                #endregion

                // Order matters: shots move before enemies test Struck, and UpdateBomb sets
                // bombposition and bombscale before enemies read them.
                UpdatePlayer(elapsed);
                UpdateShots(elapsed);
                UpdateBomb(elapsed);
                UpdateWaves(elapsed);
                UpdateEnemies(gameTime, elapsed);
                UpdatePowerups(gameTime, elapsed);
            }
            else
            {
                UpdateRoundOver(elapsed);
            }

            UpdateEffects(elapsed);
        }

        #endregion

        #region Player

        void UpdatePlayer(float elapsed)
        {
            // jump lasts one call. On each frame it is set, jscaleUp grows 0.05 toward 1.5;
            // otherwise it shrinks 0.02 back to 1.
            if (jump)
            {
                jscaleUp = Math.Min(jscaleUp + 0.05f, 1.5f);
                jump = false;
            }
            else if (jscaleUp > 1)
            {
                jscaleUp = Math.Max(jscaleUp - 0.02f, 1f);
            }

            if (playerOn && !pfreeze)
            {
                // Stick Y is flipped because the pad reports up as positive while screen Y grows
                // downward. WASD adds on top, so the combined input can exceed length 1.
                Vector2 move = currentGamePadState.ThumbSticks.Left * new Vector2(1, -1);
                if (currentKeyboardState.IsKeyDown(Keys.A)) move.X -= 1;
                if (currentKeyboardState.IsKeyDown(Keys.D)) move.X += 1;
                if (currentKeyboardState.IsKeyDown(Keys.W)) move.Y -= 1;
                if (currentKeyboardState.IsKeyDown(Keys.S)) move.Y += 1;

                if (!fps)
                {
                    // In twin-stick mode the move is normalised so diagonals are as fast as
                    // straight moves. Atan2(x, -y) makes 0 point up with angles turning clockwise.
                    // Example: moving right gives Atan2(1, 0) = π/2.
                    if (move != Vector2.Zero)
                    {
                        move.Normalize();
                        m_position += move * boost;
                        newAngle = (float)Math.Atan2(move.X, -move.Y);
                    }
                }
                else
                {
                    // The camera turns with the heading: forward thrusts along it, left and right turn it.
                    newAngle += MathHelper.Clamp(move.X, -1, 1) * 0.06f;
                    // Only up or forward thrusts. Heading 0 gives (sin 0, -cos 0) = (0, -1),
                    // straight up, matching the twin-stick angles.
                    if (move.Y < 0)
                    {
                        m_position += new Vector2((float)Math.Sin(newAngle), -(float)Math.Cos(newAngle)) * boost;
                    }
                }

                // ffRotation follows newAngle through Clerp. It is this value, not newAngle, that
                // the camera here and the fps aim in UpdateShots use.
                ffRotation = Clerp(ffRotation, newAngle, 0.2f);
                if (fps)
                {
                    cam.Rotation = -ffRotation;
                }

                // The clamp is applied after moving, so the player stays inside the arena whatever
                // boost is.
                m_position.X = MathHelper.Clamp(m_position.X, ArenaLeft, ArenaRight);
                m_position.Y = MathHelper.Clamp(m_position.Y, ArenaTop, ArenaBottom);
            }

            // The player's trail engine follows on every frame, even while frozen; its isAlive
            // mirrors playerOn.
            particleEngine.EmitterLocation = m_position;
            particleEngine._bombOn = bombOn;
            particleEngine.isAlive = playerOn;
            particleEngine.Update();

            #region Shield

            // shieldtime counts whole seconds: shieldclock gathers elapsed time and each full
            // second takes one off. A shieldtime of 10 therefore lasts about 10 seconds.
            if (shield == 1)
            {
                shieldclock += elapsed;
                if (shieldclock >= 1)
                {
                    shieldclock = 0;
                    shieldtime--;
                }
                if (shieldtime <= 0)
                {
                    shield = 0;
                }
            }

            #endregion
        }

        #endregion

        #region Shots

        void UpdateShots(float elapsed)
        {
            // Aim comes from the right stick (Y flipped) or the arrow keys. A dead zone of 0.3
            // stops slight stick drift from firing.
            Vector2 aim = currentGamePadState.ThumbSticks.Right * new Vector2(1, -1);
            if (currentKeyboardState.IsKeyDown(Keys.Left)) aim.X -= 1;
            if (currentKeyboardState.IsKeyDown(Keys.Right)) aim.X += 1;
            if (currentKeyboardState.IsKeyDown(Keys.Up)) aim.Y -= 1;
            if (currentKeyboardState.IsKeyDown(Keys.Down)) aim.Y += 1;

            bool firing = aim.Length() > 0.3f && playerOn && !pfreeze;
            if (firing)
            {
                aim.Normalize();
                if (fps)
                {
                    // Aim is taken from the ship's point of view.
                    aim = Vector2.Transform(aim, Matrix.CreateRotationZ(ffRotation));
                }
                // bullrotation is an ordinary Atan2(y, x) screen angle, 0 pointing right, unlike
                // the player's heading.
                bullrotation = (float)Math.Atan2(aim.Y, aim.X);

                // Timer1 gathers time only while firing, and a volley goes out each time it
                // reaches bulletRate.
                Timer1 += elapsed;
                if (Timer1 >= bulletRate)
                {
                    Timer1 = 0;
                    for (int i = 0; i < weapon; i++)
                    {
                        // Shots fan out 0.15 radians apart around the aim. Example: weapon 3 gives
                        // (0 - 1) × 0.15 = -0.15, then 0 and +0.15; weapon 1 gives one shot at 0.
                        float spread = (i - (weapon - 1) / 2f) * 0.15f;
                        Bullet bullet = new Bullet(BulletImage);
                        bullet.texture = BulletImage;
                        bullet.position = m_position;
                        bullet.rotation = bullrotation + spread;
                        // Each shot moves 12 pixels per frame along its own angle.
                        bullet.velocity = new Vector2((float)Math.Cos(bullet.rotation), (float)Math.Sin(bullet.rotation)) * 12f;
                        bullet.Create();
                        bullets.Add(bullet);
                        bulletz++;
                    }
                    sfxshoot.Play(0.3f, 0f, 0f);
                }
            }

            // Uses an index loop because spent shots are removed in place, and i-- keeps the next
            // one from being skipped.
            for (int i = 0; i < bullets.Count; i++)
            {
                Bullet bullet = bullets[i];
                bullet.position += bullet.velocity;
                bullet.ttl--;
                bool outX = bullet.position.X < ArenaLeft || bullet.position.X > ArenaRight;
                bool outY = bullet.position.Y < ArenaTop || bullet.position.Y > ArenaBottom;
                // With bullbounce on, a shot crossing an edge reverses that axis of its velocity
                // instead of dying, so only ttl ends it. Otherwise, crossing any edge kills it.
                if (bullbounce)
                {
                    if (outX) bullet.velocity.X = -bullet.velocity.X;
                    if (outY) bullet.velocity.Y = -bullet.velocity.Y;
                }
                else if (outX || outY)
                {
                    bullet.Kill();
                }
                if (bullet.ttl <= 0)
                {
                    bullet.Kill();
                }
                if (!bullet.isAlive)
                {
                    bullets.RemoveAt(i);
                    i--;
                }
            }

            particleEngineBull.EmitterLocation = m_position;
            // The muzzle engine runs only while firing and takes the aim as its direction.
            particleEngineBull._bvelocity = firing ? aim : Vector2.Zero;
            particleEngineBull._brotation = bullrotation;
            particleEngineBull._rebound = bullbounce;
            particleEngineBull.isalive = firing;
            particleEngineBull.Update();

            // bullbounce is timed in seconds: bullclock runs up to bulltime, both set by the
            // powerup.
            if (bullbounce)
            {
                bullclock += elapsed;
                if (bullclock >= bulltime)
                {
                    bullbounce = false;
                }
            }
        }

        #endregion

        #region Bomb

        void UpdateBomb(float elapsed)
        {
            // A bomb needs a fresh press, one in stock, no blast already running and a player who
            // can move.
            if ((KeyPressed(Keys.Space) || ButtonPressed(Buttons.RightTrigger) || ButtonPressed(Buttons.X))
                && bombcount > 0 && !bombOn && playerOn && !pfreeze)
            {
                bombcount--;
                bombOn = true;
            }

            if (bombOn)
            {
                // bombtime of 0 marks a blast's first frame. The position is fixed there, so the
                // blast stays put while the player moves.
                if (bombtime == 0)
                {
                    bombposition = m_position;
                    blast.Play(0.5f, 0f, 0f);
                    AddShock(bombposition);
                }
                bombtime += elapsed;
                // bombscale grows by 20 per second for one second. Struck counts anything within
                // bombscale times half the bomb texture width as hit. Example: after 0.5 seconds,
                // scale 10 reaches 5 texture widths from the centre.
                bombscale = bombtime * 20;
                if (bombtime >= 1f)
                {
                    bombOn = false;
                    bombtime = 0;
                    bombscale = 0;
                }
            }
        }

        void AddShock(Vector2 position)
        {
            // UpdateEffects updates the ring and removes it once it dies.
            Shock shock = new Shock(ShockImage);
            shock.position = position;
            shock.Create();
            shocks.Add(shock);
        }

        /// <summary>
        /// Empties the field of every enemy and every shot.
        /// </summary>
        void ClearField()
        {
            // Powerups, pollen, babys and effects stay on the field.
            wasps.Clear();
            ants.Clear();
            flys.Clear();
            babyflys.Clear();
            snakes.Clear();
            deuces.Clear();
            bosss.Clear();
            bosshits.Clear();
            guards.Clear();
            turrets.Clear();
            whites.Clear();
            lights.Clear();
            worms.Clear();
            bullets.Clear();
            badbullets.Clear();
        }

        #endregion

        #region Waves

        /// <summary>
        /// Seconds since the round began, in either mode.
        /// </summary>
        float RoundSeconds
        {
            // leveltype 1 counts down from 180 seconds, so elapsed time is 180 minus what is left.
            // Example: 2:30 left gives 30.
            get { return (float)(leveltype == 1 ? 180 - totaltime.TotalSeconds : totaltime.TotalSeconds); }
        }

        void UpdateWaves(float elapsed)
        {
            // No waves come while the player is off or frozen, so the gift sequence and round end
            // stop spawning.
            if (!wavesOn || !playerOn || freeze)
            {
                return;
            }

            // Waves come faster, bigger and of tougher kinds as the round goes on.
            Timer += elapsed;
            // The gap between waves starts at 4 seconds and shrinks by one second per 45 seconds,
            // down to 1.5. Example: at 90 seconds the gap is 4 - 2 = 2 seconds.
            if (Timer < Math.Max(1.5f, 4f - RoundSeconds / 45f))
            {
                return;
            }
            Timer = 0;
            // random.Next excludes its upper bound, so at first only kinds 0 to 2 come. The bound
            // grows by one every 12 seconds until all kinds, 0 to 10, are possible from 96
            // seconds. Example: at 40 seconds the bound is 3 + 3 = 6, giving kinds 0 to 5.
            enemyrandom = random.Next(0, Math.Min(11, 3 + (int)(RoundSeconds / 12)));
            // Wave size starts at 2 and grows by one per 30 seconds up to 8; kinds 5 to 7 use half
            // of it plus one. Example: at 70 seconds the count is 4, giving 4 wasps or 3 guards.
            int count = Math.Min(8, 2 + (int)(RoundSeconds / 30));

            switch ((int)enemyrandom)
            {
                case 0:
                    for (int i = 0; i < count; i++)
                    {
                        Wasp wasp = new Wasp(WaspImage);
                        wasp.position = SpawnPoint();
                        // A random value from 0 to 2π is handed to MoveInCircleWasp, so wasps of
                        // one wave are not moved alike.
                        wasp.plus = (float)(random.NextDouble() * MathHelper.TwoPi);
                        wasp.Create();
                        wasps.Add(wasp);
                    }
                    sfxwaspin.Play(0.5f, 0f, 0f);
                    break;
                case 1:
                    for (int i = 0; i < count; i++)
                    {
                        Ant ant = new Ant(AntImage);
                        ant.position = SpawnPoint();
                        ant.Create();
                        ants.Add(ant);
                    }
                    sfxantin.Play(0.5f, 0f, 0f);
                    break;
                case 2:
                    for (int i = 0; i < count; i++)
                    {
                        Fly fly = new Fly(FlyImage);
                        fly.position = SpawnPoint();
                        fly.speed = new Vector2(0.1f, 0.1f);
                        fly.Create();
                        flys.Add(fly);
                    }
                    sfxflyin.Play(0.5f, 0f, 0f);
                    break;
                case 3:
                    for (int i = 0; i < count; i++)
                    {
                        Snake snake = new Snake(SnakeImage);
                        snake.position = SpawnPoint();
                        snake.Create();
                        snakes.Add(snake);
                    }
                    sfxsnakein.Play(0.5f, 0f, 0f);
                    break;
                case 4:
                    for (int i = 0; i < count; i++)
                    {
                        Deuce deuce = new Deuce(DeuceImage);
                        deuce.position = SpawnPoint();
                        // Each deuce gets one of four diagonals: up or down, right or left.
                        deuce.up = random.Next(2) == 0;
                        deuce.deuceright = random.Next(2) == 0;
                        deuce.Create();
                        deuces.Add(deuce);
                    }
                    sfxdeucein.Play(0.5f, 0f, 0f);
                    break;
                case 5:
                    for (int i = 0; i < count / 2 + 1; i++)
                    {
                        Guard guard = new Guard(GuardImage);
                        guard.position = SpawnPoint();
                        guard.Create();
                        guards.Add(guard);
                    }
                    sfxguardin.Play(0.5f, 0f, 0f);
                    break;
                case 6:
                    for (int i = 0; i < count / 2 + 1; i++)
                    {
                        Turret turret = new Turret(TurretImage);
                        turret.position = SpawnPoint();
                        turret.isOn = true;
                        turret.Create();
                        turrets.Add(turret);
                    }
                    sfxspawn.Play(0.5f, 0f, 0f);
                    break;
                case 7:
                    for (int i = 0; i < count / 2 + 1; i++)
                    {
                        White white = new White(WhiteImage);
                        white.position = SpawnPoint();
                        white.color = Color.White;
                        white.velocity = new Vector2((float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1);
                        white.Create();
                        whites.Add(white);
                    }
                    sfxwhitein.Play(0.5f, 0f, 0f);
                    break;
                case 8:
                    Light light = new Light(LightImage);
                    light.position = SpawnPoint();
                    light.velocity = new Vector2((float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1);
                    // UpdateEnemies adds 10 per hit, so a light starting from zero takes 10 hits.
                    light.maxLightkill = 100;
                    light.isOn = true;
                    light.Create();
                    lights.Add(light);
                    sfxspawn.Play(0.5f, 0f, 0f);
                    break;
                case 9:
                    // Only one worm is allowed at a time; a kind 9 wave is skipped while one is
                    // alive. Its 10 segments start stacked on one point and separate as the head
                    // moves, each kept within 16 pixels of the one ahead.
                    if (worms.Count == 0)
                    {
                        Vector2 start = SpawnPoint();
                        for (int i = 0; i < 10; i++)
                        {
                            Worm worm = new Worm(WormImage);
                            worm.position = start;
                            worm.isOn = true;
                            worm.Create();
                            worms.Add(worm);
                        }
                        // checkone restarts the 60-frame count during which segments cannot be
                        // killed, and angle starts the head pointing at the player.
                        checkone = 0;
                        angle = (float)Math.Atan2(m_position.Y - start.Y, m_position.X - start.X);
                        sfxworm.Play(0.5f, 0f, 0f);
                    }
                    break;
                case 10:
                    Boss boss = new Boss(BossImage);
                    boss.position = SpawnPoint();
                    boss.plus = (float)(random.NextDouble() * MathHelper.TwoPi);
                    boss.Create();
                    bosss.Add(boss);
                    sfxbossin.Play(0.5f, 0f, 0f);
                    break;
            }
        }

        /// <summary>
        /// A point on the circle round the arena centre, or now and then on an edge, inside the arena.
        /// </summary>
        Vector2 SpawnPoint()
        {
            // Two times in three the point is the arena centre plus RandomPointOnCircle; otherwise
            // it is a random spot along a random arena edge. The final clamp keeps either inside
            // the arena.
            Vector2 point = new Vector2(640, 360) + RandomPointOnCircle();
            if (random.Next(3) == 0)
            {
                point = random.Next(2) == 0
                    ? new Vector2(random.Next(2) == 0 ? ArenaLeft : ArenaRight, random.Next(ArenaTop, ArenaBottom))
                    : new Vector2(random.Next(ArenaLeft, ArenaRight), random.Next(2) == 0 ? ArenaTop : ArenaBottom);
            }
            point.X = MathHelper.Clamp(point.X, ArenaLeft, ArenaRight);
            point.Y = MathHelper.Clamp(point.Y, ArenaTop, ArenaBottom);
            return point;
        }

        #endregion

        #region Enemies

        /// <summary>
        /// The unit vector from a position toward the player.
        /// </summary>
        Vector2 Toward(Vector2 position)
        {
            Vector2 toward = m_position - position;
            // Returns zero when the position is exactly on the player, where normalising the zero
            // vector would give NaN.
            return toward == Vector2.Zero ? Vector2.Zero : Vector2.Normalize(toward);
        }

        Rectangle Box(Vector2 centre, Texture2D image)
        {
            // An integer box centred on the position at the texture's full size; scale and
            // rotation are ignored.
            return new Rectangle((int)centre.X - image.Width / 2, (int)centre.Y - image.Height / 2, image.Width, image.Height);
        }

        /// <summary>
        /// An enemy arrives translucent and harmless, and is born a second later.
        /// </summary>
        bool Born(ref bool born, ref float borntimer, float elapsed)
        {
            // Time counts on every call, and once born is true it stays true. born and borntimer
            // are passed by ref so the enemy's own fields change. Callers skip movement and hits
            // until this returns true.
            borntimer += elapsed;
            if (borntimer >= 1)
            {
                born = true;
            }
            return born;
        }

        /// <summary>
        /// Whether a shot (which is spent) or a babe drone strikes the enemy at this position, or
        /// the bomb's blast reaches it.
        /// </summary>
        bool Struck(Vector2 position, Texture2D image)
        {
            // Shots are checked first, and the first live overlapping shot is killed, so one shot
            // strikes at most one enemy per frame. Babys do not wear out. The bomb reaches
            // anything within its current radius.
            Rectangle box = Box(position, image);
            foreach (Bullet bullet in bullets)
            {
                if (bullet.isAlive && IntersectRectangles(Box(bullet.position, bullet.texture), box))
                {
                    bullet.Kill();
                    return true;
                }
            }
            foreach (Baby baby in babys)
            {
                if (baby.isAlive && IntersectRectangles(Box(baby.position, BabyImage), box))
                {
                    return true;
                }
            }
            return bombOn && Vector2.Distance(position, bombposition) <= bombscale * bomb.Width / 2;
        }

        /// <summary>
        /// Whether what is at this position touches the player; without the shield that costs
        /// the player a gift.
        /// </summary>
        bool Touched(Vector2 position)
        {
            // Contact is a 24-pixel distance, not a box test. Without a shield, newlives is set
            // one above lives, which GiftReset takes as a lost gift. Callers write Touched(...) &&
            // shield == 1 in that order, so the loss is recorded even when the enemy survives.
            if (!playerOn || freeze || Vector2.Distance(position, m_position) > 24)
            {
                return false;
            }
            if (shield == 0)
            {
                newlives = lives + 1;
            }
            return true;
        }

        /// <summary>
        /// A kill: it counts, scores its value times the multiplier with a pop-up, explodes in
        /// the enemy's colour and drops pollen.
        /// </summary>
        void Score(Vector2 position, int value, Color color, SoundEffect sound, bool big)
        {
            killz++;
            // The score is value times xScore. Example: a snake worth 100 with xScore 3 adds 300.
            playerScore += value * xScore;

            Points point = new Points(PointImage);
            point.color = Color.Gold;
            point.amount = value;
            point.multi = xScore;
            point.position = position;
            point.Create();
            points.Add(point);

            // big picks the larger ParticleEngine1 burst, used here for bosses, guards, turrets,
            // whites and lights; other kills use ParticleEngine3.
            if (big)
            {
                ParticleEngine1 expo = new ParticleEngine1(textures2, position, lights);
                // Colour channels are scaled from 0–255 to 0–1.
                expo.Red = color.R / 255f;
                expo.Green = color.G / 255f;
                expo.Blue = color.B / 255f;
                particleEngine1s.Add(expo);
            }
            else
            {
                ParticleEngine3 expo = new ParticleEngine3(textures2, position, lights);
                expo.Red = color.R / 255f;
                expo.Green = color.G / 255f;
                expo.Blue = color.B / 255f;
                particleEngine3s.Add(expo);
            }
            sound.Play(0.4f, 0f, 0f);

            // Drops one to three pollen (the upper bound is exclusive), thrown up to 3 pixels per
            // frame on each axis.
            int drop = random.Next(1, 4);
            for (int i = 0; i < drop; i++)
            {
                Pollen pollen = new Pollen(PollenImage);
                pollen.position = position;
                pollen.velocity = new Vector2((float)random.NextDouble() * 6 - 3, (float)random.NextDouble() * 6 - 3);
                pollen.ColorP = color;
                pollen.Create();
                pollens.Add(pollen);
            }
        }

        void FireBadBullet(Vector2 position, bool homing)
        {
            // The shot starts aimed at the player at 4 pixels per frame. Homing shots, fired by
            // guards, keep turning in UpdateEnemies; the rest, fired by turrets, fly straight and
            // are marked lightbull.
            BadBullet badbullet = new BadBullet(BadBulletImage);
            badbullet.position = position;
            badbullet.ogposition = position;
            badbullet.homing = homing;
            badbullet.lightbull = !homing;
            badbullet.velocity = Toward(position) * 4f;
            badbullet.Create();
            badbullets.Add(badbullet);
        }

        void UpdateEnemies(GameTime gameTime, float elapsed)
        {
            // During the gift sequence, all enemies, enemy shots and the shared fire timers stand
            // still.
            if (freeze)
            {
                return;
            }

            #region Wasps

            // Most blocks follow one pattern: wait for Born, move, test Struck or a shielded
            // touch, kill and Score, then RemoveAll after the loop, because removing inside
            // foreach would throw.
            foreach (Wasp wasp in wasps)
            {
                if (!Born(ref wasp.born, ref wasp.borntimer, elapsed))
                    continue;
                Vector2 toward = Toward(wasp.position);
                // Wasps home at 2 pixels per frame plus the MoveInCircleWasp offset, and face the
                // player.
                wasp.position += toward * 2f + wasp.MoveInCircleWasp(gameTime, 4f, wasp.plus);
                wasp.rotation = (float)Math.Atan2(toward.Y, toward.X);
                if (Struck(wasp.position, WaspImage) || (Touched(wasp.position) && shield == 1))
                {
                    wasp.Kill();
                    Score(wasp.position, 50, new Color(76, 255, 0), wasphit, false);
                }
            }
            wasps.RemoveAll(wasp => !wasp.isAlive);

            #endregion

            #region Ants

            foreach (Ant ant in ants)
            {
                if (!Born(ref ant.born, ref ant.borntimer, elapsed))
                    continue;
                ant.position += Toward(ant.position) * 1.5f;
                if (Struck(ant.position, AntImage) || (Touched(ant.position) && shield == 1))
                {
                    ant.Kill();
                    Score(ant.position, 25, Color.Red, sfxexplo, false);
                }
            }
            ants.RemoveAll(ant => !ant.isAlive);

            #endregion

            #region Flys

            foreach (Fly fly in flys)
            {
                if (!Born(ref fly.born, ref fly.borntimer, elapsed))
                    continue;
                // Fly speed keeps 96% of itself and adds 0.2 toward the player each frame, so
                // flies drift with inertia. Chasing a still player, speed approaches 0.2 / 0.04 =
                // 5 pixels per frame.
                fly.speed = fly.speed * 0.96f + Toward(fly.position) * 0.2f;
                fly.position += fly.speed;
                if (Struck(fly.position, FlyImage) || (Touched(fly.position) && shield == 1))
                {
                    fly.Kill();
                    Score(fly.position, 75, new Color(255, 0, 220), sfxexplo, false);
                    // Each fly splits into three baby flies, thrown up to 2 pixels per frame on
                    // each axis.
                    for (int i = 0; i < 3; i++)
                    {
                        BabyFly child = new BabyFly(babyFlyImage);
                        child.position = fly.position;
                        child.speed = new Vector2((float)random.NextDouble() * 4 - 2, (float)random.NextDouble() * 4 - 2);
                        child.Create();
                        babyflys.Add(child);
                    }
                }
            }
            flys.RemoveAll(fly => !fly.isAlive);

            foreach (BabyFly child in babyflys)
            {
                // For their first second, babies only drift with drag and can neither strike nor
                // be struck. After that they home, approaching 0.3 / 0.05 = 6 pixels per frame.
                child.isOntimer += elapsed;
                child.isOn = child.isOntimer >= 1;
                child.speed = child.isOn ? child.speed * 0.95f + Toward(child.position) * 0.3f : child.speed * 0.95f;
                child.position += child.speed;
                if (child.isOn && (Struck(child.position, babyFlyImage) || (Touched(child.position) && shield == 1)))
                {
                    child.Kill();
                    Score(child.position, 25, new Color(255, 0, 220), sfxexplo, false);
                }
            }
            babyflys.RemoveAll(child => !child.isAlive);

            #endregion

            #region Snakes

            foreach (Snake snake in snakes)
            {
                if (!Born(ref snake.born, ref snake.borntimer, elapsed))
                    continue;
                Vector2 toward = Toward(snake.position);
                // Snakes move 2.5 forward plus a sideways push, perpendicular to the line to the
                // player, of 3 × sin(6 × borntimer). They weave once about every 1.05 seconds.
                snake.velocity = toward * 2.5f + new Vector2(-toward.Y, toward.X) * (float)Math.Sin(snake.borntimer * 6) * 3f;
                snake.position += snake.velocity;
                snake.rotation = (float)Math.Atan2(snake.velocity.Y, snake.velocity.X);
                if (Struck(snake.position, SnakeImage) || (Touched(snake.position) && shield == 1))
                {
                    snake.Kill();
                    Score(snake.position, 100, new Color(255, 216, 0), sfxexplo, false);
                }
            }
            snakes.RemoveAll(snake => !snake.isAlive);

            #endregion

            #region Deuces

            foreach (Deuce deuce in deuces)
            {
                // Deuces spin even while still being born.
                deuce.Rotation += 0.1f;
                if (!Born(ref deuce.born, ref deuce.borntimer, elapsed))
                    continue;
                // Deuces move 3 pixels on each axis. At an edge, the flag is set to head back
                // inside: X ≤ 132 makes deuceright true and X ≥ 1148 makes it false.
                deuce.position += new Vector2(deuce.deuceright ? 3 : -3, deuce.up ? -3 : 3);
                if (deuce.position.X <= ArenaLeft || deuce.position.X >= ArenaRight)
                    deuce.deuceright = deuce.position.X <= ArenaLeft;
                if (deuce.position.Y <= ArenaTop || deuce.position.Y >= ArenaBottom)
                    deuce.up = deuce.position.Y >= ArenaBottom;
                if (Struck(deuce.position, DeuceImage) || (Touched(deuce.position) && shield == 1))
                {
                    deuce.Kill();
                    Score(deuce.position, 100, Color.Orange, sfxexplo, false);
                }
            }
            deuces.RemoveAll(deuce => !deuce.isAlive);

            #endregion

            #region Bosss

            // Timer2 is shared, so every 2 seconds all born bosses release a Bosshit in the same
            // frame.
            Timer2 += elapsed;
            bool release = Timer2 >= 2f;
            if (release)
            {
                Timer2 = 0;
            }

            foreach (Boss boss in bosss)
            {
                boss.rotation += 0.02f;
                if (!Born(ref boss.born, ref boss.borntimer, elapsed))
                    continue;
                boss.position += boss.MoveInCircleBoss(gameTime, 1.5f, boss.plus) * 3f + Toward(boss.position) * 0.3f;
                // After turning red on a hit, boss colour eases back toward white by a tenth per
                // frame.
                boss.color = Color.Lerp(boss.color, Color.White, 0.1f);
                if (Struck(boss.position, BossImage))
                {
                    boss.hitcount++;
                    boss.color = Color.Red;
                    sfxbhhit.Play(0.4f, 0f, 0f);
                }
                // 30 hits kill a boss; a shielded touch kills it at once.
                if (boss.hitcount >= 30 || (Touched(boss.position) && shield == 1))
                {
                    boss.Kill();
                    Score(boss.position, 1000, Color.White, sfxbh, true);
                    AddShock(boss.position);
                }
                else if (release)
                {
                    Bosshit bosshit = new Bosshit(BosshitImage);
                    bosshit.position = boss.position;
                    bosshit.isOn = true;
                    bosshit.Create();
                    bosshits.Add(bosshit);
                    sfxbhon.Play(0.4f, 0f, 0f);
                }
            }
            bosss.RemoveAll(boss => !boss.isAlive);

            foreach (Bosshit bosshit in bosshits)
            {
                // Bosshits home at 3 pixels per frame. Shot down they score 10; touching the
                // player removes them whether or not a gift is lost.
                bosshit.position += Toward(bosshit.position) * 3f;
                bosshit.rotation += 0.2f;
                if (Struck(bosshit.position, BosshitImage))
                {
                    bosshit.Kill();
                    Score(bosshit.position, 10, Color.White, sfxbhcr, false);
                }
                else if (Touched(bosshit.position))
                {
                    bosshit.Kill();
                }
            }
            bosshits.RemoveAll(bosshit => !bosshit.isAlive);

            #endregion

            #region Guards

            // guardmove is shared, so all guards sway in step, except for each one's borntimer
            // added to the X phase.
            guardmove += elapsed;
            foreach (Guard guard in guards)
            {
                if (!Born(ref guard.born, ref guard.borntimer, elapsed))
                    continue;
                guard.isOn = true;
                guard.position += new Vector2((float)Math.Cos(guardmove + guard.borntimer), (float)Math.Sin(guardmove * 0.7f)) * 1.2f;
                guard.position = Vector2.Clamp(guard.position, new Vector2(ArenaLeft, ArenaTop), new Vector2(ArenaRight, ArenaBottom));
                guard.Rotation = (float)Math.Atan2(m_position.Y - guard.position.Y, m_position.X - guard.position.X);
                // select climbs 2 per second, so a guard tries to fire once a second, and only
                // while the player is within 150 pixels.
                guard.select += elapsed * 2;
                if (guard.select >= 2)
                {
                    guard.select = 0;
                    if (Vector2.Distance(m_position, guard.position) <= 150)
                    {
                        FireBadBullet(guard.position, true);
                        sfxguardpo.Play(0.3f, 0f, 0f);
                    }
                }
                if (Struck(guard.position, GuardImage))
                {
                    guard.Hit++;
                }
                // 10 hits, counted in Hit, kill a guard.
                if (guard.Hit >= 10 || (Touched(guard.position) && shield == 1))
                {
                    guard.Kill();
                    Score(guard.position, 250, Color.White, sfxexplo, true);
                }
            }
            guards.RemoveAll(guard => !guard.isAlive);

            #endregion

            #region Turrets

            // Turrets have no birth delay; all of them fire together every 1.5 seconds.
            badazz += elapsed;
            bool turretsFire = badazz >= 1.5f;
            if (turretsFire)
            {
                badazz = 0;
            }

            foreach (Turret turret in turrets)
            {
                turret.Rotation = (float)Math.Atan2(m_position.Y - turret.position.Y, m_position.X - turret.position.X);
                if (turretsFire)
                {
                    FireBadBullet(turret.position, false);
                    sfxlightbull.Play(0.3f, 0f, 0f);
                }
                if (Struck(turret.position, TurretImage))
                {
                    turret.Hit++;
                }
                // 15 hits kill a turret.
                if (turret.Hit >= 15 || (Touched(turret.position) && shield == 1))
                {
                    turret.Kill();
                    Score(turret.position, 200, Color.White, sfxexplo, true);
                }
            }
            turrets.RemoveAll(turret => !turret.isAlive);

            #endregion

            #region Whites

            foreach (White white in whites)
            {
                // whiteclock counts milliseconds against whitetime; until it gets there, a white
                // only wanders and cannot be struck. Each frame there is a 1-in-60 chance of a new
                // velocity up to 2 per axis.
                white.whiteclock += elapsed * 1000;
                white.isOn = white.whiteclock >= white.whitetime;
                if (random.Next(60) == 0)
                {
                    white.velocity = new Vector2((float)random.NextDouble() * 4 - 2, (float)random.NextDouble() * 4 - 2);
                }
                white.position = Vector2.Clamp(white.position + white.velocity, new Vector2(ArenaLeft, ArenaTop), new Vector2(ArenaRight, ArenaBottom));
                if (!white.isOn)
                    continue;
                // select cycles from 0 to 3 at 3 per second.
                white.select = (white.select + elapsed * 3) % 3;
                white.Rotation += 0.1f;
                if (Struck(white.position, WhiteImage))
                {
                    // Whitekill grows 5 per hit, so 10 hits reach 50.
                    white.Whitekill += 5;
                }
                if (white.Whitekill >= 50 || (Touched(white.position) && shield == 1))
                {
                    white.Kill();
                    Score(white.position, 300, Color.White, sfxexplo, true);
                }
            }
            whites.RemoveAll(white => !white.isAlive);

            #endregion

            #region Lights

            foreach (Light light in lights)
            {
                // Lights bounce off the arena edges by flipping the velocity axis they crossed.
                light.position += light.velocity;
                if (light.position.X <= ArenaLeft || light.position.X >= ArenaRight)
                    light.velocity.X = -light.velocity.X;
                if (light.position.Y <= ArenaTop || light.position.Y >= ArenaBottom)
                    light.velocity.Y = -light.velocity.Y;
                light.Rotation += 0.02f;
                if (Struck(light.position, LightImage))
                {
                    light.Lightkill += 10;
                }
                if (light.Lightkill >= light.maxLightkill || (Touched(light.position) && shield == 1))
                {
                    light.Kill();
                    Score(light.position, 500, Color.Yellow, sfxpopo, true);
                    AddShock(light.position);
                }
            }
            lights.RemoveAll(light => !light.isAlive);

            #endregion

            #region Worms

            if (worms.Count > 0)
            {
                checkone++;
                sinewave += 0.1f;
                // The head turns toward the player through Clerp with 0.03. Its heading wobbles by
                // sin(sinewave), up to one radian either way, at 3 pixels per frame.
                float target = (float)Math.Atan2(m_position.Y - worms[0].position.Y, m_position.X - worms[0].position.X);
                angle = Clerp(angle, target, 0.03f);
                float heading = angle + (float)Math.Sin(sinewave);
                worms[0].position += new Vector2((float)Math.Cos(heading), (float)Math.Sin(heading)) * 3f;
                worms[0].position = Vector2.Clamp(worms[0].position, new Vector2(ArenaLeft, ArenaTop), new Vector2(ArenaRight, ArenaBottom));
                // A segment further than 16 pixels from the one ahead is pulled to exactly 16.
                // Working front to back carries the pull down the whole chain in one frame.
                for (int i = 1; i < worms.Count; i++)
                {
                    worms0 = worms[i - 1].position;
                    worms1 = worms[i].position;
                    if (Vector2.Distance(worms0, worms1) > 16)
                    {
                        worms[i].position = worms0 + Vector2.Normalize(worms1 - worms0) * 16;
                    }
                }
                if (worms.Count > 1)
                {
                    wormRotation = (float)Math.Atan2(worms[1].position.Y - worms[0].position.Y, worms[1].position.X - worms[0].position.X);
                }
                foreach (Worm worm in worms)
                {
                    // For the worm's first 60 frames its segments cannot be killed. After that any
                    // segment can be, and the rest of the chain closes up behind the one ahead.
                    worm.isOn = checkone < 60;
                    if (!worm.isOn && (Struck(worm.position, WormImage) || (Touched(worm.position) && shield == 1)))
                    {
                        worm.Kill();
                        Score(worm.position, 50, Color.Yellow, sfxworm, false);
                    }
                }
                worms.RemoveAll(worm => !worm.isAlive);
            }

            #endregion

            #region Badbullets

            foreach (BadBullet badbullet in badbullets)
            {
                if (badbullet.homing)
                {
                    // Homing shots turn 3% of the way per frame toward a 4-pixel-per-frame aim at
                    // the player.
                    badbullet.velocity = Vector2.Lerp(badbullet.velocity, Toward(badbullet.position) * 4f, 0.03f);
                }
                badbullet.oldposition = badbullet.position;
                badbullet.position += badbullet.velocity;
                badbullet.rotation += 0.2f;
                badbullet.ttl--;
                bool outside = badbullet.position.X < ArenaLeft || badbullet.position.X > ArenaRight
                    || badbullet.position.Y < ArenaTop || badbullet.position.Y > ArenaBottom;
                // An enemy shot ends on ttl, leaving the arena, touching the player, or being
                // struck, which also spends the player's shot.
                if (badbullet.ttl <= 0 || outside || Struck(badbullet.position, BadBulletImage) || Touched(badbullet.position))
                {
                    badbullet.Kill();
                }
            }
            badbullets.RemoveAll(badbullet => !badbullet.isAlive);

            #endregion
        }

        #endregion

        #region Powerups

        void UpdatePowerups(GameTime gameTime, float elapsed)
        {
            elapsed1 += elapsed;
            // A new powerup appears only when duration1 has passed, none is on the field and the
            // player is on. elapsed1 keeps growing while one is out, so the next can follow as
            // soon as it is gone.
            if (elapsed1 >= duration1 && powerups.Count == 0 && playerOn)
            {
                elapsed1 = 0;
                // Loops until the kind differs from the last one, so no kind comes twice in a row.
                do
                {
                    whichpower = random.Next(0, 7);
                }
                while (whichpower == oldwhichpower);
                oldwhichpower = whichpower;

                Powerup powerup = new Powerup(PowerupImage);
                // Placed by its top-left corner, so the whole image stays inside the arena.
                powerup.position = new Vector2(random.Next(ArenaLeft, ArenaRight - PowerupImage.Width), random.Next(ArenaTop, ArenaBottom - PowerupImage.Height));
                powerup.color = Color.White;
                powerup.life = 10;
                powerup.Create();
                powerups.Add(powerup);
            }

            foreach (Powerup powerup in powerups)
            {
                powerup.clock += elapsed;
                // Size pulses between 0.8 and 1.2, about once a second.
                powerup.size = 1f + 0.2f * (float)Math.Sin(powerup.clock * 6);
                powerup.life -= elapsed;
                // position is the top-left corner, so pickup uses the image centre, within 32
                // pixels of the player.
                Vector2 centre = powerup.position + new Vector2(PowerupImage.Width / 2, PowerupImage.Height / 2);
                if (powerup.life <= 0)
                {
                    powerup.Kill();
                }
                else if (playerOn && !freeze && Vector2.Distance(centre, m_position) < 32)
                {
                    powerup.Kill();
                    TakePowerup();
                }
            }
            powerups.RemoveAll(powerup => !powerup.isAlive);
            powerupOn = powerups.Count > 0;

            #region Babe

            if (babe)
            {
                babeclock += elapsed;
                if (babys.Count == 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        Baby baby = new Baby(BabyImage);
                        baby.Create();
                        babys.Add(baby);
                        particleEngine2s.Add(new ParticleEngine2(textures, m_position));
                    }
                }
                for (int i = 0; i < babys.Count; i++)
                {
                    // The babies sit round the player at equal shares of a turn (120 degrees apart
                    // for three), rotating MoveInCircle's offset. Each trail is found by counting
                    // back from the end of particleEngine2s, which relies on the babies' trails
                    // being the last entries.
                    babys[i].Position = m_position + Vector2.Transform(MoveInCircle(gameTime, 4f), Matrix.CreateRotationZ(i * MathHelper.TwoPi / babys.Count));
                    particleEngine2s[particleEngine2s.Count - babys.Count + i].EmitterLocation = babys[i].Position;
                }
                if (babeclock >= babetime)
                {
                    babe = false;
                }
            }

            // When the time runs out the babies go and all trails are killed; UpdateEffects drops
            // each trail once its particles fade.
            if (!babe && babys.Count > 0)
            {
                babys.Clear();
                foreach (ParticleEngine2 trail in particleEngine2s)
                {
                    trail.Kill();
                }
            }

            #endregion
        }

        void TakePowerup()
        {
            sfxpowerup.Play(0.5f, 0f, 0f);
            switch (whichpower)
            {
                case 0:
                    // Adds a shot per volley, up to 3, and steps the shot image to b1, then b2,
                    // then b3, where it stays.
                    weapon = Math.Min(weapon + 1, 3);
                    BulletImage = BulletImage == b2 || BulletImage == b3 ? b3 : BulletImage == b1 ? b2 : b1;
                    break;
                case 1:
                    bullbounce = true;
                    bulltime = 10;
                    bullclock = 0;
                    break;
                case 2:
                    shield = 1;
                    shieldtime = 10;
                    shieldclock = 0;
                    break;
                case 3:
                    bombcount++;
                    break;
                case 4:
                    // Gifts cap at 5; at the cap the pickup is used up with only the pickup sound.
                    if (gift < 5)
                    {
                        gift++;
                        sfxgiftup.Play(0.5f, 0f, 0f);
                    }
                    break;
                case 5:
                    xScore++;
                    break;
                case 6:
                    babe = true;
                    babetime = 10;
                    babeclock = 0;
                    sfxbabe.Play(0.5f, 0f, 0f);
                    break;
            }
        }

        #endregion

        #region Effects

        void UpdateEffects(float elapsed)
        {
            foreach (Shock shock in shocks)
            {
                shock.Update();
            }
            shocks.RemoveAll(shock => !shock.isAlive);

            foreach (ParticleEngine1 expo in particleEngine1s)
            {
                expo.ExpoTimer += elapsed;
                // Explosions emit until ExpoTimerTime and are removed only once their last
                // particles fade.
                expo.isAlive = expo.ExpoTimer < expo.ExpoTimerTime;
                expo.Update();
            }
            particleEngine1s.RemoveAll(expo => !expo.isAlive && expo.particles.Count == 0);

            foreach (ParticleEngine3 expo in particleEngine3s)
            {
                expo.ExpoTimer += elapsed;
                expo.isAlive = expo.ExpoTimer < expo.ExpoTimerTime;
                expo.Update();
            }
            particleEngine3s.RemoveAll(expo => !expo.isAlive && expo.particles.Count == 0);

            foreach (ParticleEngine2 trail in particleEngine2s)
            {
                trail.Update();
            }
            particleEngine2s.RemoveAll(trail => !trail.isAlive && trail.particles.Count == 0);

            #region Points

            foreach (Points point in points)
            {
                // Score pop-ups rise a pixel and shrink by 0.01 per frame, dying at scale 0.3.
                point.position.Y -= 1;
                point.scale -= 0.01f;
                if (point.scale <= 0.3f)
                {
                    point.Kill();
                }
            }
            points.RemoveAll(point => !point.isAlive);

            if (scoreadd < playerScore)
            {
                // scoreadd is the shown score catching up: it closes a tenth of the gap per frame,
                // at least 1. Example: a gap of 250 adds 25, then 22, then 20, and so on until
                // equal.
                scoreadd = Math.Min(playerScore, scoreadd + Math.Max(1, (playerScore - scoreadd) / 10));
            }

            #endregion

            #region Pollen

            // pollsfxclock counts frames, so the collect sound plays at most once every 6 frames.
            pollsfxclock++;
            foreach (Pollen pollen in pollens)
            {
                // ApplyGravity updates speed by ref, which is added scaled by elapsed and 0.1 on
                // top of the thrown velocity. That velocity decays 5% per frame, and pollen stops
                // at the arena floor.
                m_grav.ApplyGravity(ref pollen.speed);
                pollen.position += pollen.velocity + pollen.speed * elapsed * 0.1f;
                pollen.velocity *= 0.95f;
                pollen.position.Y = Math.Min(pollen.position.Y, ArenaBottom);
                pollen.ExpoTimer += elapsed;
                if (pollen.ExpoTimer >= pollen.ExpoTimerTime)
                {
                    pollen.Kill();
                    continue;
                }
                if (!playerOn || freeze)
                    continue;

                float distance = Vector2.Distance(pollen.position, m_position);
                // Within 100 pixels, pollen moves 15% of the way to the player each frame; within
                // 20 it is collected.
                if (distance < 100)
                {
                    pollen.position += (m_position - pollen.position) * 0.15f;
                }
                if (distance < 20)
                {
                    pollen.Kill();
                    pollencount++;
                    if (pollsfxclock > 5)
                    {
                        sfxpollen.Play(0.3f, 0f, 0f);
                        pollsfxclock = 0;
                    }
                    // Every tenth pollen raises the multiplier by one and shows the new value as a
                    // silver pop-up.
                    if (pollencount % 10 == 0)
                    {
                        xScore++;
                        sfxmulti.Play(0.5f, 0f, 0f);
                        Points multi = new Points(PointImage);
                        multi.color = Color.Silver;
                        multi.amount = xScore;
                        multi.multi = 1;
                        multi.position = m_position;
                        multi.Create();
                        points.Add(multi);
                    }
                }
            }
            pollens.RemoveAll(pollen => !pollen.isAlive);

            #endregion
        }

        #endregion

        #region Round Over

        void UpdateRoundOver(float elapsed)
        {
            // Plays the end sound once per round; Reset sets the flag again.
            if (sfxendbool)
            {
                sfxendbool = false;
                sfxendit.Play(0.5f, 0f, 0f);
            }

            // Confirm is read only at stage 0. The score is saved once per round, to the table for
            // the current mode. The panels are then set fully open so stage 5 can close them.
            if (transOn == 0 && ConfirmPressed())
            {
                savescreen = true;
                if (!scoresaved)
                {
                    if (leveltype == 1)
                        SaveHighScore();
                    else
                        SaveHighScore1();
                    scoresaved = true;
                }
                LoadTables();
                trumpets = false;
                transOn = 5;
                transYa = -450;
                transYb = 450;
            }
            else if (transOn == 5)
            {
                transYa = Math.Min(transYa + 15, 0);
                transYb = Math.Max(transYb - 15, 0);
                if (transYa == 0 && transYb == 0)
                {
                    transOn = 6;
                    transtime = 0;
                    sfxbh.Play(0.5f, 0f, 0f);
                }
            }
            else if (transOn == 6)
            {
                // The closed panels hold for half a second; then the game-over state takes over
                // and stage 7 opens them there.
                transtime += elapsed;
                if (transtime > 0.5f)
                {
                    currentGameState = GameState.GameOver;
                    transOn = 7;
                    goa = false;
                    textmove = 2000;
                    MediaPlayer.Play(title);
                }
            }
        }

        #endregion
    }
}
