/*
 * Holds one sprite's state: texture, position, rotation values, a hit count, whitekill starting at
 * 10, whitetime starting at 3500 beside whiteclock, and move, on and alive flags. Position, Move,
 * Hit, Whitekill, Rotation and isOn read and write their backing fields. isAlive is read-only and
 * changes only through Create and Kill.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


using Microsoft.Xna.Framework.Input.Touch;
namespace Torvora
{
    public class White
    {
        public Color color;


        public Texture2D texture;
        public float rotation;
        public float rot;

        public float whitetime = 3500;
        public float whiteclock;

        public Vector2 velocity;

        public Vector2 city;
        public Vector2 eed;


        public bool isalive;
        public bool ison;
        public bool move;
        public int hit;

        public int whitekill = 10;

        public float select;


        public Vector2 position;
        public Vector2 speed;

        public White(Texture2D whiteImage)
        {
            texture = whiteImage;
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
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
        public bool Move
        {
            get { return move; }
            set { move = value; }
        }
        public int Hit
        {
            get { return hit; }
            set { hit = value; }
        }
        public int Whitekill
        {
            get { return whitekill; }
            set { whitekill = value; }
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
        /// Draws untinted at position, with the texture's top-left corner there; the color and
        /// rotation fields are not applied here.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, position, Color.White);
        }
    }
}
