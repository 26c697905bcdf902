/*
 * Runs the jewel-cabinet smash sequence as a state machine for the player character and for three
 * robber peds, one stage per call of jewelcabsmash. A separate stage counter for each ped picks
 * the case. Stage 0 sends the ped to the clip's start point. Stage 1 waits for arrival (player) or
 * passes straight on (robbers). Stage 10 spawns hidden replacement cabinet props and starts the
 * ped's synchronized smash scene. Stage 20 reveals the shattering pieces with particles and sound
 * once the scene passes 0.2 phase. Stage 30 swaps in the broken cabinet, records the props, pays
 * out and ends the sequence near the end of the clip. The approach anchor, the spawned props, the
 * unstuck timer and the particle handle are fields shared by all four branches, while each ped has
 * its own stage counter and scene handles; asset loads block in Wait loops, so one call can span
 * several frames.
 */
using GTA;
using GTA.Math;
using GTA.Native;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        /// <summary>
        /// Runs one stage for Ped against the cabinet glass prop. The branch is chosen by comparing
        /// Ped with the player character and with RobberA, RobberB and RobberC in turn; a ped that
        /// matches none of them passes through with no effect. The stages only move forward if the
        /// method is called again on later ticks. glass must stay valid until stage 30 deletes it,
        /// because every stage before then reads its position or rotation.
        /// </summary>
        private static void jewelcabsmash(Ped Ped, Prop glass)
        {
            if (Ped == Game.Player.Character)
            {
                // jewelsmashint is the player's stage counter. Any value other than 0, 1, 10, 20
                // and 30 matches no case, so the call does nothing for the player.
                switch (jewelsmashint)
                {
                    case 0:

                        //load anim dict
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);


                        // The anchor lies one unit along the glass's local negative Y axis and 0.6
                        // below its origin, in world space. For example, a glass at (100, 200, 30)
                        // with zero heading gives (100, 199, 29.4). It is kept in a shared field
                        // because case 10 reuses it, on a later call, as the origin of the ped's
                        // scene.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0, -1, -0.6f));
                        // Only the heading is kept; every scene and offset query below passes zero
                        // pitch and roll.
                        jewelsmashrot = glass.Rotation.Z;

                        //load asset
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);

                        // Asks where the smash_case_tray_a clip begins when it is played at the
                        // anchor and heading. The ped therefore walks to the spot the synchronized
                        // scene will start from, not to the anchor itself.
                        Vector3 Jewelsmashpos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        // Only the Z component of this rotation is used, as the heading the ped
                        // should face on arrival.
                        Vector3 Jewelsmashrot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);

                        // Walks the ped straight to the clip's start point at speed 1 with a 3000
                        // ms timeout, ending on the clip's start heading.
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, Jewelsmashpos.X, Jewelsmashpos.Y, Jewelsmashpos.Z, 1f, 3000, Jewelsmashrot.Z, 0f);
                        // Sets a 2000 ms window before case 1 may treat the player as arrived. For
                        // example, GameTime 50000 stores 52000, and the player moves on only once
                        // GameTime passes 52000 and the ped is no longer walking.
                        unstucktimer = Game.GameTime + 2000;

                        // The next call goes to the arrival check while the walk task runs on its
                        // own.
                        jewelsmashint++;

                        break;
                    case 1:

                        // Called on every tick of the arrival wait. Case 30 later turns the four
                        // movement actions back on with ENABLE_CONTROL_ACTION on control group 0.
                        disablewalkingvoid();

                        // Both conditions must hold. Inside the first 2000 ms a ped that is not
                        // walking still waits. After that, a ped that has stopped anywhere moves
                        // on, even short of the target or once the 3000 ms walk timeout ends the
                        // task.
                        if (!Function.Call<bool>(Hash.IS_PED_WALKING, Ped) && Game.GameTime > unstucktimer)
                        {
                            // Jumps straight to 10; the values 2 to 9 have no cases.
                            jewelsmashint = 10;
                        }

                        break;
                    case 10:


                        //loadanim
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);

                        //loadmodels

                        Model model = new Model("des_jewel_cab2_end");
                        // Request waits up to 10000 ms for the model. If the name does not
                        // resolve, the IsValid and IsInCdImage test skips this piece, and
                        // brokenjewelglass keeps whatever it held before.
                        model.Request(10000);

                        if (model.IsValid && model.IsInCdImage)
                        {
                            while (!model.IsLoaded) Wait(50);
                            // The broken cabinet sits 0.6 below the glass origin, the same drop as
                            // the anchor. It is created dynamic and not placed on the ground, so
                            // this exact height is kept.
                            brokenjewelglass = World.CreateProp(model, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);
                            // Copies only the glass's heading, so all three replacement pieces
                            // line up with the original cabinet.
                            brokenjewelglass.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            // Frozen so physics cannot move it before it is shown; it stays hidden
                            // until case 30 swaps it in at the end of the scene.
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        // The two root pieces carry the shattering animation started in case 20.
                        // They stay hidden until then and are hidden again in case 30.
                        Model model2 = new Model("des_jewel_cab2_root");
                        model2.Request(10000);

                        if (model2.IsValid && model2.IsInCdImage)
                        {
                            while (!model2.IsLoaded) Wait(50);
                            // Both root pieces sit 0.8 below the glass origin, 0.2 lower than the
                            // broken cabinet.
                            glassroot = World.CreateProp(model2, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassroot.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        Model model3 = new Model("des_jewel_cab2_rootb");
                        model3.Request(10000);

                        if (model3.IsValid && model3.IsInCdImage)
                        {
                            while (!model3.IsLoaded) Wait(50);
                            // Case 20 uses glassrootb's position as the origin of its own
                            // animation scene and, raised by 0.3, as the particle spawn point, so
                            // that stage needs this prop to exist.
                            glassrootb = World.CreateProp(model3, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassrootb.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }


                        //make scene

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        // The player's scene is built at the same anchor and heading that gave the
                        // walk target, so the clip starts where the ped already stands.
                        JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        // A second scene at the same spot goes into extra, but case 20 replaces
                        // this handle with a glass-centred scene before either is used to play
                        // anything.
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        // Puts the ped into the scene playing the smash clip, with blend-in 2 and
                        // blend-out -4. The phase of this scene handle drives the checks in stages
                        // 20 and 30.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2f, -4f, 1, 0, 1148846080, 0);
                        // Forces the ped's AI and animation to update at once, so the ped is
                        // already posed in the clip on this frame.
                        Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Ped);

                        // The audio bank and stream are requested here, ahead of the smash sound
                        // in case 20, which requests them again just before it plays.
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);

                        // Stage 20 polls the scene phase, so this case ends without waiting.
                        jewelsmashint = 20;

                        break;
                    case 20:

                        // The phase runs from 0 to 1 over the clip. Until it passes 0.2, each call
                        // does nothing further and the stage stays at 20.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, JewelStoreSyncScene) > 0.2f)
                        {
                            //request particle

                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                // Requests the particle asset again each frame until it reports
                                // loaded, blocking the script in the meantime.
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Wait(0);
                            }
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");

                            // The loop above exits only once the asset is loaded, so this test
                            // passes when reached.
                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                // USE_PARTICLE_FX_ASSET names the asset for the next particle
                                // call, so it has to come right before the start call.
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                // Starts the looped smash effect 0.3 above glassrootb, with the
                                // glass's heading and scale 1. Its handle is kept in the shared
                                // smashparticlefx so case 30 can stop it.
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0f, 0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);

                            // Plays the smash sound from the ped's position, with sound id 0.
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);


                            // The animated pieces are shown and the intact glass hidden in the
                            // same call, so the cabinet is never drawn both whole and broken.
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            // Finds the nearest p_counter_02_glass within 10 units of the glass
                            // and makes it fully transparent rather than deleting it. A null
                            // result means none is nearby, and the step is skipped.
                            Prop prop = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (prop != null)
                            {
                                prop.Opacity = 0;
                            }

                            // Runs the same search for p_counter_04_glass, so either variant is
                            // hidden, or both if both are nearby.
                            Prop prop2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (prop2 != null)
                            {
                                prop2.Opacity = 0;
                            }

                            //loadanim
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab2");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab2")) Wait(0);

                            //makenewscene
                            Vector3 pos = new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z);

                            // extra is overwritten with a scene centred on the glass itself rather
                            // than on the anchor, so the root piece animates relative to the
                            // cabinet it replaces.
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, pos.X, pos.Y, pos.Z, 0f, 0f, glass.Rotation.Z, 2);
                            // glassrootb gets its own scene at its own position and heading, which
                            // lies 0.8 below the glass origin.
                            extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2);

                            // Plays the root clip from des_jewel_cab2, loaded just above, on
                            // glassroot at rate 1; the next line does the same for the rootb clip
                            // on glassrootb.
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, extra, "des_jewel_cab2_root", "des_jewel_cab2", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, extra2, "des_jewel_cab2_rootb", "des_jewel_cab2", 1f, -1f, 0, 1148846080);

                            // Stage 30 is reached only from here, once both pieces are animating.
                            jewelsmashint = 30;

                        }

                        break;
                    case 30:

                        // The swap waits until the ped's clip passes 0.99 phase; before that each
                        // call only re-tests.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, JewelStoreSyncScene) > 0.99f)
                        {
                            // Rate 0 holds both cabinet scenes at their current frame instead of
                            // letting them run on.
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, extra, 0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, extra2, 0f);


                            //swap props

                            glass.IsVisible = false;
                            // The broken cabinet, frozen and hidden since case 10, is shown in the
                            // same call that hides the animated pieces.
                            brokenjewelglass.IsVisible = true;

                            glassroot.IsVisible = false;
                            glassrootb.IsVisible = false;

                            //give to player to delete later

                            JewelCases_Smashed.Add(brokenjewelglass);
                            // Each smashed cabinet adds three entries to JewelCases_Smashed.
                            JewelCases_Smashed.Add(glassroot);
                            JewelCases_Smashed.Add(glassrootb);

                            // MarkAsNoLongerNeeded hands the props back to the game's own cleanup,
                            // while the lists here still hold references to them.
                            brokenjewelglass.MarkAsNoLongerNeeded();
                            glassrootb.MarkAsNoLongerNeeded();
                            glassroot.MarkAsNoLongerNeeded();

                            // The same props also go into one list per piece type, one entry per
                            // cabinet in each.
                            jewelbrokenglasslist.Add(brokenjewelglass);
                            jewelrootlist.Add(glassroot);
                            jewelrootBlist.Add(glassrootb);

                            // Stops whichever looped effect the shared handle holds at this
                            // moment.
                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);

                            //audio
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            // The payout below passes Heist_Average_Pay divided by 35 and by 55,
                            // each truncated to int. For example, 70000 gives 2000 and 1272.
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            //add cash
                            AddCash(Ped, (int)(Heist_Average_Pay / 35f), (int)(Heist_Average_Pay / 55f));

                            // The original glass is deleted only after the broken cabinet is
                            // visible, so the cabinet does not vanish between the two steps.
                            glass.Delete();
                            // ClearAll ends the synchronized scene task, which frees the ped for
                            // the short end clip.
                            Ped.Task.ClearAll();

                            // A 50 ms pause lets the task clear take effect before the new
                            // animation starts.
                            Wait(50);

                            // Plays smash_case_f_end on the upper body only, with rotation
                            // allowed, blend-in 4 and a 500 ms duration.
                            Ped.Task.PlayAnimation("missheist_jewel", "smash_case_f_end", 4f, 500, AnimationFlags.UpperBodyOnly | AnimationFlags.AllowRotation);

                            // Blocks for one second while the end clip plays, before the sequence
                            // resets and movement is re-enabled.
                            Wait(1000);

                            // Resetting to 0 means the next call for the player starts again from
                            // the walk stage, on whatever glass is then passed in.
                            jewelsmashint = 0;
                            // Cleared in the same call as the stage reset and the control
                            // re-enable.
                            PlayingAnim = false;

                            //reenable controls
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.MoveUpOnly, true); //move up
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.MoveDownOnly, true); //move down
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.MoveLeftOnly, true); //move Left
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.MoveRightOnly, true); //move Right

                        }



                        break;
                }
            }
            // The robber branches run the same stages but never wait for arrival. Each keeps its
            // own counter and scene handles and writes the same shared prop, anchor, timer and
            // particle fields as the player branch.
            if (Ped == RobberA)
            {
                // SwapSmashState is called with robberASmashState both before and after the
                // switch, so every stage this branch runs sits between the two calls.
                SwapSmashState(robberASmashState);
                switch (RobberA_jewelsmashint)
                {
                    case 0:

                        //load anim dict
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);


                        // Overwrites the shared anchor, the same field the other branches read in
                        // their own case 10.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0, -1, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;

                        //load asset
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);

                        Vector3 Jewelsmashpos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        Vector3 Jewelsmashrot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);

                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, Jewelsmashpos.X, Jewelsmashpos.Y, Jewelsmashpos.Z, 1f, 3000, Jewelsmashrot.Z, 0f);
                        // unstucktimer is set as in the player branch, though no robber stage
                        // reads it.
                        unstucktimer = Game.GameTime + 2000;

                        // Moves to 1, which on the next call goes straight on to 10.
                        RobberA_jewelsmashint++;

                        break;
                    case 1:

                        // The robber moves from the walk order to the scene on the next call
                        // without any arrival check. TASK_SYNCHRONIZED_SCENE in case 10 then puts
                        // the ped into the clip from wherever it stands.
                        RobberA_jewelsmashint = 10;

                        break;
                    case 10:


                        //loadanim
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);

                        //loadmodels

                        Model model = new Model("des_jewel_cab2_end");
                        model.Request(10000);

                        if (model.IsValid && model.IsInCdImage)
                        {
                            while (!model.IsLoaded) Wait(50);
                            // Writes the same shared fields as the player branch. If another
                            // branch runs its own case 10 before this robber reaches 30, the
                            // references used in this robber's later stages are replaced.
                            brokenjewelglass = World.CreateProp(model, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);
                            brokenjewelglass.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        Model model2 = new Model("des_jewel_cab2_root");
                        model2.Request(10000);

                        if (model2.IsValid && model2.IsInCdImage)
                        {
                            while (!model2.IsLoaded) Wait(50);
                            glassroot = World.CreateProp(model2, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassroot.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        Model model3 = new Model("des_jewel_cab2_rootb");
                        model3.Request(10000);

                        if (model3.IsValid && model3.IsInCdImage)
                        {
                            while (!model3.IsLoaded) Wait(50);
                            glassrootb = World.CreateProp(model3, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassrootb.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }


                        //make scene

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        // RobberA's scene handle is separate from the player's, so the phase
                        // checks below follow only this robber's clip.
                        RobberA_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        RobberA_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        // Same clip, blend values and flags as the player's scene.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberA_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2f, -4f, 1, 0, 1148846080, 0);
                        Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Ped);

                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);

                        RobberA_jewelsmashint = 20;

                        break;
                    case 20:

                        // If the robber is no longer playing the smash clip, the stage drops back
                        // to 10, which builds a fresh set of three props and new scenes on the
                        // next call. The phase test just below still runs in this call and can set
                        // the stage to 30, overriding the reset.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberA_jewelsmashint = 10;
                        }

                        // Same 0.2 threshold as the player, measured on RobberA's own scene.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberA_JewelStoreSyncScene) > 0.2f)
                        {
                            //request particle

                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Wait(0);
                            }
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");

                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                // Overwrites the shared particle handle, so the stop in case 30
                                // ends the effect most recently started by any branch.
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0f, 0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);

                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);

                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            Prop prop = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (prop != null)
                            {
                                prop.Opacity = 0;
                            }

                            Prop prop2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (prop2 != null)
                            {
                                prop2.Opacity = 0;
                            }

                            //loadanim
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab2");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab2")) Wait(0);

                            //makenewscene
                            Vector3 pos = new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z);

                            // Replaces RobberA_extra with the glass-centred scene, just as the
                            // player branch replaces extra.
                            RobberA_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, pos.X, pos.Y, pos.Z, 0f, 0f, glass.Rotation.Z, 2);
                            RobberA_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberA_extra, "des_jewel_cab2_root", "des_jewel_cab2", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberA_extra2, "des_jewel_cab2_rootb", "des_jewel_cab2", 1f, -1f, 0, 1148846080);

                            RobberA_jewelsmashint = 30;

                        }

                        break;
                    case 30:

                        // Same clip check as in case 20, so a robber interrupted late in the clip
                        // also returns to 10. A phase above 0.99 in the same call still completes
                        // the smash.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberA_jewelsmashint = 10;
                        }

                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberA_JewelStoreSyncScene) > 0.99f)
                        {
                            // RobberA_ResetSmashTimer is one second from now; for example,
                            // GameTime 80000 gives 81000. Both it and the finished flag are set
                            // before the props are swapped.
                            RobberA_JustFinishedSmashingCabinet = true;
                            RobberA_ResetSmashTimer = Game.GameTime + 1000;

                            // RobberARobbing is cleared here and twice more after the stage moves
                            // to 60.
                            RobberARobbing = false;

                            // Holds RobberA's two cabinet scenes at their current frame, as in the
                            // player branch.
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberA_extra, 0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberA_extra2, 0f);


                            //swap props

                            glass.IsVisible = false;
                            brokenjewelglass.IsVisible = true;

                            glassroot.IsVisible = false;
                            glassrootb.IsVisible = false;

                            //give to player to delete later


                            JewelCases_Smashed.Add(brokenjewelglass);
                            JewelCases_Smashed.Add(glassroot);
                            JewelCases_Smashed.Add(glassrootb);

                            brokenjewelglass.MarkAsNoLongerNeeded();
                            glassrootb.MarkAsNoLongerNeeded();
                            glassroot.MarkAsNoLongerNeeded();

                            jewelbrokenglasslist.Add(brokenjewelglass);
                            jewelrootlist.Add(glassroot);
                            jewelrootBlist.Add(glassrootb);

                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);

                            //audio
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            // Same payout as the player: Heist_Average_Pay divided by 35 and by
                            // 55, truncated; for example, 70000 gives 2000 and 1272.
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            //add cash

                            AddCash(Ped, (int)(Heist_Average_Pay / 35f), (int)(Heist_Average_Pay / 55f));

                            glass.Delete();

                            // Ends the robber's scene task; unlike the player branch, no end clip
                            // follows.
                            Ped.Task.ClearAll();

                            // 60 matches no case, so later calls for RobberA leave the stage alone
                            // and only make the two SwapSmashState calls.
                            RobberA_jewelsmashint = 60;

                            // Each Wait(1) yields the script for a frame, and RobberARobbing is
                            // cleared again after each.
                            Wait(1);
                            RobberARobbing = false;
                            Wait(1);
                            RobberARobbing = false;

                        }

                        break;
                }
                // Second SwapSmashState call, made with the same argument on every path through
                // this branch, including stage 60.
                SwapSmashState(robberASmashState);
            }
            if (Ped == RobberB)
            {
                // Same bracketing SwapSmashState calls as RobberA, with robberBSmashState.
                SwapSmashState(robberBSmashState);

                switch (RobberB_jewelsmashint)
                {
                    case 0:

                        //load anim dict
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);


                        // RobberB also writes the shared anchor and heading here.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0, -1, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;

                        //load asset
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);

                        Vector3 Jewelsmashpos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        Vector3 Jewelsmashrot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);

                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, Jewelsmashpos.X, Jewelsmashpos.Y, Jewelsmashpos.Z, 1f, 3000, Jewelsmashrot.Z, 0f);
                        unstucktimer = Game.GameTime + 2000;

                        RobberB_jewelsmashint++;

                        break;
                    case 1:

                        // As for RobberA, the robber goes straight to the scene stage with no
                        // arrival check.
                        RobberB_jewelsmashint = 10;

                        break;
                    case 10:


                        //loadanim
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);

                        //loadmodels

                        Model model = new Model("des_jewel_cab2_end");
                        model.Request(10000);

                        if (model.IsValid && model.IsInCdImage)
                        {
                            while (!model.IsLoaded) Wait(50);
                            brokenjewelglass = World.CreateProp(model, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);
                            brokenjewelglass.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        Model model2 = new Model("des_jewel_cab2_root");
                        model2.Request(10000);

                        if (model2.IsValid && model2.IsInCdImage)
                        {
                            while (!model2.IsLoaded) Wait(50);
                            // Written into the same shared root fields as the other branches.
                            glassroot = World.CreateProp(model2, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassroot.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        Model model3 = new Model("des_jewel_cab2_rootb");
                        model3.Request(10000);

                        if (model3.IsValid && model3.IsInCdImage)
                        {
                            while (!model3.IsLoaded) Wait(50);
                            glassrootb = World.CreateProp(model3, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassrootb.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }


                        //make scene

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        // RobberB's own scene handle; its phase drives stages 20 and 30 for this
                        // robber only.
                        RobberB_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        RobberB_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberB_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2f, -4f, 1, 0, 1148846080, 0);
                        Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Ped);

                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);

                        RobberB_jewelsmashint = 20;

                        break;
                    case 20:

                        // Dropping back to 10 rebuilds the props and scenes on the next call,
                        // unless the phase test below moves the stage to 30 in this same call.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {

                            RobberB_jewelsmashint = 10;
                        }

                        // Same 0.2 threshold, measured on RobberB's scene.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberB_JewelStoreSyncScene) > 0.2f)
                        {
                            //request particle

                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Wait(0);
                            }
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");

                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                // Overwrites the shared particle handle, as in the other branches.
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0f, 0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);

                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);

                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            Prop prop = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (prop != null)
                            {
                                prop.Opacity = 0;
                            }

                            Prop prop2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (prop2 != null)
                            {
                                prop2.Opacity = 0;
                            }

                            //loadanim
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab2");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab2")) Wait(0);

                            //makenewscene
                            Vector3 pos = new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z);

                            // Replaces RobberB_extra with the glass-centred scene for the root
                            // piece.
                            RobberB_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, pos.X, pos.Y, pos.Z, 0f, 0f, glass.Rotation.Z, 2);
                            RobberB_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberB_extra, "des_jewel_cab2_root", "des_jewel_cab2", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberB_extra2, "des_jewel_cab2_rootb", "des_jewel_cab2", 1f, -1f, 0, 1148846080);

                            RobberB_jewelsmashint = 30;

                        }

                        break;
                    case 30:

                        // Same interruption check as in case 20.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {

                            RobberB_jewelsmashint = 10;
                        }

                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberB_JewelStoreSyncScene) > 0.99f)
                        {
                            // Set as soon as the phase passes 0.99, before the props are swapped;
                            // the reset timer is one second from now.
                            RobberB_JustFinishedSmashingCabinet = true;
                            RobberBRobbing = false;
                            RobberB_ResetSmashTimer = Game.GameTime + 1000;

                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberB_extra, 0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberB_extra2, 0f);


                            //swap props

                            glass.IsVisible = false;
                            brokenjewelglass.IsVisible = true;

                            glassroot.IsVisible = false;
                            glassrootb.IsVisible = false;

                            //give to player to delete later

                            JewelCases_Smashed.Add(brokenjewelglass);
                            JewelCases_Smashed.Add(glassroot);
                            JewelCases_Smashed.Add(glassrootb);

                            brokenjewelglass.MarkAsNoLongerNeeded();
                            glassrootb.MarkAsNoLongerNeeded();
                            glassroot.MarkAsNoLongerNeeded();

                            jewelbrokenglasslist.Add(brokenjewelglass);
                            jewelrootlist.Add(glassroot);
                            jewelrootBlist.Add(glassrootb);

                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);

                            //audio
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            //add cash

                            AddCash(Ped, (int)(Heist_Average_Pay / 35f), (int)(Heist_Average_Pay / 55f));

                            glass.Delete();

                            Ped.Task.ClearAll();

                            // 60 has no case, so RobberB's sequence stays finished on later calls.
                            RobberB_jewelsmashint = 60;

                            // Each Wait(1) yields one frame before RobberBRobbing is cleared
                            // again.
                            Wait(1);
                            RobberBRobbing = false;
                            Wait(1);
                            RobberBRobbing = false;

                        }

                        break;
                }
                // Second SwapSmashState call for RobberB, made on every path, including stage 60.
                SwapSmashState(robberBSmashState);
            }
            if (Ped == RobberC)
            {
                // Same bracketing SwapSmashState calls, with robberCSmashState.
                SwapSmashState(robberCSmashState);
                switch (RobberC_jewelsmashint)
                {
                    case 0:

                        //load anim dict
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);


                        // RobberC also writes the shared anchor and heading.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0, -1, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;

                        //load asset
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);

                        Vector3 Jewelsmashpos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        Vector3 Jewelsmashrot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);

                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, Jewelsmashpos.X, Jewelsmashpos.Y, Jewelsmashpos.Z, 1f, 3000, Jewelsmashrot.Z, 0f);
                        unstucktimer = Game.GameTime + 2000;

                        RobberC_jewelsmashint++;

                        break;
                    case 1:

                        // No arrival check for RobberC either; the next call goes straight to the
                        // scene stage.
                        RobberC_jewelsmashint = 10;

                        break;
                    case 10:


                        //loadanim
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) Wait(0);

                        //loadmodels

                        Model model = new Model("des_jewel_cab2_end");
                        model.Request(10000);

                        if (model.IsValid && model.IsInCdImage)
                        {
                            while (!model.IsLoaded) Wait(50);
                            brokenjewelglass = World.CreateProp(model, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);
                            brokenjewelglass.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        Model model2 = new Model("des_jewel_cab2_root");
                        model2.Request(10000);

                        if (model2.IsValid && model2.IsInCdImage)
                        {
                            while (!model2.IsLoaded) Wait(50);
                            // Same shared root fields as the other branches.
                            glassroot = World.CreateProp(model2, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassroot.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        Model model3 = new Model("des_jewel_cab2_rootb");
                        model3.Request(10000);

                        if (model3.IsValid && model3.IsInCdImage)
                        {
                            while (!model3.IsLoaded) Wait(50);
                            glassrootb = World.CreateProp(model3, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassrootb.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }


                        //make scene

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        // RobberC's own scene handle, read by its stage 20 and 30 phase checks.
                        RobberC_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        RobberC_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0.0f, 2);
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberC_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2f, -4f, 1, 0, 1148846080, 0);
                        Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Ped);

                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);

                        RobberC_jewelsmashint = 20;

                        break;
                    case 20:

                        // An interrupted clip returns RobberC to 10, unless the phase test below
                        // moves it to 30 in the same call.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {

                            RobberC_jewelsmashint = 10;
                        }

                        // Same 0.2 threshold, on RobberC's scene.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberC_JewelStoreSyncScene) > 0.2f)
                        {
                            //request particle

                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Wait(0);
                            }
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");

                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                // Overwrites the shared particle handle, as in the other branches.
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0f, 0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);

                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);

                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            Prop prop = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (prop != null)
                            {
                                prop.Opacity = 0;
                            }

                            Prop prop2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (prop2 != null)
                            {
                                prop2.Opacity = 0;
                            }

                            //loadanim
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab2");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab2")) Wait(0);

                            //makenewscene
                            Vector3 pos = new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z);

                            // Replaces RobberC_extra with the glass-centred scene for the root
                            // piece.
                            RobberC_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, pos.X, pos.Y, pos.Z, 0f, 0f, glass.Rotation.Z, 2);
                            RobberC_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberC_extra, "des_jewel_cab2_root", "des_jewel_cab2", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberC_extra2, "des_jewel_cab2_rootb", "des_jewel_cab2", 1f, -1f, 0, 1148846080);

                            RobberC_jewelsmashint = 30;

                        }

                        break;
                    case 30:

                        // Same interruption check as in case 20.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {

                            RobberC_jewelsmashint = 10;
                        }

                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberC_JewelStoreSyncScene) > 0.99f)
                        {
                            // Finished flag, cleared robbing flag and a one-second reset timer are
                            // set before the swap, as for the other robbers.
                            RobberC_JustFinishedSmashingCabinet = true;
                            RobberCRobbing = false;
                            RobberC_ResetSmashTimer = Game.GameTime + 1000;

                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberC_extra, 0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberC_extra2, 0f);


                            //swap props

                            glass.IsVisible = false;
                            brokenjewelglass.IsVisible = true;

                            glassroot.IsVisible = false;
                            glassrootb.IsVisible = false;

                            //give to player to delete later

                            JewelCases_Smashed.Add(brokenjewelglass);
                            JewelCases_Smashed.Add(glassroot);
                            JewelCases_Smashed.Add(glassrootb);

                            brokenjewelglass.MarkAsNoLongerNeeded();
                            glassrootb.MarkAsNoLongerNeeded();
                            glassroot.MarkAsNoLongerNeeded();

                            jewelbrokenglasslist.Add(brokenjewelglass);
                            jewelrootlist.Add(glassroot);
                            jewelrootBlist.Add(glassrootb);

                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);

                            //audio
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            //add cash

                            AddCash(Ped, (int)(Heist_Average_Pay / 35f), (int)(Heist_Average_Pay / 55f));

                            glass.Delete();

                            Ped.Task.ClearAll();

                            // 60 has no case, so RobberC's sequence stays finished on later calls.
                            RobberC_jewelsmashint = 60;

                            // Yields one frame before each further clear of RobberCRobbing.
                            Wait(1);
                            RobberCRobbing = false;
                            Wait(1);
                            RobberCRobbing = false;

                        }
                        break;
                }
                // Second SwapSmashState call for RobberC, made on every path through its branch.
                SwapSmashState(robberCSmashState);
            }
        }
    }
}
