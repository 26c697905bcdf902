/*
 * The tests drive SmartGuards' guard AI through the host and read the native-call log. Guard wraps
 * a new ped in SmartAiV2, adds it to its group's list and makes that group the active one, so that
 * frames run its perception and tasks. The player stands at the origin, so distances and headings
 * in the tests are measured from there. Called reports whether a native was called with a given
 * entity among its arguments. The tests cover spawning and despawning by distance, sight and
 * hearing, alerts, arrests, cameras, death, the noise blip, secondary groups, vehicle crews,
 * aircraft fire, placed mission objects and shutdown.
 */
using System.Collections.Generic;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using SmartAIGuards;
using Xunit;
using static SmartAIGuards.SmartGuards;

public class SmartGuardsJobsTests : ModsSession
{
    /// <summary>
    /// One model hash, cast to uint, used as the crew list for every vehicle spawned in these
    /// tests.
    /// </summary>
    static readonly List<uint> Crew = new List<uint> { (uint)Game.GenerateHash("s_m_y_blackops_01") };

    //a guard of a group that the player stands 20 m from (the player at the origin looking north)
    SmartAiV2 Guard(Vector3 at, float heading, EnemyGroup group = EnemyGroup.Merryweather)
    {
        var ai = new SmartAiV2(World.CreatePed(new Model("s_m_y_blackops_01"), at, heading), group);
        GuardGroup[(int)group].GroupList.Add(ai);
        CurrentActiveGroup = group;
        return ai;
    }

    /// <summary>
    /// A call matches only when the entity object itself appears in its argument array.
    /// </summary>
    bool Called(string native, Entity on) => Function.Calls.Any(c => c.Name == native && c.Args.Contains(on));

    [Fact]
    public void GroupsSpawnTheirGuardsNearThePlayerWithPatrolAndSettings()
    {
        var wrapped = new SmartAiV2(World.CreatePed(new Model("s_m_y_blackops_01"), new Vector3(0f, 20f, 0f)), EnemyGroup.Merryweather);
        var patrol = new PedTaskLoop(new List<Vector3> { new Vector3(5f, 30f, 0f), new Vector3(15f, 30f, 0f) }, 0);
        // Spawned only later: a ped at (300, 30) with a two-point patrol, and a mesa3 vehicle at
        // (300, 40). Together with the wrapped ped, the group holds three members.
        var later = new SmartAiV2(0, "s_m_y_blackops_02", new Vector3(300f, 30f, 0f), 0f, true, 200, 100, 0, patrol, 30f, 50f, WeaponHash.CarbineRifle, EnemyGroup.Merryweather);
        var truck = new SmartAiV2(1, "mesa3", new Vector3(300f, 40f, 0f), 0f, EnemyGroup.Merryweather);
        CombineGenericGuardsGroup(EnemyGroup.Merryweather, new List<SmartAiV2> { wrapped }, new List<SmartAiV2> { later, truck });
        CurrentActiveGroup = EnemyGroup.Merryweather;
        Assert.Equal(3, GuardGroup[(int)EnemyGroup.Merryweather].GroupList.Count);

        host.RunFrames(5);
        // The player is at the origin, 300 m from the later ped, so the ped is not spawned yet.
        Assert.Null(later.AIPed); //over 250 m away: not spawned yet
        // Moving to (200, 30) brings the player within 100 m of the later ped.
        host.Execute("place 200 30 0");
        host.RunFrames(200);
        Assert.Empty(host.Errors);
        var settings = GuardGroup[(int)EnemyGroup.Merryweather].Settings;
        Assert.True(later.AIPed.Exists());
        Assert.Equal(settings.Armor, later.AIPed.Armor);
        Assert.True(truck.LastVehicle.Exists());
        Assert.True(Called("TASK_PERFORM_SEQUENCE", later.AIPed));
        // Args[1] equals 15, the x of the second patrol point, which shows the patrol was
        // followed.
        Assert.Contains(Function.Calls, c => c.Name == "TASK_FOLLOW_NAV_MESH_TO_COORD" && (float)c.Args[1] == 15f);
        Assert.True(Called("TASK_PLAY_ANIM", later.AIPed)); //an idle animation

        // At (-400, 30) the player is 700 m away, so the ped and the truck are expected to be
        // removed.
        host.Execute("place -400 30 0");
        host.RunFrames(200);
        Assert.False(later.AIPed.Exists()); //despawned when the player is far
        Assert.False(truck.LastVehicle.Exists());

        RemoveGenericGuardsGroup(EnemyGroup.Merryweather);
        // Removing the group is expected to delete even the ped that was only wrapped, not spawned
        // by the group.
        Assert.False(wrapped.AIPed.Exists());
        Assert.Empty(GuardGroup[(int)EnemyGroup.Merryweather].GroupList);
    }

