using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using GameTraining360;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTraining360.Tests
{
    /// <summary>
    /// Runs Game1 as src/Program.cs joins it (with the stand-in pad) in the real loop, on one
    /// thread kept for every game, and holds it after each drawn frame so that a test steps it
    /// frame by frame and types into its window through SDL key events.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        public const int Enter = 13, Tab = 9, Space = 32;
        public const int Up = 0x40000052, Down = 0x40000051, Left = 0x40000050, Right = 0x4000004F;
        // Keys of the stand-in pad.
        public const int A = 'j', B = 'k', X = 'h', Y = 'l', Start = 'f', Back = 'g';
        // The keys that Game1 reads in play for button codes 0 to 13.
        // P also pauses, so code 10 takes the pad's X.
        public static readonly int[] PlayKeys = { Tab, 'q', 'w', 'e', 'r', 't', 'y', 'u', 'i', 'o', X, 'a', 's', 'd' };

        static readonly BlockingCollection<Action> GameThreadWork = new BlockingCollection<Action>();

        static GameRun()
        {
            Thread thread = new Thread(() => { foreach (Action work in GameThreadWork.GetConsumingEnumerable()) work(); });
            thread.IsBackground = true;
            thread.Start();
        }

        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_PushEvent(byte[] sdlEvent);

        public Game1 Game;
        public bool Ended;
        Exception error;
        int remaining;
        bool exitAsked;
        readonly SemaphoreSlim toTest = new SemaphoreSlim(0), toGame = new SemaphoreSlim(0);

        public GameRun(bool trial = true, Action<Game1> beforeRun = null)
        {
            Guide.SimulateTrialMode = trial;
            Guide.MarketplaceRequestedBy = null;
            SignedInGamer.SignedInGamers.Clear();
            // Disposing a game shuts MonoGame's sound down for good; mark it uninitialised so
            // that the next game in this process starts it again.
            FieldInfo soundState = typeof(Microsoft.Xna.Framework.Audio.SoundEffect).GetField("_systemState", BindingFlags.Static | BindingFlags.NonPublic);
            soundState.SetValue(null, Enum.ToObject(soundState.FieldType, 0));
            GameThreadWork.Add(() =>
            {
                try
                {
                    using (Game1 game = new Game1())
                    {
                        Game = game;
                        game.Components.Add(new KeyboardGamePad(game));
                        game.Components.Add(new Driver(this));
                        // Each Update draws the whole screen, and software rendering here is
                        // slower than 60 a second: one Update a frame, as on a machine that
                        // keeps up, lets a test see every one.
                        game.IsFixedTimeStep = false;
                        if (beforeRun != null)
                            beforeRun(game);
                        game.Run();
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
                // MonoGame deletes a disposed game's GL context on the next game's first frame,
                // when its display is gone; drop it with the game.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                ((System.Collections.IList)typeof(Microsoft.Xna.Framework.Graphics.GraphicsDevice).GetField("_disposeContexts", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
                Ended = true;
                toTest.Release();
            });
            Wait();
        }

        class Driver : DrawableGameComponent
        {
            readonly GameRun run;
            public Driver(GameRun run) : base(run.Game) { this.run = run; }

            public override void Draw(GameTime gameTime)
            {
                if (run.exitAsked || --run.remaining > 0)
                    return;
                run.toTest.Release();
                run.toGame.Wait();
                if (run.exitAsked)
                    Game.Exit();
            }
        }

        void Wait()
        {
            if (!toTest.Wait(TimeSpan.FromSeconds(120)))
                throw new TimeoutException("the game stopped drawing frames");
            if (error != null)
                throw new Exception("the game failed", error);
        }

        /// <summary>Lets the game run n drawn frames.</summary>
        public void Frames(int n)
        {
            if (Ended)
                throw new InvalidOperationException("the game has ended");
            remaining = n;
            toGame.Release();
            Wait();
        }

        /// <summary>Runs frames until the condition holds; fails after max frames.</summary>
        public void Until(Func<bool> condition, string what, int max = 3000)
        {
            for (int i = 0; !condition(); i++)
            {
                Assert.True(i < max, "waited " + max + " frames for: " + what);
                Frames(1);
            }
        }

        public void Key(int key, bool down)
        {
            byte[] e = new byte[56];
            BitConverter.GetBytes(down ? 0x300 : 0x301).CopyTo(e, 0);
            e[12] = (byte)(down ? 1 : 0);
            BitConverter.GetBytes(key).CopyTo(e, 20);
            SDL_PushEvent(e);
        }

        /// <summary>Presses and releases a key, each seen by the game for a frame.</summary>
        public void Tap(int key)
        {
            Key(key, true);
            Frames(1);
            Key(key, false);
            Frames(2);
        }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Game, value);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(Game1).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Game, args);
        }

        static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        public int Screen { get { return Get<int>("ActiveUpdate"); } }
        public bool DoorsDone { get { return Get<bool>("TransitionDone"); } }

        /// <summary>Waits out the logo intro and the loading, then starts with Enter.</summary>
        public void ToMenu()
        {
            Until(() => Get<int>("IntroState") == 3 && Get<bool>("loadingFinished"), "the info screen with its start prompt");
            Tap(Enter);
            Until(() => Screen == 0 && DoorsDone, "the menu");
        }

        /// <summary>Presses the key that leaves for the menu and waits out the doors.</summary>
        public void ReturnToMenu(int key)
        {
            Tap(key);
            Assert.Equal(0, Screen);
            Until(() => DoorsDone, "the menu");
        }

        /// <summary>Moves right through the menu to the option and selects it.</summary>
        public void Choose(int option)
        {
            while (Get<int>("menuSelection") != option)
                Tap(Right);
            Tap(A);
        }

        public void ToArcade()
        {
            Choose(1);
            Until(() => Screen == 2 && DoorsDone, "the arcade select");
        }

        /// <summary>
        /// From the arcade select: the level, its info card, then play; spawns follow the given
        /// random numbers from the first one.
        /// </summary>
        public void StartLevel(int level, Random spawns = null)
        {
            while (Get<int>("levelSelected") != level)
                Tap(Right);
            Tap(A);
            ToInfoCard();
            if (spawns != null)
                Set("RandomNumber", spawns);
            Tap(A);
            Until(() => Get<bool>("Active"), "play");
        }

        public void ToInfoCard()
        {
            Until(() => Screen == 7 && !Get<bool>("LoadingLevel") && DoorsDone && !Get<bool>("InfoDone"), "the level's info card");
        }

        public List<ControllerButtons> Icons { get { return Get<List<ControllerButtons>>("ButtonIcons"); } }

        /// <summary>
        /// Plays as a player would until the condition holds: before the next icon reaches the
        /// target row, presses its key once (the game keeps the last button seen).
        /// </summary>
        public void PlayUntil(Func<bool> condition, string what, int max = 4000, int[] keys = null)
        {
            keys = keys ?? PlayKeys;
            Until(() =>
            {
                ControllerButtons next = Icons.Where(i => i.Pos.Y > 120).OrderBy(i => i.Pos.Y).FirstOrDefault();
                if (next != null && Get<int>("activeState") != next.Type && keys[next.Type] != 0)
                {
                    Key(keys[next.Type], true);
                    Frames(1);
                    Key(keys[next.Type], false);
                }
                return condition();
            }, what, max);
        }

        public void Dispose()
        {
            if (!Ended)
            {
                // A load still running on the game's threads would finish in the next game.
                if (error == null)
                    Until(() => Get<Microsoft.Xna.Framework.Audio.SoundEffect>("MenuMove") != null && (Screen != 7 || !Get<bool>("FirstRun") && !Get<bool>("LoadingLevel")), "the loads to finish");
                exitAsked = true;
                toGame.Release();
                toTest.Wait(TimeSpan.FromSeconds(60));
            }
        }
    }
}
