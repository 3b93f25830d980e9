/*
 * Scrolls a background leftward without end by drawing two copies of one texture side by side and
 * moving whichever copy leaves the screen to the far right. LoadGraphicsContent must run before
 * Update or Draw, since both read BackgroundTexture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Torvora {
    public class BackgroundItem {
        public Vector2 Position;
        public float Speed;
        public float SpeedConstant;
        public Texture2D BackgroundTexture;
        private Vector2 positionImage1;
        private Vector2 positionImage2;
        /// <summary>
        /// A fixed leftward unit vector; Speed and SpeedConstant only scale it.
        /// </summary>
        private Vector2 Direction = new Vector2(-1, 0);

        /// <summary>
        /// Constructor for the class
        /// </summary>
        /// <param name="position"></param>
        public BackgroundItem(Vector2 position) {
            //Initialize position and set up direction
            Position = position;
        }

        /// <summary>
        /// Method to load the images so it doesn't load
        /// every frame
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="assetName"></param>
        public void LoadGraphicsContent(ContentManager Content, string assetName) {
            //get background texture
            BackgroundTexture = Content.Load<Texture2D>(assetName);

            //Set the images on the position
            positionImage1 = Position;
            // The second copy starts one texture width to the right of the first, so together they
            // cover two widths.
            positionImage2 = new Vector2(Position.X + BackgroundTexture.Width, Position.Y);
        }

        /// <summary>
        /// Update the position of the images
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime) {
            //Get elapsed time
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            //Check if the image reach the end and set position accordingly
            if (positionImage1.X < -BackgroundTexture.Width)
                positionImage1.X = positionImage1.X + BackgroundTexture.Width * 2;

            // A copy fully past the left edge jumps two widths to the right and lands just behind
            // the other copy. With width 800, image1 at -805 and image2 at -5, image1 moves to
            // 795. The check runs before the move, so a copy can sit off-screen for one frame.
            if (positionImage2.X < -BackgroundTexture.Width)
                positionImage2.X = positionImage2.X + BackgroundTexture.Width * 2;

            //Update position of images
            positionImage1 += Direction * Speed * SpeedConstant * elapsedTime;
            // Each frame moves both copies Speed times SpeedConstant times the elapsed seconds.
            // With Speed 2, SpeedConstant 50 and a frame of 1/60 s, that is about 1.67 pixels
            // left.
            positionImage2 += Direction * Speed * SpeedConstant * elapsedTime;
        }

        /// <summary>
        /// Draw the images
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void Draw(SpriteBatch spriteBatch) {
            spriteBatch.Draw(BackgroundTexture, positionImage1, Color.White);
            spriteBatch.Draw(BackgroundTexture, positionImage2, Color.White);
        }
    }
}
