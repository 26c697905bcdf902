/*
 * Starts and finishes the loot grabs of a heist, for the player and for three robber peds, by
 * driving the game's synchronized-scene natives through Function.Call. RobCrate runs once when a
 * ped begins on a lootable prop. It deletes that ped's earlier bag and carried props, picks a
 * branch by LootType, spawns a new bag and any item to carry, builds a scene anchored on the prop,
 * and records the scene id, the loot type and a start flag in static fields. CheckCrate is called
 * again and again afterwards with the same ped and type. It reads those fields, waits for the
 * scene phase to reach 1 or a counter to run out, pays through AddCash, deletes the props and
 * clears the flags. The player and each robber keep separate copies of this state (scene id, bag,
 * held prop, start flag, current type), so one ped's grab never overwrites another's scene.
 */
using System;
using System.Collections.Concurrent;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using GTAO_GeraldsStashHouses;
using Control = GTA.Control;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        /// <summary>
        /// Sets up the grab for one ped and one LootType without waiting for it to play. The type
        /// tests are separate if statements, not else-if. Each compares with a different LootType
        /// value, so at most one branch runs for a ped. Ped is compared with the player, then
        /// RobberA, RobberB and RobberC, so a ped that is none of them gets only the detach step.
        /// Most scenes take their heading from Rot.Z. The safes read the safe's own rotation
        /// instead, and Server_HDD reads P.Heading.
        /// </summary>
        public static void RobCrate(Ped Ped, Prop P, Vector3 Pos, Vector3 Rot, LootType type, int ID)
        {
            // A prop that is still attached follows the entity it is attached to. Detaching P
            // first lets the scenes below place and animate P on their own.
            if (P != null)
            {
                if (P.IsAttached()) P.Detach();
            }

            // The player's branches write the shared player fields Scene1, bagProp, MoneyProp,
            // SetRob, CurrentType and PlayingAnim. CheckCrate reads these same fields on its later
            // calls for this grab.
            if (Ped == Game.Player.Character)
            {
                // The bag is taken off the player before any branch runs. The safe, drive and
                // crate branches put it back on, while the trolley and table branches animate a
                // separate bag prop instead.
                SetBagOff();


                // Earlier carried and bag props are deleted before any branch, so a new grab
                // starts without leftovers. Delete does not set the fields to null, so later null
                // checks on them still pass.
                if (MoneyProp != null)
                    MoneyProp.Delete();


                if (bagProp != null)
                    bagProp.Delete();

                // Cash trolley: the player plays the 'intro' clip at the trolley while a new bag
                // prop and the trolley play their own clips in the same scene. Then SetRob hands
                // over to CheckCrate, which spawns the hidden grab item and starts the idle.
                if (type == LootType.Trolly_Cash)
                {
                    SetBagOff();

                    // The camera is built around the trolley for this grab type. CheckCrate calls
                    // DeleteCamera when a table, drive or crate grab ends.
                    CreateCamera(P, LootType.Trolly_Cash);
                    // PlayerGrabLootDelayStop is 200 for cash, gold and diamond trolleys and 40
                    // for coke, plates, drives and crates. Of these, CheckCrate counts down only
                    // the wooden crate's value, by one per call.
                    PlayerGrabLootDelayStop = 200f;
                    PlayingAnim = true;
                    // RobTimer starts from 0 for every new grab, so time from an earlier grab does
                    // not carry over.
                    RobTimer = 0;

                    // The bag is spawned at the player with collision off, so it does not push
                    // against the player or the trolley it is animated beside. Invincible keeps it
                    // from being destroyed while the scene moves it.
                    bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), Game.Player.Character.Position,
                        false, false);
                    bagProp.IsCollisionEnabled = false;
                    bagProp.IsInvincible = true;

                    // The trolley's heading and the trolley itself are kept in shared fields, so
                    // code running after this method can still reach them once the branch ends.
                    PlayerCurrentLootBoxRotation = Rot.Z;
                    PlayerLastLootProp = P;

                    // CREATE_SYNCHRONIZED_SCENE returns the scene id that every participant below
                    // is added with. The scene sits at the trolley's position and is turned only
                    // about Z, by Rot.Z.
                    Scene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, 2);


                    // The origin is set to the same position and heading right after creation,
                    // before any entity joins the scene.
                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, Scene1, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, true);



                    // LoadDict is called inside the argument list and its result is passed as the
                    // dictionary name. The player's task on the next call passes the same
                    // dictionary as a plain string, after this LoadDict has already run.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, Scene1, "bag_intro",
                        LoadDict("anim@heists@ornate_bank@grab_cash"), 1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    // The player joins Scene1 as a task, so the player's movement follows the
                    // scene until CheckCrate or other code clears the player's tasks.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Scene1,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    // Phase 0 puts the new scene at its first frame. CheckCrate later compares the
                    // phase of Scene1 with 1 to tell when a table or drive scene has finished.
                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, Scene1, 0.0);

                    // The trolley plays cart_cash_dissapear on the same scene id, so its clip runs
                    // on the same clock as the player's hands and the bag.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, Scene1, "cart_cash_dissapear",
                        LoadDict("anim@heists@ornate_bank@grab_cash"), 16f, -16f, 0, 1148846080);


                    // SetRob together with CurrentType is the handoff to CheckCrate. While SetRob
                    // is true and PlayingCashGrabIdle is false, CheckCrate spawns the hidden
                    // MoneyProp and copies Scene1 into IdleScene.
                    SetRob = true;
                    CurrentType = LootType.Trolly_Cash;
                }

                // Gold trolley: same props, clips and timings as the cash trolley. The item taken
                // in hand differs only in CheckCrate, which picks ch_prop_gold_bar_01a for
                // Trolly_Gold.
                if (type == LootType.Trolly_Gold)
                {
                    SetBagOff();

                    // The camera call receives Trolly_Gold, so CreateCamera can tell this trolley
                    // from the cash one even though the scene set-up is shared.
                    CreateCamera(P, LootType.Trolly_Gold);
                    PlayerGrabLootDelayStop = 200f;
                    PlayingAnim = true;
                    RobTimer = 0;

                    // These checks run after the deletions done before the branches. Because
                    // Delete leaves the fields set, both checks pass again here.
                    if (MoneyProp != null)
                        MoneyProp.Delete();

                    if (bagProp != null)
                        bagProp.Delete();

                    bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), Game.Player.Character.Position,
                        false, false);
                    bagProp.IsCollisionEnabled = false;
                    bagProp.IsInvincible = true;

                    // Heading and prop are stored just as for the cash trolley, so anything
                    // reading PlayerCurrentLootBoxRotation sees the gold trolley's Rot.Z.
                    PlayerCurrentLootBoxRotation = Rot.Z;
                    PlayerLastLootProp = P;

                    // The gold trolley's scene is anchored at the trolley with heading Rot.Z. For
                    // example, a trolley with Rot.Z = 45 gives a scene turned 45 degrees about Z.
                    Scene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, 2);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, Scene1, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, true);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, Scene1, "bag_intro",
                        LoadDict("anim@heists@ornate_bank@grab_cash"), 1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Scene1,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, Scene1, 0.0);

                    // The trolley's cart_cash_dissapear clip is reused for gold as well; no
                    // gold-specific clip name appears in this branch.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, Scene1, "cart_cash_dissapear",
                        LoadDict("anim@heists@ornate_bank@grab_cash"), 16f, -16f, 0, 1148846080);


                    // CurrentType Trolly_Gold is what makes CheckCrate spawn the gold bar as the
                    // item in hand when it sees SetRob.
                    SetRob = true;
                    CurrentType = LootType.Trolly_Gold;
                }
                // Diamond trolley: identical to the gold branch except for CurrentType. That value
                // makes CheckCrate pick ch_prop_vault_dimaondbox_01a as the item in hand.
                if (type == LootType.Trolly_Diamonds)
                {
                    SetBagOff();

                    // The camera is again made per trolley type, this time with Trolly_Diamonds.
                    CreateCamera(P, LootType.Trolly_Diamonds);
                    PlayerGrabLootDelayStop = 200f;
                    PlayingAnim = true;
                    RobTimer = 0;

                    if (MoneyProp != null)
                        MoneyProp.Delete();

                    if (bagProp != null)
                        bagProp.Delete();

                    bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), Game.Player.Character.Position,
                        false, false);
                    bagProp.IsCollisionEnabled = false;
                    bagProp.IsInvincible = true;

                    PlayerCurrentLootBoxRotation = Rot.Z;
                    PlayerLastLootProp = P;

                    Scene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, Scene1, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, true);


                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, Scene1, "bag_intro",
                        LoadDict("anim@heists@ornate_bank@grab_cash"), 1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Scene1,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, Scene1, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, Scene1, "cart_cash_dissapear",
                        LoadDict("anim@heists@ornate_bank@grab_cash"), 16f, -16f, 0, 1148846080);

                    // With SetRob true and CurrentType Trolly_Diamonds, the next CheckCrate call
                    // for this ped starts the diamond idle.
                    SetRob = true;
                    CurrentType = LootType.Trolly_Diamonds;
                }

                // Cash table: InitialAnimDone, PlayerWaitingForLastAnim, PlayerFinishedLastAnim
                // and PlayerFirstAnim all start at false. A table grab therefore begins from its
                // first stage even if an earlier grab left any of them set.
                if (type == LootType.CP_Cash)
                {
                    SetBagOff();

                    CreateCamera(P, LootType.CP_Cash);
                    // These stage flags are used by table grabs. The trolley branches do not reset
                    // them.
                    InitialAnimDone = false;
                    PlayerWaitingForLastAnim = false;
                    PlayerFinishedLastAnim = false;
                    PlayerFirstAnim = false;
                    PlayingAnim = true;
                    RobTimer = 0;

                    // Here the old bag is deleted, released with MarkAsNoLongerNeeded and set to
                    // null. No check on bagProp can see the old entity between this point and the
                    // new assignment.
                    if (bagProp != null)
                    {
                        bagProp.Delete();
                        bagProp.MarkAsNoLongerNeeded();
                        bagProp = null;
                    }

                    // Tables use the h4_p_h4_m_bag_var22_arm_s model, while trolleys use
                    // hei_p_m_bag_var22_arm_s. The table clip sets name their bag clip enter_bag.
                    bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), Game.Player.Character.Position,
                        false, false);
                    bagProp.IsCollisionEnabled = false;
                    bagProp.IsInvincible = true;

                    // Table grabs record the table in PlayerRobbingProp, whereas trolleys, plates
                    // and drives use PlayerLastLootProp.
                    PlayerRobbingProp = P;

                    // The scene is placed at the table's position with heading Rot.Z. The table
                    // prop does not join the scene here; only the bag and the player do.
                    Scene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, 2);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, Scene1, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, true);

                    // The bag enters first, from the ig1_table_grab cash dictionary, which
                    // LoadDict requests and names.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, Scene1, "enter_bag",
                        LoadDict("anim@scripted@heist@ig1_table_grab@cash@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    // The player joins as a scene task with the 'enter' clip. The next call adds
                    // the same clip again as a synchronized entity anim on the same scene.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Scene1,
                        "anim@scripted@heist@ig1_table_grab@cash@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, Scene1, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@cash@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);


                    // CheckCrate finishes a table once Scene1's phase reaches 1. It pays, deletes
                    // MoneyProp and bagProp, puts the bag back on, clears the player's tasks and
                    // the camera, marks the crate as looted and sets PlayingAnim false.
                    SetRob = true;
                    CurrentType = LootType.CP_Cash;
                }

                // Gold table: same steps as the cash table, but with the ig1_table_grab gold clip
                // set.
                if (type == LootType.CP_Gold)
                {
                    SetBagOff();

                    CreateCamera(P, LootType.CP_Gold);
                    // A native called by raw hash runs here, as it also does in the server-stack
                    // branch; the cash table has no such call.
                    Function.Call((Hash) 0x07E5B515DB0636FC, 1, 1, 3000, 1, 0);

                    // Stage flags start from false for the gold table, as for the cash table.
                    InitialAnimDone = false;
                    PlayerWaitingForLastAnim = false;
                    PlayerFinishedLastAnim = false;
                    PlayerFirstAnim = false;
                    PlayingAnim = true;
                    RobTimer = 0;

                    // The bag is nulled after Delete here, so the spawn below replaces a null
                    // field rather than a deleted entity.
                    if (bagProp != null)
                    {
                        bagProp.Delete();
                        bagProp.MarkAsNoLongerNeeded();
                        bagProp = null;
                    }

                    bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), Game.Player.Character.Position,
                        false, false);
                    bagProp.IsCollisionEnabled = false;
                    bagProp.IsInvincible = true;

                    // The gold table is kept in PlayerRobbingProp, the same field the cash table
                    // uses.
                    PlayerRobbingProp = P;

                    Scene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, 2);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, Scene1, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, true);

                    // Bag, task and entity anim all name the gold dictionary, so the three stay on
                    // matching clips.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, Scene1, "enter_bag",
                        LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Scene1,
                        "anim@scripted@heist@ig1_table_grab@gold@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, Scene1, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    // The table ends when CheckCrate sees Scene1's phase at 1 while SetRob is
                    // still true.
                    SetRob = true;
                    CurrentType = LootType.CP_Gold;
                }

                // Server stack: uses the gold table's clip set against P, so it starts like a gold
                // table and CheckCrate ends it with the tables.
                if (type == LootType.M42_ServerStack)
                {
                    SetBagOff();
                    CreateCamera(P, LootType.M42_ServerStack);
                    // The same raw-hash native as in the gold table runs here, right after the
                    // camera is made.
                    Function.Call((Hash) 0x07E5B515DB0636FC, 1, 1, 3000, 1, 0);

                    InitialAnimDone = false;
                    PlayerWaitingForLastAnim = false;
                    PlayerFinishedLastAnim = false;
                    PlayerFirstAnim = false;
                    PlayingAnim = true;
                    RobTimer = 0;

                    if (bagProp != null)
                    {
                        bagProp.Delete();
                        bagProp.MarkAsNoLongerNeeded();
                        bagProp = null;
                    }

                    bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), Game.Player.Character.Position,
                        false, false);
                    bagProp.IsCollisionEnabled = false;
                    bagProp.IsInvincible = true;

                    // The server stack is stored in PlayerRobbingProp, as the tables are.
                    PlayerRobbingProp = P;

                    Scene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, Scene1, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);

                    // The gold table's enter_bag clip is reused for the server stack's bag.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, Scene1, "enter_bag",
                        LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Scene1,
                        "anim@scripted@heist@ig1_table_grab@gold@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, Scene1, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    // CurrentType M42_ServerStack is in CheckCrate's list of scene-ended types, so
                    // the player is paid once the scene phase reaches 1.
                    SetRob = true;
                    CurrentType = LootType.M42_ServerStack;
                }

                // Coke trolley: follows the cash trolley's scene and clips. It deletes no props
                // inside the branch, relying on the deletions done before the branches.
                if (type == LootType.Trolly_Coke)
                {
                    SetBagOff();

                    CreateCamera(P, LootType.Trolly_Coke);
                    // 40 instead of the 200 the other trolleys use.
                    PlayerGrabLootDelayStop = 40f;
                    PlayingAnim = true;
                    RobTimer = 0;


                    // The bag is spawned straight away, because the top of the player branch has
                    // already deleted the previous one.
                    bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), Game.Player.Character.Position,
                        false, false);
                    bagProp.IsCollisionEnabled = false;
                    bagProp.IsInvincible = true;

                    // Heading and trolley are kept exactly as in the other trolley branches.
                    PlayerCurrentLootBoxRotation = Rot.Z;
                    PlayerLastLootProp = P;

                    Scene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, Scene1, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z, true);



                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, Scene1, "bag_intro",
                        LoadDict("anim@heists@ornate_bank@grab_cash"), 1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Scene1,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, Scene1, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, Scene1, "cart_cash_dissapear",
                        LoadDict("anim@heists@ornate_bank@grab_cash"), 16f, -16f, 0, 1148846080);


                    SetRob = true;
                    CurrentType = LootType.Trolly_Coke;


                }

                // Glass-cut cabinet: no props or scene are made here. The method returns at once,
                // so none of the robber handlers below run for this call.
                if (type == LootType.GlassCut_Cabinet)
                {
                    SetBagOff();
                    CurrentType = LootType.GlassCut_Cabinet;
                    var rand = new Random();
                    // Random.Next(10, 80) returns 10 to 79, because the upper bound is exclusive.
                    RequiredPowerOutput = rand.Next(10, 80);
                    PlayingAnim = true;
                    // Returning here skips the rest of RobCrate, including every robber block.
                    return;
                }

                // Deposit boxes: only the box, the type and PlayingAnim are recorded. No bag,
                // camera or scene is started by this method for the player.
                if (type == LootType.SafetyDepositBoxes)
                {
                    // PlayerLastSafeDepositBox holds the box being robbed, separate from the
                    // trolley and table fields.
                    PlayerLastSafeDepositBox = P;

                    CurrentType = LootType.SafetyDepositBoxes;
                    PlayingAnim = true;

                }

                // The XM3 deposit boxes set the same two fields and differ only in the LootType
                // recorded.
                if (type == LootType.SafetyDepositBoxes_XM3)
                {
                    PlayerLastSafeDepositBox = P;

                    CurrentType = LootType.SafetyDepositBoxes_XM3;
                    PlayingAnim = true;
                }

                // Plate box: the player animates with a bag prop and a carried box, while P plays
                // action_case. All three are tied to one scene turned half a turn from the box.
                if (type == LootType.LootBox_Plates)
                {
                    // Stage flags start from false. InitialAnimDone is then set true at the end of
                    // this branch, once the scene is running.
                    InitialAnimDone = false;
                    PlayedFirstAnim = false;
                    InitialAnimDone = false;
                    PlayerPlayingFinalAnim = false;
                    PlayerWaitingForLastAnim = false;
                    PlayerLastLootProp = P;


                    // 40 is stored for plates. Only the wooden crate's counter is stepped down by
                    // CheckCrate.
                    PlayerGrabLootDelayStop = 40f;
                    PlayingAnim = true;
                    RobTimer = 0;

                    // MoneyProp is reused to hold the carry box here rather than a cash item, so
                    // any earlier one is deleted first.
                    if (MoneyProp != null)
                        MoneyProp.Delete();


                    if (bagProp != null)
                        bagProp.Delete();

                    // A fresh bag is made for the plate scene, with collision off and invincible
                    // like the others.
                    bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), Game.Player.Character.Position,
                        false, false);
                    bagProp.IsCollisionEnabled = false;
                    bagProp.IsInvincible = true;

                    // The carry box uses tr_prop_tr_carry_box_01a. It is spawned at the player and
                    // moved only by the scene.
                    MoneyProp = World.CreateProp(RequestModel("tr_prop_tr_carry_box_01a"),
                        Game.Player.Character.Position, false, false);
                    MoneyProp.IsCollisionEnabled = false;
                    MoneyProp.IsInvincible = true;


                    // The box heading and prop are kept in the same shared fields the trolleys
                    // use.
                    PlayerCurrentLootBoxRotation = Rot.Z;
                    PlayerLastLootProp = P;

                    // The scene heading is Rot.Z - 180. For example, a box with Rot.Z = 90 gives a
                    // scene at -90, turning every clip to face the opposite way from the box.
                    Scene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X, P.Position.Y,
                        P.Position.Z, 0, 0, Rot.Z - 180, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, Scene1, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z - 180, true);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Scene1,
                        "anim@scripted@player@mission@tunf_conv_ig1_monyplate@male@", "action", 0, 0, 0, 0, 1148846080,
                        0);

                    // Bag, carry box and case each take their action_ clip from the tunf_conv
                    // monyplate dictionary on Scene1.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, Scene1, "action_bag",
                        LoadDict("anim@scripted@player@mission@tunf_conv_ig1_monyplate@male@"), 1000f, 0f, 0, 1000f);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, MoneyProp, Scene1, "action_carry_box",
                        LoadDict("anim@scripted@player@mission@tunf_conv_ig1_monyplate@male@"), 1000f, 0f, 0, 1000f);

                    // PlayerLastLootProp is P, which was assigned just above, so the case clip
                    // plays on the plate box itself.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, PlayerLastLootProp, Scene1, "action_case",
                        LoadDict("anim@scripted@player@mission@tunf_conv_ig1_monyplate@male@"), 1000f, 0f, 0, 1000f);


                    // SetRob lets CheckCrate end this grab once Scene1's phase reaches 1.
                    SetRob = true;
                    CurrentType = LootType.LootBox_Plates;
                    // InitialAnimDone becomes true only after all four participants are in the
                    // scene.
                    InitialAnimDone = true;
                }

                // Van drive grab: the bag is put on the player rather than animated. MoneyProp
                // becomes a drive prop, and the scene is set back from P.
                if (type == LootType.LootBox_HDD)
                {
                    // SetBagOn replaces the SetBagOff done at the top of the player branch.
                    SetBagOn();
                    InitialAnimDone = false;
                    PlayedFirstAnim = false;
                    InitialAnimDone = false;
                    PlayerPlayingFinalAnim = false;
                    PlayerWaitingForLastAnim = false;
                    PlayerLastLootProp = P;

                    PlayerGrabLootDelayStop = 40f;
                    PlayingAnim = true;
                    RobTimer = 0;

                    // Any earlier MoneyProp is deleted because the field is about to hold the
                    // drive prop.
                    if (MoneyProp != null)
                        MoneyProp.Delete();

                    LoadDict("anim@GangOps@VAN@DRIVE_GRAB@");
                    // The drive prop uses prop_cs_server_drive, with collision off and invincible.
                    MoneyProp = World.CreateProp(RequestModel("prop_cs_server_drive"), Game.Player.Character.Position,
                        false, false);
                    MoneyProp.IsCollisionEnabled = false;
                    MoneyProp.IsInvincible = true;

                    PlayerCurrentLootBoxRotation = Rot.Z;
                    PlayerLastLootProp = P;

                    // GetOffsetPosition turns a local offset into a world point using P's position
                    // and rotation. For P at the origin with zero rotation, the scene lands at (0,
                    // -2.15, -0.1).
                    var OffsetPosition = P.GetOffsetPosition(new Vector3(0, -2.15f, -0.1f));

                    // The scene uses the offset point, not P's position, with heading Rot.Z - 180.
                    Scene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, OffsetPosition.X,
                        OffsetPosition.Y, OffsetPosition.Z, 0, 0, Rot.Z - 180, 2);


                    // The player's task gets LoadDict's result as its dictionary, so the
                    // dictionary is requested right where it is used.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Scene1,
                        LoadDict("anim@GangOps@VAN@DRIVE_GRAB@"), "grab_drive", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, Scene1, "grab_drive",
                        LoadDict("anim@GangOps@VAN@DRIVE_GRAB@"), 1f, -1f, 0, 1148846080);
                    // The drive prop plays drive_grab_drive on Scene1, matched to the player's
                    // grab_drive clip.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, MoneyProp, Scene1, "drive_grab_drive",
                        LoadDict("anim@GangOps@VAN@DRIVE_GRAB@"), 1f, -1f, 0, 1148846080);
                    // The crate plays crate_grab_drive on the same scene id.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, PlayerLastLootProp, Scene1, "crate_grab_drive",
                        LoadDict("anim@GangOps@VAN@DRIVE_GRAB@"), 1f, -1f, 0, 1148846080);

                    SetRob = true;
                    CurrentType = LootType.LootBox_HDD;
                    // As with plates, InitialAnimDone becomes true once the scene is built.
                    // CheckCrate ends the grab at phase 1.
                    InitialAnimDone = true;
                }

                // Wooden crate: no camera and no scene. A WoodenContainer is built for P with gold
                // loot, its SilverCrate entities are created and attached to P, and the crate is
                // registered in SpawnedSilverCrates.
                if (type == LootType.WoodCrate)
                {
                    // The bag goes on the player, since no bag prop is animated for crates.
                    SetBagOn();
                    InitialAnimDone = false;
                    PlayedFirstAnim = false;
                    InitialAnimDone = false;
                    PlayerPlayingFinalAnim = false;
                    PlayerWaitingForLastAnim = false;
                    PlayerLastLootProp = P;

                    PlayerGrabLootDelayStop = 40f;
                    PlayingAnim = true;
                    RobTimer = 0;

                    if (MoneyProp != null)
                        MoneyProp.Delete();

                    // CurrentWoodenContainer is replaced on each wooden-crate grab. The list added
                    // to below keeps the SilverCrate reachable after that.
                    CurrentWoodenContainer =
                        new WoodenContainer(P, WoodenContainer.Loot.Gold);

                    // CreateEntites must run before the loop, which reads the Entities it fills.
                    CurrentWoodenContainer.SilverCrate.CreateEntites();
                    foreach (var entity in CurrentWoodenContainer.SilverCrate.Entities)
                    {
                        // Entries with a null Entity are skipped, not attached. Each entity's
                        // stored offset and rotation place it relative to P, so it moves with the
                        // crate.
                        if (entity.Entity != null)
                            ATTACH_ENTITY_TO_ENTITY(entity.Entity, P, -1, entity.EntityToAttachOffset.X,
                                entity.EntityToAttachOffset.Y, entity.EntityToAttachOffset.Z, entity.EntityToAttachRotation.X,
                                entity.EntityToAttachRotation.Y, entity.EntityToAttachRotation.Z, false, false,
                                true, false, 2, true);
                    }
                    
                    // SpawnedSilverCrates collects every SilverCrate made by these grabs, one
                    // entry per wooden-crate call.
                    SpawnedSilverCrates.Add(CurrentWoodenContainer.SilverCrate);

                    // SetRob lets CheckCrate count PlayerGrabLootDelayStop down from 40. The grab
                    // ends on the 40th call.
                    SetRob = true;
                    CurrentType = LootType.WoodCrate;

                }

                // Server drive: the scene sits at P's own position and uses P.Heading instead of
                // Rot.Z. The player, the drive and P play the fix_club hdd_remove clips.
                if (type == LootType.Server_HDD)
                {
                    // The bag is put on the player, as for the van drive.
                    SetBagOn();
                    InitialAnimDone = false;
                    PlayedFirstAnim = false;
                    InitialAnimDone = false;
                    PlayerPlayingFinalAnim = false;
                    PlayerWaitingForLastAnim = false;
                    PlayerLastLootProp = P;

                    PlayerGrabLootDelayStop = 40f;
                    PlayingAnim = true;
                    RobTimer = 0;

                    if (MoneyProp != null)
                        MoneyProp.Delete();

                    LoadDict("anim@GangOps@VAN@DRIVE_GRAB@");

                    if (MoneyProp != null)
                        MoneyProp.Delete();
                    // The drive prop again uses prop_cs_server_drive, held in MoneyProp for
                    // CheckCrate to delete at the end.
                    MoneyProp = World.CreateProp(RequestModel("prop_cs_server_drive"), Game.Player.Character.Position,
                        false, false);
                    MoneyProp.IsCollisionEnabled = false;
                    MoneyProp.IsInvincible = true;
                    var Pl = "anim@scripted@player@fix_club_ig1_hdd_remove@male@";
                    LoadDict(Pl);
                    // P's position and heading are read once and used for the scene below.
                    var LootPos = P.Position;
                    var Rotation = P.Heading;

                    // The scene's heading comes from P.Heading. For example, a server with heading
                    // 180 gives a scene turned 180 degrees, whatever Rot.Z holds.
                    Scene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, LootPos.X, LootPos.Y, LootPos.Z,
                        0, 0, Rotation, 2);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, Scene1,
                        Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, Scene1));
                    // Player task and entity anim both play 'action' from the hdd_remove
                    // dictionary.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Scene1,
                        LoadDict("anim@scripted@player@fix_club_ig1_hdd_remove@male@"), "action", 16f, -16f, 0,
                        1148846080);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, Scene1, "action",
                        LoadDict("anim@scripted@player@fix_club_ig1_hdd_remove@male@"), 16f, -16f, 0, 1148846080);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, MoneyProp, Scene1, "action_drive",
                        LoadDict("anim@scripted@player@fix_club_ig1_hdd_remove@male@"), 16f, -16f, 0, 1148846080);


                    // The server prop plays action_Server on the same scene id.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, Scene1, "action_Server",
                        LoadDict("anim@scripted@player@fix_club_ig1_hdd_remove@male@"), 16f, -16f, 0, 1148846080);


                    SetRob = true;
                    CurrentType = LootType.Server_HDD;
                    // CheckCrate ends this grab when Scene1's phase reaches 1.
                    InitialAnimDone = true;
                }

                // Safe: the bag is put on, and the rest runs only while no safe interface is
                // showing. Calling again during a crack therefore only repeats SetBagOn.
                if (type == LootType.CP_Safe)
                {
                    SetBagOn();

                    // ShowingSafeScaleform is set true further down this block. Until it is set
                    // false again, later calls skip the whole set-up.
                    if (!ShowingSafeScaleform)
                    {
                        ReadyForCode = false;
                        ShowingSafeScaleform = false;
                        GotIncorrectSafeCode = false;
                        GotCorrectSafeCode = false;
                        PlayingSafeFinalAnim = false;
                        FinishedSafeAnimations = false;
                        PlayingIdle = false;
                        // Safe holds the safe prop for the crack, separate from the trolley and
                        // table fields.
                        Safe = P;
                        var rand = new Random();
                        // With UseSetSafeCode false, each code number is drawn with Random.Next(1,
                        // 99), giving 1 to 98. With it true, the existing CodeNumber values are
                        // kept unchanged.
                        if (UseSetSafeCode == false)
                        {
                            CodeNumber1 = rand.Next(1, 99);
                            CodeNumber2 = rand.Next(1, 99);
                            CodeNumber3 = rand.Next(1, 99);

                        }


                        PlayingSafeFinalAnim = false;
                        GotIncorrectSafeCode = false;


                        // Any valuables prop left from an earlier safe is deleted before a new
                        // crack starts.
                        if (SafeValuables != null)
                            SafeValuables.Delete();

                        PlayingIdle = false;

                        // The bag is deleted and nulled before the safe's bag is spawned.
                        if (bagProp != null)
                        {
                            bagProp.Delete();
                            bagProp.MarkAsNoLongerNeeded();
                            bagProp = null;
                        }

                        if (SafeValuables != null)
                            SafeValuables.Delete();

                        // The safe's bag uses the h4_ bag model, which the enter_bag clip below
                        // drives.
                        bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"),
                            Game.Player.Character.Position, false, false);
                        bagProp.IsCollisionEnabled = false;
                        bagProp.IsInvincible = true;

                        // SelectedNum and all three entered numbers restart at 0, so a new crack
                        // carries no input from the last one.
                        ReadyForCode = false;
                        SelectedNum = 0;
                        InputedNumber1 = 0;
                        InputedNumber2 = 0;
                        InputedNumber3 = 0;
                        // Setting this true is what arms the guard above.
                        ShowingSafeScaleform = true;
                        var Dict = "anim@scripted@heist@ig15_safe_crack@male@";
                        LoadDict(Dict);
                        // SafePos holds the safe's rotation, not a position; only its Z is used as
                        // the scene heading. An offset of (0, 0, 0) gives the safe's own position.
                        var SafePos = Safe.Rotation;
                        var OffsetPos = Safe.GetOffsetPosition(new Vector3(0, 0, 0));
                        // SafeScene1 is a separate scene id from Scene1, so the safe's scene does
                        // not overwrite a trolley or table scene id.
                        SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, OffsetPos.X, OffsetPos.Y,
                            OffsetPos.Z, 0, 0, SafePos.Z, 2);

                        Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, OffsetPos.X,
                            OffsetPos.Y, OffsetPos.Z, 0, 0, SafePos.Z, true);



                        // Safe, bag and player all play enter_ clips from the ig15_safe_crack
                        // dictionary on SafeScene1.
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "enter_safe",
                            LoadDict(Dict), 1000f, -8f, -8f, SafePos.Z + 180, 1148846080, 0);

                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "enter_bag", LoadDict(Dict),
                            1000f, -8f, -8f, SafePos.Z + 180, 1148846080, 0);

                        // The player takes enter_player both as a scene task and, on the next
                        // call, as an entity anim.
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character,
                            SafeScene1, LoadDict(Dict), "enter_player", 1000f, -4f, 128, 0, 1148846080, 0);

                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, SafeScene1,
                            "enter_player", LoadDict(Dict), 1000f, -8f, -8f, SafePos.Z + 180, 1148846080, 0);



                        // Unlike the trolley and table branches, the safe branches do not set
                        // SetRob.
                        CurrentType = LootType.CP_Safe;
                        PlayingAnim = true;
                    }
                }


                // XM3 safe: same set-up as the CP safe, including the guard on
                // ShowingSafeScaleform; only the recorded LootType differs.
                if (type == LootType.XM3_Safe)
                {
                    SetBagOn();

                    // The same guard stops a second set-up while a safe interface is showing.
                    if (!ShowingSafeScaleform)
                    {
                        ReadyForCode = false;
                        ShowingSafeScaleform = false;
                        GotIncorrectSafeCode = false;
                        GotCorrectSafeCode = false;
                        PlayingSafeFinalAnim = false;
                        FinishedSafeAnimations = false;
                        PlayingIdle = false;
                        // The XM3 safe is stored in the same Safe field, so only one safe crack
                        // can be tracked at a time.
                        Safe = P;
                        var rand = new Random();
                        // As above, code numbers are drawn from 1 to 98 unless UseSetSafeCode is
                        // true.
                        if (UseSetSafeCode == false)
                        {
                            CodeNumber1 = rand.Next(1, 99);
                            CodeNumber2 = rand.Next(1, 99);
                            CodeNumber3 = rand.Next(1, 99);

                        }


                        PlayingSafeFinalAnim = false;
                        GotIncorrectSafeCode = false;


                        if (SafeValuables != null)
                            SafeValuables.Delete();

                        PlayingIdle = false;

                        if (bagProp != null)
                        {
                            bagProp.Delete();
                            bagProp.MarkAsNoLongerNeeded();
                            bagProp = null;
                        }

                        if (SafeValuables != null)
                            SafeValuables.Delete();

                        // The bag for this safe is made after the old one is nulled.
                        bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"),
                            Game.Player.Character.Position, false, false);
                        bagProp.IsCollisionEnabled = false;
                        bagProp.IsInvincible = true;

                        ReadyForCode = false;
                        SelectedNum = 0;
                        InputedNumber1 = 0;
                        InputedNumber2 = 0;
                        InputedNumber3 = 0;
                        // The guard is armed here for the XM3 safe.
                        ShowingSafeScaleform = true;
                        var Dict = "anim@scripted@heist@ig15_safe_crack@male@";
                        LoadDict(Dict);
                        // Only the Z rotation of the safe becomes the scene heading.
                        var SafePos = Safe.Rotation;
                        var OffsetPos = Safe.GetOffsetPosition(new Vector3(0, 0, 0));
                        SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, OffsetPos.X, OffsetPos.Y,
                            OffsetPos.Z, 0, 0, SafePos.Z, 2);


                        Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, OffsetPos.X,
                            OffsetPos.Y, OffsetPos.Z, 0, 0, SafePos.Z, true);

                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "enter_safe",
                            LoadDict(Dict), 1000f, -8f, -8f, SafePos.Z + 180, 1148846080, 0);

                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "enter_bag", LoadDict(Dict),
                            1000f, -8f, -8f, SafePos.Z + 180, 1148846080, 0);

                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character,
                            SafeScene1, LoadDict(Dict), "enter_player", 1000f, -4f, 128, 0, 1148846080, 0);

                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, SafeScene1,
                            "enter_player", LoadDict(Dict), 1000f, -8f, -8f, SafePos.Z + 180, 1148846080, 0);


                        // XM3_Safe is recorded as the current type; PlayingAnim marks the player
                        // as busy.
                        CurrentType = LootType.XM3_Safe;
                        PlayingAnim = true;
                    }
                }

                // M32 safe: same set-up and guard as the other two safes, recorded as M32_Safe.
                if (type == LootType.M32_Safe)
                {
                    SetBagOn();

                    // Skipped while a safe interface is already showing.
                    if (!ShowingSafeScaleform)
                    {
                        ReadyForCode = false;
                        ShowingSafeScaleform = false;
                        GotIncorrectSafeCode = false;
                        GotCorrectSafeCode = false;
                        PlayingSafeFinalAnim = false;
                        FinishedSafeAnimations = false;
                        PlayingIdle = false;
                        // Safe now points at the M32 safe prop.
                        Safe = P;
                        var rand = new Random();
                        // Code numbers come from 1 to 98 unless UseSetSafeCode keeps the set code.
                        if (UseSetSafeCode == false)
                        {
                            CodeNumber1 = rand.Next(1, 99);
                            CodeNumber2 = rand.Next(1, 99);
                            CodeNumber3 = rand.Next(1, 99);

                        }


                        PlayingSafeFinalAnim = false;
                        GotIncorrectSafeCode = false;


                        if (SafeValuables != null)
                            SafeValuables.Delete();

                        PlayingIdle = false;

                        if (bagProp != null)
                        {
                            bagProp.Delete();
                            bagProp.MarkAsNoLongerNeeded();
                            bagProp = null;
                        }

                        if (SafeValuables != null)
                            SafeValuables.Delete();

                        bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"),
                            Game.Player.Character.Position, false, false);
                        bagProp.IsCollisionEnabled = false;
                        bagProp.IsInvincible = true;

                        ReadyForCode = false;
                        SelectedNum = 0;
                        InputedNumber1 = 0;
                        InputedNumber2 = 0;
                        InputedNumber3 = 0;
                        // The guard is armed for the M32 safe.
                        ShowingSafeScaleform = true;
                        var Dict = "anim@scripted@heist@ig15_safe_crack@male@";
                        LoadDict(Dict);
                        // The safe's Z rotation again sets the scene heading.
                        var SafePos = Safe.Rotation;
                        var OffsetPos = Safe.GetOffsetPosition(new Vector3(0, 0, 0));
                        SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, OffsetPos.X, OffsetPos.Y,
                            OffsetPos.Z, 0, 0, SafePos.Z, 2);


                        Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, OffsetPos.X,
                            OffsetPos.Y, OffsetPos.Z, 0, 0, SafePos.Z, true);


                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "enter_safe",
                            LoadDict(Dict), 1000f, -8f, -8f, SafePos.Z + 180, 1148846080, 0);


                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "enter_bag", LoadDict(Dict),
                            1000f, -8f, -8f, SafePos.Z + 180, 1148846080, 0);

                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character,
                            SafeScene1, LoadDict(Dict), "enter_player", 1000f, -4f, 128, 0, 1148846080, 0);

                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, SafeScene1,
                            "enter_player", LoadDict(Dict), 1000f, -8f, -8f, SafePos.Z + 180, 1148846080, 0);


                        // The type and busy flag are set last, after every participant has joined
                        // SafeScene1.
                        CurrentType = LootType.M32_Safe;
                        PlayingAnim = true;
                    }
                }

                // Jewel cabinet: only the prop, type and PlayingAnim are set. CheckCrate sends
                // jewel cabinets to one of four smash routines, chosen by the cabinet's model.
                if (type == LootType.JewelStoreCabinet)
                {
                    CurrentType = LootType.JewelStoreCabinet;
                    PlayerRobbingProp = P;
                    PlayingAnim = true;
                }

                // Painting: P is stored in PlayerCurrentPaintingNew, and no scene starts here.
                if (type == LootType.Painting)
                {
                    CurrentType = LootType.Painting;
                    PlayerCurrentPaintingNew = P;
                    PlayingAnim = true;

                }

                // Cash dryer: a fresh WashMachCashGrab replaces any earlier one. CheckCrate then
                // runs WashMachMethod on it with the crate on each call.
                if (type == LootType.CashDryer)
                {
                    // The earlier dryer grab is cleaned up before its reference is dropped.
                    if (CurrentWashDryer != null)
                        CurrentWashDryer.CleanupWashMach();
                    CurrentWashDryer = new WashMachCashGrab();

                    // The new instance is also cleaned before use, so it starts from the same
                    // state as a reused one.
                    CurrentWashDryer.CleanupWashMach();
                    // CanGrab true and WashMachCase 0 give WashMachMethod its starting state.
                    CurrentWashDryer.CanGrab = true;
                    CurrentWashDryer.WashMachCase = 0;
                    PlayingAnim = true;
                    RobTimer = 0;
                    CurrentType = LootType.CashDryer;


                }

                // Jewel cabinet of the M42 kind: CheckCrate hands the cabinet's loot prop to
                // RobAOSCase on each call.
                if (type == LootType.M42_JewelCabinet)
                {
                    CurrentType = LootType.M42_JewelCabinet;
                    PlayerRobbingProp = P;
                    PlayingAnim = true;

                }

            }


            #region RobberARoboberHandler

            // Robber A: branches for trolleys, tables, server stack, deposit boxes, jewel cabinet
            // and painting, all using robber A's own fields. No camera is made. Any other type
            // only deletes robber A's props.
            if (Ped == RobberA)
            {
                // The held item and bag from robber A's previous grab are deleted before a branch
                // spawns replacements.
                if (RobberA_HoldingLootProp != null)
                    RobberA_HoldingLootProp.Delete();


                if (RobberA_bagProp != null)
                    RobberA_bagProp.Delete();

                // Robber A cash trolley: bag, 'intro' task, phase 0 and the trolley clip follow
                // the player's trolley set-up, but on RobberASyncScene.
                if (type == LootType.Trolly_Cash)
                {
                    RobberARobbing = true;
                    // Robber A's bag is spawned at robber A, not at the player.
                    RobberA_bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), RobberA.Position, false,
                        false);
                    RobberA_bagProp.IsCollisionEnabled = false;
                    RobberA_bagProp.IsInvincible = true;

                    // RobberASyncScene holds robber A's scene id, so robber A and the player can
                    // play trolley scenes at the same time.
                    RobberASyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);



                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberASyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);



                    // Bag clip first; its LoadDict also requests the dictionary the next task
                    // names as a string.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA_bagProp, RobberASyncScene,
                        "bag_intro", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    // Robber A joins the scene as a task, so robber A's movement follows the
                    // scene.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberA, RobberASyncScene,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberASyncScene, 0.0);

                    // The trolley robber A is looting plays its clip on robber A's scene.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberASyncScene,
                        "cart_cash_dissapear", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        16f, -16f, 0, 1148846080);


                    // CheckCrate clears RobberASetRob after it gives robber A the item to hold, so
                    // the item is made once per grab.
                    RobberASetRob = true;
                    RobberACurrentType = LootType.Trolly_Cash;
                }

                // Robber A gold trolley: same as robber A's cash trolley. CheckCrate gives the
                // gold bar as the held item.
                if (type == LootType.Trolly_Gold)
                {
                    RobberARobbing = true;


                    // These checks repeat the deletion done at the top of robber A's block.
                    if (RobberA_HoldingLootProp != null)
                        RobberA_HoldingLootProp.Delete();


                    if (RobberA_bagProp != null)
                        RobberA_bagProp.Delete();

                    RobberA_bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), RobberA.Position, false,
                        false);
                    RobberA_bagProp.IsCollisionEnabled = false;
                    RobberA_bagProp.IsInvincible = true;

                    RobberASyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberASyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);



                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA_bagProp, RobberASyncScene,
                        "bag_intro", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberA, RobberASyncScene,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberASyncScene, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberASyncScene,
                        "cart_cash_dissapear", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        16f, -16f, 0, 1148846080);


                    RobberASetRob = true;
                    RobberACurrentType = LootType.Trolly_Gold;
                }

                // Robber A diamond trolley: same set-up again, and CheckCrate gives the diamond
                // box as the held item.
                if (type == LootType.Trolly_Diamonds)
                {
                    RobberARobbing = true;


                    if (RobberA_HoldingLootProp != null)
                        RobberA_HoldingLootProp.Delete();


                    if (RobberA_bagProp != null)
                        RobberA_bagProp.Delete();

                    RobberA_bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), RobberA.Position, false,
                        false);
                    RobberA_bagProp.IsCollisionEnabled = false;
                    RobberA_bagProp.IsInvincible = true;

                    RobberASyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberASyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);



                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA_bagProp, RobberASyncScene,
                        "bag_intro", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberA, RobberASyncScene,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberASyncScene, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberASyncScene,
                        "cart_cash_dissapear", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        16f, -16f, 0, 1148846080);

                    RobberASetRob = true;
                    RobberACurrentType = LootType.Trolly_Diamonds;
                }

                // Robber A cash table: RobberAFirstAnim false and RobberARobTimer 0 restart the
                // robber's table stages.
                if (type == LootType.CP_Cash)
                {
                    RobberAFirstAnim = false;
                    RobberARobbing = true;

                    RobberARobTimer = 0;

                    // The bag deleted at the top of robber A's block is the one replaced here.
                    RobberA_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberA.Position,
                        false, false);
                    RobberA_bagProp.IsCollisionEnabled = false;
                    RobberA_bagProp.IsInvincible = true;

                    // RobberARobbingProp records the table for robber A, as PlayerRobbingProp does
                    // for the player.
                    RobberARobbingProp = P;

                    // The scene sits at the table with heading Rot.Z.
                    RobberASyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberASyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA_bagProp, RobberASyncScene,
                        "enter_bag", LoadDict("anim@scripted@heist@ig1_table_grab@cash@male@"), 1000f, -8f, -8f,
                        Rot.Z + 180, 1148846080, 0);

                    // Robber A takes the table's 'enter' clip as a task, then as an entity anim on
                    // the same scene.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberA, RobberASyncScene,
                        "anim@scripted@heist@ig1_table_grab@cash@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA, RobberASyncScene, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@cash@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    // CheckCrate's robber step pays for types at or after CP_Cash and before
                    // CP_Safe as soon as it sees RobberASetRob, and it stores no held item for
                    // them.
                    RobberASetRob = true;
                    RobberACurrentType = LootType.CP_Cash;
                }

                // Robber A gold table: the same steps with the gold clip set.
                if (type == LootType.CP_Gold)
                {
                    RobberAFirstAnim = false;
                    RobberARobbing = true;


                    RobberARobTimer = 0;

                    RobberA_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberA.Position,
                        false, false);
                    RobberA_bagProp.IsCollisionEnabled = false;
                    RobberA_bagProp.IsInvincible = true;

                    RobberARobbingProp = P;

                    RobberASyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberASyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);

                    // Bag, task and anim all use the ig1_table_grab gold dictionary.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA_bagProp, RobberASyncScene,
                        "enter_bag", LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f,
                        Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberA, RobberASyncScene,
                        "anim@scripted@heist@ig1_table_grab@gold@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA, RobberASyncScene, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    // The gold table is handed to CheckCrate through RobberASetRob and
                    // RobberACurrentType.
                    RobberASetRob = true;
                    RobberACurrentType = LootType.CP_Gold;
                }

                // Robber A server stack: gold table clips on RobberASyncScene. CheckCrate ends it
                // when that scene's phase reaches 1, paying and deleting robber A's props.
                if (type == LootType.M42_ServerStack)
                {
                    RobberAFirstAnim = false;
                    RobberARobbing = true;

                    RobberARobTimer = 0;

                    RobberA_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberA.Position,
                        false, false);
                    RobberA_bagProp.IsCollisionEnabled = false;
                    RobberA_bagProp.IsInvincible = true;

                    // The server stack is recorded in RobberARobbingProp.
                    RobberARobbingProp = P;

                    RobberASyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberASyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);


                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA_bagProp, RobberASyncScene,
                        "enter_bag", LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f,
                        Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberA, RobberASyncScene,
                        "anim@scripted@heist@ig1_table_grab@gold@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA, RobberASyncScene, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    // RobberASetRob is set, so the robber step in CheckCrate also sees this grab.
                    RobberASetRob = true;
                    RobberACurrentType = LootType.M42_ServerStack;
                }




                // Robber A deposit boxes: robber A holds a drill (RobberA_HoldingLootProp) and a
                // bag. The cabinet's model picks both the clip dictionary and the suffix of the
                // cabinet's clip name.
                if (type == LootType.SafetyDepositBoxes)
                {
                    // The box and a zeroed timer are kept in robber A's own fields.
                    RobberACurrentLockBoxProp = P;
                    RobberAtimer = 0;


                    if (RobberA_HoldingLootProp != null)
                        RobberA_HoldingLootProp.Delete();


                    if (RobberA_bagProp != null)
                        RobberA_bagProp.Delete();

                    // The drill uses ch_prop_vault_drill_01a and is spawned at robber A.
                    RobberA_HoldingLootProp = World.CreateProp(RequestModel("ch_prop_vault_drill_01a"),
                        RobberA.Position, false, false);
                    // The bag uses the h4_ bag model, matching the enter_p_m_bag_var22_arm_s clip
                    // below.
                    RobberA_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberA.Position,
                        false, false);
                    RobberA_bagProp.IsCollisionEnabled = false;
                    RobberA_bagProp.IsInvincible = true;

                    // pattern_01 is the default dictionary. If P's model is none of the nine
                    // below, RobberACurrentLockBoxType keeps whatever value it already had.
                    RobberACurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                    // Models 01a to 01c map to pattern_01 and 'abc', 01d to 01f to pattern_02 and
                    // 'def', and 01g to 01i to pattern_03 and 'ghi'. All nine checks run even
                    // after one matches.
                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01a"))
                    {
                        RobberACurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                        RobberACurrentLockBoxType = "abc";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01b"))
                    {
                        RobberACurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                        RobberACurrentLockBoxType = "abc";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01c"))
                    {
                        RobberACurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                        RobberACurrentLockBoxType = "abc";
                    }

                    // First of the pattern_02 models.
                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01d"))
                    {
                        RobberACurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_01@male@";
                        RobberACurrentLockBoxType = "def";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01e"))
                    {
                        RobberACurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_01@male@";
                        RobberACurrentLockBoxType = "def";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01f"))
                    {
                        RobberACurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_01@male@";
                        RobberACurrentLockBoxType = "def";
                    }

                    // First of the pattern_03 models.
                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01g"))
                    {
                        RobberACurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@";
                        RobberACurrentLockBoxType = "ghi";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01h"))
                    {
                        RobberACurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@";
                        RobberACurrentLockBoxType = "ghi";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01i"))
                    {
                        RobberACurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@";
                        RobberACurrentLockBoxType = "ghi";
                    }

                    // The cabinet's Z rotation is kept for robber A, and the scene below uses the
                    // same value as its heading.
                    RobberACurrentLootBoxRotation = Rot.Z;
                    // The chosen dictionary is requested before the scene is built.
                    LoadDict(RobberACurrentSDDict);
                    // The scene sits at the cabinet, turned by Rot.Z.
                    RobberASyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);

                    // Robber A joins as a task with the 'enter' clip from the chosen pattern
                    // dictionary.
                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberA, RobberASyncScene,
                        LoadDict(RobberACurrentSDDict), "enter", 3000f, -2f, 128, 0, 1148846080, 0);
                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberASyncScene,
                        Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberASyncScene));
                    // Phase 0 is the value left in force, so the enter clips start at their first
                    // frame.
                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberASyncScene, 0.0);

                    // Robber A, drill, bag and cabinet each play an enter clip on
                    // RobberASyncScene.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA, RobberASyncScene, "enter",
                        LoadDict(RobberACurrentSDDict), 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA_HoldingLootProp, RobberASyncScene,
                        "enter_ch_prop_vault_drill_01a", LoadDict(RobberACurrentSDDict), 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA_bagProp, RobberASyncScene,
                        "enter_p_m_bag_var22_arm_s", LoadDict(RobberACurrentSDDict), 1f, -1f, 0, 1148846080);
                    // The cabinet's clip name is built from the suffix. For example, model
                    // ch_prop_ch_sec_cabinet_01e gives enter_ch_prop_ch_sec_cabinet_01def from the
                    // pattern_02 dictionary.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberASyncScene,
                        "enter_ch_prop_ch_sec_cabinet_01" + RobberACurrentLockBoxType,
                        LoadDict(RobberACurrentSDDict), 1f, -1f, 0, 1148846080);

                    // Lockbox 1, stage 1 and RobberAInitialAnimDone true record that the enter
                    // part has begun.
                    RobberACurrentLockbox = 1;
                    RobberACurrentLockboxStage = 1;
                    RobberAInitialAnimDone = true;

                    // CheckCrate ends SafetyDepositBoxes for a robber when that robber's scene
                    // phase reaches 1.
                    RobberACurrentType = LootType.SafetyDepositBoxes;
                    RobberARobbing = true;
                    // RobberACurrentValualabe must index an existing entry of Crate_Valuables. The
                    // entry is marked robbed, and its blip made fully transparent, when the drill
                    // starts rather than when it ends.
                    Crate_Valuables[RobberACurrentValualabe].IsRobbed = true;
                    Crate_Valuables[RobberACurrentValualabe].LootBlip.Alpha = 0;
                }

                // Robber A jewel cabinet: RobberACuttingStage restarts at 0, and the cabinet is
                // kept in RobberARobbingProp.
                if (type == LootType.JewelStoreCabinet)
                {
                    RobberACuttingStage = 0;
                    RobberACurrentType = LootType.JewelStoreCabinet;
                    RobberARobbingProp = P;
                    RobberARobbing = true;
                }

                // Robber A painting: the painting is stored in RobberA_CurrentPaintingNew, and no
                // scene starts here.
                if (type == LootType.Painting)
                {
                    RobberACurrentType = LootType.Painting;
                    RobberA_CurrentPaintingNew = P;
                    RobberARobbing = true;
                }
            }

            #endregion


            #region RobberBRoboberHandler

            // Robber B: the same branches as robber A, written to robber B's fields and
            // RobberBSyncScene, so robber B's grab never touches robber A's or the player's scene.
            if (Ped == RobberB)
            {
                // Robber B's previous held item and bag are deleted before any branch.
                if (RobberB_HoldingLootProp != null)
                    RobberB_HoldingLootProp.Delete();


                if (RobberB_bagProp != null)
                    RobberB_bagProp.Delete();

                // Robber B cash trolley: the player's trolley set-up on RobberBSyncScene, with a
                // bag spawned at robber B.
                if (type == LootType.Trolly_Cash)
                {
                    RobberBRobbing = true;
                    RobberB_bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), RobberB.Position, false,
                        false);
                    RobberB_bagProp.IsCollisionEnabled = false;
                    RobberB_bagProp.IsInvincible = true;

                    RobberBSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);



                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberBSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);



                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB_bagProp, RobberBSyncScene,
                        "bag_intro", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberB, RobberBSyncScene,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberBSyncScene, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberBSyncScene,
                        "cart_cash_dissapear", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        16f, -16f, 0, 1148846080);


                    // RobberBSetRob lets CheckCrate give robber B the cash pile to hold, once.
                    RobberBSetRob = true;
                    RobberBCurrentType = LootType.Trolly_Cash;
                }

                // Robber B gold trolley: CheckCrate gives the gold bar to hold.
                if (type == LootType.Trolly_Gold)
                {
                    RobberBRobbing = true;


                    if (RobberB_HoldingLootProp != null)
                        RobberB_HoldingLootProp.Delete();


                    if (RobberB_bagProp != null)
                        RobberB_bagProp.Delete();

                    RobberB_bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), RobberB.Position, false,
                        false);
                    RobberB_bagProp.IsCollisionEnabled = false;
                    RobberB_bagProp.IsInvincible = true;

                    RobberBSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberBSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);



                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB_bagProp, RobberBSyncScene,
                        "bag_intro", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberB, RobberBSyncScene,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberBSyncScene, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberBSyncScene,
                        "cart_cash_dissapear", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        16f, -16f, 0, 1148846080);


                    RobberBSetRob = true;
                    RobberBCurrentType = LootType.Trolly_Gold;
                }

                // Robber B diamond trolley: CheckCrate gives the diamond box to hold.
                if (type == LootType.Trolly_Diamonds)
                {
                    RobberBRobbing = true;


                    if (RobberB_HoldingLootProp != null)
                        RobberB_HoldingLootProp.Delete();


                    if (RobberB_bagProp != null)
                        RobberB_bagProp.Delete();

                    RobberB_bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), RobberB.Position, false,
                        false);
                    RobberB_bagProp.IsCollisionEnabled = false;
                    RobberB_bagProp.IsInvincible = true;

                    RobberBSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberBSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);



                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB_bagProp, RobberBSyncScene,
                        "bag_intro", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberB, RobberBSyncScene,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberBSyncScene, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberBSyncScene,
                        "cart_cash_dissapear", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        16f, -16f, 0, 1148846080);

                    RobberBSetRob = true;
                    RobberBCurrentType = LootType.Trolly_Diamonds;
                }

                // Robber B cash table: stage flag and timer restart, and the table is kept in
                // RobberBRobbingProp.
                if (type == LootType.CP_Cash)
                {
                    RobberBFirstAnim = false;
                    RobberBRobbing = true;

                    RobberBRobTimer = 0;

                    RobberB_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberB.Position,
                        false, false);
                    RobberB_bagProp.IsCollisionEnabled = false;
                    RobberB_bagProp.IsInvincible = true;

                    RobberBRobbingProp = P;

                    RobberBSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberBSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB_bagProp, RobberBSyncScene,
                        "enter_bag", LoadDict("anim@scripted@heist@ig1_table_grab@cash@male@"), 1000f, -8f, -8f,
                        Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberB, RobberBSyncScene,
                        "anim@scripted@heist@ig1_table_grab@cash@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB, RobberBSyncScene, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@cash@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    RobberBSetRob = true;
                    RobberBCurrentType = LootType.CP_Cash;
                }

                // Robber B gold table: gold clip set on RobberBSyncScene.
                if (type == LootType.CP_Gold)
                {
                    RobberBFirstAnim = false;
                    RobberBRobbing = true;


                    RobberBRobTimer = 0;

                    RobberB_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberB.Position,
                        false, false);
                    RobberB_bagProp.IsCollisionEnabled = false;
                    RobberB_bagProp.IsInvincible = true;

                    RobberBRobbingProp = P;

                    RobberBSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberBSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB_bagProp, RobberBSyncScene,
                        "enter_bag", LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f,
                        Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberB, RobberBSyncScene,
                        "anim@scripted@heist@ig1_table_grab@gold@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB, RobberBSyncScene, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    RobberBSetRob = true;
                    RobberBCurrentType = LootType.CP_Gold;
                }

                // Robber B server stack: gold table clips. CheckCrate ends it at phase 1 of
                // RobberBSyncScene.
                if (type == LootType.M42_ServerStack)
                {
                    RobberBFirstAnim = false;
                    RobberBRobbing = true;

                    RobberBRobTimer = 0;

                    RobberB_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberB.Position,
                        false, false);
                    RobberB_bagProp.IsCollisionEnabled = false;
                    RobberB_bagProp.IsInvincible = true;

                    RobberBRobbingProp = P;

                    RobberBSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberBSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);


                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB_bagProp, RobberBSyncScene,
                        "enter_bag", LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f,
                        Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberB, RobberBSyncScene,
                        "anim@scripted@heist@ig1_table_grab@gold@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB, RobberBSyncScene, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    RobberBSetRob = true;
                    RobberBCurrentType = LootType.M42_ServerStack;
                }




                // Robber B deposit boxes: the same model table as robber A. For example, model 01h
                // gives pattern_03 and 'ghi'.
                if (type == LootType.SafetyDepositBoxes)
                {

                    RobberBCurrentLockBoxProp = P;
                    RobberBtimer = 0;


                    if (RobberB_HoldingLootProp != null)
                        RobberB_HoldingLootProp.Delete();


                    if (RobberB_bagProp != null)
                        RobberB_bagProp.Delete();

                    RobberB_HoldingLootProp = World.CreateProp(RequestModel("ch_prop_vault_drill_01a"),
                        RobberB.Position, false, false);
                    RobberB_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberB.Position,
                        false, false);
                    RobberB_bagProp.IsCollisionEnabled = false;
                    RobberB_bagProp.IsInvincible = true;

                    // If no model matches, pattern_01 stays and RobberBCurrentLockBoxType keeps
                    // its earlier value.
                    RobberBCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01a"))
                    {
                        RobberBCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                        RobberBCurrentLockBoxType = "abc";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01b"))
                    {
                        RobberBCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                        RobberBCurrentLockBoxType = "abc";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01c"))
                    {
                        RobberBCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                        RobberBCurrentLockBoxType = "abc";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01d"))
                    {
                        RobberBCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_01@male@";
                        RobberBCurrentLockBoxType = "def";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01e"))
                    {
                        RobberBCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_01@male@";
                        RobberBCurrentLockBoxType = "def";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01f"))
                    {
                        RobberBCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_01@male@";
                        RobberBCurrentLockBoxType = "def";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01g"))
                    {
                        RobberBCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@";
                        RobberBCurrentLockBoxType = "ghi";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01h"))
                    {
                        RobberBCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@";
                        RobberBCurrentLockBoxType = "ghi";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01i"))
                    {
                        RobberBCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@";
                        RobberBCurrentLockBoxType = "ghi";
                    }

                    // Robber B's cabinet heading is kept and used for the scene.
                    RobberBCurrentLootBoxRotation = Rot.Z;
                    LoadDict(RobberBCurrentSDDict);
                    RobberBSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberB, RobberBSyncScene,
                        LoadDict(RobberBCurrentSDDict), "enter", 3000f, -2f, 128, 0, 1148846080, 0);
                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberBSyncScene,
                        Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberBSyncScene));
                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberBSyncScene, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB, RobberBSyncScene, "enter",
                        LoadDict(RobberBCurrentSDDict), 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB_HoldingLootProp, RobberBSyncScene,
                        "enter_ch_prop_vault_drill_01a", LoadDict(RobberBCurrentSDDict), 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB_bagProp, RobberBSyncScene,
                        "enter_p_m_bag_var22_arm_s", LoadDict(RobberBCurrentSDDict), 1f, -1f, 0, 1148846080);
                    // The cabinet clip name is enter_ch_prop_ch_sec_cabinet_01 followed by robber
                    // B's suffix.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberBSyncScene,
                        "enter_ch_prop_ch_sec_cabinet_01" + RobberBCurrentLockBoxType,
                        LoadDict(RobberBCurrentSDDict), 1f, -1f, 0, 1148846080);

                    // Lockbox and stage start at 1 for robber B.
                    RobberBCurrentLockbox = 1;
                    RobberBCurrentLockboxStage = 1;
                    RobberBInitialAnimDone = true;
                    RobberBCurrentType = LootType.SafetyDepositBoxes;
                    RobberBRobbing = true;
                    // RobberBCurrentValualabe must index an existing entry of Crate_Valuables.
                    // That entry is marked robbed and its blip hidden at the start of the drill.
                    Crate_Valuables[RobberBCurrentValualabe].IsRobbed = true;
                    Crate_Valuables[RobberBCurrentValualabe].LootBlip.Alpha = 0;
                }

                // Robber B jewel cabinet: type, cabinet and busy flag only.
                if (type == LootType.JewelStoreCabinet)
                {
                    RobberBCurrentType = LootType.JewelStoreCabinet;
                    RobberBRobbingProp = P;
                    RobberBRobbing = true;
                }

                // Robber B painting: RobberBCuttingStage restarts at 0 before the painting is
                // recorded.
                if (type == LootType.Painting)
                {

                    RobberBCuttingStage = 0;
                    RobberBCurrentType = LootType.Painting;
                    RobberB_CurrentPaintingNew = P;
                    RobberBRobbing = true;
                }
            }

            #endregion




            #region RobberCRoboberHandler

            // Robber C: the same branches as robbers A and B, written to robber C's fields and
            // RobberCSyncScene.
            if (Ped == RobberC)
            {
                // Robber C's previous held item and bag are deleted before any branch.
                if (RobberC_HoldingLootProp != null)
                    RobberC_HoldingLootProp.Delete();


                if (RobberC_bagProp != null)
                    RobberC_bagProp.Delete();

                // Robber C cash trolley: the player's trolley set-up on RobberCSyncScene.
                if (type == LootType.Trolly_Cash)
                {
                    RobberCRobbing = true;
                    RobberC_bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), RobberC.Position, false,
                        false);
                    RobberC_bagProp.IsCollisionEnabled = false;
                    RobberC_bagProp.IsInvincible = true;

                    RobberCSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);



                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberCSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);



                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC_bagProp, RobberCSyncScene,
                        "bag_intro", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberC, RobberCSyncScene,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberCSyncScene, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberCSyncScene,
                        "cart_cash_dissapear", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        16f, -16f, 0, 1148846080);


                    // RobberCSetRob lets CheckCrate give robber C the cash pile to hold.
                    RobberCSetRob = true;
                    RobberCCurrentType = LootType.Trolly_Cash;
                }

                // Robber C gold trolley: same set-up as the cash trolley, plus an on-screen
                // notification.
                if (type == LootType.Trolly_Gold)
                {
                    // This notification is shown each time robber C starts a gold trolley; the
                    // diamond branch shows its own.
                    GTA.UI.Notification.Show("Call Robber C loot Found Gold");
                    RobberCRobbing = true;


                    if (RobberC_HoldingLootProp != null)
                        RobberC_HoldingLootProp.Delete();


                    if (RobberC_bagProp != null)
                        RobberC_bagProp.Delete();

                    RobberC_bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), RobberC.Position, false,
                        false);
                    RobberC_bagProp.IsCollisionEnabled = false;
                    RobberC_bagProp.IsInvincible = true;

                    RobberCSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberCSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);



                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC_bagProp, RobberCSyncScene,
                        "bag_intro", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberC, RobberCSyncScene,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberCSyncScene, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberCSyncScene,
                        "cart_cash_dissapear", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        16f, -16f, 0, 1148846080);


                    RobberCSetRob = true;
                    RobberCCurrentType = LootType.Trolly_Gold;
                }

                // Robber C diamond trolley: same set-up, with its own notification.
                if (type == LootType.Trolly_Diamonds)
                {
                    // Shown each time robber C starts a diamond trolley.
                    GTA.UI.Notification.Show("Call Robber C loot Found Diamonds");
                    RobberCRobbing = true;


                    if (RobberC_HoldingLootProp != null)
                        RobberC_HoldingLootProp.Delete();


                    if (RobberC_bagProp != null)
                        RobberC_bagProp.Delete();

                    RobberC_bagProp = World.CreateProp(RequestModel("hei_p_m_bag_var22_arm_s"), RobberC.Position, false,
                        false);
                    RobberC_bagProp.IsCollisionEnabled = false;
                    RobberC_bagProp.IsInvincible = true;

                    RobberCSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberCSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);



                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC_bagProp, RobberCSyncScene,
                        "bag_intro", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        1000f, -8f, -8f, Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberC, RobberCSyncScene,
                        "anim@heists@ornate_bank@grab_cash", "intro", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberCSyncScene, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberCSyncScene,
                        "cart_cash_dissapear", LoadDict("anim@heists@ornate_bank@grab_cash"),
                        16f, -16f, 0, 1148846080);

                    RobberCSetRob = true;
                    RobberCCurrentType = LootType.Trolly_Diamonds;
                }

                // Robber C cash table: stage flag and timer restart, and the table is kept in
                // RobberCRobbingProp.
                if (type == LootType.CP_Cash)
                {
                    RobberCFirstAnim = false;
                    RobberCRobbing = true;

                    RobberCRobTimer = 0;

                    RobberC_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberC.Position,
                        false, false);
                    RobberC_bagProp.IsCollisionEnabled = false;
                    RobberC_bagProp.IsInvincible = true;

                    RobberCRobbingProp = P;

                    RobberCSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);

                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberCSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC_bagProp, RobberCSyncScene,
                        "enter_bag", LoadDict("anim@scripted@heist@ig1_table_grab@cash@male@"), 1000f, -8f, -8f,
                        Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberC, RobberCSyncScene,
                        "anim@scripted@heist@ig1_table_grab@cash@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC, RobberCSyncScene, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@cash@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    RobberCSetRob = true;
                    RobberCCurrentType = LootType.CP_Cash;
                }

                // Robber C gold table: gold clip set on RobberCSyncScene.
                if (type == LootType.CP_Gold)
                {
                    RobberCFirstAnim = false;
                    RobberCRobbing = true;


                    RobberCRobTimer = 0;

                    RobberC_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberC.Position,
                        false, false);
                    RobberC_bagProp.IsCollisionEnabled = false;
                    RobberC_bagProp.IsInvincible = true;

                    RobberCRobbingProp = P;

                    RobberCSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberCSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC_bagProp, RobberCSyncScene,
                        "enter_bag", LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f,
                        Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberC, RobberCSyncScene,
                        "anim@scripted@heist@ig1_table_grab@gold@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC, RobberCSyncScene, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    RobberCSetRob = true;
                    RobberCCurrentType = LootType.CP_Gold;
                }

                // Robber C server stack: gold table clips. CheckCrate ends it at phase 1 of
                // RobberCSyncScene.
                if (type == LootType.M42_ServerStack)
                {
                    RobberCFirstAnim = false;
                    RobberCRobbing = true;

                    RobberCRobTimer = 0;

                    RobberC_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberC.Position,
                        false, false);
                    RobberC_bagProp.IsCollisionEnabled = false;
                    RobberC_bagProp.IsInvincible = true;

                    RobberCRobbingProp = P;

                    RobberCSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);


                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, RobberCSyncScene, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, true);


                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC_bagProp, RobberCSyncScene,
                        "enter_bag", LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f,
                        Rot.Z + 180, 1148846080, 0);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberC, RobberCSyncScene,
                        "anim@scripted@heist@ig1_table_grab@gold@male@", "enter", 1000f, -4f, 128, 0, 1148846080, 0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC, RobberCSyncScene, "enter",
                        LoadDict("anim@scripted@heist@ig1_table_grab@gold@male@"), 1000f, -8f, -8f, Rot.Z + 180,
                        1148846080, 0);

                    RobberCSetRob = true;
                    RobberCCurrentType = LootType.M42_ServerStack;
                }




                // Robber C deposit boxes: drill and bag held by robber C, with the same
                // model-to-dictionary table as the other robbers.
                if (type == LootType.SafetyDepositBoxes)
                {
                    RobberCCurrentLockBoxProp = P;
                    RobberCtimer = 0;


                    if (RobberC_HoldingLootProp != null)
                        RobberC_HoldingLootProp.Delete();


                    if (RobberC_bagProp != null)
                        RobberC_bagProp.Delete();

                    RobberC_HoldingLootProp = World.CreateProp(RequestModel("ch_prop_vault_drill_01a"),
                        RobberC.Position, false, false);
                    RobberC_bagProp = World.CreateProp(RequestModel("h4_p_h4_m_bag_var22_arm_s"), RobberC.Position,
                        false, false);
                    RobberC_bagProp.IsCollisionEnabled = false;
                    RobberC_bagProp.IsInvincible = true;

                    // pattern_01 is the default, and the suffix keeps its earlier value if no
                    // model matches.
                    RobberCCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01a"))
                    {
                        RobberCCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                        RobberCCurrentLockBoxType = "abc";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01b"))
                    {
                        RobberCCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                        RobberCCurrentLockBoxType = "abc";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01c"))
                    {
                        RobberCCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_01@lockbox_01@male@";
                        RobberCCurrentLockBoxType = "abc";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01d"))
                    {
                        RobberCCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_01@male@";
                        RobberCCurrentLockBoxType = "def";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01e"))
                    {
                        RobberCCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_01@male@";
                        RobberCCurrentLockBoxType = "def";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01f"))
                    {
                        RobberCCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_01@male@";
                        RobberCCurrentLockBoxType = "def";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01g"))
                    {
                        RobberCCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@";
                        RobberCCurrentLockBoxType = "ghi";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01h"))
                    {
                        RobberCCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@";
                        RobberCCurrentLockBoxType = "ghi";
                    }

                    if (P.Model == RequestModel("ch_prop_ch_sec_cabinet_01i"))
                    {
                        RobberCCurrentSDDict = "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@";
                        RobberCCurrentLockBoxType = "ghi";
                    }

                    RobberCCurrentLootBoxRotation = Rot.Z;
                    LoadDict(RobberCCurrentSDDict);
                    RobberCSyncScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, P.Position.X,
                        P.Position.Y, P.Position.Z, 0, 0, Rot.Z, 2);

                    Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, RobberC, RobberCSyncScene,
                        LoadDict(RobberCCurrentSDDict), "enter", 3000f, -2f, 128, 0, 1148846080, 0);
                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberCSyncScene,
                        Function.Call<int>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberCSyncScene));
                    Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, RobberCSyncScene, 0.0);

                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC, RobberCSyncScene, "enter",
                        LoadDict(RobberCCurrentSDDict), 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC_HoldingLootProp, RobberCSyncScene,
                        "enter_ch_prop_vault_drill_01a", LoadDict(RobberCCurrentSDDict), 1f, -1f, 0, 1148846080);
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC_bagProp, RobberCSyncScene,
                        "enter_p_m_bag_var22_arm_s", LoadDict(RobberCCurrentSDDict), 1f, -1f, 0, 1148846080);
                    // The cabinet clip name is enter_ch_prop_ch_sec_cabinet_01 followed by robber
                    // C's suffix.
                    Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, P, RobberCSyncScene,
                        "enter_ch_prop_ch_sec_cabinet_01" + RobberCCurrentLockBoxType,
                        LoadDict(RobberCCurrentSDDict), 1f, -1f, 0, 1148846080);

                    RobberCCurrentLockbox = 1;
                    RobberCCurrentLockboxStage = 1;
                    RobberCInitialAnimDone = true;
                    RobberCCurrentType = LootType.SafetyDepositBoxes;
                    RobberCRobbing = true;
                    // RobberCCurrentValualabe must index an existing entry of Crate_Valuables; it
                    // is marked robbed at the start of the drill.
                    Crate_Valuables[RobberCCurrentValualabe].IsRobbed = true;
                    Crate_Valuables[RobberCCurrentValualabe].LootBlip.Alpha = 0;
                }

                // Robber C jewel cabinet: type, cabinet and busy flag only.
                if (type == LootType.JewelStoreCabinet)
                {
                    RobberCCurrentType = LootType.JewelStoreCabinet;
                    RobberCRobbingProp = P;
                    RobberCRobbing = true;
                }

                // Robber C painting: RobberCCuttingStage restarts at 0 before the painting is
                // recorded.
                if (type == LootType.Painting)
                {
                    RobberCCuttingStage = 0;

                    RobberCCurrentType = LootType.Painting;
                    RobberC_CurrentPaintingNew = P;
                    RobberCRobbing = true;
                }
            }

            #endregion
        }
        //the per-frame step of the robbery a ped is in, after RobCrate started it
        public static void CheckCrate(Ped Ped, Lootable Crate, Vector3 Pos, Vector3 Rot, LootType type)
        {
            // Jewel cabinets are handled for every ped here, before the player and robber split.
            if (type == LootType.JewelStoreCabinet)
            {
                // A Model built from a name is compared with the cabinet's model. Each of the four
                // start models calls its own smash routine with the ped and the loot prop.
                if (Crate.Loot.Model == new Model("des_jewel_cab2_start")) jewelcabsmash(Ped, Crate.Loot);
                if (Crate.Loot.Model == new Model("des_jewel_cab3_start")) jewelcabsmash2(Ped, Crate.Loot);
                if (Crate.Loot.Model == new Model("des_jewel_cab4_start")) jewelcabsmash3(Ped, Crate.Loot);
                if (Crate.Loot.Model == new Model("des_jewel_cab_start")) jewelcabsmash4(Ped, Crate.Loot);
                // Returning here means no pay or scene check below runs for jewel cabinets. A
                // cabinet whose model is none of the four gets no call at all.
                return;
            }

            //the loot a trolley's grab takes in hand
            Model model = new Model("ch_prop_20dollar_pile_01a");
            // The cash pile is the default. Gold, diamonds and coke overwrite it, and the model is
            // used only on the trolley paths below.
            if (type == LootType.Trolly_Gold) model = new Model("ch_prop_gold_bar_01a");
            if (type == LootType.Trolly_Diamonds) model = new Model("ch_prop_vault_dimaondbox_01a");
            if (type == LootType.Trolly_Coke) model = new Model("imp_prop_impexp_coke_pile");

            // Player branch: trolleys go into the idle here, tables, plates, drives and crates end
            // here, and the dryer and M42 cabinet are handed to their own routines.
            if (Ped == Game.Player.Character)
            {
                // The dryer is only advanced when RobCrate has made a CurrentWashDryer.
                if (type == LootType.CashDryer && CurrentWashDryer != null)
                {
                    // WashMachMethod advances the dryer grab with this crate on each call.
                    CurrentWashDryer.WashMachMethod(Crate);
                    //the grab has ended: paid once, as a table is
                    if (!PlayingAnim)
                    {
                        // Pay uses Heist_Average_Pay / 55 and / 35. For example, 110000 gives 2000
                        // and 3142, because 110000 / 35 = 3142.86 and the int cast truncates.
                        AddCash(Ped, (int)(Heist_Average_Pay / 55f), (int)(Heist_Average_Pay / 35f));
                    }
                }

                // The M42 cabinet is passed on each call with its loot prop.
                if (type == LootType.M42_JewelCabinet)
                {
                    // RobAOSCase receives the prop, not the ped.
                    RobAOSCase(Crate.Loot);
                }

                // This relies on LootType's declared order: types declared before CP_Cash are
                // treated as trolleys.
                if (type < LootType.CP_Cash)
                {
                    //trolley intro started: idle after it until the player taps attack
                    if (SetRob && !PlayingCashGrabIdle)
                    {
                        // The grab item is spawned hidden at the ped with no collision, using the
                        // model chosen above.
                        MoneyProp = World.CreateProp(RequestModel(model.Hash), Ped.Position, false, false);
                        MoneyProp.IsVisible = false;
                        MoneyProp.IsCollisionEnabled = false;
                        MoneyProp.IsInvincible = true;
                        // CashCount restarts at 0 for the new trolley.
                        CashCount = 0f;
                        // IdleScene takes Scene1's id. PlayingCashGrabIdle then stops this block
                        // from running again while SetRob is still true.
                        IdleScene = Scene1;
                        PlayingCashGrabIdle = true;
                    }
                }

                // Table, plate, drive, server stack and wooden crate grabs end in this block.
                if (type == LootType.CP_Cash || type == LootType.CP_Gold || type == LootType.M42_ServerStack || type == LootType.LootBox_Plates ||
                    type == LootType.LootBox_HDD || type == LootType.Server_HDD || type == LootType.WoodCrate)
                {
                    //the wooden crate plays no scene, it counts down
                    if (type == LootType.WoodCrate) PlayerGrabLootDelayStop -= 1f;

                    // Scene types end when Scene1's phase reaches 1, while the wooden crate ends
                    // when its counter reaches 0. Requiring SetRob means a finished grab is not
                    // paid twice.
                    if (SetRob && (type == LootType.WoodCrate ? PlayerGrabLootDelayStop <= 0f : Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, Scene1) >= 1f))
                    {
                        // Clearing SetRob first means later calls skip this block for the rest of
                        // the grab.
                        SetRob = false;
                        // Same pay bounds as the dryer, e.g. 2000 and 3142 for a Heist_Average_Pay
                        // of 110000.
                        AddCash(Ped, (int)(Heist_Average_Pay / 55f), (int)(Heist_Average_Pay / 35f));
                        if (MoneyProp != null) MoneyProp.Delete();
                        if (bagProp != null) bagProp.Delete();
                        // The bag goes back on the player once the animated bag prop is gone.
                        SetBagOn();
                        // Clearing all tasks takes the player out of the synchronized scene.
                        Ped.Task.ClearAll();
                        // The camera made by CreateCamera in RobCrate is removed here.
                        DeleteCamera();
                        // GotValuables marks the crate as already looted.
                        Crate.GotValuables = true;
                        // PlayingAnim false marks the player as free again.
                        PlayingAnim = false;
                    }
                }
                // The player never reaches the robber steps below.
                return;
            }

            //robbers: RobCrate started a trolley or a table; a trolley's grab is counted in CheckRobberyAnimations while
            //the robber holds its loot, as the player's is with MoneyProp, and a table is paid here
            if (type < LootType.CP_Safe && (Ped == RobberA ? RobberASetRob : Ped == RobberB ? RobberBSetRob : RobberCSetRob))
            {
                // In the condition above, a ped that is neither RobberA nor RobberB reads
                // RobberCSetRob, so it is handled as robber C.
                Prop LootProp = null;
                // Trolley types get an item to hold. Other types in range are paid at once.
                if (type < LootType.CP_Cash)
                {
                    // The held item is visible, unlike the player's hidden MoneyProp, and has
                    // collision off.
                    LootProp = World.CreateProp(RequestModel(model.Hash), Ped.Position, false, false);
                    LootProp.IsCollisionEnabled = false;
                    LootProp.IsInvincible = true;
                }
                else
                {
                    // Pay for a robber's table, using the same bounds as the player's.
                    AddCash(Ped, (int)(Heist_Average_Pay / 55f), (int)(Heist_Average_Pay / 35f));
                }
                // Clearing the robber's start flag makes this block run once per grab. For tables
                // the held field becomes null.
                if (Ped == RobberA)
                {
                    RobberASetRob = false;
                    RobberA_HoldingLootProp = LootProp;
                }
                if (Ped == RobberB)
                {
                    RobberBSetRob = false;
                    RobberB_HoldingLootProp = LootProp;
                }
                if (Ped == RobberC)
                {
                    RobberCSetRob = false;
                    RobberC_HoldingLootProp = LootProp;
                }
            }

            //robbers: server stack and deposit box scenes end here, trolleys and tables in CheckRobberyAnimations
            if (type == LootType.M42_ServerStack || type == LootType.SafetyDepositBoxes)
            {
                // Picks the robber's scene id; a ped other than A or B reads RobberCSyncScene.
                int Scene = Ped == RobberA ? RobberASyncScene : Ped == RobberB ? RobberBSyncScene : RobberCSyncScene;
                // Phase 1 is the scene's end. Until then, each call does nothing for these types.
                if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, Scene) >= 1f)
                {
                    // The robber is paid with the same bounds as the player.
                    AddCash(Ped, (int)(Heist_Average_Pay / 55f), (int)(Heist_Average_Pay / 35f));
                    // The crate is marked looted only when the scene ends.
                    Crate.GotValuables = true;
                    // Clearing tasks takes the robber out of the scene.
                    Ped.Task.ClearAll();
                    // The robber's drill or held item and bag are deleted, and its robbing flag is
                    // cleared.
                    if (Ped == RobberA)
                    {
                        if (RobberA_HoldingLootProp != null) RobberA_HoldingLootProp.Delete();
                        if (RobberA_bagProp != null) RobberA_bagProp.Delete();
                        // RobberARobbing false marks robber A as no longer robbing.
                        RobberARobbing = false;
                    }
                    if (Ped == RobberB)
                    {
                        if (RobberB_HoldingLootProp != null) RobberB_HoldingLootProp.Delete();
                        if (RobberB_bagProp != null) RobberB_bagProp.Delete();
                        RobberBRobbing = false;
                    }
                    if (Ped == RobberC)
                    {
                        if (RobberC_HoldingLootProp != null) RobberC_HoldingLootProp.Delete();
                        if (RobberC_bagProp != null) RobberC_bagProp.Delete();
                        RobberCRobbing = false;
                    }
                }
            }
        }
    }
}
