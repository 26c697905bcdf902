/*
 * Computes the cash a ped earns from each trolley loot type and drives the digital safe display.
 * The display work covers loading the DIGITAL_SAFE_DISPLAY scaleform, setting up its named render
 * target, sending state, cursor and digit values, and drawing button prompts. Calls to the safe
 * movie run begin, add parameters, end, in that order. The static SafeDisplayScaleform handle is
 * set by LoadSafeDisplay and read by the setters and the teardown in ToggleSafeInteraction.
 * Local_26709f_8 holds the render target id once EnsureSafeObject has linked it.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        /// <summary>
        /// Each loot type passes AddCash two amounts that divide Heist_Average_Pay, and the int
        /// cast truncates them. For example, with Heist_Average_Pay at 850000, cash gives 2000 and
        /// 2615, and gold gives 2000 and 2125. The checks are separate ifs, so a type that matches
        /// none of them pays nothing.
        /// </summary>
        public static void CalculatePay(Ped ped, LootType Type)
        {
            if (Type == ManageRobberyAnims.LootType.Trolly_Cash)
            {
                ManageRobberyAnims.AddCash(ped, (int)(ManageRobberyAnims.Heist_Average_Pay / 425f), (int)(ManageRobberyAnims.Heist_Average_Pay / 325f));
            }
            if (Type == ManageRobberyAnims.LootType.Trolly_Gold)
            {
                AddCash(ped, (int)(Heist_Average_Pay / 425f), (int)(Heist_Average_Pay / 400f));
                // The audio flag is toggled only when the looting ped is the player, so crew peds
                // skip it.
                if (ped == Game.Player.Character)
                {
                    GTA.Audio.SetAudioFlag(GTA.AudioFlags.LoadMPData, true);
                    GTA.Audio.SetAudioFlag(GTA.AudioFlags.LoadMPData, false);
                }
            }
            if (Type == ManageRobberyAnims.LootType.Trolly_Diamonds)
            {
                AddCash(ped, (int)(Heist_Average_Pay / 420f), (int)(Heist_Average_Pay / 480f));
                if (ped == Game.Player.Character)
                {
                    GTA.Audio.SetAudioFlag(GTA.AudioFlags.LoadMPData, true);
                    GTA.Audio.SetAudioFlag(GTA.AudioFlags.LoadMPData, false);
                }
            }
        }
        /// <summary>
        /// Builds a fresh instructional_buttons movie on every call and draws it with Render2D,
        /// which draws for one frame only, so this must run every frame while the prompts should
        /// stay visible. Slots 0 to 5 are filled after CLEAR_ALL and CREATE_CONTAINER, and
        /// DRAW_INSTRUCTIONAL_BUTTONS lays them out.
        /// </summary>
        public static void ShowSafeButtons()
        {
            var scaleform = new Scaleform("instructional_buttons");
            scaleform.CallFunction("CLEAR_ALL");
            scaleform.CallFunction("TOGGLE_MOUSE_BUTTONS", 0);
            scaleform.CallFunction("CREATE_CONTAINER");
            scaleform.CallFunction("SET_DATA_SLOT", 0, Function.Call<string>(Hash.GET_CONTROL_INSTRUCTIONAL_BUTTONS_STRING, 2, 172, 0), "Number Up");
            scaleform.CallFunction("SET_DATA_SLOT", 1, Function.Call<string>(Hash.GET_CONTROL_INSTRUCTIONAL_BUTTONS_STRING, 2, 173, 0), "Number Down");
            scaleform.CallFunction("SET_DATA_SLOT", 2, Function.Call<string>(Hash.GET_CONTROL_INSTRUCTIONAL_BUTTONS_STRING, 2, 175, 0), "Input Right");
            scaleform.CallFunction("SET_DATA_SLOT", 3, Function.Call<string>(Hash.GET_CONTROL_INSTRUCTIONAL_BUTTONS_STRING, 2, 174, 0), "Input Left");
            scaleform.CallFunction("SET_DATA_SLOT", 4, Function.Call<string>(Hash.GET_CONTROL_INSTRUCTIONAL_BUTTONS_STRING, 2, 24, 0), "Check");
            scaleform.CallFunction("SET_DATA_SLOT", 5, Function.Call<string>(Hash.GET_CONTROL_INSTRUCTIONAL_BUTTONS_STRING, 2, 51, 0), "Quit");
            scaleform.CallFunction("DRAW_INSTRUCTIONAL_BUTTONS", -1);
            scaleform.Render2D();
        }
        /// <summary>
        /// Opens a call on the given movie. Parameters added through Add_param_int belong to that
        /// call until END_SCALEFORM_MOVIE_METHOD closes it, so two such calls must not interleave.
        /// </summary>
        public static void BEGIN_SCALEFORM_MOVIE_METHOD(int scaleform, string methodName)
        {
            Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, scaleform, methodName);
        }
        public static void END_SCALEFORM_MOVIE_METHOD()
        {
            Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
        }
        public static void SetScaleformState(int state)
        {
            BEGIN_SCALEFORM_MOVIE_METHOD(SafeDisplayScaleform, "SET_STATE");
            Add_param_int(state);
            END_SCALEFORM_MOVIE_METHOD();
        }
        /// <summary>
        /// Sends the static SelectedNum, so callers set SelectedNum first and then call this.
        /// </summary>
        public static void SetCursorPosition()
        {
            BEGIN_SCALEFORM_MOVIE_METHOD(SafeDisplayScaleform, "SET_CURSOR_POSITION");
            Add_param_int(SelectedNum);
            END_SCALEFORM_MOVIE_METHOD();
        }
        /// <summary>
        /// Advances one step per call. The first call registers the target, later calls link the
        /// model hash, and only once the link is confirmed is the render id stored in
        /// Local_26709f_8. Callers repeat it until that id is set.
        /// </summary>
        public static void EnsureSafeObject(uint modelHash, string SafeRT)
        {
            if (!Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, SafeRT))
            {
                Function.Call(Hash.REGISTER_NAMED_RENDERTARGET, SafeRT, false);
            }
            else
            {
                Function.Call(Hash.LINK_NAMED_RENDERTARGET, modelHash);
                if (!Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_LINKED, modelHash))
                {
                    Function.Call(Hash.LINK_NAMED_RENDERTARGET, modelHash);
                }
                else
                {
                    Local_26709f_8 = Function.Call<int>(Hash.GET_NAMED_RENDERTARGET_RENDER_ID, SafeRT);
                }
            }
        }
        /// <summary>
        /// Blocks the script, yielding a frame per pass through Wait, re-requesting the movie and
        /// showing a loading subtitle until it reports loaded, then returns 1.
        /// </summary>
        public static int LoadSafeDisplay()
        {
            SafeDisplayScaleform = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "DIGITAL_SAFE_DISPLAY");
            while (!Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform))
            {
                Wait(1);
                SafeDisplayScaleform = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "DIGITAL_SAFE_DISPLAY");
                Screen.ShowSubtitle("Loading Scaleform DIGITAL_SAFE_DISPLAY", 2500);
            }
            if (Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform))
            {
                return 1;
            }
            return 0;
        }
        public static int ToggleSafeInteraction(bool releaseResources, int entity)
        {
            if (releaseResources)
            {
                // If releasing safe_01a fails, it returns 0 before the scaleform and audio bank
                // are released, so the whole teardown can be retried later.
                if (Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, "safe_01a") || Local_26709f_8 > -1)
                {
                    if (Function.Call<bool>(Hash.RELEASE_NAMED_RENDERTARGET, "safe_01a"))
                    {
                        Local_26709f_8 = -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                
                Function.Call(Hash.SET_SCALEFORM_MOVIE_AS_NO_LONGER_NEEDED, SafeDisplayScaleform);
                Function.Call(Hash.RELEASE_NAMED_SCRIPT_AUDIO_BANK, "DLC_HEI4/DLCHEI4_GENERIC_01");
            }
            else
            {
                Function.Call(Hash.CLEAR_HELP, true);
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, entity))
                {
                    Function.Call(Hash.FREEZE_ENTITY_POSITION, entity, true);
                }
            }
            return 1;
        }
        /// <summary>
        /// Only records the index in PendingSafeIndex; nothing is sent to the movie.
        /// </summary>
        public static void SetSafeIndex(int index)
        {
            PendingSafeIndex = index;
        }
        public static void SetScaleformValue(int slot, int value)
        {
            BEGIN_SCALEFORM_MOVIE_METHOD(SafeDisplayScaleform, "SET_VALUE");
            Add_param_int(slot);
            Add_param_int(value);
            END_SCALEFORM_MOVIE_METHOD();
        }
        public static void Add_param_int(int V)
        {
            Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, V);
        }
    }
}
