/*
 * Runs one jewel-cabinet smash as a state machine that moves one step per call, for whichever ped
 * is passed in: the player character, RobberA, RobberB or RobberC, each with its own step counter.
 * A sequence walks the ped to the start pose of the "smash_case_tray_a" clip and spawns hidden
 * broken-cabinet props under the intact glass. It then plays a synchronized scene, shows animated
 * root pieces with particles and sound once the scene passes 0.2 phase, and at 0.99 swaps in the
 * broken prop, records the new props in lists, calls AddCash and deletes the glass. The spawned
 * props, smash position and heading, particle handle and unstucktimer are fields shared by all
 * four branches, while step counters and scene handles are kept per ped. The caller must keep
 * calling with the same glass prop on later ticks until the counter reaches its end value, and
 * many steps also block inside one call with Wait while assets load.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GTAO_GeraldsStashHouses;

public partial class ManageRobberyAnims : Script
{
    /// <summary>
    /// Advances the smash for Ped against the cabinet glass prop by one step; which counter is read
    /// depends on which of the four known peds matches. The player's counter goes 0, 1, 10, 20, 30
    /// and back to 0. Each robber counter goes 0, 1, 10, 20, 30 and parks at 60, or falls back to
    /// 10 from 20 or 30 when its clip is not playing. A single call can span many game ticks
    /// because of the Wait loops, and glass is read on every step until case 30 deletes it.
    /// </summary>
    private static void jewelcabsmash2(Ped Ped, Prop glass)
    {
        // Player branch. Unlike the robber branches it swaps the held weapon, waits for the walk
        // to end while disablewalkingvoid runs each tick, and re-enables control actions at the
        // end. It has no check that restarts the scene when the clip stops.
        if (Ped == Game.Player.Character)
        {
            switch (jewelsmashint2)
            {
                case 0:
                    // Stores the held weapon in guns only when it is in group 970310034 and is not
                    // hash -1569615261; any other held weapon leaves guns as it was.
                    if ((int)Game.Player.Character.Weapons.Current.Hash != -1569615261 && (int)Game.Player.Character.Weapons.Current.Group == 970310034)
                    {
                        guns = Game.Player.Character.Weapons.Current.Hash;
                    }

                    // Chooses the weapon held during the smash. While a group-970310034 weapon is
                    // held, a swap happens only when that weapon is hash 1649403952; while
                    // anything outside that group is held, the else-if chain below is tried
                    // instead. In both paths the first listed hash the player owns is selected and
                    // the rest are skipped, and owning none of them leaves the current weapon
                    // selected.
                    if ((int)Game.Player.Character.Weapons.Current.Group == 970310034)
                    {
                        if ((int)Game.Player.Character.Weapons.Current.Hash == 1649403952)
                        {
                            // First entry of the priority list; each later else-if is tested only
                            // when no earlier hash is owned, so the order of these branches sets
                            // which weapon wins.
                            if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1074790547)))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)(-1074790547));
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-2084633992)))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)(-2084633992));
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-947031628)))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)(-947031628));
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1357824103)))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)(-1357824103));
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)2132975508))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)2132975508);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-2066285827)))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)(-2066285827));
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-86904375)))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)(-86904375));
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)961495388))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)961495388);
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1063057011)))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)(-1063057011));
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1768145561)))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)(-1768145561));
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1768145561)))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)(-1768145561));
                            }
                            else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1658906650)))
                            {
                                Game.Player.Character.Weapons.Select((WeaponHash)(-1658906650));
                            }
                        }
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1074790547)))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)(-1074790547));
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-2084633992)))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)(-2084633992));
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-947031628)))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)(-947031628));
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1357824103)))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)(-1357824103));
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)2132975508))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)2132975508);
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-2066285827)))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)(-2066285827));
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-86904375)))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)(-86904375));
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)961495388))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)961495388);
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1063057011)))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)(-1063057011));
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1768145561)))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)(-1768145561));
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1768145561)))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)(-1768145561));
                    }
                    else if (Game.Player.Character.Weapons.HasWeapon((WeaponHash)(-1658906650)))
                    {
                        Game.Player.Character.Weapons.Select((WeaponHash)(-1658906650));
                    }

                    // Yields one frame per Wait(0) until the "missheist_jewel" dictionary is
                    // resident; GET_ANIM_INITIAL_OFFSET_POSITION and
                    // GET_ANIM_INITIAL_OFFSET_ROTATION below need the clip loaded to return a
                    // start pose.
                    Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                    while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                    {
                        Wait(0);
                    }

                    if (Game.Player.Character.Position.DistanceTo(new Vector3(-626.62f, -235.725f, 37.0946f)) < 1.5f)
                    {
                        jewelsmashpos = new Vector3(-626.62f, -235.725f, 37.0946f);
                        jewelsmashrot = 36f;
                    }

                    if (Game.Player.Character.Position.DistanceTo(new Vector3(-619.39f, -233.32f, 37.0946f)) < 1.5f)
                    {
                        jewelsmashpos = new Vector3(-619.39f, -233.32f, 37.0946f);
                        jewelsmashrot = -144f;
                    }

                    if (Game.Player.Character.Position.DistanceTo(new Vector3(-618.679f, -229.704f, 37.0946f)) < 1.5f)
                    {
                        jewelsmashpos = new Vector3(-618.679f, -229.704f, 37.0946f);
                        jewelsmashrot = -54f;
                    }

                    if (Game.Player.Character.Position.DistanceTo(new Vector3(-624.738f, -228.2f, 37.0946f)) < 1.5f)
                    {
                        jewelsmashpos = new Vector3(-624.738f, -228.2f, 37.0946f);
                        jewelsmashrot = 36f;
                    }

                    if (Game.Player.Character.Position.DistanceTo(new Vector3(-620.864f, -228.481f, 37.0946f)) < 1.5f)
                    {
                        jewelsmashpos = new Vector3(-620.864f, -228.481f, 37.0946f);
                        jewelsmashrot = 126.925f;
                    }

                    if (Game.Player.Character.Position.DistanceTo(new Vector3(-625.867f, -237.458f, 37.0946f)) < 1.5f)
                    {
                        jewelsmashpos = new Vector3(-625.867f, -237.458f, 37.0946f);
                        jewelsmashrot = -144f;
                    }

                    // Smash origin: one metre along the glass prop's negative local Y axis and 0.6
                    // below its origin, with the glass heading. For an upright glass at (10, 20,
                    // 38) with heading 0 this yields (10, 19, 37.4); with heading 90 it yields
                    // (11, 20, 37.4). Case 10 recomputes the same origin, so the walk target and
                    // the scene root agree while the glass does not move.
                    jewelsmashpos = glass.GetOffsetPosition(new Vector3(0f, -1f, -0.6f));
                    jewelsmashrot = glass.Rotation.Z;
                    // Loads the dictionary again; the loop exits at once when it is already
                    // resident.
                    Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                    while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                    {
                        Wait(0);
                    }

                    // Gets where the clip's first frame places the ped when the scene is rooted at
                    // jewelsmashpos with heading jewelsmashrot; the trailing 2 is the rotation
                    // order, the same value used when the scene is created in case 10.
                    var walkPosition = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                    var walkRotation = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                    // Walks the ped at speed 1 straight to the start point, with a 3000 ms
                    // timeout, ending on heading walkRotation.Z so the blend into the scene starts
                    // from the right facing.
                    Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, walkPosition.X, walkPosition.Y, walkPosition.Z, 1f, 3000, walkRotation.Z, 0f);
                    // Earliest time case 1 may advance: at GameTime 50000 this holds 52000, so a
                    // ped that stops walking at 51000 still waits until after 52000.
                    unstucktimer = Game.GameTime + 2000;
                    // Further calls land in case 1 and poll the walk instead of starting it again.
                    jewelsmashint2 = 1;
                    break;
                case 1:
                    {
                        // Both conditions must hold: the ped has stopped walking and more than
                        // 2000 ms have passed since case 0. The timer keeps a frame where the ped
                        // is not yet walking from moving the state on to 10.
                        disablewalkingvoid();
                        if (!Function.Call<bool>(Hash.IS_PED_WALKING, Ped) && Game.GameTime > unstucktimer)
                        {
                            jewelsmashint2 = 10;
                        }

                        break;
                    }
                case 10:
                    {
                        // Case 10 runs once per attempt and blocks until the dictionary and all
                        // three prop models are loaded.
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            Wait(0);
                        }

                        // Spawns the broken end-state cabinet 0.6 below the glass origin with the
                        // glass heading, frozen and hidden until case 30. For a glass at Z 37.9 it
                        // lands at Z 37.3. Request(10000) waits up to 10 s, then the IsLoaded loop
                        // polls every 50 ms; when the model is not valid or not in the game
                        // archives no prop is created here.
                        var brokenModel = new Model("des_jewel_cab3_end");
                        brokenModel.Request(10000);
                        if (brokenModel.IsValid && brokenModel.IsInCdImage)
                        {
                            while (!brokenModel.IsLoaded)
                                Wait(50);
                            brokenjewelglass = World.CreateProp(brokenModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);
                            brokenjewelglass.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        // Both root pieces spawn 0.8 below the glass origin, 0.2 lower than the
                        // broken cabinet, frozen and hidden; case 20 shows them and plays their
                        // shatter clips, and case 30 hides them again.
                        var rootModel = new Model("des_jewel_cab3_root");
                        rootModel.Request(10000);
                        if (rootModel.IsValid && rootModel.IsInCdImage)
                        {
                            while (!rootModel.IsLoaded)
                                Wait(50);
                            glassroot = World.CreateProp(rootModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassroot.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        var rootBModel = new Model("des_jewel_cab3_rootb");
                        rootBModel.Request(10000);
                        if (rootBModel.IsValid && rootBModel.IsInCdImage)
                        {
                            while (!rootBModel.IsLoaded)
                                Wait(50);
                            glassrootb = World.CreateProp(rootBModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassrootb.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }

                        // Rebuilds the origin from the glass just before the scene is created, so
                        // the scene root matches the walk target from case 0.
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0f, -1f, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;
                        // JewelStoreSyncScene carries the ped's clip and is the handle whose phase
                        // cases 20 and 30 poll. extra is created here with the same root but is
                        // replaced in case 20 by a scene rooted at the glass itself.
                        JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        // Binds the ped to the scene with blend-in 2 and blend-out -4.
                        // FORCE_PED_AI_AND_ANIMATION_UPDATE on the next line applies the new task
                        // at once, so the ped does not keep its previous pose for a frame.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2f, -4f, 1, 0, 1148846080, 0);
                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Ped);
                        // Requests the glass-smash audio bank ahead of the 0.2 phase point so the
                        // sound in case 20 can play. These requests are not waited on.
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call((Hash)0x1F1F957154EC51DF, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        // From here on, calls poll the scene phase instead of creating anything.
                        jewelsmashint2 = 20;
                        break;
                    }
                case 20:
                    {
                        // Scene phase runs from 0 to 1. On the first call where it reads above
                        // 0.2, for example 0.25, the shatter effects start, and the state moves to
                        // 30 so this block runs once per scene.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, JewelStoreSyncScene) > 0.2f)
                        {
                            // Requests the particle asset and yields a frame at a time until it
                            // reports loaded, holding the script in this call for as many frames
                            // as loading takes.
                            while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                Wait(0);
                            }

                            Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                            if (Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "scr_jewelheist"))
                            {
                                Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_jewelheist");
                                // USE_PARTICLE_FX_ASSET selects the asset only for the next
                                // particle call, so it must come straight before
                                // START_PARTICLE_FX_LOOPED_AT_COORD. The looped effect sits 0.3
                                // above the rootb piece with the glass heading at scale 1, and its
                                // handle is kept in smashparticlefx for case 30 to stop.
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_jewelheist");
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0f, 0f, glass.Rotation.Z, 1f, 0, 0, 0);
                            }

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call((Hash)0x1F1F957154EC51DF, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            // Plays the smash sound from the bank requested in case 10, placed at
                            // the ped's current position.
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);
                            // Swaps the intact glass for the two root pieces spawned hidden in
                            // case 10; the glass prop stays in the world, hidden, until case 30
                            // deletes it.
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;
                            // Hides nearby counter glass by setting Opacity to 0. Each search
                            // takes the closest object of the named model within 10 m of the
                            // glass, and the null check covers the case where nothing is returned.
                            var counterGlass02 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (counterGlass02 != null)
                            {
                                counterGlass02.Opacity = 0;
                            }

                            // Same search for the second counter-glass model, with the same 10 m
                            // radius and null guard.
                            var counterGlass04 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (counterGlass04 != null)
                            {
                                counterGlass04.Opacity = 0;
                            }

                            // The shatter clips for the root pieces live in "des_jewel_cab3",
                            // which is loaded only now that the smash has begun.
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab3");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab3"))
                            {
                                Wait(0);
                            }

                            // Each root piece gets its own scene: extra is rooted at the glass,
                            // extra2 at the rootb piece. Both use the glass heading, since rootb
                            // was given the glass heading when it was spawned, so the clips play
                            // in place on the props.
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0f, 0f, glass.Rotation.Z, 2);
                            extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2);
                            // glassroot and glassrootb play their own clips from "des_jewel_cab3"
                            // in those scenes, with blend-in 1 and blend-out -1.
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, extra, "des_jewel_cab3_root", "des_jewel_cab3", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, extra2, "des_jewel_cab3_rootb", "des_jewel_cab3", 1f, -1f, 0, 1148846080);
                            // Case 30 waits on the ped's scene, not on the two prop scenes, to
                            // decide when the smash is over.
                            jewelsmashint2 = 30;
                        }

                        break;
                    }
                case 30:
                    {
                        // Above 0.99, for example 0.995, the ped's scene counts as finished. The
                        // tidy-up, payout, end clip and control restore all happen in this one
                        // call.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, JewelStoreSyncScene) > 0.99f)
                        {
                            Function.Call((Hash)0xB6C49F8A5E295A5D, extra, 0f);
                            Function.Call((Hash)0xB6C49F8A5E295A5D, extra2, 0f);
                            // Final look: only the broken end prop stays visible, and the root
                            // pieces and the intact glass are hidden.
                            glass.IsVisible = false;
                            brokenjewelglass.IsVisible = true;
                            glassroot.IsVisible = false;
                            glassrootb.IsVisible = false;
                            // JewelCases_Smashed gets all three new props, and each also goes into
                            // its own per-type list.
                            JewelCases_Smashed.Add(brokenjewelglass);
                            JewelCases_Smashed.Add(glassroot);
                            JewelCases_Smashed.Add(glassrootb);
                            // MarkAsNoLongerNeeded gives the props back to the engine, which may
                            // clean them up later, while the lists still hold the script-side
                            // references.
                            brokenjewelglass.MarkAsNoLongerNeeded();
                            glassrootb.MarkAsNoLongerNeeded();
                            glassroot.MarkAsNoLongerNeeded();
                            jewelbrokenglasslist.Add(brokenjewelglass);
                            jewelrootlist.Add(glassroot);
                            jewelrootBlist.Add(glassrootb);
                            // Stops the looped particles started in case 20, using the handle kept
                            // in smashparticlefx.
                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);
                            // Two frontend cash sounds; passing -1 plays them without keeping a
                            // sound id to stop later.
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            // Passes two amounts taken from Heist_Average_Pay, each truncated by
                            // the int cast. With 700000 the call gets 20000 (700000 / 35) and
                            // 12727 (700000 / 55 = 12727.27).
                            AddCash(Ped, (int)(Heist_Average_Pay / 35f), (int)(Heist_Average_Pay / 55f));
                            // Deletes the original glass prop, so the caller must not use this
                            // glass after the call that reaches here.
                            glass.Delete();
                            // ClearAll ends the synchronized scene task. Wait(50) yields between
                            // that and the short upper-body clip, which plays for 500 ms at blend
                            // speed 4; Wait(1000) then holds the script for a second.
                            Ped.Task.ClearAll();
                            Wait(50);
                            Ped.Task.PlayAnimation("missheist_jewel", "smash_case_f_end", 4f, 500, AnimationFlags.UpperBodyOnly | AnimationFlags.AllowRotation);
                            Wait(1000);
                            // Resets the player's counter to 0 so the next cabinet starts again
                            // from the weapon choice and the walk, and clears PlayingAnim.
                            jewelsmashint2 = 0;
                            PlayingAnim = false;
                            // Re-enables control actions 32 to 35 in control group 0.
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 32, true);
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 33, true);
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 34, true);
                            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 35, true);
                        }

                        break;
                    }
            }
        }

        // RobberA branch. It has no weapon swap, no wait for the walk and no movement lock, and it
        // adds an IS_ENTITY_PLAYING_ANIM check that restarts from case 10 when the clip is not
        // playing. It parks at 60 instead of returning to 0.
        if (Ped == RobberA)
        {
            // SwapSmashState is called with robberASmashState both before and after the switch, so
            // the whole switch body runs between the two calls.
            SwapSmashState(robberASmashState);
            switch (RobberA_jewelsmashint2)
            {
                case 0:
                    {
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            Wait(0);
                        }

                        // Same origin rule as the player branch: one metre along the glass's
                        // negative local Y axis, 0.6 down, with the glass heading.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0f, -1f, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            Wait(0);
                        }

                        var walkPosition = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        var walkRotation = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        // Sends RobberA toward the clip's start point with the same speed, 3000 ms
                        // timeout and end heading as the player. unstucktimer is shared with the
                        // other branches, and no robber step in this method reads it.
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, walkPosition.X, walkPosition.Y, walkPosition.Z, 1f, 3000, walkRotation.Z, 0f);
                        unstucktimer = Game.GameTime + 2000;
                        RobberA_jewelsmashint2 = 1;
                        break;
                    }
                // Moves on to 10 at the next call without waiting for arrival, so the scene can
                // start while RobberA is still walking. The TASK_SYNCHRONIZED_SCENE call in case
                // 10 replaces the walk task.
                case 1:
                    {
                        RobberA_jewelsmashint2 = 10;
                        break;
                    }
                case 10:
                    {
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            Wait(0);
                        }

                        // Spawns the three hidden props in the same way as the player branch, into
                        // the shared fields brokenjewelglass, glassroot and glassrootb. Each pass
                        // through case 10, including a restart from 20 or 30, creates a new set.
                        // Case 30 acts on whatever these fields hold when it runs, so another
                        // branch must not reach its own case 10 in between.
                        var brokenModel = new Model("des_jewel_cab3_end");
                        brokenModel.Request(10000);
                        if (brokenModel.IsValid && brokenModel.IsInCdImage)
                        {
                            while (!brokenModel.IsLoaded)
                                Wait(50);
                            brokenjewelglass = World.CreateProp(brokenModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);
                            brokenjewelglass.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        var rootModel = new Model("des_jewel_cab3_root");
                        rootModel.Request(10000);
                        if (rootModel.IsValid && rootModel.IsInCdImage)
                        {
                            while (!rootModel.IsLoaded)
                                Wait(50);
                            glassroot = World.CreateProp(rootModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassroot.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        var rootBModel = new Model("des_jewel_cab3_rootb");
                        rootBModel.Request(10000);
                        if (rootBModel.IsValid && rootBModel.IsInCdImage)
                        {
                            while (!rootBModel.IsLoaded)
                                Wait(50);
                            glassrootb = World.CreateProp(rootBModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassrootb.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0f, -1f, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;
                        // RobberA's scene handles live in RobberA_ fields, so its phase is polled
                        // apart from the player's JewelStoreSyncScene and the other robbers'
                        // scenes.
                        RobberA_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        RobberA_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        // Same clip, blend values and forced update as the player's scene start.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberA_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2f, -4f, 1, 0, 1148846080, 0);
                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Ped);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call((Hash)0x1F1F957154EC51DF, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        // Moves to 20, where both the clip check and the phase check run on each
                        // call.
                        RobberA_jewelsmashint2 = 20;
                        break;
                    }
                case 20:
                    {
                        // If RobberA is not playing the smash clip, the state drops back to 10,
                        // which spawns fresh props and a new scene. The phase check below still
                        // runs in this call, so a phase above 0.2 replaces that 10 with 30.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberA_jewelsmashint2 = 10;
                        }

                        // Same shatter step as the player's case 20 but with RobberA's scenes. The
                        // particle handle still goes into the shared smashparticlefx.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberA_JewelStoreSyncScene) > 0.2f)
                        {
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
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0f, 0f, glass.Rotation.Z, 1f, 0, 0, 0);
                            }

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call((Hash)0x1F1F957154EC51DF, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;
                            var counterGlass02 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (counterGlass02 != null)
                            {
                                counterGlass02.Opacity = 0;
                            }

                            var counterGlass04 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (counterGlass04 != null)
                            {
                                counterGlass04.Opacity = 0;
                            }

                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab3");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab3"))
                            {
                                Wait(0);
                            }

                            // RobberA_extra is overwritten with a scene rooted at the glass, and
                            // RobberA_extra2 with one rooted at the rootb piece, for the two
                            // shatter clips.
                            RobberA_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0f, 0f, glass.Rotation.Z, 2);
                            RobberA_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberA_extra, "des_jewel_cab3_root", "des_jewel_cab3", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberA_extra2, "des_jewel_cab3_rootb", "des_jewel_cab3", 1f, -1f, 0, 1148846080);
                            RobberA_jewelsmashint2 = 30;
                        }

                        break;
                    }
                case 30:
                    {
                        // Same restart rule as case 20: a stopped clip sends the state back to 10,
                        // unless the phase check below finishes the smash in the same call.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberA_jewelsmashint2 = 10;
                        }

                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberA_JewelStoreSyncScene) > 0.99f)
                        {
                            // Sets the finish flag and puts RobberA_ResetSmashTimer one second
                            // ahead; at GameTime 80000 it holds 81000. RobberARobbing is cleared
                            // before the tidy-up begins.
                            RobberA_JustFinishedSmashingCabinet = true;
                            RobberA_ResetSmashTimer = Game.GameTime + 1000;
                            RobberARobbing = false;
                            Function.Call((Hash)0xB6C49F8A5E295A5D, RobberA_extra, 0f);
                            Function.Call((Hash)0xB6C49F8A5E295A5D, RobberA_extra2, 0f);
                            // The visibility swap, list registration and release of the props
                            // match the player's end step.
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
                            // Stops the particle effect through the shared handle, which holds the
                            // handle most recently stored by any branch's case 20.
                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            // Uses the same two divisors as the player, so each cabinet passes the
                            // same amounts to AddCash whichever ped smashes it. With 1000000 these
                            // are 28571 and 18181.
                            AddCash(Ped, (int)(Heist_Average_Pay / 35f), (int)(Heist_Average_Pay / 55f));
                            glass.Delete();
                            Ped.Task.ClearAll();
                            // Value 60 matches no case in this switch, so later calls for RobberA
                            // leave its counter alone until something sets it again. Task.ClearAll
                            // on the line before has already ended RobberA's scene.
                            RobberA_jewelsmashint2 = 60;
                            // Wait(1) yields the script between the two writes that clear
                            // RobberARobbing.
                            Wait(1);
                            RobberARobbing = false;
                            Wait(1);
                            RobberARobbing = false;
                            // Shows an on-screen notification whose text ends in RobberARobbing's
                            // value, which reads False here because it was just cleared.
                            GTA.UI.Notification.Show("Finish Robber A Smash Cabinet " + RobberARobbing.ToString());
                        }

                        break;
                    }
            }
            // Second SwapSmashState call with robberASmashState, made after every path through the
            // switch.
            SwapSmashState(robberASmashState);
        }

        // RobberB branch: the same steps as RobberA with RobberB_ counters, scenes and flags. Only
        // the props, smash origin, particle handle and unstucktimer are shared with the other
        // branches.
        if (Ped == RobberB)
        {
            // Paired with the SwapSmashState call after the switch, both using robberBSmashState.
            SwapSmashState(robberBSmashState);
            switch (RobberB_jewelsmashint2)
            {
                case 0:
                    {
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            Wait(0);
                        }

                        // Origin for RobberB's walk: for an upright glass at (10, 20, 38) with
                        // heading 90 this is (11, 20, 37.4), and jewelsmashrot becomes 90.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0f, -1f, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            Wait(0);
                        }

                        var walkPosition = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        var walkRotation = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        // Walk to the clip's start pose at speed 1 with a 3000 ms limit; case 1
                        // does not wait for it to finish.
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, walkPosition.X, walkPosition.Y, walkPosition.Z, 1f, 3000, walkRotation.Z, 0f);
                        unstucktimer = Game.GameTime + 2000;
                        RobberB_jewelsmashint2 = 1;
                        break;
                    }
                // Goes to 10 on the next call, so RobberB's scene can begin mid-walk.
                case 1:
                    {
                        RobberB_jewelsmashint2 = 10;
                        break;
                    }
                case 10:
                    {
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            Wait(0);
                        }

                        // Prop creation matches the other branches. For a glass at Z 30.0 the
                        // broken cabinet lands at Z 29.4 and the roots at Z 29.2, all hidden and
                        // frozen with the glass heading.
                        var brokenModel = new Model("des_jewel_cab3_end");
                        brokenModel.Request(10000);
                        if (brokenModel.IsValid && brokenModel.IsInCdImage)
                        {
                            while (!brokenModel.IsLoaded)
                                Wait(50);
                            brokenjewelglass = World.CreateProp(brokenModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);
                            brokenjewelglass.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        var rootModel = new Model("des_jewel_cab3_root");
                        rootModel.Request(10000);
                        if (rootModel.IsValid && rootModel.IsInCdImage)
                        {
                            while (!rootModel.IsLoaded)
                                Wait(50);
                            glassroot = World.CreateProp(rootModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassroot.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        var rootBModel = new Model("des_jewel_cab3_rootb");
                        rootBModel.Request(10000);
                        if (rootBModel.IsValid && rootBModel.IsInCdImage)
                        {
                            while (!rootBModel.IsLoaded)
                                Wait(50);
                            glassrootb = World.CreateProp(rootBModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassrootb.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0f, -1f, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;
                        // RobberB_JewelStoreSyncScene is the handle polled in cases 20 and 30.
                        // RobberB_extra is created here and overwritten in case 20.
                        RobberB_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        RobberB_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        // Puts RobberB into the scene, then forces an AI and animation update so
                        // the pose applies at once.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberB_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2f, -4f, 1, 0, 1148846080, 0);
                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Ped);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call((Hash)0x1F1F957154EC51DF, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        RobberB_jewelsmashint2 = 20;
                        break;
                    }
                case 20:
                    {
                        // A stopped clip resets RobberB to 10, which builds a new scene and a new
                        // prop set on the next call. The phase check below can still move the
                        // state to 30 in this same call.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberB_jewelsmashint2 = 10;
                        }

                        // On the first call above 0.2 phase the root pieces appear, the glass
                        // hides and the particles and sound start; the state then moves to 30.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberB_JewelStoreSyncScene) > 0.2f)
                        {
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
                                // The particle handle replaces whatever smashparticlefx held
                                // before, and the effect is placed 0.3 above the rootb piece.
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0f, 0f, glass.Rotation.Z, 1f, 0, 0, 0);
                            }

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call((Hash)0x1F1F957154EC51DF, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;
                            // Counter glass of both models within 10 m of the glass is hidden
                            // through Opacity 0, with a null check for no match.
                            var counterGlass02 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (counterGlass02 != null)
                            {
                                counterGlass02.Opacity = 0;
                            }

                            var counterGlass04 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (counterGlass04 != null)
                            {
                                counterGlass04.Opacity = 0;
                            }

                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab3");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab3"))
                            {
                                Wait(0);
                            }

                            // RobberB's two prop scenes, one rooted at the glass and one at the
                            // rootb piece, drive the shatter clips in place.
                            RobberB_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0f, 0f, glass.Rotation.Z, 2);
                            RobberB_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberB_extra, "des_jewel_cab3_root", "des_jewel_cab3", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberB_extra2, "des_jewel_cab3_rootb", "des_jewel_cab3", 1f, -1f, 0, 1148846080);
                            RobberB_jewelsmashint2 = 30;
                        }

                        break;
                    }
                case 30:
                    {
                        // Restart rule for case 30: if the clip is not playing, the state returns
                        // to 10, unless the phase check below finishes first in this call.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberB_jewelsmashint2 = 10;
                        }

                        // Phase above 0.99 ends RobberB's smash. The flag is set,
                        // RobberB_ResetSmashTimer goes one second ahead (GameTime 120000 gives
                        // 121000) and RobberBRobbing is cleared.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberB_JewelStoreSyncScene) > 0.99f)
                        {
                            RobberB_JustFinishedSmashingCabinet = true;
                            RobberB_ResetSmashTimer = Game.GameTime + 1000;
                            RobberBRobbing = false;
                            Function.Call((Hash)0xB6C49F8A5E295A5D, RobberB_extra, 0f);
                            Function.Call((Hash)0xB6C49F8A5E295A5D, RobberB_extra2, 0f);
                            glass.IsVisible = false;
                            brokenjewelglass.IsVisible = true;
                            glassroot.IsVisible = false;
                            glassrootb.IsVisible = false;
                            // The broken prop and both root pieces go into JewelCases_Smashed and
                            // their per-type lists, and the engine may clean them up once
                            // released.
                            JewelCases_Smashed.Add(brokenjewelglass);
                            JewelCases_Smashed.Add(glassroot);
                            JewelCases_Smashed.Add(glassrootb);
                            brokenjewelglass.MarkAsNoLongerNeeded();
                            glassrootb.MarkAsNoLongerNeeded();
                            glassroot.MarkAsNoLongerNeeded();
                            jewelbrokenglasslist.Add(brokenjewelglass);
                            jewelrootlist.Add(glassroot);
                            jewelrootBlist.Add(glassrootb);
                            // Stops the shared particle handle and plays the two frontend cash
                            // sounds.
                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            // Amounts truncate: with Heist_Average_Pay 550000 they are 15714
                            // (15714.29) and 10000.
                            AddCash(Ped, (int)(Heist_Average_Pay / 35f), (int)(Heist_Average_Pay / 55f));
                            // The glass prop is deleted here, after which RobberB's tasks are
                            // cleared, ending its scene.
                            glass.Delete();
                            Ped.Task.ClearAll();
                            // Parks RobberB at 60, which no case handles, so later calls for
                            // RobberB change nothing until the counter is set again.
                            RobberB_jewelsmashint2 = 60;
                            Wait(1);
                            RobberBRobbing = false;
                            Wait(1);
                            RobberBRobbing = false;
                        }

                        break;
                    }
            }
            // Closing SwapSmashState call for RobberB, reached on every path through its switch.
            SwapSmashState(robberBSmashState);
        }

        // RobberC branch: identical steps to the other robbers, keyed on RobberC_ counters, scene
        // handles and flags, and sharing the prop fields, smash origin, particle handle and
        // unstucktimer.
        if (Ped == RobberC)
        {
            // SwapSmashState with robberCSmashState is called here and again after the switch.
            SwapSmashState(robberCSmashState);
            switch (RobberC_jewelsmashint2)
            {
                case 0:
                    {
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            Wait(0);
                        }

                        // The origin is recomputed from this glass, so it replaces whatever
                        // jewelsmashpos and jewelsmashrot another branch left in the shared
                        // fields.
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0f, -1f, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            Wait(0);
                        }

                        var walkPosition = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        var walkRotation = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, "missheist_jewel", "smash_case_tray_a", jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        // RobberC walks to the start pose; unstucktimer is set but only the
                        // player's case 1 reads it.
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, Ped, walkPosition.X, walkPosition.Y, walkPosition.Z, 1f, 3000, walkRotation.Z, 0f);
                        unstucktimer = Game.GameTime + 2000;
                        RobberC_jewelsmashint2 = 1;
                        break;
                    }
                // Goes straight to 10 on the next call, without waiting for arrival.
                case 1:
                    {
                        RobberC_jewelsmashint2 = 10;
                        break;
                    }
                case 10:
                    {
                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missheist_jewel"))
                        {
                            Wait(0);
                        }

                        // Spawns the hidden broken cabinet and both root pieces into the shared
                        // prop fields, waiting up to 10 s per model request and then polling every
                        // 50 ms.
                        var brokenModel = new Model("des_jewel_cab3_end");
                        brokenModel.Request(10000);
                        if (brokenModel.IsValid && brokenModel.IsInCdImage)
                        {
                            while (!brokenModel.IsLoaded)
                                Wait(50);
                            brokenjewelglass = World.CreateProp(brokenModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.6f), true, false);
                            brokenjewelglass.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            brokenjewelglass.IsPositionFrozen = true;
                            brokenjewelglass.IsVisible = false;
                        }

                        var rootModel = new Model("des_jewel_cab3_root");
                        rootModel.Request(10000);
                        if (rootModel.IsValid && rootModel.IsInCdImage)
                        {
                            while (!rootModel.IsLoaded)
                                Wait(50);
                            glassroot = World.CreateProp(rootModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassroot.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassroot.IsPositionFrozen = true;
                            glassroot.IsVisible = false;
                        }

                        var rootBModel = new Model("des_jewel_cab3_rootb");
                        rootBModel.Request(10000);
                        if (rootBModel.IsValid && rootBModel.IsInCdImage)
                        {
                            while (!rootBModel.IsLoaded)
                                Wait(50);
                            glassrootb = World.CreateProp(rootBModel, new Vector3(glass.Position.X, glass.Position.Y, glass.Position.Z - 0.8f), true, false);
                            glassrootb.Rotation = new Vector3(0f, 0f, glass.Rotation.Z);
                            glassrootb.IsPositionFrozen = true;
                            glassrootb.IsVisible = false;
                        }

                        Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel");
                        jewelsmashpos = glass.GetOffsetPosition(new Vector3(0f, -1f, -0.6f));
                        jewelsmashrot = glass.Rotation.Z;
                        // RobberC's scene handles are kept apart from the other peds' handles so
                        // phases do not mix between branches.
                        RobberC_JewelStoreSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        RobberC_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, jewelsmashpos.X, jewelsmashpos.Y, jewelsmashpos.Z, 0f, 0f, jewelsmashrot, 0f, 2);
                        // Starts the smash clip on RobberC inside its scene and forces an
                        // immediate update.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Ped, RobberC_JewelStoreSyncScene, "missheist_jewel", "smash_case_tray_a", 2f, -4f, 1, 0, 1148846080, 0);
                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Ped);
                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        Function.Call((Hash)0x1F1F957154EC51DF, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                        Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                        // From 20 onward, every call checks both the clip and the phase.
                        RobberC_jewelsmashint2 = 20;
                        break;
                    }
                case 20:
                    {
                        // A stopped clip sends RobberC back to 10 for a new scene and props; a
                        // phase above 0.2 in the check below overrides that reset in the same
                        // call.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberC_jewelsmashint2 = 10;
                        }

                        // At phase 0.25, for example, this block runs: particles and sound start,
                        // the roots show, the glass hides, and the state goes to 30.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberC_JewelStoreSyncScene) > 0.2f)
                        {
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
                                // The looped effect starts 0.3 above the rootb piece with the
                                // glass heading, and its handle goes into the shared
                                // smashparticlefx.
                                smashparticlefx = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, "scr_jewel_cab_smash", glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z + 0.3f, 0f, 0f, glass.Rotation.Z, 1f, 0, 0, 0);
                            }

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call((Hash)0x1F1F957154EC51DF, "SMASH_CABINET_PLAYER", "JEWEL_HEIST_SOUNDS");
                            Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, "SCRIPT/JWL_HEIST_RAID_GLASS_SMASH", 1);
                            Function.Call(Hash.PLAY_SOUND_FROM_COORD, 0, "SMASH_CABINET_PLAYER", Ped.Position.X, Ped.Position.Y, Ped.Position.Z, "JEWEL_HEIST_SOUNDS", 0, 0, 0);
                            glassroot.IsVisible = true;
                            glassrootb.IsVisible = true;
                            glass.IsVisible = false;
                            // Nearby counter glass of both models is hidden in the same way as in
                            // the other branches.
                            var counterGlass02 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_02_glass"), 0, 0, 0);
                            if (counterGlass02 != null)
                            {
                                counterGlass02.Opacity = 0;
                            }

                            var counterGlass04 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, glass.Position.X, glass.Position.Y, glass.Position.Z, 10f, Function.Call<int>(Hash.GET_HASH_KEY, "p_counter_04_glass"), 0, 0, 0);
                            if (counterGlass04 != null)
                            {
                                counterGlass04.Opacity = 0;
                            }

                            // Waits for the "des_jewel_cab3" clips before creating RobberC's two
                            // prop scenes.
                            Function.Call(Hash.REQUEST_ANIM_DICT, "des_jewel_cab3");
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "des_jewel_cab3"))
                            {
                                Wait(0);
                            }

                            // One scene per root piece, rooted at the glass and at rootb
                            // respectively, both with the glass heading.
                            RobberC_extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glass.Position.X, glass.Position.Y, glass.Position.Z, 0f, 0f, glass.Rotation.Z, 2);
                            RobberC_extra2 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, glassrootb.Position.X, glassrootb.Position.Y, glassrootb.Position.Z, 0f, 0f, glassrootb.Rotation.Z, 2);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassroot, RobberC_extra, "des_jewel_cab3_root", "des_jewel_cab3", 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, glassrootb, RobberC_extra2, "des_jewel_cab3_rootb", "des_jewel_cab3", 1f, -1f, 0, 1148846080);
                            RobberC_jewelsmashint2 = 30;
                        }

                        break;
                    }
                case 30:
                    {
                        // Same restart rule as case 20, checked before the end-phase test below.
                        if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Ped, "missheist_jewel", "smash_case_tray_a", 3))
                        {
                            RobberC_jewelsmashint2 = 10;
                        }

                        // Above 0.99 RobberC's smash ends: the finish flag is set,
                        // RobberC_ResetSmashTimer goes one second ahead and RobberCRobbing is
                        // cleared.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberC_JewelStoreSyncScene) > 0.99f)
                        {
                            RobberC_JustFinishedSmashingCabinet = true;
                            RobberC_ResetSmashTimer = Game.GameTime + 1000;
                            RobberCRobbing = false;
                            Function.Call((Hash)0xB6C49F8A5E295A5D, RobberC_extra, 0f);
                            Function.Call((Hash)0xB6C49F8A5E295A5D, RobberC_extra2, 0f);
                            // Shows only the broken prop, then records and releases the three new
                            // props like the other branches.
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
                            // Stops the shared particle effect and plays the cash sounds.
                            Function.Call(Hash.STOP_PARTICLE_FX_LOOPED, smashparticlefx, false);
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
                            // Same payout divisors as every other branch; with 700000 the amounts
                            // are 20000 and 12727.
                            AddCash(Ped, (int)(Heist_Average_Pay / 35f), (int)(Heist_Average_Pay / 55f));
                            // The glass is deleted and RobberC's tasks cleared, so its scene ends
                            // here.
                            glass.Delete();
                            Ped.Task.ClearAll();
                            // Parks RobberC at 60, which this switch ignores, so repeated calls
                            // change nothing until the counter is set again.
                            RobberC_jewelsmashint2 = 60;
                            Wait(1);
                            RobberCRobbing = false;
                            Wait(1);
                            RobberCRobbing = false;
                        }

                        break;
                    }
            }
            // Closing SwapSmashState call for RobberC, made after every path through its switch.
            SwapSmashState(robberCSmashState);
        }
    }
}
