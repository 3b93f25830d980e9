/*
 * Holds one Fly's texture, position, speed and velocity, along with the born, borntimer and attack
 * fields. Create and Kill set and clear isalive, which isAlive exposes read-only, and Draw puts
 * the texture untinted with its top-left corner at position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Torvora {
    class Fly {

        public Texture2D texture;

        public bool isAlive {
            get { return isalive; }
        }

        public bool isalive;
        public Vector2 velocity;
        public bool born;
        public float borntimer;
        public bool attack;

        public void Create() {
            isalive = true;
        }


        public void Kill() {
            isalive = false;
        }

        public Fly(Texture2D flyImage) {
            texture = flyImage;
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
