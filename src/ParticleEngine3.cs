/*
 * Emits Particle3 particles from EmitterLocation, two on every Update while alive, with no limit
 * on how many exist. Before emitting, Update moves each particle directly a fiftieth of the way
 * toward every light within 100 units, whether or not that light is alive or on. It then advances
 * every particle and drops those whose TTL is 0 or less. New particles take the current Red, Green
 * and Blue, and start with angle and angular velocity of 0.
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
    public class ParticleEngine3
    {
        private Random random;

		private List<Light> _lights;
        public Vector2 EmitterLocation { get; set; }
        public List<Particle3> particles;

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

		public ParticleEngine3(List<Texture2D> textures2, Vector2 location, List<Light> lights)
		{
			_lights = lights;
			EmitterLocation = location;
			this.textures2 = textures2;
			this.particles = new List<Particle3>();
			random = new Random();
		}
		public void Update()
		{
			foreach (var particle in particles)
			{
				foreach (var light in _lights)
				{
					// Unlike in ParticleEngine1, the light's isAlive and isOn flags are not read,
					// so every light in the list attracts.
					if (Vector2.Distance(light.Position, particle.Position) <= 100f)
					{
						var offset = particle.Position - light.Position;
						// Position, not velocity, is changed, so the pull acts at once rather than
						// building up speed. A particle 50 units right of a light moves 1 unit
						// toward it this Update, and each light in range adds its own step.
						particle.Position = particle.Position - offset / 50f;
					}
				}
			}
			// Emission does not depend on the particle count, so the count settles where two new
			// particles per Update balance those expiring.
			if (isalive)
			{
				const int total1 = 2;

				for (int i = 0; i < total1; i++)
				{
					this.particles.Add(this.GenerateNewParticle());
				}
			}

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

		/// <summary>
		/// Each component of the starting velocity lies in [-20, 20).
		/// </summary>
		const float xvelocity = 20f;
		const float yvelocity = 20f;
		const float rotationangle = 0;
		const float avelocity = 0;

		private Particle3 GenerateNewParticle()
		{
			// textures2 must hold at least one texture, or indexing throws.
			Texture2D texture = textures2[random.Next(textures2.Count)];
			Vector2 position = EmitterLocation;
			Vector2 velocity = new Vector2(
					xvelocity * (float)(random.NextDouble() * 2 - 1),
					yvelocity * (float)(random.NextDouble() * 2 - 1));
			float angle = rotationangle;
			float angularVelocity = avelocity;
			float color1 = red;
			float color2 = green;
			float color3 = blue;
			// Size lies in [1, 1.5).
			float size = (float)(1f + random.NextDouble() / 2);
			// TTL runs from 5 to 54, much shorter than ParticleEngine1's 80 to 184.
			int ttl = 5 + random.Next(50);
			float transpeed = ttl;
			float transparency = 1f;

			return new Particle3(texture, position, velocity, angle, angularVelocity, color1, color2, color3, transparency, size, ttl, transpeed);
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
