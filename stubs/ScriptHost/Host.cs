// The host's part (stand-in for ScriptHookVDotNet's loader, not the real one): loads the mods' DLLs, creates every
// Script as ScriptHookVDotNet does, runs frames and reads commands, and prints what a player would see.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GTA;
using GTA.Math;

namespace ScriptHost
{
    public class Host
    {
        public readonly List<Script> Scripts = new List<Script>();
        public readonly List<string> Errors = new List<string>();
        readonly TextWriter output;
        int seen, events, money, natives;
        readonly HashSet<Control> tapped = new HashSet<Control>();

        public Host(TextWriter output = null)
        {
            this.output = output ?? TextWriter.Null;
            Game.Reset();
        }

        /// <summary>Every mod DLL in a folder: each .dll there but the stand-in's.</summary>
        public static IEnumerable<Assembly> ModsIn(string folder) =>
            Directory.GetFiles(folder, "*.dll").Where(f => !Path.GetFileName(f).StartsWith("ScriptHookVDotNet")).OrderBy(f => f)
                .Select(Assembly.LoadFrom);

        /// <summary>Creates one instance of every non-abstract Script with a public parameterless constructor.</summary>
        public void Load(IEnumerable<Assembly> mods)
        {
            foreach (var type in mods.SelectMany(a => a.GetTypes()))
            {
                if (!typeof(Script).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) continue;
                try
                {
                    Scripts.Add((Script)Activator.CreateInstance(type));
                    Say("loaded " + type.FullName);
                }
                catch (TargetInvocationException e) { Fail(type.FullName + " constructor", e.InnerException); }
            }
            Report();
        }

        public T Get<T>() where T : Script => Scripts.OfType<T>().FirstOrDefault();

        /// <summary>Runs frames: every script's Tick, then the clock moves on.</summary>
        public void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                foreach (var s in Scripts.ToList())
                {
                    try { s.RaiseTick(); }
                    catch (Exception e) { Fail(s.GetType().FullName + " tick", e); Scripts.Remove(s); }
                }
                Game.NextFrame();
                foreach (var c in tapped) Game.SetControl(c, false);
                tapped.Clear();
                Report();
            }
        }

        /// <summary>Raises Aborted on every script, as when scripts are unloaded.</summary>
        public void Quit()
        {
            foreach (var s in Scripts.ToList())
            {
                try { s.RaiseAborted(); }
                catch (Exception e) { Fail(s.GetType().FullName + " abort", e); }
            }
            Report();
        }

        /// <summary>One command line; false on quit.</summary>
        public bool Execute(string line)
        {
            var w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) return true;
            Say("> " + line.Trim());
            float F(int i) => float.Parse(w[i], System.Globalization.CultureInfo.InvariantCulture);
            switch (w[0].ToLowerInvariant())
            {
                case "run": RunFrames(w.Length > 1 ? int.Parse(w[1]) : 1); break;
                case "place":
                    {
                        //the player goes there, and the followers with the player
                        var player = Game.Player.Character;
                        player.Position = new Vector3(F(1), F(2), F(3));
                        if (w.Length > 4) player.Heading = F(4);
                        var followers = player.PedGroup.ToList(false);
                        for (int i = 0; i < followers.Count; i++) followers[i].Position = player.Position + new Vector3(1.5f * (i + 1), -1f, 0f);
                        break;
                    }
                case "press": Game.SetControl(ParseControl(w[1]), true); tapped.Add(ParseControl(w[1])); RunFrames(1); break;
                case "hold": Game.SetControl(ParseControl(w[1]), true); break;
                case "release": Game.SetControl(ParseControl(w[1]), false); break;
                case "follower":
                    {
                        var player = Game.Player.Character;
                        var ped = World.CreatePed(new Model(w.Length > 1 ? w[1] : "g_m_m_chicold_01"), player.Position + new Vector3(1f, 0f, 0f));
                        player.PedGroup.Add(ped, false);
                        Say("follower " + ped);
                        break;
                    }
                case "weapon":
                    {
                        //the player takes a weapon in hand (a WeaponHash name), silenced if asked
                        var weapon = Game.Player.Character.Weapons.Give((WeaponHash)Enum.Parse(typeof(WeaponHash), w[1], true), 250, true, true);
                        weapon.IsSilenced = w.Length > 2 && w[2] == "silenced";
                        break;
                    }
                case "natives":
                    for (; natives < GTA.Native.Function.Calls.Count; natives++)
                        if (w.Length == 1 || GTA.Native.Function.Calls[natives].Name.Contains(w[1].ToUpperInvariant()))
                            Say("native " + GTA.Native.Function.Calls[natives]);
                    break;
                case "quit": Quit(); return false;
                default: Say("unknown command: " + w[0]); break;
            }
            Report();
            return true;
        }

        static Control ParseControl(string name) => (Control)Enum.Parse(typeof(Control), name, true);

        /// <summary>Prints what changed since the last report: screen text, world events, money.</summary>
        void Report()
        {
            for (; seen < GTA.UI.Screen.Seen.Count; seen++) Say(GTA.UI.Screen.Seen[seen]);
            for (; events < World.Events.Count; events++) Say(World.Events[events].Key + " " + World.Events[events].Value);
            if (Game.Player.Money != money) { Say("money: $" + Game.Player.Money); money = Game.Player.Money; }
        }

        void Fail(string where, Exception e)
        {
            Errors.Add(where + ": " + e);
            Say("exception in " + where + ": " + e);
        }

        void Say(string s) { output.WriteLine("[" + Game.GameTime + "] " + s); }

        /// <summary>A script given as C# source, compiled as ScriptHookVDotNet compiles the .cs files of its scripts folder.</summary>
        public static Assembly Compile(string file)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            var options = new System.CodeDom.Compiler.CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Drawing.dll", "System.Windows.Forms.dll",
                Path.Combine(dir, "ScriptHookVDotNet3.dll"), Path.Combine(dir, "SmartGuards.dll") }) { GenerateInMemory = true };
            var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromFile(options, file);
            if (result.Errors.HasErrors)
                throw new InvalidOperationException(string.Join(Environment.NewLine, result.Errors.Cast<System.CodeDom.Compiler.CompilerError>().Select(e => e.ToString())));
            return result.CompiledAssembly;
        }

        /// <summary>ScriptHost.exe [COMMANDS] [SCRIPT.cs ...]: the mods beside the host and the scripts given, then the commands.</summary>
        public static int Main(string[] args)
        {
            var host = new Host(Console.Out);
            host.Load(ModsIn(AppDomain.CurrentDomain.BaseDirectory).Concat(args.Where(a => a.EndsWith(".cs")).Select(Compile)).ToList());
            var commands = args.Where(a => !a.EndsWith(".cs")).ToList();
            var input = commands.Count > 0 ? new StreamReader(commands[0]) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
                if (!host.Execute(line)) return host.Errors.Count == 0 ? 0 : 1;
            host.Quit();
            return host.Errors.Count == 0 ? 0 : 1;
        }
    }
}
