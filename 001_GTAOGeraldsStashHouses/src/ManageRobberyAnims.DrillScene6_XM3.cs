/*
 * Runs a step-by-step drilling sequence on one cabinet prop, in which the player drills four
 * lockboxes in turn and each can yield cash, a keycard or nothing. Progress is kept in the shared
 * static stage number takethingint6, along with shared fields such as DrillSyncScene, extra,
 * somebool, someint and the spawned drill, bag, sound and reward props, so each call runs only the
 * current stage and sets the next one. Every lockbox follows the same pattern: hold Attack until a
 * per-call counter reaches TimeToDrillOpenDepositBox, roll a random outcome, play the matching
 * synchronized scene, then pay unless the reward prop was hidden. After the fourth lockbox the
 * props are deleted, the cabinet loses its invincibility and its health, and the stage returns to
 * 680.
 */
using System;
using System.CodeDom;
using System.Drawing;
using System.Security.Cryptography;
using System.Threading.Tasks;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System.CodeDom;

using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System;
using System.Drawing;

namespace GTAO_GeraldsStashHouses
{
	public partial class ManageRobberyAnims : Script
	{
        /// <summary>
        /// Advances the sequence for Cabinetprop by one stage per call, chosen by takethingint6.
        /// Because every synchronized scene is created at the cabinet's current position and
        /// rotation, the same cabinet has to be passed on every call until the stage is back at
        /// 680, or later stages will play somewhere else. Only stage 680 can block the call, and
        /// only while it waits for models to stream in. Every other stage returns within the call.
        /// </summary>
        public static void DrillScene6_XM3(Prop Cabinetprop)
        {
            // Each lockbox has its own dictionary. Stages 680 to 730 use Anim1, 740 to 760 use
            // Anim2, 770 to 790 use Anim3 and 800 to 812 use Anim4. Every dictionary holds the
            // same clip names ("enter", "idle", "action", "reward", "no_reward", "reward_keycard"
            // and per-prop variants), so the stage code for each lockbox differs only in the
            // dictionary it passes.
            string Anim1 = "anim@scripted@cbr5@ig3_drill_box@pattern_03@lockbox_01@male@";
            string Anim2 = "anim@scripted@cbr5@ig3_drill_box@pattern_03@lockbox_02@male@";
            string Anim3 = "anim@scripted@cbr5@ig3_drill_box@pattern_03@lockbox_03@male@";
            string Anim4 = "anim@scripted@cbr5@ig3_drill_box@pattern_03@lockbox_04@male@";
            // These loads run on every call before the switch, so all four dictionaries are
            // requested whatever the current stage is. A stage further on never has to load a
            // dictionary on its own first.
            LoadDict(Anim1);

            LoadDict(Anim2);
            LoadDict(Anim3);
            LoadDict(Anim4);

            // The stages run in groups of four for each lockbox. In order they are: drill loop
            // (710, 740, 770, 800), prepare reward (720, 750, 780, 810), roll and play reward
            // (725, 755, 785, 811), then wait and pay (730, 760, 790, 812). Stage 680 sets things
            // up, 690 and 700 play the intro, and 820 cleans up.
            switch (takethingint6)
            {

                // Setup stage. It marks the animation as playing, protects the cabinet, records it
                // in depositlist and spawns the drill, bag and sound props. Each prop block that
                // loads its model sets the stage to 690. If none of the three models loads, the
                // stage stays 680 and the whole setup, including the depositlist entry, repeats on
                // the next call.
                case 680:


                    // Stays true from setup until stage 820 clears it, so it covers all four
                    // lockboxes.
                    PlayingAnim = true;

                    // The cabinet stays invincible until stage 820, which turns this off and then
                    // sets its health to 0.
                    Cabinetprop.IsInvincible = true;

                    Cabinetprop.IsInvincible = true;
                    LoadDict(Anim1);
                    LoadDict(Anim2);
                    LoadDict(Anim3);
                    LoadDict(Anim4);
                    Vector3 Firstlockboxatpos1 = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, Anim1, "enter", Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 0f, 2);
                    Vector3 Firstlockboxatpos2 = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, Anim1, "enter", Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 0f, 2);


                    SetBagOff();


                    // The cabinet is added here and nowhere else in this method. A repeated setup
                    // adds the same cabinet again.
                    depositlist.Add(Cabinetprop);


