/*
 * Emits Particle1 particles from EmitterLocation and steers them with a shared list of lights.
 * Each Update first changes the velocity of every particle near a light. It then adds three new
 * particles whenever 20 or fewer exist and the engine is alive. Finally it advances every particle
 * and removes those whose TTL has run out or whose Size has fallen to 0.5 or below. Red, Green and
 * Blue are copied into each particle when it is made, so changing them affects only later
 * particles.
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
    public class ParticleEngine1
    {
		/// <summary>
		/// The caller's list itself is kept, so lights it adds, moves or switches take effect on
		/// the next Update.
		/// </summary>
		private List<Light> _lights;
        private Random random;
        public Vector2 EmitterLocation { get; set; }
        public List<Particle1> particles;
        private List<Texture2D> textures;

        public bool isalive = true;
        public float red = 255;
        public float green = 255;
        public float blue = 255;
		public float ExpoTimer;
		public float ExpoTimerTime = 0.3f;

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

		public ParticleEngine1(List<Texture2D> textures, Vector2 location, List<Light> lights)
		{
			_lights = lights;
			EmitterLocation = location;
			this.textures = textures;
			this.particles = new List<Particle1>();
			random = new Random();
		}
		public void Update()
        {
            foreach (var particle in particles)
            {
                foreach (var light in _lights)
                {
					// The distance must be strictly below 200, so a light exactly 200 away has no
					// effect. Every light in range acts, so the pulls of nearby lights add up.
					if (Vector2.Distance(light.Position, particle.Position) < 200f)
					{
						if (light.isAlive && light.isOn)
						{
							const float pullDivisor = 150;

							var offset = particle.Position - light.Position;
							// Subtracting the offset from the light turns the velocity toward it,
							// and more strongly the further away the particle is. For example, a
							// particle at (250, 0) with a light at (100, 0) gives an offset of
							// (150, 0), so X velocity drops by 1 each Update.
							particle.Velocity = particle.Velocity - offset / pullDivisor;
							// A lit light with Lightkill above 150 also takes 0.1 off the TTL of
							// each particle in range on every Update.
							if (light.Lightkill > 150)
							{
								particle.TTL -= 0.1f;
							}
						}
					}
				}

				// Small particles get a second, stronger pull. Within 100 units of any alive
				// light, on or off, the velocity loses a fiftieth of the offset, so an offset of
				// (50, 0) takes 1 off X.
				if (particle.Size <= 1.5f)
				{
					foreach (var light in _lights)
					{
						if (Vector2.Distance(light.Position, particle.Position) <= 100f)
						{
							if (light.isAlive)
							{
								var offset = particle.Position - light.Position;
								particle.Velocity = particle.Velocity - offset / 50f;
							}
						}
					}
				}
            }
            // The pool is topped up three at a time, so it can reach 23 particles before emission
            // pauses.
            if (this.particles.Count <= 20)
            {
				if (isalive)
				{
					const int total1 = 3;

					for (int i = 0; i < total1; i++)
					{
						this.particles.Add(this.GenerateNewParticle());
					}
				}
            }
            // An index is used rather than foreach because the list shrinks during the loop.
            for (int particle = 0; particle < this.particles.Count; particle++)
            {
                this.particles[particle].Update();
                if (this.particles[particle].TTL <= 0f || this.particles[particle].Size <= 0.5)
                {
                    this.particles.RemoveAt(particle);
                    particle--; // because we just removed it.
                }
            }
        }
        
		const float sizebase = 1f;
		const float sizevariation = 0.5f;
		const int ttlbase = 80;
		const int ttlvariation = 105;
		const float velocitybaseX = 25f;
		const float velocitybaseY = 10f;

		private Particle1 GenerateNewParticle()
        {
            // textures must not be empty: random.Next(0) returns 0, and indexing an empty list
            // throws.
            Texture2D texture = textures[random.Next(textures.Count)];
            Vector2 position = EmitterLocation;
            // X velocity lies in [-25, 25) and Y in [-10, 10), so particles spread wider sideways
            // than vertically.
            Vector2 velocity = new Vector2(
                    velocitybaseX * (float)(random.NextDouble() * 2 - 1),
                    velocitybaseY * (float)(random.NextDouble() * 2 - 1));
            float angle = 0;
            float angularVelocity = 0;
            float color1 = red;
			float color2 = green;
			float color3 = blue;
            float size = (float)(sizebase + sizevariation * random.NextDouble());
            // TTL runs from 80 to 184, and transpeed starts equal to it.
            int ttl = ttlbase + random.Next(ttlvariation);
			float transpeed = ttl;
			float transparency = 1f;

            return new Particle1(texture, position, velocity, angle, angularVelocity, color1, color2, color3, transparency, size, ttl, transpeed);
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
