/*
 * Holds one Guard's texture and public state, and every field is public. Create and Kill set and
 * clear isalive, and Draw puts the texture, untinted and unscaled, with its top-left corner at
 * position. The Hit, isOn and Rotation properties read and write the matching fields directly.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Torvora {
    class Guard {


        public Texture2D texture;

        public bool born;
        public float borntimer;

        public float rotation;

        public Vector2 velocity;
        public bool isalive;
        public bool ison;
        public int hit;
        public float select;

        public Guard(Texture2D guardImage) {
            texture = guardImage;
        }

        /// <summary>
        /// Read-only view of isalive, which changes through Create, Kill or a direct write to the
        /// public field.
        /// </summary>
        public bool isAlive {
            get { return isalive; }
        }

        public bool isOn {
            get { return ison; }
            set { ison = value; }
        }

        public int Hit {
            get { return hit; }
            set { hit = value; }
        }

        public float Rotation {
            get { return rotation; }
            set { rotation = value; }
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
