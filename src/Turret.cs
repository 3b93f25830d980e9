/*
 * Holds one turret sprite: texture, position, rotation, a hit count, and alive and on flags. Hit,
 * Rotation and isOn read and write their fields, while isAlive is read-only and changes through
 * Create and Kill.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora
{
    class Turret
    {


        public Texture2D texture;

        public float rotation;


        public Vector2 velocity;

        public bool isalive;
        public bool ison;

        public int hit;

        public Vector2 position;
        public Vector2 speed;

        public Turret(Texture2D turretImage)
        {
            texture = turretImage;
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

        public int Hit
        {
            get { return hit; }
            set { hit = value; }
        }

        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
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
        /// Draws untinted at position, with the texture's top-left corner there; the rotation field
        /// is not applied here.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, position, Color.White);
        }
    }

}
