// Stand-in for the Xbox 360 game pad device, which these machines lack. It attaches one SDL
// virtual game controller in the SDL that MonoGame loaded, so that MonoGame's GamePad sees a
// connected pad on PlayerIndex.One, and drives it from keys of the game window that the game
// itself does not read: arrows D-pad, J A, K B, H X, L Y, F Start, G Back, 1 left trigger,
// 2 left shoulder, 3 left stick click, 8 right stick click, 9 right shoulder, 0 right trigger.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;

namespace GameTraining360
{
    public class KeyboardGamePad : GameComponent
    {
        const string Sdl = "libSDL2-2.0.so.0";
        const uint KeyDown = 0x300;
        const uint KeyUp = 0x301;
        const short AxisMax = 32767;
        const short AxisMin = -32768;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int EventFilter(IntPtr userdata, IntPtr sdlEvent);

        [DllImport(Sdl)]
        static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)]
        static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)]
        static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)]
        static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport(Sdl)]
        static extern void SDL_AddEventWatch(EventFilter filter, IntPtr userdata);

        // SDL key code to SDL game controller button.
        static readonly Dictionary<int, int> ButtonKeys = new Dictionary<int, int>
        {
            { 'j', 0 }, { 'k', 1 }, { 'h', 2 }, { 'l', 3 }, { 'g', 4 }, { 'f', 6 },
            { '3', 7 }, { '8', 8 }, { '2', 9 }, { '9', 10 },
            { 0x40000052, 11 }, { 0x40000051, 12 }, { 0x40000050, 13 }, { 0x4000004F, 14 },
        };
        // SDL key code to SDL game controller axis (the triggers).
        static readonly Dictionary<int, int> TriggerKeys = new Dictionary<int, int> { { '1', 4 }, { '0', 5 } };

        readonly IntPtr joystick;
        readonly EventFilter watch;
        readonly HashSet<int> pressedThisFrame = new HashSet<int>();
        readonly List<int> heldReleases = new List<int>();

        public KeyboardGamePad(Game game)
            : base(game)
        {
            joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            watch = OnEvent;
            SDL_AddEventWatch(watch, IntPtr.Zero);
        }

        int OnEvent(IntPtr userdata, IntPtr sdlEvent)
        {
            uint type = (uint)Marshal.ReadInt32(sdlEvent, 0);
            int key = Marshal.ReadInt32(sdlEvent, 20);
            if (type == KeyDown)
            {
                pressedThisFrame.Add(key);
                heldReleases.Remove(key);
                Set(key, true);
            }
            else if (type == KeyUp)
            {
                // A release in the same frame as its press waits for the next Update, so that
                // the game sees the press for one frame.
                if (pressedThisFrame.Contains(key))
                    heldReleases.Add(key);
                else
                    Set(key, false);
            }
            return 1;
        }

        void Set(int key, bool down)
        {
            int index;
            if (ButtonKeys.TryGetValue(key, out index))
                SDL_JoystickSetVirtualButton(joystick, index, (byte)(down ? 1 : 0));
            else if (TriggerKeys.TryGetValue(key, out index))
                SDL_JoystickSetVirtualAxis(joystick, index, down ? AxisMax : AxisMin);
        }

        public override void Update(GameTime gameTime)
        {
            foreach (int key in heldReleases)
                Set(key, false);
            heldReleases.Clear();
            pressedThisFrame.Clear();
        }
    }
}
