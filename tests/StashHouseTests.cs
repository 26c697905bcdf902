/*
 * Integration tests for the stash-house mod, driven through a script host. Host commands place the
 * player and run frames, and the tests then read static state in the robbery, house and guard
 * code, recorded native calls and seen screen text. One test enters a house and checks its seven
 * loot items, two Triad guards with cone blips, and the crew follower. The other leaves a robbed
 * house and checks payout, cleanup and two pursuer cars.
 */
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using GTAO_GeraldsStashHouses;
using ScriptHost;
using SmartAIGuards;
using Xunit;
using static GTAO_GeraldsStashHouses.ManageRobberyAnims;

public class StashHouseTests : ModsSession
{
    [Fact]
    public void WalkingToAHousePlacesItsGuardsLootAndCrew()
    {
        // The follower exists before the house is entered, so the robbery setup can take it as
        // RobberA, which the last asserts check.
        host.Execute("follower");
        Ped follower = Game.Player.Character.PedGroup.GetMember(0);
        var house = StashHouseScript.StashHouses[0];
        host.Execute("place -640 -1009 20");
        // One frame fills the loot: seven crates, LootLeft at one per crate, and LootFound in
        // crate order.
        host.RunFrames(1);
        Assert.Equal(7, Crate_Valuables.Count);
        Assert.Equal(7f, LootLeft);
        Assert.Equal(Crate_Valuables.Select(l => l.Loot), LootFound);
        // More frames let guards spawn and the first help prompt show before errors are checked.
        host.RunFrames(40);
        Assert.Empty(host.Errors);

        var guards = SmartGuards.GuardGroup[(int)SmartGuards.EnemyGroup.Triads].GroupList;
        Assert.Equal(2, guards.Count);
        Assert.Equal(SmartGuards.EnemyGroup.Triads, SmartGuards.CurrentActiveGroup);
        Assert.Contains(Function.Calls, c => c.Name == "SET_BLIP_SHOW_CONE" && (int)c.Args[0] == guards[0].AIPed.AttachedBlip.Handle);

        Assert.All(Crate_Valuables, l => Assert.True(l.LootBlip.Exists()));
        Assert.Equal(LootType.Trolly_Cash, Crate_Valuables[0].LootType);
        Assert.Equal(LootType.M42_ServerStack, Crate_Valuables[6].LootType);
        Assert.Contains("help: ~INPUT_CONTEXT~ to Steal Cash From Trolly", Screen.Seen);
        Assert.Same(follower, RobberA);
        Assert.True(Allow_Get_Keycard_From_SDB_MP2023_2);
    }

    [Fact]
    public void LeavingARobbedHousePaysAndSendsPursuers()
    {
        host.Execute("place 330 -2020 20");
        host.RunFrames(2);
        var house = StashHouseScript.CurrentStashHouse;
        Assert.Equal("Rancho Stash House", house.StashHouseName);
        var safe = Crate_Valuables[0].Loot;

        // Pay is set directly so that leaving must add exactly this sum and reset it to zero.
        CurrentPay = 1234;
        int money = Game.Player.Money;
        host.Execute("place 330 -2200 20"); //loot left: the house is left all the same
        host.RunFrames(2);
        Assert.Empty(host.Errors);
        Assert.Equal(money + 1234, Game.Player.Money);
        Assert.Equal(0, CurrentPay);
        Assert.Null(StashHouseScript.CurrentStashHouse);
        Assert.False(safe.Exists());
        Assert.Empty(Crate_Valuables);
        Assert.Equal(0f, LootLeft);

        // Every vehicle still in the world counts here, so the model check fixes both the pursuer
        // count and their order.
        var pursuers = World.Entities.OfType<Vehicle>().Where(v => v.Exists()).ToList();
        Assert.Equal(new[] { new Model(VehicleHash.Buccaneer), new Model(VehicleHash.Emperor) }, pursuers.Select(v => v.Model));
        Assert.All(pursuers, v => Assert.Equal(VehicleColor.MetallicSilver, v.Mods.PrimaryColor));
        Assert.All(pursuers, v => Assert.NotNull(v.Driver));
    }
}
