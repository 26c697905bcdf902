// Stand-in for GTA V + ScriptHookVDotNet v3 (not the real one): the enums the mods use.
// Hash-valued members hold the game's hash of the game's name (Game.GenerateHash), so names and numbers agree.
namespace GTA
{
    public enum WeaponHash : uint
    {
        // AssaultrifleMk2 is the same weapon under the older spelling that one caller uses.
        Unarmed = 2725352035u, // weapon_unarmed
        AdvancedRifle = 2937143193u, // weapon_advancedrifle
        AssaultRifle = 3220176749u, // weapon_assaultrifle
        AssaultRifleMk2 = 961495388u, // weapon_assaultrifle_mk2
        BullpupRifle = 2132975508u, // weapon_bullpuprifle
        BullpupRifleMk2 = 2228681469u, // weapon_bullpuprifle_mk2
        CarbineRifle = 2210333304u, // weapon_carbinerifle
        CarbineRifleMk2 = 4208062921u, // weapon_carbinerifle_mk2
        CompactRifle = 1649403952u, // weapon_compactrifle
        HeavyRifle = 3347935668u, // weapon_heavyrifle
        MilitaryRifle = 2636060646u, // weapon_militaryrifle
        PistolMk2 = 3219281620u, // weapon_pistol_mk2
        SpecialCarbine = 3231910285u, // weapon_specialcarbine
        SpecialCarbineMk2 = 2526821735u, // weapon_specialcarbine_mk2
        Pistol = 453432689u, // weapon_pistol
        SMG = 736523883u, // weapon_smg
        PumpShotgun = 487013001u, // weapon_pumpshotgun
        AssaultrifleMk2 = AssaultRifleMk2,
    }

    public enum PedHash : uint
    {
        Franklin = 2602752943u, // player_one
        Michael = 225514697u, // player_zero
        Trevor = 2608926626u, // player_two
    }

    public enum WeaponGroup : uint
    {
        Unarmed = 2685387236u, // group_unarmed
        Pistol = 416676503u, // group_pistol
        SMG = 3337201093u, // group_smg
        AssaultRifle = 970310034u, // group_rifle
        Shotgun = 860033945u, // group_shotgun
    }

    public enum VehicleHash : uint { }

    public enum VehicleWeaponHash : uint
    {
        PlaneRocket = 3473446624u, // vehicle_weapon_plane_rocket
        PlayerBuzzard = 1186503822u, // vehicle_weapon_player_buzzard
    }
}
