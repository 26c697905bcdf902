using GTA;
using GTA.Math;
using GTAO_GeraldsStashHouses;
using ScriptHost;
using SmartAIGuards;
using Xunit;
using static GTAO_GeraldsStashHouses.ManageRobberyAnims;

public class RobberyTests
{
    //both mods loaded as the host loads them
    internal static Host Start()
    {
        var host = new Host();
        host.Load(new[] { typeof(ManageRobberyAnims).Assembly, typeof(SmartGuards).Assembly });
        return host;
    }

    [Fact]
    public void StartsTicksWithNoLootAndShutsDown()
    {
        var host = Start();
        Assert.NotNull(host.Get<ManageRobberyAnims>());
        Assert.NotNull(host.Get<StashHouseScript>());
        Assert.NotNull(host.Get<SecCabinetProps>());

        var trolley = World.CreateProp(new Model("ch_prop_ch_cash_trolly_01a"), new Vector3(2f, 0f, 0f), false, false);
        CreateCamera(trolley, LootType.Trolly_Cash);
        Assert.Same(AnimatedCamera, World.RenderingCamera);
        host.RunFrames(5);
        Assert.Empty(host.Errors);

        host.Quit();
        Assert.Empty(host.Errors);
        Assert.False(AnimatedCamera.Exists());
        Assert.Null(World.RenderingCamera);
    }

    [Fact]
    public void AddCashPaysEachSumOnce()
    {
        Start();
        int before = CurrentPay;
        AddCash(Game.Player.Character, 500, 501);
        Assert.Equal(before + 500, CurrentPay);
    }
}
