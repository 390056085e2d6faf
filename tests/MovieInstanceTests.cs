/*
 * Checks how MovieInstance steps through a sprite sheet cut into 150-pixel frames, and that the
 * zoom given to Activate enlarges only the on-screen box. Both tests build the same movie and
 * drive it with fixed GameTime updates.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace GameTraining360.Tests
{
    public class MovieInstanceTests
    {
        /// <summary>
        /// A 70 ms update. The assertions expect each one to move the movie on by exactly one
        /// frame, while the opening 50 ms update leaves it on the first frame.
        /// </summary>
        static readonly GameTime Step = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(70));

        [Fact]
        public void FramesStepAlongEachRowThenDownAndEndUnlessLooping()
        {
            // The same run is made with and without looping. The frames must match in both cases,
            // and only done differs at the end.
            foreach (bool loop in new[] { false, true })
            {
                MovieInstance movie = new MovieInstance(2, 3, new Rectangle(0, 0, 10, 10), null, true);
                movie.loop = loop;
                movie.Activate();
                Assert.False(movie.done);
                movie.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(50)));
                Assert.Equal(new Rectangle(0, 0, 150, 150), movie.sourceRect);
                movie.Update(Step);
                Assert.Equal(new Rectangle(150, 0, 150, 150), movie.sourceRect);
                movie.Update(Step);
                movie.Update(Step);
                Assert.Equal(new Rectangle(0, 150, 150, 150), movie.sourceRect);
                // These three steps cover the last two frames of the second row and then wrap back
                // to the first, so the sheet holds six frames in all: three across and two down.
                for (int i = 0; i < 3; i++)
                    movie.Update(Step);
                Assert.Equal(new Rectangle(0, 0, 150, 150), movie.sourceRect);
                Assert.Equal(!loop, movie.done);
            }
        }

        [Fact]
        public void ZoomScalesOnlyTheBoxOnScreenNotTheFramesCutFromTheSheet()
        {
            MovieInstance movie = new MovieInstance(2, 3, new Rectangle(0, 0, 10, 10), null, true);
            movie.Activate(new Vector2(10, 20), 2f);
            // Calling Activate again with the same zoom must not compound it, so the box is 150 x
            // 2 = 300 and not 600.
            movie.Activate(new Vector2(10, 20), 2f);
            movie.Update(Step);
            Assert.Equal(new Rectangle(150, 0, 150, 150), movie.sourceRect);
            Assert.Equal(new Rectangle(10, 20, 300, 300), movie.destinationRect);
        }
    }
}
