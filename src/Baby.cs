/*
 * Holds one Baby's texture, position, speed and velocity, along with an alive flag and an on flag.
 * Create and Kill toggle isalive, which isAlive exposes read-only, while isOn reads and writes
 * ison freely. Draw puts the texture untinted at position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Torvora {
    class Baby {
        public Texture2D texture;


        public Vector2 velocity;
        public bool isalive;
        public bool ison;

        public Baby(Texture2D babyImage) {
            texture = babyImage;
        }

        public bool isAlive {
            get { return isalive; }
        }

        public bool isOn {
            get { return ison; }
            set { ison = value; }
        }

        /// <summary>
        /// Wraps the public position field, so a write through either name changes the same value.
        /// </summary>
        public Vector2 Position {
            get { return position; }
            set { position = value; }
        }

        public void Create() {
            isalive = true;
        }


        public void Kill() {
            isalive = false;
        }


        public Vector2 position;
        public Vector2 speed;

        public void Update() {
        }

        public void Draw(SpriteBatch spriteBatch) {
            spriteBatch.Draw(texture, position, Color.White);
        }

    }
}
