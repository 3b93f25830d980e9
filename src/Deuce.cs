/*
 * Holds one Deuce's texture, position, speed, velocity and Rotation, with fields such as up,
 * deuceright and born. Create and Kill toggle isalive, which isAlive exposes read-only, and Draw
 * places the texture untinted at position without applying Rotation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora {
    class Deuce {

        public bool up;
        public int check;
        public bool born;
        public float borntimer;
        public Texture2D texture;
        public bool deuceright;
        public bool isalive;
        public bool isAlive {
            get { return isalive; }
        }
        public Vector2 velocity;

        public void Create() {
            isalive = true;
        }


        public void Kill() {
            isalive = false;
        }

        public Deuce(Texture2D deuceImage) {
            texture = deuceImage;
        }

        public Vector2 position;
        public Vector2 speed;
        public float Rotation;

        public void Update() {
        }

        public void Draw(SpriteBatch spriteBatch) {
            spriteBatch.Draw(texture, position, Color.White);
        }
    }
}