    [Theory]
    [InlineData(180f, "", 0f, true)]         //seen: the guard faces the player
    [InlineData(0f, "", 0f, false)]          //neither: behind the guard, quiet
    [InlineData(0f, "Pistol", 0f, true)]     //heard: a gunshot within 45 m
    [InlineData(0f, "Pistol silenced", 0f, false)] //a silenced shot is heard only within 15 m
    [InlineData(0f, "Pistol silenced", 10f, true)]
    public void GuardSeesOrHearsThePlayer(float heading, string weapon, float closer, bool attacks)
    {
        // closer moves the guard from (0, 20) toward the player: 20 m away normally and 10 m when
        // closer is 10. A heading of 180 faces the player and 0 faces away.
        var ai = Guard(new Vector3(0f, 20f - closer, 0f), heading);
        if (weapon != "")
        {
            host.Execute("weapon " + weapon);
            host.Execute("place 0 0 0 180"); //shooting away from the guard
            host.Execute("hold Attack");
        }
        host.RunFrames(150);
        Assert.Empty(host.Errors);
        Assert.Equal(attacks, ai.HasSeenPlayer);
        Assert.Equal(attacks, Called("TASK_COMBAT_PED", ai.AIPed));
    }

    [Fact]
    public void GuardSeesThePlayerWhenTheHeadingsStraddleNorth()
    {
        // The headings differ by about 7.9 degrees across north. A plain subtraction would give
        // about 352 degrees, and the guard would not see the player.
        var ai = Guard(new Vector3(1f, -20f, 0f), 355f); //the player lies at a heading of 2.9 from it
        host.RunFrames(150);
        Assert.True(ai.HasSeenPlayer);
    }

    [Fact]
    public void GuardOfAGroupThatIgnoresThePlayerReactsOnlyWhenAimedAt()
    {
        var ai = Guard(new Vector3(0f, 20f, 0f), 180f);
        var settings = GuardGroup[(int)EnemyGroup.Merryweather].Settings;
        // settings is the group's Settings value taken after Guard, and the same value is checked
        // again after aiming.
        settings.IngorePlayer = true; //as a calling mod sets it
        host.RunFrames(150);
        Assert.False(ai.HasSeenPlayer);
        Assert.False(settings.HasTargettedAI);
        host.Execute("weapon Pistol");
        host.Execute("hold Aim");
        host.RunFrames(40);
        Assert.True(settings.HasTargettedAI);
    }

    [Fact]
    public void GuardThatSeesThePlayerAlertsThoseNearAndTurnsToLook()
    {
        var seer = Guard(new Vector3(0f, 20f, 0f), 180f);
        // near stands about 7.1 m from seer and far about 44.7 m. Only near is expected to be
        // alerted.
        var near = Guard(new Vector3(5f, 25f, 0f), 0f);
        var far = Guard(new Vector3(40f, 40f, 0f), 0f);
        host.RunFrames(150);
        Assert.Contains(Function.Calls, c => c.Name == "TASK_PED_SLIDE_TO_COORD"); //turns to look first
        Assert.True(seer.HasSeenPlayer);
        Assert.True(near.HasSeenPlayer);
        Assert.False(far.HasSeenPlayer);
    }