                    Function.Call(Hash.REQUEST_ANIM_DICT, Anim1);
                    Function.Call(Hash.REQUEST_ANIM_DICT, Anim2);
                    Function.Call(Hash.REQUEST_ANIM_DICT, Anim3);
                    Function.Call(Hash.REQUEST_ANIM_DICT, Anim4);

                    // Request starts streaming the model with a 10000 ms limit. The IsValid and
                    // IsInCdImage check keeps models that do not exist from being waited on.
                    // Script.Wait(50) hands control back to the game for 50 ms between checks so
                    // streaming can go on, which is the only place this method waits inside a
                    // call.
                    Model modeldrill = new Model("ch_prop_vault_drill_01a");
                    modeldrill.Request(10000);

                    if (modeldrill.IsValid && modeldrill.IsInCdImage)
                    {
                        while (!modeldrill.IsLoaded) Script.Wait(50);

                        // The drill is spawned at the player's feet, and the synchronized scenes
                        // in later stages then move it. Turning collision off keeps the prop from
                        // pushing the player or the cabinet while it is animated in the player's
                        // hands.
                        drillmodelprop2 = World.CreateProp(modeldrill, Game.Player.Character.Position, false, false);

                        drillmodelprop2.IsCollisionEnabled = false;

                        takethingint6 = 690;
                    }


                    // The bag prop is spawned the same way as the drill and animated alongside the
                    // player in every scene of the sequence.
                    Model modelbag = new Model("hei_p_m_bag_var22_arm_s");
                    modelbag.Request(10000);

                    if (modelbag.IsValid && modelbag.IsInCdImage)
                    {
                        while (!modelbag.IsLoaded) Script.Wait(50);

                        bagprop2 = World.CreateProp(modelbag, Game.Player.Character.Position, false, false);

                        bagprop2.IsCollisionEnabled = false;

                        takethingint6 = 690;
                    }



                    // A third prop is created at the world origin with collision off. The idle and
                    // reward-preparation stages play the "Drill" sound from it, while the drilling
                    // stages play that sound from the drill prop itself.
                    Model model3d = new Model("hei_p_m_bag_var22_arm_s");
                    model3d.Request(10000);

                    if (model3d.IsValid && model3d.IsInCdImage)
                    {
                        while (!model3d.IsLoaded) Script.Wait(50);

                        sounddissapearProp = World.CreateProp(modelbag, new Vector3(0, 0, 0), false, false);

                        sounddissapearProp.IsCollisionEnabled = false;

                        takethingint6 = 690;
                    }

                        // The stage change takes effect on the next call. Stage 690 therefore runs
                        // one call later, after setup has finished.
                        break;


                // Intro stage. Two scenes are created at the cabinet's transform. DrillSyncScene
                // drives the player's "enter" clip and the bag, and the separate scene in extra
                // drives the drill's "enter" clip. A rate of 1 plays at normal speed, and stage
                // 700 polls this scene's phase to know when the intro has ended.
                case 690:


                    Function.Call(Hash.REQUEST_ANIM_DICT, Anim1);
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                    // The drill's "enter" clip runs in its own scene, extra, and not in
                    // DrillSyncScene. The same split between extra and DrillSyncScene is used in
                    // every later stage that restarts the drill's enter clip.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", Anim1, 1f, -1f, 0, 1148846080);


