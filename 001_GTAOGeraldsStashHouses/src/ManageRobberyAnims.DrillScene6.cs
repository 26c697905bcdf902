/*
 * Runs a drill-and-loot sequence on a cabinet prop as a state machine. Each call handles the one
 * step held in the static takethingint6, so it must be called every tick; the marker and help text
 * it draws last for a single frame. Setup spawns a drill, a bag and a sound-emitter prop and plays
 * an "enter" scene. Then, for each of the four animation dictionaries in turn, the player holds
 * Attack to loop an "action" clip until a shared frame counter reaches TimeToDrillOpenDepositBox,
 * after which a "reward" scene plays and increaseCurrentPay is called. The last stage deletes the
 * spawned props, releases the player and resets the stage to 680.
 */
using GTA;
using GTA.Native;
using GTA.Math;
using System;
using System.Drawing;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        /// <summary>
        /// Cabinetprop is the entity every synchronized scene is placed on, using its position and
        /// rotation. dict, dict2, dict3 and dict4 supply the clips for the first, second, third and
        /// fourth drilling stage in that order. dict also supplies the opening "enter" clip. Each
        /// dictionary must contain clips named "idle", "action" and "reward", plus prop clips named
        /// with those prefixes followed by the prop model name.
        /// </summary>
        public static void DrillScene6(Prop Cabinetprop, string dict, string dict2, string dict3, string dict4)
        {
            // takethingint6 holds the current stage and is static, so it survives between calls.
            // The path is 680, 690, 700, 710, 720, 730, 740, 750, 760, 770, 780, 790, 800, 810,
            // 811, 820 and then back to 680. The 710/740/770/800 stages loop until enough drilling
            // is done. The 700/730/760/790/811 stages wait on a clip phase or a timer.
            switch (takethingint6)
            {
                // One-time setup. It only leaves this stage when at least one of the three model
                // loads below succeeds. If none passes its check, the whole case runs again on the
                // next call.
                case 680:

                    // Marks the cabinet for this frame. The same marker is redrawn every frame in
                    // each interactive stage, because a marker drawn once disappears after one
                    // frame.
                    World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), System.Drawing.Color.FromArgb(0, 0, 225));


                    // Keeps the cabinet from being destroyed while the sequence uses it as the
                    // scene anchor. Stage 820 turns this off again before zeroing the cabinet's
                    // health.
                    Cabinetprop.IsInvincible = true;
                    Cabinetprop.IsInvincible = true;

                    // All four dictionaries are handed to LoadDict here, before any scene is
                    // created, so that clips from later stages can be played by name without
                    // another load step.
                    LoadDict(dict);
                    LoadDict(dict2);
                    LoadDict(dict3);
                    LoadDict(dict4);


                    // Asks the game where and at what rotation the "enter" clip of dict would
                    // start when placed at the cabinet's position and rotation. The results are
                    // kept in two locals only.
                    GTA.Math.Vector3 animscenecoord = Function.Call<GTA.Math.Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, dict, "enter", Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 0f, 2);
                    GTA.Math.Vector3 animscenecoord2 = Function.Call<GTA.Math.Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, dict, "enter", Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 0f, 2);

                    // SetBagOff is called at setup and again in stage 820 at teardown, bracketing
                    // the time the spawned bag prop is in use.
                    SetBagOff();

                    // Records the cabinet in the shared depositlist. This case re-runs if no model
                    // loads, so in that situation the cabinet is added again on each call.
                    depositlist.Add(Cabinetprop);

                    Function.Call(Hash.REMOVE_ANIM_DICT, dict);
                    Function.Call(Hash.REMOVE_ANIM_DICT, dict2);
                    Function.Call(Hash.REMOVE_ANIM_DICT, dict3);
                    Function.Call(Hash.REMOVE_ANIM_DICT, dict4);


                    // Request(10000) asks the game to stream the drill model. The validity and
                    // CD-image checks skip spawning when the model name does not resolve. The loop
                    // then polls every 50 ms via Script.Wait until the model is loaded.
                    // Script.Wait yields to the game, so this call blocks the script, not the
                    // game.
                    Model drillmodel3 = new Model("ch_prop_vault_drill_01a");
                    drillmodel3.Request(10000);
                    if (drillmodel3.IsValid && drillmodel3.IsInCdImage)
                    {
                        while (!drillmodel3.IsLoaded) Script.Wait(50);
                        // The drill is spawned at the player's feet. Its real placement comes
                        // later from the synchronized scene it is attached to.
                        drillmodelprop2 = World.CreateProp(drillmodel3, Game.Player.Character.Position, false, false);
                        // Collision is disabled so the prop cannot push the player or cabinet
                        // while animations move it into place.
                        drillmodelprop2.IsCollisionEnabled = false;

                        // Each of the three spawn blocks sets the next stage on its own, so any
                        // single successful load is enough to move on to 690.
                        takethingint6 = 690;
                    }


                    // The bag prop is spawned the same way. It is later given the
                    // "_p_m_bag_var22_arm_s" clips in every scene.
                    Model bagmodel3 = new Model("hei_p_m_bag_var22_arm_s");
                    bagmodel3.Request(10000);
                    if (bagmodel3.IsValid && bagmodel3.IsInCdImage)
                    {
                        while (!bagmodel3.IsLoaded) Script.Wait(50);
                        bagprop2 = World.CreateProp(bagmodel3, Game.Player.Character.Position, false, false);
                        bagprop2.IsCollisionEnabled = false;

                        takethingint6 = 690;
                    }

                    // A third prop is created at the world origin. The "Drill" sound is emitted
                    // from it in the idle and reward steps, while the drill prop emits the sound
                    // during "action".
                    Model sound3 = new Model("hei_p_m_bag_var22_arm_s");
                    sound3.Request(10000);
                    if (sound3.IsValid && sound3.IsInCdImage)
                    {
                        while (!sound3.IsLoaded) Script.Wait(50);

                        sounddissapearProp = World.CreateProp(bagmodel3, new GTA.Math.Vector3(0f, 0f, 0f), false, false);
                        sounddissapearProp.IsCollisionEnabled = false;

                        takethingint6 = 690;
                    }


                    // Setup ends here. The enter scene starts on the next call, after the props
                    // exist.
                    break;





                // Plays the opening "enter" clip from dict. The player and bag share
                // DrillSyncScene. The drill plays its own enter clip on the separate scene held in
                // extra.
                case 690:

                    Function.Call(Hash.REMOVE_ANIM_DICT, dict);

                    // Both scenes are anchored at the cabinet's position and rotation, so all
                    // clips line up relative to the cabinet. The trailing 2 is the rotation-order
                    // argument and is the same in every call here.
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    // The drill plays on extra, not DrillSyncScene, so its timing is independent
                    // of the phase checks below, which only read DrillSyncScene.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dict, 1f, -1f, 0, 1148846080);
                    // The player's clip name is the bare name ("enter"). Each prop's clip is that
                    // name plus "_" plus its model name. The same pairing is used for idle, action
                    // and reward throughout.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict, "enter", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                    // Forces the player's animation to update this frame, so the new scene pose
                    // applies at once instead of one frame late.
                    Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "enter_p_m_bag_var22_arm_s", dict, 1f, -1f, 0, 1148846080);


                    // Rate 1.0 means normal speed. Action clips later use DrillSpeed instead, so
                    // drilling speed can be tuned without changing the other clips.
                    Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                    // The stage advances right away. Stage 700 does the waiting.
                    takethingint6 = 700;
                    break;


                // Waits until the enter clip has fully played. A synchronized scene's phase runs
                // from 0 to 1, so a phase of 1.0 or more means the clip is finished.
                case 700:
                    if ((Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f))
                    {

                        Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                        // someint is the drilling progress counter. It is reset here so stage one
                        // starts from zero.
                        someint = 0;
                        // somebool set to true means "the next Attack press should start the
                        // action clip at once, and no idle clip needs starting." Setting it here
                        // lets the first press begin drilling in the same frame.
                        somebool = true;
                        takethingint6 = 710;
                    }
                    break;



                // First drilling stage, using dict. While Attack is held, the action clip loops
                // and someint counts held calls. When Attack is released, an idle clip plays.
                // Progress in someint is kept across releases and only reset after a reward.
                case 710:

                    // The idle branch. It runs only when Attack is up and somebool is false, which
                    // is the state left by the action branch below. It then sets somebool to true,
                    // so idle starts once per release instead of restarting every frame.
                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {

                        if (somebool != true)



                        {

                            // The drill audio banks are requested again before every sound play.
                            // The call results are not read.
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            // myint is overwritten with the result of each sound call. During
                            // idle, the sound comes from the prop at the origin rather than from
                            // the drill.
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);





                            Function.Call(Hash.REMOVE_ANIM_DICT, dict);

                            // A fresh scene is created for every clip change. DrillSyncScene
                            // always holds the newest one, and earlier ids are not kept.
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);


                            // The idle clip runs at rate 1.0. The cabinet also joins the scene
                            // from this point, using its own "idle_..." clip.
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict, "idle", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", dict, 1f, -1f, 0, 1148846080);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", dict, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01ghi", dict, 1f, -1f, 0, 1148846080);

                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);

                            somebool = true;
                        }
                    }


                    // The marker and the help prompt are drawn on every call to this stage,
                    // whether or not Attack is held.
                    World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), System.Drawing.Color.FromArgb(0, 0, 225));





                    // Produces the text "Press ~INPUT_ATTACK~ to drill ". The game's help text
                    // shows the tilde token as the attack button.
                    DisplayHelpTextThisFrame(string.Format("Press ~{0}~ to drill ", "INPUT_ATTACK"));

                    // The drilling branch. It runs on every call while Attack is held.
                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {

                        // The action clip is restarted only after the current scene has finished
                        // (phase 1.0 or more) and at least 500 ms of game time have passed since
                        // the last restart. For example, a restart at GameTime 10000 sets the gate
                        // to 10500. A clip that ends at 10300 then waits until 10500.
                        if ((Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f))
                        {
                            if (!(Game.GameTime < TimeBetweenIsDrillingCheck))
                            {
                                // Moves the gate 500 ms ahead and sets somebool, so the block
                                // below starts a new action clip in this same call.
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }
                        }

                        // Progress counts calls made while Attack is held, not milliseconds. At 60
                        // calls per second, a TimeToDrillOpenDepositBox of 300 takes about five
                        // seconds of holding. The count keeps rising even while the action clip is
                        // between restarts.
                        someint++;

                        // somebool is true either on the first held call after a release or idle,
                        // or when the restart gate above has just opened.
                        if (somebool == true)
                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            // While drilling, the sound is emitted from the drill prop itself.
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);



                            Function.Call(Hash.REMOVE_ANIM_DICT, dict);

                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dict, 1f, -1f, 0, 1148846080);
                            // The player plays "action" on DrillSyncScene. The drill is also given
                            // the enter clip on extra just before, and then its action clip on
                            // DrillSyncScene.
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict, "action", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", dict, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", dict, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01ghi", dict, 1f, -1f, 0, 1148846080);
                            // The action clip runs at DrillSpeed, so a larger DrillSpeed makes
                            // each pass finish sooner. The phase reaches 1.0 earlier, and restarts
                            // are then limited only by the 500 ms gate.
                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                            // Cleared so the action clip is not restarted on the next held call,
                            // and so that a release triggers the idle branch.
                            somebool = false;
                        }
                    }

                    // An exact-equality check. someint rises by one per held call from 0, so any
                    // positive value is reached. A value of 0 matches before any drilling. A
                    // negative value never matches.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint6 = 720;
                    }

                    break;



                // First reward, from dict. The money bag prop is spawned here, once for all four
                // rewards, and reused by stages 750, 780 and 810.
                case 720:
                    Model moneymodel3 = new Model("ch_prop_ch_moneybag_01a");
                    moneymodel3.Request(10000);
                    // If the money model fails this check, no prop is created, and the reward
                    // clips below use whatever Moneymodelprop2 already held.
                    if (moneymodel3.IsValid && moneymodel3.IsInCdImage)
                    {
                        while (!moneymodel3.IsLoaded) Script.Wait(50);
                        Moneymodelprop2 = World.CreateProp(moneymodel3, Game.Player.Character.Position, false, false);
                        Moneymodelprop2.IsCollisionEnabled = false;
                    }



                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    // The reward sound comes from the prop at the origin, as in idle.
                    myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);




                    // Releases a dictionary given by a literal name rather than by one of the four
                    // parameters.
                    Function.Call(Hash.REMOVE_ANIM_DICT, "anim_heist @hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@");
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dict, 1f, -1f, 0, 1148846080);
                    // "reward" is played on DrillSyncScene by the player, bag, drill, cabinet and
                    // money bag together, so stage 730 can time the payout from that scene's
                    // phase.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict, "reward", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                    Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", dict, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", dict, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01ghi", dict, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", dict, 1f, -1f, 0, 1148846080);
                    Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                    // The stage advances right away. The payout waits in 730 for the reward clip
                    // to end.
                    takethingint6 = 730;

                    break;



                // Pays out after the first reward clip has finished.
                case 730:

                    if ((Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f))
                    {

                        // The two amounts passed to increaseCurrentPay are one twenty-fifth and
                        // one tenth of Heist_Average_Pay, truncated to int. For example, 100000
                        // gives 4000 and 10000. Over the four payouts that totals 16000 and 40000.
                        int takecurrentpaydifference5 = (int)(Heist_Average_Pay / 25);
                        int giveedsoverlaypaydifference5 = (int)(Heist_Average_Pay / 10);


                        // The same two amounts are computed and passed at each of the four
                        // payouts: 730, 760, 790 and 811.
                        increaseCurrentPay(takecurrentpaydifference5, giveedsoverlaypaydifference5);



                        // Two frontend sounds are played with sound id -1, so no handle is kept
                        // for them.
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");


                        // The same reset as after the enter clip: the next stage starts with zero
                        // progress, and the first Attack press starts drilling at once.
                        somebool = true;

                        someint = 0;
                        takethingint6 = 740;
                    }

                    break;

                // Second drilling stage. It is identical to 710 but takes its clips from dict2,
                // and moves to 750 when someint reaches TimeToDrillOpenDepositBox.
                case 740:

                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {
                        if (somebool != true)



                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);


                            // Each stage releases only its own dictionary before its scenes, here
                            // dict2, and then plays clips from it by name.
                            Function.Call(Hash.REMOVE_ANIM_DICT, dict2);

                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);


                            // The idle clip comes from dict2. The bag, drill and cabinet idle
                            // clips below are taken from the same dictionary so the poses match.
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict2, "idle", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", dict2, 1f, -1f, 0, 1148846080);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", dict2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01ghi", dict2, 1f, -1f, 0, 1148846080);

                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);

                            somebool = true;
                        }
                    }




                    World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), System.Drawing.Color.FromArgb(0, 0, 225));







                    DisplayHelpTextThisFrame(string.Format("Press ~{0}~ to drill ", "INPUT_ATTACK"));

                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {

                        // The same gate as in the first stage. The shared
                        // TimeBetweenIsDrillingCheck value carries over from earlier stages, but
                        // by now it lies in the past, so the first completed clip can restart at
                        // once.
                        if ((Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f))
                        {
                            if (!(Game.GameTime < TimeBetweenIsDrillingCheck))
                            {
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }
                        }

                        // someint was reset to 0 in 730, so this stage needs the full
                        // TimeToDrillOpenDepositBox count of held calls again.
                        someint++;

                        if (somebool == true)
                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);


                            Function.Call(Hash.REMOVE_ANIM_DICT, dict2);

                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dict2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict2, "action", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", dict2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", dict2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01ghi", dict2, 1f, -1f, 0, 1148846080);
                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);

                            somebool = false;

                        }

                    }

                    // The second stage's exit. When the count matches, the dict2 reward is played
                    // next.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint6 = 750;
                    }


                    break;



                // Second reward, from dict2. It runs once and goes straight to 760. No new props
                // are spawned, and the existing money bag plays its reward clip again.
                case 750:

                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);


                    // dict2 is released again before the reward scene, the same pattern as the
                    // stage before it.
                    Function.Call(Hash.REMOVE_ANIM_DICT, dict2);

                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dict2, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict2, "reward", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                    Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", dict2, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", dict2, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01ghi", dict2, 1f, -1f, 0, 1148846080);
                    // The money bag spawned in 720 is reused here.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", dict2, 1f, -1f, 0, 1148846080);
                    Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);


                    takethingint6 = 760;

                    break;


                // Pays out once the dict2 reward clip reaches phase 1.0, then resets the progress
                // counter and the start flag for the third stage.
                case 760:
                    if ((Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f))
                    {

                        // The same amounts as the first payout: Heist_Average_Pay divided by 25
                        // and by 10, each truncated to int.
                        int takecurrentpaydifference5 = (int)(Heist_Average_Pay / 25);
                        int giveedsoverlaypaydifference5 = (int)(Heist_Average_Pay / 10);


                        increaseCurrentPay(takecurrentpaydifference5, giveedsoverlaypaydifference5);



                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");


                        // With somebool set to true, the first Attack press in stage 770 starts
                        // the action clip without waiting.
                        somebool = true;

                        someint = 0;
                        takethingint6 = 770;
                    }


                    break;


                // Third drilling stage. It has the same idle, action and progress logic as 710,
                // with clips from dict3, and exits to 780.
                case 770:

                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {
                        if (somebool != true)



                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);


                            // dict3 is released before its idle scene, in the same way as the
                            // earlier stages.
                            Function.Call(Hash.REMOVE_ANIM_DICT, dict3);

                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict3, "idle", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", dict3, 1f, -1f, 0, 1148846080);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", dict3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01ghi", dict3, 1f, -1f, 0, 1148846080);

                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);

                            somebool = true;
                        }
                    }


                    World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), System.Drawing.Color.FromArgb(0, 0, 225));






                    DisplayHelpTextThisFrame(string.Format("Press ~{0}~ to drill ", "INPUT_ATTACK"));

                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {

                        if ((Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f))
                        {
                            if (!(Game.GameTime < TimeBetweenIsDrillingCheck))
                            {
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }
                        }

                        someint++;

                        if (somebool == true)
                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);



                            Function.Call(Hash.REMOVE_ANIM_DICT, dict3);

                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dict3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict3, "action", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", dict3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", dict3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01ghi", dict3, 1f, -1f, 0, 1148846080);
                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                            somebool = false;
                        }
                    }

                    // The third stage's exit. When the count matches, the dict3 reward plays next.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint6 = 780;
                    }


                    break;






                // Third reward, from dict3. It plays in one call and then moves to the phase wait
                // in 790.
                case 780:
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);


                    Function.Call(Hash.REMOVE_ANIM_DICT, dict3);

                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dict3, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict3, "reward", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                    Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", dict3, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", dict3, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01ghi", dict3, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", dict3, 1f, -1f, 0, 1148846080);
                    Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);
                    takethingint6 = 790;
                    break;









                // Third payout, after the dict3 reward clip finishes. It resets the counter and
                // the flag for the last drilling stage.
                case 790:

                    if ((Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f))
                    {

                        int takecurrentpaydifference5 = (int)(Heist_Average_Pay / 25);
                        int giveedsoverlaypaydifference5 = (int)(Heist_Average_Pay / 10);


                        increaseCurrentPay(takecurrentpaydifference5, giveedsoverlaypaydifference5);



                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");




                        somebool = true;

                        someint = 0;
                        // 800 is the last drilling stage.
                        takethingint6 = 800;
                    }
                    break;




                // Fourth drilling stage. It has the same logic as 710, with clips from dict4, and
                // exits to 810.
                case 800:

                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {
                        if (somebool != true)



                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);


                            // dict4 is released before the idle scene, as in each stage before it.
                            Function.Call(Hash.REMOVE_ANIM_DICT, dict4);

                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict4, "idle", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", dict4, 1f, -1f, 0, 1148846080);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", dict4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01ghi", dict4, 1f, -1f, 0, 1148846080);

                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);

                            somebool = true;
                        }
                    }


                    World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), System.Drawing.Color.FromArgb(0, 0, 225));






                    DisplayHelpTextThisFrame(string.Format("Press ~{0}~ to drill ", "INPUT_ATTACK"));

                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {

                        if ((Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1.0f))
                        {
                            if (!(Game.GameTime < TimeBetweenIsDrillingCheck))
                            {
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }
                        }

                        someint++;

                        if (somebool == true)
                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);


                            Function.Call(Hash.REMOVE_ANIM_DICT, dict4);

                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dict4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dict4, "action", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", dict4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", dict4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01ghi", dict4, 1f, -1f, 0, 1148846080);
                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                            somebool = false;
                        }
                    }

                    // The last drilling exit. The final reward is played next.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint6 = 810;
                    }


                    break;



                // Final reward, from dict4. Unlike the earlier rewards, every entity here plays on
                // the scene held in extra, and the payout is timed by a fixed game-time delay
                // instead of a scene phase.
                case 810:

                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);


                    // Both scenes are created at the cabinet again. DrillSyncScene only receives
                    // the rate call further down.
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    // The player, bag, drill, cabinet and money bag all join extra in this final
                    // reward.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, extra, dict4, "reward", 4f, -15f, 1 | 4 | 8 | 256 | 1024 | 2048, 16, 1148846080, 0);
                    Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, extra, "reward_p_m_bag_var22_arm_s", dict4, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "reward_ch_prop_vault_drill_01a", dict4, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, extra, "reward_ch_prop_ch_sec_cabinet_01ghi", dict4, 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, extra, "reward_ch_prop_ch_moneybag_01a", dict4, 1f, -1f, 0, 1148846080);
                    // The rate is set on DrillSyncScene. The scene carrying the reward clips keeps
                    // whatever rate it was created with.
                    Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1.0f);





                    // Game.GameTime is in milliseconds, so the payout comes about four seconds
                    // later. For example, a start at 20000 pays on the first call after 24000.
                    timer1 = Game.GameTime + 4000;
                    takethingint6 = 811;
                    break;




                // Waits for the timer set in 810. The comparison is strictly greater than, so the
                // payout happens on the first call after the deadline, not at it.
                case 811:

                    // The fourth and last payout uses the same amounts as the other three.
                    if (Game.GameTime > timer1)
                    {

                        int takecurrentpaydifference5 = (int)(Heist_Average_Pay / 25);
                        int giveedsoverlaypaydifference5 = (int)(Heist_Average_Pay / 10);


                        // This is the last of four payouts per run. With Heist_Average_Pay at
                        // 50000, each call passes 2000 and 5000.
                        increaseCurrentPay(takecurrentpaydifference5, giveedsoverlaypaydifference5);




                        // The cash sounds for this payout are played in 820 rather than here, one
                        // call later.
                        takethingint6 = 820;
                    }

                    break;



                // Teardown. It plays the cash sounds, clears the shared counter and flag, deletes
                // the four spawned props, stops the player's tasks, and returns the state to 680.
                case 820:
                    Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                    Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                    someint = 0;
                    somebool = false;

                    // SetBagOff runs before the bag prop is deleted, mirroring the call made
                    // during setup.
                    SetBagOff();
                    // All four props created by this sequence are deleted. The deletes run without
                    // any null check, so each prop field must hold a spawned prop by this point.
                    bagprop2.Delete();
                    drillmodelprop2.Delete();
                    Moneymodelprop2.Delete();
                    sounddissapearProp.Delete();
                    // Clears the player's tasks, which ends the synchronized scene task given in
                    // the last reward.
                    Game.Player.Character.Task.ClearAll();
                    // Returning to 680 means that another call would repeat the full setup,
                    // spawning new props and adding the cabinet to depositlist again.
                    takethingint6 = 680;
                    // PlayingAnim is cleared here and is not set anywhere in this method.
                    PlayingAnim = false;
                    // Invincibility is removed first, undoing the flag set in 680, and the
                    // cabinet's health is then set to zero.
                    Cabinetprop.IsInvincible = false;
                    Cabinetprop.Health = 0;


                    break;



            }

        }
    }
}
