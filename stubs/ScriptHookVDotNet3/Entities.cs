// Stand-in for GTA V + ScriptHookVDotNet v3 (not the real one): models, entities, blips, cameras, kept in World.
using System;
using System.Collections.Generic;
using System.Linq;
using GTA.Math;
using GTA.Native;

namespace GTA
{
    public struct Model
    {
        public int Hash { get; }

        public Model(int hash) { Hash = hash; }
        public Model(string name) { Hash = Game.GenerateHash(name); }
        public Model(PedHash hash) : this((int)hash) { }
        public Model(VehicleHash hash) : this((int)hash) { }

        public static implicit operator Model(int hash) => new Model(hash);
        public static implicit operator Model(string name) => new Model(name);
        public static implicit operator Model(PedHash hash) => new Model(hash);
        public static implicit operator Model(VehicleHash hash) => new Model(hash);

        public string Name => World.ModelNames.TryGetValue(Hash, out var n) ? n : Enum.IsDefined(typeof(VehicleHash), (uint)Hash) ? ((VehicleHash)Hash).ToString().ToLowerInvariant()
            : Enum.IsDefined(typeof(PedHash), (uint)Hash) ? ((PedHash)Hash).ToString().ToLowerInvariant() : "0x" + Hash.ToString("X8");
        /// <summary>
        /// Any nonzero hash counts as valid in this stub, so 0 is the only invalid model;
        /// ScriptHookVDotNet asks the game through IS_MODEL_VALID.
        /// </summary>
        public bool IsValid => Hash != 0;
        /// <summary>
        /// This is also only a nonzero test here, unlike ScriptHookVDotNet, which calls
        /// IS_MODEL_IN_CDIMAGE.
        /// </summary>
        public bool IsInCdImage => Hash != 0;
        public bool IsLoaded => Function.Call<bool>(GTA.Native.Hash.HAS_MODEL_LOADED, Hash);
        public bool IsPed => Enum.IsDefined(typeof(PedHash), (uint)Hash) || System.Text.RegularExpressions.Regex.IsMatch(Name, "^((a|s|g|u|mp|hc)_(m|f)_|csb?_|ig_|player_)");
        public bool IsVehicle => Kind != "";
        public bool IsCar => Kind == "car";
        public bool IsBoat => Kind == "boat";
        public bool IsHelicopter => Kind == "heli";
        public bool IsPlane => Kind == "plane";
        //a VehicleHash member is a car, the other vehicle models the stand-in knows by name
        string Kind => World.VehicleKinds.TryGetValue(Name, out var k) ? k : Enum.IsDefined(typeof(VehicleHash), (uint)Hash) ? "car" : "";

        public void Request() { Function.Call(GTA.Native.Hash.REQUEST_MODEL, Hash); }
        /// <summary>
        /// The stub does not wait and ignores timeout: it requests once and returns at once.
        /// ScriptHookVDotNet yields until the model loads or the timeout runs out. Because
        /// REQUEST_MODEL marks the model loaded in this stub, the result here is true.
        /// </summary>
        public bool Request(int timeout) { Request(); return IsLoaded; }
        public void MarkAsNoLongerNeeded() { Function.Call(GTA.Native.Hash.SET_MODEL_AS_NO_LONGER_NEEDED, Hash); }

        public static bool operator ==(Model a, Model b) => a.Hash == b.Hash;
        public static bool operator !=(Model a, Model b) => a.Hash != b.Hash;
        public override bool Equals(object obj) => obj is Model m && m.Hash == Hash;
        public override int GetHashCode() => Hash;
        public override string ToString() => Name;
    }

    public abstract class PoolObject
    {
        public int Handle { get; internal set; }
        internal bool deleted;
        public virtual bool Exists() => !deleted;
        public virtual void Delete()
        {
            if (deleted) return;
            deleted = true;
            World.Log("deleted", this);
        }
    }

    public class EntityBone
    {
        public Entity Owner; public int Index;
        /// <summary>
        /// Every bone sits at its owner's position here, while in the game each bone has its own
        /// world position.
        /// </summary>
        public Vector3 Position => Owner.Position;
    }

