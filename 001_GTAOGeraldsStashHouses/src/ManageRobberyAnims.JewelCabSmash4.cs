/*
 * Drives a ped through smashing one jewel display case, one step per call, with each call
 * advancing a numbered step counter until the case is broken and paid out. There are four separate
 * branches: the player, RobberA, RobberB and RobberC, chosen by comparing the passed ped. Each
 * branch has its own counter, and they share the scene anchor (jewelsmashpos, jewelsmashrot), the
 * spawned broken-case props (brokenjewelglass, glassroot, glassrootb), the particle handle and
 * unstucktimer. The steps walk the ped to the animation start point, spawn hidden broken-case
 * props, start a synchronized smash scene, swap the intact glass for animated roots once the scene
 * passes 20%, and finish after 99% by showing the end model, recording the props, paying cash and
 * deleting the original glass. The caller must keep passing the same glass prop until a branch
 * finishes.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using static GTA.Native.Function;
using static GTA.Native.Hash;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        /// <summary>
        /// Ped selects the branch and glass is the intact cabinet prop; all placement, props,
        /// effects and the final delete are derived from glass, so the same prop must be passed on
        /// every call until the counter for that ped leaves the smash steps.
        /// </summary>
        private static void jewelcabsmash4(Ped Ped, Prop glass)
        {
            // Player branch: this is the only branch that changes weapons, waits for the walk to
            // finish, plays an end animation and re-enables controls, and it never calls
            // SwapSmashState.
            if (Ped == Game.Player.Character)
            {
                // jewelsmashint4 runs 0 → 1 → 10 → 20 → 30 and then back to 0, so the next cabinet
                // smashed by the player starts again from the walk step.
                switch (jewelsmashint4) //Player Character Branch
                {
                    // Step 0 prepares the weapon, computes the scene anchor from the glass and
                    // sends the player walking to the animation's start point.
                    case 0:

                        // guns is set only when the current weapon is in the assault rifle group;
                        // with any other weapon it keeps its previous value.
                        if (Game.Player.Character.Weapons.Current.Hash != WeaponHash.Unarmed && Game.Player.Character.Weapons.Current.Group == WeaponGroup.AssaultRifle)
                        {
                            guns = Game.Player.Character.Weapons.Current.Hash;
                        }

                        // A rifle-group weapon other than the compact rifle is left in hand as is;
                        // only the compact rifle is swapped for a larger rifle the player owns.
                        if (Game.Player.Character.Weapons.Current.Group == WeaponGroup.AssaultRifle) //if current weapon is a rifle, use a rifle
                        {
                            // The chain below picks the first owned rifle in order, starting with
                            // AssaultRifle and ending with MilitaryRifle; if none is owned the
                            // compact rifle stays selected.
                            if (Game.Player.Character.Weapons.Current.Hash == WeaponHash.CompactRifle) //if holding the compact rifle, try to find a larger rifle they're likely to have.
                            {
                                if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.AssaultRifle))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.AssaultRifle);
                                }
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.CarbineRifle))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.CarbineRifle);
                                }
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.HeavyRifle))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.HeavyRifle);
                                }
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.AdvancedRifle))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.AdvancedRifle);
                                }
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.BullpupRifle))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.BullpupRifle);
                                }
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.BullpupRifleMk2))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.BullpupRifleMk2);
                                }
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.CarbineRifleMk2))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.CarbineRifleMk2);
                                }
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.AssaultrifleMk2))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.AssaultrifleMk2);
                                }
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.SpecialCarbine))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.SpecialCarbine);
                                }
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.SpecialCarbineMk2))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.SpecialCarbineMk2);
                                }
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.SpecialCarbineMk2))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.SpecialCarbineMk2);
                                }
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.MilitaryRifle))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.MilitaryRifle);
                                }
                            }
                        }
                        else
                        {
                            // Not holding a rifle: the same priority list runs, so a player with
                            // both CarbineRifle and HeavyRifle ends up with CarbineRifle; if no
                            // rifle on the list is owned, the current weapon is kept.
                            if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.AssaultRifle)) //if not holding a rifle, still use a rifle
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.AssaultRifle);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.CarbineRifle))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.CarbineRifle);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.HeavyRifle))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.HeavyRifle);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.AdvancedRifle))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.AdvancedRifle);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.BullpupRifle))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.BullpupRifle);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.BullpupRifleMk2))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.BullpupRifleMk2);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.CarbineRifleMk2))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.CarbineRifleMk2);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.AssaultrifleMk2))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.AssaultrifleMk2);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.SpecialCarbine))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.SpecialCarbine);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.SpecialCarbineMk2))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.SpecialCarbineMk2);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.SpecialCarbineMk2))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.SpecialCarbineMk2);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.MilitaryRifle))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.MilitaryRifle);
                            }
                        }

                        // The wait loop yields one frame at a time until the dictionary is
                        // resident, so this call blocks the script until the smash animations can
                        // be queried.
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        // Scene anchor: one unit along the glass's negative local Y and 0.6 below
                        // its origin, e.g. an unrotated glass at (10, 20, 30) gives (10, 19,
                        // 29.4); every later scene in this branch is built at this point.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0, -1, -0.6f));
                        // Only the heading is kept; the scene is created with zero pitch and roll,
                        // so a tilted cabinet still produces an upright scene.
                        jewelsmashrot = glass.Rotation.Z;


                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        // These two natives return where and facing which way the ped must stand
                        // so that smash_case_tray_a, played at the anchor, starts without a pop.
                        Vector3 P1_Pos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);
                        Vector3 P1_Rot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);
                        // Walks (speed 1) to the start point with a 3000 ms task timeout and the
                        // start heading from the animation, so the ped arrives facing the cabinet.
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, P1_Pos.X, P1_Pos.Y, P1_Pos.Z, 1f, 3000, P1_Rot.Z, 0f);

                        // Game time in milliseconds: at GameTime 50000 the timer becomes 51000,
                        // and step 1 cannot advance before then even if the ped has not yet
                        // started walking.
                        unstucktimer = Game.GameTime + 1000;

                        // The next call goes to step 1, which waits for the walk to end.
                        jewelsmashint4 = 1;

                        break;

                    // Step 1 holds until the walk is over; disablewalkingvoid runs on every call
                    // made while waiting.
                    case 1:

                        disablewalkingvoid();

                        // Both conditions are needed: the 1000 ms timer stops the step from
                        // passing on the very first frames before the walk task has the ped
                        // moving.
                        if (!Ped.IsWalking && Game.GameTime > unstucktimer)
                        {
                            jewelsmashint4 = 10;
                        }
                        break;

                    // Step 10 spawns the three broken-case props hidden, starts the ped's smash
                    // scene and loads the smash audio, all in one call.
                    case 10:

                        //kick their walk animation in time for the cabinet to be smashed in a few frames.

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        //create broken glass end model

                        var brokenjewelglassModel_h8 = new Model("des_jewel_cab_end");
                        // Request with a 10000 ms limit; the validity check below decides whether
                        // the prop is created at all.
                        brokenjewelglassModel_h8.Request(10000);
                        // If the model is not valid or not in the game archive, no prop is created
                        // and brokenjewelglass keeps whatever prop it held before.
                        if (brokenjewelglassModel_h8.IsValid && brokenjewelglassModel_h8.IsInCdImage)
                        {
                            while (!brokenjewelglassModel_h8.IsLoaded) Wait(50);
                            // The end model sits 0.6 below the glass origin, e.g. glass Z 30 gives
                            // 29.4, and is created as a dynamic prop without snapping to the
                            // ground.
                            brokenjewelglass = World.CreateProp(brokenjewelglassModel_h8, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);

                            brokenjewelglass.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            // Frozen and hidden so it stays in place, unseen, until step 30 makes
                            // it visible as the final broken case.
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        //create broken glass root model
                        var brokenjewelglassrootModel_h8 = new Model("des_jewel_cab_root");
                        brokenjewelglassrootModel_h8.Request(10000);
                        if (brokenjewelglassrootModel_h8.IsValid && brokenjewelglassrootModel_h8.IsInCdImage)
                        {
                            while (!brokenjewelglassrootModel_h8.IsLoaded) Wait(50);
                            // Both root props are placed 0.8 below the glass origin (Z 30 gives
                            // 29.2) and take only the glass heading.
                            glassroot = World.CreateProp(brokenjewelglassrootModel_h8, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);

                            glassroot.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        var brokenjewelglassrootModelb_h8 = new Model("des_jewel_cab_root2");
                        brokenjewelglassrootModelb_h8.Request(10000);
                        if (brokenjewelglassrootModelb_h8.IsValid && brokenjewelglassrootModelb_h8.IsInCdImage)
                        {
                            while (!brokenjewelglassrootModelb_h8.IsLoaded) Wait(50);
                            // glassrootb gets the same position and heading as glassroot; step 20
                            // later anchors its own cabinet scene on this prop's position.
                            glassrootb = World.CreateProp(brokenjewelglassrootModelb_h8, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);

                            glassrootb.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        // Ped scene at the anchor from step 0; its phase, read in steps 20 and 30,
                        // is the clock for the whole smash.
                        JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);

                        //res_missheist_jewel object that holds the glass cabinet holder
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);

                        // Puts the player into smash_case_tray_a inside the scene, which starts at
                        // the anchor the player walked to in step 0.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2.0f, -4.0f, 1, 0, 1148846080, 0);
                        Function.Call((Hash)0x40FDEDB72F8293B2, Ped);

                        //take glass smash sfx stem.
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        // Audio is requested here, one step ahead of the sound played in step 20.
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);


                        // Step 20 is polled on every later call until the scene passes its trigger
                        // phase.
                        jewelsmashint4 = 20;
                        break;

                    // Step 20 waits for the impact moment, then hides the intact glass, shows the
                    // animated roots and starts particles and sound in a single call.
                    case 20:

                        // Phase runs from 0 to 1 over the scene; above 0.2 is treated as the hit,
                        // so nothing visible changes for the first fifth of the animation.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, JewelStoreSyncScene) > 0.2f)
                        {

                            // Requests the particle asset and yields frame by frame until it is
                            // loaded, blocking this call until the smash effect can be started.
                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist")) { Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist"); Wait(0); }
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist"); //these are both needed at different times for consistency sake
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                // Looped effect 0.3 above glassrootb with the glass heading, e.g.
                                // glass Z 30 gives root Z 29.2 and effect Z 29.5; the handle is
                                // kept so step 30 can stop it.
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0.0f, 0.0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }


                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            // The smash sound plays at the ped's current position, not at the
                            // cabinet.
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);


                            // Swap: both roots are shown and the intact glass is hidden in the
                            // same call, so the case never appears empty.
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            // Finds the nearest p_counter_02_glass within 10 units of the glass;
                            // when none is found the result is null and the opacity change is
                            // skipped.
                            Prop Glassp1jewelsmashbit1 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (Glassp1jewelsmashbit1 != null)
                            {
                                Glassp1jewelsmashbit1.Opacity = 0;
                            }

                            Prop Glassp1jewelsmashbit2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (Glassp1jewelsmashbit2 != null)
                            {
                                Glassp1jewelsmashbit2.Opacity = 0;
                            }


                            //lock the cabinet root into synch anim
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab");
                            // des_jewel_cab holds the cabinet root animations and is loaded with
                            // the same blocking frame-by-frame wait.
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab")) { Wait(0); }
                            // extra is replaced here by a scene at the glass position and heading,
                            // so the root animates about the cabinet and not about the ped's
                            // anchor.
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0f, 0f, glass.Rotation.Z, 2);
                            extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2); //root 2 is attached to glass root only.
                            // Both roots play their own clip from des_jewel_cab in their own
                            // scene, starting at full blend-in.
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, extra, "des_jewel_cab_root", "des_jewel_cab", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, extra2, "des_jewel_cab_root2", "des_jewel_cab", 1f, -1f, 0, 1148846080);

                            // Step 30 is only reached after the roots are animating, so the scenes
                            // it pauses are always the ones created here.
                            jewelsmashint4 = 30;

                        }

                        break;

                    // Step 30 waits for the ped's scene to end, then settles the broken case, pays
                    // out and hands control back.
                    case 30:

                        // Above 0.99 counts as finished; unlike the robber branches, there is no
                        // check that the player is still in the smash animation.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, JewelStoreSyncScene) > 0.99f)
                        {
                            // A rate of 0 pauses both cabinet scenes, so the roots hold their
                            // final pose instead of looping or snapping back.
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, extra, 0.0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, extra2, 0.0f);

                            glass.IsVisible = false;
                            // The end model, hidden since step 10, is now the only visible part of
                            // the broken case, because both roots are hidden too.
                            brokenjewelglass.IsVisible = true;
                            glassroot.IsVisible = false;
                            glassrootb.IsVisible = false;

                            // All three props are recorded in JewelCases_Smashed as well as in one
                            // list per prop kind below, so later code can find them.
                            JewelCases_Smashed.Add(brokenjewelglass);
                            JewelCases_Smashed.Add(glassroot);
                            JewelCases_Smashed.Add(glassrootb);

                            // Marked as no longer needed, which lets the engine reclaim them,
                            // while the lists still hold their references.
                            brokenjewelglass.MarkAsNoLongerNeeded();
                            glassrootb.MarkAsNoLongerNeeded();
                            glassroot.MarkAsNoLongerNeeded();

                            // jewelbrokenglasslist, jewelrootlist and jewelrootBlist each gain one
                            // entry per finished cabinet, in matching order.
                            jewelbrokenglasslist.Add(brokenjewelglass);
                            jewelrootlist.Add(glassroot);
                            jewelrootBlist.Add(glassrootb);

                            // Stops the looped effect started in step 20 using the handle stored
                            // there.
                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);

                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            // Two amounts are derived by division and truncated to int, e.g.
                            // Heist_Average_Pay 70000 gives 2000 and 1272 (1272.7 truncated).
                            AddCash(Ped, (int)(Heist_Average_Pay / 35), (int)(Heist_Average_Pay / 55));

                            // The intact cabinet prop is deleted, so the glass passed in must not
                            // be passed to this method again.
                            glass.Delete();
                            Ped.Task.ClearAll();
                            Wait(50);
                            // The upper-body end clip plays for 500 ms after the scene task is
                            // cleared; the 50 ms wait gives the clear a moment to take effect
                            // first.
                            Ped.Task.PlayAnimation("missheist_jewel", "smash_case_f_end", 4f, 500, AnimationFlags.UpperBodyOnly | AnimationFlags.AllowRotation);
                            // Blocks for one second so the end clip plays out before the counter
                            // resets and controls return.
                            Wait(1000);

                            // Resetting to 0 lets the next cabinet run the full sequence, weapon
                            // choice and walk included.
                            jewelsmashint4 = 0;
                            PlayingAnim = false;
                            // Re-enables control actions 32 to 35 on control group 0 before the
                            // player regains control.
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 32, true);
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 33, true);
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 34, true);
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 35, true);
                        }

                        break;
                }
            }


            // Robber branches run the same smash steps for an AI ped, but they skip the weapon
            // choice and the walk wait, re-check the animation in steps 20 and 30, and end at step
            // 60.
            if (Ped == RobberA)
            {
                // SwapSmashState is called with robberASmashState before and after the switch, so
                // every step of this branch runs between the two calls.
                SwapSmashState(robberASmashState);
                // RobberA_jewelsmashint4 runs 0 → 1 → 10 → 20 → 30 → 60, with a fall back to 10
                // from steps 20 and 30 when the smash animation stops.
                switch (RobberA_jewelsmashint4) //Robber A Branch
                {
                    // Same setup as the player's step 0: anchor one unit behind the glass and 0.6
                    // down, then a walk to the animation start point.
                    case 0:

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0, -1, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;


                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        Vector3 P2_Pos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);
                        Vector3 P2_Rot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);
                        // Same 3000 ms walk task as the player, with this robber's start point and
                        // heading.
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, P2_Pos.X, P2_Pos.Y, P2_Pos.Z, 1f, 3000, P2_Rot.Z, 0f);

                        // unstucktimer is shared with the other branches and is reset here,
                        // although the robber step 1 does not read it.
                        unstucktimer = Game.GameTime + 1000;

                        RobberA_jewelsmashint4 = 1;

                        break;

                    // Robber step 1 moves on at the next call without waiting for the walk, so
                    // step 10 can start the scene while the robber is still walking.
                    case 1:

                        RobberA_jewelsmashint4 = 10;
                        break;

                    // Step 10 is also where steps 20 and 30 send the robber back when the smash
                    // animation stops, so the props and scene may be created again for the same
                    // glass.
                    case 10:

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        //create broken glass end model


                        var brokenjewelglassModel_h9 = new Model("des_jewel_cab_end");
                        brokenjewelglassModel_h9.Request(10000);
                        if (brokenjewelglassModel_h9.IsValid && brokenjewelglassModel_h9.IsInCdImage)
                        {
                            while (!brokenjewelglassModel_h9.IsLoaded) Wait(50);
                            brokenjewelglass = World.CreateProp(brokenjewelglassModel_h9, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);

                            brokenjewelglass.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        //create broken glass root model
                        var brokenjewelglassrootModel_h9 = new Model("des_jewel_cab_root");
                        brokenjewelglassrootModel_h9.Request(10000);
                        if (brokenjewelglassrootModel_h9.IsValid && brokenjewelglassrootModel_h9.IsInCdImage)
                        {
                            while (!brokenjewelglassrootModel_h9.IsLoaded) Wait(50);
                            glassroot = World.CreateProp(brokenjewelglassrootModel_h9, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);

                            glassroot.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        var brokenjewelglassrootModelb_h9 = new Model("des_jewel_cab_root2");
                        brokenjewelglassrootModelb_h9.Request(10000);
                        if (brokenjewelglassrootModelb_h9.IsValid && brokenjewelglassrootModelb_h9.IsInCdImage)
                        {
                            while (!brokenjewelglassrootModelb_h9.IsLoaded) Wait(50);
                            glassrootb = World.CreateProp(brokenjewelglassrootModelb_h9, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);

                            glassrootb.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        // The anchor is recomputed from this glass right before the scene is
                        // built, because jewelsmashpos and jewelsmashrot are shared and another
                        // branch may have changed them since step 0.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0, -1, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;
                        // RobberA keeps its own scene id, so its phase checks are not affected by
                        // the player's or other robbers' scenes.
                        RobberA_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);

                        //res_missheist_jewel object that holds the glass cabinet holder
                        RobberA_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);

                        // Same scene task as the player, using RobberA's scene.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberA_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2.0f, -4.0f, 1, 0, 1148846080, 0);
                        Function.Call((Hash)0x40FDEDB72F8293B2, Ped);

                        //take glass smash sfx stem.
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);

                        RobberA_jewelsmashint4 = 20;

                        break;


                    // Step 20 for RobberA: the animation check runs before the phase check, so if
                    // both apply in one call the step ends at 30, because the later assignment
                    // wins.
                    case 20:

                        // If the robber is no longer playing smash_case_tray_a, the step goes back
                        // to 10, which respawns the props and restarts the scene on the next call.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberA_jewelsmashint4 = 10;
                        }

                        // Same 0.2 impact threshold as the player branch, but read from
                        // RobberA_JewelStoreSyncScene.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberA_JewelStoreSyncScene) > 0.2f)
                        {

                            // Blocks with the same frame-by-frame wait until the smash particle
                            // asset is loaded.
                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist")) { Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist"); Wait(0); }
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist"); //these are both needed at different times for consistency sake
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");

                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0.0f, 0.0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);

                            // The visibility swap matches the player branch: the roots appear and
                            // the intact glass vanishes together.
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            Prop Glassp1jewelsmashbit1h = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (Glassp1jewelsmashbit1h != null)
                            {
                                Glassp1jewelsmashbit1h.Opacity = 0;
                            }

                            Prop Glassp1jewelsmashbit2h = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (Glassp1jewelsmashbit2h != null)
                            {
                                Glassp1jewelsmashbit2h.Opacity = 0;
                            }


                            //lock the cabinet root into synch anim
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab")) { Wait(0); }
                            // RobberA_extra is replaced by the cabinet scene at the glass, and
                            // RobberA_extra2 by one at glassrootb.
                            RobberA_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0f, 0f, glass.Rotation.Z, 2);
                            RobberA_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2); //root 2 is attached to glass root only.

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberA_extra, "des_jewel_cab_root", "des_jewel_cab", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberA_extra2, "des_jewel_cab_root2", "des_jewel_cab", 1f, -1f, 0, 1148846080);

                            // RobberA moves on to step 30 once the roots are animating.
                            RobberA_jewelsmashint4 = 30;

                        }

                        break;

                    //there are warning caused by brokenglass1 and brokenglass2 due to me using set prop opacity, because i can't set their visibility, this is by design.

                    case 30:

                        // The same animation check as step 20: if the robber dropped out of the
                        // smash before the end, the sequence goes back to step 10.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberA_jewelsmashint4 = 10;
                        }

                        // Finishes once RobberA's own scene passes 0.99, even if the animation
                        // check above just sent the step back to 10, because a finish sets 60
                        // afterwards.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberA_JewelStoreSyncScene) > 0.99f)
                        {

                            // The flags are cleared and set before any prop work, and the reset
                            // timer is set to GameTime plus 1000 ms, e.g. 51000 at GameTime 50000.
                            RobberARobbing = false;
                            RobberA_JustFinishedSmashingCabinet = true;
                            RobberA_ResetSmashTimer = Game.GameTime + 1000;

                            // Pauses RobberA's two cabinet scenes so the roots stop on their last
                            // frame.
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberA_extra, 0.0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberA_extra2, 0.0f);

                            //visible effects only, turn off

                            glass.IsVisible = false;
                            brokenjewelglass.IsVisible = true;

                            glassroot.IsVisible = false;
                            glassrootb.IsVisible = false;

                            // The props are recorded exactly as in the player branch; the shared
                            // prop fields are overwritten the next time any branch reaches step
                            // 10.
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

                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            // The payout formula is the same for the player and for each robber:
                            // Heist_Average_Pay divided by 35 and by 55.
                            AddCash(Ped, (int)(Heist_Average_Pay / 35), (int)(Heist_Average_Pay / 55));

                            // The intact glass is deleted and the robber's tasks are cleared with
                            // no end clip, unlike the player branch.
                            glass.Delete();
                            Ped.Task.ClearAll();

                            // No case matches 60, so later calls for RobberA leave the counter
                            // untouched until code outside this method changes it.
                            RobberA_jewelsmashint4 = 60;


                            //since one finished too soon, try to reset the busy robbing in a frame, possibly the visibility reset can stop this logic running long enough for robbing robbery 2 then 3 to set robbing to true. hopefully.

                            Wait(1);
                            // RobberARobbing is cleared again after each one-frame wait, so a
                            // value set during those frames is overwritten.
                            RobberARobbing = false;
                            Wait(1);
                            RobberARobbing = false;
                            // Shows an on-screen notification with the flag's value, which the
                            // line above has just set to false.
                            Notification.Show("Finish Robber A Smash Cabinet " + RobberARobbing.ToString());

                            // The break inside the if ends the switch at once, so the outer break
                            // below is only reached when the scene has not finished.
                            break;
                        }

                        break;
                }
                // The second SwapSmashState call closes the bracket opened before the switch, on
                // every path out of it.
                SwapSmashState(robberASmashState);
            }

            // RobberB branch: the same steps as RobberA, using RobberB's counter, scene ids, flags
            // and robberBSmashState.
            if (Ped == RobberB)
            {
                SwapSmashState(robberBSmashState);
                // RobberB_jewelsmashint4 follows the same sequence as RobberA, ending at 60.
                switch (RobberB_jewelsmashint4) //Robber B Branch
                {
                    case 0:

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0, -1, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;


                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        Vector3 P3_Pos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);
                        Vector3 P3_Rot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);
                        // Walk task to RobberB's start point with the same speed, timeout and
                        // heading source as the other branches.
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, P3_Pos.X, P3_Pos.Y, P3_Pos.Z, 1f, 3000, P3_Rot.Z, 0f);

                        unstucktimer = Game.GameTime + 1000;

                        RobberB_jewelsmashint4 = 1;

                        break;

                    case 1:

                        // As with RobberA, step 10 follows on the next call without waiting for
                        // the walk.
                        RobberB_jewelsmashint4 = 10;
                        break;

                    case 10:

                        // Unlike RobberA, this step does not recompute the anchor; the scene below
                        // uses jewelsmashpos and jewelsmashrot as they stand when this step runs.
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        //create broken glass end model


                        var brokenjewelglassModel_h10 = new Model("des_jewel_cab_end");
                        brokenjewelglassModel_h10.Request(10000);
                        if (brokenjewelglassModel_h10.IsValid && brokenjewelglassModel_h10.IsInCdImage)
                        {
                            while (!brokenjewelglassModel_h10.IsLoaded) Wait(50);
                            brokenjewelglass = World.CreateProp(brokenjewelglassModel_h10, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);

                            brokenjewelglass.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        //create broken glass root model
                        var brokenjewelglassrootModel_h10 = new Model("des_jewel_cab_root");
                        brokenjewelglassrootModel_h10.Request(10000);
                        if (brokenjewelglassrootModel_h10.IsValid && brokenjewelglassrootModel_h10.IsInCdImage)
                        {
                            while (!brokenjewelglassrootModel_h10.IsLoaded) Wait(50);
                            glassroot = World.CreateProp(brokenjewelglassrootModel_h10, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);

                            glassroot.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        var brokenjewelglassrootModelb_h10 = new Model("des_jewel_cab_root2");
                        brokenjewelglassrootModelb_h10.Request(10000);
                        if (brokenjewelglassrootModelb_h10.IsValid && brokenjewelglassrootModelb_h10.IsInCdImage)
                        {
                            while (!brokenjewelglassrootModelb_h10.IsLoaded) Wait(50);
                            glassrootb = World.CreateProp(brokenjewelglassrootModelb_h10, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);

                            glassrootb.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        // RobberB's own scene id, which steps 20 and 30 read to time the smash.
                        RobberB_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);

                        //res_missheist_jewel object that holds the glass cabinet holder
                        RobberB_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);

                        // The robber is put into the smash clip inside
                        // RobberB_JewelStoreSyncScene.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberB_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2.0f, -4.0f, 1, 0, 1148846080, 0);
                        Function.Call((Hash)0x40FDEDB72F8293B2, Ped);

                        //take glass smash sfx stem.
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);

                        RobberB_jewelsmashint4 = 20;

                        break;


                    case 20:

                        // If RobberB has left the smash animation, the step returns to 10 and the
                        // props and scene are created again.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberB_jewelsmashint4 = 10;
                        }

                        // The impact at phase 0.2 triggers the same effects, sound, swap and
                        // cabinet scenes as in the other branches.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberB_JewelStoreSyncScene) > 0.2f)
                        {

                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist")) { Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist"); Wait(0); }
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist"); //these are both needed at different times for consistency sake
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");

                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0.0f, 0.0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);

                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            Prop Glassp1jewelsmashbit1h2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (Glassp1jewelsmashbit1h2 != null)
                            {
                                Glassp1jewelsmashbit1h2.Opacity = 0;
                            }

                            Prop Glassp1jewelsmashbit2h2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (Glassp1jewelsmashbit2h2 != null)
                            {
                                Glassp1jewelsmashbit2h2.Opacity = 0;
                            }


                            //lock the cabinet root into synch anim
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab")) { Wait(0); }
                            // RobberB's cabinet scenes, anchored at the glass and at glassrootb,
                            // replace the ids held in RobberB_extra and RobberB_extra2.
                            RobberB_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0f, 0f, glass.Rotation.Z, 2);
                            RobberB_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2); //root 2 is attached to glass root only.

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberB_extra, "des_jewel_cab_root", "des_jewel_cab", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberB_extra2, "des_jewel_cab_root2", "des_jewel_cab", 1f, -1f, 0, 1148846080);

                            RobberB_jewelsmashint4 = 30;

                        }

                        break;

                    //there are warning caused by brokenglass1 and brokenglass2 due to me using set prop opacity, because i can't set their visibility, this is by design.

                    case 30:

                        // The animation check runs before the finish check, so a finished scene
                        // still ends at step 60 even if the check sets 10 first.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberB_jewelsmashint4 = 10;
                        }

                        // RobberB finishes once its scene phase passes 0.99.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberB_JewelStoreSyncScene) > 0.99f)
                        {
                            // Clears the robbing flag, marks the cabinet as just finished and sets
                            // RobberB_ResetSmashTimer to 1000 ms from now.
                            RobberBRobbing = false;
                            RobberB_JustFinishedSmashingCabinet = true;
                            RobberB_ResetSmashTimer = Game.GameTime + 1000;

                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberB_extra, 0.0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberB_extra2, 0.0f);

                            //visible effects only, turn off

                            glass.IsVisible = false;
                            brokenjewelglass.IsVisible = true;

                            glassroot.IsVisible = false;
                            glassrootb.IsVisible = false;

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

                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            // Same payout as the other branches, e.g. Heist_Average_Pay 70000
                            // gives 2000 and 1272.
                            AddCash(Ped, (int)(Heist_Average_Pay / 35), (int)(Heist_Average_Pay / 55));

                            glass.Delete();
                            Ped.Task.ClearAll();

                            // Parks RobberB at 60, a value no case handles, so further calls leave
                            // it unchanged.
                            RobberB_jewelsmashint4 = 60;

                            Wait(1);
                            // Cleared again after each one-frame wait, as in the RobberA branch,
                            // but without the notification.
                            RobberBRobbing = false;
                            Wait(1);
                            RobberBRobbing = false;

                            break;
                        }

                        break;
                }
                // Closing SwapSmashState call for RobberB, run after every step.
                SwapSmashState(robberBSmashState);
            }

            // RobberC branch: the same steps as RobberB, using RobberC's counter, scene ids, flags
            // and robberCSmashState.
            if (Ped == RobberC)
            {
                SwapSmashState(robberCSmashState);
                // RobberC_jewelsmashint4 goes 0, 1, 10, 20, 30 and then 60, with the same fall
                // back to 10 from steps 20 and 30.
                switch (RobberC_jewelsmashint4) //Robber C Branch
                {
                    case 0:

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0, -1, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;


                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        Vector3 P4_Pos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);
                        Vector3 P4_Rot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, P4_Pos.X, P4_Pos.Y, P4_Pos.Z, 1f, 3000, P4_Rot.Z, 0f);

                        unstucktimer = Game.GameTime + 1000;

                        RobberC_jewelsmashint4 = 1;

                        break;

                    case 1:

                        // Step 10 follows on the next call without waiting for the walk or the
                        // timer.
                        RobberC_jewelsmashint4 = 10;
                        break;

                    case 10:

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel")) { Wait(0); }

                        //create broken glass end model


                        var brokenjewelglassModel_h11 = new Model("des_jewel_cab_end");
                        brokenjewelglassModel_h11.Request(10000);
                        if (brokenjewelglassModel_h11.IsValid && brokenjewelglassModel_h11.IsInCdImage)
                        {
                            while (!brokenjewelglassModel_h11.IsLoaded) Wait(50);
                            brokenjewelglass = World.CreateProp(brokenjewelglassModel_h11, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);

                            brokenjewelglass.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        //create broken glass root model
                        var brokenjewelglassrootModel_h11 = new Model("des_jewel_cab_root");
                        brokenjewelglassrootModel_h11.Request(10000);
                        if (brokenjewelglassrootModel_h11.IsValid && brokenjewelglassrootModel_h11.IsInCdImage)
                        {
                            while (!brokenjewelglassrootModel_h11.IsLoaded) Wait(50);
                            glassroot = World.CreateProp(brokenjewelglassrootModel_h11, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);

                            glassroot.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        var brokenjewelglassrootModelb_h11 = new Model("des_jewel_cab_root2");
                        brokenjewelglassrootModelb_h11.Request(10000);
                        if (brokenjewelglassrootModelb_h11.IsValid && brokenjewelglassrootModelb_h11.IsInCdImage)
                        {
                            while (!brokenjewelglassrootModelb_h11.IsLoaded) Wait(50);
                            glassrootb = World.CreateProp(brokenjewelglassrootModelb_h11, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);

                            glassrootb.Rotation = new Vector3(0, 0, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        // RobberC's scene is built at the shared anchor as it stands when this
                        // step runs.
                        RobberC_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);

                        //res_missheist_jewel object that holds the glass cabinet holder
                        RobberC_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0, 0, jewelsmashrot, 0, 2);

                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberC_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2.0f, -4.0f, 1, 0, 1148846080, 0);
                        Function.Call((Hash)0x40FDEDB72F8293B2, Ped);

                        //take glass smash sfx stem.
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);

                        RobberC_jewelsmashint4 = 20;

                        break;


                    case 20:

                        // Falls back to step 10 if RobberC is no longer playing smash_case_tray_a.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberC_jewelsmashint4 = 10;
                        }

                        // The impact threshold is read from RobberC's own scene.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberC_JewelStoreSyncScene) > 0.2f)
                        {

                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist")) { Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist"); Wait(0); }
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist"); //these are both needed at different times for consistency sake
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");

                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0.0f, 0.0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);

                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            Prop Glassp1jewelsmashbit1h3 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (Glassp1jewelsmashbit1h3 != null)
                            {
                                Glassp1jewelsmashbit1h3.Opacity = 0;
                            }

                            Prop Glassp1jewelsmashbit2h3 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (Glassp1jewelsmashbit2h3 != null)
                            {
                                Glassp1jewelsmashbit2h3.Opacity = 0;
                            }


                            //lock the cabinet root into synch anim
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab")) { Wait(0); }
                            RobberC_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0f, 0f, glass.Rotation.Z, 2);
                            RobberC_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2); //root 2 is attached to glass root only.

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberC_extra, "des_jewel_cab_root", "des_jewel_cab", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberC_extra2, "des_jewel_cab_root2", "des_jewel_cab", 1f, -1f, 0, 1148846080);

                            RobberC_jewelsmashint4 = 30;

                        }

                        break;

                    //there are warning caused by brokenglass1 and brokenglass2 due to me using set prop opacity, because i can't set their visibility, this is by design.

                    case 30:

                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberC_jewelsmashint4 = 10;
                        }

                        // RobberC finishes once its own scene passes 0.99.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberC_JewelStoreSyncScene) > 0.99f)
                        {
                            // The same finish flags as the other robbers: robbing cleared,
                            // just-finished set and the reset timer set 1000 ms ahead.
                            RobberCRobbing = false;
                            RobberC_JustFinishedSmashingCabinet = true;
                            RobberC_ResetSmashTimer = Game.GameTime + 1000;

                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberC_extra, 0.0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberC_extra2, 0.0f);

                            //visible effects only, turn off

                            glass.IsVisible = false;
                            brokenjewelglass.IsVisible = true;

                            glassroot.IsVisible = false;
                            glassrootb.IsVisible = false;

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

                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            // Same payout amounts as every other branch.
                            AddCash(Ped, (int)(Heist_Average_Pay / 35), (int)(Heist_Average_Pay / 55));

                            glass.Delete();
                            Ped.Task.ClearAll();

                            // RobberC stops at 60 until code outside this method resets the
                            // counter.
                            RobberC_jewelsmashint4 = 60;

                            Wait(1);
                            // Cleared again after each one-frame wait, as in the other robber
                            // branches.
                            RobberCRobbing = false;
                            Wait(1);
                            RobberCRobbing = false;

                            break;
                        }

                        break;
                }
                // Closing SwapSmashState call for RobberC, bracketing the switch like the opening
                // call.
                SwapSmashState(robberCSmashState);
            }

        }
    }
}
