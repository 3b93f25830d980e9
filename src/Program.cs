using System;
#if !MONOMAC
using System.IO.IsolatedStorage;
#else
using MonoMac.AppKit;
using MonoMac.Foundation;
#endif
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Torvora		
{
	public class Particle10
	{
		public Texture2D Texture
		{
			get;
			set;
		}
		public Vector2 Position
		{
			get;
			set;
		}
		public Vector2 Velocity
		{
			get;
			set;
		}
		public float Angle
		{
			get;
			set;
		}
		public float AngularVelocity
		{
			get;
			set;
		}
		public float ColorR
		{
			get;
			set;
		}
		public float ColorG
		{
			get;
			set;
		}
		public float ColorB
		{
			get;
			set;
		}
		public float Alpha
		{
			get;
			set;
		}
		public float Size
		{
			get;
			set;
		}
		public float TTL
		{
			get;
			set;
		}
		public float InitialLife
		{
			get;
			set;
		}
		public Particle10 (Texture2D texture, Vector2 position, Vector2 velocity, float angle, float angularVelocity, float colorR, float colorG, float colorB, float alpha, float size, float ttl, float initialLife)
		{
			this.Texture = texture;
			this.Position = position;
			this.Velocity = velocity;
			this.Angle = angle;
			this.AngularVelocity = angularVelocity;
			this.ColorR = colorR;
			this.ColorG = colorG;
			this.ColorB = colorB;
			this.Alpha = alpha;
			this.Size = size;
			this.TTL = ttl;
			this.InitialLife = initialLife;
		}
		public void Update ()
		{
			this.TTL -= 1f;
			this.Position += this.Velocity;
			this.Alpha = this.TTL / this.InitialLife;
			if (Velocity.X >= 8) 
			{
				this.Velocity -= new Vector2(3,3);
				this.Size = MathHelper.Clamp (this.Size, 0, 2);
				this.Size += 0.08f;
			}               
			if(Position.Y > 848 || Position.Y < -172)
			{
				TTL = 0;
			}
			
			if(Position.X > 1352 || Position.X < -128)
			{
				TTL = 0;
			}
		}
		public void Draw (SpriteBatch spriteBatch)
		{
			Rectangle sourceRectangle = new Rectangle (0, 0, this.Texture.Width, this.Texture.Height);
			Vector2 origin = new Vector2 (this.Texture.Width / 2, this.Texture.Height / 2);
			spriteBatch.Draw (this.Texture, this.Position, sourceRectangle, new Color (this.ColorR, this.ColorG, this.ColorB, this.Alpha), this.Angle, origin, this.Size, SpriteEffects.None, 0f);
		}
	}

	class Snake
	{
		public Texture2D texture;
		public bool isalive;
		public Vector2 velocity;
		public bool born;
		public float borntimer;
		public float rotation;
		public Vector2 position;
		public Vector2 speed;

		public bool isAlive { get { return isalive; } }
		public void Create() { isalive = true; }
		public void Kill() { isalive = false; }

		public Snake(Texture2D snakeImage)
		{
			texture = snakeImage;
		}
		public void Update()
		{
		}
		public void Draw(SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(texture, position, Color.White);
		}
	}

	public class ParticleBull
	{
		public float alphaup {
			get;
			set;
		}
		public Texture2D Texture
		{
			get;
			set;
		}
		public Vector2 Position
		{
			get;
			set;
		}
		public Vector2 Velocity
		{
			get;
			set;
		}
		public float Angle
		{
			get;
			set;
		}
		public float AngularVelocity
		{
			get;
			set;
		}
		public float ColorR
		{
			get;
			set;
		}
		public float ColorG
		{
			get;
			set;
		}
		public float ColorB
		{
			get;
			set;
		}
		public float Alpha
		{
			get;
			set;
		}
		public float Size
		{
			get;
			set;
		}
		public float TTL
		{
			get;
			set;
		}
		public float InitialLife
		{
			get;
			set;
		}
		public ParticleBull (Texture2D texture, Vector2 position, Vector2 velocity, float angle, float angularVelocity, float colorR, float colorG, float colorB, float alpha, float size, int ttl,float initialLife)
		{
			this.Texture = texture;
			this.Position = position;
			this.Velocity = velocity;
			this.Angle = angle;
			this.AngularVelocity = angularVelocity;
			this.ColorR = colorR;
			this.ColorG = colorG;
			this.ColorB = colorB;
			this.Alpha = alpha;
			this.Size = size;
			this.TTL = ttl;
			this.InitialLife = initialLife;
		}
		public void Update ()
		{
			this.TTL -= 1f;
			this.Position += this.Velocity;
			this.Alpha = 0.2f;
		}
		public void Draw (SpriteBatch spriteBatch)
		{
			Rectangle sourceRectangle = new Rectangle (0, 0, this.Texture.Width, this.Texture.Height);
			Vector2 origin = new Vector2 (this.Texture.Width / 2, this.Texture.Height / 2);
			spriteBatch.Draw (this.Texture, this.Position, sourceRectangle, new Color (this.ColorR, this.ColorG, this.ColorB, this.Alpha), this.Angle, origin, this.Size, SpriteEffects.None, 0f);
		}
	}

	class Bullet
	{

		public Texture2D texture;
		public bool isalive;
		public Vector2 velocity;
		public Vector2 position;
		public float rotation;


		public bool isAlive { get { return isalive; } }
		public void Create() { isalive = true; }
		public void Kill() { isalive = false; }


		public float ttl = 50;
		public Bullet(Texture2D bulletImage)
		{
			texture = bulletImage;
		}

		public void Update()
		{
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(texture, position, Color.White);
		}
	}

	public class Ball
	{
		private GravitySource m_gravity;
		public Ball (ContentManager contentManager, string textureName)
		{
		}
		public Ball (ContentManager contentManager, string textureName, GravitySource gravity)
			: this(contentManager, textureName)
		{
			m_gravity = gravity;
		}
		public void Render (GameTime time, SpriteBatch spriteBatch)
		{
		}
		public void Update (GameTime time, Viewport bounds)
		{
		}
	}

	class Wasp
	{
		System.Random random;
		public float plus;

		public bool born;
		public float borntimer;
		public Texture2D texture;
		public float rotation;
		public float intro;
		public Vector2 velocity;
		public bool isalive;
		public Vector2 position;
		public Vector2 speed;
		public Wasp(Texture2D waspImage)
		{
			texture = waspImage;
			
		}
		
		public bool isAlive { get { return isalive; } }
		public void Create() { isalive = true; }
		public void Kill() { isalive = false; }

		public void Update()
		{
		}
		public Vector2 MoveInCircleWasp(GameTime gameTime, float speed, float plus)
		{
			double time = gameTime.TotalGameTime.TotalSeconds * speed;
			float x = (float)Math.Cos(time + plus) * 3;
			float y = (float)Math.Sin(time + plus) * 3;
			return new Vector2(x, y);
		}
		public void Draw(SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(texture, position, Color.White);
		}

	}

	public class Particle3
	{
		public Texture2D Texture
		{
			get;
			set;
		}
		public Vector2 Position
		{
			get;
			set;
		}
		public Vector2 Velocity
		{
			get;
			set;
		}
		public float Angle
		{
			get;
			set;
		}
		public float AngularVelocity
		{
			get;
			set;
		}
		public float ColorR
		{
			get;
			set;
		}
		public float ColorG
		{
			get;
			set;
		}
		public float ColorB
		{
			get;
			set;
		}
		public float Alpha
		{
			get;
			set;
		}
		public float Size
		{
			get;
			set;
		}
		public int TTL
		{
			get;
			set;
		}
		public float InitialLife
		{
			get;
			set;
		}
		public Particle3 (Texture2D texture, Vector2 position, Vector2 velocity, float angle, float angularVelocity, float colorR, float colorG, float colorB, float alpha, float size, int ttl, float initialLife)
		{
			this.Texture = texture;
			this.Position = position;
			this.Velocity = velocity;
			this.Angle = angle;
			this.AngularVelocity = angularVelocity;
			this.ColorR = colorR;
			this.ColorG = colorG;
			this.ColorB = colorB;
			this.Alpha = alpha;
			this.Size = size;
			this.TTL = ttl;
			this.InitialLife = initialLife;
		}
		public void Update ()
		{
			this.TTL--;
			this.Position += this.Velocity;
			this.Alpha = this.TTL / this.InitialLife;
		}
		public void Draw (SpriteBatch spriteBatch)
		{
			Rectangle sourceRectangle = new Rectangle (0, 0, this.Texture.Width, this.Texture.Height);
			Vector2 origin = new Vector2 (this.Texture.Width / 2, this.Texture.Height / 2);
			spriteBatch.Draw (this.Texture, this.Position, sourceRectangle, new Color (this.ColorR, this.ColorG, this.ColorB, this.Alpha / 2), this.Angle, origin, this.Size, SpriteEffects.None, 0f);
		}
	}

	static class Program
	{
		static void Main(string[] args)
		{
			using (Game1 game = new Game1())
			{
				game.Run();
			}
		}
	}

	public class Particle2
	{
		public Texture2D Texture
		{
			get;
			set;
		}
		public Vector2 Position
		{
			get;
			set;
		}
		public Vector2 Velocity
		{
			get;
			set;
		}
		public float Angle
		{
			get;
			set;
		}
		public float AngularVelocity
		{
			get;
			set;
		}
		public float ColorR
		{
			get;
			set;
		}
		public float ColorG
		{
			get;
			set;
		}
		public float ColorB
		{
			get;
			set;
		}
		public float Alpha
		{
			get;
			set;
		}
		public float Size
		{
			get;
			set;
		}
		public int TTL
		{
			get;
			set;
		}
		public float InitialLife
		{
			get;
			set;
		}
		public Particle2 (Texture2D texture, Vector2 position, Vector2 velocity, float angle, float angularVelocity, float colorR, float colorG, float colorB, float alpha, float size, int ttl, float initialLife)
		{
			this.Texture = texture;
			this.Position = position;
			this.Velocity = velocity;
			this.Angle = angle;
			this.AngularVelocity = angularVelocity;
			this.ColorR = colorR;
			this.ColorG = colorG;
			this.ColorB = colorB;
			this.Alpha = alpha;
			this.Size = size;
			this.TTL = ttl;
			this.InitialLife = initialLife;
		}
		public void Update ()
		{
			this.TTL -= 1;
			this.Position += this.Velocity;
			this.Alpha = this.TTL / this.InitialLife;
			if (Size <= 1) {
				if (Position.Y > 648 || Position.Y < 72) {
					Vector2 normal = new Vector2 (0, -1);
					this.Velocity = Vector2.Reflect (Velocity, normal);
				}

				if (Position.X > 1152 || Position.X < 128) {
					Vector2 normal = new Vector2 (-1, 0);
					this.Velocity = Vector2.Reflect (Velocity, normal);
				}
			}
		}
		public void Draw (SpriteBatch spriteBatch)
		{
			Rectangle sourceRectangle = new Rectangle (0, 0, this.Texture.Width, this.Texture.Height);
			Vector2 origin = new Vector2 (this.Texture.Width / 2, this.Texture.Height / 2);
				spriteBatch.Draw (this.Texture, this.Position, sourceRectangle, new Color (this.ColorR, this.ColorG, this.ColorB, Alpha), this.Angle, origin, this.Size, SpriteEffects.None, 0f);
		}
	}

	class Shock
	{
		public Texture2D texture;
		public Color color = Color.White;
		public float size;
		public Color Color
		{
			get { return color; }
		}
		public bool isalive;
		public Vector2 velocity;
		public Vector2 position;
		public Vector2 speed;

		public bool isAlive { get { return isalive; } }
		public void Create() { isalive = true; }
		public void Kill() { isalive = false; }

		public Shock(Texture2D shockImage)
		{
			texture = shockImage;

		}

		public void Update()
		{
			size += 0.1f;
			if (size > 4) Kill();
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			if (isalive == true)
			{
				Rectangle sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
				Vector2 origin = new Vector2(texture.Width / 2, texture.Height / 2);

				spriteBatch.Draw(texture, position, sourceRectangle, Color, 0, origin, size, SpriteEffects.None, 0f);
			}
		}
	}
}
