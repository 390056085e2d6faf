/*
 * Plays each thing a player does in Game1 end to end. Every test opens a GameRun, which starts the
 * real game loop on its shared game thread, steps it frame by frame, presses keys through SDL
 * events and reads or sets Game1's private fields by name. Tests switch Guide.SimulateTrialMode
 * mid-run to flip between the trial and the full game. GameRun's constructor resets that flag to
 * trial and clears the gamer list and the marketplace request, so each test starts from the same
 * state. Leaving each using block waits out pending loads and makes the game exit, so the next
 * test can build a fresh game in this process.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace GameTraining360.Tests
{
    /// <summary>One test for each thing a player does, played through the real game.</summary>
    public class JobTests
    {
        /// <summary>
        /// Checks that the media player is playing and that its current song is the very Song
        /// object held in the named Game1 field, so a test tells which theme is on by reference
        /// rather than by title.
        /// </summary>
        static void AssertPlaying(GameRun run, string song)
        {
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Assert.Same(run.Get<Song>(song), MediaPlayer.Queue.ActiveSong);
        }

        [Fact]
        public void StartShowsTheLogoThenTheInfoScreenThenOpensTheDoorsOntoTheMenu()
        {
            using (GameRun run = new GameRun())
            {
                // A new GameRun returns after the first drawn frame, when IntroState is still 1.
                // The test then waits for state 3 and for the load separately, so Start is pressed
                // only once the prompt can take it.
                Assert.Equal(1, run.Get<int>("IntroState"));
                run.Until(() => run.Get<int>("IntroState") == 3, "the info screen after the logo");
                run.Until(() => run.Get<bool>("loadingFinished"), "the background load");
                // Start works here as Enter does in ToMenu. Right after the tap the screen already
                // reads 0 while the doors are still closing.
                run.Tap(GameRun.Start);
                Assert.Equal(0, run.Screen);
                Assert.False(run.DoorsDone);
                run.Until(() => run.DoorsDone, "the doors to open");
                run.Frames(2);
                AssertPlaying(run, "MenuTheme");
            }
        }

        [Fact]
        public void MenuMovesThroughSixOptionsWithWrapAndSkipsBuyInTheFullGame()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                int[] seen = new int[6];
                for (int i = 0; i < 6; i++)
                {
                    run.Tap(GameRun.Right);
                    seen[i] = run.Get<int>("menuSelection");
                }
                // Six Right taps from option 0 pass through 1 to 5 and wrap back to 0, and Left
                // from 0 wraps to 5.
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 0 }, seen);
                run.Tap(GameRun.Left);
                Assert.Equal(5, run.Get<int>("menuSelection"));
                // Up steps forward like Right (5 wraps to 0) and Down steps back like Left (0
                // wraps to 5).
                run.Tap(GameRun.Up);
                Assert.Equal(0, run.Get<int>("menuSelection"));
                run.Tap(GameRun.Down);
                Assert.Equal(5, run.Get<int>("menuSelection"));

                // In the full game mid-run, one Right from option 1 lands on 3 and Left from 3
                // lands on 1, so option 2 is skipped both ways.
                Guide.SimulateTrialMode = false;
                while (run.Get<int>("menuSelection") != 1)
                    run.Tap(GameRun.Right);
                run.Tap(GameRun.Right);
                run.Frames(1);
                Assert.Equal(3, run.Get<int>("menuSelection"));
                run.Tap(GameRun.Left);
                run.Frames(1);
                Assert.Equal(1, run.Get<int>("menuSelection"));
            }
        }

        [Fact]
        public void ArcadeSelectWrapsStartsOnlyTrialLevelsInTrialAndCyclesModesInTheFullGame()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                run.ToArcade();
                // Left wraps the level selection to 10 and Right from 10 wraps it to 1.
                run.Tap(GameRun.Left);
                Assert.Equal(10, run.Get<int>("levelSelected"));
                run.Tap(GameRun.Right);
                Assert.Equal(1, run.Get<int>("levelSelected"));

                // With level 1 under trial, A leaves the screen on 2 and Down leaves the mode at
                // 0: the test expects both to be refused in the trial.
                run.Tap(GameRun.A);
                Assert.Equal(2, run.Screen);
                run.Tap(GameRun.Down);
                Assert.Equal(0, run.Get<int>("arcadeMenuSelection"));

                // In the full game Down cycles the modes 0 to 1 to 2 and back to 0, and Up from 0
                // steps back to 2.
                Guide.SimulateTrialMode = false;
                int[] modes = new int[4];
                for (int i = 0; i < 3; i++)
                {
                    run.Tap(GameRun.Down);
                    modes[i] = run.Get<int>("arcadeMenuSelection");
                }
                run.Tap(GameRun.Up);
                modes[3] = run.Get<int>("arcadeMenuSelection");
                Assert.Equal(new[] { 1, 2, 0, 2 }, modes);
                Guide.SimulateTrialMode = true;

                // Back in trial, level 2 opens the info card (screen 7) with neither Cont nor
                // VarDiff set, even though mode 2 was picked before leaving.
                run.ReturnToMenu(GameRun.B);
                run.ToArcade();
                run.Tap(GameRun.Right);
                run.Tap(GameRun.A);
                Assert.Equal(7, run.Screen);
                Assert.Equal(2, run.Get<int>("level"));
                Assert.False(run.Get<bool>("Cont") || run.Get<bool>("VarDiff"));
            }
        }

        [Fact]
        public void PlayScoresAnAnsweredIconAndTurnsAMissedOneRed()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                run.ToArcade();
                run.Tap(GameRun.Right);
                run.Tap(GameRun.A);
                // Catches the loading screen while the doors are still shut, before ToInfoCard
                // waits for them to open and for the load to end.
                run.Until(() => run.Get<bool>("LoadingLevel") && !run.DoorsDone, "the loading screen behind the doors");
                run.ToInfoCard();
                Assert.False(run.Get<bool>("Active"));
                // Play starts only on A from the info card, and Active is already true within that
                // tap's three frames.
                run.Tap(GameRun.A);
                Assert.True(run.Get<bool>("Active"));
                AssertPlaying(run, "ActiveSong");

                run.Until(() => run.Icons.Count > 0, "an icon");
                ControllerButtons first = run.Icons[0];
                Assert.False(first.CheckColors());
                // Taps the key PlayKeys gives for the icon's Type. One hit is worth 100, removes
                // that icon from the list and sets the combo to 1.
                run.Tap(GameRun.PlayKeys[first.Type]);
                run.Until(() => run.Get<int>("score") > 0, "the hit");
                Assert.Equal(100, run.Get<int>("score"));
                Assert.DoesNotContain(first, run.Icons);
                Assert.Equal(1, run.Get<int>("comboCount"));

                run.Until(() => run.Icons.Count > 0, "another icon");
                // Taps the key for the next type, wrapped round 14, so the answer is always wrong:
                // for Type 13 it taps PlayKeys[0], Tab. The icon turns red once its miss sound has
                // played, the combo drops to 0 and the score stays 100.
                run.Tap(GameRun.PlayKeys[(run.Icons[0].Type + 1) % 14]);
                ControllerButtons missed = run.Icons[0];
                run.Until(() => missed.SoundPlayed, "the miss");
                Assert.Equal(Color.Red, missed.Color);
                Assert.Equal(0, run.Get<int>("comboCount"));
                Assert.False(run.Get<bool>("LastHit"));
                Assert.Equal(100, run.Get<int>("score"));
            }
        }

        [Fact]
        public void WinGoesOnPastFullOnlyLevelsInTrialOrBackToTheMenu()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                run.ToArcade();
                // Level 3 under trial: after the win, A moves to level 5 rather than 4, so the
                // full-only level is passed over, and its info card shows LevelInfo[5].
                run.StartLevel(3);
                run.PlayUntil(() => run.Get<bool>("Win"), "the win panel");
                // At the win panel timeElapsed is past levelTime and no icons remain.
                Assert.True(run.Get<float>("timeElapsed") > run.Get<int>("levelTime"));
                Assert.Empty(run.Icons);
                run.Tap(GameRun.A);
                Assert.Equal(5, run.Get<int>("level"));
                run.ToInfoCard();
                Assert.Same(run.Get<Texture2D[]>("LevelInfo")[5], run.Get<Texture2D>("ButtonInfo"));
                run.Tap(GameRun.A);
                run.PlayUntil(() => run.Get<bool>("Win"), "the second win panel");
                // After the second win, B leaves for the menu instead of going on.
                run.ReturnToMenu(GameRun.B);
            }
        }
    
        [Fact]
        public void WinningTheLastLevelRollsTheCreditsInTheFullGame()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                run.ToArcade();
                // Left from level 1 picks 10, and A under trial leaves the screen at 2. The full
                // game is then switched on, and StartLevel, already on 10, only confirms it.
                run.Tap(GameRun.Left);
                run.Tap(GameRun.A);
                Assert.Equal(2, run.Screen);
                Guide.SimulateTrialMode = false;
                run.StartLevel(10);
                run.PlayUntil(() => run.Get<bool>("Win"), "the win panel");
                // A on the last level's win panel goes to the credits, screen 4, with their theme.
                run.Tap(GameRun.A);
                Assert.Equal(4, run.Screen);
                AssertPlaying(run, "CreditTheme");
            }
        }

        /// <summary>Every spawn that may start a bunch of icons starts one.</summary>
        class Bunches : System.Random
        {
            public override int Next(int maxValue)
            {
                // Only calls with a maxValue of 10 are steered to 2. Every other range, for
                // example Next(5), still draws from the base Random.
                return maxValue == 10 ? 2 : base.Next(maxValue);
            }
        }

        [Fact]
        public void TwentySixMissesEndTheGameThenAPlaysAgainAndBLeaves()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                run.ToArcade();
                // Bunches spawn more than 26 icons within the level's time.
                run.StartLevel(7, new Bunches());
                // The set keeps each icon seen red on any frame, so an icon that has since left
                // the list still counts, and counts once. The game should end at exactly 26
                // misses, with successNum at -25.
                HashSet<ControllerButtons> missed = new HashSet<ControllerButtons>();
                run.Until(() =>
                {
                    missed.UnionWith(run.Icons.Where(i => i.Color == Color.Red));
                    return run.Get<bool>("gameOver");
                }, "the bomb");
                Assert.Equal(26, missed.Count);
                Assert.Equal(-25, run.Get<int>("successNum"));
                // None of the explosion movies has finished when gameOver is first seen, and the
                // music has stopped.
                Assert.All(run.Get<MovieInstance[]>("BombExplosion"), bomb => Assert.False(bomb.done));
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);

                // A retries the same level 7. The Bunches source is set again on the new info
                // card, as StartLevel does, before play begins.
                run.Tap(GameRun.A);
                Assert.False(run.Get<bool>("gameOver"));
                Assert.Equal(7, run.Get<int>("level"));
                run.ToInfoCard();
                run.Set("RandomNumber", new Bunches());
                run.Tap(GameRun.A);
                run.Until(() => run.Get<bool>("gameOver"), "the bomb again");
                run.ReturnToMenu(GameRun.B);
            }
        }

        [Fact]
        public void StartOrBackPausesPlayAndTheSongBResumesAQuits()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                run.ToArcade();
                run.StartLevel(2);
                // Both Start and Back pause: Active goes false, the music pauses and timeElapsed
                // holds still over 10 frames. B then resumes both.
                foreach (int pause in new[] { GameRun.Start, GameRun.Back })
                {
                    run.Tap(pause);
                    Assert.True(run.Get<bool>("Pause"));
                    Assert.False(run.Get<bool>("Active"));
                    Assert.Equal(MediaState.Paused, MediaPlayer.State);
                    float time = run.Get<float>("timeElapsed");
                    run.Frames(10);
                    Assert.Equal(time, run.Get<float>("timeElapsed"));
                    run.Tap(GameRun.B);
                    Assert.True(run.Get<bool>("Active"));
                    Assert.Equal(MediaState.Playing, MediaPlayer.State);
                }
                // Pausing once more, A on the pause screen quits to the menu.
                run.Tap(GameRun.Start);
                run.ReturnToMenu(GameRun.A);
            }
        }

        [Fact]
        public void CampaignStartsLevelOneOnlyInTheFullGame()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                // Option 0 under trial leaves the screen on the menu. In the full game it opens
                // level 1's info card with LevelInfo[1].
                run.Choose(0);
                Assert.Equal(0, run.Screen);
                Guide.SimulateTrialMode = false;
                run.Choose(0);
                Assert.Equal(7, run.Screen);
                run.ToInfoCard();
                Assert.Equal(1, run.Get<int>("level"));
                Assert.Same(run.Get<Texture2D[]>("LevelInfo")[1], run.Get<Texture2D>("ButtonInfo"));
            }
        }

        [Fact]
        public void ContinuousNeverWinsOnTimeAndVariedFollowsTheFuseMeter()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                run.ToArcade();
                // Down under trial keeps mode 0. In the full game one Down picks mode 1, which the
                // test expects to set Cont and repeat the song.
                run.Tap(GameRun.Down);
                Assert.Equal(0, run.Get<int>("arcadeMenuSelection"));
                Guide.SimulateTrialMode = false;
                run.Tap(GameRun.Down);
                run.StartLevel(2);
                Assert.True(run.Get<bool>("Cont"));
                Assert.True(MediaPlayer.IsRepeating);
                // Play in Cont mode runs past levelTime without a win: items grows by more than
                // two further spawns, and the music is still playing.
                run.PlayUntil(() => run.Get<float>("timeElapsed") > run.Get<int>("levelTime"), "the level's time");
                int items = run.Get<int>("items");
                run.PlayUntil(() => run.Get<int>("items") > items + 2, "spawns after the level's time");
                Assert.False(run.Get<bool>("Win"));
                Assert.Equal(MediaState.Playing, MediaPlayer.State);

                run.Tap(GameRun.Start);
                run.ReturnToMenu(GameRun.A);
                run.ToArcade();
                // Two Downs pick mode 2 and set VarDiff. Speed starts at 6 and freqSeed at 26, and
                // one frame after the first miss (successNum -1) they read 5 and 27.
                run.Tap(GameRun.Down);
                run.Tap(GameRun.Down);
                run.StartLevel(2);
                Assert.True(run.Get<bool>("VarDiff"));
                Assert.Equal(6, run.Get<int>("speed"));
                Assert.Equal(26, run.Get<int>("freqSeed"));
                run.Until(() => run.Get<int>("successNum") == -1, "a miss");
                run.Frames(1);
                Assert.Equal(5, run.Get<int>("speed"));
                Assert.Equal(27, run.Get<int>("freqSeed"));
            }
        }

        [Fact]
        public void TwoPlayersWaitForTheSecondPadAndScoreApartOnTheSameButtons()
        {
            // A second stand-in pad, driven by the same keys, joins as player two.
            using (GameRun run = new GameRun(true, game => game.Components.Add(new KeyboardGamePad(game))))
            {
                run.ToMenu();
                run.Choose(3);
                // Option 3 under trial leaves numplayers at 1. In the full game each A toggles it,
                // giving 2, 1, 2.
                Assert.Equal(1, run.Get<int>("numplayers"));
                Guide.SimulateTrialMode = false;
                int[] players = new int[3];
                for (int i = 0; i < 3; i++)
                {
                    run.Tap(GameRun.A);
                    players[i] = run.Get<int>("numplayers");
                }
                Assert.Equal(new[] { 2, 1, 2 }, players);
                // With two players chosen, Right leaves the selection on 3. Start then finds the
                // second pad on PlayerIndex.Two, the second KeyboardGamePad attached.
                run.Tap(GameRun.Right);
                Assert.Equal(3, run.Get<int>("menuSelection"));
                run.Tap(GameRun.Start);
                Assert.True(run.Get<bool>("player2Found"));
                Assert.Equal(PlayerIndex.Two, run.Get<PlayerIndex>("secondPlayerIndex"));

                run.ToArcade();
                run.StartLevel(2);
                run.Until(() => run.Icons.Count > 0, "an icon");
                List<ControllerButtons> lane2 = run.Get<List<ControllerButtons>>("ButtonIcons2");
                // Both lanes get icons of the same types in the same order.
                Assert.Equal(run.Icons.Select(i => i.Type), lane2.Select(i => i.Type));

                // The keyboard answers for player one only.
                int[] keyboard = (int[])GameRun.PlayKeys.Clone();
                // Code 10 maps to the pad's X key, which both pads also receive, so it is zeroed.
                // A 0 entry makes PlayUntil skip that icon.
                keyboard[10] = 0;
                run.PlayUntil(() => run.Get<int>("score") > 0, "player one's hit", 3000, keyboard);
                Assert.Equal(0, run.Get<int>("score2"));
                // Both pads answer together; player two can't answer stick icons by a click.
                int[] pads = { '1', '2', 0, GameRun.Left, GameRun.Right, GameRun.Up, GameRun.Down, 0, '9', '0', GameRun.X, GameRun.Y, GameRun.A, GameRun.B };
                // The zero entries, at codes 2 and 7, are skipped, and play goes on until player
                // two's score rises above 0.
                run.PlayUntil(() => run.Get<int>("score2") > 0, "player two's hit", 3000, pads);
            }
        }

        [Fact]
        public void BuyAsksToSignInOrOpensTheMarketplaceForASignedInGamer()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                // With nobody signed in, choosing option 2 only raises the sign-in notice, which
                // clears within 130 frames, and no marketplace is requested.
                run.Choose(2);
                Assert.True(run.Get<bool>("DisplaySignInNotification"));
                run.Until(() => !run.Get<bool>("DisplaySignInNotification"), "the notice to clear", 130);
                Assert.Null(Guide.MarketplaceRequestedBy);

                // Once a gamer on pad One is signed in to LIVE, A on the same option asks for the
                // marketplace for PlayerIndex.One and shows no notice.
                SignedInGamer.SignedInGamers.Add(new SignedInGamer(PlayerIndex.One, true));
                run.Tap(GameRun.A);
                Assert.Equal(PlayerIndex.One, Guide.MarketplaceRequestedBy);
                Assert.False(run.Get<bool>("DisplaySignInNotification"));
            }
        }

        [Fact]
        public void CreditsPlayTheirThemeAndAOrBOrSpaceReturn()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                foreach (int back in new[] { GameRun.A, GameRun.B, GameRun.Space })
                {
                    // Choose moves right from wherever the menu stands, so each round reopens the
                    // credits from the option the last return left selected.
                    run.Choose(4);
                    Assert.Equal(4, run.Screen);
                    AssertPlaying(run, "CreditTheme");
                    run.Until(() => run.DoorsDone, "the credits");
                    run.ReturnToMenu(back);
                }
            }
        }

        [Fact]
        public void ExitAsksFirstBClosesTheDialogYEndsTheGame()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMenu();
                // Option 5 opens QuitScreen. B closes it, and A on the same option opens it again.
                run.Choose(5);
                Assert.True(run.Get<bool>("QuitScreen"));
                run.Tap(GameRun.B);
                Assert.False(run.Get<bool>("QuitScreen"));
                run.Tap(GameRun.A);
                Assert.True(run.Get<bool>("QuitScreen"));
                // Y is pressed and never released, because the game ends and no later frame runs.
                // Until then sees Ended within 10 frames, and Dispose skips its exit wait.
                run.Key(GameRun.Y, true);
                run.Until(() => run.Ended, "the game to end", 10);
            }
        }
    }
}
