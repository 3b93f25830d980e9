/*
 * Holds one sprite's texture, position, rotation, and alive and on flags. isAlive is read-only, so
 * Create and Kill set it, while isOn reads and writes the same ison field directly.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora
{
    class Bosshit
    {


        public Texture2D texture;

        public float rotation;


        public Vector2 velocity;

        public bool isalive;
        public bool ison;


        public Vector2 position;
        public Vector2 speed;


        public Bosshit(Texture2D bosshitImage)
        {
            texture = bosshitImage;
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
        /// Draws at position, untinted and unrotated; the rotation field is not passed to
        /// SpriteBatch here.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, position, Color.White);
        }
    }
}
