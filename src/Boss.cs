/*
 * Holds one boss sprite's state: texture, position, a hit counter, and alive and on flags. isOn
 * reads and writes ison, while isAlive only reads isalive, so Create and Kill are the way to
 * change it. MoveInCircleBoss gives a direction that turns around a circle as game time passes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora
{
    class Boss
    {

        public Color color = Color.White;
         public bool born;
         public float borntimer;

        public Texture2D texture;

        public float rotation;

        public float plus;

        public Vector2 velocity;

        public bool isalive;
        public bool ison;

        public int hitcount;

        public Vector2 position;
        public Vector2 speed;

        public Boss(Texture2D bossImage)
        {
            texture = bossImage;
        }

        public bool isAlive
        {
            get { return isalive; }

        }
        public bool isOn
        {
            get { return ison; }
            set { ison = value; }
        }


        public void Create()
        {
            isalive = true;
        }
        public void Kill()
        {
            isalive = false;
        }


        public void Update() { }

       
        /// <summary>
        /// Returns a unit vector at angle totalSeconds * speed + plus radians, using the parameters
        /// rather than the fields of the same names. For speed 2 and plus 0, at 0.785 s the angle
        /// is about 1.57, which gives roughly (0, 1).
        /// </summary>
        public Vector2 MoveInCircleBoss(GameTime gameTime, float speed, float plus)
        {
            double time = gameTime.TotalGameTime.TotalSeconds * speed;

            float x = (float)Math.Cos(time + plus);
            float y = (float)Math.Sin(time + plus);
            return new Vector2(x, y);
        }


        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, position, Color.White);
        }
    }
}
