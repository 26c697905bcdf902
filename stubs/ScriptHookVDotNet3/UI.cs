// Stand-in for GTA V + ScriptHookVDotNet v3 (not the real one): what a player would see on screen, recorded.
using System.Collections.Generic;

namespace GTA.UI
{
    public static class Notification
    {
        public static int Show(string message, bool blinking = false) { Screen.Seen.Add("notification: " + message); return Screen.Seen.Count; }
    }

    public static class Screen
    {
        /// <summary>Every help text, notification, subtitle shown and sound heard, in order.</summary>
        public static readonly List<string> Seen = new List<string>();
        internal static readonly List<string> PendingText = new List<string>();
        public static string LastHelpText { get; private set; }

        public static void ShowSubtitle(string message, int duration = 2500) { Seen.Add("subtitle: " + message); }
        public static void ShowHelpText(string message, int duration = -1, bool beep = true, bool looped = false)
        {
            if (message != LastHelpText) Seen.Add("help: " + message);
            LastHelpText = message;
        }

        static string lastSound;
        static int lastSoundFrame;

        /// <summary>A sound the player hears; one that goes on frame after frame is heard once.</summary>
        internal static void Hear(string sound)
        {
            if (sound != lastSound || Game.FrameCount - lastSoundFrame > 1) Seen.Add("sound: " + sound);
            lastSound = sound;
            lastSoundFrame = Game.FrameCount;
        }

        internal static void Reset() { Seen.Clear(); PendingText.Clear(); LastHelpText = null; }
    }

    /// <summary>A scaleform movie drawn on screen; its calls are recorded as natives.</summary>
    public class Scaleform
    {
        public int Handle { get; }
        public Scaleform(string name) { Handle = GTA.Native.Function.Call<int>(GTA.Native.Hash.REQUEST_SCALEFORM_MOVIE, name); }
        public void CallFunction(string function, params object[] arguments)
        { GTA.Native.Function.Call(GTA.Native.Hash.BEGIN_SCALEFORM_MOVIE_METHOD, Handle, function); }
        public void Render2D() { GTA.Native.Function.Call(GTA.Native.Hash.DRAW_SCALEFORM_MOVIE_FULLSCREEN, Handle, 255, 255, 255, 255, 0); }
    }

    public enum Font { ChaletLondon = 0 }
}
