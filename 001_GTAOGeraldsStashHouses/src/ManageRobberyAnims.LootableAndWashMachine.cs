/*
 * Spawns and tracks the props, peds and vehicles of a stash-house robbery, and plays the cash grab
 * from a dryer as a step-by-step animation. Lootable records one loot prop, the props and blip
 * tied to it, and whether it is robbed or has paid out. ObjectPlacementMap loads a model from
 * stored hashes and spawns a frozen, invincible ped, vehicle or prop at a saved position with the
 * stored settings. WashMachCashGrab is a state machine. Its first call walks the player to the
 * dryer and plays the entry scene. Later calls run the tap-to-speed-up grab loop and, once it
 * ends, play the exit scene, restore control and mark the Lootable as paid out.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using SmartAIGuards;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Xml.Serialization;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        /// <summary>
        /// Holds one lootable object. Which constructor is used decides which of Holder or
        /// SecondaryLoot is filled. Props that are not passed in stay null until they are set
        /// through their properties.
        /// </summary>
        public class Lootable
        {
            /// <summary>
            /// Leaves every prop and the blip null and LootType at its default. Set Loot before
            /// reading Position or Rotation, because both read from it.
            /// </summary>
            public Lootable()
            {
            }
            /// <summary>
            /// The simplest loot form: one prop, its blip and the starting robbed flag, with no
            /// holder or secondary props.
            /// </summary>
            public Lootable(LootType T, Prop L, Blip B, bool R)
            {
                LootType = T;
                Loot = L;
                LootBlip = B;
                IsRobbed = R;
            }
            /// <summary>
            /// Adds the prop that the main loot sits in or on, stored as Holder.
            /// </summary>
            public Lootable(LootType T, Prop L, Prop H, Blip B, bool R)
            {
                LootType = T;
                Loot = L;
                Holder = H;
                LootBlip = B;
                IsRobbed = R;
            }
            /// <summary>
            /// Keeps the given list as SecondaryLoot, replacing the empty list made by the field
            /// initializer. Passing null here leaves SecondaryLoot null instead of empty.
            /// </summary>
            public Lootable(LootType T, Prop L, List<Prop> GlassCutProps, Blip B, bool R)
            {
                LootType = T;
                Loot = L;
                SecondaryLoot = GlassCutProps;
                LootBlip = B;
                IsRobbed = R;
            }
            public LootType LootType { get; set; }
            public bool IsRobbed { get; set; }
            public Prop Loot { get; set; }
            public Prop FakeCabinet { get; set; }
            public Prop Cabinet { get; set; }
            public Prop Holder { get; set; }
            public Blip LootBlip { get; set; }
            /// <summary>
            /// Starts as an empty list, so code that walks it needs no null check unless the
            /// glass-cut constructor was given null.
            /// </summary>
            public List<Prop> SecondaryLoot = new List<Prop>();
            public Prop GlassCut { get; set; }
            public Prop GlassDisplayCase { get; set; }
            /// <summary>
            /// Read live from the Loot prop on every access, so it follows the prop if it moves. It
            /// needs Loot to be non-null.
            /// </summary>
            public Vector3 Position => Loot.Position;
            public Vector3 Rotation => Loot.Rotation;
            /// <summary>
            /// Set to true by WashMachMethod when the dryer grab finishes. It is separate from
            /// IsRobbed.
            /// </summary>
            public bool GotValuables { get; set; }
        }
        public partial class ObjectPlacementMap
        {
            /// <summary>
            /// Flags read by the code that manages placed objects. Nothing here checks them.
            /// </summary>
            public bool CannotBeDeleted { get; set; }

            public bool CannotBeSpawned { get; set; }
            /// <summary>
            /// Set to 100 by CreateObjatCoords once an entity has been created.
            /// </summary>
            public float SpawnDist;
            public Ped GunnerPed { get; set; }

            public Prop MainProp { get; set; }
            /// <summary>
            /// Requests the model by raw hash and keeps calling Yield until it loads, but only when
            /// the model exists in the game archives and is valid. Otherwise it releases the
            /// request and returns the unloaded model, so callers must check IsValid or IsPed
            /// themselves.
            /// </summary>
            public Model RequestModel(int Name)
            {
                var Model = new Model(Name);
                Model.Request(50);
                if (Model.IsInCdImage && Model.IsValid)
                {
                    while (!Model.IsLoaded) Yield();
                    return Model;
                }
                else
                {
                    Model.MarkAsNoLongerNeeded();
                    return Model;
                }
            }
            /// <summary>
            /// Does the same as the int overload but for a vehicle hash, with a larger Request
            /// argument of 250.
            /// </summary>
            public Model RequestModel(VehicleHash Name)
            {
                var Model = new Model(Name);
                Model.Request(250);
                if (Model.IsInCdImage && Model.IsValid)
                {
                    while (!Model.IsLoaded) Yield();
                    return Model;
                }
                else
                {
                    Model.MarkAsNoLongerNeeded();
                    return Model;
                }
            }
            public Entity Entity { get; set; }
            public Vehicle Veh { get; set; }
            public Prop Prop { get; set; }
            public Ped Ped { get; set; }
            public bool PlacedObj { get; set; }
            public Blip Blip { get; set; }
            public int Hash { get; set; }
            public Vector3 Position { get; set; }

            public Vector3 Rotation { get; set; }

            public uint Inputtedhash { get; set; }
            public int Health { get; set; }
            public int Armour { get; set; }

            public string Scenario { get; set; }
            public string AnimDict { get; set; }
            public string AnimName { get; set; }

            /// <summary>
            /// Builds the model in the form that matches Type and loads it only in that branch. The
            /// three if blocks are exclusive, so a failed ped request never tries vehicle or prop.
            /// On failure the request is released and the unloaded model is returned, whose IsPed
            /// or IsVehicle then reads false in CreateObjatCoords.
            /// </summary>
            public Model RequestModel(uint Name, ObjectType Type)
            {
                var Model = new Model((int)Name);
                if (Type == (ObjectType.Ped))
                {
                    Model = new Model((PedHash)Name);
                    Model.Request(50);
                    if (Model.IsInCdImage && Model.IsValid)
                    {
                        while (!Model.IsLoaded) Yield();
                        return Model;
                    }
                    Model.MarkAsNoLongerNeeded();
                }
                if (Type == (ObjectType.Vehicle))
                {
                    Model = new Model((VehicleHash)Name);
                    Model.Request(50);
                    if (Model.IsInCdImage && Model.IsValid)
                    {
                        while (!Model.IsLoaded) Yield();
                        return Model;
                    }
                    Model.MarkAsNoLongerNeeded();
                }
                if (Type == (ObjectType.Prop))
                {
                    Model = new Model((int)Name);
                    Model.Request(50);
                    if (Model.IsInCdImage && Model.IsValid)
                    {
                        while (!Model.IsLoaded) Yield();
                        return Model;
                    }
                    Model.MarkAsNoLongerNeeded();
                }
                return Model;
            }

            public VehicleColor Primary { get; set; }
            public VehicleColor Secondary { get; set; }
            public VehicleColor Pearlescent { get; set; }
            public int Livery { get; set; }
            public uint WeaponHash { get; set; }
            /// <summary>
            /// Picks the kind of entity from Inputtedhash. If it loads as a ped, a ped is made;
            /// else if it loads as a vehicle, a vehicle is made; otherwise a prop is made. In each
            /// branch a valid Hash takes priority over Inputtedhash as the model. The finished
            /// entity is frozen, invincible, has collision, has a LOD distance of 3000 and is
            /// marked as placed.
            /// </summary>
            public void CreateObjatCoords()
            {
                // Each test calls RequestModel, so a prop hash is requested as a ped and then as a
                // vehicle before it reaches the prop branch.
                if (RequestModel(Inputtedhash, ObjectType.Ped).IsPed)
                {
                    // RequestModel(Hash) is called once for the test and again for the create
                    // call. The second call finds the model already loaded.
                    if (RequestModel(Hash).IsValid)
                    {
                        Entity = World.CreatePed(RequestModel(Hash), Position, Rotation.Z);
                    }
                    else
                        Entity = World.CreatePed(RequestModel(Inputtedhash, ObjectType.Ped), Position, Rotation.Z);
                    if (Entity != null)
                    {
                        Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, Entity, true);
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, Entity, true);
                        // The cast is safe because this branch only runs for a model that reported
                        // IsPed.
                        Ped = (Ped)Entity;
                        if (!(WeaponHash == UInt64.MaxValue))
                        {
                            Ped.Weapons.Give((WeaponHash)WeaponHash, 9999, true, true);
                        }
                        // Health and Armour are copied as given, so a stored value of 0 gives a
                        // ped with no health or armour.
                        Ped.Health = (Health);
                        Ped.Armor = (Armour);
                        // The text "false" means no scenario. Any other value is passed to the
                        // game as the scenario name and played at the saved position and heading.
                        if (!(Scenario.Equals("false")))
                        {
                            Function.Call(GTA.Native.Hash.TASK_START_SCENARIO_AT_POSITION, Ped, Scenario, Position.X, Position.Y, Position.Z, Rotation.Z, 0, 0, true);
                        }
                        // Both the dictionary and the clip name must be something other than
                        // "None". The clip loops with no end time.
                        if (!(AnimDict.Equals("None")) && !(AnimName.Equals("None")))
                        {
                            Ped.Task.PlayAnimation(AnimDict, AnimName, 1.0f, -1, AnimationFlags.Loop);
                        }
                    }
                }
                else if (RequestModel(Inputtedhash, ObjectType.Vehicle).IsVehicle)
                {
                    if (RequestModel(Hash).IsValid)
                    {
                        Entity = World.CreateVehicle(RequestModel(Hash), Position, Rotation.Z);
                    }
                    else
                        Entity = World.CreateVehicle(RequestModel(Inputtedhash, ObjectType.Vehicle), Position, Rotation.Z);
                    if (Entity != null)
                    {
                        Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, Entity, true);
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, Entity, true);
                        Vehicle ResultVeh = (Vehicle)Entity;
                        // Mod kit 0 must be set before the mod call on slot 48 below, which
                        // applies Livery.
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, ResultVeh.Handle, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_COLOURS, ResultVeh, (int)Primary, (int)Secondary);
                        // Pearlescent goes in the first extra-colour slot. The wheel colour is
                        // always set to 0.
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_EXTRA_COLOURS, ResultVeh, (int)Pearlescent, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, ResultVeh, 48, Livery, true);

                    }
                }
                else
                {
                    // Props use the full Rotation vector, not just the Z heading that peds and
                    // vehicles get.
                    if (RequestModel(Hash).IsValid)
                    {
                        Entity = World.CreateProp(RequestModel(Hash), Position, Rotation, true, false);
                    }
                    else
                        Entity = World.CreateProp(RequestModel(Inputtedhash, ObjectType.Prop), Position, Rotation, true, false);
                    // Puts the prop back on Position and Rotation after it is created, then
                    // freezes it again. Any exception, such as Entity being null after a failed
                    // create, is swallowed, so the prop branch never throws out of this method.
                    try
                    {
                        Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, Entity, true);
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, Entity, true);
                        Entity.Position = Position;
                        Entity.Rotation = Rotation;
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, Entity, true);
                    }
                    catch
                    {
                    }
                }
                // Runs for all three kinds. PlacedObj is only set when an entity really exists, so
                // a failed spawn leaves it false.
                if (Entity != null)
                {
                    Function.Call(GTA.Native.Hash.SET_ENTITY_COLLISION, Entity, true, true);
                    // Only props are frozen again here. Peds and vehicles were already frozen in
                    // their own branches.
                    if (!Entity.Model.IsPed && !Entity.Model.IsVehicle)
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, Entity, true);
                    Entity.LodDistance = 3000;
                    SpawnDist = 100;
                    PlacedObj = true;
                }
            }
        }

        public partial class WashMachCashGrab
        {
            /// <summary>
            /// State of the grab. The value -1 means idle or finished, and the switch does nothing
            /// for it. The value 0 means set up and play the entry scene. The value 1 means run the
            /// tap-driven grab loop and finish.
            /// </summary>
            public int WashMachCase = -1;
            /// <summary>
            /// Set to false when a grab completes, after which WashMachMethod returns at once.
            /// </summary>
            public bool CanGrab = true;
            public int ReturnValue = 0;
            public int AnimID = 0;
            public float AnimPhase = 0.0f;
            /// <summary>
            /// clickyint counts recent taps, from 0 to 7, and picks the playback rate of the grab
            /// scene. clickytimer is the game time at which that count next drops by one.
            /// </summary>
            public int clickytimer = 0;
            public int clickyint = 0;
            /// <summary>
            /// Meant to be called again and again with the same dryer Lootable. Case 0 blocks
            /// inside its own Wait loops until the entry scene ends. Case 1 does one step of the
            /// grab per call until the grab clip finishes. The ordering matters: case 0 must run
            /// first, because it creates the scene, bag and money props that case 1 uses.
            /// </summary>
            public unsafe void WashMachMethod(Lootable DryerLoot)
            {
                if (!CanGrab)
                {
                    return;
                }

                switch (WashMachCase)
                {
                    case 0:
                        {
                            // Deletes any props left over from an earlier attempt before new ones
                            // are created.
                            CleanupWashMach();
                            Prop dryerProp = DryerLoot.Loot;
                            // Packs the dryer's position with its heading in W, so the money prop
                            // can be spawned facing the same way.
                            Pos = new Vector4(
                                dryerProp.Position.X,
                                dryerProp.Position.Y,
                                dryerProp.Position.Z,
                                dryerProp.Heading
                            );
                            WashMach = dryerProp;
                            WashMach.IsPositionFrozen = true;
                            // The money inside the dryer is attached with an offset of 0.2 back
                            // and 0.7 up from the dryer's origin. It is deleted when the grab clip
                            // ends.
                            WashMachDryerMoney = World.CreatePropNoOffset(RequestModel("m23_2_prop_m32_money_dry_01a"), new Vector3(Pos.X, Pos.Y, Pos.Z), new Vector3(0.0f, 0.0f, Pos.W), false);
                            WashMachDryerMoney.AttachTo(WashMach, new Vector3(0, -0.2f, 0.7f), new Vector3(0, 0, 0));
                            WashMachDryerMoney.IsPositionFrozen = true;
                            // Player control stays off through the whole scene and is only given
                            // back in the finish step of case 1.
                            Function.Call(Hash.SET_PLAYER_CONTROL, Game.Player, false);
                            LoadDict(AnimDict);
                            // Asks the game where and at what rotation the "enter" clip starts
                            // when it is played at the dryer's position and rotation. The player
                            // is slid there first, so the entry clip begins already lined up.
                            var AnimPos = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, LoadDict(AnimDict), "enter", WashMach.Position.X, WashMach.Position.Y,
                WashMach.Position.Z, WashMach.Rotation.X, WashMach.Rotation.Y
                , WashMach.Rotation.Z, 0.0f, 2);
                            var AnimRot = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, LoadDict(AnimDict), "enter", WashMach.Position.X, WashMach.Position.Y,
    WashMach.Position.Z, WashMach.Rotation.X, WashMach.Rotation.Y
    , WashMach.Rotation.Z, 0.0f, 2);
                            // The slide is recorded into a task sequence rather than given to the
                            // player directly. The sequence is then handed to the player and
                            // released, and the code waits until GET_SEQUENCE_PROGRESS reports -1,
                            // meaning no sequence is running.
                            int ID = 0;
                            Function.Call(Hash.OPEN_SEQUENCE_TASK, (void*)&ID);
                            Function.Call(Hash.TASK_PED_SLIDE_TO_COORD, 0, AnimPos.X, AnimPos.Y, AnimPos.Z, AnimRot.Z, 8f);
                            Function.Call(Hash.CLOSE_SEQUENCE_TASK, ID);
                            Function.Call(Hash.TASK_PERFORM_SEQUENCE, Game.Player.Character, ID);
                            Function.Call(Hash.CLEAR_SEQUENCE_TASK, (void*)&ID);
                            Wait(100);
                            while (!(Function.Call<int>(Hash.GET_SEQUENCE_PROGRESS, Game.Player.Character) == -1))
                                Wait(0);
                            LoadDict(AnimDict);
                            Game.Player.Character.Weapons.Select(WeaponHash.Unarmed);
                            HudandRadar(false, false);
                            // The bag is created hidden, with no collision and frozen. It is only
                            // shown after its clip has been started, so it does not appear at the
                            // player's feet first.
                            Bag = World.CreateProp(RequestModel("ch_p_m_bag_var02_arm_s"), Game.Player.Character.Position, false, false);
                            Bag.IsVisible = false;
                            Bag.IsCollisionEnabled = false;
                            Bag.IsPositionFrozen = true;
                            LooseMoney = World.CreateProp(RequestModel("m23_2_prop_m32_money_loose_01a"), Game.Player.Character.Position, false, false);
                            LooseMoney.IsVisible = true;
                            LooseMoney.IsCollisionEnabled = false;
                            LooseMoney.IsPositionFrozen = true;
                            // The loose money follows the player's right hand until the scene
                            // clips take it over.
                            LooseMoney.AttachTo(Game.Player.Character.Bones[Bone.PHRightHand], new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0, 0, 0));
                            // Every scene is placed at the dryer's position and rotation, so the
                            // player, dryer, bag and money clips share one origin and stay in
                            // sync.
                            AnimID = CreateSynchronizedScene(new Vector3(
                               WashMach.Position.X, WashMach.Position.Y, WashMach.Position.Z), new Vector3(
                               WashMach.Rotation.X, WashMach.Rotation.Y, WashMach.Rotation.Z));
                            TaskSynchronizedScene(Game.Player.Character, AnimID, LoadDict(AnimDict), "enter", 8f, 8f, 0, 0, 8f, 8192);
                            PlaySynchronizedEntityAnim(WashMach, AnimID, "enter_dryer", LoadDict(AnimDict), 1f, 1f, 0, 1f);
                            PlaySynchronizedEntityAnim(Bag, AnimID, "enter_bag", LoadDict(AnimDict), 1000f, 1000f, 0, 1000f);
                            PlaySynchronizedEntityAnim(LooseMoney, AnimID, "enter_dryermoney", LoadDict(AnimDict), 1000f, 1000f, 0, 1000f);
                            Bag.IsVisible = true;
                            // SetBagOff is called a tenth of the way into the entry scene. The
                            // grab scene only starts after the entry scene reaches phase 1.
                            while (GetSynchronizedScenePhase(AnimID) < 0.1)
                                Wait(0);

                            SetBagOff();

                            while (GetSynchronizedScenePhase(AnimID) < 1)
                                Wait(0);

                            LoadDict(AnimDict);
                            AnimID = CreateSynchronizedScene(new Vector3(
                               WashMach.Position.X, WashMach.Position.Y, WashMach.Position.Z), new Vector3(
                               WashMach.Rotation.X, WashMach.Rotation.Y, WashMach.Rotation.Z));
                            TaskSynchronizedScene(Game.Player.Character, AnimID, LoadDict(AnimDict), "grab", 8f, 8f, 0, 0, 8f, 8192);
                            PlaySynchronizedEntityAnim(WashMach, AnimID, "grab_dryer", LoadDict(AnimDict), 1f, 1f, 0, 1f);
                            PlaySynchronizedEntityAnim(Bag, AnimID, "grab_bag", LoadDict(AnimDict), 1000f, 1000f, 0, 1000f);
                            PlaySynchronizedEntityAnim(LooseMoney, AnimID, "grab_dryermoney", LoadDict(AnimDict), 1000f, 1000f, 0, 1000f);
                            // Moves the state machine into case 1. Because of the Wait loops
                            // above, this is reached only after the entry scene has finished.
                            WashMachCase = 1;
                            break;
                        }
                    case 1:
                        {
                            // The prompt is drawn every call while the grab runs, and it follows
                            // the last input method used.
                            if (Game.LastInputMethod == InputMethod.MouseAndKeyboard)
                                DisplayHelpTextThisFrame("Repeatedly tap ~INPUT_ATTACK~ to quickly grab the cash.");
                            else
                                DisplayHelpTextThisFrame("Repeatedly tap ~INPUT_FRONTEND_ACCEPT~ to quickly grab the cash.");
                            // If the player is not playing the "grab" clip, the grab scene is
                            // started again with the same four clips, so the loop keeps going.
                            if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Game.Player.Character, LoadDict(AnimDict), "grab", 3))
                            {
                                AnimID = CreateSynchronizedScene(new Vector3(
                               WashMach.Position.X, WashMach.Position.Y, WashMach.Position.Z), new Vector3(
                               WashMach.Rotation.X, WashMach.Rotation.Y, WashMach.Rotation.Z));
                                TaskSynchronizedScene(Game.Player.Character, AnimID, LoadDict(AnimDict), "grab", 8f, 8f, 0, 0, 8f, 8192);
                                PlaySynchronizedEntityAnim(WashMach, AnimID, "grab_dryer", LoadDict(AnimDict), 1f, 1f, 0, 1f);
                                PlaySynchronizedEntityAnim(Bag, AnimID, "grab_bag", LoadDict(AnimDict), 1000f, 1000f, 0, 1000f);
                                PlaySynchronizedEntityAnim(LooseMoney, AnimID, "grab_dryermoney", LoadDict(AnimDict), 1000f, 1000f, 0, 1000f);
                            }

                            if (Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Game.Player.Character, LoadDict(AnimDict), "grab", 3))
                            {
                                // A tap only counts while the count is below 7, so the count never
                                // goes above 7. Mouse and keyboard use CursorAccept, and other
                                // input uses FrontendAccept. Each tap also pushes the decay time
                                // 500 ms forward.
                                if (clickyint < 7)
                                {
                                    if (Game.LastInputMethod == InputMethod.MouseAndKeyboard)
                                    {
                                        if (Function.Call<bool>(Hash.IS_CONTROL_JUST_RELEASED, 2, (int)GTA.Control.CursorAccept))
                                        {
                                            clickyint = clickyint + 1;
                                            clickytimer = Game.GameTime + 500;
                                        }
                                    }
                                    else if (Function.Call<bool>(Hash.IS_CONTROL_JUST_RELEASED, 2, (int)GTA.Control.FrontendAccept))
                                    {
                                        clickyint = clickyint + 1;
                                        clickytimer = Game.GameTime + 500;
                                    }
                                }
                                // The count drops by one every 500 ms without a tap. For example,
                                // three quick taps make the count 3 and set the rate to 0.9. After
                                // the player stops, it falls to 2 (0.75) after 500 ms, to 1 (0.6)
                                // after 1000 ms and back to 0 (0.55) after 1500 ms.
                                if (clickyint > 0)
                                {
                                    if (Game.GameTime > clickytimer)
                                    {
                                        clickyint = clickyint - 1;
                                        clickytimer = Game.GameTime + 500;
                                    }
                                }
                                // Maps the tap count to a scene rate, rising from 0.55 at 0 taps
                                // through 1.0 at 4 taps to 1.32 at 7. The rate is only written
                                // when it differs from the current one, so nothing changes on
                                // frames where the count stays the same.
                                switch (clickyint)
                                {
                                    case 0:
                                        if (!(Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_RATE, AnimID) == 0.55f))
                                        {
                                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, AnimID, 0.55f);
                                        }
                                        else
                                            break;
                                        break;
                                    case 1:
                                        if (!(Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_RATE, AnimID) == 0.6f))
                                        {
                                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, AnimID, 0.6f);
                                        }
                                        else
                                            break;
                                        break;
                                    case 2:
                                        if (!(Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_RATE, AnimID) == 0.75f))
                                        {
                                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, AnimID, 0.75f);
                                        }
                                        else
                                            break;
                                        break;
                                    case 3:
                                        if (!(Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_RATE, AnimID) == 0.9f))
                                        {
                                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, AnimID, 0.9f);
                                        }
                                        else
                                            break;
                                        break;
                                    case 4:
                                        if (!(Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_RATE, AnimID) == 1.0f))
                                        {
                                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, AnimID, 1.0f);
                                        }
                                        else
                                            break;
                                        break;
                                    case 5:
                                        if (!(Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_RATE, AnimID) == 1.05f))
                                        {
                                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, AnimID, 1.05f);
                                        }
                                        else
                                            break;
                                        break;
                                    case 6:
                                        if (!(Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_RATE, AnimID) == 1.12f))
                                        {
                                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, AnimID, 1.12f);
                                        }
                                        else
                                            break;
                                        break;
                                    case 7:
                                        if (!(Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_RATE, AnimID) == 1.32f))
                                        {
                                            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, AnimID, 1.32f);
                                        }
                                        else
                                            break;
                                        break;
                                }                        
                            }
                            // Checked on every call, whether or not a tap was made. When the grab
                            // clip reaches the end, the state machine moves to the exit.
                            if(GetSynchronizedScenePhase(AnimID) >= 1)
                            {
                                // The money in the dryer is removed before the exit scene, so the
                                // drum looks empty while the player turns away.
                                WashMachDryerMoney.Delete();
                                WashMachDryerMoney = null;
                                AnimID = CreateSynchronizedScene(new Vector3(
                               WashMach.Position.X, WashMach.Position.Y, WashMach.Position.Z), new Vector3(
                               WashMach.Rotation.X, WashMach.Rotation.Y, WashMach.Rotation.Z));
                                TaskSynchronizedScene(Game.Player.Character, AnimID, LoadDict(AnimDict), "exit", 8f, 8f, 0, 0, 8f, 8192);
                                PlaySynchronizedEntityAnim(WashMach, AnimID, "exit_dryer", LoadDict(AnimDict), 1f, 1f, 0, 1f);
                                PlaySynchronizedEntityAnim(Bag, AnimID, "exit_bag", LoadDict(AnimDict), 1000f, 1000f, 0, 1000f);
                                PlaySynchronizedEntityAnim(LooseMoney, AnimID, "exit_dryermoney", LoadDict(AnimDict), 1000f, 1000f, 0, 1000f);
                                // The player's heading minus itself is 0, so the camera is turned
                                // to face straight along the player's heading with a level pitch.
                                GameplayCamera.RelativeHeading = Game.Player.Character.Heading - Game.Player.Character.Heading;
                                GameplayCamera.RelativePitch = 0.0f;
                                Wait(50);
                                // The method blocks here until the exit scene finishes. It then
                                // waits while WashMach is null before it freezes the dryer again.
                                while (GetSynchronizedScenePhase(AnimID) < 1)
                                    Wait(0);
                                while (WashMach == null)
                                    Wait(0);
                                WashMach.IsPositionFrozen = true;
                                LooseMoney.Delete();
                                // SetBagOn is called before the scene bag prop is deleted.
                                SetBagOn();
                                Bag.Delete();
                                // The player's scene ID is cleared to 0 after ownership of the
                                // scene is taken.
                                TakeOwnershipOfSynchronizedScene(AnimID);
                                AnimID = 0;
                                if (WashMachBlip != null)
                                {
                                    WashMachBlip.Delete();
                                    WashMachBlip = null;
                                }
                                // Control, tasks and HUD are restored only after every scene prop
                                // is gone, so the player gets control back with nothing still
                                // attached.
                                Function.Call(Hash.SET_PLAYER_CONTROL, Game.Player, true);
                                Game.Player.Character.Task.ClearAll();
                                HudandRadar(true, true);
                                // CanGrab set to false blocks any later call, and WashMachCase -1
                                // means idle. Together they make the dryer pay out only once,
                                // which GotValuables records on the Lootable.
                                CanGrab = false;
                                WashMachCase = -1;
                                DryerLoot.GotValuables = true;
                                CleanupWashMach();
                                PlayingAnim = false;
                            }
                            break;
                        }
                }
            }
            /// <summary>
            /// Deletes each of the three grab props that is not null. It does not set LooseMoney or
            /// Bag to null, so later checks still see the deleted references.
            /// </summary>
            public void CleanupWashMach()
            {
                if (WashMachDryerMoney != null)
                {
                    WashMachDryerMoney.Delete();
                }
                if (LooseMoney != null)
                {
                    LooseMoney.Delete();
                }
                if (Bag != null)
                {
                    Bag.Delete();
                }
            }
        }
    }
}
