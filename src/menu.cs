/*
 * A row of menu buttons: each item is a texture drawn at its own position, the current one
 * (curMenuItem) in the full colour and the others in the dim colour.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Torvora
{
    class menu
    {
        List<Texture2D> items = new List<Texture2D>();
        List<Vector2> positions = new List<Vector2>();
        Color dimColour;
        Color fullColour;

        public int curMenuItem;

        public menu(Color dimColour, Color fullColour)
        {
            this.dimColour = dimColour;
            this.fullColour = fullColour;
        }

        public void addMenuItem(Texture2D texture, Vector2 position)
        {
            items.Add(texture);
            positions.Add(position);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < items.Count; i++)
            {
                spriteBatch.Draw(items[i], positions[i], i == curMenuItem ? fullColour : dimColour);
            }
        }
    }
}
