using System;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace GameTraining360.Tests
{
    public class JobTests
    {
        [Fact]
        public void StartReachesTheMenuWithItsTheme()
        {
            using (GameRun run = new GameRun())
            {
                run.Until(() => run.Get<int>("IntroState") == 3, "the info screen after the logo");
                Assert.Equal(1, run.Screen);
                run.ToMenu();
                run.Frames(2);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                Assert.Same(run.Get<Song>("MenuTheme"), MediaPlayer.Queue.ActiveSong);
            }
        }

        [Fact]
        public void SecondGame()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                run.Tap(GameRun.Right);
                Assert.Equal(1, run.Get<int>("menuSelection"));
            }
        }
    }
}