    [Fact]
    public void BulletLandingNearAGuardAlertsIt()
    {
        // The guard faces away, and the silenced shot is 20 m from it, beyond the 15 m at which a
        // silenced shot is heard. Only the bullet landing near it can alert it.
        var ai = Guard(new Vector3(1f, -20f, 0f), 0f); //20 m ahead of the player, looking away
        host.Execute("weapon Pistol silenced");
        host.Execute("place 0 0 0 180");
        host.Execute("press Attack");
        host.RunFrames(10);
        Assert.True(ai.HasSeenPlayer);
    }

    [Fact]
    public void PoliceArrestInsteadOfShooting()
    {
        var ai = Guard(new Vector3(0f, 20f, 0f), 180f, EnemyGroup.LSPD);
        GuardGroup[(int)EnemyGroup.LSPD].Settings.ArrestInsteadOfShoot = true; //as a calling mod sets it
        host.RunFrames(60);
        Assert.True(ai.ArrestingPlayer);
        Assert.True(Called("TASK_GO_TO_ENTITY_WHILE_AIMING_AT_ENTITY", ai.AIPed));
        Assert.False(Called("TASK_COMBAT_PED", ai.AIPed));
    }

    [Fact]
    public void CameraThatSpotsThePlayerSendsAGuardToLook()
    {
        var ai = Guard(new Vector3(0f, 60f, 0f), 0f);
        // The guard is 60 m north and faces away. The camera point lies halfway between it and the
        // player, and the guard must walk there within 250 frames.
        GuardGroup[(int)EnemyGroup.Merryweather].Settings.CameraPos = new Vector3(0f, 30f, 0f);
        GuardGroup[(int)EnemyGroup.Merryweather].Settings.CameraSeePlayer = true;
        host.RunFrames(10);
        Assert.True(ai.InvestigatingCamera);
        Assert.Equal(new Vector3(0f, 30f, 0f), ai.InvestigatePoint);
        host.RunFrames(250);
        Assert.True(ai.AIPed.Position.DistanceTo(new Vector3(0f, 30f, 0f)) < 1f); //walked there
    }

    [Fact]
    public void ShotGuardGoesDownAndIsCleanedUp()
    {
        var ai = Guard(new Vector3(0f, 20f, 0f), 0f);
        host.Execute("weapon Pistol");
        host.Execute("press Attack");
        host.RunFrames(70);
        Assert.True(ai.AIPed.IsDead);
        Assert.True(ai.isDead);
        Assert.Null(ai.AIPed.AttachedBlip);
        Assert.Contains(ai.AIPed, DeadPeds);
        Assert.DoesNotContain(ai, GuardGroup[(int)EnemyGroup.Merryweather].GroupList);
    }

    [Fact]
    public void NoiseBlipShowsHowLoudThePlayerIs()
    {
        // The guard is 200 m away and cannot notice the player. It only keeps the group active so
        // that the noise blip is updated.
        Guard(new Vector3(0f, 200f, 0f), 0f);
        host.RunFrames(2);
        float quiet = NoiseBlip.Radius;
        host.Execute("weapon Pistol");
        host.Execute("hold Attack");
        host.RunFrames(2);
        Assert.True(NoiseBlip.Exists());
        Assert.True(NoiseBlip.Radius > quiet);
    }

    [Fact]
    public void SecondaryGroupKeepsItsCrewAndDespawnsItFarAway()
    {
        CurrentActiveGroup = EnemyGroup.Merryweather;
        var car = SpawnMerryweatherCar(new Vector3(0f, 80f, 0f), 0f, "mesa3", true, Crew, EnemyGroup.Security);
        CurrentSecondaryGroups.Add(EnemyGroup.Security);
        var crew = GuardGroup[(int)EnemyGroup.Security].GroupList.Single();
        // Setting the crew's spawn area to the car means the despawn distance is measured from the
        // car. At (0, 600) the player is 520 m from it.
        crew.SpawnGroupArea = car.Position;
        host.RunFrames(70);
        Assert.Equal("Security's mesa3", car.AttachedBlip.Name);
        host.Execute("place 0 600 0");
        host.RunFrames(70);
        Assert.False(crew.AIPed.Exists());
        Assert.False(car.Exists());
    }

