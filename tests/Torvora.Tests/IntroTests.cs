/*
 * Checks through GameDriver that a new game is in its Intro state after 30 frames, and that with
 * splash set to 1 or 2 the intro reaches the title Menu by itself, with mstate Start.
 */
using Xunit;

namespace Torvora.Tests
{
    public class IntroTests
    {
        [Fact]
        public void GameLoadsItsContentAndPlaysTheIntro()
        {
            using (GameDriver play = new GameDriver())
            {
                play.Frames(30);
                Assert.Equal("Intro", play.State);
            }
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void IntroReachesTheTitleMenuByItself(int splash)
        {
            using (GameDriver play = new GameDriver())
            {
                play.Set("splash", splash);
                play.Until(() => play.State == "Menu", 600);
                Assert.Equal("Start", play.Get<object>("mstate").ToString());
            }
        }
    }
}