    public class EntityBoneCollection
    {
        readonly Entity owner;
        internal EntityBoneCollection(Entity e) { owner = e; }
        public EntityBone this[Bone bone] => new EntityBone { Owner = owner, Index = (int)bone };
    }

    public abstract class Entity : PoolObject
    {
        Vector3 position, rotation;
        public Model Model { get; internal set; }
        public virtual Vector3 Position
        {
            get => AttachedTo != null ? AttachedTo.Position : position;
            set => position = value;
        }
        public Vector3 Rotation { get => rotation; set => rotation = value; }
        public float Heading { get => rotation.Z; set => rotation.Z = value; }
        public int Health { get; set; } = 200;
        public bool IsDead => Health <= 0 && Exists();
        public bool IsAlive => !IsDead;
        public bool IsPositionFrozen { get; set; }
        public bool IsVisible { get; set; } = true;
        public int Opacity { get; set; } = 255;
        public bool IsInvincible { get; set; }
        public bool IsCollisionEnabled { get; set; } = true;
        public int LodDistance { get; set; }
        public Entity AttachedTo { get; private set; }
        public bool IsAttached() => AttachedTo != null;
        public Blip AttachedBlip => World.Blips.FirstOrDefault(b => b.Entity == this && b.Exists());
        public Blip[] AttachedBlips => World.Blips.Where(b => b.Entity == this && b.Exists()).ToArray();
        public EntityBoneCollection Bones => new EntityBoneCollection(this);

        public Vector3 ForwardVector
        {
            get { double h = Heading * System.Math.PI / 180.0; return new Vector3((float)-System.Math.Sin(h), (float)System.Math.Cos(h), 0f); }
        }
        public Vector3 RightVector => Vector3.Cross(ForwardVector, Vector3.RelativeTop);

        public Vector3 GetOffsetPosition(Vector3 offset) => Position + RightVector * offset.X + ForwardVector * offset.Y + new Vector3(0f, 0f, offset.Z);
        public bool IsInRangeOf(Vector3 position, float range) => Position.DistanceToSquared(position) < range * range;

        //as in the game, an entity is not attached to itself or to what hangs on it
        public void AttachTo(Entity entity, Vector3 position = default, Vector3 rotation = default)
        {
            for (var e = entity; e != null; e = e.AttachedTo) if (e == this) return;
            // The position and rotation offsets are ignored, unlike the game's
            // ATTACH_ENTITY_TO_ENTITY, so an attached entity reports exactly its parent's
            // position.
            AttachedTo = entity;
        }
        public void AttachTo(EntityBone bone, Vector3 position = default, Vector3 rotation = default) { AttachTo(bone.Owner, position, rotation); }
        public void Detach() { if (AttachedTo != null) position = AttachedTo.Position; AttachedTo = null; }

        public Blip AddBlip()
        {
            var b = new Blip { Entity = this };
            World.Add(b);
            return b;
        }

        /// <summary>
        /// The body is empty here, while ScriptHookVDotNet calls SET_ENTITY_AS_NO_LONGER_NEEDED so
        /// the game may clean the entity up.
        /// </summary>
        public void MarkAsNoLongerNeeded() { }
        public void ApplyDamage(int amount) { Health -= amount; }
        /// <summary>The weapon that last damaged the entity (0: none).</summary>
        public int DamagedBy { get; set; }
        public void Kill() { Health = 0; }

        public override void Delete()
        {
            foreach (var b in AttachedBlips) b.Delete();
            base.Delete();
        }
        public override string ToString() => GetType().Name + "#" + Handle + " " + Model.Name + " at " + Position;
    }

    public class Prop : Entity { }

