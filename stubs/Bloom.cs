/*
 * Stand-in for the bloom post-process renderer, which is not part of this program. It keeps the
 * settings the game picks and draws nothing of its own, so the scene shows without bloom.
 */
using Microsoft.Xna.Framework;

namespace Torvora
{
    public class BloomComponent : DrawableGameComponent
    {
        public BloomSettings Settings { get; set; }

        public BloomComponent(Game game)
            : base(game)
        {
        }

        public void BeginDraw()
        {
        }
    }

    public class BloomSettings
    {
        public static BloomSettings[] PresetSettings =
        {
            new BloomSettings(), new BloomSettings(), new BloomSettings(), new BloomSettings(),
            new BloomSettings(), new BloomSettings(), new BloomSettings(), new BloomSettings(),
        };
    }
}
