/*
 * Holds one worm sprite: texture, position, velocity, and alive and on flags. isOn reads and
 * writes ison, while isAlive is read-only and changes through Create and Kill.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora
{
    class Worm
    {
        public Texture2D texture;

        public Vector2 velocity;

        public bool isalive;
        public bool ison;

        public Vector2 position;
        public Vector2 speed;

        public Worm(Texture2D wormImage)
        {
            texture = wormImage;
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
        /// Draws untinted at position, with the texture's top-left corner there.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, position, Color.White);
        }
    }
}
