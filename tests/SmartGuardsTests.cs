using System.Collections.Generic;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.UI;
using ScriptHost;
using SmartAIGuards;
using Xunit;
using static SmartAIGuards.SmartGuards;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SmartGuardsTests : ModsSession
{
    [Fact]
    public void StartsTicksTheActiveGroupAndShutsDown()
    {
        Assert.Contains(Screen.Seen, s => s.Contains("Smart Guards") && s.Contains("Version ~y~10.0.0"));

        var guard = World.CreatePed(new Model("s_m_y_blackops_01"), new Vector3(5f, 0f, 0f));
        SetGenericGuardsGroup(EnemyGroup.Merryweather, new List<SmartAiV2> { new SmartAiV2(guard, EnemyGroup.Merryweather) });
        CurrentActiveGroup = EnemyGroup.Merryweather;
        host.RunFrames(3);
        Assert.Empty(host.Errors);
        Assert.True(NoiseBlip.Exists());

        host.Quit();
        Assert.Empty(host.Errors);
        Assert.False(guard.Exists());
        Assert.Equal(EnemyGroup.None, CurrentActiveGroup);
    }

    [Fact]
    public void EachGroupArmsItsGuardsWithItsOwnWeapons()
    {
        var gangster = World.CreatePed(new Model("g_m_y_ballaeast_01"), Vector3.Zero);
        var mercenary = World.CreatePed(new Model("s_m_y_blackops_01"), Vector3.Zero);
        GiveRandomWeaponToPed(gangster, EnemyGroup.Ballas);
        GiveRandomWeaponToPed(mercenary, EnemyGroup.Merryweather);
        Assert.Contains(gangster.Weapons.Current.Hash, GuardGroup[(int)EnemyGroup.Ballas].Settings.WeaponsForGroup);
        Assert.DoesNotContain(gangster.Weapons.Current.Hash, GuardGroup[(int)EnemyGroup.Merryweather].Settings.WeaponsForGroup);
        Assert.Contains(mercenary.Weapons.Current.Hash, GuardGroup[(int)EnemyGroup.Merryweather].Settings.WeaponsForGroup);
        Assert.All(GuardGroup, g => Assert.False(g.Settings.ArrestInsteadOfShoot)); //only a calling mod makes a group arrest
    }
}
