/*
 * Emits Particle2 particles from EmitterLocation without any steering by lights. Each Update adds
 * one particle while the engine is alive, then advances every particle and removes those whose TTL
 * has reached 0 or less. New particles start at whatever EmitterLocation holds at that moment,
 * with slow velocities and short lives. They also take the current Red, Green and Blue.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Torvora
{
    public class ParticleEngine2
    {
        private Random random;
        public Vector2 EmitterLocation { get; set; }
        public List<Particle2> particles;
		private List<Light> _lights;
        private List<Texture2D> textures2;

        public bool isalive = true;
        public float red = 255;
        public float green = 255;
        public float blue = 255;
		public float ExpoTimer;
		public float ExpoTimerTime = 0.2f;
        
		public float expoTimer
        {
            get { return ExpoTimer; }
            set { ExpoTimer = value; }
        }
        
		public float expoTimerTime
        {
            get { return ExpoTimerTime; }
            set { ExpoTimerTime = value; }
        }

		public float Red
        {
            get
            {
                return red;
            }
            set
            {
                red = value;
            }
        }

        public float Green
        {
            get
            {
                return green;
            }
            set
            {
                green = value;
            }
        }

        public float Blue
        {
            get
            {
                return blue;
            }
            set
            {
                blue = value;
            }
        }

        public bool isAlive
        {
            get
            {
                return isalive;
            }
            set
            {
                isalive = value;
            }
        }
        
        public void Create()
        {
            isalive = true;
        }

        public void Kill()
        {
            isalive = false;
        }

		/// <summary>
		/// Takes no light list, unlike the other engines.
		/// </summary>
		public ParticleEngine2(List<Texture2D> textures2, Vector2 location)
		{
			EmitterLocation = location;
			this.textures2 = textures2;
			this.particles = new List<Particle2>();
			random = new Random();
		}
		public void Update()
        {
            // Kill only stops emission; particles already made still update until they expire.
            if (isalive)
            {
                const int total1 = 1;

                for (int i = 0; i < total1; i++)
                {
                    this.particles.Add(this.GenerateNewParticle());
                }
            }
            // An index loop that steps back after each removal drops expired particles in the same
            // pass. Without the step back, it would skip the particle that slides into the removed
            // slot.
            for (int particle = 0; particle < this.particles.Count; particle++)
            {
                this.particles[particle].Update();
                if (this.particles[particle].TTL <= 0)
                {
                    this.particles.RemoveAt(particle);
                    particle--; // because we just removed it.
                }
            }
        }

		const float sizebase = 1f;
		const float sizevariation = 0.5f;
		/// <summary>
		/// TTL runs from 5 to 14, because random.Next(10) returns 0 to 9.
		/// </summary>
		const int ttlbase = 5;
		const int ttlvariation = 10;
		/// <summary>
		/// Each velocity component lies in [-2, 2).
		/// </summary>
		const float velocitybaseX = 2f;
		const float velocitybaseY = 2f;
		private Particle2 GenerateNewParticle()
        {
            // textures2 must hold at least one texture, or indexing throws.
            Texture2D texture = textures2[random.Next(textures2.Count)];
            Vector2 position = EmitterLocation;
            Vector2 velocity = new Vector2(
                    velocitybaseX * (float)(random.NextDouble() * 2 - 1),
                    velocitybaseY * (float)(random.NextDouble() * 2 - 1));
            float angle = 0;
            float angularVelocity = 0;
            // The colour is read only here, so later changes to Red, Green or Blue affect only new
            // particles.
            float color1 = red;
			float color2 = green;
			float color3 = blue;
            // Size lies in [1, 1.5).
            float size = (float)(sizebase + sizevariation * random.NextDouble());
            int ttl = ttlbase + random.Next(ttlvariation);
			// transpeed is passed in starting at the same value as the TTL.
			float transpeed = ttl;
			float transparency = 1f;

			return new Particle2(texture, position, velocity, angle, angularVelocity, color1, color2, color3, transparency, size, ttl, transpeed);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            for (int index = 0; index < this.particles.Count; index++)
            {
                this.particles[index].Draw(spriteBatch);
            }
        }
    }
}
