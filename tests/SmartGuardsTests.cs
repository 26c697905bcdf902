/*
 * Checks that weapon handout is scoped per enemy group. A Ballas ped and a Merryweather ped each
 * get a random weapon. Each weapon must be in its own group's weapon list, and the Ballas weapon
 * must not be in the Merryweather list. No group may default to arresting.
 */
using GTA;
using GTA.Math;
using SmartAIGuards;
using Xunit;
using static SmartAIGuards.SmartGuards;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SmartGuardsTests : ModsSession
{
    [Fact]
    public void EachGroupArmsItsGuardsWithItsOwnWeapons()
    {
        var gangster = World.CreatePed(new Model("g_m_y_ballaeast_01"), Vector3.Zero);
        var mercenary = World.CreatePed(new Model("s_m_y_blackops_01"), Vector3.Zero);
        // Picks are random, so the asserts below test membership in a group's list rather than one
        // fixed weapon.
        GiveRandomWeaponToPed(gangster, EnemyGroup.Ballas);
        GiveRandomWeaponToPed(mercenary, EnemyGroup.Merryweather);
        Assert.Contains(gangster.Weapons.Current.Hash, GuardGroup[(int)EnemyGroup.Ballas].Settings.WeaponsForGroup);
        Assert.DoesNotContain(gangster.Weapons.Current.Hash, GuardGroup[(int)EnemyGroup.Merryweather].Settings.WeaponsForGroup);
        Assert.Contains(mercenary.Weapons.Current.Hash, GuardGroup[(int)EnemyGroup.Merryweather].Settings.WeaponsForGroup);
        Assert.All(GuardGroup, g => Assert.False(g.Settings.ArrestInsteadOfShoot)); //only a calling mod makes a group arrest
    }
}
