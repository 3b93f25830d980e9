/*
 * Emits a trail of ParticleBull particles from EmitterLocation, shaping each new one with the
 * public fields _bvelocity and _brotation and the size held in _bsize. Each Update bounces or
 * flags the existing particles, adds five new ones while isalive is true, then advances every
 * particle and drops the spent ones. Draw renders whatever is left, so after Kill the trail fades
 * as its particles are removed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Torvora {
    public class ParticleEngineBull {
        private List<Light> _lights;
        public bool _bombOn;
        public bool _rebound;
        public Vector2 _bvelocity;
        public float _brotation;
        public float _bsize;
        private Random random;
        public List<ParticleBull> particlesBull;
        private List<Texture2D> textures;

        public Vector2 EmitterLocation { get; set; }
        public bool isalive = true;
        public ParticleEngineBull(List<Texture2D> textures, Vector2 location, List<Light> lights) {
            _lights = lights;
            EmitterLocation = location;
            this.textures = textures;
            particlesBull = new List<ParticleBull>();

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
                foreach (ParticleBull particle in particlesBull) {

                    // _bsize is shared, so it ends each pass holding the last particle's value,
                    // which is between 1 and 2, or 0 if that particle was out of bounds. The
                    // emission below draws a fresh size for each new particle.
                    _bsize = 1.0f + (float)random.NextDouble();

                    //rebound
                    if (_rebound) {
                        // The rebound band, Y 97 to 618 and X 153 to 1122, lies inside the kill
                        // band below. With _rebound on, a particle at Y 620 is reflected before it
                        // reaches 630; with _rebound off, it keeps going and is removed. A
                        // horizontal normal negates only the Y velocity.
                        if (particle.Position.Y > 618f || particle.Position.Y < 97f) {
                            Vector2 normal = new Vector2(0.0f, -1.0f);
                            particle.Velocity = Vector2.Reflect(particle.Velocity, normal);
                            particle.Angle = -particle.Angle;
                        }
                        if (particle.Position.X > 1122 || particle.Position.X < 153) {
                            Vector2 normal = new Vector2(-1.0f, 0.0f);
                            particle.Velocity = Vector2.Reflect(particle.Velocity, normal);
                            // A vertical normal negates only the X velocity, and the angle is
                            // mirrored with an added offset of -3.165.
                            particle.Angle = -particle.Angle - 3.165f;
                        }
                    }

                    //kill
                    if (particle.Position.Y > 630 || particle.Position.Y < 90) {
                        // Setting TTL to 0 leaves the particle to the removal pass below, which
                        // drops anything at 0.3 or less after its Update.
                        particle.TTL = 0;
                        _bsize = 0;
                    }
                    if (particle.Position.X > 1135 || particle.Position.X < 146) {
                        particle.TTL = 0;
                        _bsize = 0;
                    }
                }
                if (isalive) {
                    for (int i = 0; i < 5; i++) {
                        _bsize = 1.0f + (float)random.NextDouble();
                        particlesBull.Add(GenerateNewParticle());
                    }
                }

            for (int particle = 0; particle < particlesBull.Count; particle++) {
                particlesBull[particle].Update();
                if (particlesBull[particle].TTL <= 0.3f) {
                    particlesBull.RemoveAt(particle);
                    // Stepping the index back keeps the element that slid into this slot from
                    // being skipped.
                    particle--;
                }
            }
        }

        private ParticleBull GenerateNewParticle() {
            // random.Next(1) always returns 0, so every particle uses the first texture and the
            // list must hold at least one.
            Texture2D texture = textures[random.Next(1)];

            Vector2 position = EmitterLocation;


            // Each component is 4.5 times (_bvelocity plus a jitter in [-0.5, 0.5)). With
            // _bvelocity (1,0), X falls in [2.25, 6.75) and Y falls in [-2.25, 2.25).
            Vector2 velocity = new Vector2(4.5f * (float)(_bvelocity.X +
                                            (random.NextDouble() * 2 - 1) / 2),
                                            4.5f * (float)(_bvelocity.Y +
                                            (random.NextDouble() * 2 - 1) / 2));

            float angle = _brotation;
            float angularVelocity = 0;

            float size = _bsize;

            int ttl = 10 + random.Next(50);

            float speed = ttl;


            float alpha = 0.5f;

            return new ParticleBull(texture, position, velocity,
                angle, angularVelocity, 255, 255, 255, alpha, size, ttl, speed);
        }

        public void Draw(SpriteBatch spriteBatch) {

            for (int index = 0; index < particlesBull.Count; index++) {

                particlesBull[index].Draw(spriteBatch);
            }
        }
    }

}
