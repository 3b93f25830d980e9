/*
 * Draws text one character at a time so that each character gets its own colour from an even blend
 * between two colours. DrawString asks CreateColorSteps for one colour per character. It then
 * draws each character and moves right by that character's measured width.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Torvora
{
    /// <summary>
    /// Adds a DrawString extension method that provides mutli-color gradient rendering for SpriteBatch.
    /// </summary>
    public static class SpriteBatchExtension
    {
        /// <summary>
        /// Draws a string on the screen using the specified font.
        /// The string's color is calculated from the color gradient between
        /// the first specified color and the last one.
        /// </summary>
        public static void DrawString(this SpriteBatch spriteBatch, SpriteFont spriteFont,
            string text, Vector2 position, Color gradientStart, Color gradientEnd)
        {
            // This is an offset from position. Only X grows, so the whole string stays on one
            // line.
            Vector2 currentPosition = Vector2.Zero;
            Color[] colors = CreateColorSteps(gradientStart, gradientEnd, text.Length);

            for (int i = 0; i < text.Length; i++)
            {
                spriteBatch.DrawString(spriteFont, text[i].ToString(), position + currentPosition, colors[i]);
                // Each character is measured on its own, so its X offset is the sum of the widths
                // of the characters before it.
                currentPosition.X += spriteFont.MeasureString(text[i].ToString()).X;
            }
        }

        /// <summary>
        /// Creates a series of colors that are inbetween the two specified colors.
        /// </summary>
        /// <param name="start">The start color.</param>
        /// <param name="end">The end color.</param>
        /// <param name="numSteps">The number of colors to create.</param>
        private static Color[] CreateColorSteps(Color start, Color end, int numSteps)
        {
            Color[] colors = new Color[numSteps];
            // Zero steps gives an empty array without any division, so empty text draws nothing.
            for (int i = 0; i < numSteps; i++)
            {
                // The blend factor i/numSteps runs from 0 to (n-1)/n and never reaches 1, so the
                // last colour stops short of end. For example, R from 0 to 255 over 4 steps gives
                // 0, 63, 127 and 191, because the byte cast truncates 63.75 and 191.25.
                byte red = (byte)MathHelper.Lerp(start.R, end.R, (float)i / numSteps);
                byte green = (byte)MathHelper.Lerp(start.G, end.G, (float)i / numSteps);
                byte blue = (byte)MathHelper.Lerp(start.B, end.B, (float)i / numSteps);
                byte alpha = (byte)MathHelper.Lerp(start.A, end.A, (float)i / numSteps);
                colors[i] = new Color(red, green, blue, alpha);
            }
            return colors;
        }
    }
}
