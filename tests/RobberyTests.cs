/*
 * ModsSession gives each test a fresh host with both mods loaded. xUnit builds a new test-class
 * instance for each test and calls Dispose after it, so the scripts are aborted and every writable
 * static field of the mods is set back between tests. RobberyTests checks a single payout call.
 * RobberyJobTests drives the first robbery jobs through host commands: the trolley grab, the
 * safe-code dial and quitting the safe. Their pay ranges are truncated fractions of
 * Heist_Average_Pay.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using GTA;
using GTA.Math;
using GTAO_GeraldsStashHouses;
using ScriptHost;
using SmartAIGuards;
using GTA.Native;
using Xunit;
using static GTAO_GeraldsStashHouses.ManageRobberyAnims;

//both mods loaded as the host loads them; unloaded after each test and their statics set back to the values they
//start with (their initializers run again), as a reload of the scripts (a new app domain in ScriptHookVDotNet) leaves them
public abstract class ModsSession : System.IDisposable
{
    /// <summary>
    /// The assemblies are taken from types referenced at build time instead of being loaded from
    /// disk through ModsIn.
    /// </summary>
    static readonly System.Reflection.Assembly[] Mods = { typeof(ManageRobberyAnims).Assembly, typeof(SmartGuards).Assembly };
    /// <summary>
    /// Built once, when the ModsSession type is first used. Each class constructor is forced to run
    /// first, so the snapshot holds the initialized values, and running it again later through
    /// RunClassConstructor does nothing. Open generic types, constants and readonly fields are left
    /// out, which leaves only the statics a test can reassign.
    /// </summary>
    static readonly List<KeyValuePair<FieldInfo, object>> Statics = Mods.SelectMany(a => a.GetTypes())
        .Where(t => !t.ContainsGenericParameters).SelectMany(t => { RuntimeHelpers.RunClassConstructor(t.TypeHandle); return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic); })
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();

    /// <summary>
    /// Host's constructor calls Game.Reset, so every test starts from a reset game world.
    /// </summary>
    protected readonly Host host = new Host();

    protected ModsSession() { host.Load(Mods); }

    /// <summary>
    /// Quit runs first, so the scripts' Aborted handlers still see the test's state when they clean
    /// up, before the statics are reset under them.
    /// </summary>
    public void Dispose()
    {
        host.Quit();
        // Each restored value is the object reference taken at snapshot time, so a collection that
        // was filled in place would still be filled. Rerunning each type initializer on the next
        // line assigns fresh values to the fields that have initializers.
        foreach (var s in Statics) s.Key.SetValue(null, s.Value);
        foreach (var t in Mods.SelectMany(a => a.GetTypes()).Where(t => t.TypeInitializer != null && !t.ContainsGenericParameters)) t.TypeInitializer.Invoke(null, null);
    }
}

public class RobberyTests : ModsSession
{
    [Fact]
    public void AddCashPaysEachSumOnce()
    {
        int before = CurrentPay;
        // The expected rise is 500 alone, so the third argument must not add to the pay.
        AddCash(Game.Player.Character, 500, 501);
        Assert.Equal(before + 500, CurrentPay);
    }
}

public class RobberyJobTests : ModsSession
{
    //the player walks into the house and stands at the loot's prompt
    void AtLoot(string place)
    {
        host.Execute(place);
        host.RunFrames(32);
    }

    [Fact]
    public void LootPromptStartsTheRobberyAndOnTickHidesTheRobbedBlip()
    {
        AtLoot("place -640 -1045 20");
        var trolley = Crate_Valuables[0];
        // Here the player is more than 30 m from the trolley, so its blip is expected to be dimmed
        // to alpha 1. At the prompt it is expected to be 255.
        Assert.Equal(1, trolley.LootBlip.Alpha); //over 30 m away: dimmed
        AtLoot("place -640 -1009 20");
        Assert.Contains("help: ~INPUT_CONTEXT~ to Steal Cash From Trolly", GTA.UI.Screen.Seen);
        Assert.Equal(255, trolley.LootBlip.Alpha);

        host.Execute("press Context");
        Assert.True(PlayingAnim);
        Assert.True(trolley.IsRobbed);
        // Starting the trolley job is expected to set six units of loot left. The safe test
        // expects 5 after a restart.
        Assert.Equal(6f, LootLeft);
        Assert.Equal(LootType.Trolly_Cash, CurrentType);
        host.RunFrames(50);
        Assert.True(trolley.LootBlip.Alpha <= 1);
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void TrolleyGrabPaysAndEndsWhenTheSceneEnds()
    {
        AtLoot("place -637 -1009 20");
        int pay = CurrentPay;
        host.Execute("press Context");
        host.RunFrames(2);
        Assert.Contains("help: Repeatedly tap ~INPUT_ATTACK~ to grab the ~g~Gold~w~", GTA.UI.Screen.Seen);
        Assert.True(PlayingCashGrabIdle);
        // Without taps, 200 frames pass with the animation still playing and the pay unchanged.
        host.RunFrames(200); //no tap: the player waits at the trolley
        Assert.True(PlayingAnim);
        Assert.Equal(pay, CurrentPay);

        // Each press runs one frame, so this is ten taps on ten consecutive frames. Afterwards the
        // scene rate must have been raised above 1.
        for (int i = 0; i < 10; i++) host.Execute("press Attack");
        Assert.Contains(Function.Calls, c => c.Name == "SET_SYNCHRONIZED_SCENE_RATE" && (float)c.Args[1] > 1f);
        host.RunFrames(120);
        Assert.False(PlayingAnim);
        Assert.True(Crate_Valuables[1].GotValuables);
        // The lower bound is one share and the upper bound two shares. With an average pay of
        // 100000, the range is 235 to 500.
        Assert.InRange(CurrentPay - pay, (int)(Heist_Average_Pay / 425f), 2 * (int)(Heist_Average_Pay / 400f));
        Assert.False(MoneyProp.Exists());
        Assert.False(AnimatedCamera.Exists());
        Assert.Null(World.RenderingCamera);
        Assert.Contains(Function.Calls, c => c.Name == "SET_PED_COMPONENT_VARIATION" && (int)c.Args[1] == 9 && (int)c.Args[2] == 6);
        Assert.Empty(host.Errors);
    }

    void Dial(int number)
    {
        host.Execute("hold PhoneUp");
        // Holds PhoneUp for ceil(number / 0.15) frames: 14 frames for 2, 20 for 3 and 7 for 1.
        host.RunFrames((int)System.Math.Ceiling(number / 0.15f));
        host.Execute("release PhoneUp");
    }

    [Theory]
    [InlineData("place 330 -2041 20", 0, "h4_prop_h4_file_cylinder_01a")]
    [InlineData("place 333 -2041 20", 1, "h4_prop_h4_file_cylinder_01a")]
    [InlineData("place 336 -2041 20", 2, "m23_2_prop_m32_cashwrapped_01a")]
    public void SafeOpensOnTheRightCodeAndPays(string place, int safe, string valuables)
    {
        // The code is fixed at 2, 3, 1 so that the dialing below can match it. The flag is cleared
        // after the press, although Dispose would restore it anyway.
        UseSetSafeCode = true;
        CodeNumber1 = 2; CodeNumber2 = 3; CodeNumber3 = 1;
        AtLoot(place);
        int pay = CurrentPay;
        host.Execute("press Context");
        host.RunFrames(100);
        Assert.Contains("help: Press ~INPUT_CONTEXT~ to Quit, ~INPUT_ATTACK~ to Check Code", GTA.UI.Screen.Seen);
        // Each digit is dialed and then PhoneRight moves on to the next one. A tumbler sound must
        // have been heard by the time the last digit is in.
        Dial(2);
        host.Execute("press PhoneRight");
        Dial(3);
        host.Execute("press PhoneRight");
        Dial(1);
        Assert.Contains("sound: TUMBLER_PIN_FALL", GTA.UI.Screen.Seen);
        host.Execute("press Attack");
        host.RunFrames(300);
        UseSetSafeCode = false;

        Assert.False(PlayingAnim);
        Assert.True(Crate_Valuables[safe].IsRobbed);
        Assert.True(Crate_Valuables[safe].GotValuables);
        Assert.Contains(World.Events, e => e.Key == "created" && e.Value is Prop p && p.Model == new Model(valuables));
        Assert.InRange(CurrentPay - pay, (int)(Heist_Average_Pay / 60f), (int)(Heist_Average_Pay / 40f));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void SafeWrongCodeFailsAndContextQuits()
    {
        UseSetSafeCode = true;
        CodeNumber1 = 2; CodeNumber2 = 3; CodeNumber3 = 1;
        AtLoot("place 330 -2041 20");
        int pay = CurrentPay;
        host.Execute("press Context");
        host.RunFrames(100);
        // Only the first digit is dialed, and set to 1 instead of 2, so Attack is expected to fail
        // at once and play the fail scene.
        Dial(1);
        host.Execute("press Attack");
        UseSetSafeCode = false;
        Assert.True(GotIncorrectSafeCode);
        Assert.Contains(Function.Calls, c => c.Name == "TASK_SYNCHRONIZED_SCENE" && (string)c.Args[3] == "fail_player");
        host.RunFrames(100);
        Assert.True(PlayingAnim);
        // Within 100 frames the failure flag clears while the player stays at the safe.
        Assert.False(GotIncorrectSafeCode);

        host.Execute("press Context");
        host.RunFrames(5);
        Assert.False(PlayingAnim);
        Assert.False(ShowingSafeScaleform);
        Assert.False(Crate_Valuables[0].IsRobbed);
        Assert.Equal(pay, CurrentPay);
        Assert.Contains(Function.Calls, c => c.Name == "TASK_SYNCHRONIZED_SCENE" && (string)c.Args[3] == "exit_player");
        Assert.Empty(host.Errors);

        AtLoot("place 330 -2041 20"); //quit, then started again: the safe still counts once
        host.Execute("press Context");
        // After a quit, starting the same safe again is expected to give five units of loot left.
        Assert.Equal(5f, LootLeft);
    }
}
