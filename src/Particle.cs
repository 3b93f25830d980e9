/*
 * A fading sprite particle. Each Update moves it by Velocity and counts TTL down by one, and Alpha
 * tracks the remaining share of life. Draw uses that Alpha in the tint.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora
{
    public class Particle
    {
        public float alphaup { get; set; }
        public Texture2D Texture { get; set; }
        public Vector2 Position { get; set; }
        public Vector2 Velocity { get; set; }
        public float Angle { get; set; }
        public float AngularVelocity { get; set; }
        public float ColorR { get; set; }
        public float ColorG { get; set; }
        public float ColorB { get; set; }
        public float Alpha { get; set; }
        public float Size { get; set; }
        public float TTL { get; set; }
        public float InitialLife { get; set; }
        /// <summary>
        /// ttl arrives as an int and is stored as a float. Alpha starts at the value passed in and
        /// is replaced on the first Update.
        /// </summary>
        public Particle(Texture2D texture, Vector2 position, Vector2 velocity, float angle,
            float angularVelocity, float colorR, float colorG, float colorB,
            float alpha, float size, int ttl, float initialLife)
        {
            Texture = texture;
            Position = position;
            Velocity = velocity;
            Angle = angle;
            AngularVelocity = angularVelocity;
            ColorR = colorR;
            ColorG = colorG;
            ColorB = colorB;
            Alpha = alpha;
            Size = size;
            TTL = ttl;
            InitialLife = initialLife;
        }

        /// <summary>
        /// Alpha becomes TTL / InitialLife after the step. With TTL and InitialLife both 60, it
        /// reads 59/60 after one call and 0.5 after thirty calls. InitialLife must not be zero.
        /// </summary>
        public void Update()
        {

            TTL -= 1;
            Position += Velocity;
            Alpha = TTL / InitialLife;

        }

        /// <summary>
        /// Draws the whole texture rotated by Angle about its center and scaled by Size. The tint
        /// is built from float channels in the 0 to 1 range.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {

            Rectangle sourceRectangle = new Rectangle(0, 0, Texture.Width, Texture.Height);
            Vector2 origin = new Vector2(Texture.Width / 2, Texture.Height / 2);

            spriteBatch.Draw(
                Texture,
                Position,
                sourceRectangle,
                new Color(ColorR, ColorG, ColorB, Alpha), 
                Angle,
                origin,
                Size, 
                SpriteEffects.None,
                0f
            );


        }



    }
}
