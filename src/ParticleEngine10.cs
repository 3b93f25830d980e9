/*
 * Emits Particle10 particles from EmitterLocation, five on every Update while alive, and removes
 * them once their TTL is 0 or less. Each Update first turns every particle's Angle to face back
 * toward the emitter. When Big is set, it also changes each particle's Size by one: shrinking
 * while TTL is above 25, and growing once it is 25 or less. New particles take the current Red,
 * Green and Blue.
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
	public class ParticleEngine10
	{
		private List<Light> _lights;
		private Random random;
		public Vector2 EmitterLocation { get; set; }
		public List<Particle10> particles;
		private List<Texture2D> textures;

		public bool big = false;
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

		public bool Big
		{
			get
			{
				return big;
			}
			set
			{
				big = value;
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

		public ParticleEngine10(List<Texture2D> textures, Vector2 location, List<Light> lights)
		{
			_lights = lights;
			EmitterLocation = location;
			this.textures = textures;
			this.particles = new List<Particle10>();
			random = new Random();
		}
		public void Update()
		{
			foreach (var particle in particles)
			{
				// Atan2 of the offset to the emitter gives an angle in radians. A particle at
				// (110, 100) with the emitter at (100, 100) gets atan2(0, -10) = pi, facing left,
				// while a particle sitting on the emitter gets 0.
				particle.Angle = (float)Math.Atan2(EmitterLocation.Y - particle.Position.Y, EmitterLocation.X - particle.Position.X);

				// Size moves by a whole unit each Update, with no limit applied here, while new
				// sizes lie in [1, 2).
				if (big)
				{
					if (particle.TTL <= 25)
					{
						particle.Size = particle.Size + 1;
					}
					else
					{
						particle.Size = particle.Size - 1;
					}
				}
			}
			// There is no cap on the count, so it settles where five new particles per Update
			// balance those expiring.
			if (isalive)
			{
				const int total1 = 5;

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

		const float sizebase = 1f;
		/// <summary>
		/// sizevariation of 1 gives starting sizes in [1, 2).
		/// </summary>
		const float sizevariation = 1f;
		const float velocitybaseX = 10f;
		const float velocitybaseY = 10f;
		/// <summary>
		/// TTL runs from 0 to 44, so a particle born with 25 or less starts in the growing phase
		/// when Big is set.
		/// </summary>
		const int ttlbase = 0;
		const int ttlvariation = 45;
		private Particle10 GenerateNewParticle()
		{
			Texture2D texture = textures[random.Next(textures.Count)];
			Vector2 position = EmitterLocation;
			// Each velocity component lies in [-10, 10).
			Vector2 velocity = new Vector2(
					velocitybaseX * (float)(random.NextDouble() * 2 - 1),
					velocitybaseY * (float)(random.NextDouble() * 2 - 1));
			float angle = 0;
			float angularVelocity = 0;
			float color1 = red;
			float color2 = green;
			float color3 = blue;
			float size = (float)(sizebase + sizevariation * random.NextDouble());
			int ttl = ttlbase + random.Next(ttlvariation);
			float transpeed = ttl;
			float transparency = 1f;

			return new Particle10(texture, position, velocity, angle, angularVelocity, color1, color2, color3, transparency, size, ttl, transpeed);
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