    [Theory]
    [InlineData("car", "TASK_COMBAT_PED")]
    [InlineData("terminus", "TASK_COMBAT_PED")]
    [InlineData("heli", "TASK_HELI_MISSION")]
    [InlineData("boat", "TASK_BOAT_MISSION")]
    [InlineData("plane", "TASK_PLANE_MISSION")]
    [InlineData("pyro", "TASK_PLANE_MISSION")]
    public void VehicleCrewsAttackThePlayerByTheirMission(string kind, string mission)
    {
        CurrentActiveGroup = EnemyGroup.Merryweather;
        Vector3 at = new Vector3(0f, 150f, 50f);
        // Each kind is spawned at (0, 150, 50). The crew must board that vehicle and attack. Cars
        // and the terminus use plain ped combat, while aircraft and boats are given a vehicle
        // mission through their driver.
        Vehicle vehicle = kind == "car" ? SpawnMerryweatherCar(at, 0f, "mesa3", false, Crew, EnemyGroup.Merryweather)
            : kind == "terminus" ? SpawnEberhardTerminus(at, 0f, false, Crew, EnemyGroup.Merryweather)
            : kind == "heli" ? SpawnMerryweatherHeli(at, 0f, "buzzard2", false, Crew, EnemyGroup.Merryweather)
            : kind == "boat" ? SpawnMerryweatherBoat(at, 0f, "dinghy3", false, Crew, EnemyGroup.Merryweather)
            : kind == "plane" ? SpawnMerryweatherPlane(at, 0f, "lazer", false, Crew, EnemyGroup.Merryweather)
            : SpawnEberhardPyro(at, 0f, "pyro", false, Crew, EnemyGroup.Merryweather);
        host.RunFrames(30);
        Assert.Empty(host.Errors);
        var crew = GuardGroup[(int)EnemyGroup.Merryweather].GroupList;
        Assert.NotEmpty(crew);
        Assert.All(crew, ai => Assert.Same(vehicle, ai.LastVehicle));
        Assert.All(crew, ai => Assert.True(ai.HasSeenPlayer));
        Assert.True(Called(mission, vehicle.Driver));
    }

    [Fact]
    public void ForcedAttackAndTheSneakingPlayerBehindTheCamera()
    {
        var ai = Guard(new Vector3(0f, 30f, 0f), 0f);
        // Forcing the attack is expected to set the seen and combat flags at once, without running
        // any frame.
        ForceAIAttackPlayer(ai);
        Assert.True(ai.HasSeenPlayer);
        Assert.True(ai.IsinCombatAgainstTarget);
        Assert.True(Called("TASK_COMBAT_PED", ai.AIPed));

        var behind = Guard(new Vector3(0f, -4f, 0f), 0f); //within 5 m, a wall between
        // A wall is put between the player and the guard standing within 5 m behind.
        World.Walls.Add(System.Tuple.Create(new Vector3(0f, -2f, 0f), new Vector3(3f, 0.2f, 5f)));
        host.Execute("press Duck");
        FightAgainst(behind, Game.Player.Character);
        Assert.False(behind.HasSeenPlayer);
        Assert.True(behind.SetAiToSearch);
        // The second Duck press is expected to undo the first, after which the same FightAgainst
        // call finds the player.
        host.Execute("press Duck");
        FightAgainst(behind, Game.Player.Character);
        Assert.True(behind.HasSeenPlayer);
    }

    [Fact]
    public void DifficultySetsGuardStatsAndIdleAnimationGivesAProp()
    {
        var ped = World.CreatePed(new Model("s_m_y_blackops_01"), Vector3.Zero);
        Mod_Difficulty = 5;
        SetPedStatsFromDiff(ped);
        Assert.Equal(1, ped.Accuracy);
        Assert.Equal(0, ped.Armor);
        Assert.True(ped.CanRagdoll);
        Mod_Difficulty = 100;
        SetPedStatsFromDiff(ped);
        Assert.Equal(30, ped.Accuracy);
        Assert.Equal(200, ped.Armor);
        Assert.Equal(FiringPattern.FullAuto, ped.FiringPattern);
        Assert.False(ped.CanRagdoll);
        Assert.False(ped.CanSufferCriticalHits);

        var ai = new SmartAiV2(ped, EnemyGroup.Merryweather);
        // Retried up to ten times until AiProp is set, since a single call is not expected to
        // always give a prop.
        for (int i = 0; i < 10 && ai.AiProp == null; i++) SetupRandomAnimation(ai);
        Assert.Same(ped, ai.AiProp.AttachedTo);
        Assert.True(Called("TASK_PLAY_ANIM", ped));
    }

