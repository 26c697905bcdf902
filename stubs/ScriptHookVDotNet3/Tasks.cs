// Stand-in for GTA V + ScriptHookVDotNet v3 (not the real one): ped tasks and weapons, recorded as the natives they stand for.
using System.Collections.Generic;
using GTA.Math;
using GTA.Native;

namespace GTA
{
    public class TaskInvoker
    {
        readonly Ped ped;
        internal TaskInvoker(Ped p) { ped = p; }

        public void ClearAll() { Function.Call(Hash.CLEAR_PED_TASKS, ped); }
        public void ClearAllImmediately() { Function.Call(Hash.CLEAR_PED_TASKS_IMMEDIATELY, ped); }
        public void Combat(Ped target, TaskCombatFlags flags = TaskCombatFlags.None, TaskThreatResponseFlags threat = TaskThreatResponseFlags.None)
        { Function.Call(Hash.TASK_COMBAT_PED, ped, target, (int)flags, (int)threat); }
        public void FightAgainst(Ped target) { Function.Call(Hash.TASK_COMBAT_PED, ped, target, 0, 16); }
        public void GoTo(Vector3 position, int timeout = -1) { Function.Call(Hash.TASK_FOLLOW_NAV_MESH_TO_COORD, ped, position.X, position.Y, position.Z, 1f, timeout, 0f, 0, 0f); }
        /// <summary>
        /// Unlike the game, where the ped takes time to get out, this stub sets CurrentVehicle to
        /// null at once.
        /// </summary>
        public void LeaveVehicle() { Function.Call(Hash.TASK_LEAVE_VEHICLE, ped, ped.CurrentVehicle, 0); ped.CurrentVehicle = null; }
        public void PlayAnimation(string dict, string name, float speed, int duration, AnimationFlags flags)
        { Function.Call(Hash.TASK_PLAY_ANIM, ped, dict, name, speed, -speed, duration, (int)flags, 0f, false, false, false); }
        public void SlideTo(Vector3 position, float heading) { Function.Call(Hash.TASK_PED_SLIDE_TO_COORD, ped, position.X, position.Y, position.Z, heading, 0.7f); }
        public void ChaseWithGroundVehicle(Ped target) { Function.Call(Hash.TASK_VEHICLE_CHASE, ped, target); }
        public void StartPlaneMission(Vehicle plane, Ped target, VehicleMissionType mission, float cruiseSpeed, float targetReachedDist, int flightHeight, int minHeightAboveTerrain, float heading, bool precise)
        { Function.Call(Hash.TASK_PLANE_MISSION, ped, plane, 0, target, 0f, 0f, 0f, (int)mission, cruiseSpeed, targetReachedDist, heading, flightHeight, minHeightAboveTerrain, precise); }
    }

    public class Weapon
    {
        public WeaponHash Hash { get; internal set; }
        /// <summary>
        /// This stub guesses the group from the hash's name and calls any other armed weapon an
        /// assault rifle; the real class asks the game for the weapon's group.
        /// </summary>
        public WeaponGroup Group => Hash == WeaponHash.Unarmed ? WeaponGroup.Unarmed : Hash.ToString().Contains("Pistol") ? WeaponGroup.Pistol
            : Hash == WeaponHash.SMG ? WeaponGroup.SMG : Hash == WeaponHash.PumpShotgun ? WeaponGroup.Shotgun : WeaponGroup.AssaultRifle;
        public bool IsSilenced { get; set; }
    }

    public class WeaponCollection
    {
        readonly Ped owner;
        readonly List<Weapon> weapons = new List<Weapon>();
        internal WeaponCollection(Ped p) { owner = p; Current = new Weapon { Hash = WeaponHash.Unarmed }; }

        public Weapon Current { get; private set; }
        /// <summary>
        /// This stub takes the weapon given last; the real class asks the game for the ped's best
        /// weapon.
        /// </summary>
        public Weapon BestWeapon => weapons.Count > 0 ? weapons[weapons.Count - 1] : Current;
        public bool HasWeapon(WeaponHash hash) => weapons.Exists(w => w.Hash == hash);

        public Weapon Give(WeaponHash hash, int ammo, bool equipNow, bool isAmmoLoaded)
        {
            var w = weapons.Find(x => x.Hash == hash);
            if (w == null) weapons.Add(w = new Weapon { Hash = hash });
            if (equipNow) Current = w;
            Function.Call(Native.Hash.GIVE_WEAPON_TO_PED, owner, hash, ammo, false, equipNow);
            return w;
        }

        public bool Select(WeaponHash hash) { var w = weapons.Find(x => x.Hash == hash); if (w != null || hash == WeaponHash.Unarmed) Current = w ?? new Weapon { Hash = hash }; return w != null; }
        public bool Select(WeaponHash hash, bool equipNow) => Select(hash);
        public bool Select(Weapon weapon) => weapon != null && Select(weapon.Hash);
        public void RemoveAll() { weapons.Clear(); Current = new Weapon { Hash = WeaponHash.Unarmed }; }
    }

    public static class Audio
    {
        public static void StopSound(int id) { Function.Call(Hash.STOP_SOUND, id); }
        public static void ReleaseSound(int id) { Function.Call(Hash.RELEASE_SOUND_ID, id); }
        /// <summary>
        /// An empty body: the flag is ignored here, unlike the real class, which sets it in the
        /// game.
        /// </summary>
        public static void SetAudioFlag(AudioFlags flag, bool toggle) { }
    }
}
