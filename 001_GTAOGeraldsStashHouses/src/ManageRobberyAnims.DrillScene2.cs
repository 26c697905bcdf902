/*
 * Drives the lockbox-drilling sequence on one cabinet prop as a state machine held in the static
 * field takethingint2, doing the work of one state per call and then returning. A run goes from
 * setup (680) through the enter clip (690, 700). It then passes through four rounds, one for each
 * of the lockbox_01 to lockbox_04 animation dictionaries, and each round has a
 * hold-attack-to-drill state (710, 740, 770, 800), a reward-clip state (720, 750, 780, 810) and a
 * payout state (730, 760, 790, 820). The last payout cleans up and sets the state back to 680. The
 * helper props, both synchronized-scene IDs, the held-call counter someint, the clip-switch flag
 * somebool and the restart timer are static fields that every state reads and writes, so the same
 * cabinet has to be passed on every call of a run. Waits for a clip to end are polls of
 * GET_SYNCHRONIZED_SCENE_PHASE spread over calls; only the model loading in state 680 waits inside
 * a single call.
 */
using System.Drawing;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        /// <summary>
        /// Has to be called again and again with the same cabinet prop until a run finishes,
        /// because each call only handles the current value of takethingint2 and returns. Every
        /// synchronized scene in this method is anchored to the cabinet's position and rotation at
        /// the moment that scene is created, so moving the cabinet during a run moves the next
        /// clip's origin. The cabinet passed in is made invincible at the start, animated in every
        /// idle, action and reward clip, and has its health set to 0 at the end.
        /// </summary>
        public static void DrillScene2(Prop Cabinetprop)
        {
            // takethingint2 has to hold 680 before the first call of a run. The states are spaced
            // ten apart from 680 to 820, and any other value matches no case, so the call then
            // does nothing at all.
            switch (takethingint2)
            {
                // Setup state: protects the cabinet for the whole run, hides the player's own bag,
                // registers the cabinet in depositlist, requests the animation dictionaries and
                // spawns the helper props that the later states animate and play sounds from.
                case 680:
                    // Invincibility set here stays on through all four lockboxes; state 820 turns
                    // it off right before it sets the cabinet's health to 0.
                    Cabinetprop.IsInvincible = true;
                    Cabinetprop.IsInvincible = true;
                    var spawninthispos =
                        Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@",
                            "enter", Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                            Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 0f, 2);
                    var spawninthispos2 =
                        Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION,
                            "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", "enter",
                            Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                            Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 0f, 2);

                    // SetBagOff is paired with SetBagOn in state 820, and that call runs only once
                    // the fourth payout has completed. A run that stops earlier therefore leaves
                    // the player's bag hidden.
                    SetBagOff();
                    // This Add runs on every call made while the state is 680. If none of the
                    // three model checks below passes, the state does not move, and the next call
                    // adds the same cabinet to depositlist again.
                    depositlist.Add(Cabinetprop);

                    // All four lockbox dictionaries are requested here, ahead of the states that
                    // use lockbox_02 to lockbox_04. Later states request their own dictionary
                    // again right before use, and nothing in this method waits for a dictionary to
                    // finish loading.
                    Function.Call(Hash.REQUEST_ANIM_DICT,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@");
                    Function.Call(Hash.REQUEST_ANIM_DICT,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@");
                    Function.Call(Hash.REQUEST_ANIM_DICT,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@");
                    Function.Call(Hash.REQUEST_ANIM_DICT,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@");
                    // The drill prop created from this model is animated in every enter, idle,
                    // action and reward clip, and it is the sound source while the attack control
                    // is held.
                    var Drillmodel = new Model("ch_prop_vault_drill_01a");
                    // Request with 10000 starts the load. The loop below then yields in 50 ms
                    // steps with no upper limit of its own, so this call does not return until the
                    // model reports loaded.
                    Drillmodel.Request(10000);
                    // IsValid and IsInCdImage skip models the game cannot provide. When they fail,
                    // drillmodelprop2 keeps whatever it held before and this block does not change
                    // the state.
                    if (Drillmodel.IsValid && Drillmodel.IsInCdImage)
                    {
                        while (!Drillmodel.IsLoaded)
                            Script.Wait(50);
                        // Created at the player's position with collision turned off on the next
                        // line. Its placement from then on comes from the synchronized clips
                        // played on it relative to the cabinet.
                        drillmodelprop2 = World.CreateProp(Drillmodel, Game.Player.Character.Position, false, false);
                        drillmodelprop2.IsCollisionEnabled = false;
                        // The same move to 690 is repeated in each of the three spawn blocks, so
                        // one model that passes its check is enough to leave the setup state.
                        takethingint2 = 690;
                    }

                    // This bag prop plays the bag's part in every clip while the player's own bag
                    // is hidden by SetBagOff. It is deleted in state 820.
                    var backbagmodelprop = new Model("hei_p_m_bag_var22_arm_s");
                    backbagmodelprop.Request(10000);
                    if (backbagmodelprop.IsValid && backbagmodelprop.IsInCdImage)
                    {
                        while (!backbagmodelprop.IsLoaded)
                            Script.Wait(50);
                        // Spawned at the player's position like the drill, and also with collision
                        // off, so it does not push against the player or the cabinet while the
                        // clips run.
                        bagprop2 = World.CreateProp(backbagmodelprop, Game.Player.Character.Position, false, false);
                        bagprop2.IsCollisionEnabled = false;
                        takethingint2 = 690;
                    }

                    // A second prop of the same bag model, placed at the world origin (0, 0, 0)
                    // with collision off. In this method it serves only as the source entity for
                    // the drill sound in the idle branches and at the start of each reward clip,
                    // and it is deleted in state 820.
                    var objectmodel = new Model("hei_p_m_bag_var22_arm_s");
                    objectmodel.Request(10000);
                    if (objectmodel.IsValid && objectmodel.IsInCdImage)
                    {
                        while (!objectmodel.IsLoaded)
                            Script.Wait(50);
                        sounddissapearProp = World.CreateProp(objectmodel, new Vector3(0.0f, 0.0f, 0.0f), false, false);
                        sounddissapearProp.IsCollisionEnabled = false;
                        takethingint2 = 690;
                    }

                    // The state stays 680 if none of the models could be spawned, so the whole
                    // setup is tried again on the next call.
                    break;
                // Enter state: starts the enter clip for the player, the bag and the drill, then
                // moves straight on. The wait for that clip to end happens in 700.
                case 690:
                    // Only the lockbox_01 dictionary is requested again here, because it is the
                    // only one the enter, idle, action and reward clips of the first round use.
                    Function.Call(Hash.REQUEST_ANIM_DICT,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@");

                    // DrillSyncScene is the scene whose phase every later wait and restart check
                    // reads. Here it carries the player and the bag.
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X,
                        Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X,
                        Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                    // extra is a second scene with the same origin and rotation. Here it carries
                    // only the drill's enter clip, so the drill's timing is kept apart from the
                    // phase that state 700 checks.
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X,
                        Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X,
                        Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra,
                        "enter_ch_prop_vault_drill_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0, 1148846080);

                    // Because the player's enter clip plays on DrillSyncScene, it is the clip
                    // whose end releases state 700.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@",
                        "enter",
                        4f,
                        -15f,
                        3341,
                        0x10,
                        1148846080,
                        0);
                    // The same native, called only by its hash, is called on the player right
                    // after every TASK_SYNCHRONIZED_SCENE in this method.
                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                        "enter_p_m_bag_var22_arm_s",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0, 1148846080);

                    // A rate of 1 plays the enter clip at normal speed; only the action clips in
                    // the drilling states use DrillSpeed.
                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                    takethingint2 = 700;

                    break;

                // Polls once per call until the enter scene reaches phase 1.0, its end, and then
                // prepares the counters for the first drilling round.
                case 700:
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f)
                    {
                        Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                        // someint counts the calls during which attack is held in a drilling
                        // state, and each round ends when it equals TimeToDrillOpenDepositBox. It
                        // starts from 0 for every lockbox.
                        someint = 0;
                        // somebool starts as true, so releasing attack does not start the idle
                        // clip yet. The first press then starts the action clip at once, because
                        // the held branch starts a clip whenever somebool is true.
                        somebool = true;
                        takethingint2 = 710;
                    }

                    break;

                // First drilling round, with the lockbox_01 dictionary. Each call may switch to
                // the idle clip on release, may start or restart the action clip while attack is
                // held, counts held calls, and moves to the reward state once the count is
                // reached.
                case 710:
                    // Idle branch: it runs only on a call where attack is released and the action
                    // clip was the last one started (somebool false). The idle scene is therefore
                    // created once per release rather than on every released call.
                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {
                        if (!somebool)
                        {
                            // Audio banks are requested again before every sound in this method,
                            // and the return of each request is not checked before the sound
                            // plays.
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK,
                                "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            // This idle-time drill sound comes from the helper prop at the world
                            // origin, not from the drill. The value returned goes into myint and
                            // is overwritten by every later sound call.
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp,
                                "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                            Function.Call(Hash.REQUEST_ANIM_DICT,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@");
                            // A new pair of scenes is created each time the clip changes. The
                            // previous IDs in DrillSyncScene and extra are overwritten, and
                            // nothing here releases them.
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            // The idle clip is put on the player, bag, drill and cabinet through
                            // the one scene, DrillSyncScene, so all four start it on the same
                            // phase.
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", "idle", 4f,
                                -15f, 3341, 0x10, 1148846080, 0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                                "idle_p_m_bag_var22_arm_s",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2,
                                DrillSyncScene, "idle_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop,
                                DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01abc",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0,
                                1148846080);
                            // Idle plays at rate 1 whatever DrillSpeed is set to.
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            // Setting somebool to true stops this branch from running again on the
                            // next released call, and it lets the next press start the action clip
                            // without waiting for the restart check.
                            somebool = true;
                        }
                    }

                    // The marker and the help prompt are drawn on every call in this state,
                    // pressed or not, at the cabinet's position on that call. Color.FromArgb with
                    // three arguments gives an opaque blue.
                    World.DrawMarker(MarkerType.VerticalCylinder,
                        new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        Color.FromArgb(0, 0, 225));
                    // The game replaces ~INPUT_ATTACK~ with the button bound to the attack
                    // control.
                    DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");
                    // Held branch. While attack stays held, the action clip restarts only after
                    // its scene has reached phase 1.0 and at least 500 ms of game time have passed
                    // since the last restart; otherwise the running clip is left alone.
                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {
                        // This phase check reads whichever scene was created last, which is the
                        // action scene while drilling continues and the idle scene on the first
                        // press after a release.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f)
                            if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                            {
                                // Example: a restart allowed at GameTime 12000 pushes the earliest
                                // next one to 12500. Even if a high DrillSpeed lets the clip end
                                // sooner, it is not restarted before then.
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }

                        // Progress counts held calls, not milliseconds, and it is kept across
                        // releases. With TimeToDrillOpenDepositBox at 300, for instance, the round
                        // ends on the 300th held call, however those calls are split between
                        // presses.
                        someint += 1;
                        // somebool is true on the first press after a release, or after the
                        // restart check above has passed. Either way the action clip starts once
                        // here, and clearing the flag leaves that clip running on the following
                        // held calls.
                        if (somebool)
                        {
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK,
                                "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            // While attack is held, the drill sound comes from the drill prop
                            // itself rather than from the helper prop at the origin.
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2,
                                "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                            Function.Call(Hash.REQUEST_ANIM_DICT,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@");
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            // The drill's enter clip goes on extra, and its action clip is then
                            // put on DrillSyncScene further down. The player, bag and cabinet are
                            // given clips on DrillSyncScene only.
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra,
                                "enter_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@",
                                "action",
                                4f,
                                -15f,
                                3341,
                                0x10,
                                1148846080,
                                0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                                "action_p_m_bag_var22_arm_s",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2,
                                DrillSyncScene, "action_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop,
                                DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01abc",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0,
                                1148846080);
                            // DrillSpeed is the playback rate of the action scene, and it also
                            // sets how soon that scene's phase reaches 1.0 for the restart check.
                            // For example, 2 plays the clip at double speed and lets the phase
                            // condition pass in half the time.
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                            somebool = false;
                        }
                    }

                    // This check runs on every call, whether attack is pressed or not. Because
                    // someint starts at 0 and grows by one per held call, the round ends on the
                    // held call where the count first equals the target.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint2 = 720;
                    }

                    break;

                // 2nd stage from here

                case 720:
                    // Reward state for lockbox_01: spawns the money bag prop and plays the reward
                    // clip on the player, bag, drill, cabinet and money bag, then moves to 730 in
                    // the same call. The money bag is created only here; the reward states of the
                    // later rounds reuse Moneymodelprop2.
                    var Drillmodel3 = new Model("ch_prop_ch_moneybag_01a");
                    Drillmodel3.Request(10000);
                    // If the money bag model fails this check, no new prop is created and
                    // Moneymodelprop2 keeps its earlier value for the reward clips below and in
                    // the later rounds.
                    if (Drillmodel3.IsValid && Drillmodel3.IsInCdImage)
                    {
                        while (!Drillmodel3.IsLoaded)
                            Script.Wait(50);
                        Moneymodelprop2 = World.CreateProp(Drillmodel3, Game.Player.Character.Position, false, false);
                        Moneymodelprop2.IsCollisionEnabled = false;
                    }

                    // Banks are requested again so the drill sound can start from the helper prop
                    // at the origin as the reward clip begins.
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp,
                        "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                    // The lockbox_01 dictionary was already requested in 680 and 690; it is
                    // requested once more right before the reward clip uses it.
                    Function.Call(Hash.REQUEST_ANIM_DICT,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@");
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X,
                        Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X,
                        Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X,
                        Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X,
                        Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    // As in the held branch, the drill gets its enter clip on extra before its
                    // reward clip on DrillSyncScene.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra,
                        "enter_ch_prop_vault_drill_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0, 1148846080);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@",
                        "reward",
                        4f,
                        -15f,
                        3341,
                        0x10,
                        1148846080,
                        0);
                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                        "reward_p_m_bag_var22_arm_s",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene,
                        "reward_ch_prop_vault_drill_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene,
                        "reward_ch_prop_ch_sec_cabinet_01abc",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0, 1148846080);
                    // The money bag's clip plays on the same scene as the player's reward clip,
                    // which keeps the two in time.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene,
                        "reward_ch_prop_ch_moneybag_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@", 1f, -1f, 0, 1148846080);

                    // The reward clip starts at rate 1 and is not waited on here; state 730 polls
                    // its phase.
                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                    takethingint2 = 730;
                    break;

                // Payout state: once the reward scene ends, it pays for one lockbox, plays the
                // cash counter sounds and resets the counters for the lockbox_02 round.
                case 730:
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f)
                    {
                        // The bounds are fractions of Heist_Average_Pay, truncated toward zero by
                        // the int cast. With 100000 the bounds are 4000 and 10000; with 1234 they
                        // are 49 and 123.
                        var minLoot = (int) (Heist_Average_Pay / 25f);
                        var maxLoot = (int) (Heist_Average_Pay / 10f);
                        // increaseCurrentPay receives the lower bound first and the upper bound
                        // second. This payout runs once per lockbox, four times per run.
                        increaseCurrentPay(minLoot, maxLoot);
                        // Both frontend sounds use -1 as the sound id, so no handle is kept for
                        // either of them.
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1,
                            "REMOTE_PLYR_CASH_COUNTER_INCREASE",
                            "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1,
                            "REMOTE_PLYR_CASH_COUNTER_COMPLETE",
                            "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                        // Same reset as in 700: the first press in 740 starts the lockbox_02
                        // action clip at once, and the held count starts again from 0.
                        somebool = true;
                        someint = 0;
                        takethingint2 = 740;
                    }

                    break;

                // Second drilling round: the same release, hold and count logic as 710, but every
                // scene uses the lockbox_02 dictionary, and reaching the target moves to 750.
                case 740:
                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {
                        if (!somebool)
                        {
                            // Same bank requests as in the lockbox_01 idle branch; the idle sound
                            // again comes from the helper prop at the origin.
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK,
                                "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp,
                                "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                            // Only the dictionary changes between rounds. The clip names (enter,
                            // idle, action, reward and their prop variants) are the same in all
                            // four.
                            Function.Call(Hash.REQUEST_ANIM_DICT,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@");
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            // lockbox_02 idle clip for the player; the bag, drill and cabinet
                            // follow on the same scene, again at rate 1.
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", "idle", 4f,
                                -15f, 3341, 0x10, 1148846080, 0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                                "idle_p_m_bag_var22_arm_s",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2,
                                DrillSyncScene, "idle_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop,
                                DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01abc",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            // Marks the idle clip as started so the released branch runs once per
                            // release in this round too.
                            somebool = true;
                        }
                    }

                    // The marker and prompt stay on screen for the whole round, including while
                    // the action clip is running.
                    World.DrawMarker(MarkerType.VerticalCylinder,
                        new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        Color.FromArgb(0, 0, 225));
                    DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");
                    // The restart gate works as in 710: phase 1.0 on the last created scene plus
                    // the 500 ms spacing tracked in TimeBetweenIsDrillingCheck.
                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f)
                            if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                            {
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }

                        // The count was reset to 0 in 730, so held calls from lockbox_01 do not
                        // shorten this round.
                        someint += 1;
                        if (somebool)
                        {
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK,
                                "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            // Drilling sound from the drill prop, as in the first round's held
                            // branch.
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2,
                                "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                            Function.Call(Hash.REQUEST_ANIM_DICT,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@");
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            // As before, the drill's enter clip goes on extra and its lockbox_02
                            // action clip on DrillSyncScene below.
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra,
                                "enter_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@",
                                "action",
                                4f,
                                -15f,
                                3341,
                                0x10,
                                1148846080,
                                0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                                "action_p_m_bag_var22_arm_s",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2,
                                DrillSyncScene, "action_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop,
                                DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01abc",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0,
                                1148846080);
                            // The action rate comes from the same DrillSpeed as in every other
                            // round, so all four lockboxes drill at one speed.
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                            somebool = false;
                        }
                    }

                    // Reaching the target moves to the lockbox_02 reward state; the count is next
                    // reset in 760.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint2 = 750;
                    }

                    break;

                case 750:
                    // Reward for lockbox_02: mirrors 720, except that no new money bag is spawned
                    // and the prop created there is reused.
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    // The drill sound at the start of the reward clip again comes from the helper
                    // prop at the origin.
                    myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp,
                        "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                    Function.Call(Hash.REQUEST_ANIM_DICT,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@");
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X,
                        Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X,
                        Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X,
                        Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X,
                        Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    // Drill enter clip on extra, then the reward clips for all five entities on
                    // DrillSyncScene.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra,
                        "enter_ch_prop_vault_drill_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0, 1148846080);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@",
                        "reward",
                        4f,
                        -15f,
                        3341,
                        0x10,
                        1148846080,
                        0);
                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                        "reward_p_m_bag_var22_arm_s",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene,
                        "reward_ch_prop_vault_drill_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene,
                        "reward_ch_prop_ch_sec_cabinet_01abc",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0, 1148846080);
                    // The money bag from 720 is animated again here with the lockbox_02 reward
                    // clip.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene,
                        "reward_ch_prop_ch_moneybag_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_02@male@", 1f, -1f, 0, 1148846080);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                    // Moves on at once; state 760 waits for this reward scene to end.
                    takethingint2 = 760;
                    break;

                case 760:
                    // Second payout. It is released by the phase of the lockbox_02 reward scene,
                    // then the counters are reset for lockbox_03.
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f)
                    {
                        // The bounds are recomputed from Heist_Average_Pay at each payout, so a
                        // change to that value between lockboxes changes the later bounds.
                        var minLoot = (int) (Heist_Average_Pay / 25f);
                        var maxLoot = (int) (Heist_Average_Pay / 10f);
                        // Same call and bound order as the first payout.
                        increaseCurrentPay(minLoot, maxLoot);
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1,
                            "REMOTE_PLYR_CASH_COUNTER_INCREASE",
                            "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1,
                            "REMOTE_PLYR_CASH_COUNTER_COMPLETE",
                            "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                        // Same reset as in 730, ahead of the lockbox_03 round.
                        somebool = true;
                        someint = 0;
                        takethingint2 = 770;
                    }

                    break;

                case 770:
                    // Third drilling round, with the lockbox_03 dictionary; the flow matches 710
                    // and 740, and reaching the target leads to 780.
                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {
                        if (!somebool)
                        {
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK,
                                "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp,
                                "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                            // The lockbox_03 dictionary, first requested in 680, is requested
                            // again before its idle clip is used.
                            Function.Call(Hash.REQUEST_ANIM_DICT,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@");
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            // lockbox_03 idle clip for the player; the bag, drill and cabinet take
                            // their idle variants on the same scene.
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", "idle", 4f,
                                -15f, 3341, 0x10, 1148846080, 0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                                "idle_p_m_bag_var22_arm_s",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2,
                                DrillSyncScene, "idle_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop,
                                DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01abc",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            somebool = true;
                        }
                    }

                    // Drawn on every call of this round at the cabinet's position.
                    World.DrawMarker(MarkerType.VerticalCylinder,
                        new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        Color.FromArgb(0, 0, 225));
                    DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");
                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {
                        // The 500 ms spacing is the same timer field in every round, so a restart
                        // in one round can delay the first restart check of the next by up to half
                        // a second.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f)
                            if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                            {
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }

                        // The count started from 0 in 760.
                        someint += 1;
                        if (somebool)
                        {
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK,
                                "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            // While attack is held, the drill prop is the sound source.
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2,
                                "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                            Function.Call(Hash.REQUEST_ANIM_DICT,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@");
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            // Drill enter clip on extra, then the lockbox_03 action clips on
                            // DrillSyncScene.
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra,
                                "enter_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@",
                                "action",
                                4f,
                                -15f,
                                3341,
                                0x10,
                                1148846080,
                                0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                                "action_p_m_bag_var22_arm_s",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2,
                                DrillSyncScene, "action_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop,
                                DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01abc",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0,
                                1148846080);
                            // Action clip rate from DrillSpeed; somebool is cleared next so the
                            // clip keeps running until the restart check passes.
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                            somebool = false;
                        }
                    }

                    // Reaching the target moves to the lockbox_03 reward state.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint2 = 780;
                    }

                    break;

                case 780:
                    // Reward for lockbox_03, following the same steps as 720 and 750 and reusing
                    // the money bag prop.
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    // The reward-time drill sound comes from the helper prop at the origin, as in
                    // the earlier reward states.
                    myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp,
                        "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                    Function.Call(Hash.REQUEST_ANIM_DICT,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@");
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X,
                        Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X,
                        Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X,
                        Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X,
                        Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    // Drill enter clip on extra before the reward clips on DrillSyncScene.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra,
                        "enter_ch_prop_vault_drill_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0, 1148846080);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@",
                        "reward",
                        4f,
                        -15f,
                        3341,
                        0x10,
                        1148846080,
                        0);
                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                        "reward_p_m_bag_var22_arm_s",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene,
                        "reward_ch_prop_vault_drill_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene,
                        "reward_ch_prop_ch_sec_cabinet_01abc",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0, 1148846080);
                    // The money bag joins the lockbox_03 reward clip on DrillSyncScene.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene,
                        "reward_ch_prop_ch_moneybag_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_03@male@", 1f, -1f, 0, 1148846080);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                    // Moves on at once; 790 waits for the reward scene.
                    takethingint2 = 790;
                    break;

                case 790:
                    // Third payout; afterwards the counters are reset for the final round.
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f)
                    {
                        // Same bounds as the earlier payouts, computed from the current
                        // Heist_Average_Pay.
                        var minLoot = (int) (Heist_Average_Pay / 25f);
                        var maxLoot = (int) (Heist_Average_Pay / 10f);
                        increaseCurrentPay(minLoot, maxLoot);
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1,
                            "REMOTE_PLYR_CASH_COUNTER_INCREASE",
                            "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1,
                            "REMOTE_PLYR_CASH_COUNTER_COMPLETE",
                            "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                        // The flag and the count reset as after the earlier payouts, so the first
                        // press in 800 starts the action clip immediately.
                        somebool = true;
                        someint = 0;
                        takethingint2 = 800;
                    }

                    break;

                case 800:
                    // Fourth and last drilling round, with the lockbox_04 dictionary; reaching the
                    // target leads to 810, and no further drilling round follows.
                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {
                        if (!somebool)
                        {
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK,
                                "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp,
                                "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                            // The lockbox_04 dictionary, first requested in 680, is requested
                            // again before its idle clip is used.
                            Function.Call(Hash.REQUEST_ANIM_DICT,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@");
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            // lockbox_04 idle clip for the player; the bag, drill and cabinet idle
                            // on the same scene.
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", "idle", 4f,
                                -15f, 3341, 0x10, 1148846080, 0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                                "idle_p_m_bag_var22_arm_s",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2,
                                DrillSyncScene, "idle_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop,
                                DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01abc",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            somebool = true;
                        }
                    }

                    // The prompt and marker are drawn for the final round as in the others.
                    World.DrawMarker(MarkerType.VerticalCylinder,
                        new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        new Vector3(0.0f, 0.0f, 0.0f),
                        Color.FromArgb(0, 0, 225));
                    DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");
                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {
                        // Same restart gate as the earlier rounds, using the shared
                        // TimeBetweenIsDrillingCheck.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f)
                            if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                            {
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }

                        // The count started from 0 in 790.
                        someint += 1;
                        if (somebool)
                        {
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL",
                                false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK,
                                "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2,
                                "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                            Function.Call(Hash.REQUEST_ANIM_DICT,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@");
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE,
                                Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z,
                                Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            // Drill enter clip on extra, then the lockbox_04 action clips on
                            // DrillSyncScene.
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra,
                                "enter_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@",
                                "action",
                                4f,
                                -15f,
                                3341,
                                0x10,
                                1148846080,
                                0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                                "action_p_m_bag_var22_arm_s",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2,
                                DrillSyncScene, "action_ch_prop_vault_drill_01a",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0,
                                1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop,
                                DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01abc",
                                "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0,
                                1148846080);
                            // Action clip at DrillSpeed, as in all rounds.
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                            somebool = false;
                        }
                    }

                    // Reaching the target moves to the final reward state.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint2 = 810;
                    }

                    break;

                case 810:
                    // Final reward, for lockbox_04, started from the same kind of sound and scene
                    // setup as the earlier reward states.
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    // Reward-time drill sound from the helper prop at the origin.
                    myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp,
                        "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                    Function.Call(Hash.REQUEST_ANIM_DICT,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@");
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X,
                        Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X,
                        Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X,
                        Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X,
                        Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    // The drill's enter clip on extra.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra,
                        "enter_ch_prop_vault_drill_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0, 1148846080);

                    // The player's lockbox_04 reward clip plays on DrillSyncScene, and it is the
                    // clip whose phase state 820 waits on.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene,
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@",
                        "reward",
                        4f,
                        -15f,
                        3341,
                        0x10,
                        1148846080,
                        0);
                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene,
                        "reward_p_m_bag_var22_arm_s",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra,
                        "reward_ch_prop_vault_drill_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, extra,
                        "reward_ch_prop_ch_sec_cabinet_01abc",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, extra,
                        "reward_ch_prop_ch_moneybag_01a",
                        "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_04@male@", 1f, -1f, 0, 1148846080);

                    // Sets rate 1 on DrillSyncScene, the scene whose phase state 820 polls.
                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                    // Moves on at once; 820 waits for the scene to end before it pays and cleans
                    // up.
                    takethingint2 = 820;
                    break;

                case 820:
                    // Final payout and cleanup. Once the last reward scene ends, it pays the
                    // fourth share, restores the player's bag, deletes every helper prop, clears
                    // the player's tasks, marks the current crate entry as looted and returns the
                    // state to 680.
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f)
                    {
                        // Fourth and last use of the same bounds, giving one payout per lockbox in
                        // each run.
                        var minLoot = (int) (Heist_Average_Pay / 25f);
                        var maxLoot = (int) (Heist_Average_Pay / 10f);
                        increaseCurrentPay(minLoot, maxLoot);
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1,
                            "REMOTE_PLYR_CASH_COUNTER_INCREASE",
                            "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1,
                            "REMOTE_PLYR_CASH_COUNTER_COMPLETE",
                            "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                        // somebool is cleared here, while the earlier payouts set it. State 680
                        // does not touch it, and state 700 sets it again before the next run's
                        // first drilling round.
                        someint = 0;
                        somebool = false;
                        // SetBagOn undoes the SetBagOff from 680 before the bag prop that stood in
                        // for it during the clips is deleted.
                        SetBagOn();
                        // All four helper props are deleted, including the money bag from 720. The
                        // next run's state 680 spawns new drill, bag and sound props.
                        bagprop2.Delete();
                        drillmodelprop2.Delete();
                        Moneymodelprop2.Delete();
                        sounddissapearProp.Delete();
                        // Clearing all tasks ends the player's synchronized-scene task right away,
                        // without waiting for any clip.
                        Game.Player.Character.Task.ClearAll();
                        // CurrentLootTarget selects the Crate_Valuables entry that gets flagged.
                        // In this method the flag is set only here, after the fourth payout, so a
                        // run that stops earlier leaves it unset.
                        Crate_Valuables[CurrentLootTarget].GotValuables = true;
                        // The invincibility turned on in 680 is lifted before the cabinet's health
                        // is set to 0 on the next line.
                        Cabinetprop.IsInvincible = false;
                        Cabinetprop.Health = 0;
                        // Back to 680, so a later call starts a whole new run, adding the passed
                        // cabinet to depositlist again and spawning new props.
                        takethingint2 = 680;
                        // PlayingAnim is cleared only here in this method, as the last step of a
                        // run.
                        PlayingAnim = false;
                    }

                    break;
            }
        }
    }
}
