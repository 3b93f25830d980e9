/*
 * A base sprite record with position, rotation, velocity and an alive flag. Its rectangle property
 * gives an axis-aligned box built from position and texture size.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Input.Touch;

namespace Torvora
{
    class GameObject
    {

        public Texture2D sprite;

        public Vector2 position;
        public float rotation;
        public Vector2 center;
        public Vector2 velocity;

        public bool alive;


        /// <summary>
        /// Truncates position to int and ignores rotation and center. For example, position (10.7,
        /// 20.2) with a 32x16 sprite gives (10, 20, 32, 16).
        /// </summary>
        public Rectangle rectangle
        {

            get
            {
                int x, y, width, height;

                x = (int)this.position.X;
                width = this.sprite.Width;
                y = (int)this.position.Y;
                height = this.sprite.Height;

                return new Rectangle(x, y, width, height);



            }
        }

        /// <summary>
        /// The texture must not be null because its size is read for center. A width of 33 gives
        /// center X 16 by integer division.
        /// </summary>
        public GameObject(Texture2D loadedTexture)
        {
            rotation = 0;
            position = Vector2.Zero;
            sprite = loadedTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            velocity = Vector2.Zero;

            alive = false;

        }
    }
}
