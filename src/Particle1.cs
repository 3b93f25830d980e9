/*
 * A particle that moves, spins in step with its velocity and fades with its remaining life. While
 * launched fast it slows down and grows; while small it bounces inside a play box; once it leaves
 * a wider area, its life is ended. Draw paints it centered, rotated and scaled, with its alpha
 * taken from remaining life.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora {
    public class Particle1 {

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

        public Particle1(Texture2D texture, Vector2 position, Vector2 velocity, float angle,
            float angularVelocity, float colorR, float colorG, float colorB,
            float alpha, float size, float ttl, float initialLife)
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

        public void Update() {

            TTL -= 1;
            Position += Velocity;
            // Spin follows speed: a velocity of (5, 3) adds 0.8 radians per call.
            Angle += Velocity.X / 10 + Velocity.Y / 10;
            Alpha = TTL / InitialLife;

            // A fast launch slows by 3 on both axes each call until X drops below 8. Meanwhile
            // Size is held to 1..5 and then grown by 0.1. For example, velocity (14, 2) becomes
            // (11, -1), then (8, -4), then (5, -7).
            if (Velocity.X >= 8)
            {
                Velocity -= new Vector2(3,3);
                Size = MathHelper.Clamp(Size, 1f, 5f);
                Size += 0.1f;

            }

            // Only particles of size 1.5 or less bounce. Outside Y 72..648 the Y component is
            // reflected, and outside X 128..1152 the X component is reflected.
            if (Size <= 1.5)
            {
                if (Position.Y > 648 || Position.Y < 72)
                { 
                    Vector2 wallNormal = new Vector2(0, -1);
                    Velocity = Vector2.Reflect(Velocity, wallNormal);
                }


                if (Position.X > 1152 || Position.X < 128)
                {
                    Vector2 wallNormal = new Vector2(-1, 0);
                    Velocity = Vector2.Reflect(Velocity, wallNormal);
                }
            }
            // Beyond the wider bounds, Y outside -172..848 or X outside -128..1352, TTL is set to
            // 0.
            if (Position.Y > 848 || Position.Y < -172)
            {
                TTL = 0;
            }
            if (Position.X > 1352 || Position.X < -128)
            {
                TTL = 0;
            }


        }

        public void Draw(SpriteBatch spriteBatch) {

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
