/*
 * Holds one star's texture, position, size and color, along with an isalive flag that Create sets,
 * Kill clears and isAlive reads. Draw ignores size and color and draws the texture untinted at
 * position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Torvora {
    class Star {

        public Texture2D texture;
        public float size;
        public Color color;
        public bool isalive;

        public bool isAlive {
            get { return isalive; }
        }
        public Vector2 position;

        public void Create() {
            isalive = true;
        }

        public void Kill() {
            isalive = false;
        }
        public Star(Texture2D starImage) {
            texture = starImage;
        }

        public void Update() {
        }


        public void Draw(SpriteBatch spriteBatch) {
            spriteBatch.Draw(texture, position, Color.White);
        }
    }
}
