// Stand-in for the Android host: it does for the game's activity what Android does, and no more.
// It starts the launcher activity, plays the Android view's part by turning the left mouse
// button into touches, and calls the activity's OnStop and OnStart when the window is hidden and
// shown again, as Android does when the app goes to the background and comes back.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// MonoGame's Android activity. On the desktop the game opens its own window.
    /// </summary>
    public class AndroidGameActivity : Android.App.Activity
    {
    }
}

namespace Android.App
{
    static class AndroidHost
    {
        // SDL_Event: the type is the first int; a window event's kind is the byte at 12; a mouse
        // button event's button is the byte at 16 and its position the ints at 20 and 24.
        const int SDL_WINDOWEVENT = 0x200;
        const int SDL_MOUSEBUTTONDOWN = 0x401;
        const int SDL_MOUSEBUTTONUP = 0x402;
        const byte SDL_WINDOWEVENT_SHOWN = 1;
        const byte SDL_WINDOWEVENT_HIDDEN = 2;
        const byte SDL_BUTTON_LEFT = 1;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int EventFilter(IntPtr userdata, IntPtr sdlEvent);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void AddEventWatch(IntPtr filter, IntPtr userdata);

        static readonly MethodInfo s_addTouchEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static, new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) });

        // Held here so the delegate lives as long as SDL may call it.
        static readonly EventFilter s_eventFilter = OnSdlEvent;

        static Activity s_activity;

        static void Main()
        {
            Type launcher = typeof(AndroidHost).Assembly.GetTypes().First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            s_activity = (Activity)Activator.CreateInstance(launcher);
            WatchSdlEvents();

            // On the desktop the game's Run, inside OnCreate, returns when the window closes.
            s_activity.PerformCreate(null);
            s_activity.PerformStop();
        }

        /// <summary>
        /// The touch that Android's view gives the game: MonoGame's own gesture recogniser turns a
        /// press and a release into a Tap.
        /// </summary>
        internal static void Touch(TouchLocationState state, Vector2 position)
        {
            s_addTouchEvent.Invoke(null, new object[] { 1, state, position });
        }

        static void WatchSdlEvents()
        {
            // The SDL library MonoGame loaded, so both use one SDL.
            IntPtr sdl = (IntPtr)typeof(Game).Assembly.GetType("Sdl").GetField("NativeLibrary").GetValue(null);
            AddEventWatch addEventWatch = Marshal.GetDelegateForFunctionPointer<AddEventWatch>(NativeLibrary.GetExport(sdl, "SDL_AddEventWatch"));
            addEventWatch(Marshal.GetFunctionPointerForDelegate(s_eventFilter), IntPtr.Zero);
        }

        static int OnSdlEvent(IntPtr userdata, IntPtr sdlEvent)
        {
            int type = Marshal.ReadInt32(sdlEvent);
            if ((type == SDL_MOUSEBUTTONDOWN || type == SDL_MOUSEBUTTONUP) && Marshal.ReadByte(sdlEvent, 16) == SDL_BUTTON_LEFT)
            {
                Vector2 position = new Vector2(Marshal.ReadInt32(sdlEvent, 20), Marshal.ReadInt32(sdlEvent, 24));
                Touch(type == SDL_MOUSEBUTTONDOWN ? TouchLocationState.Pressed : TouchLocationState.Released, position);
            }
            else if (type == SDL_WINDOWEVENT && Marshal.ReadByte(sdlEvent, 12) == SDL_WINDOWEVENT_HIDDEN)
            {
                s_activity.PerformStop();
            }
            else if (type == SDL_WINDOWEVENT && Marshal.ReadByte(sdlEvent, 12) == SDL_WINDOWEVENT_SHOWN)
            {
                s_activity.PerformStart();
            }
            return 1;
        }
    }
}
