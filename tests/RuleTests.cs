/*
 * Drives a running game through GameRun, setting and reading its fields and calling its methods by
 * name. It pins down the scoring combo, the fuse meter, bunch icon sequences, speed and difficulty
 * rules, and pad input checks. One paused level is shared by every test through the class fixture.
 * Because xUnit builds a new RuleTests for each test, the constructor resets the fields the tests
 * rely on, and some tests put back other fields they change.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GameTraining360.Tests
{
    /// <summary>Level 2 in play, paused between tests.</summary>
    public sealed class PausedLevel : IDisposable
    {
        public readonly GameRun Run = new GameRun();

        /// <summary>
        /// Goes from the menu to the arcade, starts level 2 and then taps Start, so each test
        /// begins from a paused level.
        /// </summary>
        public PausedLevel()
        {
            Run.ToMenu();
            Run.ToArcade();
            Run.StartLevel(2);
            Run.Tap(GameRun.Start);
        }

        public void Dispose()
        {
            Run.Dispose();
        }
    }

    /// <summary>The rules that play rests on.</summary>
    public class RuleTests : IClassFixture<PausedLevel>
    {
        readonly GameRun run;

        /// <summary>
        /// Runs before every test against the shared run: speed 0, no icons, resetCombo called with
        /// 1, zero score and fuse meter, and activeState 5.
        /// </summary>
        public RuleTests(PausedLevel level)
        {
            run = level.Run;
            run.Set("speed", 0);
            run.Set("ButtonIcons", new List<ControllerButtons>());
            run.Call("resetCombo", 1);
            run.Set("score", 0);
            run.Set("successNum", 0);
            run.Set("activeState", 5);
        }

        /// <summary>Puts an icon of the type at the height and lets CheckAndRemove judge it.</summary>
        void Judge(int type, float y)
        {
            run.Icons.Add(new ControllerButtons(new Vector2(0, y), null, type, Color.White, 1f));
            run.Call("CheckAndRemove", 1);
        }

        /// <summary>
        /// A type 5 icon at height 130 is judged a hit and a type 6 icon at height 100 a miss, as
        /// the combo and fuse tests expect.
        /// </summary>
        void Hit() { Judge(5, 130); }

        void Miss() { Judge(6, 100); }

        [Fact]
        public void EveryFourthHitRaisesTheMultiplierAndAMultipleOfFiveDoublesTheScore()
        {
            // The combo rises by one after every fourth hit, so 16 hits earn four hits each at
            // 100, 200, 300 and 400 points, 4000 in all. Reaching combo 5 turns star power on, and
            // the 17th hit then counts 2 x 500.
            int[] combos = new int[16];
            for (int i = 0; i < 16; i++)
            {
                Hit();
                combos[i] = run.Get<int>("combo");
            }
            Assert.Equal(new[] { 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5 }, combos);
            Assert.Equal(4 * 100 + 4 * 200 + 4 * 300 + 4 * 400, run.Get<int>("score"));
            Assert.True(run.Get<bool>("starpower"));
            Assert.Equal(900, run.Get<int>("starpowerCount"));
            Hit();
            Assert.Equal(4000 + 2 * 500, run.Get<int>("score"));

            // A miss drops the combo to 1 and ends star power, so the next hit adds only 100.
            Miss();
            Assert.Equal(1, run.Get<int>("combo"));
            Assert.False(run.Get<bool>("starpower"));
            Hit();
            Assert.Equal(5000 + 100, run.Get<int>("score"));
        }

        [Fact]
        public void TheFuseMeterStopsAt25AndTheMissPast25SetsOffTheBomb()
        {
            // Starting one short of 25, the second hit shows the meter stays at 25 instead of
            // reaching 26.
            run.Set("successNum", 24);
            Hit();
            Hit();
            Assert.Equal(25, run.Get<int>("successNum"));

            run.Set("successNum", -24);
            // The first miss reaches -25 with the game still on. A miss made when the meter is
            // already at -25 leaves it there and sets gameOver.
            Miss();
            Assert.Equal(-25, run.Get<int>("successNum"));
            Assert.False(run.Get<bool>("gameOver"));
            Miss();
            Assert.Equal(-25, run.Get<int>("successNum"));
            Assert.True(run.Get<bool>("gameOver"));
            // Undoes the ended game on the shared run before the next test.
            run.Set("gameOver", false);
            run.Set("Active", false);
        }

        /// <summary>Steps a bunch by +1 every icon.</summary>
        class StepUp : Random
        {
            /// <summary>
            /// Returns 3 whatever maxValue is, making the bunch's random choice the same on every
            /// icon.
            /// </summary>
            public override int Next(int maxValue) { return 3; }
        }

        [Fact]
        public void ABunchStepsFromButtonToButtonAndComesBackTo6PastTheLast()
        {
            run.Set("RandomNumber2", new StepUp());
            run.Set("Bunch", true);
            run.Set("bunchCount", 0);
            run.Set("bunchTotal", 100);
            run.Set("switchNum", 11);
            run.Set("freqSeed", 1);
            run.Set("newItemCount", 0);
            List<int> types = new List<int>();
            // After B is tapped, Until takes each new icon off the screen and records its type
            // until four are collected. Start is then tapped again.
            run.Tap(GameRun.B);
            run.Until(() =>
            {
                foreach (ControllerButtons icon in run.Icons.ToArray())
                {
                    types.Add(icon.Type);
                    run.Icons.Remove(icon);
                }
                return types.Count >= 4;
            }, "four icons of the bunch");
            run.Tap(GameRun.Start);
            // With switchNum 11, the expected types go 12 and 13, then come back to 6 and 7.
            Assert.Equal(new[] { 12, 13, 6, 7 }, types.GetRange(0, 4));
        }

        [Fact]
        public void SpeedFollowsTheDifficultyAndVariedDifficultyFollowsTheFuseMeter()
        {
            // With speedCount 0, difficulty 3 gives speed 2 and difficulty 15 gives 8. At
            // difficulty 3, a speedCount of 6666 lifts speed to 4, and 100000 still leaves it at
            // 4.
            int[] speeds = new int[3];
            int[] difficulties = { 3, 15, 3 };
            int[] counts = { 0, 0, 6666 };
            for (int i = 0; i < 3; i++)
            {
                run.Set("Difficulty", difficulties[i]);
                run.Set("speedCount", counts[i]);
                run.Call("UpdateSpeed");
                speeds[i] = run.Get<int>("speed");
            }
            Assert.Equal(new[] { 2, 8, 4 }, speeds);
            run.Set("speedCount", 100000);
            run.Call("UpdateSpeed");
            Assert.Equal(4, run.Get<int>("speed"));

            // The expected pairs fit speed = 6 + meter / 5 and freqSeed = 26 - meter. For example,
            // a meter of -25 gives 6 - 5 = 1 and 26 + 25 = 51.
            int[] meter = { -25, 0, 25 };
            int[,] expected = { { 1, 51 }, { 6, 26 }, { 11, 1 } };
            for (int i = 0; i < 3; i++)
            {
                run.Set("successNum", meter[i]);
                run.Call("UpdateVarDif");
                Assert.Equal(expected[i, 0], run.Get<int>("speed"));
                Assert.Equal(expected[i, 1], run.Get<int>("freqSeed"));
            }
            // Restores difficulty 3 and speedCount 0 for later tests on the shared run.
            run.Set("Difficulty", 3);
            run.Set("speedCount", 0);
        }

        /// <summary>
        /// Only the left stick, the left trigger and the listed buttons are set; the right stick
        /// and right trigger stay at zero.
        /// </summary>
        static GamePadState Pad(Vector2 leftStick, float leftTrigger, params Buttons[] buttons)
        {
            return new GamePadState(leftStick, Vector2.Zero, leftTrigger, 0, buttons);
        }

        /// <summary>
        /// Loads the now and before states into player one's or player two's slots, then asks
        /// CheckInput about the button.
        /// </summary>
        bool Fresh(Buttons button, GamePadState now, GamePadState before, int player = 1)
        {
            run.Set(player == 1 ? "currentState" : "currentState2", now);
            run.Set(player == 1 ? "lastState" : "lastState2", before);
            return (bool)run.Call("CheckInput", button);
        }

        [Fact]
        public void CheckInputTakesOnlyAFreshPressAndPlayerTwoOnlyInTwoPlayerMode()
        {
            // A counts only when it is down now and was up before; holding it or releasing it is
            // not a fresh press.
            GamePadState none = new GamePadState();
            GamePadState a = Pad(Vector2.Zero, 0, Buttons.A);
            Assert.True(Fresh(Buttons.A, a, none));
            Assert.False(Fresh(Buttons.A, a, a));
            Assert.False(Fresh(Buttons.A, none, a));

            GamePadState trigger = Pad(Vector2.Zero, 0.5f, Buttons.LeftTrigger);
            // The pressed pad reports 0.5 together with the LeftTrigger button. The light 0.05
            // touch, which lacks that button, is not taken as a press.
            GamePadState brush = Pad(Vector2.Zero, 0.05f);
            Assert.True(Fresh(Buttons.LeftTrigger, trigger, none));
            Assert.False(Fresh(Buttons.LeftTrigger, brush, none));
            Assert.False(Fresh(Buttons.LeftTrigger, trigger, trigger));

            // A half tilt to the right counts as a fresh LeftThumbstickRight press, but not when
            // the previous state was already tilted.
            GamePadState tilt = Pad(new Vector2(0.5f, 0), 0);
            Assert.True(Fresh(Buttons.LeftThumbstickRight, tilt, none));
            Assert.False(Fresh(Buttons.LeftThumbstickRight, tilt, tilt));

            // Clears player one's states so that any true result below can only come from player
            // two's.
            run.Set("currentState", none);
            run.Set("lastState", none);
            // Player two's press is ignored with the current player count. Once numplayers is 2
            // the same press counts, and 1 is put back afterwards.
            Assert.False(Fresh(Buttons.A, a, none, 2));
            run.Set("numplayers", 2);
            Assert.True(Fresh(Buttons.A, a, none, 2));
            run.Set("numplayers", 1);
        }
    }
}
