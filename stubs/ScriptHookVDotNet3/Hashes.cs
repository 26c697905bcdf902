// Stand-in for GTA V + ScriptHookVDotNet v3 (not the real one): the enums the mods use.
// Hash-valued members hold the game's hash of the game's name (Game.GenerateHash), so names and numbers agree.
namespace GTA
{
    public enum WeaponHash
    {
        // AssaultrifleMk2 is the same weapon under the older spelling that one caller uses.
        Unarmed = -1569615261, // weapon_unarmed
        AdvancedRifle = -1357824103, // weapon_advancedrifle
        AssaultRifle = -1074790547, // weapon_assaultrifle
        AssaultRifleMk2 = 961495388, // weapon_assaultrifle_mk2
        BullpupRifle = 2132975508, // weapon_bullpuprifle
        BullpupRifleMk2 = -2066285827, // weapon_bullpuprifle_mk2
        CarbineRifle = -2084633992, // weapon_carbinerifle
        CarbineRifleMk2 = -86904375, // weapon_carbinerifle_mk2
        CompactRifle = 1649403952, // weapon_compactrifle
        HeavyRifle = -947031628, // weapon_heavyrifle
        MilitaryRifle = -1658906650, // weapon_militaryrifle
        PistolMk2 = -1075685676, // weapon_pistol_mk2
        SpecialCarbine = -1063057011, // weapon_specialcarbine
        SpecialCarbineMk2 = -1768145561, // weapon_specialcarbine_mk2
        Pistol = 453432689, // weapon_pistol
        SMG = 736523883, // weapon_smg
        PumpShotgun = 487013001, // weapon_pumpshotgun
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

    public enum VehicleHash : uint
    {
        Baller = 3486135912u, // baller
        Buccaneer = 3612755468u, // buccaneer
        Cavalcade = 2006918058u, // cavalcade
        Emperor = 3609690755u, // emperor
        Gburrito = 2549763894u, // gburrito
    }

    public enum VehicleWeaponHash : uint
    {
        PlaneRocket = 3473446624u, // vehicle_weapon_plane_rocket
        PlayerBuzzard = 1186503822u, // vehicle_weapon_player_buzzard
    }
}