    public class Ped : Entity
    {
        public Ped() { Task = new TaskInvoker(this); Weapons = new WeaponCollection(this); }
        public TaskInvoker Task { get; }
        public WeaponCollection Weapons { get; }
        public int Armor { get; set; }
        public int Accuracy { get; set; }
        public bool CanRagdoll { get; set; } = true;
        public bool CanSufferCriticalHits { get; set; } = true;
        public bool CanWrithe { get; set; } = true;
        public bool CanSwitchWeapons { get; set; } = true;
        public bool BlockPermanentEvents { get; set; }
        public bool IsEnemy { get; set; }
        public bool IsRagdoll { get; set; }
        public bool IsSneaking { get; set; }
        bool shooting;
        /// <summary>The player shoots while Attack is held with a weapon in hand.</summary>
        public bool IsShooting
        {
            get => this == Game.Player.Character ? Game.IsControlPressed(Control.Attack) && Weapons.Current.Hash != WeaponHash.Unarmed : shooting;
            set => shooting = value;
        }
        public bool IsWalking { get; set; }
        public bool IsSprinting { get; set; }
        public bool IsRunning { get; set; }
        public bool IsInCombat { get; set; }
        public FiringPattern FiringPattern { get; set; }
        public Vector3 LastWeaponImpactPosition { get; set; }
        public PedGroup PedGroup { get; internal set; }
        public Vehicle CurrentVehicle { get; internal set; }
        public Vehicle LastVehicle { get; internal set; }
        public RelationshipGroup RelationshipGroup { get; set; }
        public CombatRange CombatRange { get; set; }
        public CombatAbility CombatAbility { get; set; }
        public VehicleWeaponHash VehicleWeapon { get; set; }
        public bool AlwaysKeepTask { get; set; }
        public bool IsSwimmingUnderWater { get; set; }
        public int TaskSequenceProgress => Function.Call<int>(Hash.GET_SEQUENCE_PROGRESS, this);
        /// <summary>
        /// The target is only checked for null. ScriptHookVDotNet asks IS_PED_IN_COMBAT about that
        /// very target, so here a ped in any combat counts as fighting anyone.
        /// </summary>
        public bool IsInCombatAgainst(Ped target) => IsInCombat && target != null;

        /// <summary>Where a go-to task takes the ped; it walks there frame by frame.</summary>
        public Vector3? MoveTo { get; set; }
        /// <summary>Walking speed, in metres a second.</summary>
        public static float WalkSpeed = 5f;

        /// <summary>The first ped ahead (50 m) with no wall between: what the player aims at and shoots.</summary>
        internal Ped PedAhead() => World.Entities.OfType<Ped>().Where(p => p != this && p.Exists() && p.IsAlive && p.Position.DistanceTo(Position) < 50f
            && Vector3.Dot((p.Position - Position).Normalized, ForwardVector) > 0.99f && !World.Blocked(Position, p.Position))
            .OrderBy(p => p.Position.DistanceTo(Position)).FirstOrDefault();

        /// <summary>One frame of the player's shooting: the bullet hits the first ped ahead or lands 20 m ahead.</summary>
        internal void Shoot()
        {
            var hit = PedAhead();
            LastWeaponImpactPosition = hit != null ? hit.Position : Position + ForwardVector * 20f;
            if (hit == null) return;
            hit.ApplyDamage(50);
            hit.DamagedBy = (int)Weapons.Current.Hash;
        }

        internal void Move(int ms)
        {
            if (MoveTo == null || CurrentVehicle != null) { IsWalking = false; return; }
            var to = MoveTo.Value - Position;
            float step = WalkSpeed * ms / 1000f;
            if (to.Length() <= step) { Position = MoveTo.Value; MoveTo = null; IsWalking = false; return; }
            Heading = (float)(System.Math.Atan2(-to.X, to.Y) * 180.0 / System.Math.PI);
            Position += to.Normalized * step;
            IsWalking = true;
        }

        /// <summary>
        /// The flags are ignored and only World.Blocked between the two positions decides. The
        /// game's HAS_ENTITY_CLEAR_LOS_TO_ENTITY uses the flags to choose what blocks sight.
        /// </summary>
        public bool HasClearLineOfSight(Entity target, int flags) => target != null && !World.Blocked(Position, target.Position);

        public void SetIntoVehicle(Vehicle vehicle, VehicleSeat seat)
        {
            CurrentVehicle = LastVehicle = vehicle;
            vehicle.Seats[seat] = this;
            Position = vehicle.Position;
        }

        public override Vector3 Position { get => CurrentVehicle != null && CurrentVehicle.Exists() ? CurrentVehicle.Position : base.Position; set => base.Position = value; }
    }