                    // The player takes part through a ped task instead of an entity animation,
                    // with a blend-in of 4 and a blend-out of -15.
                    // FORCE_PED_AI_AND_ANIMATION_UPDATE makes the new task apply this frame, so
                    // the ped does not show its previous pose for a frame.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, Anim1, "enter", 4f, -15f, 3341, 16, 1148846080, 0);
                    Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);


                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "enter_p_m_bag_var22_arm_s", Anim1, 1f, -1f, 0, 1148846080);

                    Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                    // The next stage is set without waiting, and stage 700 does the waiting by
                    // polling the scene phase.
                    takethingint6 = 700;
                    break;

                // Waits for the intro to finish. The synchronized scene phase runs from 0 at the
                // start to 1 at the end, so this stage only moves on once the "enter" clip has
                // played fully.
                case 700:


                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                    {
                        Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                        // Starts the first lockbox with a zeroed hold counter. Setting somebool to
                        // true means the idle branch of stage 710 does not fire while Attack is
                        // still up, and the first call with Attack held starts the "action" clip
                        // straight away.
                        someint = 0;
                        somebool = true;
                        takethingint6 = 710;

                    }


                    break;
                // First drill loop. somebool works as a toggle between clips. With Attack up and
                // somebool false, the idle clip starts once and sets it true. With Attack held and
                // somebool true, the action clip starts and sets it false. Releasing Attack after
                // drilling therefore drops back to idle, and pressing again resumes drilling.
                case 710:


                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {

                        if (!somebool)
                        {

                            // The drill sound banks are requested again before each sound is
                            // played. In this idle branch the "Drill" sound is attached to the
                            // sound prop, not to the drill.
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                           myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                            Function.Call(Hash.REQUEST_ANIM_DICT, Anim1);


                            // Each change of clip creates new scenes, and the handle in
                            // DrillSyncScene is replaced. All later phase checks and rate changes
                            // refer to the newest scene only.
                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);


                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, Anim1, "idle", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", Anim1, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", Anim1, 1f, -1f, 0, 1148846080);

                            // The cabinet is also put into the scene, so its own idle clip stays
                            // aligned with the player's, the bag's and the drill's.
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01ghi", Anim1, 1f, -1f, 0, 1148846080);
                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                            somebool = true;
                        }

                    }

                   
                    
                    // The marker and the help text last for one frame only, so both are drawn on
                    // every call while this stage is active, whatever state the drill is in.
                    // FromArgb with three arguments gives red 0, green 0 and blue 225.
                    World.DrawMarker(MarkerType.VerticalCylinder, new GTA.Math.Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new GTA.Math.Vector3(0f, 0f, 0f),
                    new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), System.Drawing.Color.FromArgb(0, 0, 225));

                    DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");



                    // Everything in this block runs only on calls where Attack is held. Holding is
                    // what drives both the clip restarts and the progress counter.
                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {

                        // When the current clip has finished (phase at 1 or more) and at least 500
                        // ms have passed since the last restart, somebool is set so that the
                        // action clip restarts below. Example: a restart at GameTime 10000 sets
                        // the next allowed time to 10500, so a clip that ends at 10300 waits until
                        // the first held call at 10500 or later.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                        {
                            if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                            {
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }
                        }
                        // Progress is counted in held calls, not in milliseconds. Each call with
                        // Attack down adds exactly 1, starting from the 0 set when the stage
                        // began. Letting go pauses the count without resetting it.
                        someint = someint + 1;
                        if (somebool)
                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                           // During drilling the "Drill" sound is attached to the drill prop, so
                           // it comes from the tool in the player's hands.
                           myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                            Function.Call(Hash.REQUEST_ANIM_DICT, Anim1);


                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                            // The drill's enter clip runs in extra, and the drill is then also
                            // given the "action" clip in DrillSyncScene together with the player,
                            // the bag and the cabinet.
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", Anim1, 1f, -1f, 0, 1148846080);


                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, Anim1, "action", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", Anim1, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", Anim1, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01ghi", Anim1, 1f, -1f, 0, 1148846080);
                            // Only the drilling clip runs at DrillSpeed, and every other scene in
                            // this method runs at 1. For example, a DrillSpeed of 2 makes the
                            // action scene reach phase 1 in half the time, so it ends and may
                            // restart twice as often.
                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);



                            // Clearing the flag marks the action clip as running. The next held
                            // call will not restart it until the 500 ms phase check above sets the
                            // flag again, and the next call with Attack up starts the idle clip.
                            somebool = false;
                        }

                    }

                    // The check is for equality. someint rises by exactly 1 per held call from 0,
                    // so it meets the target on a single call. Example: with a target of 300, the
                    // 300th held call moves the stage on.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint6 = 720;
                    }
                    break;
                // Prepares the first reward. Any previous reward prop is deleted and a money bag
                // is created with opacity 0, which keeps it hidden until stage 725 decides whether
                // it should be shown.
                case 720:
                    if (Moneymodelprop2 != null)
                    {
                        Moneymodelprop2.Delete();
                    }


                    // Deleting first means only one reward prop is held in Moneymodelprop2 at a
                    // time. The same delete-then-create step is repeated before each money or
                    // keycard prop in the roll stages.
                    Moneymodelprop2 = World.CreateProp(RequestModel("ch_prop_ch_moneybag_01a"), Game.Player.Character.Position, false, false);

                    if (Moneymodelprop2 != null)
                    {

                        // Opacity 0 is what stage 730 reads as "no reward". A prop still at 0 when
                        // that stage finishes blocks the payout.
                        Moneymodelprop2.Opacity = 0;

                    }

                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                   myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                    // Both scenes are created again here. DrillSyncScene is replaced once more in
                    // stage 725, but the scene in extra carries over and is the one that stage
                    // uses for the drill's enter clip.
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", Anim1, 1f, -1f, 0, 1148846080);

                    takethingint6 = 725;
                    break;
                // Roll stage for the first lockbox. A random number from 0 up to but not including
                // 100 is drawn. Values of 60 and above (40 out of 100) give the no_reward clip,
                // and values below 60 (60 out of 100) give either a money bag or a keycard. The
                // two ifs test opposite conditions on the same number, so exactly one branch runs.
                case 725:

                    // A new scene is created on every run of this stage, including the reruns that
                    // stage 730 causes, so the reward clips always start from phase 0.
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    var dicta4 = Anim1;
                    LoadDict(dicta4);
                    int randomfornokeycard = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);
                    // No-reward branch. The reward prop keeps opacity 0 but is still animated, so
                    // it stays in the scene without being seen, and the later payout check skips
                    // it.
                    if (randomfornokeycard >= 60)
                    {
                        if (Moneymodelprop2 != null)
                        {

                            Moneymodelprop2.Opacity = 0;
                        }
                       

                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta4, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta4, "no_reward", 4f, -15f, 3341, 16, 1148846080, 0);
                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", dicta4, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", dicta4, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01ghi", dicta4, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", dicta4, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                        // Each miss raises the keycard chance field by the increase amount.
                        // Example: a chance of 10 with an increase of 5 becomes 15 after one miss
                        // and 20 after two.
                        Get_Keycard_From_SDB_MP2023_2_Chance = Get_Keycard_From_SDB_MP2023_2_Chance + Get_Keycard_From_SDB_MP2023_2_Chance_Increase;

                    }

                    if (randomfornokeycard < 60)
                    {
                        // When CanGetKeycard returns false, the reward is a money bag. It is
                        // created again and set to opacity 255 so that it shows and also passes
                        // the payout check in stage 730.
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

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta4, "reward", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", dicta4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", dicta4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01ghi", dicta4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", dicta4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                        }
                        else
                        {



                            // Keycard branch. The money bag is swapped for a keycard prop and the
                            // "reward_keycard" clips are played. This prop's opacity is not set to
                            // 0, so the payout check in stage 730 treats it like a visible reward.
                            if (Moneymodelprop2 != null)
                            {
                                Moneymodelprop2.Delete();

                            }

                            Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta4, "reward_keycard", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", dicta4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", dicta4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01ghi", dicta4, 1f, -1f, 0, 1148846080);
                            // The clip for the keycard prop has its own name and does not use the
                            // moneybag naming of the other branches.
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", dicta4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                        }
                    }


                    // The next stage waits on whichever reward scene was just started.
                    takethingint6 = 730;
                    break;
                // Waits for the reward scene to end. If the phase reads as 0, meaning the scene
                // has not started, the stage goes back to 725. That builds a new scene and draws a
                // new random number, so an outcome that never started can be rolled again.
                case 730:

                    if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) == 0)
                    {
                        takethingint6 = 725;
                    }
                    // Once the reward clip reaches phase 1, the payout is worked out and the next
                    // lockbox is set up.
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                    {

                        // Both amounts come from Heist_Average_Pay, and the fractions are cut off
                        // by the int cast. Example: an average pay of 100000 gives 100000 / 25 =
                        // 4000 and 100000 / 10 = 10000, and 26 gives 1 and 2.
                        int givemoneyamount = (int)(Heist_Average_Pay / 25f);
                        int additionalcashup = (int)(Heist_Average_Pay / 10 + 0);

                        // Payment is made when there is no reward prop or when the prop is not
                        // hidden. A no-reward roll leaves opacity at 0 and so pays nothing, while
                        // money and keycard rolls both pay.
                        if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                        {
                            increaseCurrentPay(givemoneyamount, additionalcashup);
                        }



                        // The cash counter sounds play whatever the roll was, including a
                        // no-reward roll.
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");


                        // Resets the counter and sets the flag exactly as stage 700 did, so the
                        // second lockbox starts its drill loop in the same state as the first.
                        somebool = true;
                        someint = 0;
                        takethingint6 = 740;
                    }
                    break;
                // Second drill loop. It is the same as stage 710 but uses Anim2, and when the
                // counter reaches TimeToDrillOpenDepositBox the stage moves to 750.
                case 740:


                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {

                        if (!somebool)
                        {
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                            // Only this lockbox's dictionary is requested, because every clip in
                            // this loop comes from Anim2.
                            Function.Call(Hash.REQUEST_ANIM_DICT, Anim2);


                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);


                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, Anim2, "idle", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", Anim2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", Anim2, 1f, -1f, 0, 1148846080);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01ghi", Anim2, 1f, -1f, 0, 1148846080);
                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                            somebool = true;
                        }

                    }

                    // As in the first loop, the marker and the help text are drawn again on every
                    // call of this stage.
                    World.DrawMarker(MarkerType.VerticalCylinder, new GTA.Math.Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new GTA.Math.Vector3(0f, 0f, 0f),
                    new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), System.Drawing.Color.FromArgb(0, 0, 225));

                    DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");



                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {

                        // This is the same restart rule as before: the action clip restarts only
                        // after it has ended and at least 500 ms after the previous restart.
                        // TimeBetweenIsDrillingCheck is shared with every other loop.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                        {
                            if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                            {
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }
                        }
                        // someint was reset to 0 in stage 730, so this lockbox needs the same
                        // number of held calls as the first.
                        someint = someint + 1;
                        if (somebool)
                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                           myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                            Function.Call(Hash.REQUEST_ANIM_DICT, Anim2);

                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", Anim2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, Anim2, "action", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", Anim2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", Anim2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01ghi", Anim2, 1f, -1f, 0, 1148846080);

                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);


                            somebool = false;
                        }

                    }

                    // The equality check against the shared target ends this loop in the same way
                    // as the first.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint6 = 750;
                    }

                    break;

                //More lockboxes


                case 750:

                    // Prepares the second reward. Unlike stage 720, it does not delete or create
                    // the reward prop, so Moneymodelprop2 is still whatever the first lockbox
                    // left: a money bag, a keycard or a hidden bag.
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                     myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);



                    // Both scenes are created with the lockbox's dictionary requested, and only
                    // the one in extra is still used after stage 755 replaces DrillSyncScene.
                    Function.Call(Hash.REQUEST_ANIM_DICT, Anim2);
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                    takethingint6 = 755;
                    break;

                // Roll stage for the second lockbox. It uses Anim2 and otherwise keeps the same
                // split as stage 725: values 60 to 99 give no reward and raise the keycard chance,
                // and values 0 to 59 give money or a keycard depending on CanGetKeycard.
                case 755:



                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    var dicta3 = Anim2;
                    LoadDict(dicta3);
                    int randomfornokeycard2 = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);
                    if (randomfornokeycard2 >= 60)
                    {
                        if (Moneymodelprop2 != null)
                        {

                            // Hides whatever prop the previous lockbox left, so that a no-reward
                            // outcome here fails the payout check in stage 760 even if the first
                            // lockbox showed a bag or a keycard.
                            Moneymodelprop2.Opacity = 0;
                        }


                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta3, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta3, "no_reward", 4f, -15f, 3341, 16, 1148846080, 0);
                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", dicta3, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", dicta3, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01ghi", dicta3, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", dicta3, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                        // Misses add up across all four lockboxes of the sequence, because the
                        // same field is raised in every no-reward branch.
                        Get_Keycard_From_SDB_MP2023_2_Chance = Get_Keycard_From_SDB_MP2023_2_Chance + Get_Keycard_From_SDB_MP2023_2_Chance_Increase;

                    }

                    if (randomfornokeycard2 < 60)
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

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta3, "reward", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", dicta3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", dicta3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01ghi", dicta3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", dicta3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                        }
                        else
                        {



                            if (Moneymodelprop2 != null)
                            {
                                Moneymodelprop2.Delete();

                            }

                            // A keycard prop takes the place of whatever reward prop was held, and
                            // the keycard clips then play from Anim2.
                            Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta3, "reward_keycard", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", dicta3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", dicta3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01ghi", dicta3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", dicta3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                        }
                    }


                    // The next stage waits on this lockbox's reward scene.
                    takethingint6 = 760;
                    break;
                // Same wait-and-pay logic as stage 730. A phase that reads as 0 sends the stage
                // back to 755 for a fresh scene and a new roll, and phase 1 pays and moves on.
                case 760:

                    if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) == 0)
                    {
                        takethingint6 = 755;
                    }
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                    {

                        // The same amounts as for the first lockbox, worked out again from
                        // Heist_Average_Pay. The example of 100000 giving 4000 and 10000 applies
                        // here too.
                        int givemoneyamount = (int)(Heist_Average_Pay / 25f);
                        int additionalcashup = (int)(Heist_Average_Pay / 10 + 0);

                        // This uses the same visibility rule as the first lockbox: a hidden prop
                        // means no payment.
                        if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                        {
                            increaseCurrentPay(givemoneyamount, additionalcashup);
                        }



                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");


                        // Prepares the third lockbox's drill loop with a zeroed counter and the
                        // flag set, as the two lockboxes before did.
                        somebool = true;
                        someint = 0;
                        takethingint6 = 770;
                    }
                    break;
                // Third drill loop. It matches stages 710 and 740 but uses Anim3, and it moves to
                // 780 when the counter reaches the target.
                case 770:


                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {

                        if (!somebool)
                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                            // The idle branch for this lockbox requests Anim3 before creating its
                            // scenes.
                            Function.Call(Hash.REQUEST_ANIM_DICT, Anim3);


                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);


                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, Anim3, "idle", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);



                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", Anim3, 1f, -1f, 0, 1148846080);


                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", Anim3, 1f, -1f, 0, 1148846080);


                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01ghi", Anim3, 1f, -1f, 0, 1148846080);
                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);
                            somebool = true;
                        }

                    }

                    // Drawn on every call of this stage, like the two loops before it.
                    World.DrawMarker(MarkerType.VerticalCylinder, new GTA.Math.Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new GTA.Math.Vector3(0f, 0f, 0f),
                    new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), System.Drawing.Color.FromArgb(0, 0, 225));

                    DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");



                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {

                        // The shared 500 ms restart limit applies here too, based on the clip's
                        // phase.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                        {
                            if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                            {
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }
                        }
                        someint = someint + 1;
                        if (somebool)
                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                            Function.Call(Hash.REQUEST_ANIM_DICT, Anim3);

                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", Anim3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, Anim3, "action", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", Anim3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", Anim3, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01ghi", Anim3, 1f, -1f, 0, 1148846080);
                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);


                            somebool = false;
                        }

                    }

                    // The counter started from 0 in stage 760, so each lockbox needs the same
                    // count of held calls.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint6 = 780;
                    }

                    break;

                // Prepares the third reward. As in stage 750, the reward prop is left as it is and
                // the scenes are created with Anim3.
                case 780:

                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                     myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                    Function.Call(Hash.REQUEST_ANIM_DICT, Anim3);
                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                    takethingint6 = 785;
                    break;

                // Roll stage for the third lockbox, using Anim3 with the same 40/60 split between
                // no reward and reward.
                case 785:


                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    var dicta2 = Anim3;
                    LoadDict(dicta2);
                    // A new number is drawn on each run of this stage, including reruns caused by
                    // stage 790 seeing a phase of 0.
                    int randomfornokeycard3 = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);
                    if (randomfornokeycard3 >= 60)
                    {
                        if (Moneymodelprop2 != null)
                        {

                            Moneymodelprop2.Opacity = 0;
                        }


                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta2, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta2, "no_reward", 4f, -15f, 3341, 16, 1148846080, 0);
                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", dicta2, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", dicta2, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01ghi", dicta2, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", dicta2, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                        // Raises the keycard chance after a miss here, as in the other roll
                        // stages.
                        Get_Keycard_From_SDB_MP2023_2_Chance = Get_Keycard_From_SDB_MP2023_2_Chance + Get_Keycard_From_SDB_MP2023_2_Chance_Increase;

                    }

                    if (randomfornokeycard3 < 60)
                    {
                        // A false result from CanGetKeycard gives a visible money bag at opacity
                        // 255, and a true result gives a keycard prop.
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

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta2, "reward", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", dicta2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", dicta2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01ghi", dicta2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", dicta2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);


                        }
                        else
                        {



                            if (Moneymodelprop2 != null)
                            {
                                Moneymodelprop2.Delete();

                            }

                            // The keycard prop is swapped in for the reward prop, and the keycard
                            // clips play from Anim3.
                            Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta2, "reward_keycard", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", dicta2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", dicta2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01ghi", dicta2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", dicta2, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                        }
                    }


                    // The next stage waits on this lockbox's reward scene.
                    takethingint6 = 790;
                    break;
                // Same wait-and-pay logic as stages 730 and 760. A phase of 0 goes back to 785,
                // and phase 1 pays and starts the fourth lockbox.
                case 790:

                    if (Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) == 0)
                    {
                        takethingint6 = 785;
                    }
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                    {

                        // The payout uses the same formula as the earlier lockboxes, based on
                        // Heist_Average_Pay.
                        int givemoneyamount = (int)(Heist_Average_Pay / 25f);
                        int additionalcashup = (int)(Heist_Average_Pay / 10 + 0);

                        if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                        {
                            increaseCurrentPay(givemoneyamount, additionalcashup);
                        }



                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");


                        // Resets the counter and sets the flag so the fourth drill loop starts
                        // like the others.
                        somebool = true;
                        someint = 0;
                        takethingint6 = 800;
                    }
                    break;
                // Fourth drill loop with Anim4. When the counter reaches the target the stage
                // moves to 810.
                case 800:


                    if (!Game.IsControlPressed(GTA.Control.Attack))
                    {

                        if (!somebool)
                        {
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                             myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                            // The idle branch requests Anim4 before its scenes are created.
                            Function.Call(Hash.REQUEST_ANIM_DICT, Anim4);


                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);


                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, Anim4, "idle", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "idle_p_m_bag_var22_arm_s", Anim4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "idle_ch_prop_vault_drill_01a", Anim4, 1f, -1f, 0, 1148846080);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "idle_ch_prop_ch_sec_cabinet_01ghi", Anim4, 1f, -1f, 0, 1148846080);
                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                            somebool = true;
                        }

                    }

                    // Drawn on every call of this stage, like the three loops before it.
                    World.DrawMarker(MarkerType.VerticalCylinder, new GTA.Math.Vector3(Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z), new GTA.Math.Vector3(0f, 0f, 0f),
                    new GTA.Math.Vector3(0f, 0f, 0f), new GTA.Math.Vector3(0f, 0f, 0f), System.Drawing.Color.FromArgb(0, 0, 225));

                    DisplayHelpTextThisFrame("Press ~INPUT_ATTACK~ to drill ");



                    if (Game.IsControlPressed(GTA.Control.Attack))
                    {

                        // This loop uses the same restart rule as the others: the clip must have
                        // ended and 500 ms must have passed since the last restart.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, DrillSyncScene) >= 1f)
                        {
                            if (Game.GameTime >= TimeBetweenIsDrillingCheck)
                            {
                                TimeBetweenIsDrillingCheck = Game.GameTime + 500;
                                somebool = true;
                            }
                        }
                        someint = someint + 1;
                        if (somebool)
                        {

                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                            myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", drillmodelprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                            Function.Call(Hash.REQUEST_ANIM_DICT, Anim4);

                            DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                            extra = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", Anim4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, Anim4, "action", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "action_p_m_bag_var22_arm_s", Anim4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "action_ch_prop_vault_drill_01a", Anim4, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "action_ch_prop_ch_sec_cabinet_01ghi", Anim4, 1f, -1f, 0, 1148846080);
                            // The fourth lockbox's action clip also runs at DrillSpeed, so a
                            // change to that field affects all four loops the same way.
                            Function.Call<int>(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, DrillSpeed);


                            somebool = false;
                        }

                    }

                    // Moves on to the last reward once the held-call count meets the shared
                    // target.
                    if (someint == TimeToDrillOpenDepositBox)
                    {
                        takethingint6 = 810;
                    }

                    break;
                // Prepares the fourth reward. Unlike stages 750 and 780, only DrillSyncScene is
                // created here and no dictionary is requested, so stage 811 uses the extra scene
                // last created in the fourth drill loop.
                case 810:
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                    myint = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", sounddissapearProp, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);

                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);

                    // This moves to stage 811, the fourth and last roll.
                    takethingint6 = 811;
                    break;

                // Roll stage for the fourth lockbox, using Anim4 and the same no-reward, money and
                // keycard split as the earlier roll stages.
                case 811:



                    DrillSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, Cabinetprop.Position.X, Cabinetprop.Position.Y, Cabinetprop.Position.Z, Cabinetprop.Rotation.X, Cabinetprop.Rotation.Y, Cabinetprop.Rotation.Z, 2);
                    var dicta = Anim4;
                    LoadDict(dicta);
                    // This roll is not followed by a phase check, so unlike the earlier lockboxes
                    // it is never drawn again.
                    int randomfornokeycard4 = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);
                    if (randomfornokeycard4 >= 60)
                    {
                        if (Moneymodelprop2 != null)
                        {

                            Moneymodelprop2.Opacity = 0;
                        }


                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta, "no_reward", 4f, -15f, 3341, 16, 1148846080, 0);
                        Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "no_reward_p_m_bag_var22_arm_s", dicta, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "no_reward_ch_prop_vault_drill_01a", dicta, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "no_reward_ch_prop_ch_sec_cabinet_01ghi", dicta, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "no_reward_ch_prop_ch_moneybag_01a", dicta, 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                        // The keycard chance is raised here as well on a miss, and it keeps its
                        // value after this method returns to 680.
                        Get_Keycard_From_SDB_MP2023_2_Chance = Get_Keycard_From_SDB_MP2023_2_Chance + Get_Keycard_From_SDB_MP2023_2_Chance_Increase;

                    }

                    if (randomfornokeycard4 < 60)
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

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta, "reward", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_p_m_bag_var22_arm_s", dicta, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_ch_prop_vault_drill_01a", dicta, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_ch_prop_ch_sec_cabinet_01ghi", dicta, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_ch_prop_ch_moneybag_01a", dicta, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);


                        }
                        else
                        {



                            if (Moneymodelprop2 != null)
                            {
                                Moneymodelprop2.Delete();

                            }

                            // The keycard prop replaces the held reward prop before the keycard
                            // clips play.
                            Moneymodelprop2 = World.CreateProp(RequestModel("m23_2_prop_m32_cbkeycard_01a"), Game.Player.Character.Position, false, false);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, extra, "enter_ch_prop_vault_drill_01a", dicta, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DrillSyncScene, dicta, "reward_keycard", 4f, -15f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.FORCE_PED_AI_AND_ANIMATION_UPDATE, Game.Player.Character);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, DrillSyncScene, "reward_keycard_p_m_bag_var22_arm_s", dicta, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, drillmodelprop2, DrillSyncScene, "reward_keycard_ch_prop_vault_drill_01a", dicta, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cabinetprop, DrillSyncScene, "reward_keycard_ch_prop_ch_sec_cabinet_01ghi", dicta, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Moneymodelprop2, DrillSyncScene, "reward_keycard_prop_m32_cbkeycard_01", dicta, 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, DrillSyncScene, 1f);

                        }
                    }

                    // The last lockbox waits a fixed time instead of watching the scene phase.
                    // Example: at GameTime 50000 the timer is set to 54000, and stage 812 pays on
                    // the first call after 54000 ms.
                    timer1 = Game.GameTime + 4000;
                    takethingint6 = 812;
                    break;
                    // Pays for the fourth lockbox once the 4000 ms timer has run out. It uses the
                    // same amounts and the same rule that a hidden prop pays nothing, and it moves
                    // to 820 in the same call as the payout, so payment happens only once.
                    case 812:


                        if (Game.GameTime > timer1)
                        {



                            // This lockbox uses the same formula: a cut-off twenty-fifth and tenth
                            // of Heist_Average_Pay.
                            int givemoneyamount = (int)(Heist_Average_Pay / 25f);
                        int additionalcashup = (int)(Heist_Average_Pay / 10 + 0);

                        if (Moneymodelprop2 == null || Moneymodelprop2.Opacity != 0)
                        {
                            increaseCurrentPay(givemoneyamount, additionalcashup);
                        }

                        takethingint6 = 820;
                    }
                        break;
                // Cleanup stage. It plays the cash sounds, resets the shared counter and flag,
                // deletes the bag, drill, reward and sound props, and clears the player's tasks so
                // the last synchronized scene no longer controls the ped.
                case 820:

                    Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_INCREASE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");

                    Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "REMOTE_PLYR_CASH_COUNTER_COMPLETE", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");


                    // Unlike the earlier resets, somebool is set to false here. Stage 680 does not
                    // read it, and stage 700 sets it again before any drill loop runs.
                    someint = 0;
                    somebool = false;



                        SetBagOff();


                        // All four prop references are deleted here but keep pointing at the
                        // deleted props. The next stage 720 deletes the old reward prop again
                        // before it creates a new one.
                        bagprop2.Delete();
                        drillmodelprop2.Delete();
                        Moneymodelprop2.Delete();
                        sounddissapearProp.Delete();
                        Game.Player.Character.Task.ClearAll();

                    // Setting the stage back to 680 makes a further call start the full setup
                    // again with whatever cabinet is passed to it.
                    takethingint6 = 680;
                    PlayingAnim = false;
                    // Invincibility is turned off before the health is set to 0, so the cabinet
                    // ends the sequence without health. PlayingAnim was cleared just before this.
                    Cabinetprop.IsInvincible = false;
                    Cabinetprop.Health = 0;


                    break;

            }
        }


	}
}
