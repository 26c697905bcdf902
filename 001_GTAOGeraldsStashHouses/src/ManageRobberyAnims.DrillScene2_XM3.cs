/*
 * Runs a four-lockbox drilling sequence on one cabinet prop as a state machine keyed on the static
 * takethingint2. Each call does one state's work and returns, so the sequence only moves forward
 * while the method keeps being called with the same cabinet, until the state wraps back to 680.
 * State 680 spawns the drill, bag and sound props, and 690–700 play the entry clip. Each lockbox
 * then runs the same cycle: hold Attack to drill, open, roll for nothing, cash or a keycard, then
 * pay. Props, scene handles and counters are static fields shared across calls, and state 820
 * deletes the props and restores the player.
 */
using GTA;
using GTA.Native;
using GTA.Math;
using System.Drawing;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        // Start of main code for ManageRobberyAnims class

        public static void DrillScene2_XM3(GTA.Prop Cabinetprop)
        { 
            // The four dictionary names differ only in the lockbox_0N segment. Lockbox 1 drives
            // states 690–730, lockbox 2 drives 740–760, lockbox 3 drives 770–790 and lockbox 4
            // drives 800–820. From 740 on, the same strings are also written out inline next to
            // these locals, so renaming a dictionary means changing both the local and every
            // inline copy.
            string DrillLockbox_01_Dict = "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_01@male@";
            string DrillLockbox_02_Dict = "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_02@male@";
            string DrillLockbox_03_Dict = "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_03@male@";
            string DrillLockbox_04_Dict = "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_04@male@";
            // These four LoadDict calls run at the top of every call, before the switch and
            // whatever the current state is. A drilling state that is called every frame therefore
            // repeats all four calls each time, not only the dictionary it actually plays from.
            LoadDict(DrillLockbox_01_Dict);
            LoadDict(DrillLockbox_02_Dict);
            LoadDict(DrillLockbox_03_Dict);
            LoadDict(DrillLockbox_04_Dict);
            // takethingint2 alone selects the stage that runs. This method reads it as a field
            // without an instance, so it is static: it keeps its value between calls and is shared
            // by every caller. A value that matches no case makes the call do nothing beyond the
            // LoadDict calls above. Every state change is a plain assignment to it, and the stage
            // takes effect on the next call.
            switch (takethingint2)
            {
                // Setup state, entered at the very start and again after 820 resets the sequence.
                // It marks the sequence as running, protects the cabinet, spawns the props the
                // later scenes animate, and leaves for 690 only once at least one of its three
                // spawn blocks has succeeded.
                case 680:
                    { 
                        // PlayingAnim is raised here and lowered only at the end of state 820, so
                        // it brackets the whole sequence. The cabinet's invincibility, set on the
                        // next line, is likewise cleared only in 820.
                        PlayingAnim = true;
                        Cabinetprop.IsInvincible = true;
                        Cabinetprop.IsInvincible = true;
                        Vector3 DrillLockbox_01_Model_Start_Pos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, DrillLockbox_01_Dict, "enter", Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 0f, 2);
                        Vector3 DrillLockbox_01_Cabinet_Start_Pos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, DrillLockbox_01_Dict, "enter", Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 0f, 2);
                        // SetBagOff here pairs with SetBagOn in state 820. The cabinet is added to
                        // depositlist before any model is checked. If none of the three spawn
                        // blocks below succeeds, the state stays 680, and the next call adds the
                        // same cabinet to the list again.
                        SetBagOff();
                        depositlist.Add(Cabinetprop);
                        Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_01_Dict);
                        Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_02_Dict);
                        Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_03_Dict);
                        Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_04_Dict);
                        // Each of the three spawn blocks follows the same steps. It requests its
                        // model with a 10000 ms timeout. Only if the model is valid and present in
                        // the game's archive does it wait for the load. It then spawns the prop at
                        // the player's current position and turns collision off.
                        Model DrillLockbox_01_Dict_Model = new Model("ch_prop_vault_drill_01a");
                        DrillLockbox_01_Dict_Model.Request(10000);
                        // The inner loop has no upper bound. It calls Wait(50) until IsLoaded
                        // turns true, so the whole script stays in this call until the model
                        // loads. Wait yields to the game between checks, so the game keeps running
                        // meanwhile.
                        if (DrillLockbox_01_Dict_Model.IsValid && DrillLockbox_01_Dict_Model.IsInCdImage)
                        {
                                while (!DrillLockbox_01_Dict_Model.IsLoaded) Wait(50);
                                drillmodelprop2 = World.CreateProp(DrillLockbox_01_Dict_Model, Game.Player.Character.Position, false, false);
                                drillmodelprop2.IsCollisionEnabled = false;
                                // Each successful block sets the state to 690 on its own, and the
                                // blocks do not depend on each other. If the drill model fails but
                                // the bag loads, the state still advances, and drillmodelprop2
                                // keeps whatever it held before this call.
                                takethingint2 = 690;
                        }
                        Model DrillLockbox_01_Dict_Model_Bag = new Model("hei_p_m_bag_var22_arm_s");
                        DrillLockbox_01_Dict_Model_Bag.Request(10000);
                        if (DrillLockbox_01_Dict_Model_Bag.IsValid && DrillLockbox_01_Dict_Model_Bag.IsInCdImage)
                        {
                                while (!DrillLockbox_01_Dict_Model_Bag.IsLoaded) Wait(50);
                                // bagprop2 is the second prop that the enter, idle, action and
                                // reward clips animate. Like the drill, it starts at the player's
                                // position with collision off, and the first synchronized clip it
                                // gets positions it from then on.
                                bagprop2 = World.CreateProp(DrillLockbox_01_Dict_Model_Bag, Game.Player.Character.Position, false, false);
                                bagprop2.IsCollisionEnabled = false;
                                takethingint2 = 690;
                        }
                        Model DrillLockbox_Dict_Model_fake = new Model("hei_p_m_bag_var22_arm_s");
                        DrillLockbox_Dict_Model_fake.Request(10000);
                        if (DrillLockbox_Dict_Model_fake.IsValid && DrillLockbox_Dict_Model_fake.IsInCdImage)
                        {
                                while (!DrillLockbox_Dict_Model_fake.IsLoaded) Wait(50);
                                // sounddissapearProp is spawned at the world origin rather than at
                                // the player, from the bag model handle loaded in the previous
                                // block. The idle sounds and the box-opening sounds in 720, 750,
                                // 780 and 810 play from this prop. The drill prop plays the sound
                                // only in the held-Attack action branches.
                                sounddissapearProp = World.CreateProp(DrillLockbox_01_Dict_Model_Bag, new GTA.Math.Vector3(0,0,0), false, false);
                                sounddissapearProp.IsCollisionEnabled = false;
                                takethingint2 = 690;
                        }
                        break;
                    }
                // Entry state. It builds the scene pair at the cabinet and puts the player, bag
                // and drill into their enter clips at rate 1.0, then hands off to 700 on the same
                // call.
                case 690:
                    {
                        Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_01_Dict);
                        // Every scene in this method is created at the cabinet's position and
                        // rotation as read at that moment. Each later state reads Cabinetprop
                        // again, so moving the cabinet mid-sequence would shift all later clips
                        // with it. DrillSyncScene carries the player and bag, while extra carries
                        // only the drill's enter clip.
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", DrillLockbox_01_Dict, 1.0, -1.0, 0, 1148846080);
                        // The player joins the scene as a task, while props use
                        // PLAY_SYNCHRONIZED_ENTITY_ANIM. The cabinet gets no clip in this enter
                        // scene. It is first animated from the idle and action clips in 710
                        // onward.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, DrillLockbox_01_Dict, "enter", 4.0, -15.0, 3341, 16, 1148846080, 0);
                        // This raw-hash native is called on the player right after every
                        // TASK_SYNCHRONIZED_SCENE in this method. Keep the two calls together, in
                        // this order, when adding new clip calls.
                        Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "enter_p_m_bag_var22_arm_s", DrillLockbox_01_Dict, 1.0, -1.0, 0, 1148846080);
                        Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                        takethingint2 = 700;
                        break;
                    }
                // Waits for the enter clip to finish, then primes the drilling counters for
                // lockbox 1.
                case 700:
                    {
                        // Every completion test in this method reads the scene phase as an int and
                        // compares it with the same constant, 1065353216. Here it holds the state
                        // until the enter clip reaches that value. The same constant also gates
                        // action restarts in the drilling states and the payout in the reward-wait
                        // states, so all these checks must change together.
                        if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1065353216)
                        {
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            // someint counts the calls during which Attack is held in the next
                            // drilling state, starting from 0 for each lockbox. somebool starts
                            // true, so the first Attack press starts the action clip at once
                            // instead of needing an idle clip first.
                            someint = 0;
                            somebool = true;
                            takethingint2 = 710;
                        }
                        break;
                    }
                // Drilling state for lockbox 1. On every call it shows the prompt, plays idle
                // after a release, restarts the action clip while Attack is held, and counts held
                // calls toward opening the box.
                case 710:
                    {
                        // Idle plays exactly once per release. The action branch below leaves
                        // somebool false, so the first call with Attack released plays idle here
                        // and sets somebool true again. Until Attack is pressed again the branch
                        // stays skipped. Right after entering from 700 somebool is already true,
                        // so no idle plays before the first press.
                        if (!Game.IsControlPressed(GTA.Control.Attack))
                        {
                            if (!somebool)
                            {
                                // The audio bank requests run again before each drill sound, and
                                // none of their results is checked before PLAY_SOUND_FROM_ENTITY.
                                // Every drilling and opening state repeats the same six requests.
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                // When Attack is released, the drill sound comes from
                                // sounddissapearProp at the world origin. When it is held, the
                                // action branch plays it from the drill prop instead. myint keeps
                                // only the id of the latest sound, because each play overwrites
                                // the id from the one before.
                                myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_01_Dict);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                // The idle scene gets a fresh DrillSyncScene and extra pair. Here
                                // only DrillSyncScene receives clips: the player, bag, drill and
                                // cabinet idles, all at rate 1.0.
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, DrillLockbox_01_Dict, "idle", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", DrillLockbox_01_Dict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", DrillLockbox_01_Dict, 1.0, -1.0, 0, 1148846080);
                                // From idle onward the cabinet is part of the scene, so its clip
                                // runs in step with the player's on the same scene handle.
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01abc", DrillLockbox_01_Dict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                                somebool = true;
                            }
                        }
                        // The marker and help text are drawn on every call in this state, whether
                        // or not Attack is held. Both last a single frame, so they stay on screen
                        // only while the method keeps being called. The marker sits at the
                        // cabinet's position, and its direction, rotation and scale vectors are
                        // all zero.
                        World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 225), false, false, false, null, null, false);
                        DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");
                        if (Game.IsControlPressed(GTA.Control.Attack))
                        {
                            // While Attack is held, a restart is requested only when two things
                            // are true: the current scene has reached the completion value, and
                            // game time has passed TimeBetweenIsDrillingCheck. Example: a request
                            // at GameTime 10000 sets the next allowed time to 10500. A clip that
                            // finishes at 10300 then waits until 10500 before somebool turns true
                            // again.
                            if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1065353216)
                            {
                                if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                                {
                                    TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                    somebool = true;
                                }
                            }
                            // someint goes up by one on each call with Attack held, whether or not
                            // the restart gate above opens. It is not reset on release, so
                            // progress carries over between presses. It counts calls, not
                            // milliseconds, so the real time needed to open a box depends on how
                            // often the method is called.
                            someint++;
                            // somebool works as the restart request. It is true right after
                            // entering the state, after an idle clip, or after the 500 ms gate
                            // above opens. This branch uses it up by starting the action scene and
                            // setting it false.
                            if (somebool)
                            {
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_01_Dict);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                // Like state 690, the drill first gets its enter clip on the new
                                // extra scene and then its action clip on DrillSyncScene. The
                                // player, bag and cabinet get only their action clips on
                                // DrillSyncScene.
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", DrillLockbox_01_Dict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, DrillLockbox_01_Dict, "action", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", DrillLockbox_01_Dict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", DrillLockbox_01_Dict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01abc", DrillLockbox_01_Dict, 1.0, -1.0, 0, 1148846080);
                                // Only the action clip runs at DrillSpeed; every other scene in
                                // this method runs at rate 1.0. A higher DrillSpeed finishes each
                                // action clip sooner, so restarts can come more often, but the 500
                                // ms gate still spaces them.
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                                somebool = false;
                            }
                        }
                        // The box opens on exact equality, which works because someint rises by
                        // exactly one per step. Example: with TimeToDrillOpenDepositBox at 300,
                        // the 300th held call moves to 720. With 0, the check passes at the end of
                        // the first call even without a press. A negative value is never reached.
                        if (someint == TimeToDrillOpenDepositBox)
                        {
                            takethingint2 = 720;
                        }
                        break;
                    }
                // Opening state for lockbox 1. It replaces the money prop with a hidden moneybag,
                // plays the drill sound once more, and creates a new scene before moving to the
                // reward roll in 725.
                case 720:
                { 
                        // Any money prop left from an earlier run is deleted, and a new moneybag
                        // is spawned at the player with opacity 0. The cash path in 725 replaces
                        // it with a visible one, while the empty path keeps it hidden. The payout
                        // check in 730 reads that opacity.
                        if (Moneymodelprop2 != null) { Moneymodelprop2.Delete(); }
                        Moneymodelprop2 = World.CreateProp(RequestModel("ch_prop_ch_moneybag_01a"), Game.Player.Character.Position, false, false);
                        if (Moneymodelprop2 != null) { Moneymodelprop2.Opacity = 0; }
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                        Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_01_Dict);
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        takethingint2 = 725;
                        break;
                }
                // Reward state for lockbox 1. It makes a new scene, rolls the outcome, plays the
                // matching clip set on the player and all props, and moves to 730 in the same
                // call.
                case 725:
                    {
                        // Every pass through this state builds a new scene and rolls again. State
                        // 730 can send the state back here, so the roll can happen more than once
                        // for the same box.
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        string lockboxDict = "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_01@male@";
                        LoadDict(lockboxDict);
                        // A roll of 60 or more plays the empty-box clips and raises the keycard
                        // chance. A roll below 60 gives cash, or the keycard when CanGetKeycard
                        // returns true. The two ifs never overlap and together cover every value,
                        // because rewardRoll does not change between them. Example: 59 takes the
                        // reward path, 60 the empty one.
                        int rewardRoll = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);
                        if (rewardRoll >= 60)
                        {
                            // The empty path hides the current money prop with opacity 0 rather
                            // than deleting it, because that prop still gets the no_reward
                            // moneybag clip below. The zero opacity is also what makes 730 skip
                            // the payout.
                            if (Moneymodelprop2 != null) { Moneymodelprop2.Opacity = 0; }
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "no_reward", 4.0, -15.0, 3341, 16, 1148846080, 0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            // Each empty box adds Get_Keycard_From_SDB_MP2023_2_Chance_Increase to
                            // the keycard chance. That chance is static and persists across calls
                            // and runs. Nothing in this method lowers it; only the empty paths
                            // raise it.
                            Get_Keycard_From_SDB_MP2023_2_Chance += Get_Keycard_From_SDB_MP2023_2_Chance_Increase;
                        }
                        if (rewardRoll < 60)
                        {
                            // CanGetKeycard is consulted only after a winning roll. On the cash
                            // path the old prop is deleted and a new moneybag is spawned with
                            // opacity 255, so 730 will pay for it.
                            if (!CanGetKeycard())
                            {
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Delete(); }
                                Moneymodelprop2 = World.CreateProp(RequestModel("ch_prop_ch_moneybag_01a"), Game.Player.Character.Position, false, false);
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Opacity = 255; }
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "reward", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            }
                            else
                            {
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Delete(); }
                                // The keycard path spawns the keycard model without setting its
                                // opacity. Whether 730 then pays depends on the opacity the prop
                                // has when created, since only an opacity of exactly 0 blocks the
                                // payout.
                                Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "reward_keycard", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            }
                        }
                        takethingint2 = 730;
                        break;
                    }
                // Waits for the reward clip to finish, then pays out and primes the drilling
                // counters for lockbox 2.
                case 730:
                    {
                        // A phase read of 0 sends the state back to 725, which builds a new scene
                        // and rolls again. Both checks run on every call, but one phase value
                        // can't satisfy both, so at most one of them changes the state.
                        if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) == 0)
                        {
                            takethingint2 = 725;
                        }
                        if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1065353216)
                        {
                            // The pay bounds are Heist_Average_Pay divided by 25 and by 10,
                            // truncated by the int cast. Example: 50000 gives 2000 and 5000,
                            // passed as increaseCurrentPay's first and second arguments. 1234
                            // gives 49 (from 49.36) and 123 (from 123.4).
                            int lowest_possible_25_percent = (int)(Heist_Average_Pay / 25f);
                            int highest_possible_10_percent = (int)(Heist_Average_Pay / 10f);
                            // The payout is skipped only when the money prop exists and has
                            // opacity exactly 0, the mark left by the empty path. A null prop
                            // still pays. The two cash-counter sounds below play in every case.
                            if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                            {
                                increaseCurrentPay(lowest_possible_25_percent, highest_possible_10_percent);
                            }
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            // Setting somebool true and someint to 0 primes the next drilling
                            // state exactly as 700 primed the first one.
                            somebool = true;
                            someint = 0;
                            takethingint2 = 740;
                        }
                        break;
                    }
                // States 740–760 repeat 710–730 for lockbox 2, with the dictionary name also
                // written inline. No new money prop is spawned before this box, so the previous
                // box's bag or keycard stays where it is until 755 hides or replaces it.
                case 740:
                    {
                        if (!Game.IsControlPressed(GTA.Control.Attack))
                        {
                            if (!somebool)
                            {
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_02_Dict);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                // From here the clip calls use the lockbox 2 dictionary written
                                // inline, while REQUEST_ANIM_DICT just above uses the local
                                // DrillLockbox_02_Dict. These two spellings must stay identical.
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_02@male@", "idle", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_02@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_02@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01abc", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_02@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                                somebool = true;
                            }
                        }
                        World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 225), false, false, false, null, null, false);
                        DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");
                        if (Game.IsControlPressed(GTA.Control.Attack))
                        {
                            if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1065353216)
                            {
                                if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                                {
                                    TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                    somebool = true;
                                }
                            }
                            // As in 710, held calls are counted without reset on release, starting
                            // from the 0 that 730 set when the first box paid out.
                            someint++;
                            if (somebool)
                            {
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_02_Dict);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_02@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_02@male@", "action", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_02@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_02@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01abc", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_02@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                                somebool = false;
                            }
                        }
                        // Same exact-equality test as in 710, using the same
                        // TimeToDrillOpenDepositBox, so every box needs the same number of held
                        // calls to open.
                        if (someint == TimeToDrillOpenDepositBox)
                        {
                            takethingint2 = 750;
                        }
                        break;
                    }
                // Unlike 720, this opening state doesn't delete or respawn Moneymodelprop2. It
                // only plays the drill sound and makes a new scene pair before moving to 755.
                case 750:
                { 
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                        Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_02_Dict);
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        takethingint2 = 755;
                        break;
                    }
                // Reward state for lockbox 2, the same as 725 apart from the dictionary. A failed
                // roll 730 sends back here rolls again, as in 725.
                case 755:
                    {
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        string lockboxDict = "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_02@male@";
                        LoadDict(lockboxDict);
                        int rewardRoll = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);
                        if (rewardRoll >= 60)
                        {
                            // Here the prop being hidden is still the one lockbox 1 left. An empty
                            // second box therefore makes the first box's visible bag or keycard
                            // vanish, and the zero opacity also stops the payout in 760.
                            if (Moneymodelprop2 != null) { Moneymodelprop2.Opacity = 0; }
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "no_reward", 4.0, -15.0, 3341, 16, 1148846080, 0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            Get_Keycard_From_SDB_MP2023_2_Chance += Get_Keycard_From_SDB_MP2023_2_Chance_Increase;
                        }
                        if (rewardRoll < 60)
                        {
                            if (!CanGetKeycard())
                            {
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Delete(); }
                                Moneymodelprop2 = World.CreateProp(RequestModel("ch_prop_ch_moneybag_01a"), Game.Player.Character.Position, false, false);
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Opacity = 255; }
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "reward", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            }
                            else
                            {
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Delete(); }
                                Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "reward_keycard", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            }
                        }
                        takethingint2 = 760;
                        break;
                    }
                // Wait-and-pay state for lockbox 2, the same as 730. A phase of 0 returns to 755,
                // and the completion value pays out and moves on to 770.
                case 760:
                    {
                        if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) == 0)
                        {
                            takethingint2 = 755;
                        }
                        if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1065353216)
                        {
                            int lowest_possible_25_percent = (int)(Heist_Average_Pay / 25f);
                            int highest_possible_10_percent = (int)(Heist_Average_Pay / 10f);
                            if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                            {
                                increaseCurrentPay(lowest_possible_25_percent, highest_possible_10_percent);
                            }
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            somebool = true;
                            someint = 0;
                            takethingint2 = 770;
                        }
                        break;
                    }
                // States 770–790 repeat the drilling, opening and reward cycle for lockbox 3,
                // using the lockbox_03 dictionary both through the local and inline.
                case 770:
                    {
                        if (!Game.IsControlPressed(GTA.Control.Attack))
                        {
                            if (!somebool)
                            {
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_03_Dict);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_03@male@", "idle", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_03@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_03@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01abc", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_03@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                                somebool = true;
                            }
                        }
                        World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 225), false, false, false, null, null, false);
                        DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");
                        if (Game.IsControlPressed(GTA.Control.Attack))
                        {
                            if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1065353216)
                            {
                                if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                                {
                                    TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                    somebool = true;
                                }
                            }
                            someint++;
                            if (somebool)
                            {
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_03_Dict);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_03@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_03@male@", "action", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_03@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_03@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01abc", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_03@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                                somebool = false;
                            }
                        }
                        // Same opening test as before. someint was reset to 0 by 760, so lockbox 3
                        // needs a full count of its own.
                        if (someint == TimeToDrillOpenDepositBox)
                        {
                            takethingint2 = 780;
                        }
                        break;
                    }
                // Opening state for lockbox 3, the same as 750. It plays the drill sound from
                // sounddissapearProp and leaves the money prop as lockbox 2 left it.
                case 780:
                {
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                        Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_03_Dict);
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        takethingint2 = 785;
                        break;
                }
                // Reward state for lockbox 3. The outcome is rolled fresh here, while the keycard
                // chance raised by the empty outcomes of earlier boxes is carried over.
                case 785:
                    {
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        string lockboxDict = "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_03@male@";
                        LoadDict(lockboxDict);
                        int rewardRoll = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);
                        if (rewardRoll >= 60)
                        {
                            if (Moneymodelprop2 != null) { Moneymodelprop2.Opacity = 0; }
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "no_reward", 4.0, -15.0, 3341, 16, 1148846080, 0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            Get_Keycard_From_SDB_MP2023_2_Chance += Get_Keycard_From_SDB_MP2023_2_Chance_Increase;
                        }
                        if (rewardRoll < 60)
                        {
                            if (!CanGetKeycard())
                            {
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Delete(); }
                                Moneymodelprop2 = World.CreateProp(RequestModel("ch_prop_ch_moneybag_01a"), Game.Player.Character.Position, false, false);
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Opacity = 255; }
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "reward", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            }
                            else
                            {
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Delete(); }
                                Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "reward_keycard", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            }
                        }
                        takethingint2 = 790;
                        break;
                    }
                // Wait-and-pay state for lockbox 3, the same as 730. On completion it primes
                // somebool and someint for lockbox 4 and moves to 800.
                case 790:
                    {
                        if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) == 0)
                        {
                            takethingint2 = 785;
                        }
                        if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1065353216)
                        {
                            int lowest_possible_25_percent = (int)(Heist_Average_Pay / 25f);
                            int highest_possible_10_percent = (int)(Heist_Average_Pay / 10f);
                            if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                            {
                                increaseCurrentPay(lowest_possible_25_percent, highest_possible_10_percent);
                            }
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            somebool = true;
                            someint = 0;
                            takethingint2 = 800;
                        }
                        break;
                    }
                // States 800–820 run the last cycle, for lockbox 4. Its wait state ends the whole
                // sequence instead of priming another box.
                case 800:
                    {
                        if (!Game.IsControlPressed(GTA.Control.Attack))
                        {
                            if (!somebool)
                            {
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_04_Dict);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_04@male@", "idle", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_04@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_04@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01abc", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_04@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                                somebool = true;
                            }
                        }
                        World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 225), false, false, false, null, null, false);
                        DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");
                        if (Game.IsControlPressed(GTA.Control.Attack))
                        {
                            if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1065353216)
                            {
                                if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                                {
                                    TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                    somebool = true;
                                }
                            }
                            someint++;
                            if (somebool)
                            {
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_04_Dict);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_04@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_04@male@", "action", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_04@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_04@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01abc", "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_04@male@", 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                                somebool = false;
                            }
                        }
                        // Reaching the count moves to 810; after this no further drilling state
                        // follows.
                        if (someint == TimeToDrillOpenDepositBox)
                        {
                            takethingint2 = 810;
                        }
                        break;
                    }
                // Opening state for lockbox 4, the same as 750, with the lockbox_04 dictionary.
                case 810:
                { 
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                        Function.Call(Hash.REQUEST_ANIM_DICT, DrillLockbox_04_Dict);
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        takethingint2 = 815;
                        break;
                }
                // Reward state for lockbox 4, the same as 725 apart from the dictionary and an
                // extra rate call after the branches.
                case 815:
                    {
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        string lockboxDict = "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_04@male@";
                        LoadDict(lockboxDict);
                        int rewardRoll = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);
                        if (rewardRoll >= 60)
                        {
                            if (Moneymodelprop2 != null) { Moneymodelprop2.Opacity = 0; }
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "no_reward", 4.0, -15.0, 3341, 16, 1148846080, 0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            Get_Keycard_From_SDB_MP2023_2_Chance += Get_Keycard_From_SDB_MP2023_2_Chance_Increase;
                        }
                        if (rewardRoll < 60)
                        {
                            if (!CanGetKeycard())
                            {
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Delete(); }
                                Moneymodelprop2 = World.CreateProp(RequestModel("ch_prop_ch_moneybag_01a"), Game.Player.Character.Position, false, false);
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Opacity = 255; }
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "reward", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            }
                            else
                            {
                                if (Moneymodelprop2 != null) { Moneymodelprop2.Delete(); }
                                Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, lockboxDict, "reward_keycard", 4.0, -15.0, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01abc", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", lockboxDict, 1.0, -1.0, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                            }
                        }
                        // The rate is set to 1.0 once more, on the same DrillSyncScene that both
                        // branches above have already set to 1.0.
                        Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                        takethingint2 = 820;
                        break;
                    }
                // Final wait state. A phase of 0 returns to 815 for another roll. The completion
                // value pays out as before, then tears down everything that 680 set up.
                case 820:
                    {
                        if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) == 0)
                        {
                            takethingint2 = 815;
                        }
                        if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1065353216)
                        {
                            // The pay bounds and the opacity test match 730, so the last box pays
                            // on the same terms as the others.
                            int lowest_possible_25_percent = (int)(Heist_Average_Pay / 25f);
                            int highest_possible_10_percent = (int)(Heist_Average_Pay / 10f);
                            if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                            {
                                increaseCurrentPay(lowest_possible_25_percent, highest_possible_10_percent);
                            }
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            someint = 0;
                            // somebool ends false here, unlike the other payout states. The next
                            // run does not read it before 700 sets it true again.
                            somebool = false;
                            // SetBagOn undoes the SetBagOff from 680. Then all four props this
                            // method spawned are deleted. The static fields still hold references
                            // afterwards, and the next run's 680 and 720 overwrite them with new
                            // props.
                            SetBagOn();
                            bagprop2.Delete();
                            drillmodelprop2.Delete();
                            Moneymodelprop2.Delete();
                            sounddissapearProp.Delete();
                            // Clearing the player's tasks ends the scene task. The cabinet's
                            // invincibility from 680 is then removed before its health is set to
                            // 0.
                            Game.Player.Character.Task.ClearAll();
                            Cabinetprop.IsInvincible = false;
                            Cabinetprop.Health = 0;
                            // Resetting to 680 and lowering PlayingAnim lets the next call start a
                            // new sequence on whatever cabinet it is given. That cabinet is added
                            // to depositlist in 680, as this one was.
                            takethingint2 = 680;
                            PlayingAnim = false;
                        }
                        break;
                    }
            }
        }

    }
}