    public class Vehicle : Entity
    {
        internal readonly Dictionary<VehicleSeat, Ped> Seats = new Dictionary<VehicleSeat, Ped>();
        public VehicleModCollection Mods { get; } = new VehicleModCollection();
        public float ForwardSpeed { get; set; }
        public VehicleLandingGearState LandingGearState { get; set; }
        public string LocalizedName => Model.Name;
        public Ped Driver => GetPedOnSeat(VehicleSeat.Driver);
        public Ped[] Occupants => Seats.Values.Where(p => p.Exists() && p.CurrentVehicle == this).ToArray();
        public int PassengerCapacity { get; set; } = 3;

        public Ped GetPedOnSeat(VehicleSeat seat) => Seats.TryGetValue(seat, out var p) && p.Exists() && p.CurrentVehicle == this ? p : null;

        public Ped CreatePedOnSeat(VehicleSeat seat, Model model)
        {
            var p = World.CreatePed(model, Position);
            p.SetIntoVehicle(this, seat);
            return p;
        }
    }

    public class VehicleMod
    {
        public int Index { get; set; } = -1;
    }

    public class VehicleModCollection
    {
        readonly Dictionary<VehicleModType, VehicleMod> mods = new Dictionary<VehicleModType, VehicleMod>();
        public VehicleMod this[VehicleModType type] => mods.TryGetValue(type, out var m) ? m : (mods[type] = new VehicleMod());
        public VehicleColor PrimaryColor { get; set; }
        public VehicleColor SecondaryColor { get; set; }
        public VehicleColor PearlescentColor { get; set; }
    }

    public class Blip : PoolObject
    {
        Vector3 position;
        public Entity Entity { get; internal set; }
        public Vector3 Position { get => Entity != null ? Entity.Position : position; set => position = value; }
        public float Radius { get; internal set; }
        public BlipColor Color { get; set; }
        public BlipSprite Sprite { get; set; }
        public int Alpha { get; set; } = 255;
        public float Scale { get; set; } = 1f;
        public string Name { get; set; }
        public bool IsShortRange { get; set; }
        public override string ToString() => "Blip#" + Handle + (Name != null ? " \"" + Name + "\"" : "") + " " + Sprite + " " + Color + " alpha " + Alpha + " at " + Position;
    }

    public class Camera : PoolObject
    {
        public Vector3 Position { get; set; }
        public Vector3 Rotation { get; set; }
        public float FieldOfView { get; set; }
        public bool IsActive { get; set; }

        public static Camera Create(string name, Vector3 position, Vector3 rotation, float fieldOfView, bool active, EulerRotationOrder order)
        {
            var c = World.CreateCamera(position, rotation, fieldOfView);
            c.IsActive = active;
            return c;
        }

        /// <summary>
        /// The body is empty, so the camera keeps its rotation, unlike ScriptHookVDotNet, which
        /// calls POINT_CAM_AT_ENTITY.
        /// </summary>
        public void PointAt(Entity target, Vector3 offset = default) { }
        public override string ToString() => "Camera#" + Handle + " at " + Position;
    }


    public static class GameplayCamera
    {
        public static float FieldOfView { get; set; } = 50f;
        public static float RelativeHeading { get; set; }
        public static float RelativePitch { get; set; }
    }

    public class PedGroup : PoolObject
    {
        static readonly Dictionary<int, PedGroup> groups = new Dictionary<int, PedGroup>();
        static int next = 1;
        readonly List<Ped> members = new List<Ped>();

        public PedGroup() { Handle = next++; groups[Handle] = this; }
        internal static PedGroup FromHandle(int handle) => groups.TryGetValue(handle, out var g) ? g : null;

        public Ped Leader { get; private set; }
        public void Add(Ped ped, bool leader)
        {
            if (ped.PedGroup != null && ped.PedGroup != this) ped.PedGroup.Remove(ped);
            ped.PedGroup = this;
            if (leader) Leader = ped; else if (!members.Contains(ped)) members.Add(ped);
        }
        public void Remove(Ped ped) { members.Remove(ped); if (ped.PedGroup == this && ped != Leader) ped.PedGroup = null; }
        public bool Contains(Ped ped) => members.Contains(ped);
        public Ped GetMember(int index) => members.Where(m => m.Exists()).ElementAtOrDefault(index);
        public List<Ped> ToList(bool includingLeader) => (includingLeader && Leader != null ? new[] { Leader } : new Ped[0]).Concat(members.Where(m => m.Exists())).ToList();
    }
}
