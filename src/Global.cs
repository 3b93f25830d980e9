/*
 * Shares save settings across the game: one EasyStorage save device, null until something assigns
 * it, and the container and file names used for saved scores.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Torvora
{
    public class Global
    {
		public static EasyStorage.IAsyncSaveDevice SaveDevice;
        public static string fileName_options = "Firefly_Score";
		public static string fileName_options1 = "Firefly_Scores";
        public static string containerName = "Firefly";
    }
}
