/*
 * Holds the shared static state and helper routines behind the robbery animations of the player
 * and three robber peds (RobberA, RobberB, RobberC), with a parallel set of fields for each
 * robber. ResetKeycardVars sets the keycard odds, then each CanGetKeycard call either grants the
 * keycard once or raises the odds for the next try. CreateCamera and DeleteCamera share the single
 * AnimatedCamera field, and SetBagOn/SetBagOff change the player's outfit either directly or
 * through an optional PlayableOnlineCharacter.dll. The text, sprite, control and scaleform helpers
 * act for one frame, so callers repeat them every tick, while LoadDict and RequestModel block the
 * script until assets load. CurrentPay accumulates random amounts, and the loot lookups search
 * Crate_Valuables by prop.
 */
using GTA;
using GTA.Native;
using GTA.Math;
using System;
using System.Media;
using SmartAIGuards;
using System.IO;
using System.Reflection;
using System.Linq;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        /// <summary>
        /// The three robber peds; each has its own set of lockbox, bag, sync scene, timer and
        /// target fields below, named with the same A/B/C letter.
        /// </summary>
        public static Ped RobberA;
        public static Ped RobberB;
        public static Ped RobberC;
        /// <summary>
        /// The player's progress on the current lockbox: the dictionary, index, stage, box prop and
        /// type, bag prop and rotation in use.
        /// </summary>
        public static string PlayerCurrentSDDict;
        public static int PlayerCurrentLockbox;
        public static int PlayerCurrentLockboxStage;
        public static Prop PlayerCurrentLockBoxProp;
        public static string PlayerCurrentLockBoxType;
        public static Prop PlayerCurrentLootBagProp;
        public static float PlayerCurrentLootBoxRotation;
        public static float PlayerGrabLootDelayStop;

        /// <summary>
        /// RobberA's copy of the player's lockbox fields; the RobberB and RobberC blocks below
        /// follow the same layout.
        /// </summary>
        public static string RobberACurrentSDDict;
        public static int RobberACurrentLockbox;
        public static int RobberACurrentLockboxStage;
        public static Prop RobberACurrentLockBoxProp;
        public static string RobberACurrentLockBoxType;
        public static Prop RobberACurrentLootBagProp;
        public static float RobberACurrentLootBoxRotation;

        public static string RobberBCurrentSDDict;
        public static int RobberBCurrentLockbox;
        public static int RobberBCurrentLockboxStage;
        public static Prop RobberBCurrentLockBoxProp;
        public static string RobberBCurrentLockBoxType;
        public static Prop RobberBCurrentLootBagProp;
        public static float RobberBCurrentLootBoxRotation;

        public static string RobberCCurrentSDDict;
        public static int RobberCCurrentLockbox;
        public static int RobberCCurrentLockboxStage;
        public static Prop RobberCCurrentLockBoxProp;
        public static string RobberCCurrentLockBoxType;
        public static Prop RobberCCurrentLootBagProp;
        public static float RobberCCurrentLootBoxRotation;
        public bool GotnearestCokeStack;

        public int CheckLootLeft;
        public int CheckNearbyProps;

        /// <summary>
        /// Restores the keycard odds to a 40 percent starting chance that grows by 10 per failed
        /// roll, and re-enables the drop so CanGetKeycard can grant it again.
        /// </summary>
        public static void ResetKeycardVars()
        {
            Allow_Get_Keycard_From_SDB_MP2023_2 = true;
            Has_Got_Keycard_From_SDB_MP2023_2 = false;
            Get_Keycard_From_SDB_MP2023_2_Chance = 40;
            Get_Keycard_From_SDB_MP2023_2_Chance_Increase = 10;
        }
        /// <summary>
        /// Returns true at most once between calls to ResetKeycardVars. With the reset values, a
        /// roll under 40 succeeds; each miss adds 10, so after six misses the threshold reaches
        /// 100.
        /// </summary>
        public static bool CanGetKeycard()
        {
            bool HasGiven = false;

            // Once the keycard has been given, every later call returns false and the chance stops
            // changing.
            if (Has_Got_Keycard_From_SDB_MP2023_2)
            {
                HasGiven = false;
            }

            if (!Has_Got_Keycard_From_SDB_MP2023_2)
            {
                if (Allow_Get_Keycard_From_SDB_MP2023_2)
                {
                    // Draws a random integer from the game's generator, from 0 up to 100, and
                    // compares it against the current chance.
                    int R = GTA.Native.Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);

                    if (R < Get_Keycard_From_SDB_MP2023_2_Chance)
                    {
                        HasGiven = true;
                        Has_Got_Keycard_From_SDB_MP2023_2 = true;
                    }
                    else
                    {
                        // A miss makes the next call likelier: 40 becomes 50 with the reset
                        // increase of 10.
                        Get_Keycard_From_SDB_MP2023_2_Chance += Get_Keycard_From_SDB_MP2023_2_Chance_Increase;
                        HasGiven = false;
                    }
                }
            }

            // When the drop is disallowed no roll happens, so the chance does not grow either.
            if (!Allow_Get_Keycard_From_SDB_MP2023_2)
            {
                HasGiven = false;
            }

            return HasGiven;
        }

        /// <summary>
        /// Puts the duffel bag on the player. Without the companion DLL only Trevor, Michael and
        /// Franklin are handled, each with its own drawable in component slot 9; any other model is
        /// left unchanged.
        /// </summary>
        public static void SetBagOn()
        {
            if (!System.IO.File.Exists("scripts//PlayableOnlineCharacter.dll"))
            {
                if (Game.Player.Character.Model == PedHash.Trevor) { Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, 1, 0, 1); }
                if (Game.Player.Character.Model == PedHash.Michael) { Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, 2, 0, 1); }
                if (Game.Player.Character.Model == PedHash.Franklin) { Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, 6, 0, 1); }
            }

            // With the companion DLL present, the bag is applied by loading that assembly and
            // calling its ApplyDuffelBag method with no arguments instead of setting components
            // here.
            if (System.IO.File.Exists("scripts//PlayableOnlineCharacter.dll"))
            {
                Assembly myDLL;
                myDLL = Assembly.LoadFrom("scripts//PlayableOnlineCharacter.dll");
                Type type = myDLL.GetType("PlayableOnlineCharacter.Class1");
                MethodInfo method = type.GetMethod("ApplyDuffelBag");
                method.Invoke(method, null);
            }
        }

        /// <summary>
        /// Removes the bag: drawable 0 in slot 9 for the three story characters, or drawable 0 in
        /// slot 5 when the companion DLL is present.
        /// </summary>
        public static void SetBagOff()
        {
            if (!System.IO.File.Exists("scripts//PlayableOnlineCharacter.dll"))
            {
                if (Game.Player.Character.Model == PedHash.Trevor) { Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, 0, 0, 1); }
                if (Game.Player.Character.Model == PedHash.Michael) { Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, 0, 0, 1); }
                if (Game.Player.Character.Model == PedHash.Franklin) { Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, 0, 0, 1); }
            }

            if (System.IO.File.Exists("scripts//PlayableOnlineCharacter.dll"))
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 5, 0, 0, 1);
            }
        }

        /// <summary>
        /// Turns off and deletes the animated camera, then stops script camera rendering with a
        /// 2000 ms ease back to the gameplay camera. Does nothing if no camera was ever created.
        /// </summary>
        public static void DeleteCamera()
        {
            if (AnimatedCamera != null)
            {
                AnimatedCamera.IsActive = false;
                AnimatedCamera.Delete();

                Function.Call(Hash.RENDER_SCRIPT_CAMS, 0, true, 2000, true, false);
            }
        }

        /// <summary>
        /// The single scripted camera shared by CreateCamera and DeleteCamera; creating a new one
        /// first removes the old one.
        /// </summary>
        public static Camera AnimatedCamera;

        /// <summary>
        /// Builds a scripted camera framing the loot prop P, then eases into it over 2000 ms. Only
        /// trolley types and the CP_Cash, CP_Gold and M42_ServerStack types get a custom position
        /// and aim; any other type keeps the default placement.
        /// </summary>
        public static void CreateCamera(Prop P, LootType Type)
        {
            // An existing camera is stopped and deleted first, so only one scripted camera is
            // alive at a time.
            if (AnimatedCamera != null)
            {
                Function.Call(Hash.RENDER_SCRIPT_CAMS, 0, false, 3000, true, false);
                AnimatedCamera.IsActive = false;
                AnimatedCamera.Delete();
            }


            // The default spot is 0.25 units behind and 1.25 above the prop, in the prop's own
            // frame. Subtracting the prop's Z rotation zeroes the yaw while keeping its pitch and
            // roll, and the field of view copies the gameplay camera.
            AnimatedCamera = Camera.Create("DEFAULT_SCRIPTED_CAMERA", P.GetOffsetPosition(new Vector3(0f, -0.25f, 1.25f)), P.Rotation - new Vector3(0f, 0f, P.Rotation.Z), GameplayCamera.FieldOfView, false, EulerRotationOrder.YXZ);
            // Trolley loot is viewed from 0.65 to the side, 0.5 forward and 1.6 up, aimed at the
            // trolley itself.
            if (Type == LootType.Trolly_Cash || Type == LootType.Trolly_Diamonds || Type == LootType.Trolly_Coke || Type == LootType.Trolly_Gold)
            {
                AnimatedCamera.Position = P.GetOffsetPosition(new Vector3(0.65f, 0.5f, 1.6f));
                AnimatedCamera.PointAt(P);
            }

            // These types are viewed from 1 unit in front of the prop at 0.45 height, aimed at the
            // player rather than the prop.
            if (Type == LootType.CP_Cash || Type == LootType.CP_Gold || Type == LootType.M42_ServerStack)
            {
                AnimatedCamera.Position = P.GetOffsetPosition(new Vector3(0f, 1f, 0.45f));
                AnimatedCamera.PointAt(Game.Player.Character);
            }

            

            // Activation comes after positioning so the 2000 ms blend starts from the final
            // framing.
            AnimatedCamera.IsActive = true;
            Function.Call(Hash.RENDER_SCRIPT_CAMS, 1, true, 2000, true, false);
        }

        public static ManageRobberyAnims.WashMachCashGrab CurrentWashDryer;
        public static bool Allow_Get_Keycard_From_SDB_MP2023_2;
        public static bool Has_Got_Keycard_From_SDB_MP2023_2;

        public static int iParam0f_1,
        Local_26709f_13;

        public static bool ShowingSafeScaleform;
        public static bool ReadyForCode;
        /// <summary>
        /// Scene1 starts at -1 while SafeScene1 starts at 0 by default.
        /// </summary>
        public static int Scene1 = -1,
        SafeScene1;
        public int MorgueLaptopId;
        public static Prop bagProp,
        Safe;

        private int scaleformloading;

        public int Amount;
        public static bool PlayingIdle;
        public static bool GotCorrectSafeCode;
        public static bool GotIncorrectSafeCode;
        public static Prop SafeValuables;
        public static bool PlayingSafeFinalAnim;
        public static bool FinishedSafeAnimations;
        public static bool UseSetSafeCode;
        public static int CodeNumber1;
        public static int CodeNumber2;
        public static int CodeNumber3;
        public static int PendingSafeIndex = 12;
        public static int SafeDisplayScaleform;

        public static bool ShowAiLootingDebug;
        public static bool ShowCrackSafeMSGsDebug;

        public static int PlayerGrabbingStage;
        public static Prop _cashGrabTray1, MoneyProp;
        public static bool PlayingAnim;
        public static LootType CurrentType;
        public static float CashCount;
        public static int RobTimer;
        public static int ValuableLootLeft;
        public static bool IsDrillSoundPlaying;
        public static int DrillSound;
        public static bool PlayerPlayingFinalAnim;
        public static bool PlayerStartedCuttingAnim;
        public static bool PlayerFirstAnim;
        public static bool RobberAFirstAnim;
        public static bool RobberBFirstAnim;
        public static bool RobberCFirstAnim;
        public static bool OverridePay;
        public bool Active;

        public static Prop PlayerRobbingProp;
        public static Prop PlayerCurrentPaintingNew;
        public static Prop RobberA_CurrentPaintingNew;
        public static Prop RobberB_CurrentPaintingNew;
        public static Prop RobberC_CurrentPaintingNew;
        public static Prop RobberARobbingProp;
        public static Prop RobberBRobbingProp;
        public static Prop RobberCRobbingProp;

        public static bool PlayerWaitingForLastAnim;
        public static bool RobberAWaitingForLastAnim;
        public static bool RobberBWaitingForLastAnim;
        public static bool RobberCWaitingForLastAnim;

        public static bool PlayerFinishedLastAnim;
        public static bool RobberAFinishedLastAnim;
        public static bool RobberBFinishedLastAnim;
        public static bool RobberCFinishedLastAnim;

        public static int RobberARobTimer;
        public static int RobberBRobTimer;
        public static int RobberCRobTimer;

        public static int CuttingCabinet;
        public static int CuttingScene1;
        public static Vector3 CuttingVector3;
        public static float Cuttingheading;
        public static Prop CuttingGlassPlate;
        public static int CabinetPropsSelectedIndex;

        public static int CuttingStage;
        public static int CuttingTime;

        public static int CuttingPTFX;

        public static float PowerOutput;

        public static int RequiredPowerOutput;
        public static int TimerPowerOutput;

        public static bool PlayerFinishedCutting;
        public static bool RobberAFinishedCutting;
        public static bool RobberBFinishedCutting;
        public static bool RobberCFinishedCutting;

        public static int CuttingSound;
        public static bool PlayingPTFX;

        public static bool RobberANearLoot;
        public static bool RobberBNearLoot;
        public static bool RobberCNearLoot;

        public static bool PlayingCashGrabIdle;
        public static float CashGrabLastSavePlace;
        public static int IdleScene;


        public static Prop PlayerLastLootProp;

        public static int CurrentLootTarget;

        public static Ped RobberATarget;
        public static Ped RobberBTarget;
        public static Ped RobberCTarget;

        public static Prop RobberA_bagProp;
        public static Prop RobberB_bagProp;
        public static Prop RobberC_bagProp;

        public static Prop RobberA_HoldingLootProp;
        public static Prop RobberB_HoldingLootProp;
        public static Prop RobberC_HoldingLootProp;

        public static int RobberA_CashGrabTimer;
        public static int RobberB_CashGrabTimer;
        public static int RobberC_CashGrabTimer;

        public static float RobberA_DistanceToTarget;
        public static int RobberA_LastTargetId;

        public static float RobberB_DistanceToTarget;
        public static int RobberB_LastTargetId;

        public static float RobberC_DistanceToTarget;
        public static int RobberC_LastTargetId;



        public static int RobberASyncScene;
        public static int RobberBSyncScene;
        public static int RobberCSyncScene;

        public static bool RobberARobbing;
        public static bool RobberBRobbing;
        public static bool RobberCRobbing;

        public static LootType RobberACurrentType;
        public static LootType RobberBCurrentType;
        public static LootType RobberCCurrentType;

        public static int RobberACurrentValualabe;
        public static int RobberBCurrentValualabe;
        public static int RobberCCurrentValualabe;

        public static int RobberACuttingStage;
        public static int RobberBCuttingStage;
        public static int RobberCCuttingStage;

        public static bool OverideTasks;

        public static bool RobberAMovingToLoot;
        public static bool RobberBMovingToLoot;
        public static bool RobberCMovingToLoot;

        public static int RobberAMoveTimer;
        public static int RobberBMoveTimer;
        public static int RobberCMoveTimer;

        public static Prop RobberACurrentPaiting;
        public static Prop RobberBCurrentPaiting;
        public static Prop RobberCCurrentPaiting;

        public static Prop RobberACurrentPaitingHolder;
        public static Prop RobberBCurrentPaitingHolder;
        public static Prop RobberCCurrentPaitingHolder;

        public static int RobberACurrentID;
        public static int RobberBCurrentID;
        public static int RobberCCurrentID;

        public static int PlayerCurrentID;

        public static Prop CurrentPaintingHolder;
        public static int CurrentPaitingID;
        public static Prop CurrentPainting;
        public static bool CanNoLongerOverideCommands;

        public static float nextTick;
        public static float barperc;
        public static bool CAN_DRAW_HEAT;
        public static bool PlayerGotJewels;
        public static bool ShowingDisplayMSG;

        public static int RobCabinetScene;
        public static AOSCabinetType AosCabinetType;
        public static Prop RobCabinetLoot;
        public static int RobCabinetPTFX;

        bool FoundServerLoot;
        public static bool SpawnedTestLoot,
        PlayedFirstAnim;

        public static int CurrentPay;
        public static WoodenContainer CurrentWoodenContainer;

        //jewel store stuff
        public static int RobberA_ResetSmashTimer;
        public static bool RobberA_JustFinishedSmashingCabinet;

        public static int RobberB_ResetSmashTimer;
        public static bool RobberB_JustFinishedSmashingCabinet;

        public static int RobberC_ResetSmashTimer;
        public static bool RobberC_JustFinishedSmashingCabinet;

        public static int JewelStoreSyncScene;
        public static int RobberA_JewelStoreSyncScene;
        public static int RobberB_JewelStoreSyncScene;
        public static int RobberC_JewelStoreSyncScene;

        public static int RobberA_extra;
        public static int RobberA_extra2;
        public static int RobberB_extra;
        public static int RobberB_extra2;
        public static int RobberC_extra;
        public static int RobberC_extra2;
        public static int extra;
        public static int extra2;

        public static int smashparticlefx;
        public static Prop brokenjewelglass;
        public static Prop glass1;
        public static Prop glass2;
        public static Prop glass3;
        public static Prop glass4;
        public static Prop glassroot;
        public static Prop glassrootb;

        public static Vector3 jewelsmashpos;
        public static float jewelsmashrot;
        public static int unstucktimer;
        public static WeaponHash guns;

        public static int GetNearestLootPlayer;

        public static int DrillSyncScene;

        public static int someint,myint;

        public static Prop drillmodelprop2;
        public static Prop bagprop2;
        public static Prop Moneymodelprop2;

        public static Prop depobox1;
        public static Prop depobox2;
        public static Prop depobox3;
        public static Prop depobox4;
        public static Prop depobox5;
        public static Prop sounddissapearProp;


        public static int TimeBetweenIsDrillingCheck;

        public static Prop PlayerLastSafeDepositBox;

        public static bool ShowSecondarySafeUI;



        public static int GetNearLootCheck;

        public static bool ShowChevronMarkersOnLoot;
        public static bool ShowLootTypeText;
        public static float InitialLoot;
        public static float LootLeft;

        //panthere case robbing vars
        public static bool RobberAInPlay;
        public static bool RobberBInPlay;
        public static bool RobberCInPlay;

        public static bool CreatedPathereStatue;
        public static Vector3 PanthereSpawn;
        public static float PanthereHeading;
        public static Prop PanthereCaseB;
        public static Prop PanthereCaseA;
        public static Prop PanthereStatue;

        public static bool PaintingCut_Disable_Require_Input;

        public static bool Cannot_Steal_Loot;

        public static int CutEnter;
        public static int CutLop;
        public static int CutIdle;
        public static int CutHeat;
        public static int CutLev;
        public static int CutExit;
        public static float PlasSpeed;
        public static float HeatFloat;
        public static int PlasEffect;
        public static int OverheatEffect;
        public static int SoundId;
        public static Camera PlasCam;


        /// <summary>
        /// Thin wrapper that forwards every argument unchanged and in the same order to the
        /// ATTACH_ENTITY_TO_ENTITY native, attaching entity1 to entity2 at the given bone with the
        /// given offset and rotation.
        /// </summary>
        public static void ATTACH_ENTITY_TO_ENTITY(Entity entity1, Entity entity2, int boneIndex,
                                                float xPos, float yPos, float zPos,
                                                float xRot, float yRot, float zRot,
                                                bool p9, bool useSoftPinning, bool collision, bool isPed,
                                                int vertexIndex, bool fixedRot)
        {
            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY,
                entity1, entity2, boneIndex,
                xPos, yPos, zPos,
                xRot, yRot, zRot,
                p9, useSoftPinning, collision, isPed,
                vertexIndex, fixedRot);
        }


        /// <summary>
        /// Shows help text for one frame using the plain STRING label and a single text component,
        /// so the text is not split into chunks as in DisplayHelpTextThisFrame.
        /// </summary>
        public static void DisplayHelpTextThisFrameNoSound(string text)
        {
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, 0, 1, -1);
        }

        /// <summary>
        /// Draws text for one frame at screen position x, y in the given colour, always fully
        /// opaque. The scale argument is used as the right edge of the wrap area, starting from 0.
        /// </summary>
        public static void drawText(string text, float x, float y, float scale, System.Int32 r, System.Int32 g, System.Int32 b)
        {
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, 255);
            Function.Call(Hash.SET_TEXT_WRAP, 0.0f, scale);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y, 0.1);
        }


        /// <summary>
        /// Shows help text for one frame with the given shape and sets ShowingDisplayMSG. The text
        /// is added in slices of at most 99 characters, so a 250-character message becomes slices
        /// of 99, 99 and 52; an empty string adds no slices, and a null string throws before
        /// anything is displayed.
        /// </summary>
        public static void DisplayHelpTextThisFrame(string helpText, int Shape)
        {
            ShowingDisplayMSG = true;

            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, "CELL_EMAIL_BCON");
            int number = 99;
            // Each pass adds the next slice; Math.Min shortens the last slice to whatever remains.
            for (int i = 0; i < helpText.Length; i += number)
            {
                Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, helpText.Substring(i, Math.Min(number, helpText.Length - i)));
            }
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, 0, 1, Shape);
        }

        /// <summary>
        /// Same slicing as the overload above, but always uses shape 1 and leaves ShowingDisplayMSG
        /// unchanged.
        /// </summary>
        public static void DisplayHelpTextThisFrame(String helpText)
        {
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, "CELL_EMAIL_BCON");
            int number = 99;
            for (int i = 0; i < helpText.Length; i += number)
            {
                Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, helpText.Substring(i, Math.Min(number, helpText.Length - i)));
            }
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, 0, 1, 1);
        }

        /// <summary>
        /// Requests the MORGUE_LAPTOP scaleform and, once it has loaded, sets its progress bar.
        /// Returns 1 when the value was sent and 0 while the movie is still loading, so callers
        /// repeat the call until it returns 1.
        /// </summary>
        public int DrawFIBHack(String amt)
        {
            MorgueLaptopId = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "MORGUE_LAPTOP");
            if (Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, MorgueLaptopId))
            {
                Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, MorgueLaptopId, "SET_PROGRESS_PERCENT");
                // amt is parsed as a float and truncated toward zero, so "37.9" shows as 37; text
                // that cannot be parsed throws here.
                Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, (int)float.Parse(amt));
                Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
                return 1;
            }
            else
                return 0;
        }


        /// <summary>
        /// Width of a progress bar for a fraction from 0 to 1: 0.5 gives 0.04, and 1 gives the full
        /// 0.08.
        /// </summary>
        private static float progresswidth(float percent)
        {
            return 0.08f * percent;
        }
        /// <summary>
        /// X centre of the same bar: it moves right by half the width, so a bar drawn centred here
        /// always starts at 0.9. For 0.5 the centre is 0.92 and the width 0.04, giving a left edge
        /// of 0.92 - 0.02 = 0.9.
        /// </summary>
        private static float progressxcoord(float percent)
        {
            return 0.9f + 0.04f * percent;
        }

        /// <summary>
        /// Requests the texture dictionary every call and draws the sprite unrotated only once the
        /// dictionary has loaded, so nothing is drawn on the first frames after a new dictionary is
        /// requested.
        /// </summary>
        private static void drawSprite2(String textureDict, String textureName, float screenX, float screenY, float width, float height, int r, int g, int b, int alpha)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, 0);
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, screenX, screenY, width, height, 0, r, g, b, alpha, 0);
            }
        }

        /// <summary>
        /// Returns 1 when the value lies within RangeMin and RangeMax, both ends included, and 0
        /// otherwise.
        /// </summary>
        private int check(float name)
        {
            if (name >= this.RangeMin && name <= this.RangeMax)
            {
                return 1;
            }
            else
                return 0;
        }

        /// <summary>
        /// Requests the named scaleform and keeps its handle in scaleformloading. Returns 1 once
        /// the movie has loaded and 0 before that, so it is polled until it returns 1.
        /// </summary>
        private int activatescale(String scale)
        {
            this.scaleformloading = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, scale);
            if (Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, this.scaleformloading))
            {
                return 1;
            }
            else return 0;
        }
        /// <summary>
        /// Disables the four movement controls for the current frame only, so it must run every
        /// tick for as long as the player should be held still.
        /// </summary>
        public static void disablewalkingvoid()
        {
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 32, true); //move up
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 33, true); //move down
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 34, true); //move Left
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 35, true); //move Right
        }
        /// <summary>
        /// Blocks the running script, yielding each frame and re-requesting, until the animation
        /// dictionary has loaded, then returns the same name. The dictionary must exist, because
        /// the loop has no timeout.
        /// </summary>
        public static String LoadDict(String dict)
        {
            //Request
            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, dict))
            {
                Function.Call(Hash.REQUEST_ANIM_DICT, dict);
                Yield();
            }
            //Return
            return dict;
        }
        /// <summary>
        /// Loads a model by name. Request waits up to 250 ms; if the model exists in the game files
        /// and is valid, the method then waits in 50 ms steps until it has loaded.
        /// </summary>
        public static Model RequestModel(String Name)
        {
            Model New = new Model(Name);
            New.Request(250);
            // A model that is unknown or invalid is released and still returned unloaded, so
            // callers need to check IsLoaded or IsValid before spawning with it.
            if (New.IsInCdImage && New.IsValid)
            {
                while (!New.IsLoaded) Wait(50);

                return New;
            }
            else
            {
                New.MarkAsNoLongerNeeded();
                return New;
            }
        }

        /// <summary>
        /// Same loading rules as the string overload, starting from a vehicle hash.
        /// </summary>
        public static Model RequestModel(VehicleHash Name)
        {
            Model New = new Model(Name);
            New.Request(250);
            if (New.IsInCdImage && New.IsValid)
            {
                while (!New.IsLoaded) Wait(50);

                return New;
            }
            else
            {
                New.MarkAsNoLongerNeeded();
                return New;
            }
        }

        /// <summary>
        /// Same loading rules as the string overload, starting from a ped hash.
        /// </summary>
        public static Model RequestModel(PedHash Name)
        {
            Model New = new Model(Name);
            New.Request(250);
            if (New.IsInCdImage && New.IsValid)
            {
                while (!New.IsLoaded) Wait(50);

                return New;
            }
            else
            {
                New.MarkAsNoLongerNeeded();
                return New;
            }
        }


        /// <summary>
        /// Same loading rules as the string overload, starting from a raw model hash.
        /// </summary>
        public static Model RequestModel(int Name)
        {
            Model New = new Model(Name);
            New.Request(250);
            if (New.IsInCdImage && New.IsValid)
            {
                while (!New.IsLoaded) Wait(50);

                return New;
            }
            else
            {
                New.MarkAsNoLongerNeeded();
                return New;
            }
        }

        /// <summary>
        /// Adds a random whole amount between the two bounds to CurrentPay and returns it. The
        /// lower bound is included and the upper excluded, so (100, 200) adds 100 to 199; swapped
        /// bounds such as (200, 100) give the same range.
        /// </summary>
        public static float increaseCurrentPay(int min, int max) //increase pay amt
        {
            float rand = 0f;
            Random random = new Random();

            if (min < max)
            {
                rand = random.Next(min, max);
                CurrentPay = CurrentPay + (int)rand;
            }

            // When min equals max neither branch runs, so nothing is added and 0 is returned.
            if (min > max)
            {
                rand = random.Next(max, min);
                CurrentPay = CurrentPay + (int)rand;
            }

            return rand;
        }

        /// <summary>
        /// Returns the straight-line distance: the native gives the squared distance, so the square
        /// root is taken. From (0,0,0) to (3,4,0) the native gives 25 and the result is 5.
        /// </summary>
        public static float GetDistance(Vector3 _1, Vector3 _2)
        {
            return (float)Math.Sqrt(Function.Call<float>(Hash.VDIST2, _1.X, _1.Y, _1.Z, _2.X, _2.Y, _2.Z));
        }

        /// <summary>
        /// Adds a random amount between min and max to CurrentPay through increaseCurrentPay, with
        /// the same bound rules and the same result when min equals max.
        /// </summary>
        public static void AddCash(Ped Ped, int min, int max)
        {
            Random rand = new Random();
            float mon = increaseCurrentPay(min, max);
        }

        /// <summary>
        /// Returns true if any entry of Crate_Valuables whose Loot is prop E is marked robbed.
        /// Entries without a Loot prop are skipped, and an empty list gives false.
        /// </summary>
        public static bool IsObjectLooted(Prop E)
        {
            bool Boolean = false;


            for (int i = 0; i < Crate_Valuables.Count; i++)
            {
                if (Crate_Valuables[i].Loot != null)
                {
                    if (Crate_Valuables[i].Loot == E)
                    {
                        if (Crate_Valuables[i].IsRobbed)
                        {
                            Boolean = true;
                        }
                    }
                }
            }

            return Boolean;
        }

        /// <summary>
        /// Returns the entry of Crate_Valuables whose Loot is prop E, or null if there is none.
        /// </summary>
        public static Lootable ReturnLootable(Prop E)
        {
            Lootable Boolean = null;


            for (int i = 0; i < Crate_Valuables.Count; i++)
            {
                if (Crate_Valuables[i].Loot != null)
                {
                    // The loop does not stop at a match, so if several entries share the same prop
                    // the last one is returned.
                    if (Crate_Valuables[i].Loot == E)
                    {
                        Boolean = Crate_Valuables[i];
                    }
                }
            }

            return Boolean;
        }
    }
}
