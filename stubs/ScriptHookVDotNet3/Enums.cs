// Stand-in for GTA V + ScriptHookVDotNet v3 (not the real one): the enums the mods use.
// Control values are the game's control indices, which the mods also pass to natives as numbers.
using System;

namespace GTA
{
    public enum Control
    {
        Attack = 24, Aim = 25, MoveUpOnly = 32, MoveDownOnly = 33, MoveLeftOnly = 34, MoveRightOnly = 35, Duck = 36, Context = 51,
        PhoneUp = 172, PhoneDown = 173, PhoneLeft = 174, PhoneRight = 175, FrontendAccept = 201, CursorAccept = 237
    }

    public enum BlipColor { Red = 1, Green = 2 }
    public enum BlipSprite { Enemy = 270, Bodyguard = 480 }
    public enum Bone { SkelLHand = 18905, SkelRHand = 57005, PHLeftHand = 60309, PHRightHand = 28422 }

    [Flags]
    public enum AnimationFlags { Loop = 1, UpperBodyOnly = 16, Secondary = 32, AllowRotation = 256, ForceStart = 16384 }

    public enum FiringPattern { BurstFire = unchecked((int)0xD6FF6D61), FullAuto = unchecked((int)0xC6EE6B4C) }
    public enum VehicleSeat { Driver = -1 }
    public enum VehicleColor { MetallicBlack = 0, MetallicSilver = 4, MetallicBlue = 62 }
    public enum CombatAbility { Professional = 2 }
    public enum CombatRange { Near }
    public enum MarkerType { VerticalCylinder = 1 }
    public enum PickupType : uint { Custom = 0x2C014CA6 }
    [Flags] public enum TaskCombatFlags { None = 0 }
    [Flags] public enum TaskThreatResponseFlags { None = 0 }
    [Flags] public enum IntersectFlags { Map = 1, Vehicles = 2, Peds = 12, Objects = 16, Vegetation = 256 }
    public enum EulerRotationOrder { YXZ = 2 }
    public enum AudioFlags { LoadMPData }
    public enum VehicleLandingGearState { Retracted = 3 }
    public enum VehicleMissionType { Attack = 6 }
    public enum VehicleModType
    {
        Spoilers = 0, FrontBumper = 1, RearBumper = 2, SideSkirt = 3, Exhaust = 4, Frame = 5, Grille = 6, Hood = 7, Fender = 8,
        Roof = 10, Engine = 11, Brakes = 12, Transmission = 13, Armor = 16, ArchCover = 42, Windows = 46
    }

    public struct RelationshipGroup
    {
        public int Hash { get; }
        public RelationshipGroup(int hash) { Hash = hash; }
        public static implicit operator RelationshipGroup(int hash) => new RelationshipGroup(hash);
        public static implicit operator int(RelationshipGroup group) => group.Hash;
    }
}

namespace GTA.NaturalMotion
{
    // The mods import this namespace but call nothing in it; one type keeps the namespace in the stand-in.
    public class Euphoria { }
}
