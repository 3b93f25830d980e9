/*
 * Stand-in for video playback, which MonoGame DesktopGL lacks. A Video is only its size and
 * duration (read from its .xnb by VideoReader); VideoPlayer plays it for that long and shows a
 * blank frame of its size meanwhile.
 */
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Video
    {
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public TimeSpan Duration { get; internal set; }
        internal Texture2D frame;
    }

    public sealed class VideoPlayer
    {
        Video video;
        Stopwatch clock = new Stopwatch();

        public MediaState State
        {
            get { return clock.IsRunning && clock.Elapsed < video.Duration ? MediaState.Playing : MediaState.Stopped; }
        }

        public void Play(Video video)
        {
            this.video = video;
            clock.Restart();
        }

        public Texture2D GetTexture()
        {
            return video == null ? null : video.frame;
        }
    }

    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            Video video = new Video();
            video.Width = input.ReadInt32();
            video.Height = input.ReadInt32();
            video.Duration = TimeSpan.FromSeconds(input.ReadSingle());
            GraphicsDevice device = ((IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService))).GraphicsDevice;
            video.frame = new Texture2D(device, video.Width, video.Height);
            return video;
        }
    }
}
