/*
 * Runs a jewel-cabinet smash sequence for the player and for three accomplice peds as a per-ped
 * state machine that moves one step per call. jewelcabsmash3 is meant to be called again and again
 * with the same ped and the same cabinet glass prop. Each call reads that ped's step counter, does
 * that step's work and advances the counter: walk to the start point (0, 1), build the broken
 * props and start the ped's synchronized scene (10), show the smash effects once the clip has
 * started (20), then pay out and clean up when it ends (30). The player and the robbers use the
 * same static fields for scene position, broken props and particle handle. For each robber,
 * SwapSmashState exchanges those fields with that robber's CabinetSmashState before and after its
 * step, so each robber keeps its own values between calls while the player's values stay in the
 * shared fields.
 */
using System.Linq;
using System.Threading.Tasks;
using GTA;
using GTA.UI;
using GTA.Math;
using GTA.Native;
using System.Runtime;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        /// <summary>
        /// Holds one robber's copy of the shared smash fields between calls. SwapSmashState moves
        /// these values into the shared statics while that robber's step runs and moves them back
        /// out afterwards.
        /// </summary>
        private class CabinetSmashState
        {
            /// <summary>
            /// Scene origin for this robber's cabinet. Step 0 computes it from the glass prop, and
            /// step 10 reads it again when it creates the synchronized scene.
            /// </summary>
            public Vector3 Pos;
            /// <summary>
            /// Scene heading in degrees, which is the glass heading plus 90. It is kept next to Pos
            /// so both survive between calls.
            /// </summary>
            public float Rot;
            /// <summary>
            /// First broken-cabinet prop. Step 10 creates it, and steps 20 and 30 show it, animate
            /// it and hand it off.
            /// </summary>
            public Prop Root;
            /// <summary>
            /// Second broken-cabinet prop. The looped smash particle effect is placed relative to
            /// this one.
            /// </summary>
            public Prop RootB;
            /// <summary>
            /// Handle of the looped particle effect started in step 20. Keeping it here lets step
            /// 30 stop that same effect even if other peds started effects in the meantime.
            /// </summary>
            public int Fx;
            /// <summary>
            /// Swapped with brokenjewelglass together with the other fields, so that shared field
            /// is also kept per robber.
            /// </summary>
            public Prop BrokenGlass;
        }

        /// <summary>
        /// One stored state per robber. The references never change; only their contents do, and
        /// SwapSmashState overwrites those on every call for that robber.
        /// </summary>
        private static readonly CabinetSmashState robberASmashState = new CabinetSmashState();
        private static readonly CabinetSmashState robberBSmashState = new CabinetSmashState();
        private static readonly CabinetSmashState robberCSmashState = new CabinetSmashState();

        /// <summary>
        /// Exchanges each shared static field with the matching field of s instead of copying one
        /// way. Calling it twice with the same s restores both sides. Example: if glassroot holds
        /// the player's prop P and s.Root holds robber prop R, then after the first swap glassroot
        /// is R and s.Root is P. After the second swap glassroot is P again, and s.Root holds
        /// whatever the robber's step left in glassroot.
        /// </summary>
        private static void SwapSmashState(CabinetSmashState s)
        {
            // Each exchange goes through a local temporary so neither value is lost while the two
            // are swapped.
            Vector3 pos = jewelsmashpos; jewelsmashpos = s.Pos; s.Pos = pos;
            float rot = jewelsmashrot; jewelsmashrot = s.Rot; s.Rot = rot;
            Prop root = glassroot; glassroot = s.Root; s.Root = root;
            Prop rootb = glassrootb; glassrootb = s.RootB; s.RootB = rootb;
            int fx = smashparticlefx; smashparticlefx = s.Fx; s.Fx = fx;
            Prop broken = brokenjewelglass; brokenjewelglass = s.BrokenGlass; s.BrokenGlass = broken;
        }

        /// <summary>
        /// Advances the smash sequence for one ped by one step. Ped decides which branch and step
        /// counter apply. glass is the intact cabinet glass prop that is measured, hidden and
        /// finally deleted. Each branch matches Ped by reference, and every step reads glass, so
        /// the same glass prop has to be passed on every call until that ped's sequence finishes.
        /// </summary>
        private static void jewelcabsmash3(Ped Ped, Prop glass)
        {
            // Play cabinate smash anim

            if (Ped == Game.Player.Character)
            {

                // Player step counter: 0 prepares the weapon and starts the walk, 1 waits for
                // arrival, 10 builds the props and starts the scene, 20 smashes, and 30 finishes
                // and resets to 0.
                switch (jewelsmashint3)
                {
                    case 0:

                        // Records the held weapon into guns when the player holds a weapon from
                        // the assault rifle group.
                        if (Game.Player.Character.Weapons.Current.Hash != WeaponHash.Unarmed && Game.Player.Character.Weapons.Current.Group == WeaponGroup.AssaultRifle)
                        {
                            guns = Game.Player.Character.Weapons.Current.Hash;
                        }

                        // If the held weapon is in the assault rifle group, only the compact rifle
                        // gets replaced; any other rifle in that group stays in hand.
                        if (Game.Player.Character.Weapons.Current.Group == WeaponGroup.AssaultRifle)
                        {

                            // The compact rifle is swapped for the first rifle the player owns
                            // from the chain below, checked in order. If the player owns none of
                            // them, the compact rifle stays selected.
                            if (Game.Player.Character.Weapons.Current.Hash == WeaponHash.CompactRifle)
                            {
                                // The order of this chain is the preference order: the first owned
                                // weapon wins. For example, AssaultRifle is chosen over
                                // CarbineRifle when the player owns both.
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
                                else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.AssaultRifleMk2))
                                {
                                    Game.Player.Character.Weapons.Select(WeaponHash.AssaultRifleMk2);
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
                            // Holding anything outside the assault rifle group, including being
                            // unarmed, selects the first owned rifle in the same preference order.
                            // If the player owns none of them, the current weapon stays.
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
                            else if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.AssaultRifleMk2))
                            {
                                Game.Player.Character.Weapons.Select(WeaponHash.AssaultRifleMk2);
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


                        // New sequence/action
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        // Script.Wait(0) yields one frame and then checks again. This script's
                        // tick stays suspended here until the dictionary is resident, so nothing
                        // after the loop runs before then.
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }
                        // Scene origin, in world coordinates: one unit along the glass prop's
                        // local X axis and 0.6 below its origin.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(1.0f, 0.0f, -0.6f));
                        // The scene heading is the glass heading turned by 90 degrees. A glass
                        // heading of 180 gives a scene heading of 270.
                        jewelsmashrot = glass.Rotation.Z + 90.0f;

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        // Requests and waits for the same dictionary again. It is already loaded
                        // by this point, so the loop exits at once.
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }

                        // Asks the game where smash_case_tray_b starts when it is played in a
                        // scene at the origin and heading above. This lets the ped be walked onto
                        // the clip's first frame.
                        Vector3 pos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_b", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        // Start rotation of the same clip in the same scene. Only its Z component
                        // is used, as the heading the ped should face on arrival.
                        Vector3 rot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_b", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);

                        // Sends the ped straight to the clip's start point at walking speed 1. The
                        // task gives up after 3000 ms, and the ped ends facing rot.Z.
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, pos.X, pos.Y, pos.Z, 1f, 3000, rot.Z, 0f);
                        // Step 1 cannot finish before two seconds of game time have passed, even
                        // if the ped is already standing still.
                        unstucktimer = Game.GameTime + 2000;

                        // The next call continues at step 1.
                        jewelsmashint3 = 1;
                        break;

                    // Runs on every call while the player walks to the start point.
                    case 1:


                        // Called on every tick of this step, including the tick on which the step
                        // moves on.
                        disablewalkingvoid();


                        // Moves on only when both conditions hold: the ped has stopped walking and
                        // the two-second minimum has passed. Example: with unstucktimer set to
                        // 12000 at time 10000, a ped that stops at 11000 still waits until just
                        // after 12000.
                        if (!Function.Call<bool>(Hash.IS_PED_WALKING, Ped) && Game.GameTime > unstucktimer)
                        {
                            jewelsmashint3 = 10;
                        }



                        break;

                    // Builds the props and starts the player's clip in a single call. The call
                    // blocks until the dictionary and both models are loaded.
                    case 10:
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }


                        // Broken-cabinet model, requested with a 10000 ms limit. The validity
                        // check below skips creating the prop if the model does not exist in the
                        // game files.
                        Model Jewel_S3 = new Model("des_jewel_cab4_root");
                        Jewel_S3.Request(10000);

                        // Check the model is valid. (Make sure its not made up!)
                        if (Jewel_S3.IsValid && Jewel_S3.IsInCdImage)
                        {
                            // Wait for the model to load.
                            while (!Jewel_S3.IsLoaded) Script.Wait(50);

                            // Create the broken cabinet right under the glass.
                            glassroot = World.CreateProp(Jewel_S3, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 1.0f), true, false);
                            // The prop was created one unit below the glass. Here it is turned
                            // about Z only to the glass heading, so it lines up with the cabinet
                            // it replaces.
                            glassroot.Rotation = new Vector3(0.0f, 0.0f, glass.Rotation.Z);
                            // Frozen so physics cannot move it before its own animation starts in
                            // step 20.
                            glassroot.IsPositionFrozen = true;

                            // Stays hidden until the smash moment in step 20, so the player still
                            // sees the intact glass until then.
                            glassroot.IsVisible = false;
                        }

                        // Second broken-cabinet part, created and placed in the same way as the
                        // first.
                        Model Jewel_S3b = new Model("des_jewel_cab4_rootb");
                        Jewel_S3b.Request(10000);

                        // Check the model is valid. (Make sure its not made up!)
                        if (Jewel_S3b.IsValid && Jewel_S3b.IsInCdImage)
                        {
                            // Wait for the model to load.
                            while (!Jewel_S3b.IsLoaded) Script.Wait(50);

                            // Create the broken cabinet right under the glass.
                            glassrootb = World.CreateProp(Jewel_S3b, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 1.0f), true, false);
                            // Given the same heading as the first part so the two pieces line up
                            // with each other.
                            glassrootb.Rotation = new Vector3(0.0f, 0.0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;


                            // Also hidden until step 20, which reveals both parts in the same
                            // frame that it hides the glass.
                            glassrootb.IsVisible = false;
                        }

                        // Requested again without waiting. The dictionary was confirmed loaded at
                        // the top of this step.
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");

                        // The ped's scene uses the origin and heading saved in step 0, the same
                        // ones the walk target came from, so the clip starts where the ped is
                        // standing. Steps 20 and 30 read the clip's phase through this handle.
                        JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0.0f, 0.0f, jewelsmashrot, 0f, 2);
                        // A second scene at the same spot. Step 20 replaces this handle with a
                        // scene at the glass before it drives any prop.
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0.0f, 0.0f, jewelsmashrot, 0f, 2);
                        // Puts the ped into smash_case_tray_b inside that scene. From here the
                        // scene's phase runs from 0 to 1 over the length of the clip.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_b", 2f, -4f, 1, 0, 1148846080, 0);

                        // Applies the new task and animation in this frame, so the ped does not
                        // show a frame of its old pose first.
                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Ped);

                        // The audio bank and stream are requested now so they have time to load
                        // before step 20 plays the sound.
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);



                        // The next call waits in step 20 for the clip to start.
                        jewelsmashint3 = 20;

                        break;

                    // Polled on each call until the ped's clip passes 5 percent of its length. At
                    // that point the glass is swapped for the broken props.
                    case 20:

                        // Phase is the fraction of the clip played so far, from 0 to 1. For a clip
                        // lasting 4 seconds, 0.05 is reached about 0.2 seconds in.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, JewelStoreSyncScene) > 0.05f)
                        {
                            // It's smashing time!
                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                // The request is repeated every frame until the particle asset
                                // reports that it is loaded.
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Script.Wait(0);
                            }
                            // request ptfx lib and wait until it loads
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                            // Checked again after the loop. The effect starts only when the asset
                            // reports loaded.
                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                // The asset is selected right before the effect starts, because
                                // the selection applies to the next particle call.
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                // Starts the looped smash effect 0.3 above the second broken part,
                                // turned to the glass heading. Its handle goes into
                                // smashparticlefx so step 30 can stop it.
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0.0f, 0.0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            // Plays the smash sound at the ped's position. The bank and stream
                            // were requested in step 10 and again just above.
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);

                            // Changing the visibility of all three props in the same frame
                            // replaces the intact cabinet with the broken one.
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            // Finds the nearest object of model p_counter_02_glass within 10 units
                            // of the glass and fades it out completely. GET_HASH_KEY turns the
                            // model name into the hash that the lookup needs.
                            Prop jewelglass = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10.0f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            // The lookup may find nothing, so the opacity change is guarded.
                            if (jewelglass != null)
                            {
                                jewelglass.Opacity = 0;
                            }
                            // Does the same fade for the nearest p_counter_04_glass object, so
                            // either counter glass model near this cabinet is hidden.
                            Prop jewelglass2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10.0f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (jewelglass2 != null)
                            {
                                jewelglass2.Opacity = 0;
                            }
                            // Animation dictionary for the broken props, separate from the ped's
                            // dictionary. It has to be loaded before the prop scenes start.
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab4");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab4"))
                            {
                                // request anim dict and wait until it loads
                                Script.Wait(0);
                            }

                            // extra is reused here. A new scene at the glass position and heading
                            // replaces the one made in step 10 and drives the first prop.
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0.0f, 0.0f, glass.Rotation.Z, 2);
                            // The second prop gets its own scene at its own position and heading.
                            extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0.0f, 0.0f, glassrootb.Rotation.Z, 2);
                            // Each prop plays the clip named after its own model from
                            // des_jewel_cab4 inside its own scene. This makes the cabinet break
                            // apart in step with the ped's swing.
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, extra, "des_jewel_cab4_root", "des_jewel_cab4", 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, extra2, "des_jewel_cab4_rootb", "des_jewel_cab4", 1.0f, -1.0f, 0, 1148846080);

                            // The next call waits in step 30 for the ped's clip to end.
                            jewelsmashint3 = 30;
                        }
                        break;

                    // Polled until the ped's clip is almost finished. Then a single call pays out
                    // and resets everything.
                    case 30:

                        // Uses 0.999 instead of 1.0 so the finish is detected while the scene is
                        // still running.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, JewelStoreSyncScene) > 0.999f)
                        {
                            // Setting the rate to 0 freezes both prop scenes where they are, so
                            // the broken pieces hold their shattered pose instead of playing on.
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, extra, 0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, extra2, 0f);
                            glass.IsVisible = false;
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            // Both broken parts are added to JewelCases_Smashed before the script
                            // releases its hold on them just below.
                            JewelCases_Smashed.Add(glassroot);
                            JewelCases_Smashed.Add(glassrootb);
                            // Releases script ownership of both props. They stay in the world, but
                            // the game may now clean them up.
                            glassrootb.MarkAsNoLongerNeeded();
                            glassroot.MarkAsNoLongerNeeded();
                            // Stops the effect using the handle saved in step 20.
                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            // Passes two amounts derived from Heist_Average_Pay, each truncated to
                            // int. With a value of 70000 they are 70000/35 = 2000 and 70000/55 =
                            // 1272.7, which truncates to 1272.
                            AddCash(Game.Player.Character, (int)(Heist_Average_Pay / 35f),(int)(Heist_Average_Pay / 55f));

                            // Removes the intact glass prop now that the two broken parts have
                            // replaced it. glass must not be used after this line.
                            glass.Delete();

                            // Clears the scene task before the end clip plays, then waits 50 ms so
                            // the clear takes effect first.
                            Game.Player.Character.Task.ClearAll();
                            Script.Wait(50);

                            // Plays the upper-body end clip for 500 ms with rotation allowed, so
                            // the player's legs and turning stay free while it plays.
                            Game.Player.Character.Task.PlayAnimation("missheist_jewel", "smash_case_f_end", 4.0f, 500, AnimationFlags.UpperBodyOnly | AnimationFlags.AllowRotation);

                            // Blocks this script for one second while the end clip plays, before
                            // control is handed back.
                            Script.Wait(1000);
                            // Resetting to 0 lets the player's next call start a fresh cabinet
                            // from the top.
                            jewelsmashint3 = 0;
                            // PlayingAnim is cleared together with the counter reset.
                            PlayingAnim = false;
                            // Re-enables control actions 32 to 35 on control group 0, one call per
                            // action.
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 32, true);
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 33, true);
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 34, true);
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 35, true);
                            // Marks the current loot target as looted. CurrentLootTarget must
                            // still point to the entry that was being robbed at this moment.
                            Crate_Valuables[CurrentLootTarget].GotValuables = true;
                        }

                        break;

                }

            }

            // Robber A runs the same steps as the player, using its own counter and scene handles.
            // The whole switch sits inside a swap pair, so the shared smash fields hold robber A's
            // values only while this switch runs.
            if (Ped == RobberA)
            {
                // Loads robber A's scene origin, props and particle handle into the shared fields.
                // The player's values wait in robberASmashState until the matching swap at the end
                // of this block.
                SwapSmashState(robberASmashState);
                // Robber A's steps: 0 starts the walk, 1 passes straight on, 10 builds the props
                // and starts the scene, 20 smashes, 30 finishes, and then the counter is set to
                // 60.
                switch (RobberA_jewelsmashint3)
                {
                    case 0:
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }
                        // Written into the shared field. The closing swap then stores it in robber
                        // A's state, so step 10 on a later call still finds it.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(1.0f, 0.0f, -0.6f));
                        jewelsmashrot = glass.Rotation.Z + 90.0f;

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }

                        Vector3 pos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_b", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        Vector3 rot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_b", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);

                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, pos.X, pos.Y, pos.Z, 1f, 3000, rot.Z, 0f);
                        // Writes the same two-second value as the player's step 0 into the shared
                        // timer. Robber A's step 1 does not read it.
                        unstucktimer = Game.GameTime + 2000;

                        RobberA_jewelsmashint3 = 1;
                        break;

                    // Unlike the player, robbers do not wait to arrive. The next call builds the
                    // scene whether or not the walk has finished.
                    case 1:
                        RobberA_jewelsmashint3 = 10;

                        break;

                    // Same prop and scene setup as the player's step 10, but with the scene
                    // handles kept in robber A's own fields.
                    case 10:
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }


                        Model Jewel_S3 = new Model("des_jewel_cab4_root");
                        Jewel_S3.Request(10000);

                        // Check the model is valid. (Make sure its not made up!)
                        if (Jewel_S3.IsValid && Jewel_S3.IsInCdImage)
                        {
                            // Wait for the model to load.
                            while (!Jewel_S3.IsLoaded) Script.Wait(50);

                            // Create the broken cabinet right under the glass.
                            glassroot = World.CreateProp(Jewel_S3, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 1.0f), true, false);
                            // Held in the shared glassroot during this call. The closing swap
                            // moves it into robberASmashState.Root.
                            glassroot.Rotation = new Vector3(0.0f, 0.0f, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;

                            glassroot.IsVisible = false;
                        }

                        Model Jewel_S3b = new Model("des_jewel_cab4_rootb");
                        Jewel_S3b.Request(10000);

                        // Check the model is valid. (Make sure its not made up!)
                        if (Jewel_S3b.IsValid && Jewel_S3b.IsInCdImage)
                        {
                            // Wait for the model to load.
                            while (!Jewel_S3b.IsLoaded) Script.Wait(50);

                            // Create the broken cabinet right under the glass.
                            glassrootb = World.CreateProp(Jewel_S3b, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 1.0f), true, false);
                            glassrootb.Rotation = new Vector3(0.0f, 0.0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;


                            glassrootb.IsVisible = false;
                        }

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");

                        // Robber A's own scene handle, separate from the player's, so the phase
                        // checks in steps 20 and 30 follow robber A's clip only.
                        RobberA_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0.0f, 0.0f, jewelsmashrot, 0f, 2);
                        RobberA_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0.0f, 0.0f, jewelsmashrot, 0f, 2);
                        // Uses the same clip, speeds and flags as the player's call, so the robber
                        // performs the same smash.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberA_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_b", 2f, -4f, 1, 0, 1148846080, 0);

                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Ped);

                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);



                        RobberA_jewelsmashint3 = 20;

                        break;

                    // On each call, first checks that robber A is still playing the smash clip,
                    // then waits for 5 percent of the clip as the player's step does.
                    case 20:

                        // If the clip has stopped, the counter drops back to 10 so the next call
                        // recreates the props and restarts the scene. The phase test below still
                        // runs in this call and can set the counter to 30 instead.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_b", 3))
                        {
                            RobberA_jewelsmashint3 = 10;
                        }

                        // The phase is read from robber A's scene handle, not the player's.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberA_JewelStoreSyncScene) > 0.05f)
                        {
                            // It's smashing time!
                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Script.Wait(0);
                            }
                            // request ptfx lib and wait until it loads
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                // The handle goes into the shared smashparticlefx and is carried
                                // in robber A's state by the closing swap. This way robber A's
                                // step 30 stops this effect and not one started by another ped.
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0.0f, 0.0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            // The smash sound plays at robber A's position.
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);

                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            // Same counter glass fade as the player's step. It acts on whichever
                            // glass objects are nearest this cabinet.
                            Prop jewelglass = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10.0f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (jewelglass != null)
                            {
                                jewelglass.Opacity = 0;
                            }
                            Prop jewelglass2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10.0f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (jewelglass2 != null)
                            {
                                jewelglass2.Opacity = 0;
                            }
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab4");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab4"))
                            {
                                // request anim dict and wait until it loads
                                Script.Wait(0);
                            }

                            // Prop scenes for robber A, reusing RobberA_extra in the same way the
                            // player's step reuses extra.
                            RobberA_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0.0f, 0.0f, glass.Rotation.Z, 2);
                            RobberA_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0.0f, 0.0f, glassrootb.Rotation.Z, 2);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberA_extra, "des_jewel_cab4_root", "des_jewel_cab4", 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberA_extra2, "des_jewel_cab4_rootb", "des_jewel_cab4", 1.0f, -1.0f, 0, 1148846080);

                            RobberA_jewelsmashint3 = 30;
                        }
                        break;

                    // Finish step for robber A. The clip check at the top works as it does in step
                    // 20.
                    case 30:


                        // Falls back to 10 if the robber is no longer in the clip, as in step 20.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_b", 3))
                        {
                            RobberA_jewelsmashint3 = 10;
                        }

                        // Finishes once robber A's scene is at least 99.9 percent of the way
                        // through.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberA_JewelStoreSyncScene) > 0.999f)
                        {
                            // Sets robber A's finish flag and a reset time one second ahead.
                            // Neither is read in this method.
                            RobberA_JustFinishedSmashingCabinet = true;
                            RobberA_ResetSmashTimer = Game.GameTime + 1000;
                            // The robbing flag is cleared here, and again after each of the short
                            // waits below.
                            RobberARobbing = false;
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberA_extra, 0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberA_extra2, 0f);
                            glass.IsVisible = false;
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            JewelCases_Smashed.Add(glassroot);
                            JewelCases_Smashed.Add(glassrootb);
                            glassrootb.MarkAsNoLongerNeeded();
                            glassroot.MarkAsNoLongerNeeded();
                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);

                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            // The cash is credited through the player's character, with the same
                            // two amounts as the player's own smash.
                            AddCash(Game.Player.Character, (int)(Heist_Average_Pay / 35f), (int)(Heist_Average_Pay / 55f));

                            glass.Delete();
                            // Clears robber A's tasks, which ends its scene. No end clip is played
                            // for robbers.
                            RobberA.Task.ClearAll();



                            // No case in this switch handles 60, so later calls for robber A do
                            // nothing in the switch until the counter is set back to 0.
                            RobberA_jewelsmashint3 = 60;
                            // Script.Wait(1) yields at least one frame between the two writes of
                            // RobberARobbing.
                            Script.Wait(1);
                            RobberARobbing = false;
                            Script.Wait(1);
                            RobberARobbing = false;
                            // Shows an on-screen notification with the robbing flag's value, which
                            // reads False at this point.
                            Notification.Show("Finish Robber A Smash Cabinet " + RobberARobbing.ToString());
                        }

                        break;


                }
                // Second swap of the pair. It stores robber A's updated fields back into
                // robberASmashState and restores the player's values. It runs after every path
                // through the switch, including steps that break early.
                SwapSmashState(robberASmashState);
            }

            // Robber B repeats robber A's steps with its own counter, scene handles and stored
            // state.
            if (Ped == RobberB)
            {
                // Brings robber B's stored values into the shared fields for the length of this
                // call.
                SwapSmashState(robberBSmashState);
                // Uses the same step numbers as robber A.
                switch (RobberB_jewelsmashint3)
                {
                    case 0:
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }
                        // Robber B's scene origin. The closing swap keeps it in robberBSmashState
                        // between calls.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(1.0f, 0.0f, -0.6f));
                        jewelsmashrot = glass.Rotation.Z + 90.0f;

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }

                        // The walk target is derived from robber B's own scene origin and heading.
                        Vector3 pos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_b", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        Vector3 rot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_b", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);

                        // Walk task for robber B, with the same 3000 ms limit.
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, pos.X, pos.Y, pos.Z, 1f, 3000, rot.Z, 0f);
                        unstucktimer = Game.GameTime + 2000;

                        RobberB_jewelsmashint3 = 1;
                        break;

                    // Goes straight to the scene setup on the next call.
                    case 1:
                        RobberB_jewelsmashint3 = 10;

                        break;

                    // Builds the props and scene for robber B. This step also runs again whenever
                    // step 20 or 30 falls back here.
                    case 10:
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }


                        Model Jewel_S3 = new Model("des_jewel_cab4_root");
                        Jewel_S3.Request(10000);

                        // Check the model is valid. (Make sure its not made up!)
                        if (Jewel_S3.IsValid && Jewel_S3.IsInCdImage)
                        {
                            // Wait for the model to load.
                            while (!Jewel_S3.IsLoaded) Script.Wait(50);

                            // Create the broken cabinet right under the glass.
                            glassroot = World.CreateProp(Jewel_S3, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 1.0f), true, false);
                            // As for the player, both props sit one unit below the glass and face
                            // its heading.
                            glassroot.Rotation = new Vector3(0.0f, 0.0f, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;

                            glassroot.IsVisible = false;
                        }

                        Model Jewel_S3b = new Model("des_jewel_cab4_rootb");
                        Jewel_S3b.Request(10000);

                        // Check the model is valid. (Make sure its not made up!)
                        if (Jewel_S3b.IsValid && Jewel_S3b.IsInCdImage)
                        {
                            // Wait for the model to load.
                            while (!Jewel_S3b.IsLoaded) Script.Wait(50);

                            // Create the broken cabinet right under the glass.
                            glassrootb = World.CreateProp(Jewel_S3b, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 1.0f), true, false);
                            glassrootb.Rotation = new Vector3(0.0f, 0.0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;


                            glassrootb.IsVisible = false;
                        }

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");

                        // This scene handle is kept only in RobberB_JewelStoreSyncScene and takes
                        // no part in the swap.
                        RobberB_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0.0f, 0.0f, jewelsmashrot, 0f, 2);
                        RobberB_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0.0f, 0.0f, jewelsmashrot, 0f, 2);
                        // Starts robber B's smash clip inside its own scene.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberB_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_b", 2f, -4f, 1, 0, 1148846080, 0);

                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Ped);

                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);



                        RobberB_jewelsmashint3 = 20;

                        break;

                    // Smash step for robber B, with the same conditions as robber A's step 20.
                    case 20:

                        // Falls back to 10 if robber B has left the clip.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_b", 3))
                        {
                            RobberB_jewelsmashint3 = 10;
                        }

                        // Applies the 5 percent threshold to robber B's scene.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberB_JewelStoreSyncScene) > 0.05f)
                        {
                            
                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Script.Wait(0);
                            }
                            // request ptfx lib and wait until it loads
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                // Robber B's effect handle, kept per robber by the swap pair.
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0.0f, 0.0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);

                            // Robber B's broken props become visible in the same frame that the
                            // glass is hidden.
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            // Fades the nearest counter glass objects around robber B's cabinet.
                            Prop jewelglass = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10.0f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (jewelglass != null)
                            {
                                jewelglass.Opacity = 0;
                            }
                            Prop jewelglass2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10.0f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (jewelglass2 != null)
                            {
                                jewelglass2.Opacity = 0;
                            }
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab4");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab4"))
                            {
                                // request anim dict and wait until it loads
                                Script.Wait(0);
                            }

                            // Prop scenes for robber B, placed at the glass and at the second
                            // prop.
                            RobberB_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0.0f, 0.0f, glass.Rotation.Z, 2);
                            RobberB_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0.0f, 0.0f, glassrootb.Rotation.Z, 2);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberB_extra, "des_jewel_cab4_root", "des_jewel_cab4", 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberB_extra2, "des_jewel_cab4_rootb", "des_jewel_cab4", 1.0f, -1.0f, 0, 1148846080);

                            RobberB_jewelsmashint3 = 30;
                        }
                        break;

                    // Finish step for robber B.
                    case 30:


                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_b", 3))
                        {
                            RobberB_jewelsmashint3 = 10;
                        }

                        // Near-end test on robber B's scene.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberB_JewelStoreSyncScene) > 0.999f)
                        {
                            // Sets robber B's finish flag and a reset time one second ahead.
                            RobberB_JustFinishedSmashingCabinet = true;
                            RobberB_ResetSmashTimer = Game.GameTime + 1000;
                            RobberBRobbing = false;
                            // Freezes robber B's prop scenes in their final pose.
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberB_extra, 0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberB_extra2, 0f);
                            glass.IsVisible = false;
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            // Adds robber B's broken props to JewelCases_Smashed before releasing
                            // them.
                            JewelCases_Smashed.Add(glassroot);
                            JewelCases_Smashed.Add(glassrootb);
                            glassrootb.MarkAsNoLongerNeeded();
                            glassroot.MarkAsNoLongerNeeded();
                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);

                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            // Credited through the player's character, with the same two amounts.
                            AddCash(Game.Player.Character, (int)(Heist_Average_Pay / 35f), (int)(Heist_Average_Pay / 55f));

                            // Removes the intact glass of robber B's cabinet.
                            glass.Delete();
                            RobberB.Task.ClearAll();



                            // Sets robber B's counter to 60, as for robber A.
                            RobberB_jewelsmashint3 = 60;
                            Script.Wait(1);
                            RobberBRobbing = false;
                            Script.Wait(1);
                            RobberBRobbing = false;
                        }

                        break;


                }
                // Stores robber B's fields back into its state and restores the player's values.
                SwapSmashState(robberBSmashState);
            }

            // Robber C follows the same sequence with its own counter and stored state.
            if (Ped == RobberC)
            {
                // Swaps robber C's stored values into the shared fields.
                SwapSmashState(robberCSmashState);
                switch (RobberC_jewelsmashint3)
                {
                    case 0:
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }
                        // Robber C's scene origin, kept per robber by the swap pair.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(1.0f, 0.0f, -0.6f));
                        jewelsmashrot = glass.Rotation.Z + 90.0f;

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }

                        Vector3 pos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_b", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        Vector3 rot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_b", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);

                        // Walk task for robber C to its clip start point.
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, pos.X, pos.Y, pos.Z, 1f, 3000, rot.Z, 0f);
                        unstucktimer = Game.GameTime + 2000;

                        RobberC_jewelsmashint3 = 1;
                        break;

                    // Passes straight to the setup step.
                    case 1:
                        RobberC_jewelsmashint3 = 10;

                        break;

                    // Builds the props and scene for robber C. This step also runs again on a
                    // fall-back from step 20 or 30.
                    case 10:
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            // request anim dict and wait until it loads
                            Script.Wait(0);
                        }


                        Model Jewel_S3 = new Model("des_jewel_cab4_root");
                        Jewel_S3.Request(10000);

                        // Check the model is valid. (Make sure its not made up!)
                        if (Jewel_S3.IsValid && Jewel_S3.IsInCdImage)
                        {
                            // Wait for the model to load.
                            while (!Jewel_S3.IsLoaded) Script.Wait(50);

                            // Create the broken cabinet right under the glass.
                            glassroot = World.CreateProp(Jewel_S3, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 1.0f), true, false);
                            glassroot.Rotation = new Vector3(0.0f, 0.0f, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;

                            glassroot.IsVisible = false;
                        }

                        Model Jewel_S3b = new Model("des_jewel_cab4_rootb");
                        Jewel_S3b.Request(10000);

                        // Check the model is valid. (Make sure its not made up!)
                        if (Jewel_S3b.IsValid && Jewel_S3b.IsInCdImage)
                        {
                            // Wait for the model to load.
                            while (!Jewel_S3b.IsLoaded) Script.Wait(50);

                            // Create the broken cabinet right under the glass.
                            glassrootb = World.CreateProp(Jewel_S3b, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 1.0f), true, false);
                            glassrootb.Rotation = new Vector3(0.0f, 0.0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;


                            glassrootb.IsVisible = false;
                        }

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");

                        // Robber C's scene handle, read by the phase checks in steps 20 and 30.
                        RobberC_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0.0f, 0.0f, jewelsmashrot, 0f, 2);
                        RobberC_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0.0f, 0.0f, jewelsmashrot, 0f, 2);
                        // Starts robber C's smash clip.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberC_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_b", 2f, -4f, 1, 0, 1148846080, 0);

                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Ped);

                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);



                        RobberC_jewelsmashint3 = 20;

                        break;

                    // Smash step for robber C.
                    case 20:

                        // Falls back to 10 if robber C is no longer playing the clip.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_b", 3))
                        {
                            RobberC_jewelsmashint3 = 10;
                        }

                        // Applies the 5 percent threshold to robber C's scene.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberC_JewelStoreSyncScene) > 0.05f)
                        {
                            // It's smashing time!
                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Script.Wait(0);
                            }
                            // request ptfx lib and wait until it loads
                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                // Robber C's effect handle, saved for its finish step.
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0.0f, 0.0f, glass.Rotation.Z, 1.0f, 0, 0, 0);
                            }
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.LOAD_STREAM, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);

                            // Shows the broken props and hides the glass in the same frame.
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;

                            Prop jewelglass = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10.0f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (jewelglass != null)
                            {
                                jewelglass.Opacity = 0;
                            }
                            Prop jewelglass2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10.0f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (jewelglass2 != null)
                            {
                                jewelglass2.Opacity = 0;
                            }
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab4");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab4"))
                            {
                                // request anim dict and wait until it loads
                                Script.Wait(0);
                            }

                            // Prop scenes for robber C.
                            RobberC_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0.0f, 0.0f, glass.Rotation.Z, 2);
                            RobberC_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0.0f, 0.0f, glassrootb.Rotation.Z, 2);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberC_extra, "des_jewel_cab4_root", "des_jewel_cab4", 1.0f, -1.0f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberC_extra2, "des_jewel_cab4_rootb", "des_jewel_cab4", 1.0f, -1.0f, 0, 1148846080);

                            RobberC_jewelsmashint3 = 30;
                        }
                        break;

                    // Finish step for robber C.
                    case 30:


                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_b", 3))
                        {
                            RobberC_jewelsmashint3 = 10;
                        }

                        // Near-end test on robber C's scene.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberC_JewelStoreSyncScene) > 0.999f)
                        {
                            // Sets robber C's finish flag and a reset time one second ahead.
                            RobberC_JustFinishedSmashingCabinet = true;
                            RobberC_ResetSmashTimer = Game.GameTime + 1000;
                            RobberCRobbing = false;
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberC_extra, 0f);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, RobberC_extra2, 0f);
                            glass.IsVisible = false;
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            // Adds robber C's broken props to JewelCases_Smashed before releasing
                            // them.
                            JewelCases_Smashed.Add(glassroot);
                            JewelCases_Smashed.Add(glassrootb);
                            glassrootb.MarkAsNoLongerNeeded();
                            glassroot.MarkAsNoLongerNeeded();
                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);

                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                            // Credited through the player's character, with the same two amounts.
                            AddCash(Game.Player.Character, (int)(Heist_Average_Pay / 35f), (int)(Heist_Average_Pay / 55f));

                            glass.Delete();
                            // Clears robber C's tasks, which ends its scene.
                            RobberC.Task.ClearAll();



                            // Sets robber C's counter to 60, as for the other robbers.
                            RobberC_jewelsmashint3 = 60;
                            Script.Wait(1);
                            RobberCRobbing = false;
                            Script.Wait(1);
                            RobberCRobbing = false;
                        }

                        break;


                }
                // Stores robber C's fields back into its state and restores the player's values.
                SwapSmashState(robberCSmashState);
            }


        }
    }


}
