// Stand-in for GTA V + ScriptHookVDotNet v3 (not the real one): Function.Call records every native call and
// answers, from the stand-in's world and clock, the natives whose result the mods use; any other returns default.
using System;
using System.Collections.Generic;
using System.Linq;
using GTA.Math;

namespace GTA.Native
{
    public class InputArgument
    {
        public object Value;

        public InputArgument(object value) { Value = value; }

        public static implicit operator InputArgument(bool v) => new InputArgument(v);
        public static implicit operator InputArgument(int v) => new InputArgument(v);
        public static implicit operator InputArgument(uint v) => new InputArgument((int)v);
        public static implicit operator InputArgument(long v) => new InputArgument((int)v);
        public static implicit operator InputArgument(ulong v) => new InputArgument((int)v);
        public static implicit operator InputArgument(float v) => new InputArgument(v);
        public static implicit operator InputArgument(double v) => new InputArgument((float)v);
        public static implicit operator InputArgument(string v) => new InputArgument(v);
        public static implicit operator InputArgument(Enum v) => new InputArgument(unchecked((int)Convert.ToInt64(v)));
        public static implicit operator InputArgument(Entity v) => new InputArgument(v);
        public static implicit operator InputArgument(Player v) => new InputArgument(v);
        public static implicit operator InputArgument(Camera v) => new InputArgument(v);
        public static implicit operator InputArgument(Model v) => new InputArgument(v.Hash);
        public static implicit operator InputArgument(RelationshipGroup v) => new InputArgument(v.Hash);
        public static implicit operator InputArgument(Vector3 v) => new InputArgument(v);
        public static implicit operator InputArgument(OutputArgument v) => new InputArgument(v);
        public static unsafe implicit operator InputArgument(int* v) => new InputArgument(new IntPtr(v));
        public static unsafe implicit operator InputArgument(void* v) => new InputArgument(new IntPtr(v));
        public static implicit operator InputArgument(PedGroup v) => new InputArgument(v.Handle);

