// Stand-in for GTA V + ScriptHookVDotNet v3 (not the real one): scripts, the game clock, the player and controls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;
        public event EventHandler Aborted;

        /// <summary>Milliseconds of game time that one frame of the host lasts.</summary>
        public static int FrameTime = 33;

        /// <summary>Waits: the game clock moves on by the time asked (at least one frame); a control tapped before is no longer just pressed.</summary>
        public static void Wait(int ms) { Game.Advance(System.Math.Max(ms, FrameTime)); }
        public static void Yield() { Wait(0); }

        // The host's part: what ScriptHookVDotNet does to each script it loads.
        public void RaiseTick() { Tick?.Invoke(this, EventArgs.Empty); }
        public void RaiseAborted() { Aborted?.Invoke(this, EventArgs.Empty); }
    }

    public enum InputMethod { MouseAndKeyboard = 0 }

    public static class Game
    {
        public static int GameTime { get; private set; }
        public static int FrameCount { get; private set; }
        public static Player Player { get; } = new Player();
        public static InputMethod LastInputMethod => InputMethod.MouseAndKeyboard;

        static readonly HashSet<Control> held = new HashSet<Control>(), pressed = new HashSet<Control>(), released = new HashSet<Control>();
        internal static readonly HashSet<int> DisabledControls = new HashSet<int>();

        /// <summary>The host's part: one frame has passed.</summary>
        public static void NextFrame()
        {
            DisabledControls.Clear();
            FrameCount++;
            if (Player.Character.IsShooting) Player.Character.Shoot();
            //holding Aim with a weapon in hand targets the first ped ahead
            Player.TargetedEntity = IsControlPressed(Control.Aim) && Player.Character.Weapons.Current.Hash != WeaponHash.Unarmed ? Player.Character.PedAhead() : null;
            foreach (var ped in World.Entities.OfType<Ped>().ToList()) if (ped.Exists()) ped.Move(Script.FrameTime);
            Advance(Script.FrameTime);
        }

        internal static void Advance(int ms)
        {
            pressed.Clear(); released.Clear();
            GameTime += ms;
        }

        /// <summary>The host's part: a control goes down (and stays held) or comes up.</summary>
        public static void SetControl(Control control, bool down)
        {
            if (control == Control.Duck && down && !held.Contains(control)) Player.Character.IsSneaking = !Player.Character.IsSneaking;
            if (down && held.Add(control)) pressed.Add(control);
            if (!down && held.Remove(control)) released.Add(control);
        }

        public static bool IsControlPressed(Control control) => held.Contains(control) || pressed.Contains(control);
        public static bool IsControlJustPressed(Control control) => pressed.Contains(control);
        public static bool IsControlJustReleased(Control control) => released.Contains(control);

        /// <summary>The game's hash of a name (Jenkins one-at-a-time over the lower-case name).</summary>
        public static int GenerateHash(string input)
        {
            uint h = 0;
            foreach (char c in (input ?? "").ToLowerInvariant())
            {
                h += c; h += h << 10; h ^= h >> 6;
            }
            h += h << 3; h ^= h >> 11; h += h << 15;
            World.ModelNames[unchecked((int)h)] = input;
            return unchecked((int)h);
        }

        /// <summary>A new session: the world empty but for the player; the clock goes on, as the game's does when scripts reload.</summary>
        public static void Reset()
        {
            World.Clear(Player.Character);
            Player.Character.Position = Math.Vector3.Zero;
            Player.Character.Heading = 0f;
            Player.Character.IsSneaking = false;
            Player.Character.LastWeaponImpactPosition = Math.Vector3.Zero;
            Player.Character.Health = 200;
            Player.Character.Weapons.RemoveAll();
            Native.Natives.Reset();
            UI.Screen.Reset();
            held.Clear(); pressed.Clear(); released.Clear(); DisabledControls.Clear();
        }
    }

    public class Player
    {
        Ped character;
        public Ped Character
        {
            get
            {
                if (character != null && character.Exists()) return character;
                character = World.CreatePed(new Model(PedHash.Franklin), Math.Vector3.Zero);
                new PedGroup().Add(character, true);
                return character;
            }
        }
        public int Money { get; set; }
        public bool CanControlCharacter { get; set; } = true;
        /// <summary>What the player aims at: the ped ahead while Aim is held with a weapon in hand.</summary>
        public Entity TargetedEntity { get; internal set; }
        public bool IsTargeting(Entity entity) => entity != null && TargetedEntity == entity;
        public override string ToString() => "Player";
    }
}
