/*
 * Holds one power-up's position, color, size and timing fields, along with an isalive flag that
 * Create sets and Kill clears.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Torvora {
    class Powerup {

        public bool isAlive {
            get { return isalive; }
        }

        public Texture2D texture;
        public float alphaup;
        public bool isalive;
        public float clock;
        public float size;
        public float life;
        public Color color;
        public Vector2 position;

        public void Create() {
            isalive = true;
        }

        public void Kill() {
            isalive = false;
        }

        public Powerup(Texture2D powerupImage) {
            texture = powerupImage;
        }

        public void Update() {
        }

        /// <summary>
        /// Draws the texture passed in, not the texture field, untinted at position; the color
        /// field plays no part here.
        /// </summary>
        public void Draw(Texture2D texture, SpriteBatch spriteBatch) {
            spriteBatch.Draw(texture, position, Color.White);
        }

    }
}
