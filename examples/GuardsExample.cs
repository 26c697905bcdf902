// An example mod that uses SmartGuards as another mod would (not part of the mods): the host compiles and loads it
// like the .cs scripts of ScriptHookVDotNet's scripts folder. Each control calls SmartGuards:
//   Context    a Merryweather guard post in front of the player: a guard wrapped as SmartAiV2, a guard spawned
//              when the player comes near with a patrol, a car crew as a secondary group, and a prop and a ped
//              placed as MissionOjects
//   PhoneUp    vehicle crews: a heli (firing through AircraftWeaponController), a boat, a plane, the Eberhard
//              Terminus and Pyro
//   PhoneDown  a camera spots the player: guards near it go and look
//   PhoneLeft  the first guard attacks the player
//   PhoneRight the guards are removed
using System;
using System.Collections.Generic;
using GTA;
using GTA.Math;
using SmartAIGuards;

public class GuardsExample : Script
{
    public static SmartGuards.MissionOjects Post;
    public static List<SmartGuards.SmartAiV2> Guards = new List<SmartGuards.SmartAiV2>();
    static readonly List<uint> Crew = new List<uint> { (uint)Game.GenerateHash("s_m_y_blackops_01") };
    const SmartGuards.EnemyGroup Group = SmartGuards.EnemyGroup.Merryweather;

    public GuardsExample()
    {
        Tick += OnTick;
    }

    void OnTick(object sender, EventArgs e)
    {
        Ped player = Game.Player.Character;
        Vector3 ahead = player.GetOffsetPosition(new Vector3(0f, 20f, 0f));

        if (Game.IsControlJustPressed(Control.Context))
        {
            Ped guard = World.CreatePed(new Model("s_m_y_blackops_01"), ahead, player.Heading + 180f);
            var patrol = new SmartGuards.PedTaskLoop(new List<Vector3> { ahead + new Vector3(10f, 0f, 0f), ahead + new Vector3(10f, 10f, 0f) }, 0);
            var later = new List<SmartGuards.SmartAiV2>
            {
                new SmartGuards.SmartAiV2(0, "s_m_y_blackops_02", ahead + new Vector3(10f, 0f, 0f), 0f, true, 200, 100, 0, patrol, 30f, 50f, WeaponHash.CarbineRifle, Group)
            };
            Guards = new List<SmartGuards.SmartAiV2> { new SmartGuards.SmartAiV2(guard, Group) };
            SmartGuards.CombineGenericGuardsGroup(Group, Guards, later);
            SmartGuards.CurrentActiveGroup = Group;

            SmartGuards.SpawnMerryweatherCar(ahead + new Vector3(0f, 80f, 0f), 0f, "mesa3", true, Crew, SmartGuards.EnemyGroup.Security);
            SmartGuards.CurrentSecondaryGroups.Add(SmartGuards.EnemyGroup.Security);

            Post = new SmartGuards.MissionOjects(new List<SmartGuards.ObjectPlacementMap>
            {
                new SmartGuards.ObjectPlacementMap(Game.GenerateHash("prop_box_wood02a"), 1, 0u, ahead + new Vector3(-3f, 0f, 0f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new SmartGuards.ObjectPlacementMap(Game.GenerateHash("s_m_y_blackops_01"), 2, (uint)Game.GenerateHash("s_m_y_blackops_01"), ahead + new Vector3(-5f, 0f, 0f), Vector3.Zero, (uint)WeaponHash.Pistol, 200, 0, "false", "None", "None", -1, -1, Vector3.Zero, Vector3.Zero)
            });
            Post.CreateEntites();
        }

        if (Game.IsControlJustPressed(Control.PhoneUp))
        {
            Vehicle heli = SmartGuards.SpawnMerryweatherHeli(player.Position + new Vector3(0f, 150f, 60f), 180f, "buzzard2", false, Crew, Group);
            SmartGuards.AircraftWeaponController.AircraftWithWeapons.Add(new SmartGuards.AircraftWithWeapons(player, heli.Driver, heli, 3));
            SmartGuards.SpawnMerryweatherBoat(player.Position + new Vector3(150f, 0f, 0f), 90f, "dinghy3", true, Crew, Group);
            SmartGuards.SpawnMerryweatherPlane(player.Position + new Vector3(0f, 200f, 100f), 180f, "lazer", true, Crew, Group);
            SmartGuards.SpawnEberhardTerminus(player.Position + new Vector3(-150f, 0f, 0f), 270f, false, Crew, Group);
            SmartGuards.SpawnEberhardPyro(player.Position + new Vector3(0f, -200f, 100f), 0f, "pyro", true, Crew, Group);
        }

        if (Game.IsControlJustPressed(Control.PhoneDown))
        {
            SmartGuards.GuardGroup[(int)Group].Settings.CameraPos = player.Position;
            SmartGuards.GuardGroup[(int)Group].Settings.CameraSeePlayer = true;
        }

        if (Game.IsControlJustPressed(Control.PhoneLeft) && Guards.Count > 0)
        {
            SmartGuards.ForceAIAttackPlayer(Guards[0]);
        }

        if (Game.IsControlJustPressed(Control.PhoneRight))
        {
            SmartGuards.RemoveGenericGuardsGroup(Group);
            if (Post != null) Post.DeleteEntites();
        }
    }
}
