/*
 * Runs a lockbox-drilling sequence at a cabinet prop as a state machine driven by the shared field
 * takethingint5, using synchronized scenes for the player, a bag, a drill and the cabinet. State
 * 680 spawns the props. The next states play an enter clip, and then each of four lockboxes goes
 * through a hold-Attack drilling loop, a random reveal and a payout, in states 710-730, 740-760,
 * 770-790 and 800-820. The steps share state through fields: DrillSyncScene and extra hold scene
 * handles, someint counts calls made with Attack held, somebool decides when the action clip
 * restarts, and the props persist between calls. Each call changes the state at most once, so the
 * method must be called repeatedly with the same cabinet until the last stage deletes the props,
 * sets the cabinet's health to 0 and returns to 680.
 */
using System.Drawing;
using System.Media;
using GTA;
using GTA.UI;
using GTA.Math;
using GTA.Native;
using System.Windows;
using System.Windows.Forms;
using GTA.NaturalMotion;
using SmartAIGuards;


namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {

        /// <summary>
        /// Takes the cabinet being drilled and advances the sequence by at most one state per call.
        /// The cabinet's position and rotation anchor every scene created here, so the same prop
        /// must be passed on every call from 680 through 820. Because the method is static, all the
        /// props, handles and counters it reads and writes are static fields shared with the rest
        /// of ManageRobberyAnims.
        /// </summary>
        public static void DrillScene5_XM3(Prop Cabinetprop)
        {
            // One dictionary per lockbox, used in order: the first for the enter clip and states
            // 710-730, the second for 740-760, the third for 770-790 and the fourth for 800-820.
            // The code looks up idle, action, no_reward, reward and reward_keycard clips in each
            // one, naming entity clips as the clip name followed by the model name.
            string animationDict = "anim@scripted@cbr5@ig3_drill_box@pattern_02@lockbox_01@male@";
            string animationDict2 = "anim@scripted@cbr5@ig3_drill_box@pattern_02@lockbox_02@male@";
            string animationDict3 = "anim@scripted@cbr5@ig3_drill_box@pattern_02@lockbox_03@male@";
            string animationDict4 = "anim@scripted@cbr5@ig3_drill_box@pattern_02@lockbox_04@male@";

            // These four LoadDict calls run on every call before the switch, whatever the current
            // state, including states that use only one of the dictionaries.
            LoadDict(animationDict);
            LoadDict(animationDict2);
            LoadDict(animationDict3);
            LoadDict(animationDict4);

            // takethingint5 holds the state. Only the listed values do anything, so any other
            // value makes the call a no-op apart from the LoadDict calls above. 680 is the entry
            // point, and 820 returns control to 680 when it finishes.
            switch (takethingint5)
            {
                case 680:
                    {
                        // PlayingAnim stays true from here until the final stage clears it. The
                        // cabinet is made invincible for the same span, so it cannot be destroyed
                        // while drilling is in progress; the last stage lifts this and then sets
                        // its health to 0.
                        PlayingAnim = true;
                        Cabinetprop.IsInvincible = true;

                        Cabinetprop.IsInvincible = true;

                        // The dictionaries go through LoadDict again here. They are also requested
                        // with REQUEST_ANIM_DICT below, before any scene in the later states uses
                        // them.
                        LoadDict(animationDict);
                        LoadDict(animationDict2);
                        LoadDict(animationDict3);
                        LoadDict(animationDict4);


                        // Asks the engine where the player's root would start, in position and
                        // rotation, for the enter clip of the first dictionary when the clip is
                        // anchored at the cabinet's position and rotation. It uses the same
                        // rotation order 2 that every synchronized scene in this method passes.
                        Vector3 sceneDrillPos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, animationDict, "enter", Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 0f, 2);
                        Vector3 sceneDrillRot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, animationDict, "enter", Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 0f, 2);

                        // SetBagOff runs once at setup, and the final stage calls SetBagOn. The
                        // two calls bracket the whole drilling sequence.
                        SetBagOff();

                        // The cabinet is recorded in depositlist during setup. If none of the
                        // three models below passes its check, the state stays 680, and the next
                        // call repeats this step and adds the same cabinet again.
                        depositlist.Add(Cabinetprop);

                        Function.Call(Hash.REQUEST_ANIM_DICT, animationDict);
                        Function.Call(Hash.REQUEST_ANIM_DICT, animationDict2);
                        Function.Call(Hash.REQUEST_ANIM_DICT, animationDict3);
                        Function.Call(Hash.REQUEST_ANIM_DICT, animationDict4);

                        // The drill model is requested with a 10000 ms timeout. If the model
                        // exists in the game files, the script then waits in 50 ms steps until it
                        // is loaded, which blocks the script until loading completes.
                        Model drillmodel = "ch_prop_vault_drill_01a";
                        drillmodel.Request(10000);
                        if (drillmodel.IsValid && drillmodel.IsInCdImage)
                        {
                            while (!drillmodel.IsLoaded)
                                Script.Wait(50);
                            // Spawned at the player's position with collision off. From 690 on,
                            // the synchronized entity animations place it, so the spawn point only
                            // matters until the first scene starts.
                            drillmodelprop2 = World.CreateProp(drillmodel, Game.Player.Character.Position, false, false);
                            drillmodelprop2.IsCollisionEnabled = false;
                            // Each of the three blocks sets 690, so the state advances if at least
                            // one model loads. A prop whose model failed its check is not created
                            // in this call.
                            takethingint5 = 690;
                        }
                        Model bagmodel = "hei_p_m_bag_var22_arm_s";
                        bagmodel.Request(10000);
                        if (bagmodel.IsValid && bagmodel.IsInCdImage)
                        {
                            while (!bagmodel.IsLoaded)
                                Script.Wait(50);
                            // The bag prop is created the same way as the drill: at the player,
                            // with collision off. Its clips are the p_m_bag_var22_arm_s entries in
                            // each dictionary.
                            bagprop2 = World.CreateProp(bagmodel, Game.Player.Character.Position, false, false);
                            bagprop2.IsCollisionEnabled = false;
                            takethingint5 = 690;
                        }
                        // bagSoundModel names the same model as bagmodel, and the prop itself is
                        // created from bagmodel. It sits at the world origin with collision off.
                        // It is the entity the drill sound plays from in the idle branches and
                        // reveal-setup states, while the drill prop is the sound source during the
                        // action clip.
                        Model bagSoundModel = "hei_p_m_bag_var22_arm_s";
                        bagSoundModel.Request(10000);
                        if (bagSoundModel.IsValid && bagSoundModel.IsInCdImage)
                        {
                            while (!bagSoundModel.IsLoaded)
                                Script.Wait(50);
                            sounddissapearProp = World.CreateProp(bagmodel, new Vector3(0f, 0f, 0f), false, false);
                            sounddissapearProp.IsCollisionEnabled = false;
                            takethingint5 = 690;
                        }
                        break;
                    }
                case 690:
                    {
                        // Two scenes are built at the cabinet's position and rotation.
                        // DrillSyncScene carries the player and the bag through the enter clip,
                        // and extra carries the drill's own enter clip. Later checks read only
                        // DrillSyncScene's phase.
                        Function.Call(Hash.REQUEST_ANIM_DICT, animationDict);
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", animationDict, 1f, -1f, 0, 1148846080);
                        // The player is tasked into the enter clip on DrillSyncScene and then
                        // switched to unarmed. The bag is attached to the same scene, so the
                        // player and bag share one timeline.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, animationDict, "enter", 4f, -15f, 3341, 16, 1148846080, 0);
                        Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "enter_p_m_bag_var22_arm_s", animationDict, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                        // The enter clip has been started. The next call goes to 700 to wait for
                        // it to end.
                        takethingint5 = 700;
                        break;
                    }
                case 700:
                    {
                        // Waits until the enter clip reaches phase 1. Setting somebool to true and
                        // someint to 0 here means the first Attack press in 710 starts the action
                        // clip at once, and the drill count begins from zero.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                        {
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            someint = 0;
                            somebool = true;
                            takethingint5 = 710;
                        }
                        break;
                    }
                case 710:
                    {
                        // The idle branch runs only when Attack is released and somebool is false.
                        // That is the state right after an action clip has started. On entry from
                        // 700 somebool is true, so no idle clip plays until the player has drilled
                        // and let go. Setting somebool to true at its end makes the next press
                        // restart the action clip immediately.
                        if (Game.IsControlPressed(GTA.Control.Attack) == false && !somebool)
                        {
                            // The audio banks are requested again before each drill sound. The
                            // same six requests appear in every branch that plays the sound.
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            // Plays the drill sound from the prop parked at the world origin
                            // rather than from the drill. The returned value is stored in myint
                            // and overwritten by each later sound call.
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                            Function.Call(Hash.REQUEST_ANIM_DICT, animationDict);
                            // Fresh scenes replace the old handles in DrillSyncScene and extra. In
                            // this branch extra is created but no clip is attached to it, and the
                            // player, bag, drill and cabinet all go onto DrillSyncScene's idle
                            // clip.
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, animationDict, "idle", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", animationDict, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", animationDict, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01def", animationDict, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            somebool = true;

                        }

                        // Drawn on every call while in this state: a vertical cylinder at the
                        // cabinet, with zero direction, rotation and scale vectors. The
                        // three-argument Color.FromArgb gives an opaque blue.
                        World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), Color.FromArgb(0, 0, 225));
                        // The game replaces ~INPUT_ATTACK~ with the key or button bound to Attack.
                        // The prompt call runs on every call in this state.
                        DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");


                        // While Attack is held, every call adds one to someint. somebool is set,
                        // which restarts the action clip, only when the running clip has reached
                        // phase 1 and GameTime has reached TimeBetweenIsDrillingCheck. For
                        // example, a clip that finishes at GameTime 12000 with the check time at
                        // 11800 restarts, and the next restart is allowed from 12500.
                        if (Game.IsControlPressed(GTA.Control.Attack))
                        {
                            if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                            {
                                if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                                {
                                    TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                    somebool = true;
                                }
                            }
                            // someint counts calls made with Attack held, not scene time. So
                            // neither DrillSpeed nor the clip length changes how long a box takes
                            // to open. Releasing Attack pauses the count without resetting it.
                            someint++;

                            if (somebool)
                            {
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                // During the action clip the drill sound comes from the drill prop
                                // itself, not from the prop at the origin.
                                myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                                Function.Call(Hash.REQUEST_ANIM_DICT, animationDict);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", animationDict, 1f, -1f, 0, 1148846080);
                                // The action clip runs on a fresh DrillSyncScene. The phase check
                                // above reads this scene on later calls to decide when to restart
                                // it.
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, animationDict, "action", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", animationDict, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", animationDict, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01def", animationDict, 1f, -1f, 0, 1148846080);
                                // Only the action scene plays at DrillSpeed; every other scene
                                // here runs at rate 1. A higher value makes the action clip reach
                                // phase 1 sooner and so restart more often, but it does not
                                // shorten drilling, which is counted in calls.
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                                // Clearing somebool stops the clip from being rebuilt on the
                                // following calls. It is set again only by the phase-and-timer
                                // check above or by the idle branch.
                                somebool = false;
                            }
                        }
                        // The box opens on the call where the held-Attack count equals
                        // TimeToDrillOpenDepositBox. The count starts at 0 and rises by one per
                        // call, so a positive limit is hit exactly once; a limit of 300 needs 300
                        // calls with Attack held. A limit of 0 matches on the first call, before
                        // any press, and a negative limit is never reached.
                        if (someint == TimeToDrillOpenDepositBox)
                        {
                            takethingint5 = 720;
                        }
                        break;
                    }
                case 720:
                    {
                        // Any leftover money prop is deleted, and a fresh moneybag is spawned at
                        // the player with opacity 0. It stays hidden unless the reveal picks the
                        // plain reward, which replaces it with a visible one.
                        if (Moneymodelprop2 != null)
                        {
                            Moneymodelprop2.Delete();
                        }
                        Moneymodelprop2 = World.CreateProp(RequestModel("ch_prop_ch_moneybag_01a"), Game.Player.Character.Position, false, false);
                        if (Moneymodelprop2 != null)
                        {
                            Moneymodelprop2.Opacity = 0;
                        }

                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        // The drill sound plays again from the origin prop as the reveal is
                        // prepared.
                        myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                        // This request names a pattern_01 dictionary, which is not one of the four
                        // pattern_02 dictionaries the clips come from. The reveal in 725 plays its
                        // clips from animationDict.
                        Function.Call(Hash.REQUEST_ANIM_DICT, "anim@scripted@cbr5@ig3_drill_box@pattern_01@lockbox_01@male@");
                        // These scenes are built one call before the reveal. 725 replaces
                        // DrillSyncScene with a new scene but keeps this extra, which then carries
                        // the drill's enter clip during the reveal.
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        takethingint5 = 725;
                        break;
                    }
                case 725:
                    {

                        // Each entry into 725 creates a new scene. A return here from 730
                        // therefore restarts the reveal with a new scene and a new random roll.
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        string playerDict = animationDict;
                        LoadDict(playerDict);

                        // GET_RANDOM_INT_IN_RANGE returns a value from 0 up to but not including
                        // 100. The reveal below gives a reward for 60 of the 100 values and
                        // nothing for the other 40; a roll of 59 rewards and a roll of 60 does
                        // not.
                        int randomnumber = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);

                        // No-reward outcome: the current money prop is made fully transparent, so
                        // the opacity test in 730 pays nothing. It still takes part in the
                        // no_reward clip.
                        if (!(randomnumber < 60))
                        {
                            if (Moneymodelprop2 != null)
                            {
                                Moneymodelprop2.Opacity = 0;
                            }


                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "no_reward", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            // Every empty box adds Get_Keycard_From_SDB_MP2023_2_Chance_Increase
                            // to the chance field. For example, a chance of 10 with an increase of
                            // 5 becomes 15 after one empty box and 20 after two.
                            Get_Keycard_From_SDB_MP2023_2_Chance += Get_Keycard_From_SDB_MP2023_2_Chance_Increase;
                        }
                        // Reward outcome: CanGetKeycard chooses between a visible moneybag and a
                        // keycard prop. Both are stored in Moneymodelprop2, so the payout check
                        // and the final cleanup treat either one the same way.
                        if (randomnumber < 60)
                        {
                            if (!CanGetKeycard())
                            {
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Delete();
                                }
                                // The bag spawned in 720 is replaced rather than made visible.
                                // Opacity 255 makes this one pass the visibility test in the
                                // payout check.
                                Moneymodelprop2 = World.CreateProp(RequestModel("ch_prop_ch_moneybag_01a"), Game.Player.Character.Position, false, false);
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Opacity = 255;
                                }

                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "reward", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            }
                            else
                            {
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Delete();
                                }
                                // The keycard takes the money prop's slot. No opacity is set here,
                                // so the payout check in 730 sees whatever opacity the new prop
                                // starts with.
                                Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);



                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "reward_keycard", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            }
                        }
                        // The outcome is chosen and its clips are started. 730 waits on
                        // DrillSyncScene.
                        takethingint5 = 730;
                        break;
                    }
                case 730:
                    {
                        // A phase of exactly 0 sends the state back to 725, which builds another
                        // scene and rolls again. A phase of 1 or more finishes this box. Any phase
                        // between the two just waits.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) == 0f)
                        {
                            takethingint5 = 725;
                        }
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                        {
                            // The payout comes from Heist_Average_Pay: one twenty-fifth as the
                            // step and one tenth as the cap passed to increaseCurrentPay. With an
                            // average of 100000 the step is 4000 and the cap is 10000. The casts
                            // truncate, so an average of 99 gives a step of 3 and a cap of 9.
                            int increase = (int)(Heist_Average_Pay / 25);
                            int max = (int)(Heist_Average_Pay / 10);
                            // Pays only when the money prop is missing or not fully transparent.
                            // This excludes the no-reward outcome, which set the prop's opacity to
                            // 0.
                            if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                            {
                                increaseCurrentPay(increase, max);
                            }
                            // Both cash-counter sounds play after every reveal, including an empty
                            // box.
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");



                            // Resets for the next box the same way 700 did: somebool is true so
                            // the first press starts the action clip, and someint is 0 so the
                            // count starts over.
                            somebool = true;
                            someint = 0;
                            takethingint5 = 740;
                        }
                        break;
                    }




                // Second lockbox. It runs the same hold-to-drill loop as 710, with every clip
                // taken from animationDict2, and moves to 750 when the count is reached.
                case 740:
                    {
                        if (Game.IsControlPressed(GTA.Control.Attack) == false && !somebool)
                        {
                            // The idle branch fires after the player releases Attack during an
                            // action clip. It restarts the drill sound from the origin prop and
                            // puts all four entities onto animationDict2's idle clip.
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                            Function.Call(Hash.REQUEST_ANIM_DICT, animationDict2);
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, animationDict2, "idle", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", animationDict2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", animationDict2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01def", animationDict2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            somebool = true;
                        }
                        World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), Color.FromArgb(0, 0, 225));
                        DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");

                        // The same restart rule as the first box: a new action clip only after the
                        // previous one reaches phase 1 and the 500 ms timer has passed, or
                        // immediately after an idle clip or on entry.
                        if (Game.IsControlPressed(GTA.Control.Attack))
                        {
                            if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                            {
                                if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                                {
                                    TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                    somebool = true;
                                }
                            }
                            // The count carries no progress from the first box, because 730 reset
                            // it to 0 before this state began.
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

                                Function.Call(Hash.REQUEST_ANIM_DICT, animationDict2);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", animationDict2, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, animationDict2, "action", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", animationDict2, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", animationDict2, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01def", animationDict2, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                                somebool = false;
                            }
                        }
                        // Reaching the limit moves to 750. The limit is the same
                        // TimeToDrillOpenDepositBox used for every box, so each lockbox needs the
                        // same number of held calls.
                        if (someint == TimeToDrillOpenDepositBox)
                        {
                            takethingint5 = 750;
                        }
                        break;
                    }

                // Prepares the second reveal. It requests animationDict2 and builds both scenes;
                // the extra built here is the one 755 uses for the drill's enter clip.
                case 750:
                    {
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                        Function.Call(Hash.REQUEST_ANIM_DICT, animationDict2);
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        takethingint5 = 755;
                        break;
                    }
                // Second reveal, identical to 725 except that playerDict is animationDict2. A
                // hidden prop from an earlier empty box, or a keycard or bag from an earlier
                // reward, is still in Moneymodelprop2 when this state starts.
                case 755:
                    {

                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        string playerDict = animationDict2;
                        LoadDict(playerDict);

                        int randomnumber = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);

                        // Rolls of 60 to 99 leave the box empty. The prop currently in
                        // Moneymodelprop2, whatever it is, becomes transparent and plays the
                        // no_reward money-bag clip.
                        if (!(randomnumber < 60))
                        {
                            if (Moneymodelprop2 != null)
                            {
                                Moneymodelprop2.Opacity = 0;
                            }


                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "no_reward", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            // The keycard chance keeps growing with each empty box across all four
                            // lockboxes, since nothing in this method lowers it.
                            Get_Keycard_From_SDB_MP2023_2_Chance += Get_Keycard_From_SDB_MP2023_2_Chance_Increase;
                        }
                        // Rolls of 0 to 59 give a reward. The old prop is deleted on both paths,
                        // so only one money or keycard prop exists at a time.
                        if (randomnumber < 60)
                        {
                            if (!CanGetKeycard())
                            {
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Delete();
                                }
                                Moneymodelprop2 = World.CreateProp(RequestModel("ch_prop_ch_moneybag_01a"), Game.Player.Character.Position, false, false);
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Opacity = 255;
                                }

                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "reward", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            }
                            else
                            {
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Delete();
                                }
                                Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);



                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "reward_keycard", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            }
                        }
                        takethingint5 = 760;
                        break;
                    }
                case 760:
                    {
                        // As in 730: an exact phase of 0 goes back to 755 for a new scene and
                        // roll, and phase 1 or more pays out and moves on.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) == 0f)
                        {
                            takethingint5 = 755;
                        }
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                        {
                            // The same derivation as the first box, so every lockbox pays the same
                            // step and cap for a given Heist_Average_Pay.
                            int increase = (int)(Heist_Average_Pay / 25);
                            int max = (int)(Heist_Average_Pay / 10);
                            if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                            {
                                increaseCurrentPay(increase, max);
                            }
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");



                            // Prepares the third box: the first Attack press starts the action
                            // clip at once and the count starts again at 0.
                            somebool = true;
                            someint = 0;
                            takethingint5 = 770;
                        }
                        break;
                    }




                // Third lockbox. The drilling loop is the same as in 710 and 740, with clips from
                // animationDict3, and it moves to 780 when the count is reached.
                case 770:
                    {
                        // The idle clip is played only once per release, because somebool becomes
                        // true here and stays true until the next action clip clears it.
                        if (Game.IsControlPressed(GTA.Control.Attack) == false && !somebool)
                        {
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                            Function.Call(Hash.REQUEST_ANIM_DICT, animationDict3);
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, animationDict3, "idle", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", animationDict3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", animationDict3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01def", animationDict3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            somebool = true;

                        }
                        // The marker and prompt are drawn on every call in this state, whether or
                        // not Attack is held.
                        World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), Color.FromArgb(0, 0, 225));
                        DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");

                        // While Attack is held, someint grows by one per call. An action clip is
                        // rebuilt only when somebool is set, which happens after a finished clip
                        // once 500 ms of game time have passed since the last restart.
                        if (Game.IsControlPressed(GTA.Control.Attack))
                        {
                            if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                            {
                                if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                                {
                                    TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                    somebool = true;
                                }
                            }
                            // Counted before the restart logic below, so the call that starts an
                            // action clip also counts toward opening the box.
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

                                Function.Call(Hash.REQUEST_ANIM_DICT, animationDict3);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", animationDict3, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, animationDict3, "action", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", animationDict3, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", animationDict3, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01def", animationDict3, 1f, -1f, 0, 1148846080);
                                // The third box's action clip also plays at DrillSpeed, the same
                                // rate as the other boxes.
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                                somebool = false;
                            }
                        }
                        // Reaching the limit moves to 780. Because the test is for equality and
                        // someint rises by one, the move happens on exactly one call.
                        if (someint == TimeToDrillOpenDepositBox)
                        {
                            takethingint5 = 780;
                        }
                        break;
                    }




                // Prepares the third reveal: the drill sound from the origin prop, animationDict3
                // requested, and both scenes built, with extra kept for 785.
                case 780:
                    {
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                        Function.Call(Hash.REQUEST_ANIM_DICT, animationDict3);
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        takethingint5 = 785;
                        break;
                    }
                // Third reveal, identical to 725 and 755 except that clips come from
                // animationDict3.
                case 785:
                    {

                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        string playerDict = animationDict3;
                        LoadDict(playerDict);

                        int randomnumber = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);

                        // An empty box hides the current money prop and raises the keycard chance,
                        // as in the earlier reveals.
                        if (!(randomnumber < 60))
                        {
                            if (Moneymodelprop2 != null)
                            {
                                Moneymodelprop2.Opacity = 0;
                            }


                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "no_reward", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            Get_Keycard_From_SDB_MP2023_2_Chance += Get_Keycard_From_SDB_MP2023_2_Chance_Increase;
                        }
                        // A reward either respawns a visible moneybag or spawns a keycard,
                        // depending on CanGetKeycard, with the reward or reward_keycard clips from
                        // animationDict3.
                        if (randomnumber < 60)
                        {
                            if (!CanGetKeycard())
                            {
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Delete();
                                }
                                Moneymodelprop2 = World.CreateProp(RequestModel("ch_prop_ch_moneybag_01a"), Game.Player.Character.Position, false, false);
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Opacity = 255;
                                }

                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "reward", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            }
                            else
                            {
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Delete();
                                }
                                Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);



                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "reward_keycard", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            }
                        }
                        takethingint5 = 790;
                        break;
                    }
                case 790:
                    {
                        // Phase exactly 0 returns to 785 for a new scene and roll. Phase 1 or more
                        // completes the third box.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) == 0f)
                        {
                            takethingint5 = 785;
                        }
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                        {
                            // Same step and cap as the other boxes: one twenty-fifth and one tenth
                            // of Heist_Average_Pay.
                            int increase = (int)(Heist_Average_Pay / 25);
                            int max = (int)(Heist_Average_Pay / 10);
                            if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                            {
                                increaseCurrentPay(increase, max);
                            }
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");



                            // somebool true and someint 0 prepare the fourth box the same way the
                            // earlier payouts did.
                            somebool = true;
                            someint = 0;
                            takethingint5 = 800;
                        }
                        break;
                    }




                // Fourth and last lockbox. The drilling loop is the same as before, with clips
                // from animationDict4, and it moves to 810 when the count is reached.
                case 800:
                    {
                        // The idle branch runs after an action clip has been started and Attack is
                        // then released. It puts the player, bag, drill and cabinet onto
                        // animationDict4's idle clip.
                        if (Game.IsControlPressed(GTA.Control.Attack) == false && !somebool)
                        {
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                            Function.Call(Hash.REQUEST_ANIM_DICT, animationDict4);
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, animationDict4, "idle", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", animationDict4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", animationDict4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01def", animationDict4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            somebool = true;

                        }
                        World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), Color.FromArgb(0, 0, 225));
                        DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");

                        // Holding Attack counts calls and restarts the action clip after it
                        // finishes, subject to the 500 ms gap tracked in
                        // TimeBetweenIsDrillingCheck.
                        if (Game.IsControlPressed(GTA.Control.Attack))
                        {
                            if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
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

                                Function.Call(Hash.REQUEST_ANIM_DICT, animationDict4);
                                DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", animationDict4, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, animationDict4, "action", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", animationDict4, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", animationDict4, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01def", animationDict4, 1f, -1f, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);
                                somebool = false;
                            }
                        }
                        // Reaching the limit moves to 810 and the last reveal.
                        if (someint == TimeToDrillOpenDepositBox)
                        {
                            takethingint5 = 810;
                        }
                        break;
                    }
                // Prepares the last reveal: the drill sound from the origin prop, animationDict4
                // requested, and both scenes built, with extra kept for 815.
                case 810:
                    {
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                        myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                        Function.Call(Hash.REQUEST_ANIM_DICT, animationDict4);
                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        takethingint5 = 815;
                        break;
                    }
                // Last reveal, identical to the earlier ones except that clips come from
                // animationDict4. Its prop in Moneymodelprop2 is deleted in 820.
                case 815:
                    {

                        DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                        string playerDict = animationDict4;
                        LoadDict(playerDict);

                        int randomnumber = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);

                        // Empty-box path: the money prop is hidden and the keycard chance field is
                        // raised, as in every other reveal.
                        if (!(randomnumber < 60))
                        {
                            if (Moneymodelprop2 != null)
                            {
                                Moneymodelprop2.Opacity = 0;
                            }


                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "no_reward", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            Get_Keycard_From_SDB_MP2023_2_Chance += Get_Keycard_From_SDB_MP2023_2_Chance_Increase;
                        }
                        // Reward path: a visible moneybag, or a keycard when CanGetKeycard allows
                        // it, replaces the previous money prop.
                        if (randomnumber < 60)
                        {
                            if (!CanGetKeycard())
                            {
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Delete();
                                }
                                Moneymodelprop2 = World.CreateProp(RequestModel("ch_prop_ch_moneybag_01a"), Game.Player.Character.Position, false, false);
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Opacity = 255;
                                }

                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "reward", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            }
                            else
                            {
                                if (Moneymodelprop2 != null)
                                {
                                    Moneymodelprop2.Delete();
                                }
                                Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);



                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, playerDict, "reward_keycard", 4f, -15f, 3341, 16, 1148846080, 0);
                                Function.Call(Hash.SET_PED_WEAPONS_MELEE_UNARMED, Game.Player.Character);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01def", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", playerDict, 1.0f, -1.0f, 0, 1148846080);
                                Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            }
                        }
                        takethingint5 = 820;
                        break;
                    }
                case 820:
                    {
                        // Phase exactly 0 returns to 815 for a new scene and roll. Phase 1 or more
                        // pays out for the last box and then tears the sequence down.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) == 0f)
                        {
                            takethingint5 = 815;
                        }
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                        {

                            // The payout step and cap are derived from Heist_Average_Pay as for
                            // every other box. With all four boxes rewarded, increaseCurrentPay is
                            // called four times in one sequence.
                            int increase = (int)(Heist_Average_Pay / 25);
                            int max = (int)(Heist_Average_Pay / 10);
                            if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                            {
                                increaseCurrentPay(increase, max);
                            }
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");


                            // Unlike the earlier payout stages, this one leaves somebool false and
                            // someint at 0, the values a new run starts with before 700 sets them
                            // again.
                            someint = 0;
                            somebool = false;
                            // SetBagOn pairs with the SetBagOff call from setup and runs before
                            // the bag prop is deleted.
                            SetBagOn();

                            // The four props spawned during the sequence are deleted here: the
                            // bag, the drill, whichever money or keycard prop the last reveal
                            // left, and the sound-source prop at the origin.
                            bagprop2.Delete();
                            drillmodelprop2.Delete();
                            Moneymodelprop2.Delete();
                            sounddissapearProp.Delete();

                            // Clears all the player's tasks, which ends the synchronized-scene
                            // task left over from the last reveal clip.
                            Game.Player.Character.Task.ClearAll();

                            // Invincibility is lifted before the health is set to 0, so the
                            // cabinet can take the health change.
                            Cabinetprop.IsInvincible = false;


                            Cabinetprop.Health = 0;


                            // Returning to 680 means the next call with a cabinet starts the whole
                            // sequence again from setup. PlayingAnim is cleared last, after the
                            // props are gone.
                            takethingint5 = 680;
                            PlayingAnim = false;
                        }
                        break;
                    }


            }
        }


    }
}
