/*
 * Plays a timed logo intro as a state machine over screen and stage. Update moves logoFadeValue,
 * the logo's alpha from 0 to 255, through fade-in, hold and fade-out stages, and after each
 * fade-out it moves to the next screen with stage reset to 0. Draw reads the same screen and stage
 * to choose what to draw, and raises introend and Splashend for the caller to poll.
 * LoadGraphicsContent must run before Draw, because it creates the SpriteBatch and loads the
 * texture. Screens 1 and later draw the logo at a Y of uptime, which drops by 0.4 on every Update
 * call whatever the elapsed time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Torvora
{
    public class Splash
    {
        SpriteBatch spriteBatch;
        Texture2D Trigamma;
        public bool Splashend = false;
        public bool introend = false;
        /// <summary>
        /// Seconds left in the current hold stage. It is set when a fade-in completes and is
        /// counted down by elapsed time.
        /// </summary>
        float hold_time = 0f;
        public Splash(GraphicsDeviceManager graphics)
        {
            viewPortCenter = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
        }
        public void LoadGraphicsContent(GraphicsDeviceManager graphics, ContentManager content)
        {
            Trigamma = content.Load<Texture2D>("rockmint");
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
        }
        float logoFadeValue = 0f;
        /// <summary>
        /// Alpha units per second, so a full fade between 0 and 255 takes 0.85 seconds.
        /// </summary>
        float logoFadeSpeed = 300f;
        float unm_pause_time = 2.5f;
        float agl_pause_time = 61.5f;
        float brief_pause_time = 1f;
        Vector2 viewPortCenter;
        int screen = 0;
        int stage = 0;
        float uptime = 1000f;
        public void Update(GameTime gameTime)
        {
            uptime -= 0.4f;
            float timeElapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // These are the fade-in stages. Screen 0 has two of them, at stages 0 and 2, so its
            // logo fades in twice before its single fade-out.
            if ((screen == 0 && stage == 0) || (screen == 0 && stage == 2) || (screen == 1 && stage == 0) || (screen == 2 && stage == 0))
            {
                if (logoFadeValue < 255f)
                {
                    logoFadeValue += timeElapsed * logoFadeSpeed;
                    if (logoFadeValue >= 255f)
                    {
                        logoFadeValue = 255f;
                        // The first fade-in of screens 0 and 1 is followed by the 1-second pause;
                        // the others are followed by the 2.5-second pause.
                        if ((screen == 0 && stage == 0) || (screen == 1 && stage == 0))
                        {
                            hold_time = brief_pause_time;
                        }
                        else { hold_time = unm_pause_time; }
                        stage++;
                    }
                }
            }
            else if ((screen == 0 && stage == 1) || (screen == 0 && stage == 3) || 
                     (screen == 1 && stage == 1) || (screen == 1 && stage == 2) || (screen == 2 && stage == 1))
            {
                hold_time -= timeElapsed;
                if (hold_time < 0)
                {
                    // Leaving screen 0 stage 1 resets the alpha, so stage 2 fades in a second copy
                    // over the first.
                    if (screen == 0 && stage == 1) { logoFadeValue = 0; }
                    if (screen == 1 && stage == 1)
                    {
                        // Screen 1 gets two holds: 1 second at stage 1, then 61.5 seconds at stage
                        // 2.
                        hold_time = agl_pause_time;
                    }
                    stage++;
                }
            }
            else if ((screen == 0 && stage == 4) || (screen == 1 && stage == 3) || (screen == 2 && stage == 2))
            {
                // Fade-out stages are always entered with the alpha at 255, so this holds until
                // the alpha reaches 0 and the next screen starts. From screen 3 on, no branch
                // matches and Update leaves the state alone.
                if (logoFadeValue > 0)
                {
                    logoFadeValue -= timeElapsed * logoFadeSpeed;
                    if (logoFadeValue <= 0)
                    {
                        logoFadeValue = 0;
                        screen++;
                        stage = 0;
                    }
                }
            }
        }

        public void Draw(GraphicsDeviceManager graphics, GameTime gameTime)
        {
            // Additive blending sums overlapping draws, so the two copies drawn on screen 0
            // brighten each other.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            if (screen == 0 && stage < 2)
            {
                // Using the viewport centre as both position and origin puts the texture's point
                // at that offset onto the viewport centre.
                spriteBatch.Draw(Trigamma, viewPortCenter, null, FadeColor(Color.White, logoFadeValue), 0f, viewPortCenter, 1f, SpriteEffects.None, 0f);
            }
            else if (screen == 0 && stage == 2)
            {
                // One copy is drawn at full strength while a second fades in on top of it.
                spriteBatch.Draw(Trigamma, viewPortCenter, null, Color.White, 0f, viewPortCenter, 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(Trigamma, viewPortCenter, null, FadeColor(Color.White, logoFadeValue), 0f, viewPortCenter, 1f, SpriteEffects.None, 0f);
            }
            else if (screen == 0 && stage > 2)
            {
                spriteBatch.Draw(Trigamma, viewPortCenter, null, FadeColor(Color.White, logoFadeValue), 0f, viewPortCenter, 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(Trigamma, viewPortCenter, null, FadeColor(Color.White, logoFadeValue), 0f, viewPortCenter, 1f, SpriteEffects.None, 0f);
            }
            else if (screen == 1 && stage < 2)
            {
                // X is fixed at 650 while Y follows the shrinking uptime.
                spriteBatch.Draw(Trigamma, new Vector2(650, uptime), null, FadeColor(Color.White, logoFadeValue), 0f, viewPortCenter, 1f, SpriteEffects.None, 0f);
                // introend turns true on the first Draw of screen 1 and is never cleared here.
                introend = true;
            }
            else if (screen == 1 && stage >= 2)
            {
                spriteBatch.Draw(Trigamma, new Vector2(650, uptime), null, FadeColor(Color.White, logoFadeValue), 0f, viewPortCenter, 1f, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.Draw(Trigamma, new Vector2(650, uptime), null, FadeColor(Color.White, logoFadeValue), 0f, viewPortCenter, 1f, SpriteEffects.None, 0f);
                // This branch is reached from screen 2 on, so Splashend turns true as soon as
                // screen 2 starts, while its fade-in is still running.
                Splashend = true;
            }
            spriteBatch.End();
        }
        public Color FadeColor(Color baseColor, float FadeValue)
        {
            // Keeps the RGB of baseColor and replaces only the alpha, truncated to a byte. Under
            // the Additive blend state, the alpha scales how much the logo adds.
            Color outputColor = new Color(baseColor.R, baseColor.G, baseColor.B, (byte)FadeValue);
            return outputColor;
        }
    }
}
