/*
 * Holds one pollen sprite: texture, position, a tint, an on flag, an alive flag and a timer pair
 * whose limit starts at 10. Each of these fields also has a property that reads and writes the
 * same value under another spelling, so either name changes the same state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora
{
    class Pollen
    {

        public float angle { get; set; }
        public float angularVelocity { get; set; }


        public Texture2D texture;
        /// <summary>
        /// Defaults to a white tint, so Draw shows the texture unchanged until ColorP is set.
        /// </summary>
        public Color colorP = Color.White;


        public bool isalive;

        public bool xOn;
        public Vector2 velocity;
        public Vector2 position;
        public Vector2 speed;

        public float ExpoTimer;

        public float ExpoTimerTime = 10.0f;

        public bool XOn
        {
            get { return xOn; }
            set { xOn = value; }
        }


        public Color ColorP
        {
            get { return colorP; }
            set { colorP = value; }
        }



        public float expoTimer
        {
            get { return ExpoTimer; }
            set { ExpoTimer = value; }
        }

        public float expoTimerTime
        {
            get { return ExpoTimerTime; }
            set { ExpoTimerTime = value; }

        }


        /// <summary>
        /// Has a setter as well, so the flag can be changed without Create or Kill.
        /// </summary>
        public bool isAlive
        {
            get { return isalive; }
            set { isalive = value; }
        }

        public void Create()
        {
            isalive = true;
        }
        public void Kill()
        {
            isalive = false;
        }


        public Pollen(Texture2D pollenImage)
        {
            texture = pollenImage;
        }

        public void Update()
        {

        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Draws the texture at position, tinted with colorP.
            spriteBatch.Draw(texture, position, colorP);
        }

    }
}
