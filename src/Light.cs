/*
 * Holds one light's state: its position, whether it is alive and switched on, and counters such as
 * Lightkill. Each value is stored in a public field with a matching property, so callers can use
 * either. The particle engines read Position, isAlive, isOn and Lightkill to steer particles.
 * Update does nothing, and Draw only draws the texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;


namespace Torvora
{
    public class Light
    {
        public Texture2D texture;

        public float rotation;

        public Vector2 velocity;

        /// <summary>
        /// A new Light is not alive until Create is called. isAlive has no setter, so Create and
        /// Kill are the only ways to change it other than writing the field.
        /// </summary>
        public bool isalive;
        /// <summary>
        /// Off by default. ParticleEngine1 pulls particles only toward lights that are both alive
        /// and on.
        /// </summary>
        public bool ison;
        public bool oldison;

        public void Create()
        {
            isalive = true;
        }

        public void Kill()
        {
            isalive = false;
        }
        public bool move;

        /// <summary>
        /// Starts at 10. ParticleEngine1 shortens the life of particles near a live, switched-on
        /// light only when its Lightkill is above 150.
        /// </summary>
        public int lightkill = 10;
        public Vector2 position;

        public int hit;

        public int oldlightkill;

        public int maxlightkill;
        public Vector2 speed;

        /// <summary>
        /// Stores only the texture; every other field keeps its default or its initializer.
        /// </summary>
        public Light(Texture2D lightImage)
        {
            texture = lightImage;
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        public bool isAlive
        {
            get
            {
                return isalive;
            }
        }

        public bool isOn
        {
            get
            {
                return ison;
            }
            set
            {
                ison = value;
            }
        }
        public bool oldisOn
        {
            get
            {
                return oldison;
            }
            set
            {
                oldison = value;
            }
        }
        public bool Move
        {
            get
            {
                return move;
            }
            set
            {
                move = value;
            }
        }

        public int Hit
        {
            get
            {
                return hit;
            }
            set
            {
                hit = value;
            }
        }

        public int Lightkill
        {
            get
            {
                return lightkill;
            }
            set
            {
                lightkill = value;
            }
        }

        public int oldLightkill
        {
            get
            {
                return oldlightkill;
            }
            set
            {
                oldlightkill = value;
            }
        }

        public int maxLightkill
        {
            get
            {
                return maxlightkill;
            }
            set
            {
                maxlightkill = value;
            }
        }

        public float Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                rotation = value;
            }
        }

        public void Update()
        {

        }
        public void Draw(SpriteBatch spriteBatch)
        {
            // Position is the texture's top-left corner, and the texture is drawn untinted at its
            // natural size.
            spriteBatch.Draw(texture, position, Color.White);
        }
    }
}
