/*
 * Each test drives the robbery mod through the host's text commands, as a player would: it places
 * the player at a loot spot, runs frames, presses or holds controls, and then checks the pay, the
 * animation state and which entities were created and deleted. Rob is the shared entry: it records
 * the pay and the nearest crate before Context is pressed, so each test measures only what that
 * one robbery adds. Every pay bound is a fraction of Heist_Average_Pay, truncated to int. The
 * ModsSession base reloads both mods for each test and restores their statics afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using GTA;
using GTA.Native;
using Xunit;
using static GTAO_GeraldsStashHouses.ManageRobberyAnims;

public class RobberyJobs2Tests : ModsSession
{
    /// <summary>
    /// Pay just before the last Rob; each test checks CurrentPay - pay.
    /// </summary>
    int pay;

    //the player stands at a loot's prompt and presses Context
    Lootable Rob(string place)
    {
        host.Execute(place);
        // Both the pay and the crate are captured after these frames and before the press, so they
        // belong to the loot at this spot and not to any earlier one.
        host.RunFrames(32);
        pay = CurrentPay;
        var loot = Crate_Valuables[NearestCrateId];
        host.Execute("press Context");
        return loot;
    }

    /// <summary>
    /// Searches the whole event log of the session, so an entity that was created and later deleted
    /// still counts.
    /// </summary>
    bool Created(string model) => World.Events.Any(e => e.Key == "created" && e.Value is Entity x && x.Model == new Model(model));

    /// <summary>
    /// The first three spots are one site and the last three another; the pay range is checked only
    /// for the spots marked plain.
    /// </summary>
    [Theory]
    [InlineData("place 339 -2041 20", true)]
    [InlineData("place 342 -2041 20", true)]
    [InlineData("place 345 -2041 20", true)]
    [InlineData("place 980 -121 74", false)]
    [InlineData("place 983 -121 74", false)]
    [InlineData("place 986 -121 74", false)]
    public void DrillingOpensTheFourBoxesOfTheCabinet(string place, bool plain)
    {
        var cabinet = Rob(place);
        host.Execute("hold Attack");
        // Attack is held for up to 900 frames. On any frame where the pay rises, the most recent
        // synchronized scene whose clip name contains "reward" must not be the empty-box clip. If
        // no such call exists, the value is null and the check passes.
        for (int i = 0; i < 900; i++)
        {
            int before = CurrentPay;
            host.RunFrames(1);
            if (CurrentPay > before) Assert.NotEqual("no_reward", Function.Calls.LastOrDefault(c => c.Name == "TASK_SYNCHRONIZED_SCENE" && ((string)c.Args[3]).Contains("reward"))?.Args[3]); //an empty box pays nothing
        }
        host.Execute("release Attack");
        host.RunFrames(60);
        Assert.Empty(host.Errors);
        Assert.False(PlayingAnim);
        Assert.Equal(0, cabinet.Loot.Health);
        // Screen.Hear records a sound that repeats on consecutive frames only once, so four
        // entries mean four separate completions, one per box.
        Assert.Equal(4, GTA.UI.Screen.Seen.Count(s => s == "sound: REMOTE_PLYR_CASH_COUNTER_COMPLETE"));
        // Each box's share is truncated before being multiplied by four. For example, with an
        // average pay of 100000 the range is 4*4000 to 4*10000, that is 16000 to 40000.
        if (plain) Assert.InRange(CurrentPay - pay, 4 * (int)(Heist_Average_Pay / 25f), 4 * (int)(Heist_Average_Pay / 10f));
    }

    [Fact]
    public void KeycardChanceRisesUntilItGivesThenNeverAgain()
    {
        Assert.False(CanGetKeycard()); //not before a stash house resets the keycard
        // Before this reset the chance stays closed. After it, each failed try is expected to
        // raise the chance by 10 from 40: 50 after the first failure and 60 after the second. The
        // loop ends only when a try succeeds.
        ResetKeycardVars();
        int tries = 0;
        while (!CanGetKeycard())
        {
            tries++;
            Assert.Equal(40 + 10 * tries, Get_Keycard_From_SDB_MP2023_2_Chance);
        }
        Assert.True(Has_Got_Keycard_From_SDB_MP2023_2);
        for (int i = 0; i < 50; i++) Assert.False(CanGetKeycard());
    }

    [Fact]
    public void WashingMachineGrabEndsAndCleansUp()
    {
        var dryer = Rob("place 989 -121 74");
        host.RunFrames(60);
        Assert.Contains("help: Repeatedly tap ~INPUT_ATTACK~ to quickly grab the cash.", GTA.UI.Screen.Seen);
        // Two separate presses, each one frame long. After one more frame, the scene rate is
        // expected to have been set to 0.75.
        host.Execute("press CursorAccept");
        host.Execute("press CursorAccept");
        host.RunFrames(1);
        Assert.Contains(Function.Calls, c => c.Name == "SET_SYNCHRONIZED_SCENE_RATE" && (float)c.Args[1] == 0.75f);
        host.RunFrames(300);
        Assert.Empty(host.Errors);
        Assert.False(PlayingAnim);
        Assert.True(dryer.GotValuables);
        // Only the last SET_PLAYER_CONTROL call counts, and its second argument must be true.
        Assert.True((bool)Function.Calls.Last(c => c.Name == "SET_PLAYER_CONTROL").Args[1]); //the player has control back
        Assert.InRange(CurrentPay - pay, (int)(Heist_Average_Pay / 55f), (int)(Heist_Average_Pay / 35f));
        // Neither the loose-money prop nor the bag prop may still exist once the grab is over.
        Assert.DoesNotContain(World.Entities, e => e.Exists() && (e.Model == new Model("m23_2_prop_m32_money_loose_01a") || e.Model == new Model("ch_p_m_bag_var02_arm_s")));
    }

    [Theory]
    [InlineData("place -10 -1821 25", "des_jewel_cab_root")]
    [InlineData("place -7 -1821 25", "des_jewel_cab2_root")]
    [InlineData("place -4 -1821 25", "des_jewel_cab3_root")]
    [InlineData("place 0 -1820 25", "des_jewel_cab4_root")]
    public void JewelCabinetIsSmashedByItsModel(string place, string broken)
    {
        var cabinet = Rob(place);
        host.RunFrames(250);
        Assert.Empty(host.Errors);
        Assert.True(Created(broken));
        Assert.False(cabinet.Loot.Exists());
        Assert.False(PlayingAnim);
        Assert.InRange(CurrentPay - pay, (int)(Heist_Average_Pay / 55f), (int)(Heist_Average_Pay / 35f));
        host.Quit();
        // The broken model was created during the smash, so it is the Quit that must remove it.
        Assert.DoesNotContain(World.Entities, e => e.Exists() && e.Model == new Model(broken)); //the broken glass goes too
    }

    [Fact]
    public void CabinetsSmashedAtOnceEachKeepTheirOwnGlass()
    {
        host.Execute("follower");
        host.Execute("follower");
        // The place command moves the followers with the player, 1.5 m apart, so the whole crew
        // arrives together.
        host.Execute("place -10 -1850 25");
        host.RunFrames(5);
        Rob("place -10 -1821 25");
        host.RunFrames(600);
        Assert.Empty(host.Errors);
        string[] roots = { "des_jewel_cab_root", "des_jewel_cab2_root", "des_jewel_cab3_root", "des_jewel_cab4_root" };
        // Every one of the four broken roots must have been created, which means the followers
        // smashed the other three cabinets.
        Assert.All(roots, r => Assert.True(Created(r)));
        host.Quit();
        // After Quit, none of the root or end pieces of any cabinet may remain.
        Assert.DoesNotContain(World.Entities, e => e.Exists() && roots.Concat(new[] { "des_jewel_cab_end", "des_jewel_cab2_end", "des_jewel_cab3_end" }).Any(m => e.Model == new Model(m)));
    }

    [Fact]
    public void M42CabinetPaysForTheEggInside()
    {
        var cabinet = Rob("place 992 -121 74");
        host.RunFrames(300);
        Assert.Empty(host.Errors);
        Assert.Equal(AOSCabinetType.Egg, AosCabinetType);
        Assert.True(Created("m24_2_prop_m42_cokecabinetbrk_01a"));
        Assert.False(PlayingAnim);
        Assert.InRange(CurrentPay - pay, (int)(Heist_Average_Pay / 10f), (int)(Heist_Average_Pay / 2f));
    }

    [Theory]
    [InlineData("place -628 -1011 20")]
    [InlineData("place -625 -1011 20")]
    [InlineData("place -622 -1011 20")]
    [InlineData("place 2 -1819 25")]
    [InlineData("place 5 -1819 25")]
    [InlineData("place 8 -1821 25")]
    [InlineData("place 11 -1821 25")]
    public void TableOrCrateRobberyEndsAndPays(string place)
    {
        var loot = Rob(place);
        Assert.True(PlayingAnim);
        host.RunFrames(150);
        Assert.Empty(host.Errors);
        Assert.False(PlayingAnim);
        Assert.True(loot.GotValuables);
        Assert.InRange(CurrentPay - pay, (int)(Heist_Average_Pay / 55f), (int)(Heist_Average_Pay / 35f));
    }

    [Fact]
    public void FollowerRobsTheHouseAloneAndEachLootPays()
    {
        host.Execute("follower");
        host.Execute("place -640 -1040 20");
        host.RunFrames(2);
        host.Execute("place -630 -1020 20");
        var paid = new HashSet<LootType>();
        // Because the pay is compared frame by frame, each rise is credited to the loot type the
        // robber is working at that moment. The HashSet merges repeats.
        for (int i = 0; i < 1200; i++)
        {
            int before = CurrentPay;
            host.RunFrames(1);
            if (CurrentPay > before) paid.Add(RobberACurrentType);
        }
        Assert.Empty(host.Errors);
        // OrderBy sorts by the enum's value, so the expected array is listed in declaration order.
        Assert.Equal(new[] { LootType.Trolly_Cash, LootType.Trolly_Gold, LootType.Trolly_Diamonds, LootType.CP_Cash, LootType.CP_Gold, LootType.M42_ServerStack }, paid.OrderBy(t => t).ToArray());
    }

    [Fact]
    public void CrewRobsTheHouseAndRejoinsArmed()
    {
        for (int i = 0; i < 3; i++) host.Execute("follower");
        host.Execute("place -633.5 -1040 20");
        host.RunFrames(5);
        host.Execute("place -633.5 -1020 20");
        host.RunFrames(60);
        Assert.Null(RobberA.PedGroup); //left the group to rob
        host.RunFrames(1200);
        Assert.Empty(host.Errors);
        Assert.Equal(0f, LootLeft);
        Assert.All(Crate_Valuables, l => Assert.True(l.IsRobbed));
        Assert.True(Created("hei_p_m_bag_var22_arm_s"));
        foreach (var robber in new[] { RobberA, RobberB, RobberC })
        {
            Assert.Same(Game.Player.Character.PedGroup, robber.PedGroup);
            Assert.True(robber.Weapons.HasWeapon(WeaponHash.PistolMk2));
        }
    }

    [Fact]
    public void AbortDeletesWhatTheRobberiesMade()
    {
        Rob("place -640 -1009 20");
        host.RunFrames(2);
        // A snapshot of every entity, blip and camera that exists, apart from the player, taken
        // while the robbery is running. At least one of them must be a camera.
        var made = World.Entities.Cast<PoolObject>().Concat(World.Blips).Concat(World.Cameras).Where(o => o.Exists() && o != Game.Player.Character).ToList();
        Assert.Contains(made, o => o is Camera);
        host.Quit();
        Assert.Empty(host.Errors);
        Assert.All(made, o => Assert.False(o.Exists()));
        Assert.Empty(Crate_Valuables);
        Assert.Empty(LootFound);
    }
}
