/*
 * Holds a coloured square: a texture, a position and a tint whose alpha is kept in its own field
 * and joined to the colour only when drawing. Update does nothing, and isAlive stays false until
 * Create is called.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Torvora
{
    class Square
    {
        public Texture2D texture;

        public float clock;

        public bool isalive;

        public Vector2 velocity;

        /// <summary>
        /// Starts at 55. Draw uses this value in place of color's own alpha.
        /// </summary>
        public float alpha = 55;
        public Color color;

        public float scale;

        public float newscale;
        
        public Vector2 position;

        public Vector2 speed;
        public bool isAlive
        {
            get
            {
                return isalive;
            }
        }

        public void Create()
        {
            isalive = true;
        }

        public void Kill()
        {
            isalive = false;
        }

		public Square(Texture2D squareImage)
        {
            texture = squareImage;
        }

        public void Update()
        {
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, position, new Color(color.R, color.G, color.B, (int)alpha));
        }
    }
}
