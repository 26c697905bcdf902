/*
 * Holds placement records that spawn a ped, vehicle or prop from model hashes, a container that
 * spawns a list of them, and the stash-house records and enums that use them. Each
 * ObjectPlacementMap picks its kind from Inputtedhash and its model from Hash, falling back to
 * Inputtedhash. MissionOjects.CreateEntites deletes what each record last spawned, calls
 * CreateObjatCoords on every record, and re-applies stored positions. It then attaches children to
 * parents by matching EntityToAttachToHandle to EntityHandle and ends with a pass of native calls
 * over every spawned entity. StashHouseData groups one such set with a name, an owner, pursuing
 * vehicle models and two colours.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.NaturalMotion;
using GTA.UI;
using SmartAIGuards;

namespace GTAO_GeraldsStashHouses
{
    public partial class StashHouseScript : Script
    {
        /// <summary>
        /// Describes one object to spawn: its model hashes, where to put it, kind-specific settings
        /// such as weapon, health, scenario, animation, colours and livery, and how it attaches to
        /// another record. After spawning it keeps the live entity.
        /// </summary>
        public class ObjectPlacementMap
        {
            /// <summary>
            /// Set to 3500 by the ObjectType constructors and overwritten with 100 once
            /// CreateObjatCoords spawns an entity.
            /// </summary>
            public float SpawnDist;

            public bool CannotBeDeleted { get; set; }

            public bool CannotBeSpawned { get; set; }

            public Ped GunnerPed { get; set; }

            public Prop MainProp { get; set; }

            /// <summary>
            /// Requests the model, then waits until it is loaded only if it is in the game archive
            /// and valid. Otherwise it releases the request and still returns the model, so callers
            /// must test IsValid, IsPed or IsVehicle before using it.
            /// </summary>
            public Model RequestModel(int Name)
            {
                Model model = new Model(Name);
                // Request's argument is a wait in milliseconds; the loop below does the real
                // waiting.
                model.Request(50);
                if (model.IsInCdImage && model.IsValid)
                {
                    // Yield hands control back to the game each pass so streaming can progress;
                    // there is no upper bound on the wait.
                    while (!model.IsLoaded)
                    {
                        Yield();
                    }
                    return model;
                }
                model.MarkAsNoLongerNeeded();
                return model;
            }

            /// <summary>
            /// Same steps as the int overload, but the first request waits up to 250 ms instead of
            /// 50.
            /// </summary>
            public Model RequestModel(VehicleHash Name)
            {
                Model model = new Model(Name);
                model.Request(250);
                if (model.IsInCdImage && model.IsValid)
                {
                    while (!model.IsLoaded)
                    {
                        Yield();
                    }
                    return model;
                }
                model.MarkAsNoLongerNeeded();
                return model;
            }

            /// <summary>
            /// The entity from the last spawn. It is null until CreateObjatCoords succeeds, and the
            /// prop path can also leave it null.
            /// </summary>
            public Entity Entity { get; set; }

            public Vehicle Veh { get; set; }

            public Prop Prop { get; set; }

            /// <summary>
            /// Set only on the ped path, as a typed view of Entity.
            /// </summary>
            public Ped Ped { get; set; }

            public bool PlacedObj { get; set; }

            public Blip Blip { get; set; }

            /// <summary>
            /// Preferred model for the spawn; when it does not name a valid model, Inputtedhash is
            /// used instead.
            /// </summary>
            public int Hash { get; set; }

            public Vector3 Position { get; set; }

            public Vector3 Rotation { get; set; }

            /// <summary>
            /// Decides the kind of entity (ped, then vehicle, then prop) and is the fallback model
            /// when Hash is not valid.
            /// </summary>
            public uint Inputtedhash { get; set; }

            public int Health { get; set; }

            public int Armour { get; set; }

            /// <summary>
            /// The literal "false" means no scenario. Must be non-null for peds, and only the
            /// fifteen-argument constructor sets it.
            /// </summary>
            public string Scenario { get; set; }

            /// <summary>
            /// The literal "None" in either AnimDict or AnimName skips the looped animation; like
            /// Scenario, both must be set for peds.
            /// </summary>
            public string AnimDict { get; set; }

            public string AnimName { get; set; }

            /// <summary>
            /// Builds a model of the requested kind and loads it as in the other overloads. Only
            /// the branch that matches Type runs. An invalid hash comes back unloaded, which is how
            /// CreateObjatCoords tells the three kinds apart.
            /// </summary>
            public Model RequestModel(uint Name, ObjectType Type)
            {
                Model model = new Model((int)Name);
                if (Type == ObjectType.Ped)
                {
                    // The uint is cast to int and then to the enum, keeping the bit pattern, so
                    // hashes above int.MaxValue become negative enum values.
                    model = new Model((PedHash)(int)Name);
                    model.Request(50);
                    if (model.IsInCdImage && model.IsValid)
                    {
                        while (!model.IsLoaded)
                        {
                            Yield();
                        }
                        return model;
                    }
                    model.MarkAsNoLongerNeeded();
                }
                if (Type == ObjectType.Vehicle)
                {
                    model = new Model((VehicleHash)(int)Name);
                    model.Request(50);
                    if (model.IsInCdImage && model.IsValid)
                    {
                        while (!model.IsLoaded)
                        {
                            Yield();
                        }
                        return model;
                    }
                    model.MarkAsNoLongerNeeded();
                }
                if (Type == ObjectType.Prop)
                {
                    model = new Model((int)Name);
                    model.Request(50);
                    if (model.IsInCdImage && model.IsValid)
                    {
                        while (!model.IsLoaded)
                        {
                            Yield();
                        }
                        return model;
                    }
                    model.MarkAsNoLongerNeeded();
                }
                return model;
            }

            public VehicleColor Primary { get; set; }

            public VehicleColor Secondary { get; set; }

            public VehicleColor Pearlescent { get; set; }

            public int Livery { get; set; }

            /// <summary>
            /// uint.MaxValue means the ped gets no weapon.
            /// </summary>
            public uint WeaponHash { get; set; }

            /// <summary>
            /// Spawns at Position with Rotation. The kind is found by asking whether Inputtedhash
            /// loads as a ped model, then as a vehicle model, and otherwise treating it as a prop.
            /// Each test loads the model, so a prop hash passes through two failed requests first.
            /// </summary>
            public void CreateObjatCoords()
            {
                if (RequestModel(Inputtedhash, ObjectType.Ped).IsPed)
                {
                    // RequestModel is called again for the actual spawn; the model is already
                    // resident, so that call returns without waiting.
                    if (RequestModel(Hash).IsValid)
                    {
                        Entity = GlobalHelper.CreatePed(RequestModel(Hash), Position, Rotation.Z);
                    }
                    else
                    {
                        Entity = GlobalHelper.CreatePed(RequestModel(Inputtedhash, ObjectType.Ped), Position, Rotation.Z);
                    }
                    if (Entity != null)
                    {
                        Function.Call((Hash)4071836030646819540L, Entity, true);
                        Function.Call((Hash)4795391166277829702L, Entity, true);
                        Ped = (Ped)Entity;
                        // A uint-to-int cast keeps the bits, so a large weapon hash maps to its
                        // negative WeaponHash value.
                        if (!(WeaponHash == uint.MaxValue))
                        {
                            // Gives 9999 rounds, equipped and loaded at once.
                            Ped.Weapons.Give((WeaponHash)(int)WeaponHash, 9999, equipNow: true, isAmmoLoaded: true);
                        }
                        // Health and armour come straight from the record. Constructors other than
                        // the ped one leave them at their defaults.
                        Ped.Health = Health;
                        Ped.Armor = Armour;
                        // Starts the scenario at the stored Position with Rotation.Z as heading,
                        // not at where the ped ended up.
                        if (!Scenario.Equals("false"))
                        {
                            Function.Call(unchecked((Hash)(-410112915285389561L)), Ped, Scenario, Position.X, Position.Y, Position.Z, Rotation.Z, 0, 0, 1);
                        }
                        if (!AnimDict.Equals("None") && !AnimName.Equals("None"))
                        {
                            // Speed 1 and duration -1 with the Loop flag, so the clip repeats
                            // until another task replaces it.
                            Ped.Task.PlayAnimation(AnimDict, AnimName, 1f, -1, AnimationFlags.Loop);
                        }
                    }
                }
                else if (RequestModel(Inputtedhash, ObjectType.Vehicle).IsVehicle)
                {
                    if (RequestModel(Hash).IsValid)
                    {
                        Entity = GlobalHelper.CreateVehicle(RequestModel(Hash), Position, Rotation.Z);
                    }
                    else
                    {
                        Entity = GlobalHelper.CreateVehicle(RequestModel(Inputtedhash, ObjectType.Vehicle), Position, Rotation.Z);
                    }
                    if (Entity != null)
                    {
                        Function.Call((Hash)4071836030646819540L, Entity, true);
                        Function.Call((Hash)4795391166277829702L, Entity, true);
                        Vehicle vehicle = (Vehicle)Entity;
                        Function.Call((Hash)2245783831530643834L, vehicle.Handle, 0);
                        // The colour enums are passed to the native as plain ints; only the
                        // vehicle constructor sets them.
                        Function.Call((Hash)5700796144468248065L, vehicle, (int)Primary, (int)Secondary);
                        Function.Call((Hash)2321312457832869427L, vehicle, (int)Pearlescent, 0);
                        Function.Call((Hash)7705768285972510429L, vehicle, 48, Livery, true);
                    }
                }
                else
                {
                    // Props use the full three-axis Rotation, while peds and vehicles take only
                    // Rotation.Z as heading.
                    if (RequestModel(Hash).IsValid)
                    {
                        Entity = GlobalHelper.CreateProp(RequestModel(Hash), Position, Rotation, true, false);
                    }
                    else
                    {
                        Entity = GlobalHelper.CreateProp(RequestModel(Inputtedhash, ObjectType.Prop), Position, Rotation, true, false);
                    }
                    // The empty catch swallows any failure here, including a null Entity from
                    // CreateProp, so the prop path never throws out of this method.
                    try
                    {
                        Function.Call((Hash)4071836030646819540L, Entity, true);
                        Function.Call((Hash)4795391166277829702L, Entity, true);
                        // Position and rotation are set again after creation, and the native call
                        // with true is repeated afterwards.
                        Entity.Position = Position;
                        Entity.Rotation = Rotation;
                        Function.Call((Hash)4795391166277829702L, Entity, true);
                    }
                    catch
                    {
                    }
                }
                // Shared tail for all three kinds, reached only when something spawned. For
                // example, a spawned vehicle ends with LodDistance 3000, SpawnDist 100 and
                // PlacedObj true.
                if (Entity != null)
                {
                    Function.Call((Hash)1914599121192125055L, Entity, true, true);
                    // This extra call is made only for props.
                    if (!Entity.Model.IsPed && !Entity.Model.IsVehicle)
                    {
                        Function.Call((Hash)4795391166277829702L, Entity, true);
                    }
                    Entity.LodDistance = 3000;
                    SpawnDist = 100f;
                    PlacedObj = true;
                }
            }

            /// <summary>
            /// Same as CreateObjatCoords, but after spawning it moves the entity to OffsetP in
            /// Base's local frame. OffsetR is applied as an absolute world rotation, not relative
            /// to Base. Base must be non-null on the ped and vehicle paths; on the prop path the
            /// catch absorbs it.
            /// </summary>
            public void CreateObjatCoords_Offset(Prop Base, Vector3 OffsetP, Vector3 OffsetR)
            {
                if (RequestModel(Inputtedhash, ObjectType.Ped).IsPed)
                {
                    if (RequestModel(Hash).IsValid)
                    {
                        Entity = GlobalHelper.CreatePed(RequestModel(Hash), Position, Rotation.Z);
                    }
                    else
                    {
                        Entity = GlobalHelper.CreatePed(RequestModel(Inputtedhash, ObjectType.Ped), Position, Rotation.Z);
                    }
                    if (Entity != null)
                    {
                        // GetOffsetPosition turns the local offset into world coordinates. For
                        // example, (0,1,0) is one unit along Base's forward axis.
                        Entity.Position = Base.GetOffsetPosition(OffsetP);
                        Entity.Rotation = OffsetR;
                        Function.Call((Hash)4071836030646819540L, Entity, true);
                        Function.Call((Hash)4795391166277829702L, Entity, true);
                        Ped = (Ped)Entity;
                        if (!(WeaponHash == uint.MaxValue))
                        {
                            Ped.Weapons.Give((WeaponHash)(int)WeaponHash, 9999, equipNow: true, isAmmoLoaded: true);
                        }
                        Ped.Health = Health;
                        Ped.Armor = Armour;
                        if (!Scenario.Equals("false"))
                        {
                            // The scenario uses the ped's moved position and current heading,
                            // unlike CreateObjatCoords, which uses the stored values.
                            Vector3 scenarioPos = Ped.Position;
                            Function.Call(unchecked((Hash)(-410112915285389561L)), Ped, Scenario, scenarioPos.X, scenarioPos.Y, scenarioPos.Z, Ped.Heading, 0, 0, 1);
                        }
                        if (!AnimDict.Equals("None") && !AnimName.Equals("None"))
                        {
                            Ped.Task.PlayAnimation(AnimDict, AnimName, 1f, -1, AnimationFlags.Loop);
                        }
                    }
                }
                else if (RequestModel(Inputtedhash, ObjectType.Vehicle).IsVehicle)
                {
                    if (RequestModel(Hash).IsValid)
                    {
                        Entity = GlobalHelper.CreateVehicle(RequestModel(Hash), Position, Rotation.Z);
                    }
                    else
                    {
                        Entity = GlobalHelper.CreateVehicle(RequestModel(Inputtedhash, ObjectType.Vehicle), Position, Rotation.Z);
                    }
                    if (Entity != null)
                    {
                        Entity.Position = Base.GetOffsetPosition(OffsetP);
                        Entity.Rotation = OffsetR;
                        Function.Call((Hash)4071836030646819540L, Entity, true);
                        Function.Call((Hash)4795391166277829702L, Entity, true);
                        Vehicle vehicle = (Vehicle)Entity;
                        Function.Call((Hash)2245783831530643834L, vehicle.Handle, 0);
                        Function.Call((Hash)5700796144468248065L, vehicle, (int)Primary, (int)Secondary);
                        Function.Call((Hash)2321312457832869427L, vehicle, (int)Pearlescent, 0);
                        Function.Call((Hash)7705768285972510429L, vehicle, 48, Livery, true);
                    }
                }
                else
                {
                    // Props are first created at Position and Rotation, then moved inside the try
                    // below.
                    if (RequestModel(Hash).IsValid)
                    {
                        Entity = GlobalHelper.CreateProp(RequestModel(Hash), Position, Rotation, true, false);
                    }
                    else
                    {
                        Entity = GlobalHelper.CreateProp(RequestModel(Inputtedhash, ObjectType.Prop), Position, Rotation, true, false);
                    }
                    try
                    {
                        Entity.Position = Base.GetOffsetPosition(OffsetP);
                        Entity.Rotation = OffsetR;
                        Function.Call((Hash)4071836030646819540L, Entity, true);
                        Function.Call((Hash)4795391166277829702L, Entity, true);
                        Function.Call((Hash)4795391166277829702L, Entity, true);
                    }
                    catch
                    {
                    }
                }
                if (Entity != null)
                {
                    Function.Call((Hash)1914599121192125055L, Entity, true, true);
                    if (!Entity.Model.IsPed && !Entity.Model.IsVehicle)
                    {
                        Function.Call((Hash)4795391166277829702L, Entity, true);
                    }
                    Entity.LodDistance = 3000;
                    SpawnDist = 100f;
                    PlacedObj = true;
                }
            }

            /// <summary>
            /// Identifier of this record within its list; other records name it in
            /// EntityToAttachToHandle to attach to it.
            /// </summary>
            public int EntityHandle { get; set; }

            /// <summary>
            /// EntityHandle of the parent record; -1 means no attachment.
            /// </summary>
            public int EntityToAttachToHandle { get; set; }

            /// <summary>
            /// Bone index on the parent; CreateEntites turns -1 into 0.
            /// </summary>
            public int EntityToAttachBone { get; set; }

            public Vector3 EntityToAttachOffset { get; set; }

            public Vector3 EntityToAttachRotation { get; set; }

            /// <summary>
            /// Vehicle constructor: M is the preferred model, H the kind and fallback, PC/SC/pearl
            /// the colours and L the livery. Rotation is assigned twice and ends as R; Rot is kept
            /// only as the attach rotation.
            /// </summary>
            public ObjectPlacementMap(int M, int AttH, uint H, Vector3 P, Vector3 R, int PC, int SC, int pearl, int L, int HTAT, int Bone, Vector3 Offset, Vector3 Rot)
            {
                EntityHandle = AttH;
                EntityToAttachToHandle = HTAT;
                EntityToAttachBone = Bone;
                EntityToAttachOffset = Offset;
                EntityToAttachRotation = Rot;
                Rotation = Rot;
                Inputtedhash = H;
                Primary = (VehicleColor)PC;
                Secondary = (VehicleColor)SC;
                Pearlescent = (VehicleColor)pearl;
                Livery = L;
                Hash = M;
                Position = P;
                Rotation = R;
            }

            /// <summary>
            /// Ped constructor: W is the weapon hash, HP and Am are health and armour, and Scen,
            /// AnimD and AnimN fill the sentinel-checked scenario and animation fields.
            /// </summary>
            public ObjectPlacementMap(int M, int AttH, uint H, Vector3 P, Vector3 R, uint W, int HP, int Am, string Scen, string AnimD, string AnimN, int HTAT, int Bone, Vector3 Offset, Vector3 Rot)
            {
                EntityHandle = AttH;
                EntityToAttachToHandle = HTAT;
                EntityToAttachBone = Bone;
                EntityToAttachOffset = Offset;
                EntityToAttachRotation = Rot;
                Scenario = Scen;
                AnimDict = AnimD;
                AnimName = AnimN;
                Armour = Am;
                Health = HP;
                Inputtedhash = H;
                WeaponHash = W;
                Hash = M;
                Position = P;
                Rotation = R;
            }

            /// <summary>
            /// Attachment-only constructor: it sets no Inputtedhash, colours, weapon, scenario or
            /// animation, so those keep their defaults.
            /// </summary>
            public ObjectPlacementMap(int M, int AttH, uint H, Vector3 P, Vector3 R, int HTAT, int Bone, Vector3 Offset, Vector3 Rot)
            {
                EntityHandle = AttH;
                EntityToAttachToHandle = HTAT;
                EntityToAttachBone = Bone;
                EntityToAttachOffset = Offset;
                EntityToAttachRotation = Rot;
                Rotation = Rot;
                Hash = M;
                Position = P;
                Rotation = R;
            }

            public ObjectPlacementMap()
            {
            }

            /// <summary>
            /// Minimal constructors set only the model, position and rotation. The float forms take
            /// a heading and place it on Z.
            /// </summary>
            public ObjectPlacementMap(int M, Vector3 P, Vector3 R)
            {
                Hash = M;
                Position = P;
                Rotation = R;
            }

            public ObjectPlacementMap(int M, Vector3 P, float R)
            {
                Hash = M;
                Position = P;
                Rotation = new Vector3(0f, 0f, R);
            }

            public ObjectPlacementMap(Prop O, int M, Vector3 P, float R)
            {
                MainProp = O;
                Hash = M;
                Position = P;
                Rotation = new Vector3(0f, 0f, R);
            }

            public ObjectType ObjType { get; set; }

            public VehicleHash VehicleHash { get; set; }

            /// <summary>
            /// The ObjectType constructors record ObjType and start SpawnDist at 3500. ObjType is
            /// not consulted by CreateObjatCoords, which classifies by Inputtedhash.
            /// </summary>
            public ObjectPlacementMap(Prop O, int M, Vector3 P, float R, ObjectType Ob)
            {
                ObjType = Ob;
                MainProp = O;
                Hash = M;
                Position = P;
                Rotation = new Vector3(0f, 0f, R);
                SpawnDist = 3500f;
            }

            public ObjectPlacementMap(Prop O, int M, Vector3 P, Vector3 R, ObjectType Ob)
            {
                ObjType = Ob;
                MainProp = O;
                Hash = M;
                Position = P;
                Rotation = R;
                SpawnDist = 3500f;
            }

            public ObjectPlacementMap(int M, Vector3 P, Vector3 R, ObjectType Ob)
            {
                ObjType = Ob;
                Hash = M;
                Position = P;
                Rotation = R;
                SpawnDist = 3500f;
            }

            /// <summary>
            /// These overloads store a VehicleHash instead of Hash, leaving Hash at its default.
            /// </summary>
            public ObjectPlacementMap(Prop O, VehicleHash M, Vector3 P, float R, ObjectType Ob)
            {
                ObjType = Ob;
                MainProp = O;
                VehicleHash = M;
                Position = P;
                Rotation = new Vector3(0f, 0f, R);
                SpawnDist = 3500f;
            }

            public ObjectPlacementMap(Prop O, VehicleHash M, Vector3 P, Vector3 R, ObjectType Ob)
            {
                ObjType = Ob;
                MainProp = O;
                VehicleHash = M;
                Position = P;
                Rotation = R;
                SpawnDist = 3500f;
            }
        }

        /// <summary>
        /// Owns a list of placement records and spawns, positions and links them as a group.
        /// </summary>
        public class MissionOjects
        {
            /// <summary>
            /// Forwards every argument unchanged and in the same order to a native call.
            /// </summary>
            public void ATTACH_ENTITY_TO_ENTITY(Entity entity1, Entity entity2, int boneIndex, float xPos, float yPos, float zPos, float xRot, float yRot, float zRot, bool p9, bool useSoftPinning, bool collision, bool isPed, int vertexIndex, bool fixedRot)
            {
                Function.Call((Hash)7753999234533660383L, entity1, entity2, boneIndex, xPos, yPos, zPos, xRot, yRot, zRot, p9, useSoftPinning, collision, isPed, vertexIndex, fixedRot);
            }

            /// <summary>
            /// Must be non-null before DeleteEntites or CreateEntites is called, since both iterate
            /// it directly.
            /// </summary>
            public List<ObjectPlacementMap> Entities { get; set; }

            /// <summary>
            /// Deletes each record's live entity but leaves the references in place;
            /// CreateObjatCoords later replaces them.
            /// </summary>
            public void DeleteEntites()
            {
                foreach (ObjectPlacementMap entity in Entities)
                {
                    if (entity.Entity != null)
                    {
                        entity.Entity.Delete();
                    }
                }
            }

            /// <summary>
            /// The passes run in order: delete, spawn all, restore transforms, attach, finish.
            /// Attaching waits until every record has spawned, so a parent listed after its child
            /// is still found.
            /// </summary>
            public void CreateEntites()
            {
                // Deleting first keeps repeated calls from leaving earlier copies in the world.
                DeleteEntites();
                foreach (ObjectPlacementMap entity in Entities)
                {
                    entity.CreateObjatCoords();
                }
                // Re-applies each record's stored Position and Rotation. For offset-spawned
                // records this replaces the offset placement.
                foreach (ObjectPlacementMap placement in Entities)
                {
                    if (placement.Entity != null)
                    {
                        placement.Entity.Position = placement.Position;
                        placement.Entity.Rotation = placement.Rotation;
                    }
                }
                // Each child scans the whole list for its parent, so the cost is quadratic in the
                // list length.
                foreach (ObjectPlacementMap child in Entities)
                {
                    if (child.Entity != null && child.EntityToAttachToHandle != -1)
                    {
                        foreach (ObjectPlacementMap parent in Entities)
                        {
                            // Match by record identifiers, not game handles; the first parent with
                            // a live entity wins because of the break.
                            if (parent.Entity != null && child.EntityToAttachToHandle == parent.EntityHandle)
                            {
                                // A bone of -1 is stored back as 0, so the record keeps 0 on later
                                // calls.
                                if (child.EntityToAttachBone == -1)
                                {
                                    child.EntityToAttachBone = 0;
                                }
                                child.Entity.Position = child.Position;
                                child.Entity.Rotation = child.Rotation;
                                // Offset and rotation are relative to the parent bone, with
                                // collision enabled, vertex index 2 and fixed rotation.
                                ATTACH_ENTITY_TO_ENTITY(child.Entity, parent.Entity, child.EntityToAttachBone, child.EntityToAttachOffset.X, child.EntityToAttachOffset.Y, child.EntityToAttachOffset.Z, child.EntityToAttachRotation.X, child.EntityToAttachRotation.Y, child.EntityToAttachRotation.Z, p9: false, useSoftPinning: false, collision: true, isPed: false, 2, fixedRot: true);
                                // Attached vehicles get four extra native calls, two of which take
                                // 1000; the same set runs again in the final pass.
                                if (child.Entity.Model.IsVehicle)
                                {
                                    Vehicle vehicle = (Vehicle)child.Entity;
                                    Function.Call((Hash)1249505568339610652L, vehicle);
                                    Function.Call(unchecked((Hash)(-7692814597766773615L)), vehicle);
                                    Function.Call((Hash)5041455353683427057L, vehicle, 1000f);
                                    Function.Call(unchecked((Hash)(-5225013754030675237L)), vehicle, 1000f);
                                }
                                // Called in both directions, child to parent and parent to child,
                                // with false.
                                Function.Call(unchecked((Hash)(-6539555060529535670L)), child.Entity, parent.Entity, false);
                                Function.Call(unchecked((Hash)(-6539555060529535670L)), parent.Entity, child.Entity, false);
                                break;
                            }
                        }
                    }
                }
                // Final pass over every spawned entity. Peds and vehicles get one extra call with
                // false, every entity gets a second call with false, and vehicles then repeat the
                // four calls.
                foreach (ObjectPlacementMap placement in Entities)
                {
                    if (placement.Entity != null)
                    {
                        if (placement.Entity.Model.IsVehicle || placement.Entity.Model.IsPed)
                        {
                            Function.Call((Hash)4795391166277829702L, placement.Entity, false);
                        }
                        Function.Call((Hash)4071836030646819540L, placement.Entity, false);
                        if (placement.Entity.Model.IsVehicle)
                        {
                            Vehicle vehicle = (Vehicle)placement.Entity;
                            Function.Call((Hash)1249505568339610652L, vehicle);
                            Function.Call(unchecked((Hash)(-7692814597766773615L)), vehicle);
                            Function.Call((Hash)5041455353683427057L, vehicle, 1000f);
                            Function.Call(unchecked((Hash)(-5225013754030675237L)), vehicle, 1000f);
                        }
                    }
                }
            }

            public MissionOjects()
            {
            }

            public MissionOjects(List<ObjectPlacementMap> ListOfEntities)
            {
                Entities = ListOfEntities;
            }
        }

        /// <summary>
        /// One stash house: its name, the owning gang, its spawnable objects, pursuing vehicle
        /// models and two colours.
        /// </summary>
        public class StashHouseData
        {
            public string StashHouseName { get; set; }

            public StashHouseOwner Owner { get; set; }

            public MissionOjects Data { get; set; }

            public VehicleColor PrimaryColor { get; set; }

            public VehicleColor SecondaryColor { get; set; }

            /// <summary>
            /// Starts as an empty list. The full constructor replaces it with the caller's own list
            /// object, so later changes to that list show here.
            /// </summary>
            public List<VehicleHash> PursuingVehs = new List<VehicleHash>();

            public StashHouseData()
            {
            }

            public StashHouseData(string stashhousename, StashHouseOwner O, MissionOjects data, List<VehicleHash> pursuingVehs, VehicleColor primaryColor, VehicleColor secondaryColor)
            {
                StashHouseName = stashhousename;
                Owner = O;
                Data = data;
                PursuingVehs = pursuingVehs;
                PrimaryColor = primaryColor;
                SecondaryColor = secondaryColor;
            }
        }
        /// <summary>
        /// Values run from 1 to 5 because the first member is set to 1.
        /// </summary>
        public enum InteriorStyle
        {
            BrickConcrete = 1,
            BrickConcreteWood,
            WoodRundown,
            Rundown,
            WhitePristine
        }

        /// <summary>
        /// Numbered 0 to 3, starting from AnyRoad.
        /// </summary>
        public enum Nodetype
        {
            AnyRoad = 0,
            Road,
            Offroad,
            Water
        }

        /// <summary>
        /// Ped is 0, Prop 1 and Vehicle 2; RequestModel compares against these to pick a branch.
        /// </summary>
        public enum ObjectType
        {
            Ped,
            Prop,
            Vehicle
        }

        /// <summary>
        /// Eleven owners, numbered 0 to 10 in the order listed.
        /// </summary>
        public enum StashHouseOwner
        {
            Triads,
            Vagos,
            LostMC,
            Hippies,
            Rednecks,
            Ballas,
            Kkangpae,
            AltruistCult,
            ArmenianMob,
            TheProfessionals,
            TheFamilies
        }
    }
}
