/*
 * Spawns placed entities (peds, vehicles or props) from stored model hashes, positions, rotations
 * and optional attachment data, and spawns whole lists of them as a group. ObjectPlacementMap
 * holds the data for one entry, its constructors fill different subsets of it, and
 * CreateObjatCoords_Offset spawns one entry relative to a base prop. MissionOjects.CreateEntites
 * works through a list in passes: it deletes old entities, creates each entry, snaps each to its
 * stored transform, attaches children to parents matched by EntityHandle, then releases peds and
 * vehicles and clears invincibility. The remaining classes hold state for loot containers and
 * cabinets, and the enums name loot and object kinds.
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
        public partial class ObjectPlacementMap
        {
            /// <summary>
            /// Spawns this entry as a ped, vehicle or prop, moves it to OffsetP in Base's local
            /// space, and sets its rotation to OffsetR as an absolute world rotation rather than
            /// one added to Base's. The kind comes from what RequestModel reports for Inputtedhash:
            /// it is tried as a ped first, then as a vehicle, and becomes a prop otherwise. On
            /// success it sets Entity, lowers SpawnDist to 100 and sets PlacedObj. Base must be
            /// non-null whenever a ped or vehicle actually spawns.
            /// </summary>
            public void CreateObjatCoords_Offset(Prop Base, Vector3 OffsetP, Vector3 OffsetR)
            {
                if (RequestModel(Inputtedhash, ManageRobberyAnims.ObjectType.Ped).IsPed)
                {
                    // The Hash model is used when valid, and Inputtedhash is only the fallback. So
                    // an entry can carry its spawn model in Hash while Inputtedhash alone decides
                    // which branch runs.
                    if (ManageRobberyAnims.RequestModel(Hash).IsValid)
                    {
                        // The ped spawns at Position with heading Rotation.Z, and the lines below
                        // then move it, so Position only matters at the spawn moment.
                        Entity = World.CreatePed(ManageRobberyAnims.RequestModel(Hash), Position, Rotation.Z);
                    }
                    else
                    {
                        Entity = World.CreatePed(RequestModel(Inputtedhash, ManageRobberyAnims.ObjectType.Ped), Position, Rotation.Z);
                    }

                    if (Entity != null)
                    {
                        // GetOffsetPosition turns a local offset into world coordinates. For
                        // example, OffsetP (0, 1, 0) lands one unit along Base's forward axis,
                        // whichever way Base faces.
                        Entity.Position = Base.GetOffsetPosition(OffsetP);
                        Entity.Rotation = OffsetR;
                        // The ped is invincible and frozen while being placed so it stays on its
                        // spot; the last pass of CreateEntites unfreezes peds and vehicles in its
                        // list and clears invincibility.
                        Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, new InputArgument[] { Entity, true });
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, new InputArgument[] { Entity, true });
                        Ped = (Ped)Entity;

                        // The ped gets the weapon with 9999 rounds, equipped and loaded, unless
                        // WeaponHash equals the ulong.MaxValue marker.
                        if (WeaponHash != ulong.MaxValue)
                        {
                            Ped.Weapons.Give((WeaponHash)WeaponHash, 9999, equipNow: true, isAmmoLoaded: true);
                        }
                        // Health and Armour are set by the ped constructor; entries built by other
                        // constructors pass whatever those properties hold.
                        Ped.Health = Health;

                        Ped.Armor = Armour;

                        // The literal string "false" means no scenario. A null Scenario makes this
                        // Equals call throw.
                        if (Scenario.Equals("false"))
                        {
                        }
                        else
                        {
                            // The scenario plays at the ped's position and heading after the
                            // offset move, not at Position, because it reads Entity after the
                            // move.
                            Function.Call(GTA.Native.Hash.TASK_START_SCENARIO_AT_POSITION, Ped, Scenario, Entity.Position.X, Entity.Position.Y, Entity.Position.Z, Entity.Rotation.Z, 0, 0, true);
                        }

                        // Setting either name to "None" skips the animation. The Loop flag with
                        // duration -1 keeps it playing until another task replaces it.
                        if (!AnimDict.Equals("None") && !AnimName.Equals("None"))
                        {
                            Ped.Task.PlayAnimation(AnimDict, AnimName, 1f, -1, AnimationFlags.Loop);
                        }
                    }
                }
                else if (RequestModel(Inputtedhash, ManageRobberyAnims.ObjectType.Vehicle).IsVehicle)
                {
                    // The vehicle branch matches the ped branch for model choice and placement,
                    // then applies paint and livery.
                    if (ManageRobberyAnims.RequestModel(Hash).IsValid)
                    {
                        Entity = World.CreateVehicle(ManageRobberyAnims.RequestModel(Hash), Position, Rotation.Z);
                    }
                    else
                    {
                        Entity = World.CreateVehicle(RequestModel(Inputtedhash, ManageRobberyAnims.ObjectType.Vehicle), Position, Rotation.Z);
                    }

                    if (Entity != null)
                    {
                        Entity.Position = Base.GetOffsetPosition(OffsetP);
                        Entity.Rotation = OffsetR;
                        Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, new InputArgument[] { Entity, true });
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, new InputArgument[] { Entity, true });
                        Vehicle Vehicle = (Vehicle)Entity;
                        // SET_VEHICLE_MOD needs a mod kit on the vehicle, so this call must stay
                        // before the mod call.
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, new InputArgument[]
                        {
                                                    Vehicle.Handle,
                                                    0
                        });
                        // Primary and Secondary are VehicleColor values cast back to the int
                        // indices the native takes; the ints given to the colour constructor pass
                        // straight through.
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_COLOURS, new InputArgument[]
                        {
                                                    Vehicle,
                                                    (int)Primary,
                                                    (int)Secondary
                        });
                        // The second argument of SET_VEHICLE_EXTRA_COLOURS is the wheel colour,
                        // fixed here at 0.
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_EXTRA_COLOURS, new InputArgument[]
                        {
                                                    Vehicle,
                                                    (int)Pearlescent,
                                                    0
                        });
                        // Writes the Livery index stored by the colour constructor into mod slot
                        // 48.
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, new InputArgument[]
                        {
                                                    Vehicle,
                                                    48,
                                                    Livery,
                                                    true
                        });
                    }
                }
                else
                {
                    // The prop branch runs when Inputtedhash reports neither ped nor vehicle.
                    // CreateProp is called as dynamic and not placed on the ground, so the given Z
                    // is kept.
                    if (ManageRobberyAnims.RequestModel(Hash).IsValid)
                    {
                        Entity = World.CreateProp(ManageRobberyAnims.RequestModel(Hash), Position, Rotation, true, false);
                    }
                    else
                    {
                        Entity = World.CreateProp(RequestModel(Inputtedhash, ManageRobberyAnims.ObjectType.Prop), Position, Rotation, true, false);
                    }

                    // This branch has no null check. If CreateProp returned null, the first access
                    // throws, the catch swallows it, and control falls through to the shared tail,
                    // which then skips everything.
                    try
                    {
                        Entity.Position = Base.GetOffsetPosition(OffsetP);
                        Entity.Rotation = OffsetR;
                        Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, new InputArgument[] { Entity, true });
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, new InputArgument[] { Entity, true });
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, new InputArgument[] { Entity, true });
                    }
                    catch (Exception)
                    {
                    }
                }

                // This tail is shared by all three kinds and runs only when something spawned. It
                // turns collision on, freezes props once more while leaving peds and vehicles as
                // their branch set them, and sets a LOD distance of 3000.
                if (Entity != null)
                {
                    Function.Call(GTA.Native.Hash.SET_ENTITY_COLLISION, new InputArgument[] { Entity, true, true });
                    if (!Entity.Model.IsPed && !Entity.Model.IsVehicle)
                    {
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, new InputArgument[] { Entity, true });
                    }

                    Entity.LodDistance = 3000;
                    // After a successful placement SpawnDist drops to 100, replacing the 3500 set
                    // by the ObjectType constructors.
                    SpawnDist = 100f;
                    // PlacedObj records that this entry now holds a live entity.
                    PlacedObj = true;
                }
            }

            /// <summary>
            /// Label of this entry inside a MissionOjects list; CreateEntites compares other
            /// entries' EntityToAttachToHandle against it. The shown code never reads it from
            /// Entity.
            /// </summary>
            public int EntityHandle { get; set; }

            /// <summary>
            /// EntityHandle label of the parent entry; -1 means no attachment.
            /// </summary>
            public int EntityToAttachToHandle { get; set; }

            /// <summary>
            /// Bone index on the parent; CreateEntites turns -1 into 0 before attaching.
            /// </summary>
            public int EntityToAttachBone { get; set; }

            /// <summary>
            /// The attachment offset and rotation are relative to the parent bone and are passed as
            /// the six float arguments of ATTACH_ENTITY_TO_ENTITY.
            /// </summary>
            public Vector3 EntityToAttachOffset { get; set; }

            public Vector3 EntityToAttachRotation { get; set; }

            /// <summary>
            /// Builds a vehicle-style entry with colours, livery and attachment data. Rotation is
            /// assigned Rot and then R, so R is the rotation kept, and Rot survives only as
            /// EntityToAttachRotation.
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

            // For Peds (with Scenario, Health, Armour)
            public ObjectPlacementMap(int M, int AttH, uint H, Vector3 P, Vector3 R, uint W, int HP, int Am, string Scen, string AnimD, string AnimN, int HTAT, int Bone, Vector3 Offset, Vector3 Rot)
            {
                // Builds a ped entry. W is the weapon, HP and Am are health and armour, Scen is a
                // scenario name or "false", and AnimD and AnimN are an animation pair or "None".
                // Rotation here comes only from R.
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

            // For Props (just attach to ent)
            public ObjectPlacementMap(int M, int AttH, uint H, Vector3 P, Vector3 R, int HTAT, int Bone, Vector3 Offset, Vector3 Rot)
            {
                // Builds an attach-only entry. Inputtedhash is not set here, so
                // CreateObjatCoords_Offset chooses its branch from whatever Inputtedhash already
                // holds. Rotation again ends up as R.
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

            /// <summary>
            /// Leaves every property at its default, so callers fill in what they need.
            /// </summary>
            public ObjectPlacementMap()
            {
            }

            public ObjectPlacementMap(int M, Vector3 P, Vector3 R)
            {
                Hash = M;
                Position = P;
                Rotation = R;
            }

            /// <summary>
            /// Heading-only form: R becomes the Z of the rotation, and X and Y are 0.
            /// </summary>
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

            /// <summary>
            /// ObjType and VehicleHash are set only by the constructors below, which also start
            /// SpawnDist at 3500.
            /// </summary>
            public ObjectType ObjType { get; set; }

            public VehicleHash VehicleHash { get; set; }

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
            /// The VehicleHash forms store the model in VehicleHash and leave Hash untouched, so
            /// CreateObjatCoords_Offset, which reads only Hash and Inputtedhash, does not use this
            /// model.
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
        /// Owns a list of entries and spawns or removes them together. Entities must be assigned,
        /// through the list constructor or the property, before either method runs, or the foreach
        /// throws.
        /// </summary>
        public class MissionOjects
        {
            /// <summary>
            /// Passes its arguments straight to the native in the same order; boneIndex, offsets
            /// and rotations are relative to entity2.
            /// </summary>
            public void ATTACH_ENTITY_TO_ENTITY(Entity entity1, Entity entity2, int boneIndex, float xPos, float yPos, float zPos, float xRot, float yRot,
                    float zRot, bool p9, bool useSoftPinning, bool collision, bool isPed, int vertexIndex, bool fixedRot)
            {
                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, new InputArgument[] { entity1, entity2, boneIndex, xPos, yPos, zPos, xRot, yRot, zRot, p9, useSoftPinning, collision, isPed, vertexIndex, fixedRot });
            }

            public List<ObjectPlacementMap> Entities { get; set; }

            /// <summary>
            /// Deletes each entry's spawned entity and skips entries that never spawned; the Entity
            /// properties keep their references afterwards.
            /// </summary>
            public void DeleteEntites()
            {
                foreach (ObjectPlacementMap c in Entities)
                {
                    if (c.Entity != null)
                    {
                        c.Entity.Delete();
                    }
                }
            }

            /// <summary>
            /// Respawns the whole list in passes whose order matters: spawn, snap to the stored
            /// transform, attach, release. Calling DeleteEntites first keeps repeated calls from
            /// stacking duplicates.
            /// </summary>
            public void CreateEntites()
            {
                DeleteEntites();
                foreach (var c in Entities)
                {
                    c.CreateObjatCoords();
                }

                // Sets each spawned entity to its stored Position and Rotation before any
                // attachment is made.
                foreach (ObjectPlacementMap objectPlacementMap in Entities)
                {
                    if (objectPlacementMap.Entity != null)
                    {
                        objectPlacementMap.Entity.Position = objectPlacementMap.Position;
                        objectPlacementMap.Entity.Rotation = objectPlacementMap.Rotation;
                    }
                }

                // In the attachment pass, each entry that names a parent searches for the first
                // spawned entry whose EntityHandle matches. If none matches, the entry stays where
                // the previous pass put it. Parents must have spawned, because unspawned entries
                // are skipped in the search.
                foreach (ObjectPlacementMap objectPlacementMap in Entities)
                {
                    if (objectPlacementMap.Entity != null)
                    {
                        if (objectPlacementMap.EntityToAttachToHandle != -1)
                        {
                            foreach (ObjectPlacementMap objectPlacementMap2 in Entities)
                            {
                                if (objectPlacementMap2.Entity != null)
                                {
                                    if (objectPlacementMap.EntityToAttachToHandle == objectPlacementMap2.EntityHandle)
                                    {
                                        if (objectPlacementMap.EntityToAttachBone == -1)
                                        {
                                            objectPlacementMap.EntityToAttachBone = 0;
                                        }

                                        objectPlacementMap.Entity.Position = objectPlacementMap.Position;
                                        objectPlacementMap.Entity.Rotation = objectPlacementMap.Rotation;
                                        // Example: offset (0.39, 0.01, 0.86) with rotation (0, 0,
                                        // 90) puts the child 0.39 along the parent bone's X axis
                                        // and 0.86 up, turned 90 degrees about Z relative to it.
                                        // The trailing arguments keep collision on, use vertex
                                        // index 2 and fix the rotation.
                                        ATTACH_ENTITY_TO_ENTITY(objectPlacementMap.Entity, objectPlacementMap2.Entity, objectPlacementMap.EntityToAttachBone, objectPlacementMap.EntityToAttachOffset.X, objectPlacementMap.EntityToAttachOffset.Y, objectPlacementMap.EntityToAttachOffset.Z, objectPlacementMap.EntityToAttachRotation.X, objectPlacementMap.EntityToAttachRotation.Y, objectPlacementMap.EntityToAttachRotation.Z, false, false, true, false, 2, true);

                                        // Attached vehicles are repaired and set to full engine
                                        // and body health at once, and again in the final pass.
                                        if (objectPlacementMap.Entity.Model.IsVehicle)
                                        {
                                            Vehicle vehicle = (Vehicle)objectPlacementMap.Entity;
                                            Function.Call(Hash.SET_VEHICLE_FIXED, new InputArgument[] { vehicle });
                                            Function.Call(Hash.SET_VEHICLE_DEFORMATION_FIXED, new InputArgument[] { vehicle });
                                            Function.Call(Hash.SET_VEHICLE_ENGINE_HEALTH, new InputArgument[] { vehicle, 1000f });
                                            Function.Call(Hash.SET_VEHICLE_BODY_HEALTH, new InputArgument[] { vehicle, 1000f });
                                        }

                                        // Collision between child and parent is turned off in both
                                        // directions. The break stops at the first match, so
                                        // duplicate EntityHandle values attach only to the
                                        // earliest such entry in the list.
                                        Function.Call(Hash.SET_ENTITY_NO_COLLISION_ENTITY, new InputArgument[] { objectPlacementMap.Entity, objectPlacementMap2.Entity, false });
                                        Function.Call(Hash.SET_ENTITY_NO_COLLISION_ENTITY, new InputArgument[] { objectPlacementMap2.Entity, objectPlacementMap.Entity, false });
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // In the release pass, peds and vehicles are unfrozen, props stay frozen, and
                // every spawned entity loses the invincibility set when it was placed.
                foreach (ObjectPlacementMap objectPlacementMap in Entities)
                {
                    if (objectPlacementMap.Entity != null)
                    {
                        if (objectPlacementMap.Entity.Model.IsVehicle || objectPlacementMap.Entity.Model.IsPed)
                        {
                            Function.Call(Hash.FREEZE_ENTITY_POSITION, new InputArgument[] { objectPlacementMap.Entity, false });
                        }

                        Function.Call(Hash.SET_ENTITY_INVINCIBLE, new InputArgument[] { objectPlacementMap.Entity, false });

                        // Fix for just random cars being on fire for no reason
                        if (objectPlacementMap.Entity.Model.IsVehicle)
                        {
                            Vehicle vehicle = (Vehicle)objectPlacementMap.Entity;
                            Function.Call(Hash.SET_VEHICLE_FIXED, new InputArgument[] { vehicle });
                            Function.Call(Hash.SET_VEHICLE_DEFORMATION_FIXED, new InputArgument[] { vehicle });
                            Function.Call(Hash.SET_VEHICLE_ENGINE_HEALTH, new InputArgument[] { vehicle, 1000f });
                            Function.Call(Hash.SET_VEHICLE_BODY_HEALTH, new InputArgument[] { vehicle, 1000f });
                        }
                    }
                }
            }

            /// <summary>
            /// Leaves Entities null; assign a list before calling DeleteEntites or CreateEntites.
            /// </summary>
            public MissionOjects()
            {
            }

            /// <summary>
            /// Keeps a reference to the given list, so later changes to that list show up here.
            /// </summary>
            public MissionOjects(List<ObjectPlacementMap> ListOfEntities)
            {
                Entities = ListOfEntities;
            }
        }

        /// <summary>
        /// Holds cabinet state: its props, a glass display case and a selection index.
        /// </summary>
        public class SecCabinetProps : Script
        {
            public int SelectedIndex { get; set; }

            public Prop GlassDisplayCase { get; set; }

            public List<Prop> Props { get; set; }

            public SecCabinetProps()
            {
            }

            public SecCabinetProps(List<Prop> P)
            {
                Props = P;
            }
        }

        /// <summary>
        /// Holds state for one lootable container: stage counter, sync scene ids, crowbar, bag and
        /// loot props, blips and location. Nothing in this class advances RobLootStage; it only
        /// stores the value.
        /// </summary>
        public class WoodenContainer
        {
            public int RobLootStage { get; set; }

            public Prop CrowBar { get; set; }

            public int SyncScene { get; set; }

            public int SyncScene2 { get; set; }

            public Prop LootProp1 { get; set; }

            public Prop BagProp { get; set; }

            public Prop LootProp2 { get; set; }

            public Prop LootBox { get; set; }

            public bool HasRetrievedSupplies { get; set; }

            public Blip Radius { get; set; }

            public Blip DeliveryPoint { get; set; }

            public Vector3 Location { get; set; }

            public Prop MainProp { get; set; }

            /// <summary>
            /// Holds six placements. The first uses the crate model, and the other five use the
            /// silver model with attachment offsets spread along X from -0.8 to 0.79 at about 0.86
            /// up. As an instance field initializer, it runs GET_HASH_KEY for every entry and
            /// builds a fresh list each time a WoodenContainer is constructed.
            /// </summary>
            public MissionOjects SilverCrate = new MissionOjects(new List<ObjectPlacementMap>()
            {
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "xm3_prop_xm3_shelve_crt_01a"), 675111, 1778979720u, new Vector3(663.6606f, -2267.2056f, 2.5245664f), new Vector3(1.1935805E-07f, 2.9512474E-08f, -95.56211f), 287767, 0, new Vector3(0f, 0f, 0.8399995f), new Vector3(0f, 0f, 0f)),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ex_office_swag_silver2"), 601128, 1105678628u, new Vector3(663.74805f, -2266.4104f, 2.5445664f), new Vector3(-2.9512474E-08f, 1.1935805E-07f, 174.43787f), 287767, 0, new Vector3(-0.7999996f, 0.010000356f, 0.8599995f), new Vector3(0f, 0f, -90.00001f)),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ex_office_swag_silver2"), 4118, 1105678628u, new Vector3(663.594f, -2267.993f, 2.5445666f), new Vector3(-2.9512474E-08f, 1.1935805E-07f, 174.43787f), 287767, 0, new Vector3(0.7899996f, 0.010000002f, 0.85999954f), new Vector3(0f, 0f, -90.00001f)),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ex_office_swag_silver2"), 239729, 1105678628u, new Vector3(663.63275f, -2267.5947f, 2.5445666f), new Vector3(2.9512519E-08f, -1.1935805E-07f, -5.562142f), 287767, 0, new Vector3(0.38999996f, 0.010000002f, 0.85999954f), new Vector3(0f, 0f, 89.999985f)),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ex_office_swag_silver2"), 242294, 1105678628u, new Vector3(663.67053f, -2267.2065f, 2.5445666f), new Vector3(-2.9512474E-08f, 1.1935805E-07f, 174.43787f), 287767, 0, new Vector3(0f, 0.010000002f, 0.85999954f), new Vector3(0f, 0f, -90.00001f)),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ex_office_swag_silver2"), 625163, 1105678628u, new Vector3(663.7093f, -2266.8083f, 2.5445666f), new Vector3(2.9512519E-08f, -1.1935805E-07f, -5.562142f), 287767, 0, new Vector3(-0.39999995f, 0.010000002f, 0.85999954f), new Vector3(0f, 0f, 89.999985f))
            });

            /// <summary>
            /// Starts empty, and nothing in this class adds to it.
            /// </summary>
            public List<ObjectPlacementMap> Props = new List<ObjectPlacementMap>()
            {
            };

            public WoodenContainer()
            {
            }

            /// <summary>
            /// Requests the model. When the model is in the game archives and valid, this script
            /// blocks in 50 ms waits until it loads, with no upper bound. Otherwise the model is
            /// released and still returned, so callers must check IsValid. Wait here is the static
            /// Script.Wait reached through the enclosing class.
            /// </summary>
            public Model RequestModel(int Name)
            {
                Model model = new Model(Name);

                // Request waits at most 50 ms; the loop below covers models that take longer.
                model.Request(50);
                if (model.IsInCdImage && model.IsValid)
                {
                    while (!model.IsLoaded) Wait(50);

                    return model;
                }
                else
                {
                    model.MarkAsNoLongerNeeded();
                    return model;
                }
            }

            public Loot LootType { get; set; }

            /// <summary>
            /// RobLootStage starts at 10 here, while the parameterless form leaves it at 0.
            /// Location copies the box's position once, so later moves of the prop do not update
            /// it, and a null Lootbox throws.
            /// </summary>
            public WoodenContainer(Prop Lootbox, Loot Type)
            {
                RobLootStage = 10;
                LootType = Type;
                LootBox = Lootbox;
                Location = Lootbox.Position;
            }

            /// <summary>
            /// Gold is the only named member.
            /// </summary>
            public enum Loot
            {
                Gold
            }
        }

        /// <summary>
        /// Holds cabinet state: the real and fake cabinet props, the cut glass, the valuables and
        /// whether they were taken. The parameterless constructor leaves Valuables null.
        /// </summary>
        public class GlassCabinetProps
        {
            public bool GotValuables { get; set; }

            public Prop FakeCabinet { get; set; }

            public Prop Cabinet { get; set; }

            public Prop GlassCut { get; set; }

            public List<Prop> Valuables { get; set; }

            public GlassCabinetProps()
            {
            }

            public GlassCabinetProps(Prop C, List<Prop> V)
            {
                GotValuables = false;
                Cabinet = C;
                Valuables = V;
            }
        }

        public enum AOSCabinetType
        {
            Idol,
            Egg,
            Statue,
            Jewellery
        }

        /// <summary>
        /// Kinds of loot point. The values are ordinal, from Trolly_Cash as 0 to
        /// SafetyDepositBoxes_XM3 as 21, so inserting a member shifts the numbers of every member
        /// after it.
        /// </summary>
        public enum LootType
        {
            Trolly_Cash,
            Trolly_Gold,
            Trolly_Diamonds,
            Trolly_Coke,
            CP_Cash,
            CP_Gold,
            CP_Safe,
            GlassCut_Cabinet,
            SafetyDepositBoxes,
            LootBox_Plates,
            LootBox_HDD,
            WoodCrate,
            Server_HDD,
            TreasureChest,
            JewelStoreCabinet,
            Painting,
            CashDryer,
            XM3_Safe,
            M32_Safe,
            M42_JewelCabinet,
            M42_ServerStack,
            SafetyDepositBoxes_XM3
        }

        /// <summary>
        /// Kind hint passed to the two-argument RequestModel in CreateObjatCoords_Offset and stored
        /// in ObjType.
        /// </summary>
        public enum ObjectType
        {
            Ped,
            Prop,
            Vehicle
        }
    }
}