        public override string ToString() =>
            Value is float f ? f.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) :
            Value is string s ? "\"" + s + "\"" : Value is Entity e ? e.GetType().Name + "#" + e.Handle : Value?.ToString() ?? "null";
    }

    public class OutputArgument
    {
        public object Result;

        public T GetResult<T>() => Result is T t ? t : Natives.Convert<T>(Result);
    }

    /// <summary>One recorded native call.</summary>
    public class NativeCall
    {
        public Hash Hash;
        public object[] Args;
        public int GameTime;
        public object Result;

        public string Name => Enum.IsDefined(typeof(Hash), Hash) ? Hash.ToString() : "0x" + ((ulong)Hash).ToString("X16");
        public override string ToString() => Name + "(" + string.Join(", ", Args.Select(a => new InputArgument(a).ToString())) + ")" + (Result != null ? " = " + new InputArgument(Result) : "");
    }

    public static class Function
    {
        /// <summary>Every native called, in order, for the host and the tests to read.</summary>
        public static readonly List<NativeCall> Calls = new List<NativeCall>();

        public static void Call(Hash hash, params InputArgument[] arguments) { Natives.Run(hash, arguments); }

        public static T Call<T>(Hash hash, params InputArgument[] arguments) => Natives.Convert<T>(Natives.Run(hash, arguments));
    }

    /// <summary>The stand-in's answers to natives.</summary>
    public static class Natives
    {
        static readonly HashSet<string> Loaded = new HashSet<string>();
        static readonly Dictionary<int, Scene> Scenes = new Dictionary<int, Scene>();
        static readonly Dictionary<int, int> PedSequence = new Dictionary<int, int>();
        static readonly Dictionary<int, Anim> PedAnims = new Dictionary<int, Anim>();
        static readonly HashSet<int> Ptfx = new HashSet<int>();
        static int nextId = 1;
        static Vector3 NodeQuery;
        public static readonly Random Random = new Random(1);

        /// <summary>How long a synchronized scene runs at rate 1, in game milliseconds.</summary>
        public static int SceneLength = 3000;
        /// <summary>How long a task sequence runs, in game milliseconds; its progress is -1 after.</summary>
        public static int SequenceLength = 1000;

        class Anim { public string Name; public int Scene, Until; }
        class Scene { public int Start; public float Rate = 1f; public float StartPhase; }

        public static void Reset()
        {
            Loaded.Clear(); Scenes.Clear(); PedSequence.Clear(); PedAnims.Clear(); Ptfx.Clear();
            Function.Calls.Clear();
        }

        static object A(InputArgument[] a, int i) => i < a.Length ? a[i].Value : null;
        // A native reads its arguments' bits as the type it takes: a float passed for an int, or an int for a float, is reinterpreted.
        static int I(InputArgument[] a, int i) => A(a, i) is float f ? Bits(f) : System.Convert.ToInt32(A(a, i) is Entity e ? e.Handle : A(a, i) is Player ? 0 : A(a, i) ?? 0);
        static float F(InputArgument[] a, int i) => A(a, i) is int n ? Bits(n) : System.Convert.ToSingle(A(a, i) ?? 0f);
        static int Bits(float f) => BitConverter.ToInt32(BitConverter.GetBytes(f), 0);
        static float Bits(int n) => BitConverter.ToSingle(BitConverter.GetBytes(n), 0);
        static bool B(InputArgument[] a, int i) => A(a, i) is bool b ? b : I(a, i) != 0;
        static string S(InputArgument[] a, int i) => A(a, i) as string ?? "";
        static Entity E(InputArgument[] a, int i) => A(a, i) is Entity e ? e : A(a, i) is Player p ? p.Character : World.FromHandle(I(a, i)) as Entity;
        static Vector3 V(InputArgument[] a, int i) => new Vector3(F(a, i), F(a, i + 1), F(a, i + 2));

        static float Phase(int id)
        {
            if (!Scenes.TryGetValue(id, out var s)) return 0f;
            float p = s.StartPhase + (Game.GameTime - s.Start) * s.Rate / SceneLength;
            return p >= 1f ? 1f : p;
        }

        /// <summary>How far (metres) the player is heard: shooting is loud unless silenced, sneaking quiet.</summary>
        static float Noise()
        {
            var p = Game.Player.Character;
            return p.IsShooting ? (p.Weapons.Current.IsSilenced ? 5f : 40f) : p.IsSneaking ? 1f : p.IsWalking ? 10f : 3f;
        }

        //the game time at which a scene reaches its end at its current rate; the ped still plays it in that frame
        static float SceneEnd(int id)
        {
            var s = Scenes[id];
            return s.Rate > 0f ? s.Start + (1f - s.StartPhase) * SceneLength / s.Rate : float.MaxValue;
        }

        internal static object Run(Hash hash, InputArgument[] a)
        {
            var call = new NativeCall { Hash = hash, Args = a.Select(x => x?.Value).ToArray(), GameTime = Game.GameTime };
            Function.Calls.Add(call);
            return call.Result = Answer(hash, a);
        }

        static object Answer(Hash hash, InputArgument[] a)
        {
            switch (Enum.IsDefined(typeof(Hash), hash) ? hash.ToString() : "_0x" + ((ulong)hash).ToString("X16"))
            {
                case "GET_HASH_KEY": return Game.GenerateHash(S(a, 0));
                // Random is seeded with 1, so the stub draws the same numbers on every run, unlike
                // the game. An empty range, where hi is not above lo, gives lo without calling
                // Next.
                case "GET_RANDOM_INT_IN_RANGE": { int lo = I(a, 0), hi = I(a, 1); return hi > lo ? Random.Next(lo, hi) : lo; }
                case "VDIST2": return V(a, 0).DistanceToSquared(V(a, 3));

                case "REQUEST_ANIM_DICT": case "REQUEST_NAMED_PTFX_ASSET":
                case "REQUEST_STREAMED_TEXTURE_DICT": case "REQUEST_SCRIPT_AUDIO_BANK": case "REQUEST_MODEL":
                    Loaded.Add(hash.ToString().Replace("REQUEST_", "") + ":" + (A(a, 0) is string n ? n.ToLowerInvariant() : A(a, 0)?.ToString())); return true;
                case "HAS_ANIM_DICT_LOADED": case "HAS_NAMED_PTFX_ASSET_LOADED": case "HAS_STREAMED_TEXTURE_DICT_LOADED": case "HAS_MODEL_LOADED":
                    return Loaded.Contains(hash.ToString().Replace("HAS_", "").Replace("_LOADED", "") + ":" + (A(a, 0) is string m ? m.ToLowerInvariant() : A(a, 0)?.ToString()));
                case "REQUEST_SCALEFORM_MOVIE": { int id = nextId++; Loaded.Add("SCALEFORM:" + id); return id; }
                case "HAS_SCALEFORM_MOVIE_LOADED": return Loaded.Contains("SCALEFORM:" + I(a, 0));
                case "REGISTER_NAMED_RENDERTARGET": Loaded.Add("RT:" + S(a, 0)); return true;
                case "IS_NAMED_RENDERTARGET_REGISTERED": return Loaded.Contains("RT:" + S(a, 0));
                case "RELEASE_NAMED_RENDERTARGET": return Loaded.Remove("RT:" + S(a, 0));
                case "LINK_NAMED_RENDERTARGET": Loaded.Add("RTLINK:" + I(a, 0)); return null;
                case "IS_NAMED_RENDERTARGET_LINKED": return Loaded.Contains("RTLINK:" + I(a, 0));
                case "GET_NAMED_RENDERTARGET_RENDER_ID": return Loaded.Contains("RT:" + S(a, 0)) ? 1 : 0;
                case "GET_SOUND_ID": return nextId++;
                case "PLAY_SOUND_FRONTEND": case "PLAY_SOUND_FROM_ENTITY": case "PLAY_SOUND_FROM_COORD": UI.Screen.Hear(S(a, 1)); return null;

                case "CREATE_SYNCHRONIZED_SCENE": { int id = nextId++; Scenes[id] = new Scene { Start = Game.GameTime }; return id; }
                case "GET_SYNCHRONIZED_SCENE_PHASE": return Phase(I(a, 0));
                case "SET_SYNCHRONIZED_SCENE_RATE":
                    if (Scenes.TryGetValue(I(a, 0), out var sc)) { sc.StartPhase = Phase(I(a, 0)); sc.Start = Game.GameTime; sc.Rate = F(a, 1); }
                    return null;
                case "GET_SYNCHRONIZED_SCENE_RATE": return Scenes.TryGetValue(I(a, 0), out var sr) ? sr.Rate : 0f;
                case "SET_SYNCHRONIZED_SCENE_PHASE":
                    if (Scenes.TryGetValue(I(a, 0), out var sp)) { sp.StartPhase = F(a, 1); sp.Start = Game.GameTime; }
                    return null;
                // The scene position passed in comes back untouched, as if every animation began
                // at the scene origin; the game adds the animation's own start offset. The
                // rotation case below likewise returns the rotation passed in.
                case "GET_ANIM_INITIAL_OFFSET_POSITION": return V(a, 2);
                case "GET_ANIM_INITIAL_OFFSET_ROTATION": return V(a, 5);

                case "TASK_PLAY_ANIM":
                    PedAnims[I(a, 0)] = new Anim { Name = S(a, 1) + "/" + S(a, 2), Until = I(a, 5) == -1 && (I(a, 6) & 1) != 0 ? int.MaxValue : Game.GameTime + (I(a, 5) > 0 ? I(a, 5) : SceneLength) };
                    return null;
                case "TASK_SYNCHRONIZED_SCENE":
                    PedAnims[I(a, 0)] = new Anim { Name = S(a, 2) + "/" + S(a, 3), Scene = I(a, 1) };
                    if (E(a, 0) is Ped tp) tp.MoveTo = null;
                    return null;
                case "TASK_GO_STRAIGHT_TO_COORD": case "TASK_FOLLOW_NAV_MESH_TO_COORD":
                    if (E(a, 0) is Ped mp) mp.MoveTo = V(a, 1);
                    return null;
                case "CLEAR_PED_TASKS": case "CLEAR_PED_TASKS_IMMEDIATELY": if (E(a, 0) is Ped cp) { cp.MoveTo = null; cp.IsInCombat = false; } return null;
                case "IS_ENTITY_PLAYING_ANIM":
                    return PedAnims.TryGetValue(I(a, 0), out var an) && an.Name == S(a, 1) + "/" + S(a, 2)
                        && (an.Scene != 0 ? Scenes.ContainsKey(an.Scene) && Game.GameTime < SceneEnd(an.Scene) + Script.FrameTime : Game.GameTime < an.Until);
                case "OPEN_SEQUENCE_TASK": unsafe { int id = nextId++; *(int*)((IntPtr)A(a, 0)).ToPointer() = id; } return null;
                case "TASK_PERFORM_SEQUENCE": PedSequence[I(a, 0)] = Game.GameTime; return null;
                // Progress here is 0 for SequenceLength ms after TASK_PERFORM_SEQUENCE and -1
                // after that, whatever the sequence holds. The game reports the index of the
                // running task.
                case "GET_SEQUENCE_PROGRESS": return PedSequence.TryGetValue(I(a, 0), out var st) && Game.GameTime - st < SequenceLength ? 0 : -1;

                case "START_PARTICLE_FX_LOOPED_AT_COORD": case "START_PARTICLE_FX_LOOPED_ON_ENTITY": case "START_PARTICLE_FX_LOOPED_ON_ENTITY_BONE":
                    { int id = nextId++; Ptfx.Add(id); return id; }
                case "DOES_PARTICLE_FX_LOOPED_EXIST": return Ptfx.Contains(I(a, 0));
                case "STOP_PARTICLE_FX_LOOPED": case "REMOVE_PARTICLE_FX": return Ptfx.Remove(I(a, 0));

                case "DOES_ENTITY_EXIST": return E(a, 0)?.Exists() == true;
                case "FREEZE_ENTITY_POSITION": { var e = E(a, 0); if (e != null) e.IsPositionFrozen = B(a, 1); return null; }
                // The offset, bone and rotation arguments are ignored, as in Entity.AttachTo.
                case "ATTACH_ENTITY_TO_ENTITY": if (E(a, 1) != null) E(a, 0)?.AttachTo(E(a, 1)); return null;
                case "IS_PED_WALKING": return E(a, 0) is Ped pw && pw.IsWalking;
                case "GET_CLOSEST_OBJECT_OF_TYPE":
                    return World.Entities.OfType<Prop>().Where(p => p.Exists() && p.Model.Hash == I(a, 4) && p.Position.DistanceTo(V(a, 0)) <= F(a, 3))
                        .OrderBy(p => p.Position.DistanceTo(V(a, 0))).FirstOrDefault();
                // The camera name is ignored, and each camera starts at the origin with a 50
                // degree field of view.
                case "CREATE_CAM": return World.CreateCamera(Vector3.Zero, Vector3.Zero, 50f);
                case "RENDER_SCRIPT_CAMS": World.ScriptCamsRendering = B(a, 0); return null;

                // The player argument is ignored, and the group is always the player character's.
                case "GET_PLAYER_GROUP": return Game.Player.Character.PedGroup.Handle;
                case "IS_PED_GROUP_MEMBER": return E(a, 0) is Ped gp && gp.PedGroup?.Handle == I(a, 1);
                case "SET_PED_AS_GROUP_MEMBER": { if (E(a, 0) is Ped gp2) PedGroup.FromHandle(I(a, 1))?.Add(gp2, false); return null; }
                case "REMOVE_PED_FROM_GROUP": { if (E(a, 0) is Ped gp3) gp3.PedGroup?.Remove(gp3); return null; }
                case "GET_PLAYER_CURRENT_STEALTH_NOISE": return Noise();
                case "_0xF297383AA91DCA29": return E(a, 1) is Entity hp && hp.Position.DistanceTo(Game.Player.Character.Position) <= Noise();
                case "_0x65F0C5AE05943EC7": return E(a, 0) is Ped wp && wp.Weapons.Current.IsSilenced;

                case "IS_CONTROL_JUST_RELEASED": return Game.IsControlJustReleased((Control)I(a, 1));
                case "DISABLE_CONTROL_ACTION": Game.DisabledControls.Add(I(a, 1)); return null;
                case "ENABLE_CONTROL_ACTION": Game.DisabledControls.Remove(I(a, 1)); return null;
                case "GET_CONTROL_INSTRUCTIONAL_BUTTONS_STRING": return "~" + (Control)I(a, 1) + "~";

                case "BEGIN_TEXT_COMMAND_DISPLAY_HELP": case "_SET_TEXT_ENTRY": case "BEGIN_TEXT_COMMAND_DISPLAY_TEXT": UI.Screen.PendingText.Clear(); return null;
                case "ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME": case "_ADD_TEXT_COMPONENT_STRING": case "_ADD_TEXT_COMPONENT_SUBSTRING_WEBSITE":
                    UI.Screen.PendingText.Add(S(a, 0)); return null;
                case "END_TEXT_COMMAND_DISPLAY_HELP": UI.Screen.ShowHelpText(string.Concat(UI.Screen.PendingText)); return null;

                // Road nodes are made up: the id returned is just n, and GET_VEHICLE_NODE_POSITION
                // puts node n at 5 m east of the queried point per n. For example, n = 2 queried
                // from (0, 0, 0) gives (10, 0, 0).
                case "GET_NTH_CLOSEST_VEHICLE_NODE_ID": NodeQuery = V(a, 0); return I(a, 3);
                case "GET_VEHICLE_NODE_POSITION": { if (A(a, 1) is OutputArgument o) o.Result = NodeQuery + new Vector3(5f * I(a, 0), 0f, 0f); return null; }
                case "GET_SCREEN_COORD_FROM_WORLD_COORD": case "WORLD3D_TO_SCREEN2D":
                    {
                        //the gameplay camera looks the player's way from 3 m behind; what is behind it is off screen
                        var player = Game.Player.Character;
                        var d = V(a, 0) - player.Position;
                        float depth = Vector3.Dot(d, player.ForwardVector) + 3f;
                        float sx = depth > 0.1f ? 0.5f + Vector3.Dot(d, player.RightVector) / depth * 0.5f : -1f;
                        float sy = depth > 0.1f ? 0.5f - d.Z / depth * 0.5f : -1f;
                        if (A(a, 3) is OutputArgument ox) ox.Result = sx;
                        if (A(a, 4) is OutputArgument oy) oy.Result = sy;
                        return hash.ToString() == "WORLD3D_TO_SCREEN2D" ? (object)new Vector2(sx, sy) : sx >= 0f && sx <= 1f && sy >= 0f && sy <= 1f;
                    }
                // Every vehicle reports the same 40, whatever its model.
                case "GET_VEHICLE_ESTIMATED_MAX_SPEED": return 40f;
                case "GET_VEHICLE_NUMBER_OF_PASSENGERS": return E(a, 0) is Vehicle vp ? vp.Occupants.Count(o => o != vp.Driver) : 0;
                //weapon type 0: that weapon, 1: any melee weapon (the stand-in's only one is the fist), 2: any weapon
                case "HAS_ENTITY_BEEN_DAMAGED_BY_WEAPON":
                    return E(a, 0) is Entity de && de.DamagedBy != 0 && (I(a, 2) == 2 || (I(a, 2) == 1 ? de.DamagedBy == (int)WeaponHash.Unarmed : I(a, 1) == de.DamagedBy));
                //a ped driving a vehicle fires the vehicle's weapon at the target, which takes the damage
                case "SET_VEHICLE_SHOOT_AT_TARGET": if (E(a, 0) is Ped sd && sd.CurrentVehicle?.Driver == sd) E(a, 1)?.ApplyDamage(10); return null;
                case "TASK_COMBAT_PED": case "TASK_COMBAT_HATED_TARGETS_AROUND_PED": if (E(a, 0) is Ped cb) cb.IsInCombat = true; return null;
            }
            return null;
        }

        public static T Convert<T>(object value)
        {
            if (value is T t) return t;
            var type = typeof(T);
            if (value == null)
            {
                if (type == typeof(string)) return (T)(object)"";
                return default;
            }
            if (typeof(Entity).IsAssignableFrom(type) || type == typeof(Camera) || type == typeof(Blip))
            {
                int h = value is Entity en ? en.Handle : System.Convert.ToInt32(value);
                return World.FromHandle(h) is T found ? found : default;
            }
            if (value is Entity ent) value = ent.Handle;
            if (value is bool b) value = b ? 1 : 0;
            if (type == typeof(bool)) return (T)(object)(System.Convert.ToDouble(value) != 0);
            if (type.IsEnum) return (T)Enum.ToObject(type, System.Convert.ToInt64(value));
            //a result is read with the bits of the type asked for, as from the game's return register
            if (type == typeof(int) && value is float fl) return (T)(object)Bits(fl);
            if (type == typeof(float) && value is int n) return (T)(object)Bits(n);
            return (T)System.Convert.ChangeType(value, type);
        }
    }
}
