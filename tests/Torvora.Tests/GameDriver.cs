/*
 * Runs Game1 as Program.Main creates it, one frame at a time, on SDL's offscreen driver (several
 * games may then run in one process), with a fresh save folder each. Keys are pressed by putting
 * them in the list that MonoGame's Keyboard.GetState reads. Every game runs on one thread of its
 * own, since SDL and OpenGL are bound to the thread that started them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using Torvora;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Torvora.Tests.RunFirst", "Torvora.Tests")]

namespace Torvora.Tests
{
    /// <summary>
    /// Runs the test of Run() before every other game: after several games in one process, Mesa
    /// now and then fails to compile a shader under Run().
    /// </summary>
    public class RunFirst : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(collection => collection.DisplayName.EndsWith(".RunTests") ? 0 : 1);
        }
    }

    public sealed class GameDriver : IDisposable
    {
        public Game1 Game { get; private set; }
        public readonly string SaveFolder;

        [DllImport("libc")]
        static extern int setenv(string name, string value, int overwrite);

        static GameDriver()
        {
            // SDL and OpenAL read the process environment, which Environment.SetEnvironmentVariable does not change.
            setenv("SDL_VIDEODRIVER", "offscreen", 1);
            setenv("ALSOFT_DRIVERS", "null", 1);
            // Kept loaded for the whole run: Mesa's EGL crashes when SDL unloads and reloads it between games.
            NativeLibrary.Load("libEGL.so.1");
            NativeLibrary.Load("libEGL_mesa.so.0");
            Thread thread = new Thread(() =>
            {
                foreach (Action work in queue.GetConsumingEnumerable())
                    work();
            });
            thread.IsBackground = true;
            thread.Start();
        }

        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        /// <summary>Runs the work on the games' thread and waits for it.</summary>
        public static void OnGameThread(Action work)
        {
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try { work(); }
                    catch (Exception e) { failure = e; }
                    done.Set();
                });
                done.Wait();
            }
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <param name="firstFrame">Whether to run the first frame now; leave it to Run() otherwise.</param>
        public GameDriver(bool firstFrame = true)
        {
            SaveFolder = Path.Combine(Path.GetTempPath(), "torvora-test-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveFolder);
            OnGameThread(() =>
            {
                Game = new Game1();
                if (firstFrame)
                    Game.RunOneFrame();
            });
        }

        public static List<Keys> Keys
        {
            get { return (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
        }

        public void Frames(int count)
        {
            OnGameThread(() =>
            {
                for (int i = 0; i < count; i++)
                    Game.RunOneFrame();
            });
        }

        /// <summary>Runs frames until the condition holds, failing after the given number.</summary>
        public void Until(Func<bool> condition, int maxFrames = 1000)
        {
            OnGameThread(() =>
            {
                for (int i = 0; i < maxFrames && !condition(); i++)
                    Game.RunOneFrame();
            });
            Assert.True(condition(), "the game never got there");
        }

        public void Hold(Keys key, int frames)
        {
            Keys.Add(key);
            Frames(frames);
            Keys.Remove(key);
            Frames(1);
        }

        public void Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
                Hold(key, 2);
        }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Game, value);
        }

        static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public string State
        {
            get { return Get<object>("currentGameState").ToString(); }
        }

        /// <summary>Lets the intro run to the title menu, then opens the options panel.</summary>
        public void ToOptions()
        {
            Until(() => State == "Menu");
            Press(Microsoft.Xna.Framework.Input.Keys.Enter);
            Until(() => Get<float>("opsbgup") == 75);
        }

        public int MenuItem
        {
            get { object m = Get<object>("m"); return (int)m.GetType().GetField("curMenuItem").GetValue(m); }
        }

        /// <summary>Starts a round from the title as a player does, choosing mode 1 to 4.</summary>
        public void StartRound(int uchoose)
        {
            ToOptions();
            Press(Microsoft.Xna.Framework.Input.Keys.Enter);
            Until(() => Get<int>("transOn") == 2 && !Get<bool>("shake"));
            for (int i = 1; i < uchoose; i++)
                Press(Microsoft.Xna.Framework.Input.Keys.Right);
            Press(Microsoft.Xna.Framework.Input.Keys.Enter);
            Until(() => Get<int>("transOn") == 0);
        }

        /// <summary>Puts a born enemy of the game's own kind into one of its lists.</summary>
        public object Add(string list, string kind, string image, Microsoft.Xna.Framework.Vector2 position)
        {
            object thing = Activator.CreateInstance(typeof(Game1).Assembly.GetType("Torvora." + kind), Get<object>(image));
            thing.GetType().GetField("position").SetValue(thing, position);
            FieldInfo born = thing.GetType().GetField("born");
            if (born != null)
                born.SetValue(thing, true);
            thing.GetType().GetMethod("Create").Invoke(thing, null);
            Get<System.Collections.IList>(list).Add(thing);
            return thing;
        }

        public void Dispose()
        {
            Keys.Clear();
            OnGameThread(() => Game.Dispose());
            if (Directory.Exists(SaveFolder))
                Directory.Delete(SaveFolder, true);
        }
    }
}
