/*
 * Runs the real game loop with Run and steers it from inside with a GameComponent that sets
 * GameDriver.Keys, to check that choosing item 4 of the options menu makes Run return with
 * menubool false and end at least 300.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Torvora.Tests
{
    public class RunTests
    {
        /// <summary>Presses keys from inside the game's own loop while Run() runs it.</summary>
        class KeyScript : GameComponent
        {
            readonly GameDriver play;
            int frame;

            public KeyScript(GameDriver play) : base(play.Game) { this.play = play; }

            public override void Update(GameTime gameTime)
            {
                frame++;
                // After 3000 frames Exit is called in any case, so a menu that never reaches the
                // exit still lets Run return.
                if (frame > 3000)
                    Game.Exit();
                // Keys are cleared every frame and set at most every tenth frame while in Menu, so
                // each press lasts a single frame.
                GameDriver.Keys.Clear();
                if (play.State != "Menu" || frame % 10 != 0)
                    return;
                if (play.Get<float>("opsbgup") != 75)
                    GameDriver.Keys.Add(Keys.Enter);
                else if (play.MenuItem < 4)
                    GameDriver.Keys.Add(Keys.Right);
                else if (play.Get<bool>("menubool"))
                    GameDriver.Keys.Add(Keys.Enter);
            }
        }

        [Fact]
        public void ExitFromTheOptionsMenuEndsRun()
        {
            using (GameDriver play = new GameDriver(false))
            {
                play.Game.Components.Add(new KeyScript(play));
                GameDriver.OnGameThread(() => play.Game.Run());
                Assert.False(play.Get<bool>("menubool"));
                Assert.True(play.Get<float>("end") >= 300);
            }
        }
    }
}
