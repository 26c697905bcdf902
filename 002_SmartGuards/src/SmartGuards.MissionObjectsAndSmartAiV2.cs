/*
 * Builds and places mission entities and holds the per-enemy state records used by the guard AI.
 * An ObjectPlacementMap entry stores a model hash, a world pose, optional ped or vehicle details
 * and an optional parent link, and can spawn itself as a ped, vehicle or prop at an offset from a
 * base prop. MissionOjects owns a list of these entries and rebuilds them in a fixed order:
 * delete, create, reposition, attach children to parents, then release peds and vehicles.
 * SmartAiV2 is mostly a bag of properties whose constructors fill spawn data, health, weapon and
 * group fields; only the Ped-based constructor touches the game.
 */
using System;
using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;

namespace SmartAIGuards
{
    public partial class SmartGuards : Script
    {
        public partial class ObjectPlacementMap
        {
            /// <summary>
            /// Spawns this entry next to Base. The entity type comes from Inputtedhash: ped is
            /// tested first, then vehicle, and anything else is a prop, so a hash that passes the
            /// ped test never reaches the other branches. In every branch the int Hash is tried
            /// first and Inputtedhash is the fallback. The entity is created at Position, then
            /// moved to Base's local offset OffsetP and given OffsetR as an absolute world
            /// rotation, not one added to Base's rotation. The shared tail at the end runs only
            /// when Entity is non-null.
            /// </summary>
            public void CreateObjatCoords_Offset(Prop Base, Vector3 OffsetP, Vector3 OffsetR)
            {
                if (RequestModel(Inputtedhash, ObjectType.Ped).IsPed)
                {
                    //PED!
                    if (RequestModel(Hash).IsValid)
                    {
                        // Only Rotation.Z is used at creation, as the heading. The full rotation
                        // is applied a few lines below.
                        this.Entity = GlobalHelper.CreatePed(RequestModel(Hash), Position, Rotation.Z);
                    }
                    else
                    {
                        this.Entity = GlobalHelper.CreatePed(RequestModel(Inputtedhash, ObjectType.Ped), Position, Rotation.Z);
                    }
                    if (this.Entity != null)
                    {
                        // The creation position is only a starting point. The final position is
                        // OffsetP turned into world space through Base's own position and
                        // orientation, so moving Base before this call moves the result.
                        this.Entity.Position = Base.GetOffsetPosition(OffsetP);
                        this.Entity.Rotation = OffsetR;
                        // Peds and vehicles are made invincible and frozen here. Nothing in this
                        // method releases either state.
                        Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, Entity, true);
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, Entity, true);
                        // Ped is assigned only in this branch. For vehicles and props it keeps
                        // whatever value it already had.
                        this.Ped = (Ped)this.Entity;
                        //weapons//
                        if (WeaponHash != ulong.MaxValue)
                        {
                            Ped.Weapons.Give((WeaponHash)WeaponHash, 9999, true, true);
                        }
                        //scenarios and anims//
                        if (!Scenario.Equals("false"))
                        {
                            // The call receives the ped, the scenario name, the entity's current
                            // position and its heading, so it uses the pose set just above.
                            Function.Call((Hash)0xFA4EFC79F69D4F07, Ped, Scenario, this.Entity.Position.X, this.Entity.Position.Y, this.Entity.Position.Z, this.Entity.Rotation.Z, 0, 0, 1);
                        }
                        // Both AnimDict and AnimName must differ from "None". The anim plays at
                        // blend speed 1 with duration -1 and the Loop flag, so it repeats until
                        // replaced.
                        if (!AnimDict.Equals("None") && !AnimName.Equals("None"))
                        {
                            Ped.Task.PlayAnimation(AnimDict, AnimName, 1f, -1, AnimationFlags.Loop);
                        }
                    }
                }
                else if (RequestModel(Inputtedhash, ObjectType.Vehicle).IsVehicle)
                {
                    //VEH!
                    if (RequestModel(Hash).IsValid)
                    {
                        // Same order as the ped branch: Hash when it resolves to a valid model,
                        // otherwise Inputtedhash requested as a vehicle.
                        this.Entity = GlobalHelper.CreateVehicle(RequestModel(Hash), Position, Rotation.Z);
                    }
                    else
                    {
                        this.Entity = GlobalHelper.CreateVehicle(RequestModel(Inputtedhash, ObjectType.Vehicle), Position, Rotation.Z);
                    }
                    if (this.Entity != null)
                    {
                        this.Entity.Position = Base.GetOffsetPosition(OffsetP);
                        this.Entity.Rotation = OffsetR;
                        Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, Entity, true);
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, Entity, true);
                        var vehicle = (Vehicle)this.Entity;
                        // The raw-hash calls below take the stored colour values cast to int and
                        // the Livery number, so all of them must be set before this method runs.
                        // The vehicle constructor is the only one that sets them.
                        Function.Call((Hash)0x1F2AA07F00B3217A, vehicle.Handle, 0);
                        Function.Call((Hash)0x4F1D4BE3A7F24601, vehicle, (int)this.Primary, (int)this.Secondary);
                        Function.Call((Hash)0x2036F561ADD12E33, vehicle, (int)this.Pearlescent, 0);
                        Function.Call((Hash)0x6AF0636DDEDCB6DD, vehicle, 48, this.Livery, true);
                    }

                }
                else
                {
                    //PROP!
                    if (RequestModel(Hash).IsValid)
                    {
                        this.Entity = GlobalHelper.CreateProp(RequestModel(Hash), Position, Rotation, true, false);
                    }
                    else
                    {
                        this.Entity = GlobalHelper.CreateProp(RequestModel(Inputtedhash, ObjectType.Prop), Position, Rotation, true, false);
                    }
                    // Placement sits inside a try because prop creation may leave Entity null. Any
                    // exception is swallowed, and the null check below then decides whether the
                    // common tail runs.
                    try
                    {
                        this.Entity.Position = Base.GetOffsetPosition(OffsetP);
                        this.Entity.Rotation = OffsetR;
                        //freeze it
                        Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, Entity, true);
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, Entity, true);
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, Entity, true);
                    }
                    catch { }
                }
                //Code only runs if entity has been made//
                if (Entity != null)
                {
                    Function.Call(GTA.Native.Hash.SET_ENTITY_COLLISION, Entity, true, true);
                    // Props are frozen once more here. Peds and vehicles were already frozen
                    // inside their own branches.
                    if (!Entity.Model.IsPed && !Entity.Model.IsVehicle)
                    {
                        Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, Entity, true);
                    }
                    // LodDistance is 3000 for every created entity. SpawnDist drops to 100 even
                    // when a constructor set it to 3500.
                    Entity.LodDistance = 3000;
                    this.SpawnDist = 100f;
                    // PlacedObj marks that an entity now exists for this entry.
                    this.PlacedObj = true;
                }
            }

            //formal mission placement map created object
            public int EntityHandle { get; set; }
            /// <summary>
            /// EntityHandle is taken from the AttH constructor argument, not from the spawned
            /// entity. CreateEntites matches a child's EntityToAttachToHandle against the other
            /// entries' EntityHandle, and a value of -1 means the entry has no parent.
            /// </summary>
            public int EntityToAttachToHandle { get; set; }
            /// <summary>
            /// A bone of -1 is replaced by 0 and written back during attachment, so the change
            /// persists across rebuilds.
            /// </summary>
            public int EntityToAttachBone { get; set; }
            public Vector3 EntityToAttachOffset { get; set; }
            public Vector3 EntityToAttachRotation { get; set; }
            /// <summary>
            /// Vehicle entry with paint and livery. Rotation is written twice, first as Rot and
            /// then as R. The later write wins, so R is the entity's pose and Rot remains only the
            /// attach rotation.
            /// </summary>
            public ObjectPlacementMap(int M, int AttH, uint H, Vector3 P, Vector3 R, int PC, int SC, int pearl, int L, int HTAT, int Bone, Vector3 Offset, Vector3 Rot)
            {
                //vehicle
                EntityHandle = AttH;
                EntityToAttachToHandle = HTAT;
                EntityToAttachBone = Bone;
                EntityToAttachOffset = Offset;
                EntityToAttachRotation = Rot;
                Rotation = Rot;
                this.Inputtedhash = H;
                this.Primary = (VehicleColor)PC;
                this.Secondary = (VehicleColor)SC;
                this.Pearlescent = (VehicleColor)pearl;
                this.Livery = L;

                this.Hash = M;
                this.Position = P;
                this.Rotation = R;
            }
            /// <summary>
            /// Ped entry with a weapon, a scenario, an animation pair and health and armour values.
            /// Scen, AnimD and AnimN are later compared with "false" and "None", so callers pass
            /// those literals to disable them.
            /// </summary>
            public ObjectPlacementMap(int M, int AttH, uint H, Vector3 P, Vector3 R, uint W,
                int HP, int Am, string Scen, string AnimD, string AnimN, int HTAT, int Bone, Vector3 Offset, Vector3 Rot)
            {
                EntityHandle = AttH;
                EntityToAttachToHandle = HTAT;
                EntityToAttachBone = Bone;
                EntityToAttachOffset = Offset;
                EntityToAttachRotation = Rot;
                this.Scenario = Scen;
                this.AnimDict = AnimD;
                this.AnimName = AnimN;
                this.Armour = Am;
                this.Health = HP;
                this.Inputtedhash = H;
                this.WeaponHash = W;
                this.Hash = M;
                this.Position = P;
                this.Rotation = R;
            }
            /// <summary>
            /// Prop entry that can be attached to a parent. As in the vehicle entry, R overwrites
            /// the earlier Rot assignment to Rotation.
            /// </summary>
            public ObjectPlacementMap(int M, int AttH, uint H, Vector3 P, Vector3 R, int HTAT, int Bone, Vector3 Offset, Vector3 Rot)
            {
                EntityHandle = AttH;
                EntityToAttachToHandle = HTAT;
                EntityToAttachBone = Bone;
                EntityToAttachOffset = Offset;
                EntityToAttachRotation = Rot;
                Rotation = Rot;
                this.Hash = M;
                this.Position = P;
                this.Rotation = R;
            }

            //ObjectPlacementMap to spawn props inside or on a main prop variable
            public ObjectPlacementMap()
            {

            }
            public ObjectPlacementMap(int M, Vector3 P, Vector3 R)
            {
                this.Hash = M;
                this.Position = P;
                this.Rotation = R;
            }
            /// <summary>
            /// A single float is taken as heading only and becomes the rotation (0, 0, R).
            /// </summary>
            public ObjectPlacementMap(int M, Vector3 P, float R)
            {
                this.Hash = M;
                this.Position = P;
                this.Rotation = new Vector3(0f, 0f, R);
            }
            public ObjectPlacementMap(Prop O, int M, Vector3 P, float R)
            {
                // MainProp records the prop that this entry is placed in or on.
                this.MainProp = O;
                this.Hash = M;
                this.Position = P;
                this.Rotation = new Vector3(0f, 0f, R);
            }
            public ObjectType ObjType { get; set; }
            public VehicleHash VehicleHash { get; set; }

            /// <summary>
            /// Overloads that take an ObjectType also set SpawnDist to 3500. Creation later lowers
            /// it to 100.
            /// </summary>
            public ObjectPlacementMap(Prop O, int M, Vector3 P, float R, ObjectType Ob)
            {
                this.ObjType = Ob;
                this.MainProp = O;
                this.Hash = M;
                this.Position = P;
                this.Rotation = new Vector3(0f, 0f, R);
                this.SpawnDist = 3500f;
            }
            public ObjectPlacementMap(Prop O, int M, Vector3 P, Vector3 R, ObjectType Ob)
            {
                this.ObjType = Ob;
                this.MainProp = O;
                this.Hash = M;
                this.Position = P;
                this.Rotation = R;
                this.SpawnDist = 3500f;
            }
            public ObjectPlacementMap(int M, Vector3 P, Vector3 R, ObjectType Ob)
            {
                this.ObjType = Ob;
                this.Hash = M;
                this.Position = P;
                this.Rotation = R;
                this.SpawnDist = 3500f;
            }
            /// <summary>
            /// The VehicleHash overloads store the model in VehicleHash and leave the int Hash at
            /// 0.
            /// </summary>
            public ObjectPlacementMap(Prop O, VehicleHash M, Vector3 P, float R, ObjectType Ob)
            {
                this.ObjType = Ob;
                this.MainProp = O;
                this.VehicleHash = M;
                this.Position = P;
                this.Rotation = new Vector3(0f, 0f, R);
                this.SpawnDist = 3500f;
            }
            public ObjectPlacementMap(Prop O, VehicleHash M, Vector3 P, Vector3 R, ObjectType Ob)
            {
                this.ObjType = Ob;
                this.MainProp = O;
                this.VehicleHash = M;
                this.Position = P;
                this.Rotation = R;
                this.SpawnDist = 3500f;
            }
        }
        /// <summary>
        /// Owns a list of placement entries and rebuilds them together so that parent links between
        /// entries can be resolved.
        /// </summary>
        public class MissionOjects
        {
            /// <summary>
            /// Thin pass-through to the native. Arguments go through unchanged and in the native's
            /// own order.
            /// </summary>
            public void ATTACH_ENTITY_TO_ENTITY(Entity entity1, Entity entity2, int boneIndex, float xPos, float yPos, float zPos, float xRot, float yRot,
                    float zRot, bool p9, bool useSoftPinning, bool collision, bool isPed, int vertexIndex, bool fixedRot)
            {
                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, entity1, entity2, boneIndex, xPos, yPos, zPos, xRot, yRot, zRot, p9, useSoftPinning, collision,
                    isPed, vertexIndex, fixedRot);
            }
            /// <summary>
            /// Set only by the list constructor. After the parameterless constructor it stays null,
            /// and both methods below would throw when they iterate it.
            /// </summary>
            public List<ObjectPlacementMap> Entities { get; set; }

            /// <summary>
            /// Deletes every spawned entity but keeps the entries and their Entity references. The
            /// list itself is not changed.
            /// </summary>
            public void DeleteEntites()
            {
                foreach (ObjectPlacementMap i in Entities)
                {
                    if (i.Entity != null)
                    {
                        i.Entity.Delete();
                    }
                }
            }
            /// <summary>
            /// Rebuilds the set in five passes. Every entity is created before any attachment
            /// happens because parents are looked up among the already created entities, so a
            /// parent listed after its child still resolves. Only after attaching are peds and
            /// vehicles unfrozen and invincibility cleared.
            /// </summary>
            public void CreateEntites()
            {
                DeleteEntites();
                //iterate objects and create them
                foreach (ObjectPlacementMap obj in Entities)
                {
                    // Each entry spawns itself. An entry whose creation fails keeps a null Entity
                    // and is skipped by every later pass.
                    obj.CreateObjatCoords();
                }

                //set positions for all created objects
                foreach (ObjectPlacementMap obj in Entities)
                {
                    if (obj.Entity != null)
                    {
                        // Resets each entity to its stored world pose before attachment,
                        // overriding wherever creation left it.
                        obj.Entity.Position = obj.Position;
                        obj.Entity.Rotation = obj.Rotation;
                    }
                }

                //iterate some more and do attachments
                foreach (ObjectPlacementMap atobj in Entities)
                {
                    if (atobj.Entity != null)
                    {
                        // -1 marks "no parent", so the inner search is skipped.
                        if (atobj.EntityToAttachToHandle != -1)
                        {
                            //iterate entities to find obj to attach to
                            foreach (ObjectPlacementMap objVe in Entities)
                            {
                                if (objVe.Entity != null)
                                {
                                    if (atobj.EntityToAttachToHandle == objVe.EntityHandle)
                                    {
                                        //the entity to attach to has a valid handle so attach attobj to veobj
                                        if (atobj.EntityToAttachBone == -1)
                                        {
                                            atobj.EntityToAttachBone = 0;
                                        }
                                        // The stored pose is applied again just before the attach.
                                        // The attach then places the child at EntityToAttachOffset
                                        // and EntityToAttachRotation relative to the parent's
                                        // bone.
                                        atobj.Entity.Position = atobj.Position;
                                        atobj.Entity.Rotation = atobj.Rotation;
                                        // The flags passed are p9 false, useSoftPinning false,
                                        // collision true, isPed false, vertexIndex 2 and fixedRot
                                        // true.
                                        ATTACH_ENTITY_TO_ENTITY(atobj.Entity, objVe.Entity, atobj.EntityToAttachBone, atobj.EntityToAttachOffset.X, atobj.EntityToAttachOffset.Y,
                                            atobj.EntityToAttachOffset.Z, atobj.EntityToAttachRotation.X, atobj.EntityToAttachRotation.Y, atobj.EntityToAttachRotation.Z, false, false, true, false, 2, true);

                                        // Attached vehicles get four raw-hash calls, two of them
                                        // with 1000. The final pass repeats the same four calls
                                        // for every vehicle.
                                        if (atobj.Entity.Model.IsVehicle)
                                        {
                                            var vehicle = (Vehicle)atobj.Entity;
                                            Function.Call((Hash)0x115722B1B9C14C1C, vehicle);
                                            Function.Call((Hash)0x953DA1E1B12C0491, vehicle);
                                            Function.Call((Hash)0x45F6D8EEF34ABEF1, vehicle, 1000.0f);
                                            Function.Call((Hash)0xB77D05AC8C78AADB, vehicle, 1000.0f);
                                        }

                                        // The same call runs in both directions with false, once
                                        // child to parent and once parent to child.
                                        Function.Call((Hash)0xA53ED5520C07654A, atobj.Entity, objVe.Entity, false);
                                        Function.Call((Hash)0xA53ED5520C07654A, objVe.Entity, atobj.Entity, false);
                                        // Stops at the first entry whose EntityHandle matches. Any
                                        // later entries that share the same handle are never used
                                        // as parents.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                //unfreeze and reset invincibility//

                foreach (ObjectPlacementMap Freezeobj in Entities)
                {
                    if (Freezeobj.Entity != null)
                    {
                        if (Freezeobj.Entity.Model.IsVehicle || Freezeobj.Entity.Model.IsPed)
                        {
                            Function.Call(Hash.FREEZE_ENTITY_POSITION, Freezeobj.Entity, false);
                        }

                        Function.Call(Hash.SET_ENTITY_INVINCIBLE, Freezeobj.Entity, false);
                        if (Freezeobj.Entity.Model.IsVehicle)
                        {
                            var vehicle = (Vehicle)Freezeobj.Entity;
                            Function.Call((Hash)0x115722B1B9C14C1C, vehicle);
                            Function.Call((Hash)0x953DA1E1B12C0491, vehicle);
                            Function.Call((Hash)0x45F6D8EEF34ABEF1, vehicle, 1000.0f);
                            Function.Call((Hash)0xB77D05AC8C78AADB, vehicle, 1000.0f);
                        }
                    }
                }
            }

            /// <summary>
            /// Leaves Entities null. It must be assigned before DeleteEntites or CreateEntites is
            /// called.
            /// </summary>
            public MissionOjects()
            { }
            public MissionOjects(List<ObjectPlacementMap> ListOfEntities)
            {
                // Stores the caller's list reference, so later changes the caller makes to that
                // list show up here.
                this.Entities = ListOfEntities;
            }
        }

        public partial class SmartAiV2 : Script
        {
            public bool IsinCombatAgainstTarget { get; set; }

            /// <summary>
            /// The only property with an initialiser, so every constructor starts it at 17.
            /// </summary>
            public int InjeredHasLOSFLags { get; set; } = 17;

            public bool SetAiToSearch { get; set; }

            public bool SearchSetup { get; set; }

            public bool SearchTimerStart { get; set; }

            public int SpawnSafeTimer { get; set; }

            public bool WasDriver { get; set; }

            public int PlayerInVisualRangeTimer { get; set; }

            public EnemyGroup EnemyGroupName { get; set; }

            public bool TargetImVisibleZone { get; set; }

            public bool MarkasElite { get; set; }

            public int AIAnimScenePhase { get; set; }

            public int AIAnimSceneStep { get; set; }

            public bool TurnOffVisibleDetection { get; set; }

            public bool GroupActive { get; set; }

            public bool isDead { get; set; }

            public int ShootDelay { get; set; }

            public int DelayToShoot { get; set; }

            public int TimeSinceLastCombat { get; set; }

            public bool EngagedPlayer { get; set; }

            public bool InvestigatingBody { get; set; }

            public bool HeardShots { get; set; }

            public int HeardShotsTimer { get; set; }

            public Vector3 HeardShotsMovePoint { get; set; }

            public bool MovingToPlayer { get; set; }

            public bool ArrestingPlayer { get; set; }

            public int RunTimer { get; set; }

            /// <summary>
            /// Typed as object because constructors store a string, uint, int or PedHash, and the
            /// Ped constructor stores the model's Hash. Readers have to check the runtime type.
            /// </summary>
            public object PedHash { get; set; }

            public Ped AIPed { get; set; }

            public Prop AiProp { get; set; }

            public int NextTalkTime { get; set; }

            /// <summary>
            /// World Position where Enemy will spwan and leave if out of area
            /// </summary>
            public Vector3 SpawnLocation { get; set; }

            /// <summary>
            /// Heading the enemy will be in
            /// </summary>
            public float SpawnHeading { get; set; }

            /// <summary>
            /// ISALIVE
            /// </summary>
            public bool Alive { get; set; }

            public int Health { get; set; }

            public int Armour { get; set; }

            public int SetHealth { get; set; }

            public int SetArmour { get; set; }

            /// <summary>
            /// Task the enemy will do eg Slaughter targer if spotted
            /// </summary>
            public int ActiveTask
            {
                get;
                set;
            }

            public float VisualDetectionRange { get; set; }

            /// <summary>
            /// Range in which enemy will hear nearby gunshots
            /// </summary>
            public float HearingDetectionRange { get; set; }

            /// <summary>
            /// Weapon the enemy should have
            /// </summary>
            public WeaponHash Weapon { get; set; }

            public string StringVehicleHash { get; set; }

            public VehicleHash VHVehicleHash { get; set; }

            public int SpawnType { get; set; }

            public Vector3 SpawnGroupArea { get; set; }

            public float DistToSpawn { get; set; }

            public bool InvestigatingCamera { get; set; }

            public VehicleType VehType { get; set; }

            public Vehicle LastVehicle { get; set; }

            public int ShootAtTimer { get; set; }

            public int HeliAttackTimer { get; set; }

            public int PlaneTaskUpdateTime { get; set; }

            public int NextHeliAttackTimer { get; set; }

            public bool MarkAsInvestigated { get; set; }

            public bool InvestigatingDeadBody { get; set; }

            public bool SetupWanderLoop { get; set; }

            public bool UseOldWanderLoop { get; set; }

            public PedTaskLoop WanderLoop { get; set; }

            public Vector3 InvestigatePoint { get; set; }

            public Vector3 OriginalPosition { get; set; }

            public float OriginalHeading { get; set; }

            public bool ShowingPedBlipCone { get; set; }

            public bool HasSeenPlayer { get; set; }

            public bool InvestigatingGunshot { get; set; }

            public int InvestigationTimeout { get; set; }

            public bool MovingBacktoOriginalPoint { get; set; }

            public int Timer { get; set; }

            public SmartAiV2()
            {

            }

            /// <summary>
            /// Wraps a ped that already exists. It records the ped's position and heading as both
            /// the spawn pose and the original pose, uses the ped's position as the group area with
            /// a 250 spawn distance, gives it a random weapon for its group and adds an enemy blip.
            /// </summary>
            public SmartAiV2(Ped P, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                this.SpawnGroupArea = P.Position;
                this.DistToSpawn = 250f;
                this.GroupActive = true;
                //ped
                this.AIPed = P;
                this.PedHash = this.AIPed.Model.Hash;
                this.SpawnLocation = AIPed.Position;
                this.SpawnHeading = AIPed.Heading;
                this.OriginalPosition = SpawnLocation;
                this.OriginalHeading = SpawnHeading;


                //random weapons
                SmartGuards.GiveRandomWeaponToPed(P, GroupName);

                //blip
                AIPed.AddBlip();
                // The blip is small, red, short-range and named after the enemy group.
                AIPed.AttachedBlip.Scale = .75f;
                AIPed.AttachedBlip.Sprite = BlipSprite.Enemy;
                AIPed.AttachedBlip.Name = GetStringNameFromEnemyGroup(EnemyGroupName);
                AIPed.AttachedBlip.Color = BlipColor.Red;
                AIPed.AttachedBlip.IsShortRange = true;
                // Alpha 0 keeps the blip attached but hides it until something raises the alpha.
                AIPed.AttachedBlip.Alpha = 0;

                //PED RELATIONS
                RelationshipGroup HATESRELATION = Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");
                Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, P, HATESRELATION);
                // Combat attribute 0 is set to false, and non-temporary events are blocked for
                // this ped.
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, P, 0, false);
                Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, P, true);

            }

            /// <summary>
            /// Data-only record: nothing is spawned and AIPed stays null. Visual and hearing ranges
            /// are always 30 and 50, and the distance to spawn is 250. HP and ARM are copied into
            /// both Health/Armour and SetHealth/SetArmour, and the spawn pose is also kept as the
            /// original pose and as the group area.
            /// </summary>
            public SmartAiV2(int ST, string Pedhash, Vector3 SpawnLoc, float Heading, bool IsAlive, int HP, int ARM, int AT, PedTaskLoop WL, float VDR, float HDR, WeaponHash W, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                //ped
                this.DistToSpawn = 250f;
                this.SpawnType = ST;
                this.PedHash = Pedhash;
                this.SpawnLocation = SpawnLoc;
                this.SpawnHeading = Heading;
                this.Alive = IsAlive;
                this.Health = HP;
                this.Armour = ARM;
                this.ActiveTask = AT;
                this.WanderLoop = WL;
                this.VisualDetectionRange = 30f;
                this.HearingDetectionRange = 50f;
                this.Weapon = W;
                this.SetHealth = HP;
                this.SetArmour = ARM;
                this.OriginalPosition = this.SpawnLocation;
                this.OriginalHeading = this.SpawnHeading;
                this.SpawnGroupArea = SpawnLoc;
            }
            /// <summary>
            /// Same as the string overload, but PedHash is stored as a boxed uint.
            /// </summary>
            public SmartAiV2(int ST, uint Pedhash, Vector3 SpawnLoc, float Heading, bool IsAlive, int HP, int ARM, int AT, PedTaskLoop WL, float VDR, float HDR, WeaponHash W, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                //ped
                this.DistToSpawn = 250f;
                this.SpawnType = ST;
                this.PedHash = Pedhash;
                this.SpawnLocation = SpawnLoc;
                this.SpawnHeading = Heading;
                this.Alive = IsAlive;
                this.Health = HP;
                this.Armour = ARM;
                this.ActiveTask = AT;
                this.WanderLoop = WL;
                this.VisualDetectionRange = 30f;
                this.HearingDetectionRange = 50f;
                this.Weapon = W;
                this.SetHealth = HP;
                this.SetArmour = ARM;
                this.OriginalPosition = this.SpawnLocation;
                this.OriginalHeading = this.SpawnHeading;
                this.SpawnGroupArea = SpawnLoc;
            }
            /// <summary>
            /// Same again, with PedHash stored as a boxed int.
            /// </summary>
            public SmartAiV2(int ST, int Pedhash, Vector3 SpawnLoc, float Heading, bool IsAlive, int HP, int ARM, int AT, PedTaskLoop WL, float VDR, float HDR, WeaponHash W, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                //ped
                this.DistToSpawn = 250f;
                this.SpawnType = ST;
                this.PedHash = Pedhash;
                this.SpawnLocation = SpawnLoc;
                this.SpawnHeading = Heading;
                this.Alive = IsAlive;
                this.Health = HP;
                this.Armour = ARM;
                this.ActiveTask = AT;
                this.WanderLoop = WL;
                this.VisualDetectionRange = 30f;
                this.HearingDetectionRange = 50f;
                this.Weapon = W;
                this.SetHealth = HP;
                this.SetArmour = ARM;
                this.OriginalPosition = this.SpawnLocation;
                this.OriginalHeading = this.SpawnHeading;
                this.SpawnGroupArea = SpawnLoc;
            }
            /// <summary>
            /// Same as the string overload but without a wander loop, so WanderLoop stays null.
            /// </summary>
            public SmartAiV2(int ST, string Pedhash, Vector3 SpawnLoc, float Heading, bool IsAlive, int HP, int ARM, int AT, float VDR, float HDR, WeaponHash W, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                //ped
                this.DistToSpawn = 250f;
                this.PedHash = Pedhash;
                this.SpawnType = ST;
                this.SpawnLocation = SpawnLoc;
                this.SpawnHeading = Heading;
                this.Alive = IsAlive;
                this.Health = HP;
                this.Armour = ARM;
                this.ActiveTask = AT;
                this.VisualDetectionRange = 30f;
                this.HearingDetectionRange = 50f;
                this.Weapon = W;
                this.SetHealth = HP;
                this.SetArmour = ARM;
                this.OriginalPosition = this.SpawnLocation;
                this.OriginalHeading = this.SpawnHeading;
                this.SpawnGroupArea = SpawnLoc;
            }
            /// <summary>
            /// PedHash-enum variant without a wander loop.
            /// </summary>
            public SmartAiV2(int ST, PedHash Pedhash, Vector3 SpawnLoc, float Heading, bool IsAlive, int HP, int ARM, int AT, float VDR, float HDR, WeaponHash W, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                //ped
                this.DistToSpawn = 250f;
                this.PedHash = Pedhash;
                this.SpawnType = ST;
                this.SpawnLocation = SpawnLoc;
                this.SpawnHeading = Heading;
                this.Alive = IsAlive;
                this.Health = HP;
                this.Armour = ARM;
                this.ActiveTask = AT;
                this.VisualDetectionRange = 30f;
                this.HearingDetectionRange = 50f;
                this.Weapon = W;
                this.SetHealth = HP;
                this.SetArmour = ARM;
                this.OriginalPosition = this.SpawnLocation;
                this.OriginalHeading = this.SpawnHeading;
                this.SpawnGroupArea = SpawnLoc;
            }
            /// <summary>
            /// Same assignments as the PedHash-enum overload above it.
            /// </summary>
            public SmartAiV2(bool Jugg, int ST, PedHash Pedhash, Vector3 SpawnLoc, float Heading, bool IsAlive, int HP, int ARM, int AT, float VDR, float HDR, WeaponHash W, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                //ped
                this.DistToSpawn = 250f;
                this.PedHash = Pedhash;
                this.SpawnType = ST;
                this.SpawnLocation = SpawnLoc;
                this.SpawnHeading = Heading;
                this.Alive = IsAlive;
                this.Health = HP;
                this.Armour = ARM;
                this.ActiveTask = AT;
                this.VisualDetectionRange = 30f;
                this.HearingDetectionRange = 50f;
                this.Weapon = W;
                this.SetHealth = HP;
                this.SetArmour = ARM;
                this.OriginalPosition = this.SpawnLocation;
                this.OriginalHeading = this.SpawnHeading;
                this.SpawnGroupArea = SpawnLoc;
            }
            /// <summary>
            /// VDR and HDR are typed int here, but the ranges are still set to 30 and 50.
            /// </summary>
            public SmartAiV2(int ST, string Pedhash, Vector3 SpawnLoc, float Heading, bool IsAlive, int HP, int ARM, int AT, PedTaskLoop WL, int VDR, int HDR, WeaponHash W, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                //ped
                this.DistToSpawn = 250f;
                this.SpawnType = ST;
                this.PedHash = Pedhash;
                this.SpawnLocation = SpawnLoc;
                this.SpawnHeading = Heading;
                this.Alive = IsAlive;
                this.Health = HP;
                this.Armour = ARM;
                this.ActiveTask = AT;
                this.WanderLoop = WL;
                this.VisualDetectionRange = 30f;
                this.HearingDetectionRange = 50f;
                this.Weapon = W;
                this.SetHealth = HP;
                this.SetArmour = ARM;
                this.OriginalPosition = this.SpawnLocation;
                this.OriginalHeading = this.SpawnHeading;
                this.SpawnGroupArea = SpawnLoc;
            }
            /// <summary>
            /// PedHash-enum variant with a wander loop.
            /// </summary>
            public SmartAiV2(int ST, PedHash Pedhash, Vector3 SpawnLoc, float Heading, bool IsAlive, int HP, int ARM, int AT, PedTaskLoop WL, float VDR, float HDR, WeaponHash W, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                //ped
                this.DistToSpawn = 250f;
                this.PedHash = Pedhash;
                this.SpawnType = ST;
                this.SpawnLocation = SpawnLoc;
                this.SpawnHeading = Heading;
                this.Alive = IsAlive;
                this.Health = HP;
                this.Armour = ARM;
                this.ActiveTask = AT;
                this.WanderLoop = WL;
                this.VisualDetectionRange = 30f;
                this.HearingDetectionRange = 50f;
                this.Weapon = W;
                this.SetHealth = HP;
                this.SetArmour = ARM;
                this.OriginalPosition = this.SpawnLocation;
                this.OriginalHeading = this.SpawnHeading;
                this.SpawnGroupArea = SpawnLoc;
            }
            /// <summary>
            /// Vehicle spawn record keyed by a string name. Ped fields such as PedHash, health and
            /// weapon stay at their defaults.
            /// </summary>
            public SmartAiV2(int ST, string Vehiclehash, Vector3 SpawnLoc, float Heading, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                this.DistToSpawn = 250f;
                //veh
                this.StringVehicleHash = Vehiclehash;
                this.SpawnType = ST;
                this.SpawnLocation = SpawnLoc;
                this.SpawnHeading = Heading;
                this.OriginalPosition = this.SpawnLocation;
                this.OriginalHeading = this.SpawnHeading;
                this.SpawnGroupArea = SpawnLoc;
            }

            /// <summary>
            /// Same as the string vehicle record, but the model is stored in VHVehicleHash.
            /// </summary>
            public SmartAiV2(int ST, VehicleHash Vehiclehash, Vector3 SpawnLoc, float Heading, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                this.DistToSpawn = 250f;
                //veh
                this.VHVehicleHash = Vehiclehash;
                this.SpawnType = ST;
                this.SpawnLocation = SpawnLoc;
                this.SpawnHeading = Heading;
                this.OriginalPosition = this.SpawnLocation;
                this.OriginalHeading = this.SpawnHeading;
                this.SpawnGroupArea = SpawnLoc;
            }

            /// <summary>
            /// Group-area record holding only the area centre, its spawn distance and whether the
            /// group starts active. No ped or vehicle model is set.
            /// </summary>
            public SmartAiV2(Vector3 AreaLoc, float SpawnDist, bool Active, EnemyGroup GroupName)
            {
                this.EnemyGroupName = GroupName;
                this.SpawnGroupArea = AreaLoc;
                this.DistToSpawn = SpawnDist;
                this.GroupActive = Active;
            }
        }
    }
}