    [Fact]
    public void AircraftFiresItsRoundsAtTheTarget()
    {
        var heli = World.CreateVehicle(new Model("buzzard2"), new Vector3(0f, 100f, 50f));
        var pilot = heli.CreatePedOnSeat(VehicleSeat.Driver, new Model("s_m_y_blackops_01"));
        var entry = new AircraftWithWeapons(Game.Player.Character, pilot, heli, 2);
        AircraftWeaponController.AircraftWithWeapons.Add(entry);
        host.RunFrames(300);
        Assert.Equal(2, entry.RoundsFired);
        // Two rounds and six SET_VEHICLE_SHOOT_AT_TARGET calls for this pilot, which makes three
        // calls per round.
        Assert.Equal(6, Function.Calls.Count(c => c.Name == "SET_VEHICLE_SHOOT_AT_TARGET" && c.Args[0] == pilot));
        Assert.True(Game.Player.Character.Health < 200); //the heli's rounds hit the player
    }

    [Fact]
    public void MissionObjectsArePlacedAttachedAndDeleted()
    {
        // A box, a drive attached to the first placed entity at an offset of (0, 0, 1), and a
        // guard ped armed with a pistol, created in list order.
        var post = new MissionOjects(new List<ObjectPlacementMap>
        {
            new ObjectPlacementMap(Game.GenerateHash("prop_box_wood02a"), 1, 0u, new Vector3(3f, 0f, 0f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
            new ObjectPlacementMap(Game.GenerateHash("prop_cs_server_drive"), 2, 0u, new Vector3(9f, 9f, 0f), Vector3.Zero, 1, 0, new Vector3(0f, 0f, 1f), Vector3.Zero),
            new ObjectPlacementMap(Game.GenerateHash("s_m_y_blackops_01"), 3, (uint)Game.GenerateHash("s_m_y_blackops_01"), new Vector3(5f, 0f, 0f), Vector3.Zero, (uint)WeaponHash.Pistol, 150, 20, "false", "None", "None", -1, -1, Vector3.Zero, Vector3.Zero)
        });
        post.CreateEntites();
        var guard = (Ped)post.Entities[2].Entity;
        Assert.Equal(WeaponHash.Pistol, guard.Weapons.Current.Hash);
        Assert.Same(post.Entities[0].Entity, post.Entities[1].Entity.AttachedTo);
        post.DeleteEntites();
        Assert.All(post.Entities, o => Assert.False(o.Entity.Exists()));
    }

    [Fact]
    public void ShutdownRemovesEveryGuardVehicleAndBlip()
    {
        var ai = Guard(new Vector3(0f, 20f, 0f), 180f);
        var car = SpawnMerryweatherCar(new Vector3(0f, 80f, 0f), 0f, "mesa3", false, Crew, EnemyGroup.Merryweather);
        var camera = GlobalHelper.CreateCamera(Vector3.Zero, Vector3.Zero, 50f);
        host.RunFrames(40);
        // The noise blip is read after 40 frames, once it exists, so Quit must remove it along
        // with the rest.
        var noise = NoiseBlip;
        host.Quit();
        Assert.Empty(host.Errors);
        Assert.False(ai.AIPed.Exists());
        Assert.False(car.Exists());
        Assert.False(camera.Exists());
        Assert.False(noise.Exists());
        // Besides the listed objects, no entity other than the player may be left in the world,
        // and the active group must be back to None.
        Assert.DoesNotContain(World.Entities, e => e.Exists() && e != Game.Player.Character);
        Assert.Equal(EnemyGroup.None, CurrentActiveGroup);
    }
}
