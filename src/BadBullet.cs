/*
 * Holds one enemy bullet's texture, position and movement fields. Create and Kill set and clear
 * the isalive flag that isAlive exposes, and Draw puts the texture untinted at position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Torvora {
    class BadBullet {

        public bool isAlive {
            get { return isalive; }
        }

        public Texture2D texture;
        public bool isalive;
        public bool lightbull;
        public bool homing;
        public Vector2 velocity;

        public Vector2 ogposition;
        public Vector2 position;
        public Vector2 oldposition;
        public float rotation;

        public void Create() {
            isalive = true;
        }

        public void Kill() {
            isalive = false;
        }

        /// <summary>
        /// Every new bullet starts with a ttl of 500, set once when it is constructed.
        /// </summary>
        public float ttl = 500;

        public BadBullet(Texture2D badbulletImage) {
            texture = badbulletImage;
        }

        public void Update() {
        }

        public void Draw(SpriteBatch spriteBatch) {
            spriteBatch.Draw(texture, position, Color.White);
        }

    }
}
