/*
 * Holds one baby fly sprite: its texture, position and an alive flag that Create and Kill set and
 * isAlive reads. The isOn and isOntimer fields are kept as plain public state beside them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora
{
    class BabyFly
    {
        public Texture2D texture;

        public bool born;
        public float borntimer;

        public bool isalive;
        public Vector2 velocity;
 
        public float isOntimer;
        public bool isOn;

        public Vector2 position;
        public Vector2 speed;

        public bool isAlive
        {
            get { return isalive; }

        }
        public void Create()
        {
            isalive = true;
        }
        public void Kill()
        {
            isalive = false;
        }



        public BabyFly(Texture2D babyflyImage)
        {
            texture = babyflyImage;
        }


        public void Update() { }
        /// <summary>
        /// Paints the texture untinted at its natural size, with its top-left corner at position.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, position, Color.White);
        }
    }
}
