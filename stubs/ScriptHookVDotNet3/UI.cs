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
        /// <summary>Every help text, notification and subtitle shown, in order.</summary>
        public static readonly List<string> Seen = new List<string>();
        /// <summary>Text drawn this run.</summary>
        public static readonly List<string> DrawnText = new List<string>();
        internal static readonly List<string> PendingText = new List<string>();
        internal static string PendingKind;
        public static string LastHelpText { get; private set; }

        public static void ShowSubtitle(string message, int duration = 2500) { Seen.Add("subtitle: " + message); }
        public static void ShowHelpText(string message, int duration = -1, bool beep = true, bool looped = false)
        {
            if (message != LastHelpText) Seen.Add("help: " + message);
            LastHelpText = message;
        }

        internal static void Reset() { Seen.Clear(); DrawnText.Clear(); PendingText.Clear(); LastHelpText = null; }
    }

    public enum Font { ChaletLondon = 0 }
    public enum Alignment { Center = 0, Left = 1, Right = 2 }
}
