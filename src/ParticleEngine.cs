/*
 * Emits particles from EmitterLocation, two per Update while isalive is true, and steers the
 * existing ones each frame. Older particles flicker to random colors, lights within 150 units pull
 * particles toward them, and _bombOn pushes every particle away from the emitter. After steering,
 * each particle advances, and those with a TTL of 0.3 or less are removed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Torvora {
    public class ParticleEngine {
        private List<Light> _lights;
        public bool _bombOn;
        private Random random;
        public List<Particle> particles;
        private List<Texture2D> textures;
        public Vector2 EmitterLocation { get; set; }

        public float red = 255f;
        public float green = 255f;
        public float blue = 255f;
        public bool isalive = true;

        public ParticleEngine(List<Texture2D> textures, Vector2 location, List<Light> lights) {
            _lights = lights;
            EmitterLocation = location;
            this.textures = textures;
            particles = new List<Particle>();

            random = new Random();
        }

        public bool isAlive {
            get { return isalive; }
            set { isalive = value; }
        }

        public void Create() {
            isalive = true;
        }


        public void Kill() {
            isalive = false;
        }

        public void Update() {

            foreach (Particle particle in particles) {
                // Once TTL drops under 50, each color channel is re-rolled in [0, 1) every frame
                // and alphaup is re-rolled from 1 to 9. The values 1 to 3 force the color to
                // black.
                if (particle.TTL < 50) {
                    particle.ColorR = (float)random.NextDouble();
                    particle.ColorG = (float)random.NextDouble();
                    particle.ColorB = (float)random.NextDouble();
                    particle.alphaup = random.Next(1, 10);
                    if (particle.alphaup < 4f)
                    {
                        particle.ColorR = 0;
                        particle.ColorG = 0;
                        particle.ColorB = 0;
                    }
                }
                foreach(Light l in _lights){
                    if (Vector2.Distance(l.Position, particle.Position) <= 150 && l.isAlive && l.isOn) {
                        Vector2 _velocityvector = particle.Position - l.Position;
                        // Subtracting the offset from the light divided by 150 pulls the particle
                        // toward it, and harder the farther out it is: a particle 75 units right
                        // of a light loses 0.5 X velocity. Only lights that are both alive and on
                        // count, and the pulls of several lights add up.
                        particle.Velocity -= _velocityvector / 150; }
                }

                if (_bombOn) {
                    Vector2 _velocityvector = particle.Position - EmitterLocation;
                    // Adds the offset from the emitter divided by 80, so a particle 40 units to
                    // the right gains 0.5 X velocity each frame.
                    particle.Velocity += _velocityvector / 80;
                }
            }

            if (isalive) {
                for (int i = 0; i < 2; i++) {
                    particles.Add(GenerateNewParticle());
                }
            }

            for (int particle = 0; particle < particles.Count; particle++) {
                particles[particle].Update();
                if (particles[particle].TTL <= 0.3f) {
                    particles.RemoveAt(particle);
                    // Stepping the index back keeps the next particle, shifted into this slot,
                    // from being skipped.
                    particle--;
                }
            }
        }


        private Particle GenerateNewParticle() {
            // Picks any texture at random, so the list must not be empty.
            Texture2D texture = textures[random.Next(textures.Count)];

            Vector2 position = EmitterLocation;
            Vector2 velocity = new Vector2(0.5f * (float)(random.NextDouble() * 2 - 1),
                                            0.5f * (float)(random.NextDouble() * 2 - 1));

            float angle = 0;
            float angularVelocity = 0;

            // The color is copied from the red, green and blue fields at spawn, so changing them
            // affects only particles made afterward.
            float red = this.red;
            float green = this.green;
            float blue = this.blue;

            float alpha = 1f;
            // Size falls in [1, 1.5), lifetime runs from 40 to 134, and speed takes the lifetime
            // value.
            float size = 1.0f + (float)random.NextDouble() / 2;
            int ttl = 40 + random.Next(95);
            float speed = ttl;

            return new Particle(texture, position, velocity, angle, angularVelocity, red, green, blue, alpha, size, ttl, speed);
        }

        public void Draw(SpriteBatch spriteBatch) {

            for (int index = 0; index < particles.Count; index++) {

                particles[index].Draw(spriteBatch);
            }
        }
    }
}
