/*
 * Runs a per-tick loot check over the shared Crate_Valuables list and holds the static tuning
 * values and per-robber counters that the rest of the partial class reads and writes. onTick
 * returns early while stealing is blocked or the list is empty. Otherwise it recounts the unrobbed
 * items at most every 1.5 seconds, hiding the blips of robbed ones, and then marks crates as
 * created and hands control to VaultLooting. The nested WashMachCashGrab keeps the props, cameras
 * and blip for one grab, plus static wrappers over game natives for the HUD, synchronized scenes,
 * help text and blocking model loads.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System;
using System.Collections.Generic;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        /// <summary>
        /// Per-tick entry point. Each early return skips everything below it, including the
        /// VaultLooting call, so the two guards decide whether any loot logic runs on a given tick.
        /// </summary>
        public void onTick(object sender, EventArgs e)
        {
            // While this flag is set, nothing is recounted, no blip is hidden and VaultLooting is
            // not called.
            if (Cannot_Steal_Loot)
            {
                return;
            }
            // An empty list means there is nothing to check or loot, so the tick ends here.
            if (Crate_Valuables.Count == 0)
            {
                return;
            }
            if (Crate_Valuables.Count == 0)
            {
                return;
            }
            else
            {
                // The marker pass only looks at items not yet robbed that pass the "<" distance
                // check against 5 from the player's position. The screen point is taken 0.75 above
                // the loot prop's origin, in the prop's own frame.
                if (ShowChevronMarkersOnLoot)
                {
                    if (Crate_Valuables.Count > 0)
                    {
                        for (int l = 0; l < Crate_Valuables.Count; l++)
                        {
                            if (!Crate_Valuables[l].IsRobbed)
                            {
                                if (GetDistance_VDIST2(Game.Player.Character.Position, Crate_Valuables[l].Position, "<", 5f))
                                {
                                    if (ShowLootTypeText)
                                    {
                                        Vector2 Location = World3DToScreen2d2(Crate_Valuables[l].Loot.GetOffsetPosition(new Vector3(0f, 0f, 0.75f)));
                                    }
                                }
                            }
                        }
                    }
                }
                if (Crate_Valuables.Count > 0)
                {
                    // CheckLootLeft holds the next game time at which a recount may run. For
                    // example, a recount at GameTime 10000 sets it to 11500, so the loop below
                    // runs at most once per 1500 ms rather than every frame.
                    if (Game.GameTime >= CheckLootLeft)
                    {
                        CheckLootLeft = Game.GameTime + 1500;
                        // The count starts from the full list size and drops by one for each
                        // robbed entry. With 4 entries of which 1 is robbed, ValuableLootLeft ends
                        // at 3.
                        ValuableLootLeft = Crate_Valuables.Count;
                        for (int m = 0; m < Crate_Valuables.Count; m++)
                        {
                            Vector3 loot = Crate_Valuables[m].Position;
                            if (!Crate_Valuables[m].IsRobbed)
                            {
                                continue;
                            }
                            if (Crate_Valuables[m].IsRobbed)
                            {
                                ValuableLootLeft--;
                                // Setting Alpha to 0 makes the robbed item's blip invisible
                                // without removing it. The assignment repeats on every recount for
                                // as long as the entry stays robbed.
                                Crate_Valuables[m].LootBlip.Alpha = 0;
                            }
                        }
                    }
                }
                // Looting stops only when the list, the recounted total and all three robber flags
                // are empty or false together. While any robber is still busy, VaultLooting keeps
                // being called.
                if (Crate_Valuables.Count == 0 && ValuableLootLeft == 0 && !RobberARobbing && !RobberBRobbing && !RobberCRobbing)
                {
                    return;
                }
                else
                {
                    // CreatedCrates is set to true right before every VaultLooting call made from
                    // this tick.
                    CreatedCrates = true;
                    VaultLooting();
                }
            }
        }

        public partial class WashMachCashGrab
        {
            /// <summary>
            /// Map blip tied to this grab instance. The camera and prop fields below are likewise
            /// per instance, while every method in this class is static.
            /// </summary>
            public Blip WashMachBlip;
            /// <summary>
            /// Animation dictionary name kept as a constant for this class.
            /// </summary>
            private const string AnimDict = "anim@scripted@cbr1@ig1_washmach_grab_cash@male@";
            public Camera CutsceneCam;
            public Camera CutsceneCam2;
            public Prop WashMach;
            public Prop WashMachDryerMoney;
            public Prop LooseMoney;
            public Prop Bag;
            public Vector4 Pos;
            /// <summary>
            /// Switches the HUD and radar in one call. Hud and Radar below each switch just one of
            /// them.
            /// </summary>
            public static void HudandRadar(bool Hud, bool Radar)
            {
                Function.Call(Hash.DISPLAY_HUD, Hud);
                Function.Call(Hash.DISPLAY_RADAR, Radar);
            }
            public static void Hud(bool Hud)
            {
                Function.Call(Hash.DISPLAY_HUD, Hud);
            }
            public static void Radar(bool Radar)
            {
                Function.Call(Hash.DISPLAY_RADAR, Radar);
            }
            /// <summary>
            /// Takes a pointer to the caller's int that holds the sequence id, so it must be called
            /// from an unsafe context with the address of that variable.
            /// </summary>
            public static unsafe void ClearSequenceTask(int* taskID) => Function.Call(Hash.CLEAR_SEQUENCE_TASK, new InputArgument[1] { taskID });
            /// <summary>
            /// Makes the ped run a task sequence that was built earlier, identified by the id.
            /// </summary>
            public static void TaskPerformSequence(Ped ped, int taskID) => Function.Call(Hash.TASK_PERFORM_SEQUENCE, new InputArgument[2] { ped, taskID });
            /// <summary>
            /// Splits the position and rotation vectors into six separate arguments. It returns the
            /// scene id that TaskSynchronizedScene, PlaySynchronizedEntityAnim and the phase, loop
            /// and ownership helpers below all take.
            /// </summary>
            public static int CreateSynchronizedScene(Vector3 scenePos, Vector3 sceneRot) => Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, new InputArgument[7]
            {
          scenePos.X,
          scenePos.Y,
          scenePos.Z,
          sceneRot.X,
          sceneRot.Y,
          sceneRot.Z,
          2
            });
            /// <summary>
            /// Puts a ped into the scene returned by CreateSynchronizedScene, passing all ten
            /// arguments in this exact order. Here the dictionary comes before the animation name.
            /// </summary>
            public static void TaskSynchronizedScene(
            Ped ped,
            int sceneID,
            string animDict,
            string animName,
            float blendIn,
            float blendOut,
            int flags,
            int ragdollBlockFlags,
            float moverBlendDelta,
            int ikFlags)
            {
                Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, new InputArgument[10]
                {
          ped,
          sceneID,
          animDict,
          animName,
          blendIn,
          blendOut,
          flags,
          ragdollBlockFlags,
          moverBlendDelta,
          ikFlags
                });
            }
            /// <summary>
            /// The animation name comes before the dictionary here, the reverse of
            /// TaskSynchronizedScene, so callers must swap the order between the two. Omitted
            /// arguments default to 8 for blend-out, 0 for flags and 1000 for mover blend-in.
            /// Returns the bool reported by the native.
            /// </summary>
            public static bool PlaySynchronizedEntityAnim(
            Entity ent,
            int sceneID,
            string animName,
            string animDict,
            float blendInDelta,
            float blendOutDelta = 8f,
            int flags = 0,
            float moverBlendInDelta = 1000f)
            {
                return Function.Call<bool>(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, new InputArgument[8]
                {
          ent,
          sceneID,
          animName,
          animDict,
          blendInDelta,
          blendOutDelta,
          flags,
          moverBlendInDelta
                });
            }

            /// <summary>
            /// Turns looping on or off for a scene id from CreateSynchronizedScene.
            /// </summary>
            public static void SetSynchronizedSceneLooped(int sceneID, bool toggle) => Function.Call(Hash.SET_SYNCHRONIZED_SCENE_LOOPED, new InputArgument[2] { sceneID, toggle });
            /// <summary>
            /// Reads how far the scene has progressed. Callers can poll it each tick and compare it
            /// against a threshold to time the next step.
            /// </summary>
            public static float GetSynchronizedScenePhase(int sceneID) => Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, new InputArgument[1] { sceneID });
            /// <summary>
            /// Passes the scene id to the native that takes ownership of the synchronized scene.
            /// </summary>
            public static void TakeOwnershipOfSynchronizedScene(int sceneID) => Function.Call(Hash.TAKE_OWNERSHIP_OF_SYNCHRONIZED_SCENE, new InputArgument[1]
            {
          sceneID
            });
            /// <summary>
            /// Moves a running scene to the given phase, for example to skip ahead or restart it.
            /// </summary>
            public static void SetSynchronizedScenePhase(int sceneID, float phase) => Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, new InputArgument[2] { sceneID, phase });

            /// <summary>
            /// Builds a help message from the text in pieces of at most 99 characters. A
            /// 250-character string is added as 99, 99 and 52, and an empty string adds no pieces.
            /// </summary>
            public static void DisplayHelpTextThisFrame(string helpText)
            {
                Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, new InputArgument[1] { "CELL_EMAIL_BCON" });
                int num = 99;
                for (int startIndex = 0; startIndex < helpText.Length; startIndex += num)
                    Function.Call(Hash._ADD_TEXT_COMPONENT_SUBSTRING_WEBSITE, new InputArgument[1]
                    {
            helpText.Substring(startIndex, Math.Min(num, helpText.Length - startIndex))
                    });
                Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, new InputArgument[4] { 0, 0, 1, 1 });
            }
            /// <summary>
            /// Requests the model, waiting up to 250 ms inside Request. If the model exists and is
            /// valid, it then yields 50 ms at a time until the model has loaded. Otherwise the
            /// model is released and still returned, so callers should check IsValid or IsLoaded
            /// before spawning with it.
            /// </summary>
            public static Model RequestModel(string Prop)
            {
                Model Id = new Model(Prop);
                Id.Request(250);
                if (Id.IsInCdImage && Id.IsValid)
                {
                    while (!Id.IsLoaded)
                        Script.Wait(50);
                    return Id;
                }
                else
                {
                    Id.MarkAsNoLongerNeeded();
                    return Id;
                }
            }

            /// <summary>
            /// Same flow as the string overload. The uint is cast to int, so hash values above
            /// int.MaxValue keep their bit pattern as negative ints.
            /// </summary>
            public static Model RequestModel(uint Prop)
            {
                Model Id = new Model((int)Prop);
                Id.Request(250);
                if (Id.IsInCdImage && Id.IsValid)
                {
                    while (!Id.IsLoaded)
                        Script.Wait(50);
                    return Id;
                }
                else
                {
                    Id.MarkAsNoLongerNeeded();
                    return Id;
                }
            }

            /// <summary>
            /// Same flow as the string overload, for a raw int hash.
            /// </summary>
            public static Model RequestModel(int Prop)
            {
                Model Id = new Model(Prop);
                Id.Request(250);
                if (Id.IsInCdImage && Id.IsValid)
                {
                    while (!Id.IsLoaded)
                        Script.Wait(50);
                    return Id;
                }
                else
                {
                    Id.MarkAsNoLongerNeeded();
                    return Id;
                }
            }

            /// <summary>
            /// Same flow as the string overload, for a vehicle hash.
            /// </summary>
            public static Model RequestModel(VehicleHash Prop)
            {
                Model Id = new Model(Prop);
                Id.Request(250);
                if (Id.IsInCdImage && Id.IsValid)
                {
                    while (!Id.IsLoaded)
                        Script.Wait(50);
                    return Id;
                }
                else
                {
                    Id.MarkAsNoLongerNeeded();
                    return Id;
                }
            }

            /// <summary>
            /// Same flow as the string overload, for a ped hash.
            /// </summary>
            public static Model RequestModel(PedHash Prop)
            {
                Model Id = new Model(Prop);
                Id.Request(250);
                if (Id.IsInCdImage && Id.IsValid)
                {
                    while (!Id.IsLoaded)
                        Script.Wait(50);
                    return Id;
                }
                else
                {
                    Id.MarkAsNoLongerNeeded();
                    return Id;
                }
            }
        }


        /// <summary>
        /// Fields from here down are static, so their values are shared by every user of the class
        /// and last for as long as the class is loaded.
        /// </summary>
        public static int Get_Keycard_From_SDB_MP2023_2_Chance = 40;


        public static int Get_Keycard_From_SDB_MP2023_2_Chance_Increase = 5;


        public static bool Give_Cash_Package_On_Crack_MP2023_2_Safe = true;


        public static int Local_26709f_8 = -1;


        /// <summary>
        /// Static lists like this one keep their props until code clears them, and entries are not
        /// removed when the props go away in the game.
        /// </summary>
        public static List<Prop> JewelCases_Smashed = new List<Prop>();


        public static List<MissionOjects> SpawnedSilverCrates = new List<MissionOjects>();


        /// <summary>
        /// Index of the selected entry and three float inputs, all starting at zero.
        /// </summary>
        public static int SelectedNum = 0;
        public static float InputedNumber1 = 0f;
        public static float InputedNumber2 = 0f;
        public static float InputedNumber3 = 0f;
        /// <summary>
        /// Four counters for the player, followed by the same set of four for each of robbers A, B
        /// and C, so each actor's progress is counted separately.
        /// </summary>
        public static int jewelsmashint = 0;
        public static int jewelsmashint2 = 0;
        public static int jewelsmashint3 = 0;
        public static int jewelsmashint4 = 0;
        public static int RobberA_jewelsmashint = 0;
        public static int RobberA_jewelsmashint2 = 0;
        public static int RobberA_jewelsmashint3 = 0;
        public static int RobberA_jewelsmashint4 = 0;
        public static int RobberB_jewelsmashint = 0;
        public static int RobberB_jewelsmashint2 = 0;
        public static int RobberB_jewelsmashint3 = 0;
        public static int RobberB_jewelsmashint4 = 0;
        public static int RobberC_jewelsmashint = 0;
        public static int RobberC_jewelsmashint2 = 0;
        public static int RobberC_jewelsmashint3 = 0;
        public static int RobberC_jewelsmashint4 = 0;
        public static List<Prop> jewelbrokenglasslist = new List<Prop>();
        public static List<Prop> jewelrootlist = new List<Prop>();
        public static List<Prop> jewelrootBlist = new List<Prop>();

        public static int NearestCrateId = -1;

        public static int mainindex = 0;

        public static bool mainbool = true;

        public static bool somebool = false;

        public static int takethingint2 = 680;

        public static int takethingint5 = 680;

        public static int takethingint6 = 680;

        public static int timer1 = 0;

        public static List<Prop> depositlist = new List<Prop>();

        public static float DrillSpeed = 1.5f;

        public static int TimeToDrillOpenDepositBox = 50;

        public static List<Prop> ArtFrames = new List<Prop>();

        public static string DebugName = "CINNBARGNU";

        public static List<Prop> LootFound = new List<Prop>();

        public static List<Prop> SecondaryProps = new List<Prop>();

        /// <summary>
        /// Each model name is hashed once, when the class first loads, so a prop can be matched by
        /// comparing its model hash against this list instead of against strings.
        /// </summary>
        public static List<int> LootPropsHashes = new List<int>() { Game.GenerateHash("m23_2_prop_m32_prtmachine_dryer_op"), Game.GenerateHash("ch_prop_vault_painting_01a"), Game.GenerateHash("ch_prop_vault_painting_01b"), Game.GenerateHash("ch_prop_vault_painting_01c"), Game.GenerateHash("ch_prop_vault_painting_01d"), Game.GenerateHash("ch_prop_vault_painting_01e"), Game.GenerateHash("ch_prop_vault_painting_01f"), Game.GenerateHash("ch_prop_vault_painting_01g"), Game.GenerateHash("ch_prop_vault_painting_01h"), Game.GenerateHash("ch_prop_vault_painting_01i"), Game.GenerateHash("ch_prop_vault_painting_01j"), Game.GenerateHash("h4_prop_h4_painting_01a"), Game.GenerateHash("h4_prop_h4_painting_01b"), Game.GenerateHash("h4_prop_h4_painting_01c"), Game.GenerateHash("h4_prop_h4_painting_01d"), Game.GenerateHash("h4_prop_h4_painting_01e"), Game.GenerateHash("h4_prop_h4_painting_01f"), Game.GenerateHash("h4_prop_h4_painting_01g"), Game.GenerateHash("h4_prop_h4_painting_01h"), Game.GenerateHash("ch_prop_ch_cash_trolly_01a"), Game.GenerateHash("ch_prop_ch_cash_trolly_01b"), Game.GenerateHash("ch_prop_ch_cash_trolly_01c"), Game.GenerateHash("ch_prop_cash_low_trolly_01a"), Game.GenerateHash("ch_prop_cash_low_trolly_01b"), Game.GenerateHash("ch_prop_cash_low_trolly_01c"), Game.GenerateHash("hei_prop_hei_cash_trolly_01"), Game.GenerateHash("ch_prop_gold_trolly_01a"), Game.GenerateHash("ch_prop_gold_trolly_01b"), Game.GenerateHash("ch_prop_gold_trolly_01c"), Game.GenerateHash("ch_prop_diamond_trolly_01a"), Game.GenerateHash("ch_prop_diamond_trolly_01b"), Game.GenerateHash("ch_prop_diamond_trolly_01c"), Game.GenerateHash("imp_prop_impexp_coke_trolly"), Game.GenerateHash("h4_prop_h4_weed_stack_01a"), Game.GenerateHash("h4_prop_h4_cash_stack_01a"), Game.GenerateHash("h4_prop_h4_coke_stack_01a"), Game.GenerateHash("h4_prop_h4_gold_stack_01a"), Game.GenerateHash("xm_prop_vancrate_01a"), Game.GenerateHash("xm3_prop_xm3_crate_01a"), Game.GenerateHash("tr_prop_tr_ser_storage_01a"), Game.GenerateHash("h4_prop_h4_safe_01a"), Game.GenerateHash("des_jewel_cab4_start"), Game.GenerateHash("des_jewel_cab3_start"), Game.GenerateHash("des_jewel_cab2_start"), Game.GenerateHash("des_jewel_cab_start"), Game.GenerateHash("ch_prop_ch_sec_cabinet_01a"), Game.GenerateHash("ch_prop_ch_sec_cabinet_01b"), Game.GenerateHash("ch_prop_ch_sec_cabinet_01c"), Game.GenerateHash("ch_prop_ch_sec_cabinet_01d"), Game.GenerateHash("ch_prop_ch_sec_cabinet_01e"), Game.GenerateHash("ch_prop_ch_sec_cabinet_01f"), Game.GenerateHash("ch_prop_ch_sec_cabinet_01g"), Game.GenerateHash("ch_prop_ch_sec_cabinet_01h"), Game.GenerateHash("ch_prop_ch_sec_cabinet_01i"), Game.GenerateHash("h4_prop_h4_glass_disp_01a"), Game.GenerateHash("m23_2_prop_m32_safe_01a"), Game.GenerateHash("xm3_Prop_xm3_safe_01a"), Game.GenerateHash("m24_1_prop_m41_painting_01a"), Game.GenerateHash("m24_1_prop_m41_painting_01b"), Game.GenerateHash("m24_1_prop_m41_painting_01c"), Game.GenerateHash("m24_1_prop_m41_painting_01d"), Game.GenerateHash("m24_2_prop_m42_CokeCabinet_01a"), Game.GenerateHash("m24_2_prop_m42_CokeCabinet_02a"), Game.GenerateHash("m24_2_prop_m42_book_stack_01a"), Game.GenerateHash("m24_2_prop_m42_harddrive_stack_01a"), Game.GenerateHash("m24_2_prop_m42_server_stack_01a") };

        public static int CutIndex = 0;

        public static int PlasTimer = 0;

        public static int TapTimer = 0;

        public static int PlasCheck = 0;

        public static bool Cutting = false;

        public static int RobCabinetStage = -1;
        /// <summary>
        /// The shared list that onTick walks. Each entry supplies IsRobbed, Position, the Loot prop
        /// and the LootBlip that the recount hides.
        /// </summary>
        public static List<Lootable> Crate_Valuables = new List<Lootable>();

        /// <summary>
        /// Painting model names, listed from 01j down to 01a.
        /// </summary>
        public static List<string> PaintingIDs = new List<string>()
        {
            "ch_prop_vault_painting_01j",
            "ch_prop_vault_painting_01i",
            "ch_prop_vault_painting_01h",
            "ch_prop_vault_painting_01g",
            "ch_prop_vault_painting_01f",
            "ch_prop_vault_painting_01e",
            "ch_prop_vault_painting_01d",
            "ch_prop_vault_painting_01c",
            "ch_prop_vault_painting_01b",
            "ch_prop_vault_painting_01a"
        };

        /// <summary>
        /// Frame count value, starting at 120.
        /// </summary>
        public static int IncreasePayPerFrames = 120;
        public static Vector3 VaultPos = new Vector3(805.6f, -3000.6f, -69.6f);
        public static int VaultType = 1;
        public static int PriorityLoot = 1;
        public static bool SetRob = false;
        public static float Heist_Average_Pay = 60000f;
        /// <summary>
        /// Starts true and is set true again by onTick before each VaultLooting call.
        /// </summary>
        public static bool CreatedCrates = true;

        /// <summary>
        /// Marker positions for each robber, starting at the zero vector.
        /// </summary>
        public static Vector3 RobberA_RobberMarker = new Vector3(0f, 0f, 0f);
        public static Vector3 RobberB_RobberMarker = new Vector3(0f, 0f, 0f);
        public static Vector3 RobberC_RobberMarker = new Vector3(0f, 0f, 0f);


        /// <summary>
        /// Flags for the player and for each robber A, B and C, all starting false.
        /// </summary>
        public static bool InitialAnimDone = false;

        public static bool RobberAInitialAnimDone = false;

        public static bool RobberBInitialAnimDone = false;

        public static bool RobberCInitialAnimDone = false;

        /// <summary>
        /// Each robber has its own firing pattern, all starting as burst fire.
        /// </summary>
        public static FiringPattern RobberAFP = FiringPattern.BurstFire;
        public static FiringPattern RobberBFP = FiringPattern.BurstFire;
        public static FiringPattern RobberCFP = FiringPattern.BurstFire;


        /// <summary>
        /// Per-robber counterparts of SetRob, all starting false.
        /// </summary>
        public static bool RobberASetRob = false;

        public static bool RobberBSetRob = false;

        public static bool RobberCSetRob = false;

        /// <summary>
        /// Per-robber timers, starting at 0.
        /// </summary>
        public static int RobberAtimer = 0;

        public static int RobberBtimer = 0;

        public static int RobberCtimer = 0;



    }
}
