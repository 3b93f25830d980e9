/*
 * Renders one frame, choosing what to draw from currentGameState and, within those states, from
 * gstate, mstate and transOn. Each state opens and closes a fixed series of SpriteBatch passes, so
 * later passes land on top of earlier ones. Each pass picks its own blend state: additive for
 * stars, glows and text, alpha or non-premultiplied for panels and buttons, and a refraction
 * effect for the logo, bomb and game-over art. Besides drawing, the method advances the title
 * letter bounce, the camera position and zoom, the savescreen flag and ssclock, so their speed
 * follows the draw rate. Values such as mAlphaValue, blockRotation, blendedColor, transYa and
 * transYb are only read here.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using EasyStorage;
#endregion

namespace Torvora
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws the current game state
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {

            //********************************************
            //************ DRAW LOGOS ********************
            //********************************************

            if (currentGameState == GameState.Intro)
            {
                // Intro frame. Every state block starts the same way: bloom.BeginDraw, then a
                // preset chosen from BloomSettings.PresetSettings, then a black clear, before any
                // batch opens. Here the preset is 5.
                bloom.BeginDraw();
                bloom.Settings = BloomSettings.PresetSettings[5];
                graphics.GraphicsDevice.Clear(Color.Black);


                // With additive blending each sprite's colour is added to the black-cleared
                // screen, so dark parts of the splash or video frame stay black instead of
                // covering anything.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);

                // A splash value of 1 hands drawing to splash_screen, which receives graphics and
                // gameTime rather than the batch. Any other value shows the current video frame
                // instead.
                if (splash == 1)
                {
                    // This call sits inside the additive batch opened above, so anything
                    // splash_screen submits through a batch of its own does not go through this
                    // one.
                    splash_screen.Draw(graphics, gameTime);
                }

                else
                {
                    // The video texture is stretched into a fixed 1280x720 rectangle whatever its
                    // own size, so the frame fills a screen of that resolution.
                    spriteBatch.Draw(videoPlayer.GetTexture(), new Rectangle(0, 0, 1280, 720), Color.White);
                }

                // Only one batch is used for the intro, so the splash and the video never appear
                // in the same frame.
                spriteBatch.End();
            }


            //********************************************
            //************ DRAW MENU ********************
            //********************************************
            

            if (currentGameState == GameState.Menu)
            {
                // Menu frame, drawn in six batches: background and options panel, additive glows
                // and title, non-premultiplied buttons, the refracted logo, transition panels and
                // overlay, and finally the additive mode-choice highlights. The menu uses bloom
                // preset 3, the same preset as the game-over screen.
                bloom.BeginDraw();
                bloom.Settings = BloomSettings.PresetSettings[3];

                graphics.GraphicsDevice.Clear(Color.Black);


                // Alpha-blended pass for the star field, the scrolling background, the opsline
                // bars and the options panel.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);


                //Draw Stars

                foreach (Star star in stars)
                {
                    // Stars fall into three size bands, and each band gets a vertical offset from
                    // spacemove. Sizes up to 1.3 and sizes above 1.6 both use spacemove / 5, while
                    // the middle band uses spacemove / 10. With spacemove at 100, the outer bands
                    // shift down 20 pixels and the middle band 10. Every star is drawn centred on
                    // its position, scaled by its size.
                    if (star.size <= 1.3)
                    {
                        spriteBatch.Draw(StarImage, new Vector2(star.position.X, star.position.Y + spacemove / 5.0f), null, star.color, 0, new Vector2(StarImage.Width / 2, StarImage.Height / 2), star.size, SpriteEffects.None, 0);
                    }

                    // The band tests are separate ifs, but their ranges do not overlap, so each
                    // star is drawn exactly once.
                    if (star.size > 1.3 && star.size <= 1.6)
                    {
                        spriteBatch.Draw(StarImage, new Vector2(star.position.X, star.position.Y + spacemove / 10.0f), null, star.color, 0, new Vector2(StarImage.Width / 2, StarImage.Height / 2), star.size, SpriteEffects.None, 0);
                    }

                    if (star.size > 1.6)
                    {
                        spriteBatch.Draw(StarImage, new Vector2(star.position.X, star.position.Y + spacemove / 5.0f), null, star.color, 0, new Vector2(StarImage.Width / 2, StarImage.Height / 2), star.size, SpriteEffects.None, 0);
                    }                    


                }


                //Scrolling Menu Background//

                spriteBatch.Draw(bgscroll, new Vector2(scroller, 0), null, blendedColor, 0, new Vector2(0, 0), 10, SpriteEffects.None, 0.0f);

                // In the options menu, two opsline copies are drawn from their centres. One sits
                // opsbgup pixels above y 479 and the other opsbgup pixels below y 480, so they
                // spread apart as opsbgup grows. opsbgmove shifts both to the left and opbgstretch
                // scales them.
                if (mstate == MenuState.Options)
                {
                    spriteBatch.Draw(opsline, new Vector2(640 - opsbgmove, 479 - opsbgup), null, Color.White, 0, new Vector2(opsline.Width / 2, opsline.Height / 2), opbgstretch, SpriteEffects.None, 0.0f);
                    spriteBatch.Draw(opsline, new Vector2(640 - opsbgmove, 480 + opsbgup), null, Color.White, 0, new Vector2(opsline.Width / 2, opsline.Height / 2), opbgstretch, SpriteEffects.None, 0.0f);
                }


                // The options panel appears only when opsbgup equals exactly 75. The same equality
                // gates every options glow, the number readouts and the buttons below. If opsbgup
                // steps past 75 without landing on it, none of them draw.
                if (mstate == MenuState.Options)
                {
                    if (opsbgup == 75)
                    {
                        // The panel is layered bottom to top: the base at y 405, optionsbgshine
                        // offset horizontally by scroller2, then optionsshade over both.
                        spriteBatch.Draw(optionsbg, new Vector2(0, 405), Color.White);
                        spriteBatch.Draw(optionsbgshine, new Vector2(scroller2, 405), Color.White);
                        spriteBatch.Draw(optionsshade, new Vector2(0, 405), Color.White);
                    }
                }
                                

                // This batch has to end before the additive one opens, because a SpriteBatch
                // cannot begin again until it has ended.
                spriteBatch.End();


                //Menu Text Items

                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);

                // The start prompt shows only in the Start menu state. Its alpha follows
                // mAlphaValue but is capped at 150, so with mAlphaValue at 200 it draws at 150 and
                // never reaches full opacity.
                if (mstate == MenuState.Start)
                    spriteBatch.Draw(start, new Rectangle(520, 450, start.Width, start.Height), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 150)));

                // Options items sit along y 430, 110 pixels apart: item 0 at x 370, then 480, 590,
                // 700, 810 and 920 for items 1 to 5. An activated item gets a solid orange glow.
                // Otherwise the glow pulses with mAlphaValue and TransDot is shown at (630, 620).
                // For item 0, activation means transOn equals 1.
                if (m.curMenuItem == 0 && mstate == MenuState.Options && opsbgup == 75)
                {
                    if (transOn == 1)
                    {
                        // Orange at full alpha marks item 0 as already chosen, so TransDot is left
                        // out while the transition runs.
                        spriteBatch.Draw(buttglow, new Vector2(370, 430), new Color(255, 165, 0, 255));
                    }
                    else
                    {
                        spriteBatch.Draw(buttglow, new Vector2(370, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                    }
                }

                // Item 1 has no activated look in this menu; it always pulses, with the TransDot
                // prompt.
                if (m.curMenuItem == 1 && mstate == MenuState.Options && opsbgup == 75)
                {
                    spriteBatch.Draw(buttglow, new Vector2(480, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                    spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                }

                if (m.curMenuItem == 2 && mstate == MenuState.Options && opsbgup == 75)
                {
                    // The format item {000} parses as index 0 with no width, so it prints the
                    // value unpadded; a volume of 0.5 shows as 50. The printed number comes from
                    // MediaPlayer.Volume, while the arrow tests below read myVolume.
                    spriteBatch.DrawString(menuFont, String.Format("{000}", 100 * MediaPlayer.Volume), new Vector2(610, 570), Color.White);

                    // While musicbool is set, the item is being adjusted. An arrow appears only
                    // while myVolume can still move that way: down above 0, up below 100. At
                    // myVolume 0 only the up arrow shows, and at 100 only the down arrow.
                    if (musicbool)
                    {
                        if (myVolume > 0)
                            spriteBatch.Draw(arrowd, new Vector2(540, 585), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));

                        if (myVolume < 100)
                            spriteBatch.Draw(arrowu, new Vector2(720, 585), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));

                        // The adjusting state swaps the pulsing glow for solid orange and the
                        // TransDot prompt for butb.
                        spriteBatch.Draw(buttglow, new Vector2(590, 430), new Color(255, 165, 0, 255));
                        spriteBatch.Draw(butb, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                    }
                    else
                    {
                        // Not adjusting: pulsing glow with the TransDot prompt, as for the other
                        // idle items.
                        spriteBatch.Draw(buttglow, new Vector2(590, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                    }



                }

                if (m.curMenuItem == 3 && mstate == MenuState.Options && opsbgup == 75)
                {
                    // Same layout as the music item. The number comes from
                    // SoundEffect.MasterVolume, the arrow tests read mysfx, and sfxbool marks the
                    // adjusting state.
                    spriteBatch.DrawString(menuFont, String.Format("{000}", 100 * SoundEffect.MasterVolume), new Vector2(610, 570), Color.White);

                    if (sfxbool)
                    {
                        // The arrows use the same 0 and 100 bounds as music, so mysfx is expected
                        // on a 0 to 100 scale while MasterVolume is shown multiplied by 100.
                        if (mysfx > 0)
                            spriteBatch.Draw(arrowd, new Vector2(540, 585), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));

                        if (mysfx < 100)
                            spriteBatch.Draw(arrowu, new Vector2(720, 585), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));

                        // Solid orange glow at x 700 with the butb prompt while sound is being
                        // adjusted.
                        spriteBatch.Draw(buttglow, new Vector2(700, 430), new Color(255, 165, 0, 255));
                        spriteBatch.Draw(butb, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                    }
                    else
                    {
                        spriteBatch.Draw(buttglow, new Vector2(700, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                    }
                }

                // Item 4 at x 810 turns solid orange when menubool is false. The same flag later
                // drives the exit button and theend fade.
                if (m.curMenuItem == 4 && mstate == MenuState.Options && opsbgup == 75)
                {

                    if (m.curMenuItem == 4 && !menubool)
                        {spriteBatch.Draw(buttglow, new Vector2(810, 430), new Color(255, 165, 0, 255));}
                    else
                    {
                        spriteBatch.Draw(buttglow, new Vector2(810, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                    }
                        
                }

                // Item 5 at x 920 exists here only while Guide.IsTrialMode is true. Outside trial
                // mode nothing is drawn for it in this pass, but the non-premultiplied pass below
                // still draws the buy button whenever curMenuItem is 5.
                if (Guide.IsTrialMode)
                {
                    if (m.curMenuItem == 5 && mstate == MenuState.Options && opsbgup == 75)
                    {

                        if (m.curMenuItem == 5 && !menubool)
                        {
                            spriteBatch.Draw(buttglow, new Vector2(920, 430), new Color(255, 165, 0, 255));
                        }
                        else
                        {

                            spriteBatch.Draw(buttglow, new Vector2(920, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                            spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        }
                    }
                }

                #region Letter Bounce

                // Letter bounce. bounce[i] runs between 0 and 20, and bounceBool[i] holds the
                // direction: false while rising, true while falling. The values advance here, once
                // per drawn frame, so the wave's speed follows the frame rate.
                for (int i = 0; i < letters.Length; i++)
                {
                    // Each letter after the first follows its left neighbour. It starts rising
                    // once the neighbour is above 10 and starts falling once the neighbour drops
                    // below 10. The wave therefore crosses the word with a lag of roughly ten
                    // frames per letter.
                    if (i > 0)
                    {
                        if (bounceBool[i] == false)
                        {
                            if (bounce[i - 1] > 10)
                            {
                                if (bounce[i] < 20)
                                {
                                    // Rising stops at 20, where the flag flips to falling. The
                                    // next branch flips it back once the letter reaches 0.
                                    bounce[i]++;
                                }
                                else
                                {
                                    bounceBool[i] = true;
                                }
                            }
                        }
                        else
                        {
                            // A falling letter keeps its height while the neighbour is still at or
                            // above 10, so letters come down in the same order they went up.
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
                    else
                    {


                        // The first letter leads the wave and reads bounceBool[i + 1] and
                        // bounce[9], so bounceBool needs at least two entries and bounce at least
                        // ten. It rises while neither it nor letter 1 is falling. At 20 it waits
                        // for bounce[9] to reach 20 before turning, which holds the next wave back
                        // until the current one reaches that letter.
                        if (bounceBool[i] == false && bounceBool[i + 1] == false)
                        {
                            if (bounce[i] < 20)
                            {
                                bounce[i]++;
                            }
                            else
                            {
                                if (bounce[9] == 20)
                                {
                                    bounceBool[i] = true;

                                }

                            }
                        }
                        else
                        {
                            // Once the first letter or letter 1 is falling, the first letter
                            // counts down to 0 and clears its flag. It holds at 0 while letter 1
                            // is still falling, and rises again after that.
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

                    // Letters sit 50 pixels apart from textPosition and are lifted by a quarter of
                    // their bounce, so a bounce of 20 raises a letter 5 pixels. The tint is a
                    // translucent pale yellow at alpha 100.
                    spriteBatch.DrawString(menuFont, letters[i], textPosition + new Vector2(50 * i, -bounce[i] / 4), new Color(255, 255, 200, 100));

                }

                #endregion

                // Ending here sends the glows and title to the screen before the buttons are laid
                // over them.
                spriteBatch.End();


                //Menu 3d Elements

                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);


                // m.Draw is called only in the options menu, and only once opsbgup is 75.
                if (mstate == MenuState.Options && opsbgup == 75)
                {
                    m.Draw(spriteBatch);
                }
                

                // Activated items are drawn again in orange over their glow: start when transOn is
                // 1, music and sound while being adjusted. The exit test at item 4 has no mstate
                // check, and the buy test at item 5 has no trial-mode check.
                if (m.curMenuItem == 0 && mstate == MenuState.Options && opsbgup == 75 && transOn == 1)
                    spriteBatch.Draw(startbutt, new Vector2(370, 430), Color.Orange);

                if (m.curMenuItem == 2 && mstate == MenuState.Options && opsbgup == 75 && musicbool)
                    spriteBatch.Draw(musicbutt, new Vector2(590, 430), Color.Orange);

                if (m.curMenuItem == 3 && mstate == MenuState.Options && opsbgup == 75 && sfxbool)
                    spriteBatch.Draw(sfxbutt, new Vector2(700, 430), Color.Orange);

                if (m.curMenuItem == 4 && !menubool && opsbgup == 75)
                    spriteBatch.Draw(exitbutt, new Vector2(810, 430), Color.Orange);

                if (m.curMenuItem == 5 && mstate == MenuState.Options && opsbgup == 75)
                    spriteBatch.Draw(buy, new Vector2(920, 430), Color.Orange);




                // The refraction pass needs its own batch, because an effect is bound to a batch
                // when Begin is called.
                spriteBatch.End();

                // DisplacementScroll is set from MoveInCircle with 0.1, and waterfallTexture goes
                // into sampler slot 1, since SpriteBatch binds each sprite's own texture to slot
                // 0. Both must be in place before this batch ends, because a deferred batch
                // applies its effect and draws only at End.
                refractionEffect.Parameters["DisplacementScroll"].SetValue(MoveInCircle(gameTime, .100f));
                graphics.GraphicsDevice.Textures[1] = waterfallTexture;
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, refractionEffect);
                // menubg and the vegas art share logoscale. vegas also slides left 5 pixels per
                // unit of logoscale from x 948, so at logoscale 2 it sits at 938.
                spriteBatch.Draw(menubg, new Vector2(570, 330), null, blendedColor, 0, new Vector2(menubg.Width / 2, menubg.Height / 2), logoscale, SpriteEffects.None, 0f);
                spriteBatch.Draw(vegas, new Vector2(948 + -logoscale*5, 313), null, ffcolor, 0, new Vector2(vegas.Width / 2, vegas.Height / 2), logoscale, SpriteEffects.None, 0f);
                spriteBatch.End();



                // Alpha-blended top layer for the menu: the high-score table, the exit fade, the
                // transition panels and the full-screen overlay.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);




                // highscorebatch is called only while a batch is open, here and at the pause and
                // game-over screens. changeon decides whether the table appears in the menu.
                if (changeon)
                    highscorebatch();

                // theend fades in with end. The float Color constructor takes channels from 0 to
                // 1, so 255f clamps to full and the alpha becomes end / 300, for example 0.5 when
                // end is 150. The texture is drawn from the top-left at scale 10.
                if (m.curMenuItem == 4 && !menubool)
                    spriteBatch.Draw(theend, new Vector2(0, 0), null, new Color(255f, 255f, 255f, end / 300f), 0f, new Vector2(0, 0), 10, SpriteEffects.None, 0f);


                //Menu Transition//
                if (transOn != 0)
                {
                    // transOn 1 and 3 draw the two transition panels steadily, both at scale 2.
                    // TransA, with info and TransDot, moves with transYa. TransB moves with
                    // transYb and carries the mode art: howto, the retro and twodfps labels, and
                    // the four faint uch choices at alpha 50.
                    if (transOn == 1||transOn == 3)
                    {
                        
                        spriteBatch.Draw(TransA, new Vector2(0, transYa), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                        spriteBatch.Draw(TransDot, new Vector2(620, transYa + 345), Color.Orange);
                        spriteBatch.Draw(info, new Vector2(415, transYa), Color.White);
                        spriteBatch.Draw(TransB, new Vector2(0, transYb), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                        spriteBatch.Draw(howto, new Vector2(550, transYb + 470), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(retro, new Vector2(300, transYb + 400), Color.Orange);
                        spriteBatch.Draw(uch1, new Vector2(270, transYb + 430), new Color(255, 255, 255, 50));
                        spriteBatch.Draw(uch2, new Vector2(380, transYb + 430), new Color(255, 255, 255, 50));
                        spriteBatch.Draw(twodfps, new Vector2(830, transYb + 400), Color.Orange);
                        spriteBatch.Draw(uch3, new Vector2(800, transYb + 430), new Color(255, 255, 255, 50));
                        spriteBatch.Draw(uch4, new Vector2(910, transYb + 430), new Color(255, 255, 255, 50));
                    }

                    if (transOn == 2)
                    {
                        // While shake is set, every piece gets its own vertical jitter of
                        // NextDouble * 3 - 1, a value from -1 up to but not including 2 pixels, so
                        // the pieces tremble apart from one another. A new Random is created on
                        // every shaking frame.
                        if (shake)
                        {
                            Random randomly = new Random();

                            
                            
                            spriteBatch.Draw(TransA, new Vector2(0, (float)(randomly.NextDouble() * 3 - 1) + transYa), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                            
                            
                            spriteBatch.Draw(TransDot, new Vector2(620, (float)(randomly.NextDouble() * 3 - 1) + transYa + 345), Color.Orange);
                            spriteBatch.Draw(info, new Vector2(415, (float)(randomly.NextDouble() * 3 - 1) + transYa), Color.White);
                            spriteBatch.Draw(TransB, new Vector2(0, (float)(randomly.NextDouble() * 3 - 1) + transYb), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                            spriteBatch.Draw(howto, new Vector2(550, (float)(randomly.NextDouble() * 3 - 1) + transYb + 470), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                            spriteBatch.Draw(retro, new Vector2(300, (float)(randomly.NextDouble() * 3 - 1) + transYb + 400), Color.Orange);
                            spriteBatch.Draw(uch1, new Vector2(270, (float)(randomly.NextDouble() * 3 - 1) + transYb + 430), new Color(255, 255, 255, 50));
                            spriteBatch.Draw(uch2, new Vector2(380, (float)(randomly.NextDouble() * 3 - 1) + transYb + 430), new Color(255, 255, 255, 50));
                            spriteBatch.Draw(twodfps, new Vector2(830, (float)(randomly.NextDouble() * 3 - 1) + transYb + 400), Color.Orange);
                            spriteBatch.Draw(uch3, new Vector2(800, (float)(randomly.NextDouble() * 3 - 1) + transYb + 430), new Color(255, 255, 255, 50));
                            spriteBatch.Draw(uch4, new Vector2(910, (float)(randomly.NextDouble() * 3 - 1) + transYb + 430), new Color(255, 255, 255, 50));
                        }
                        else
                        {
                            // Steady transOn 2 draws the same panels as 1 and 3 but leaves
                            // TransDot out. The additive pass below redraws it in pulsing yellow
                            // instead.
                            spriteBatch.Draw(TransA, new Vector2(0, transYa), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                            
                            
                            spriteBatch.Draw(info, new Vector2(415, transYa), Color.White);
                            spriteBatch.Draw(TransB, new Vector2(0, transYb), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                            spriteBatch.Draw(howto, new Vector2(550, transYb + 470), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                            spriteBatch.Draw(retro, new Vector2(300, transYb + 400), Color.Orange);
                            spriteBatch.Draw(uch1, new Vector2(270, transYb + 430), new Color(255, 255, 255, 50));
                            spriteBatch.Draw(uch2, new Vector2(380, transYb + 430), new Color(255, 255, 255, 50));
                            spriteBatch.Draw(twodfps, new Vector2(830, transYb + 400), Color.Orange);
                            spriteBatch.Draw(uch3, new Vector2(800, transYb + 430), new Color(255, 255, 255, 50));
                            spriteBatch.Draw(uch4, new Vector2(910, transYb + 430), new Color(255, 255, 255, 50));

                        }
                    }
                 }

                // The overlay is stretched ten times horizontally from the top-left and covers
                // everything drawn so far in the menu, except the additive highlights of the next
                // pass.
                spriteBatch.Draw(overlay, new Vector2(0, 0), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), new Vector2(10,1), SpriteEffects.None, 0f);


                spriteBatch.End();

                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);

                // Mode-choice highlights appear only while transOn is 2 and the panels are not
                // shaking.
                if (transOn == 2)
                {
                    if (!shake)
                    {
                        // TransDot pulses yellow with mAlphaValue at the same offset from transYa
                        // that the earlier passes use.
                        spriteBatch.Draw(TransDot, new Vector2(620, transYa + 345), new Color(255, 255, 0, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        // uchoose 1 to 4 picks which choice gets an orange copy and a pulsing
                        // glow, at x 270, 380, 800 or 910 on y 430. These are fixed screen
                        // positions, not offset by transYb, so they line up with the panel once
                        // transYb is 0.
                        if (uchoose == 1)
                        {
                            spriteBatch.Draw(uch1, new Vector2(270, 430), new Color(255, 165, 0, 255));
                            spriteBatch.Draw(buttglow, new Vector2(270, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        }
                        if (uchoose == 2)
                        {
                            spriteBatch.Draw(uch2, new Vector2(380, 430), new Color(255, 165, 0, 255));
                            spriteBatch.Draw(buttglow, new Vector2(380, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        }
                        if (uchoose == 3)
                        {
                            // For choices 3 and 4, exmode's alpha is 255 minus mAlphaValue clamped
                            // to 150..255, so it runs from 105 down to 0 and pulses against the
                            // glow; with mAlphaValue at 200 it is 55. thrust is drawn over the
                            // info area with its alpha held at 50 or more.
                            spriteBatch.Draw(exmode, new Vector2(830, 530), new Color(255, 165, 0, 255 - (byte)MathHelper.Clamp(mAlphaValue, 150, 255)));
                            spriteBatch.Draw(uch3, new Vector2(800, 430), new Color(255, 165, 0, 255));
                            spriteBatch.Draw(buttglow, new Vector2(800, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                            spriteBatch.Draw(thrust, new Vector2(415, transYa), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 50, 255)));

                        }
                        if (uchoose == 4)
                        {
                            spriteBatch.Draw(exmode, new Vector2(830, 530), new Color(255, 165, 0, 255 - (byte)MathHelper.Clamp(mAlphaValue, 150, 255)));
                            spriteBatch.Draw(uch4, new Vector2(910, 430), new Color(255, 165, 0, 255));
                            spriteBatch.Draw(buttglow, new Vector2(910, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                            spriteBatch.Draw(thrust, new Vector2(415, transYa), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 50, 255)));

                        }
                    }
                }


                //Ends//
                spriteBatch.End();
            }
            
            //********************************************
            //************ DRAW GAME ********************
            //********************************************

            if (currentGameState == GameState.InGame)
            {
                // The scene is drawn both while playing and while paused, so the pause menu
                // further down lands on top of the game view.
                if (gstate == InGameState.Playing || gstate == InGameState.Paused)
                {
                    bloom.BeginDraw();
                    // bloomint chooses the preset during play. The pause block later in the same
                    // frame overwrites it with preset 6.
                    bloom.Settings = BloomSettings.PresetSettings[bloomint];

                    graphics.GraphicsDevice.Clear(Color.Black);
                    // DisplacementScroll follows the player's position scaled to 1280x720, so at
                    // (640, 360) it is (0.5, 0.5). It matters only in passes that use
                    // refractionEffect, which before the HUD means only while bombOn is set.
                    refractionEffect.Parameters["DisplacementScroll"].SetValue(new Vector2((m_position.X / 1280), (m_position.Y / 720)));
                    graphics.GraphicsDevice.Textures[1] = waterfallTexture;

                    // When savescreen is set, the world passes from the stars through the player
                    // render into the screenshot target, which is cleared first. Output is
                    // switched back after the player pass and the flag is cleared, so one request
                    // captures one frame. The HUD and overlays are not in the capture.
                    if (savescreen)
                    {
                        GraphicsDevice.SetRenderTarget(screenshot);
                        graphics.GraphicsDevice.Clear(Color.Black);
                    }

                    // While a bomb is active, the star field also goes through the refraction
                    // effect. This batch has no camera transform, so the stars stay in screen
                    // space.
                    if (bombOn)
                    {
                        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, null, null, null, refractionEffect);
                    }
                    else
                    {
                        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
                    }
                    

                    //Draw Stars

                    foreach (Star star in stars)
                    {
                        // In play, stars up to size 1.3 stay fixed. The middle band shifts against
                        // the player by a thirtieth of m_position, and the large band by a
                        // twentieth, so bigger stars appear nearer. With the player at (600, 300),
                        // the middle band moves by (20, 10) and the large band by (30, 15).
                        if (star.size <= 1.3)
                        {
                            spriteBatch.Draw(StarImage, star.position, null, star.color, 0, new Vector2(StarImage.Width / 2, StarImage.Height / 2), star.size, SpriteEffects.None, 0);
                        }

                        if (star.size > 1.3 && star.size <= 1.6)
                        {
                            spriteBatch.Draw(StarImage, star.position - (m_position / 30), null, star.color, 0, new Vector2(StarImage.Width / 2, StarImage.Height / 2), star.size, SpriteEffects.None, 0);
                        }

                        if (star.size > 1.6)
                        {
                            spriteBatch.Draw(StarImage, star.position - (m_position / 20), null, star.color, 0, new Vector2(StarImage.Width / 2, StarImage.Height / 2), star.size, SpriteEffects.None, 0);
                        }                    


                    }

                    // The stars end here so the camera can be updated before the world batch picks
                    // up its transformation.
                    spriteBatch.End();


                    #region Camera Updates


                    // With borders on, the camera targets the player's position held inside X
                    // 400..880 and Y 200..520. Each frame it closes a fifth of the remaining gap:
                    // from 400 toward a target of 500 it moves to 420, then 436.
                    if (borders)
                    {
                        Vector2 campos = m_position;

                        campos.X = MathHelper.Clamp(campos.X, 400, 880);
                        campos.Y = MathHelper.Clamp(campos.Y, 200, 520);

                        var direction = campos - cam._pos;


                        cam._pos += direction / 5;


                    }
                    else
                    {
                        // Without borders, the camera eases toward the screen centre (640, 360) in
                        // the same fifth-per-frame way.
                        var direction = new Vector2(640, 360) - cam._pos;

                        cam._pos += direction / 5;


                    }

                    // While jscaleUp is strictly between 1 and 1.3, or a bomb is active, the
                    // camera is nudged on each axis by NextDouble * 5 - 1, a value from -1 up to
                    // 4. The nudge stays in _pos and the easing in later frames works it back out.
                    if ((jscaleUp > 1 && jscaleUp < 1.3)||bombOn)
                    {
                        Random randomly = new Random();
                        cam._pos = new Vector2((float)(randomly.NextDouble() * 5 - 1) + cam._pos.X, (float)(randomly.NextDouble() * 5 - 1) + cam._pos.Y);
                    }   

                    

                    

                    //Zoom


                    cam.Zoom = MathHelper.Clamp(cam.Zoom, 1f, 2f);

                    // Zoom is clamped to 1..2 before this frame's change, so the value used for
                    // this frame's transform can sit just outside that range. While jscaleUp is
                    // above 1, zoom drops by jscaleUp / 35 each frame, about 0.034 at 1.2.
                    // Otherwise it moves 0.02 per frame: down with borders off, up with borders
                    // on.
                    if (jscaleUp > 1)
                    {
                        cam.Zoom = cam.Zoom - jscaleUp / 35;
                    }
                    else
                    {
                        if (borders == false)
                        {
                            cam.Zoom -= 0.02f;

                        }
                        else
                        {
                            cam.Zoom += 0.02f;
                        }


                    }


                    #endregion


                    if (bombOn)
                    {
                        // The world batch applies cam.get_transformation, so everything drawn in
                        // it is positioned in world coordinates. bombOn adds the refraction
                        // effect, as with the stars.
                        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, null, null, null, refractionEffect, cam.get_transformation(graphics.GraphicsDevice));
                    }
                    else
                    {
                        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, null, null, null, null, cam.get_transformation(graphics.GraphicsDevice));
                    }



                    // The player's two particle engines and the force field draw only while
                    // playerOn. The force texture is placed 100 pixels up and left of the player
                    // and tinted red at alpha 105.
                    if (playerOn)
                    {
                        particleEngine.Draw(spriteBatch);
                        particleEngineBull.Draw(spriteBatch);

                        if (forceOn)
                        {
                            spriteBatch.Draw(force, new Vector2(m_position.X - 100, m_position.Y - 100), new Color(255, 0, 0, 105));
                        }
                    }

                    #region Glows

                    // Edge glows. Each tests the player's distance to a wall line at x 132, x
                    // 1148, y 76 or y 644. Because the other coordinate is copied from the player,
                    // the distance is the plain gap. Within 255 pixels the glow draws at alpha 255
                    // minus the gap, so 55 pixels away gives 200, centred on the player along the
                    // wall.
                    if (Vector2.Distance(m_position, new Vector2(132, m_position.Y)) <= 255)
                    {
                        spriteBatch.Draw(glow, new Vector2(132, m_position.Y - glow.Height/2), new Color(255, 255, 0, (255 - (byte)(m_position.X - 132))));
                    }

                    if (Vector2.Distance(m_position, new Vector2(1148, m_position.Y)) <= 255)
                    {
                        // For the right and bottom walls the gap is measured from the wall back to
                        // the player, so the alpha grows as the player closes in from inside.
                        spriteBatch.Draw(glow, new Vector2(1148, m_position.Y - glow.Height / 2), new Color(255, 255, 0, (255 - (byte)(1148 - m_position.X))));
                    }

                    if (Vector2.Distance(m_position, new Vector2(m_position.X, 76)) <= 255)
                    {
                        spriteBatch.Draw(glowV, new Vector2(m_position.X - glowV.Width/2, 76), new Color(255, 255, 0, (255 - (byte)(m_position.Y - 76))));
                    }

                    if (Vector2.Distance(m_position, new Vector2(m_position.X, 644)) <= 255)
                    {
                        spriteBatch.Draw(glowV, new Vector2(m_position.X - glowV.Width/2, 644), new Color(255, 255, 0, (255 - (byte)(644 - m_position.Y))));
                    }

                    #endregion

                    // WaspOrigin is also used as the text origin for the floating score points
                    // further down.
                    var FlyOrigin = new Vector2(FlyImage.Width / 2, FlyImage.Height / 2);
                    Vector2 WaspOrigin = new Vector2(WaspImage.Width / 2, WaspImage.Height / 2);



                    #region Powerups

                    // Powerups are drawn by two near-identical loops. Without fps the icon has no
                    // rotation; with fps it turns with ffRotation. The shine layers are the same
                    // in both.
                    if (!fps)
                    {




                        foreach (Powerup p in powerups)
                        {

                            // p.position is treated as the top-left of PowerupImage.
                            // PowerupOriginFix adds half its size to get the centre that every
                            // layer is drawn around.
                            Vector2 PowerupOrigin = new Vector2(PowerupImage.Width / 2, PowerupImage.Height / 2);
                            Vector2 PowerupOriginFix = new Vector2(PowerupImage.Width / 2 + p.position.X, PowerupImage.Height / 2 + p.position.Y);

                            // Three upshine layers: one turning at blockRotation / 5 at full size,
                            // one turning the other way at 0.6 size, and one unrotated, scaled by
                            // p.size. They are drawn even when the powerup is not alive; only the
                            // icon checks isAlive.
                            spriteBatch.Draw(upshine, PowerupOriginFix, null, blendedColor, blockRotation / 5, new Vector2(upshine.Width / 2, upshine.Height / 2), 1, SpriteEffects.None, 0f);
                            spriteBatch.Draw(upshine, PowerupOriginFix, null, blendedColor, blockRotation / (-5), new Vector2(upshine.Width / 2, upshine.Height / 2), .6f, SpriteEffects.None, 0f);
                            spriteBatch.Draw(upshine, PowerupOriginFix, null, blendedColor, 0, new Vector2(upshine.Width / 2, upshine.Height / 2), p.size, SpriteEffects.None, 0f);


                            if (p.isAlive == true)
                            {
                                // whichpower picks one of seven textures, 0 to 6, and applies the
                                // same one to every powerup in the list. Any other value draws no
                                // icon. All seven use PowerupImage's centre as their origin.
                                if (whichpower == 0)
                                    spriteBatch.Draw(PowerupImage, PowerupOriginFix, null, p.color, 0, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 1)
                                    spriteBatch.Draw(PowerupImage1, PowerupOriginFix, null, p.color, 0, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 2)
                                    spriteBatch.Draw(PowerupImage2, PowerupOriginFix, null, p.color, 0, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 3)
                                    spriteBatch.Draw(PowerupImage3, PowerupOriginFix, null, p.color, 0, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 4)
                                    spriteBatch.Draw(PowerupImage4, PowerupOriginFix, null, p.color, 0, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 5)
                                    spriteBatch.Draw(PowerupImage5, PowerupOriginFix, null, p.color, 0, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 6)
                                    spriteBatch.Draw(PowerupImage6, PowerupOriginFix, null, p.color, 0, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                            }
                        }

                    }

                    if (fps)
                    {
                        foreach (Powerup p in powerups)
                        {

                            Vector2 PowerupOrigin = new Vector2(PowerupImage.Width / 2, PowerupImage.Height / 2);
                            Vector2 PowerupOriginFix = new Vector2(PowerupImage.Width / 2 + p.position.X, PowerupImage.Height / 2 + p.position.Y);

                            spriteBatch.Draw(upshine, PowerupOriginFix, null, blendedColor, blockRotation / 5, new Vector2(upshine.Width / 2, upshine.Height / 2), 1, SpriteEffects.None, 0f);
                            spriteBatch.Draw(upshine, PowerupOriginFix, null, blendedColor, blockRotation / (-5), new Vector2(upshine.Width / 2, upshine.Height / 2), .6f, SpriteEffects.None, 0f);
                            spriteBatch.Draw(upshine, PowerupOriginFix, null, blendedColor, 0, new Vector2(upshine.Width / 2, upshine.Height / 2), p.size, SpriteEffects.None, 0f);


                            if (p.isAlive == true)
                            {
                                // Same icon choice as above, turned by ffRotation. ffRotation also
                                // turns the score points and the player ship.
                                if (whichpower == 0)
                                    spriteBatch.Draw(PowerupImage, PowerupOriginFix, null, p.color, ffRotation, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 1)
                                    spriteBatch.Draw(PowerupImage1, PowerupOriginFix, null, p.color, ffRotation, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 2)
                                    spriteBatch.Draw(PowerupImage2, PowerupOriginFix, null, p.color, ffRotation, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 3)
                                    spriteBatch.Draw(PowerupImage3, PowerupOriginFix, null, p.color, ffRotation, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 4)
                                    spriteBatch.Draw(PowerupImage4, PowerupOriginFix, null, p.color, ffRotation, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 5)
                                    spriteBatch.Draw(PowerupImage5, PowerupOriginFix, null, p.color, ffRotation, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                                if (whichpower == 6)
                                    spriteBatch.Draw(PowerupImage6, PowerupOriginFix, null, p.color, ffRotation, PowerupOrigin, p.size, SpriteEffects.None, 0f);
                            }
                        }

                    }

                    #endregion

                    #region Pollens
                    // Alive pollens turn with blockRotation around their centre, in their own
                    // ColorP, at scale 1.
                    foreach (Pollen pollen in pollens)
                    {
                        if (pollen.isAlive == true)
                            spriteBatch.Draw(PollenImage, pollen.position, null, pollen.ColorP, blockRotation, new Vector2(PollenImage.Width / 2, PollenImage.Height / 2), 1f, SpriteEffects.None, 0f);
                    }
                    #endregion

                    // Alive bullets are drawn here and again in the three loops under Shots, four
                    // times in all within this additive batch.
                    foreach (Bullet bullet2 in bullets)
                    {

                        if (bullet2.isAlive == true)
                            bullet2.Draw(spriteBatch);

                    }

                    #region Badbullets

                    foreach (BadBullet badbullet in badbullets)
                    {
                        if (badbullet.isAlive == true)
                        {
                            // An enemy bullet within 50 pixels of the player is tinted pure red;
                            // farther ones draw white. Both are rotated by the bullet's own
                            // rotation around its centre.
                            if (Vector2.Distance(badbullet.position, m_position) <= 50)
                            {
                                spriteBatch.Draw(BadBulletImage, badbullet.position, null, new Color(255, 0, 0), badbullet.rotation, new Vector2(BadBulletImage.Width / 2, BadBulletImage.Height / 2), 1, SpriteEffects.None, 0f);
                            }
                            else
                            {
                                spriteBatch.Draw(BadBulletImage, badbullet.position, null, new Color(255, 255, 255), badbullet.rotation, new Vector2(BadBulletImage.Width / 2, BadBulletImage.Height / 2), 1, SpriteEffects.None, 0f);
                            }
                        }
                    }

                    #endregion

                    #region Particles

                    
                        // Every engine in the four lists draws, whether or not the player is on.
                        foreach (ParticleEngine1 particleEngine1 in particleEngine1s)
                        {
                            particleEngine1.Draw(spriteBatch);
                        }

                        foreach (ParticleEngine2 particleEngine2 in particleEngine2s)
                        {
                            particleEngine2.Draw(spriteBatch);
                        }

                        foreach (ParticleEngine3 particleEngine3 in particleEngine3s)
                        {
                            particleEngine3.Draw(spriteBatch);
                        }

                        foreach (ParticleEngine10 particleEngine10 in particleEngine10s)
                        {
                            particleEngine10.Draw(spriteBatch);
                        }

                    #endregion

                    #region Shocks

                    // Shocks and babys draw themselves only when alive; their Draw methods receive
                    // this camera-transformed additive batch.
                    foreach (Shock shock1 in shocks)
                    {
                        if (shock1.isAlive)
                            shock1.Draw(spriteBatch);
                    }

                    #endregion

                    #region Babys

                    foreach (Baby baby1 in babys)
                    {
                        if (baby1.isAlive)
                            baby1.Draw(spriteBatch);
                    }

                    #endregion

                    #region Shots

                    foreach (Bullet bullet1 in bullets)
                    {
                        if (bullet1.isAlive == true)
                            bullet1.Draw(spriteBatch);
                    }

                    foreach (Bullet bullet3 in bullets)
                    {
                        if (bullet3.isAlive == true)
                            bullet3.Draw(spriteBatch);
                    }

                    foreach (Bullet bullet4 in bullets)
                    {
                        if (bullet4.isAlive == true)
                            bullet4.Draw(spriteBatch);
                    }

                    #endregion

                    #region Lights

                    // Each alive light is drawn twice, turning in opposite directions. Its scale
                    // is Lightkill / 10 held to 1..3, so Lightkill 25 gives 2.5 and anything up to
                    // 10 gives 1.
                    foreach (Light light in lights)
                    {
                        if (light.isAlive == true)
                        {
                            spriteBatch.Draw(LightImage, light.position, null, new Color(255, 255, 255, 255), light.Rotation, new Vector2(LightImage.Width / 2, LightImage.Height / 2), MathHelper.Clamp((float)light.Lightkill / 10, 1, 3), SpriteEffects.None, 0f);
                            spriteBatch.Draw(LightImage, light.position, null, new Color(255, 255, 255, 255), -light.Rotation, new Vector2(LightImage.Width / 2, LightImage.Height / 2), MathHelper.Clamp((float)light.Lightkill / 10, 1, 3), SpriteEffects.None, 0f);
                        }
                    }

                    #endregion

                    #region Whites

                    foreach (White white in whites)
                    {

                        if (white.isAlive == true)
                        {
                            // A white that is not on draws its base image unrotated. Once on, its
                            // select value picks the texture: [0,1) WhiteImage, [1,2) WhiteImage1,
                            // [2,3) WhiteImage2. Any other value draws nothing. The scale is
                            // Whitekill / 10 held to 1..5.
                            if (white.isOn == false)
                            {
                                spriteBatch.Draw(WhiteImage, white.position, null, white.color, 0, new Vector2(WhiteImage.Width / 2, WhiteImage.Height / 2), MathHelper.Clamp((float)white.Whitekill / 10, 1, 5), SpriteEffects.None, 0f);
                            }


                            if (white.isOn == true)
                            {

                                if (white.select >= 0 && white.select < 1)
                                    spriteBatch.Draw(WhiteImage, white.position, null, white.color, white.Rotation, new Vector2(WhiteImage.Width / 2, WhiteImage.Height / 2), MathHelper.Clamp((float)white.Whitekill / 10, 1, 5), SpriteEffects.None, 0f);
                                if (white.select >= 1 && white.select < 2)
                                    spriteBatch.Draw(WhiteImage1, white.position, null, white.color, white.Rotation, new Vector2(WhiteImage1.Width / 2, WhiteImage1.Height / 2), MathHelper.Clamp((float)white.Whitekill / 10, 1, 5), SpriteEffects.None, 0f);
                                if (white.select >= 2 && white.select < 3)
                                    spriteBatch.Draw(WhiteImage2, white.position, null, white.color, white.Rotation, new Vector2(WhiteImage2.Width / 2, WhiteImage2.Height / 2), MathHelper.Clamp((float)white.Whitekill / 10, 1, 5), SpriteEffects.None, 0f);



                            }

                        }
                    }

                    #endregion

                    #region Enemies

                    // Enemies share one pattern. isAlive gates drawing, and born chooses between
                    // the enemy's full tint and translucent white at alpha 150. Wasps turn by the
                    // sum of rotation and plus, around WaspOrigin.
                    foreach (Wasp wasp in wasps)
                    {
                        if (wasp.isAlive == true)
                        {
                            if (wasp.born == true)
                            {
                                spriteBatch.Draw(
                                    WaspImage,
                                    wasp.position,
                                    null,
                                    new Color(76, 255, 0),
                                    wasp.rotation + wasp.plus,
                                    WaspOrigin,
                                    1f,
                                    SpriteEffects.None,
                                    0f);
                            }
                            else
                            {
                                spriteBatch.Draw(
                                    WaspImage,
                                    wasp.position,
                                    null,
                                    new Color(255, 255, 255, 150),
                                    wasp.rotation + wasp.plus,
                                    WaspOrigin,
                                    1f,
                                    SpriteEffects.None,
                                    0f);

                            }
                        }
                    }

                    // Ants use the simple Draw overload: placed by their top-left at position,
                    // with no rotation, origin or scale. Once born they turn red.
                    foreach (Ant ant in ants)
                    {
                        if (ant.isAlive == true)
                        {
                            if (ant.born == true)
                            {
                                spriteBatch.Draw(
                                    AntImage,
                                    ant.position, new Color(255, 0, 0));
                            }
                            else
                            {
                                spriteBatch.Draw(
                                    AntImage,
                                    ant.position, new Color(255, 255, 255, 150));
                            }
                        }
                    }

                    // Once born, the boss uses its own color field rather than a fixed tint.
                    // Before that it is translucent white like the others.
                    foreach (Boss boss in bosss)
                    {
                        if (boss.isAlive == true)
                        {
                            if (boss.born == true)
                            {
                                spriteBatch.Draw(
                                    BossImage,
                                    boss.position,
                                    null,
                                    boss.color,
                                    boss.rotation,
                                    new Vector2(BossImage.Width / 2, BossImage.Height / 2),
                                    1f,
                                    SpriteEffects.None,
                                    0f);
                            }

                            else
                            {
                                spriteBatch.Draw(
                                    BossImage,
                                    boss.position,
                                    null,
                                    new Color(255, 255, 255, 150),
                                    boss.rotation,
                                    new Vector2(BossImage.Width / 2, BossImage.Height / 2),
                                    1f,
                                    SpriteEffects.None,
                                    0f);
                            }
                        }

                    }

                    // Bosshits draw white with their own rotation whenever alive; they have no
                    // born stage.
                    foreach (Bosshit bosshit in bosshits)
                    {
                        if (bosshit.isAlive == true)
                        {
                            spriteBatch.Draw(
                                BosshitImage,
                                bosshit.position,
                                null,
                                Color.White,
                                bosshit.rotation,
                                new Vector2(BosshitImage.Width / 2, BosshitImage.Height / 2),
                                1f,
                                SpriteEffects.None,
                                0f);
                        }

                    }

                    // Deuces go orange once born and turn by Rotation around their centre.
                    foreach (Deuce deuce in deuces)
                    {
                        if (deuce.isAlive == true)
                        {
                            if (deuce.born == true)
                            {
                                spriteBatch.Draw(
                                    DeuceImage,
                                    deuce.position,
                                    null,
                                    Color.Orange,
                                    deuce.Rotation,
                                    new Vector2(DeuceImage.Width / 2, DeuceImage.Height / 2),
                                    1f,
                                    SpriteEffects.None,
                                    0f);
                            }
                            else
                            {
                                spriteBatch.Draw(
                                    DeuceImage,
                                    deuce.position,
                                    null,
                                    new Color(255, 255, 255, 150),
                                    deuce.Rotation,
                                    new Vector2(DeuceImage.Width / 2, DeuceImage.Height / 2),
                                    1f,
                                    SpriteEffects.None,
                                    0f);
                            }
                        }
                    }

                    // Floating points show Amount times Multi. The colour decides the format: gold
                    // prints the number, silver puts an x in front, and any other colour is not
                    // drawn. Amount 50 with Multi 3 reads 150 in gold or x150 in silver.
                    if (!fps)
                    {
                        for (int i = 0; i < points.Count; i++)
                        {
                            if (points[i].isAlive == true && points[i].color == Color.Gold)
                            {
                                spriteBatch.DrawString(menuFont, String.Format("{000}", (points[i].Amount * points[i].Multi)), points[i].position, points[i].color, 0, WaspOrigin, points[i].scale, SpriteEffects.None, 0f);
                            }

                            if (points[i].isAlive == true && points[i].color == Color.Silver)
                            {
                                spriteBatch.DrawString(menuFont, String.Format("x{000}", (points[i].Amount * points[i].Multi)), points[i].position, points[i].color, 0, WaspOrigin, points[i].scale, SpriteEffects.None, 0f);
                            }
                        }
                    }
                    
                    // With fps the point text turns by ffRotation. Otherwise it matches the block
                    // above, including the scale from points[i].scale.
                    if (fps) 
                    {
                        for (int i = 0; i < points.Count; i++)
                        {
                            if (points[i].isAlive == true && points[i].color == Color.Gold)
                            {
                                spriteBatch.DrawString(menuFont, String.Format("{000}", (points[i].Amount * points[i].Multi)), points[i].position, points[i].color, ffRotation, WaspOrigin, points[i].scale, SpriteEffects.None, 0f);
                            }

                            if (points[i].isAlive == true && points[i].color == Color.Silver)
                            {
                                spriteBatch.DrawString(menuFont, String.Format("x{000}", (points[i].Amount * points[i].Multi)), points[i].position, points[i].color, ffRotation, WaspOrigin, points[i].scale, SpriteEffects.None, 0f);
                            }
                        }
                    }
                    

                    for (int i = 0; i < snakes.Count; i++)
                    {
                        if (snakes[i].isAlive == true)
                        {



                            if (snakes[i].born == true)
                            {
                                // The snake's origin is two thirds across and down its image (size
                                // / 1.5), so it turns around a point off its centre. Born snakes
                                // are gold-yellow.
                                spriteBatch.Draw(
                                    SnakeImage,
                                    snakes[i].position,
                                    null,
                                    new Color(255, 216, 0),
                                    snakes[i].rotation,
                                    new Vector2(SnakeImage.Width / 1.5f, SnakeImage.Height / 1.5f),
                                    1f,
                                    SpriteEffects.None,
                                    0f);
                            }
                            else
                            {
                                spriteBatch.Draw(
                                    SnakeImage,
                                    snakes[i].position,
                                    null,
                                    new Color(255, 255, 255, 150),
                                    snakes[i].rotation,
                                    new Vector2(SnakeImage.Width / 1.5f, SnakeImage.Height / 1.5f),
                                    1f,
                                    SpriteEffects.None,
                                    0f);

                            }
                        }
                    }

                    // Flies turn by blockRotation divided by the length of their speed, so a fly
                    // twice as fast turns half as far.
                    foreach (Fly fly in flys)
                    {
                        if (fly.isAlive == true)
                        {
                            if (fly.born == true)
                            {

                                //Animate Fly

                                spriteBatch.Draw(FlyImage, fly.position, null, new Color(255, 0, 220), blockRotation / fly.speed.Length(), FlyOrigin, 1f, SpriteEffects.None, 0f);

                            }
                            else
                            {
                                spriteBatch.Draw(FlyImage, fly.position, null, new Color(255, 255, 255, 150), blockRotation / fly.speed.Length(), FlyOrigin, 1f, SpriteEffects.None, 0f);

                            }
                        }
                    }

                    // Baby flies use isOn instead of born, and show translucent white at alpha 100
                    // while off.
                    foreach (BabyFly child in babyflys)
                    {
                        if (child.isAlive == true)
                        {
                            if (child.isOn == true)
                            {
                                spriteBatch.Draw(babyFlyImage, child.position, null, new Color(255, 0, 220), blockRotation / child.speed.Length(), new Vector2(babyFlyImage.Width / 2, babyFlyImage.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            else
                            {
                                spriteBatch.Draw(babyFlyImage, child.position, null, new Color(255, 255, 255, 100), blockRotation / child.speed.Length(), new Vector2(babyFlyImage.Width / 2, babyFlyImage.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                        }
                        
                    }

                    // Turrets draw only when both alive and on, in white, turned by their
                    // Rotation.
                    foreach (Turret turret in turrets)
                    {
                        if ((turret.isAlive == true) && (turret.isOn == true))
                        {
                            spriteBatch.Draw(TurretImage, turret.position, null, Color.White, turret.Rotation, new Vector2(TurretImage.Width / 2, TurretImage.Height / 2), 1f, SpriteEffects.None, 0f);
                        }

                    }

                    for (int i = 0; i < worms.Count; i++)
                    {
                        if (worms[i].isAlive == true)
                        {
                            // Worm segments draw solid yellow while off and pulse with mAlphaValue
                            // while on, placed by their top-left.
                            if (worms[i].isOn == false)
                            {
                                spriteBatch.Draw(WormImage, worms[i].position, new Color(255, 255, 0, 255));
                            }
                            else
                            {
                                spriteBatch.Draw(WormImage, worms[i].position, new Color(255, 255, 0, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                            }
                        }

                        // Each worm after the first is linked to the one before by a 1-pixel-high
                        // opsline stretched to the distance between them. The link starts at the
                        // previous segment's position plus half WormImage. All links share the
                        // single wormRotation, and they are drawn whether or not either segment is
                        // alive, at an alpha pulsing between 10 and 50.
                        if (i > 0)
                        {
                            spriteBatch.Draw(opsline, new Rectangle((int)worms[i - 1].position.X + WormImage.Width / 2, (int)worms[i - 1].position.Y + WormImage.Height / 2, (int)Vector2.Distance(worms[i].position, worms[i - 1].position), 1), null, new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 10, 50)), wormRotation, new Vector2(0, 0), SpriteEffects.None, 0f);
                        }
                    }

                    #endregion

                    // While a8 is set, fvon is centred 50 pixels above the player, with an alpha
                    // of at least 50.
                    if (a8)
                    {
                        spriteBatch.Draw(fvon, new Vector2(m_position.X, m_position.Y - 50), null, new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 50, 255)), 0, new Vector2(fvon.Width / 2, fvon.Height / 2), 1, SpriteEffects.None, 0f);
                    }

                    // The player readout fades as the score climbs. Its alpha is 255 minus twice
                    // playerScore, so 55 at score 100. It is skipped from 155 on, while the player
                    // is off, and while pfreeze is set. At score 0 it is also drawn again in the
                    // next batch in colorblink.
                    if (playerScore < 155 && playerOn && !pfreeze)
                    {
                        spriteBatch.Draw(fvhud, m_position, null, new Color(255, 255, 255, 255 - (playerScore * 2)), 0, new Vector2(fvhud.Width / 2, fvhud.Height / 2), 1, SpriteEffects.None, 0f);
                        spriteBatch.Draw(fvhudsemi, m_position, null, new Color(255, 255, 255, 255 - (playerScore * 2)), -blockRotation / 2, new Vector2(fvhudsemi.Width / 2, fvhudsemi.Height / 2), 1, SpriteEffects.None, 0f);
                        spriteBatch.Draw(fvhudquar, m_position, null, new Color(255, 255, 255, 255 - (playerScore * 2)), blockRotation / 4, new Vector2(fvhudquar.Width / 2, fvhudquar.Height / 2), 1, SpriteEffects.None, 0f);
                        // The position text uses the same unpadded format, so an X of 640.5 reads
                        // X640.5. The two lines sit 5 pixels apart under the readout.
                        spriteBatch.DrawString(sFont, String.Format("X{000}", m_position.X), new Vector2(m_position.X - fvhud.Width / 2, m_position.Y + 26), new Color(0, 255, 255, 255 - (playerScore * 2)));
                        spriteBatch.DrawString(sFont, String.Format("Y{000}", m_position.Y), new Vector2(m_position.X - fvhud.Width / 2, m_position.Y + 31), new Color(0, 255, 255, 255 - (playerScore * 2)));
                        // The three bars stand on their bottom centre and stretch vertically: by
                        // 0.5 plus Y/720, by X/1280, and by 0.25 plus Y/720. At (640, 360) they
                        // scale to 1, 0.5 and 0.75.
                        spriteBatch.Draw(Bar, new Vector2(m_position.X + 25, m_position.Y + 37), null, new Color(255, 255, 255, 255 - (playerScore * 2)), 0, new Vector2(Bar.Width / 2, Bar.Height), new Vector2(1, .5f + m_position.Y / 720), SpriteEffects.None, 0f);
                        spriteBatch.Draw(Bar, new Vector2(m_position.X + 20, m_position.Y + 37), null, new Color(255, 255, 255, 255 - (playerScore * 2)), 0, new Vector2(Bar.Width / 2, Bar.Height), new Vector2(1, m_position.X / 1280), SpriteEffects.None, 0f);
                        spriteBatch.Draw(Bar, new Vector2(m_position.X + 15, m_position.Y + 37), null, new Color(255, 255, 255, 255 - (playerScore * 2)), 0, new Vector2(Bar.Width / 2, Bar.Height), new Vector2(1, .25f + m_position.Y / 720), SpriteEffects.None, 0f);
                    }

                    spriteBatch.End();

                    // Second world batch, alpha blended with the same camera transform, so the
                    // bomb, guards, player and death marks sit over the additive layer without
                    // adding light.
                    spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, cam.get_transformation(graphics.GraphicsDevice));

                    var bombOriginPosition = new Vector2(bomb.Width / 2, bomb.Height / 2);
                    Vector2 bombstuff = new Vector2(bombImage.Width / 2, bombImage.Height / 2);

                    // The bomb draws only while a bomb is active and the player is on, scaled by
                    // bombscale around its centre.
                    if (bombOn && playerOn)
                        spriteBatch.Draw(bomb, bombposition, null, Color.White, 0, bombOriginPosition, bombscale, SpriteEffects.None, 0);

                    #region Guards

                    foreach (Guard guard in guards)
                    {
                        if (guard.isAlive == true)
                        {
                            // Guards draw in full white once born and at alpha 80 before.
                            if (guard.born == true)
                            {
                                spriteBatch.Draw(GuardImage, guard.position, null, Color.White, guard.Rotation, new Vector2(GuardImage.Width / 2, GuardImage.Height / 2), 1, SpriteEffects.None, 0f);
                            }
                            else
                            {
                                spriteBatch.Draw(GuardImage, guard.position, null, new Color(255, 255, 255, 80), guard.Rotation, new Vector2(GuardImage.Width / 2, GuardImage.Height / 2), 1, SpriteEffects.None, 0f);
                            }

                            // When a guard is on, select in [0,1) or [1,2) adds guard1 or guard2
                            // over the base. Both are centred using GuardImage's size, so they
                            // line up only if they match it.
                            if (guard.isOn == true)
                            {
                                if (guard.select >= 0 && guard.select < 1)
                                {
                                    spriteBatch.Draw(guard1, guard.position, null, Color.White, guard.Rotation, new Vector2(GuardImage.Width / 2, GuardImage.Height / 2), 1, SpriteEffects.None, 0f);
                                }
                                if (guard.select >= 1 && guard.select < 2)
                                {
                                    spriteBatch.Draw(guard2, guard.position, null, Color.White, guard.Rotation, new Vector2(GuardImage.Width / 2, GuardImage.Height / 2), 1, SpriteEffects.None, 0f);
                                }
                            } 
                            

                            // guardlight is drawn at scale 3. Within 150 pixels of the player it
                            // spins at twice blockRotation and pulses with mAlphaValue capped at
                            // 250 minus three times Hit. Farther away it follows the guard's
                            // Rotation at that cap. With Hit 20 the cap is 190.
                            if (Vector2.Distance(m_position, guard.position) <= 150)
                            {
                                spriteBatch.Draw(guardlight, guard.position, null, new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 250 - (guard.Hit * 3))), blockRotation * 2, new Vector2(guardlight.Width / 2, guardlight.Height / 2), 3, SpriteEffects.None, 0f);
                            }
                            else
                            {
                                spriteBatch.Draw(guardlight, guard.position, null, new Color(255, 255, 255, 250 - (guard.Hit * 3)), guard.Rotation, new Vector2(guardlight.Width / 2, guardlight.Height / 2), 3, SpriteEffects.None, 0f);
                            
                            }
                            
                        }
                    }

                    #endregion
                    
                    // At score 0 with the player on, the readout is drawn again in colorblink at
                    // full alpha, over the fading copy from the additive pass.
                    if (playerScore == 0 && playerOn)
                    {
                        spriteBatch.Draw(fvhud, m_position, null, colorblink, 0, new Vector2(fvhud.Width / 2, fvhud.Height / 2), 1, SpriteEffects.None, 0f);
                        spriteBatch.Draw(fvhudsemi, m_position, null, colorblink, -blockRotation / 2, new Vector2(fvhudsemi.Width / 2, fvhudsemi.Height / 2), 1, SpriteEffects.None, 0f);
                        spriteBatch.Draw(fvhudquar, m_position, null, colorblink, blockRotation / 4, new Vector2(fvhudquar.Width / 2, fvhudquar.Height / 2), 1, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(sFont, String.Format("X{000}", m_position.X), new Vector2(m_position.X - fvhud.Width / 2, m_position.Y + 26), new Color(0, 255, 255));
                        spriteBatch.DrawString(sFont, String.Format("Y{000}", m_position.Y), new Vector2(m_position.X - fvhud.Width / 2, m_position.Y + 31), new Color(0, 255, 255));
                        spriteBatch.Draw(Bar, new Vector2(m_position.X + 25, m_position.Y + 37), null, Color.White, 0, new Vector2(Bar.Width / 2, Bar.Height), new Vector2(1, .5f + m_position.Y / 720), SpriteEffects.None, 0f);
                        spriteBatch.Draw(Bar, new Vector2(m_position.X + 20, m_position.Y + 37), null, Color.White, 0, new Vector2(Bar.Width / 2, Bar.Height), new Vector2(1, m_position.X / 1280), SpriteEffects.None, 0f);
                        spriteBatch.Draw(Bar, new Vector2(m_position.X + 15, m_position.Y + 37), null, Color.White, 0, new Vector2(Bar.Width / 2, Bar.Height), new Vector2(1, .25f + m_position.Y / 720), SpriteEffects.None, 0f);
                    }




                    
                    //Draw Player
                    if (playerOn)
                    {
                        // shield 0 draws the ship plainly, turned by ffRotation and scaled by
                        // jscaleUp. Values other than 0 and 1 draw no ship.
                        if (shield == 0)
                        {
                            spriteBatch.Draw(m_texture, m_position,
                               null, Color.White, ffRotation,
                               new Vector2(m_texture.Width / 2, m_texture.Height / 2), jscaleUp, SpriteEffects.None, 0f);
                         }

                         // shield 1 makes the ship pulse between alpha 50 and 255 inside
                         // shieldtex. The shield is scaled 1.1 plus twice jscaleUp, so 3.1 at
                         // jscaleUp 1.
                         if (shield == 1)
                         {
                            spriteBatch.Draw(m_texture, m_position,
                                null, new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue,50,255)), ffRotation,
                                new Vector2(m_texture.Width / 2, m_texture.Height / 2), jscaleUp, SpriteEffects.None, 0f);

                            // With shieldtime at 5 or below, the shield drops to alpha 50 and
                            // turns at half speed. Above that it takes blendedColor and turns with
                            // blockRotation.
                            if (shieldtime <= 5)
                             {
                                 spriteBatch.Draw(shieldtex, m_position, null, new Color(255,255,255, 50), blockRotation / 2, new Vector2(shieldtex.Width / 2, shieldtex.Height / 2), 1.1f + jscaleUp*2, SpriteEffects.None, 0f);

                             }
                             else
                             {
                                 spriteBatch.Draw(shieldtex, m_position, null, blendedColor, blockRotation, new Vector2(shieldtex.Width / 2, shieldtex.Height / 2), 1.1f + jscaleUp*2, SpriteEffects.None, 0f);
                            }

                         }
                    }

                    // When newlives exceeds lives while pfreeze is set, a death marker shows:
                    // deathtri plus four died copies at offsets of 0, 1.6, 3.2 and 4.8 radians,
                    // all turning together at blockRotation / 10.
                    if (newlives > lives && pfreeze)
                    {
                        spriteBatch.Draw(deathtri, m_position, null, blendedColor, 0, new Vector2(deathtri.Width / 2, deathtri.Height / 2), 1, SpriteEffects.None, 0f);
                        spriteBatch.Draw(died, m_position, null, blendedColor, 1.6f + blockRotation / 10, new Vector2(died.Width / 2, died.Height / 2), 1, SpriteEffects.None, 0f);
                        spriteBatch.Draw(died, m_position, null, blendedColor, 4.8f + blockRotation / 10, new Vector2(died.Width / 2, died.Height / 2), 1, SpriteEffects.None, 0f);
                        spriteBatch.Draw(died, m_position, null, blendedColor, 0f + blockRotation / 10, new Vector2(died.Width / 2, died.Height / 2), 1, SpriteEffects.None, 0f);
                        spriteBatch.Draw(died, m_position, null, blendedColor, 3.2f + blockRotation / 10, new Vector2(died.Width / 2, died.Height / 2), 1, SpriteEffects.None, 0f);
                    
                    }

                    // This End is the last draw into the screenshot target on a capture frame, so
                    // the player and death marks are included.
                    spriteBatch.End();

                    // Output returns to the back buffer here, after the player and before the HUD.
                    // Clearing savescreen stops the following frames from drawing into screenshot
                    // until it is set again.
                    if (savescreen)
                    {
                        GraphicsDevice.SetRenderTarget(null);
                        savescreen = false;
                    }

                    // HUD pass in screen space with no camera transform, so it stays fixed while
                    // the camera moves and shakes. FrontToBack sorting with every depth left at 0
                    // gives no depth-based order among these sprites.
                    spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend);

                    spriteBatch.Draw(hudclock, new Vector2(600, 685), new Color(255, 255, 255, 255));


                    // The multiplier panel shows only above x1, and the bomb panel only with at
                    // least one bomb. The matching numbers below use the same tests.
                    if (xScore > 1)
                        spriteBatch.Draw(hudmulti, new Vector2(100, 90), new Color(255, 255, 255, 255));


                    spriteBatch.Draw(hudhiscore, new Vector2(1085, 15), new Color(255, 255, 255, 255));
                    spriteBatch.Draw(hudscore, new Vector2(100, 15), new Color(255, 255, 255, 255));

                    if (bombcount >= 1)
                        spriteBatch.Draw(hudbomb, new Vector2(1100, 90), new Color(255, 255, 255, 255));

                    spriteBatch.Draw(hudlives, new Vector2(605, 20), new Color(255, 255, 255, 255));

                    // gift 1 to 5 draws that many m_texture icons near the top centre: one red
                    // icon for 1, otherwise all gold, with a second row at y 70 from 4 upward.
                    // Values of 0 or above 5 draw none.
                    if (gift == 1)
                        spriteBatch.Draw(m_texture, new Vector2(580, 40), Color.Red);
                    if (gift == 2)
                    {
                        spriteBatch.Draw(m_texture, new Vector2(580, 40), Color.Gold);
                        spriteBatch.Draw(m_texture, new Vector2(620, 40), Color.Gold);
                    }
                    if (gift == 3)
                    {
                        spriteBatch.Draw(m_texture, new Vector2(580, 40), Color.Gold);
                        spriteBatch.Draw(m_texture, new Vector2(620, 40), Color.Gold);
                        spriteBatch.Draw(m_texture, new Vector2(660, 40), Color.Gold);
                    }
                    if (gift == 4)
                    {
                        spriteBatch.Draw(m_texture, new Vector2(580, 40), Color.Gold);
                        spriteBatch.Draw(m_texture, new Vector2(620, 40), Color.Gold);
                        spriteBatch.Draw(m_texture, new Vector2(600, 70), Color.Gold);
                        spriteBatch.Draw(m_texture, new Vector2(660, 40), Color.Gold);
                    }
                    if (gift == 5)
                    {
                        spriteBatch.Draw(m_texture, new Vector2(580, 40), Color.Gold);
                        spriteBatch.Draw(m_texture, new Vector2(620, 40), Color.Gold);
                        spriteBatch.Draw(m_texture, new Vector2(600, 70), Color.Gold);
                        spriteBatch.Draw(m_texture, new Vector2(640, 70), Color.Gold);
                        spriteBatch.Draw(m_texture, new Vector2(660, 40), Color.Gold);
                    }

                    


                    // While shaking (the same test as the camera shake), each HUD text gets its
                    // own offset of NextDouble * 5 - 1, from -1 to under 4 pixels, using the
                    // shared random field. The clock prints minutes and seconds with two digits
                    // each, so 3 minutes 7 seconds reads 03:07. TimeSpan.Minutes leaves out whole
                    // hours.
                    if ((jscaleUp > 1 && jscaleUp < 1.3) || bombOn)
                    {
                        spriteBatch.DrawString(mFont, String.Format("{0:00}:{1:00}", totaltime.Minutes, totaltime.Seconds), new Vector2((float)(random.NextDouble() * 5 - 1) + 550, (float)(random.NextDouble() * 5 - 1) + 620), new Color(255, 255, 255));
                        // The score shows in gold while playerScore differs from scoreadd, and in
                        // white once they match.
                        if (playerScore != scoreadd)
                        {spriteBatch.DrawString(mFont, String.Format("{000}", playerScore), new Vector2((float)(random.NextDouble() * 5 - 1) + 100, (float)(random.NextDouble() * 5 - 1) + 20), Color.Gold);}
                        else
                        {spriteBatch.DrawString(mFont, String.Format("{000}", playerScore), new Vector2((float)(random.NextDouble() * 5 - 1) + 100, (float)(random.NextDouble() * 5 - 1) + 20), new Color(255, 255, 255));}
                        // The best score shows only when a save device exists and is ready.
                        // leveltype 1 reads entries and leveltype 2 reads entries1. Score[0] is
                        // shown until the player reaches it, after which the player's own score
                        // takes its place.
                        if (Global.SaveDevice != null && Global.SaveDevice.IsReady)
                        {
                            if (leveltype == 1)
                            {
                                if (playerScore < entries.Score[0])
                                { spriteBatch.DrawString(mFont, String.Format("{000}", entries.Score[0]), new Vector2((float)(random.NextDouble() * 5 - 1) + 940, (float)(random.NextDouble() * 5 - 1) + 20), Color.White); }
                                else
                                {spriteBatch.DrawString(mFont, String.Format("{000}", playerScore), new Vector2((float)(random.NextDouble() * 5 - 1) + 940, (float)(random.NextDouble() * 5 - 1) + 20), Color.White);}
                            }
                            if (leveltype == 2)
                            {
                                if (playerScore < entries1.Score[0])
                                { spriteBatch.DrawString(mFont, String.Format("{000}", entries1.Score[0]), new Vector2((float)(random.NextDouble() * 5 - 1) + 940, (float)(random.NextDouble() * 5 - 1) + 20), Color.White); }
                                else
                                { spriteBatch.DrawString(mFont, String.Format("{000}", playerScore), new Vector2((float)(random.NextDouble() * 5 - 1) + 940, (float)(random.NextDouble() * 5 - 1) + 20), Color.White); }
                            }
                        }
                        if (bombcount >= 1)
                        { spriteBatch.DrawString(menuFont, String.Format("{000}", bombcount), new Vector2((float)(random.NextDouble() * 5 - 1) + 1120, (float)(random.NextDouble() * 5 - 1) + 110), new Color(255, 255, 255)); }
                        // x{00} prints an x and then the multiplier, unpadded, so 3 reads x3.
                        if (xScore > 1)
                        { spriteBatch.DrawString(menuFont, String.Format("x{00}", xScore), new Vector2((float)(random.NextDouble() * 5 - 1) + 110, (float)(random.NextDouble() * 5 - 1) + 110), Color.White); }
                    }
                    else
                    {
                        // Steady HUD: the same texts at their fixed positions.
                        spriteBatch.DrawString(mFont, String.Format("{0:00}:{1:00}", totaltime.Minutes, totaltime.Seconds), new Vector2(550 , 620), new Color(255, 255, 255));


                        if (playerScore != scoreadd)
                        { spriteBatch.DrawString(mFont, String.Format("{000}", playerScore), new Vector2(100, 20), Color.Gold); }
                        else
                        { spriteBatch.DrawString(mFont, String.Format("{000}", playerScore), new Vector2(100, 20), new Color(255, 255, 255)); }
                        if (Global.SaveDevice != null && Global.SaveDevice.IsReady)
                        {
                            if (leveltype == 1)
                            {
                                // Outside the shake the stored best stays still, but once the
                                // player has reached it, the number is drawn with the random
                                // offset anyway.
                                if (playerScore < entries.Score[0])
                                { spriteBatch.DrawString(mFont, String.Format("{000}", entries.Score[0]), new Vector2(940, 20), Color.White); }
                                else
                                { spriteBatch.DrawString(mFont, String.Format("{000}", playerScore), new Vector2((float)(random.NextDouble() * 5 - 1) + 940, (float)(random.NextDouble() * 5 - 1) + 20), Color.White); }

                            }
                            if (leveltype == 2)
                            {
                                if (playerScore < entries1.Score[0])
                                { spriteBatch.DrawString(mFont, String.Format("{000}", entries1.Score[0]), new Vector2(940, 20), Color.White); }
                                else
                                { spriteBatch.DrawString(mFont, String.Format("{000}", playerScore), new Vector2((float)(random.NextDouble() * 5 - 1) + 940, (float)(random.NextDouble() * 5 - 1) + 20), Color.White); }
                            }

                        }
                        if (bombcount >= 1)
                        { spriteBatch.DrawString(menuFont, String.Format("{000}", bombcount), new Vector2(1120, 110), new Color(255, 255, 255)); }
                        if (xScore > 1)
                        { spriteBatch.DrawString(menuFont, String.Format("x{00}", xScore), new Vector2(110, 110), Color.White); }
                    }

                    // Trial mode adds the word Demo at the lower left.
                    if (Guide.IsTrialMode)
                        spriteBatch.DrawString(menuFont, "Demo", new Vector2(100, 645), Color.White);

                    
                    spriteBatch.End();

                    // Game-over art passes through the refraction effect, now scrolling with
                    // MoveInCircle at 0.2 instead of the player position set earlier in the frame.
                    // waterfallTexture is bound to slot 1 again before Begin.
                    refractionEffect.Parameters["DisplacementScroll"].SetValue(MoveInCircle(gameTime, .200f));
                    graphics.GraphicsDevice.Textures[1] = waterfallTexture;
                    spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, refractionEffect);

                    // gameover1 and the TransDot prompt show when the player is off and gift is 0,
                    // both tinted blendedColor.
                    if (!playerOn && gift == 0)
                    {
                        spriteBatch.Draw(gameover1, new Vector2(240, 250), blendedColor);
                        spriteBatch.Draw(TransDot, new Vector2(620, 405), blendedColor);
                    }
                    
                    spriteBatch.End();
                    //Draw Overlay//
                    spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                    //Menu Transition//
                    if (transOn != 0 && transYa >= -430 && lives == 1)
                    {
                       
                        // On the last life, any non-zero transOn draws the full transition panels
                        // while transYa is at or above -430.
                        spriteBatch.Draw(TransA, new Vector2(0, transYa), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                        spriteBatch.Draw(TransDot, new Vector2(620, transYa + 345), Color.Orange);
                        spriteBatch.Draw(info, new Vector2(415, transYa), Color.White);
                        spriteBatch.Draw(TransB, new Vector2(0, transYb), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                        spriteBatch.Draw(howto, new Vector2(550, transYb + 470), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(retro, new Vector2(300, transYb + 400), Color.Orange);
                        spriteBatch.Draw(uch1, new Vector2(270, transYb + 430), new Color(255, 255, 255, 50));
                        spriteBatch.Draw(uch2, new Vector2(380, transYb + 430), new Color(255, 255, 255, 50));
                        spriteBatch.Draw(twodfps, new Vector2(830, transYb + 400), Color.Orange);
                        spriteBatch.Draw(uch3, new Vector2(800, transYb + 430), new Color(255, 255, 255, 50));
                        spriteBatch.Draw(uch4, new Vector2(910, transYb + 430), new Color(255, 255, 255, 50));
                     }

                    spriteBatch.End();

                    spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                    if (transOn != 0)
                    {
                        // transOn 5 draws the bare panels without the mode art, and transOn 6
                        // jitters each panel by -1 to under 2 pixels.
                        if (transOn == 5)
                        {
                            spriteBatch.Draw(TransA, new Vector2(0, transYa), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                            spriteBatch.Draw(TransB, new Vector2(0, transYb), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                        }

                        if (transOn == 6)
                        {
                            Random randomly = new Random();
                            spriteBatch.Draw(TransA, new Vector2(0, (float)(randomly.NextDouble() * 3 - 1) + transYa), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                            spriteBatch.Draw(TransB, new Vector2(0, (float)(randomly.NextDouble() * 3 - 1) + transYb), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                        }
                    }

                    // The stretched overlay ends the play view, drawn over everything including
                    // the transition panels.
                    spriteBatch.Draw(overlay, new Vector2(0, 0), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), new Vector2(10, 1), SpriteEffects.None, 0f);

                    spriteBatch.End(); 
                }

                //********************************************
                //************ PAUSE MENU ********************
                //********************************************

                if (gstate == InGameState.Paused)
                {
                    // Pause reuses the scene just drawn. It sets preset 6 in place of the play
                    // preset chosen earlier in the same frame, and it makes no BeginDraw call or
                    // clear of its own.
                    bloom.Settings = BloomSettings.PresetSettings[6];




                    spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                    // Only the plain options panel is drawn here, without the shine, shade or
                    // opsline animation of the main menu. None of the pause items wait on opsbgup.
                    if (mstate == MenuState.Options)
                    {spriteBatch.Draw(optionsbg, new Vector2(0, 405), Color.White);}

                    

                    spriteBatch.End();




                    spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);

                    // PAUSED is drawn in orange with additive blending at (500, 250).
                    spriteBatch.DrawString(mFont, "PAUSED", new Vector2(500, 250), Color.Orange);

                    // Item glows follow the main menu layout and positions; item 0 turns orange
                    // when transOn is 1.
                    if (m.curMenuItem == 0 && mstate == MenuState.Options)
                    {
                        if (transOn == 1)
                        {
                            spriteBatch.Draw(buttglow, new Vector2(370, 430), new Color(255, 165, 0, 255));
                        }
                        else
                        {
                            spriteBatch.Draw(buttglow, new Vector2(370, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                            spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        }

                    }

                    if (m.curMenuItem == 1 && mstate == MenuState.Options)
                    {
                        // Item 1 has an activated state here: highscoresOn gives it a solid orange
                        // glow and brings up the high-score table further down.
                        if (highscoresOn)
                        {
                            spriteBatch.Draw(buttglow, new Vector2(480, 430), new Color(255, 165, 0, 255));
                        }
                        else
                        {
                            spriteBatch.Draw(buttglow, new Vector2(480, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                            spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));    
                        }
                    }

                    if (m.curMenuItem == 2 && mstate == MenuState.Options)
                    {
                        // Same volume readout as the main menu, driven by musicbool and myVolume.
                        spriteBatch.DrawString(menuFont, String.Format("{000}", 100 * MediaPlayer.Volume), new Vector2(610, 570), Color.White);

                        if (musicbool)
                        {
                            if (myVolume > 0)
                                spriteBatch.Draw(arrowd, new Vector2(540, 585), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                
                            if (myVolume < 100)
                                spriteBatch.Draw(arrowu, new Vector2(720, 585), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                
                            spriteBatch.Draw(buttglow, new Vector2(590, 430), new Color(255, 165, 0, 255));
                            spriteBatch.Draw(butb, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        }
                        else
                        {
                            spriteBatch.Draw(buttglow, new Vector2(590, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                            spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        }

                    }

                    if (m.curMenuItem == 3 && mstate == MenuState.Options)
                    {
                        // Same sound readout as the main menu, driven by sfxbool and mysfx.
                        spriteBatch.DrawString(menuFont, String.Format("{000}", 100 * SoundEffect.MasterVolume), new Vector2(610, 570), Color.White);
                        
                        if (sfxbool)
                        {
                            if (mysfx > 0)
                                spriteBatch.Draw(arrowd, new Vector2(540, 585), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                
                            if (mysfx < 100)
                                spriteBatch.Draw(arrowu, new Vector2(720, 585), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                
                            spriteBatch.Draw(buttglow, new Vector2(700, 430), new Color(255, 165, 0, 255));
                            spriteBatch.Draw(butb, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        }
                        else
                        {
                            spriteBatch.Draw(buttglow, new Vector2(700, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                            spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        }
                    }

                    if (m.curMenuItem == 4 && mstate == MenuState.Options)
                    {
                        // Item 4 turns orange when menubool is false, as in the main menu.
                        if (m.curMenuItem == 4 && !menubool)
                        {spriteBatch.Draw(buttglow, new Vector2(810, 430), new Color(255, 165, 0, 255));}
                        else
                        {
                            spriteBatch.Draw(buttglow, new Vector2(810, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                            spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                        }
                                                                                                                                                   
                        
                    }


                    // The trial-only item 5 follows the main menu rule, without the opsbgup gate.
                    if (Guide.IsTrialMode)
                    {
                        if (m.curMenuItem == 5 && mstate == MenuState.Options)
                        {
                            if (m.curMenuItem == 5 && !menubool)
                            {
                                spriteBatch.Draw(buttglow, new Vector2(920, 430), new Color(255, 165, 0, 255));
                            }
                            else
                            {

                                spriteBatch.Draw(buttglow, new Vector2(920, 430), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                                spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                            }
                        }
                    }

                    spriteBatch.End();

                    //Menu 3d Elements

                    spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                    
                        // In pause, m.Draw is called whatever mstate is. resbuttfade is laid at 95
                        // percent scale at the first item's position.
                        m.Draw(spriteBatch);

                        spriteBatch.Draw(resbuttfade, new Vector2(370, 430), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), .95f, SpriteEffects.None, 0f);

                    // Selecting item 0 draws resbutt in white, and again in orange once transOn is
                    // 1.
                    if (m.curMenuItem == 0 && mstate == MenuState.Options)
                    {
                        spriteBatch.Draw(resbutt, new Vector2(370, 430), Color.White);
                        if (transOn == 1)
                            spriteBatch.Draw(resbutt, new Vector2(370, 430), Color.Orange);
                    }

                    if (m.curMenuItem == 2 && mstate == MenuState.Options)
                        if (musicbool)
                            spriteBatch.Draw(musicbutt, new Vector2(590, 430), Color.Orange);

                    if (m.curMenuItem == 3 && mstate == MenuState.Options)
                        if (sfxbool)
                            spriteBatch.Draw(sfxbutt, new Vector2(700, 430), Color.Orange);

                    // The exit button test has no mstate check, as in the main menu.
                    if (m.curMenuItem == 4 && !menubool)
                        spriteBatch.Draw(exitbutt, new Vector2(810, 430), Color.Orange);



                    spriteBatch.End();


                    spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                    // With highscoresOn set, the table is drawn inside this batch, with butb as
                    // the prompt.
                    if (highscoresOn)
                    {
                        highscorebatch();
                        spriteBatch.Draw(butb, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                    }

                    // theend fades over the pause screen by end / 300, just as in the menu.
                    if (m.curMenuItem == 4 && !menubool)
                    {
                        spriteBatch.Draw(theend, new Vector2(0, 0), null, new Color(255f, 255f, 255f, end / 300f), 0f, new Vector2(0, 0), 10, SpriteEffects.None, 0f);
                    }

                    // The stretched overlay is drawn last in the pause screen.
                    spriteBatch.Draw(overlay, new Vector2(0, 0), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), new Vector2(10,1), SpriteEffects.None, 0f);


                    spriteBatch.End();

                }
            }

            //********************************************
            //************ GAME OVER ********************
            //********************************************

            if (currentGameState == GameState.GameOver)
            {
                // Game-over frame: bloom preset 3, a black clear, and one alpha-blended batch that
                // starts with the high-score table.
                bloom.BeginDraw();
                bloom.Settings = BloomSettings.PresetSettings[3];
                                
                            graphics.GraphicsDevice.Clear(Color.Black);

                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                highscorebatch();
                // When goa is false butb is shown; when true, TransDot is shown, plus the demo art
                // in trial mode.
                if (!goa)
                {
                    spriteBatch.Draw(butb, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                }
                else
                {
                    spriteBatch.Draw(TransDot, new Vector2(630, 620), new Color(255, 255, 255, (int)MathHelper.Clamp(mAlphaValue, 0, 255)));
                    if (Guide.IsTrialMode)
                            {spriteBatch.Draw(demo, new Vector2(0, 300), Color.Orange);}
                }
                //Timer & Mode Draws

                if (leveltype == 1)
                {
                    // leveltype 1 shows the hiclock header with an up arrow at the right;
                    // leveltype 2 shows hisurv with a down arrow at the left.
                    spriteBatch.Draw(hiclock, new Vector2(395, 100), Color.White);
                    spriteBatch.Draw(arrowu, new Vector2(870, 105), new Color(255, 255, 255, 255));
                }
                if (leveltype == 2)
                {
                    spriteBatch.Draw(hisurv, new Vector2(395, 100), Color.White);
                    spriteBatch.Draw(arrowd, new Vector2(353, 105), new Color(255, 255, 255, 255));
                }

                    // While a screenshot exists, ssclock counts drawn frames. From 2400 to 4799
                    // the capture is drawn full-screen over the table, and at 4800 the count
                    // returns to 0, so table and capture alternate every 2400 frames, 40 seconds
                    // each at 60 frames a second. The Clear runs before this deferred batch
                    // flushes, so it removes none of the batch's sprites.
                    if (screenshot != null)
                    {
                        ssclock++;
                        if (ssclock >= 2400)
                        {
                        graphics.GraphicsDevice.Clear(Color.Black);
                        spriteBatch.Draw(screenshot, new Vector2(0, 0), Color.White); 
                        }


                        if (ssclock >= 4800)
                        {
                        ssclock = 0;
                        }

                        
                    }

                // Each string in text is placed 2000 pixels after the previous one along y 640,
                // all shifted by textmove. Because 2000 is wider than 1280, at most one string
                // starts on screen at a time.
                for (int i = 0; i < text.Length; i++)
                {
                    spriteBatch.DrawString(menuFont, text[i], new Vector2(textmove + (2000 * i), 640), new Color(255, 255, 200, 100));
                }

                // transOn 7 draws the closing panels until transYa reaches -440.
                if (transOn == 7 && transYa > -440)
                {
                    spriteBatch.Draw(TransA, new Vector2(0, transYa), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                    spriteBatch.Draw(TransB, new Vector2(0, transYb), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 2, SpriteEffects.None, 0f);
                }

                // The stretched overlay tops the game-over screen, as in the other states.
                spriteBatch.Draw(overlay, new Vector2(0, 0), null, new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), new Vector2(10, 1), SpriteEffects.None, 0f);


                spriteBatch.End();
            }
            
            // base.Draw runs after every state's batches have ended, so the game's drawable
            // components draw after everything above.
            base.Draw(gameTime);
        }
    }
}
