/*
 * Holds a score pop-up: its texture, tint, amount, multiplier and scale, in public fields that
 * Amount, Multi and Scale expose read-only. Draw draws the texture at position in color, and
 * Update does nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora
{
    class Points
    {
        public Texture2D texture;

        public Color color;

        public int amount;

		public int multi;

        public float scale = 1f;

        /// <summary>
        /// Private and false until Create is called. isAlive reads it and Kill clears it.
        /// </summary>
        private bool isalive;

        public void Create()
        {
            isalive = true;
        }

        public void Kill()
        {
            isalive = false;
        }

        public Vector2 velocity;

        public Vector2 position;

        public Vector2 speed;

        public Points(Texture2D pointImage)
        {
            texture = pointImage;
        }

        public int Amount
        {
            get
            {
                return amount;
            }
        }

		public float Scale
		{
			get
			{
				return scale;
			}
		}

		public int Multi
		{
			get
			{
				return multi;
			}
		}

		public bool isAlive
        {
            get
            {
                return isalive;
            }
        }

        public void Update()
        {
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, position, color);
        }
    }
}
