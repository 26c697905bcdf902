// Stand-in for GTA V + ScriptHookVDotNet v3 (not the real one): the world keeps every entity, blip and camera in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using GTA.Math;

namespace GTA
{
    public static class World
    {
        static World()
        {
            foreach (var name in VehicleKinds.Keys.ToList()) Game.GenerateHash(name);
        }

        static int nextHandle = 1;
        public static readonly List<Entity> Entities = new List<Entity>();
        public static readonly List<Blip> Blips = new List<Blip>();
        public static readonly List<Camera> Cameras = new List<Camera>();
        internal static readonly Dictionary<int, string> ModelNames = new Dictionary<int, string>();
        /// <summary>Vehicle model names the stand-in knows, with their kind (car, heli, plane, boat).</summary>
        public static readonly Dictionary<string, string> VehicleKinds = new Dictionary<string, string>()
        {
            { "mesa3", "car" }, { "terminus", "car" }, { "buzzard2", "heli" }, { "dinghy3", "boat" }, { "lazer", "plane" }, { "pyro", "plane" }
        };
        /// <summary>Boxes (centre, half size) that block sight and raycasts, set by the host or a test.</summary>
        public static readonly List<Tuple<Vector3, Vector3>> Walls = new List<Tuple<Vector3, Vector3>>();
        /// <summary>What happened in the world (created, deleted) and to what, for the host to print.</summary>
        public static readonly List<KeyValuePair<string, PoolObject>> Events = new List<KeyValuePair<string, PoolObject>>();
        public static bool ScriptCamsRendering { get; internal set; }
        public static Camera RenderingCamera
        {
            get => ScriptCamsRendering ? Cameras.LastOrDefault(c => c.IsActive && c.Exists()) : null;
            set { ScriptCamsRendering = value != null; if (value != null) value.IsActive = true; }
        }

        internal static void Log(string what, PoolObject obj) { Events.Add(new KeyValuePair<string, PoolObject>(what, obj)); }

        /// <summary>Everything but the player's ped is gone.</summary>
        internal static void Clear(Ped player)
        {
            foreach (var o in Entities.Cast<PoolObject>().Concat(Blips).Concat(Cameras)) o.deleted = o != player;
            Entities.Clear(); Blips.Clear(); Cameras.Clear(); Walls.Clear(); Events.Clear();
            if (player != null) Entities.Add(player);
            ScriptCamsRendering = false;
        }

        internal static T Add<T>(T obj) where T : PoolObject
        {
            obj.Handle = nextHandle++;
            if (obj is Entity e) Entities.Add(e);
            if (obj is Blip b) Blips.Add(b);
            if (obj is Camera c) Cameras.Add(c);
            Log("created", obj);
            return obj;
        }

        internal static object FromHandle(int handle) =>
            (object)Entities.FirstOrDefault(e => e.Handle == handle) ?? (object)Blips.FirstOrDefault(b => b.Handle == handle) ?? Cameras.FirstOrDefault(c => c.Handle == handle);

        static T Spawn<T>(T e, Model model, Vector3 position, float heading) where T : Entity
        {
            e.Model = model;
            e.Position = position;
            e.Heading = heading;
            return Add(e);
        }

        public static Ped CreatePed(Model model, Vector3 position, float heading = 0f) => model.IsValid ? Spawn(new Ped(), model, position, heading) : null;
        public static Ped CreateRandomPed(Vector3 position) => CreatePed(new Model("a_m_y_business_01"), position);
        public static Vehicle CreateVehicle(Model model, Vector3 position, float heading = 0f) => model.IsValid ? Spawn(new Vehicle(), model, position, heading) : null;
        /// <summary>
        /// The dynamic and placeOnGround arguments are ignored in this stub; the game can set the
        /// prop down on the ground.
        /// </summary>
        public static Prop CreateProp(Model model, Vector3 position, bool dynamic, bool placeOnGround) => model.IsValid ? Spawn(new Prop(), model, position, 0f) : null;
        public static Prop CreateProp(Model model, Vector3 position, Vector3 rotation, bool dynamic, bool placeOnGround)
        {
            var p = CreateProp(model, position, dynamic, placeOnGround);
            if (p != null) p.Rotation = rotation;
            return p;
        }
        public static Prop CreatePropNoOffset(Model model, Vector3 position, Vector3 rotation, bool dynamic) => CreateProp(model, position, rotation, dynamic, false);
        /// <summary>
        /// This stub makes a plain prop and ignores the pickup type and value; the game spawns a
        /// pickup of that type.
        /// </summary>
        public static Prop CreateAmbientPickup(PickupType type, Vector3 position, Model model, int value) => CreateProp(model, position, false, false);

        public static Blip CreateBlip(Vector3 position) => Add(new Blip { Position = position });
        public static Blip CreateBlip(Vector3 position, float radius) => Add(new Blip { Position = position, Radius = radius });
        public static Camera CreateCamera(Vector3 position, Vector3 rotation, float fieldOfView) =>
            Add(new Camera { Position = position, Rotation = rotation, FieldOfView = fieldOfView });

        /// <summary>
        /// This stub returns the position unchanged, unlike the game, which finds a nearby point on
        /// a sidewalk.
        /// </summary>
        public static Vector3 GetNextPositionOnSidewalk(Vector3 position) => position;

        /// <summary>
        /// An empty body: nothing is drawn here, unlike the game, which draws the marker for that
        /// frame.
        /// </summary>
        public static void DrawMarker(MarkerType type, Vector3 pos, Vector3 dir, Vector3 rot, Vector3 scale, System.Drawing.Color color,
            bool bobUpAndDown = false, bool faceCamera = false, bool rotateY = false, string textueDict = null, string textureName = null, bool drawOnEntity = false) { }

        /// <summary>Whether a wall stands between two points.</summary>
        internal static bool Blocked(Vector3 from, Vector3 to)
        {
            for (int i = 1; i < 20; i++)
                if (InWall(from + (to - from) * (i / 20f))) return true;
            return false;
        }

        static bool InWall(Vector3 p) => Walls.Any(w => System.Math.Abs(p.X - w.Item1.X) <= w.Item2.X && System.Math.Abs(p.Y - w.Item1.Y) <= w.Item2.Y && System.Math.Abs(p.Z - w.Item1.Z) <= w.Item2.Z);

        /// <summary>
        /// This stub samples twenty points along the line and reports the first inside a wall or
        /// within half a unit of an entity; the game traces against real collision shapes.
        /// </summary>
        public static RaycastResult Raycast(Vector3 source, Vector3 target, IntersectFlags options, Entity ignoreEntity = null)
        {
            for (int i = 1; i <= 20; i++)
            {
                var p = source + (target - source) * (i / 20f);
                if ((options & IntersectFlags.Map) != 0 && InWall(p)) return new RaycastResult { DidHit = true, HitPosition = p };
                var hit = Entities.FirstOrDefault(e => e.Exists() && e != ignoreEntity && e.Position.DistanceTo(p) < 0.5f && e.Position.DistanceTo(source) > 0.5f
                    && (options & (e is Ped ? IntersectFlags.Peds : e is Vehicle ? IntersectFlags.Vehicles : IntersectFlags.Objects)) != 0);
                if (hit != null) return new RaycastResult { DidHit = true, HitPosition = p };
            }
            return new RaycastResult();
        }
    }

    public struct RaycastResult
    {
        public bool DidHit { get; internal set; }
        public Vector3 HitPosition { get; internal set; }
    }
}
