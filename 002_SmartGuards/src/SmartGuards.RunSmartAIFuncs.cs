/*
 * Drives a set of guard entries through spawning, patrolling, spotting the player, fighting and
 * cleanup, and is meant to be called over and over. RunSmartAIFuncs runs up to five passes, and
 * each pass is gated by its own timestamp in Settings compared with Game.GameTime: group spawn and
 * despawn every 5000 ms, patrol and vehicle tactics every 1000 ms, sight and hearing every 100 ms,
 * combat refresh every 100 ms, and dead-guard cleanup every 150 ms. Every pass walks the same
 * Guards list and the same Settings object. The passes also share the class-level lists
 * SpawnGroupsUseActive, AiBackup, SmartAI_SpawnedVehicles, EntitiesToDeletePostMission and
 * DeadPeds, and the field LastHitCoords. Flags in Settings that last only one call are cleared at
 * the very end, after every pass has read them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA.Math;
using GTA.Native;
using GTA;
using GTA.UI;

namespace SmartAIGuards
{
    public partial class SmartGuards
    {
        /// <summary>
        /// The method is unsafe because OpenSequenceTask and ClearSequenceTask take the address of
        /// a local sequence id. A pass whose timestamp is still in the future is skipped for that
        /// call, so one call may run none, some or all five passes. Guards and Settings are changed
        /// in place: fields on the entries, counters and flags in Settings, and, in the cleanup
        /// pass, the Guards list itself.
        /// </summary>
        public static unsafe void RunSmartAIFuncs(List<SmartAiV2> Guards, SmartAI_Settings Settings)
        {

            // LastHitCoords is overwritten only when there is a non-zero impact, so it keeps the
            // last real bullet impact across calls. The detection pass later uses it to pull any
            // guard standing near that impact into combat.
            if(Game.Player.Character.LastWeaponImpactPosition != Vector3.Zero)
            {
                LastHitCoords = Game.Player.Character.LastWeaponImpactPosition;
                
            }

           var WeapHitPos = Game.Player.Character.LastWeaponImpactPosition;

            // The impact is copied into Settings only when it passes GetDistance_VDIST2's '>' test
            // at 5 from the origin, so a zero "no impact" value never replaces a stored one. The
            // one-second pass resets this field to zero once it has run.
            if (GetDistance_VDIST2(new Vector3(0,0,0), WeapHitPos, ">",5f))
            {
                Settings.Player_LastWeaponImpactPosition = WeapHitPos;
            }


            // The spawn and despawn pass runs at most every 5000 ms. For example, at GameTime
            // 12000 with the check at 11000 it runs and moves the check to 17000. Calls before
            // then skip the whole block.
            if (Settings.MerryweatherSpawnCheck < Game.GameTime)
            {
                Settings.MerryweatherSpawnCheck = Game.GameTime + 5000;
                // Each pass walks Guards by index, and null entries are skipped in each of the
                // five loops.
                for (int i = 0; i < Guards.Count; i++)
                {
                    var AI_Entry = Guards[i];

                    if(AI_Entry != null)
                    {
                        // SmartAiV2 is compared with null, so it is a reference type, and AI_Entry
                        // and AI_Entry_Ref name the same object. A write through either name is
                        // seen through both.
                        var AI_Entry_Ref = AI_Entry;

                        // Only inactive groups are considered for spawning, so a group that is
                        // already up is never spawned twice.
                        if(AI_Entry_Ref.GroupActive == false)
                        {
                            // A group whose spawn area is beyond DistToSpawn from AI_Target jumps
                            // straight to the next entry. This also skips the deactivation and
                            // too-far checks below for that entry.
                            if (GetDistance(Settings.AI_Target.Position, AI_Entry_Ref.SpawnGroupArea) > AI_Entry_Ref.DistToSpawn)
                            {
                                continue;
                            }
                            // The test uses a strict '<', so a target at exactly DistToSpawn
                            // neither spawns the group nor takes the continue above. For example,
                            // with DistToSpawn 100, a distance of 100 does nothing, and 99.9
                            // spawns the group.
                            if (GetDistance(Settings.AI_Target.Position, AI_Entry_Ref.SpawnGroupArea) < AI_Entry_Ref.DistToSpawn && !AI_Entry_Ref.GroupActive)
                            {
                                // The group is added to SpawnGroupsUseActive and marked active
                                // before anything is created, so the next 5-second pass sees
                                // GroupActive and does not create a second set of entities.
                                SpawnGroupsUseActive.Add(AI_Entry_Ref);
                                AI_Entry_Ref.GroupActive = true;

                                // SpawnType decides what appears. Type 0 creates a guard ped.
                                // Types 1 and 2 create a vehicle from StringVehicleHash or
                                // VHVehicleHash. The three checks are independent ifs, and any
                                // other value creates nothing.
                                if (AI_Entry_Ref.SpawnType == 0)
                                {
                                    // The model comes from RequestModel and is placed at the
                                    // entry's SpawnLocation and SpawnHeading. The new ped is
                                    // stored on the shared entry, and the following lines
                                    // configure it through AI_Entry_Ref.
                                    AI_Entry.AIPed = GlobalHelper.CreatePed(RequestModel(AI_Entry_Ref.PedHash), AI_Entry_Ref.SpawnLocation, AI_Entry_Ref.SpawnHeading);

                                    AI_Entry_Ref.AIPed.IsEnemy = true;
                                    // Health, armor and accuracy come from Settings, so every
                                    // type-0 guard spawned in the same run shares these values.
                                    AI_Entry_Ref.AIPed.Health = Settings.Health;
                                    AI_Entry_Ref.AIPed.Armor = Settings.Armor;
                                    AI_Entry_Ref.AIPed.Accuracy = Settings.Accuracy;


                                    // The weapon is picked by GiveRandomWeaponToPed from the
                                    // entry's EnemyGroupName.
                                    GiveRandomWeaponToPed(AI_Entry_Ref.AIPed, AI_Entry_Ref.EnemyGroupName);
                                    AI_Entry_Ref.AIPed.BlockPermanentEvents = true;// <--- fix's issue when they stop shooting
                                    AI_Entry_Ref.AIPed.AlwaysKeepTask = true;
                                    // A blip is added only if the ped has none. It starts at alpha
                                    // 0, so it stays hidden on the map until the detection pass
                                    // raises its alpha to 255.
                                    if (AI_Entry_Ref.AIPed.AttachedBlip == null)
                                    {
                                        AI_Entry_Ref.AIPed.AddBlip();
                                        AI_Entry_Ref.AIPed.AttachedBlip.Scale = 0.75f;
                                        AI_Entry_Ref.AIPed.AttachedBlip.Sprite = BlipSprite.Bodyguard;
                                        AI_Entry_Ref.AIPed.AttachedBlip.Name = GetStringNameFromEnemyGroup(AI_Entry_Ref.EnemyGroupName);
                                        AI_Entry_Ref.AIPed.AttachedBlip.Color = BlipColor.Red;
                                        AI_Entry_Ref.AIPed.AttachedBlip.IsShortRange = true;
                                        AI_Entry_Ref.AIPed.AttachedBlip.Alpha = 0;
                                    }
                                    
                                    Random r = new Random();
                                    int i1 = r.Next(0, 100);

                                    // The ped is moved into the relationship group whose hash is
                                    // GET_HASH_KEY of "HATES_PLAYER". It then gets combat
                                    // attribute 0 set to 0 and has non-temporary events blocked.
                                    // The same three native calls are repeated when a guard
                                    // engages or gets a new blip further down.
                                    RelationshipGroup hatesPlayerGroup = (RelationshipGroup)Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER"); 

                                    Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, AI_Entry_Ref.AIPed, hatesPlayerGroup);

                                    Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, AI_Entry_Ref.AIPed, 0, 0);

                                    Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, AI_Entry_Ref.AIPed, 1);

                                    // SpawnSafeTimer is set 2000 ms ahead. The cleanup pass
                                    // ignores this guard's death until then. It is set here only
                                    // for SpawnType 0.
                                    AI_Entry.SpawnSafeTimer = Game.GameTime + 2000;
                                    AI_Entry.AIPed = AI_Entry_Ref.AIPed;

                                    // SetupRandomAnimation is called only after AIPed has been
                                    // assigned and configured.
                                    SetupRandomAnimation(AI_Entry);
                                }
                                if (AI_Entry_Ref.SpawnType == 1)
                                {
                                    // The type-1 vehicle is created invincible. The final state is
                                    // then decided by model: boats are frozen in place,
                                    // helicopters stay invincible, and every other model ends up
                                    // not invincible.
                                    AI_Entry_Ref.LastVehicle = GlobalHelper.CreateVehicle(RequestModel(AI_Entry_Ref.StringVehicleHash), AI_Entry_Ref.SpawnLocation, AI_Entry_Ref.SpawnHeading);
                                    AI_Entry_Ref.LastVehicle.IsInvincible = true;

                                    if (AI_Entry_Ref.LastVehicle.Model.IsBoat)
                                    {
                                        AI_Entry_Ref.LastVehicle.IsPositionFrozen = true;
                                    }

                                    if (AI_Entry_Ref.LastVehicle.Model.IsHelicopter)
                                    {
                                        AI_Entry_Ref.LastVehicle.IsInvincible = true;
                                    }
                                    else
                                    {
                                        AI_Entry_Ref.LastVehicle.IsInvincible = false;
                                    }
                                }



                                if (AI_Entry_Ref.SpawnType == 2)
                                {
                                    // Type 2 gets the same handling as type 1, except that the
                                    // model comes from VHVehicleHash.
                                    AI_Entry_Ref.LastVehicle = GlobalHelper.CreateVehicle(RequestModel(AI_Entry_Ref.VHVehicleHash), AI_Entry_Ref.SpawnLocation, AI_Entry_Ref.SpawnHeading);
                                    AI_Entry_Ref.LastVehicle.IsInvincible = true;
                                   
                                    if (AI_Entry_Ref.LastVehicle.Model.IsBoat)
                                    {
                                        AI_Entry_Ref.LastVehicle.IsPositionFrozen = true;
                                    }

                                    if (AI_Entry_Ref.LastVehicle.Model.IsHelicopter)
                                    {
                                        AI_Entry_Ref.LastVehicle.IsInvincible = true;
                                    }
                                    else
                                    {
                                        AI_Entry_Ref.LastVehicle.IsInvincible = false;
                                    }
                                }
                            }
                        }


                        // The deactivation check runs for active groups that are not marked dead.
                        // This includes a group activated earlier in this same iteration, but its
                        // target is inside range then, so nothing is torn down.
                        if (AI_Entry_Ref.GroupActive && AI_Entry_Ref.isDead == false)
                        {
                            
                            
                            // Once AI_Target is beyond DistToSpawn by the '>' test, the group's
                            // ped, prop and vehicle are removed, so the area is rebuilt fresh the
                            // next time the target comes back.
                            if ((GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry_Ref.SpawnGroupArea, ">",AI_Entry_Ref.DistToSpawn)))
                            {

                                // Clearing GroupActive and removing the entry from
                                // SpawnGroupsUseActive lets the spawn branch above recreate the
                                // group later.
                                AI_Entry_Ref.GroupActive = false;
                                SpawnGroupsUseActive.Remove(AI_Entry_Ref);

                                // The ped is deleted and also dropped from AiBackup, so that list
                                // holds no deleted ped.
                                if (AI_Entry_Ref.AIPed != null)
                                {
                                    AI_Entry_Ref.AIPed.Delete();
                                    if(AiBackup.Contains(AI_Entry_Ref.AIPed))
                                    {
                                        AiBackup.Remove(AI_Entry_Ref.AIPed);
                                    }
                                }
                                // Any prop the guard holds is deleted along with the ped.
                                if (AI_Entry_Ref.AiProp != null)
                                {
                                    AI_Entry_Ref.AiProp.Delete();
                                }
                                if (AI_Entry_Ref.LastVehicle != null)
                                {
                                    // A vehicle the player is currently sitting in is left in the
                                    // world. LastVehicle still points to it afterwards.
                                    if (Game.Player.Character.CurrentVehicle != AI_Entry_Ref.LastVehicle)
                                    {
                                        // The vehicle is dropped from SmartAI_SpawnedVehicles
                                        // before it is deleted, so the list holds no deleted
                                        // vehicle.
                                        if (SmartAI_SpawnedVehicles.Contains(AI_Entry.LastVehicle))
                                        {
                                            SmartAI_SpawnedVehicles.Remove(AI_Entry.LastVehicle);

                                        }
                                        if(AI_Entry.LastVehicle.AttachedBlip != null)
                                        {
                                            // A vehicle blip alpha of 255 serves as the marker
                                            // that the vehicle still counts toward the Settings
                                            // totals. The alpha is set to 0 before the counters
                                            // are reduced, so the three places in this method that
                                            // reduce them never reduce them twice for the same
                                            // vehicle. The overall count always drops by one, and
                                            // so does exactly one category: helicopter, plane,
                                            // boat, or car for anything else.
                                            if(AI_Entry.LastVehicle.AttachedBlip.Alpha == 255)
                                            {
                                                AI_Entry.LastVehicle.AttachedBlip.Alpha = 0;
                                                if (AI_Entry.LastVehicle.Model.IsHelicopter)
                                                {
                                                    Settings.SmartAI_SpawnedVehicles--;
                                                    Settings.SmartAI_SpawnedHelis--;
                                                }
                                                else if (AI_Entry.LastVehicle.Model.IsPlane)
                                                {
                                                    Settings.SmartAI_SpawnedVehicles--;
                                                    Settings.SmartAI_SpawnedPlanes--;

                                                }
                                                else if (AI_Entry.LastVehicle.Model.IsBoat)
                                                {
                                                    Settings.SmartAI_SpawnedVehicles--;
                                                    Settings.SmartAI_SpawnedBoats--;

                                                }
                                                else
                                                {
                                                    Settings.SmartAI_SpawnedVehicles--;
                                                    Settings.SmartAI_SpawnedCars--;
                                                }
                                            }
                                        }

                                        // The deletion runs whether or not the vehicle had a blip
                                        // or was counted.
                                        AI_Entry_Ref.LastVehicle.Delete();
                                    }
                                }

                            }
                            
                            
                        }

                        // AllowDespawnIfTooFarAwayThisFrame is cleared at the end of every call
                        // and is read only inside this 5-second pass. It therefore takes effect
                        // only when it was set true before a call in which this pass actually
                        // runs.
                        if(Settings.AllowDespawnIfTooFarAwayThisFrame)
                        {
                            // This distance is measured from the player's own character, not from
                            // AI_Target, to the guard ped, using the '>' test at TooFarAwayDist.
                            // GroupActive is left unchanged here, so the group is not respawned by
                            // the branch above.
                            if(AI_Entry.AIPed != null && GetDistance_VDIST2(Game.Player.Character.Position, AI_Entry.AIPed.Position, ">", Settings.TooFarAwayDist))
                            {

                                // The counters are reduced with the same alpha-255 marker rule
                                // used in the deactivation path.
                                if (AI_Entry.LastVehicle != null && AI_Entry.LastVehicle.AttachedBlip != null)
                                {
                                    if (AI_Entry.LastVehicle.AttachedBlip.Alpha == 255)
                                    {

                                        if (SmartAI_SpawnedVehicles.Contains(AI_Entry.LastVehicle))
                                        {
                                            SmartAI_SpawnedVehicles.Remove(AI_Entry.LastVehicle);
                                        }


                                        AI_Entry.LastVehicle.AttachedBlip.Alpha = 0;
                                        if (AI_Entry.LastVehicle.Model.IsHelicopter)
                                        {
                                            Settings.SmartAI_SpawnedVehicles--;
                                            Settings.SmartAI_SpawnedHelis--;
                                        }
                                        else if (AI_Entry.LastVehicle.Model.IsPlane)
                                        {
                                            Settings.SmartAI_SpawnedVehicles--;
                                            Settings.SmartAI_SpawnedPlanes--;

                                        }
                                        else if (AI_Entry.LastVehicle.Model.IsBoat)
                                        {
                                            Settings.SmartAI_SpawnedVehicles--;
                                            Settings.SmartAI_SpawnedBoats--;

                                        }
                                        else
                                        {
                                            Settings.SmartAI_SpawnedVehicles--;
                                            Settings.SmartAI_SpawnedCars--;
                                        }
                                    }
                                }

                                
                                // In this path the vehicle is deleted even while the player is
                                // inside it, unlike the deactivation path above.
                                if(AI_Entry.LastVehicle != null)
                                {
                                    AI_Entry.LastVehicle.Delete();
                                }
                                if(AI_Entry.AIPed != null)
                                {
                              
                                    AI_Entry.AIPed.Delete();
                                    // The AiBackup lookup goes through AI_Entry_Ref, which is the
                                    // same object as AI_Entry.
                                    if (AiBackup.Contains(AI_Entry_Ref.AIPed))
                                    {
                                        AiBackup.Remove(AI_Entry_Ref.AIPed);
                                    }
                                }
                                if(AI_Entry.AiProp != null)
                                {
                                    AI_Entry.AiProp.Delete();
                                }
                            }
                        }

                    }


                }
                

            }


            //PED FUNCS 
            if (Settings.MerryweatherCheck < Game.GameTime)
            {
                // The patrol and vehicle-tactics pass runs at most once per second. Counters in it
                // such as HeliAttackTimer therefore advance about once per second.
                Settings.MerryweatherCheck = Game.GameTime + 1000;
                for (int i = 0; i < Guards.Count; i++)
                {
                    var AI_Entry = Guards[i];

                    if(AI_Entry != null)
                    {
                        // Every step in this pass needs a ped, so entries with only a vehicle or
                        // nothing spawned are skipped.
                        if(AI_Entry.AIPed != null)
                        {
                            //Guards hit by a stun gun or any weapon go down at once.
                            if (Function.Call<bool>(Hash.HAS_ENTITY_BEEN_DAMAGED_BY_WEAPON, AI_Entry.AIPed, 911657153, 0) || Function.Call<bool>(Hash.HAS_ENTITY_BEEN_DAMAGED_BY_WEAPON, AI_Entry.AIPed, 1171102963, 0) || Function.Call<bool>(Hash.HAS_ENTITY_BEEN_DAMAGED_BY_WEAPON, AI_Entry.AIPed, 0, 2))
                            {
                                // The ped is killed if either of the two weapon hashes has damaged
                                // it, or if the third query passes with 0 and 2. Kill is called
                                // only while the ped is alive, so a corpse that still carries the
                                // damage record is not killed again.
                                if (AI_Entry.AIPed.IsAlive)
                                {
                                    AI_Entry.AIPed.Kill();
                                }
                            }
                            // Invincibility is switched off on every one-second pass, which undoes
                            // any earlier setting within a second.
                            AI_Entry.AIPed.IsInvincible = false;


                            //Changing the wander path..
                            if(AI_Entry.WanderLoop != null)
                            {
                                // Patrols are handled only while the guard has not seen the
                                // player. After that, the combat and detection passes control it.
                                if(AI_Entry.HasSeenPlayer == false)
                                {
                                    // The looping patrol sequence is built only once per guard,
                                    // and SetupWanderLoop records that it was done.
                                    if(AI_Entry.SetupWanderLoop == false)
                                    {
                                        // The sequence id is passed by address so the helper can
                                        // write the new id into this local.
                                        int SequenceID = 0;
                                        OpenSequenceTask(&SequenceID);


                                        // Each point becomes two steps: a navmesh walk to the
                                        // point, then a random 500 to 2000 ms stand-still. The
                                        // arrival heading is the heading of the vector from the
                                        // following point to this one, and for the last point it
                                        // uses the first point instead. For example, with three
                                        // points: point 0 uses P0 minus P1, point 1 uses P1 minus
                                        // P2, and point 2 uses P2 minus P0.
                                        for (int pointIndex = 0; pointIndex < AI_Entry.WanderLoop.Loop.Count; pointIndex++)
                                        {
                                            if ((pointIndex + 1) > (AI_Entry.WanderLoop.Loop.Count - 1))
                                            {
                                                var heading = (AI_Entry.WanderLoop.Loop[pointIndex] - AI_Entry.WanderLoop.Loop[0]).ToHeading();

                                                // Ped handle 0 is used while a sequence is open, so
                                                // the task goes into the sequence instead of to a
                                                // ped.
                                                TaskFollowNavMeshToCoord(0, AI_Entry.WanderLoop.Loop[pointIndex].X,
                                                                            AI_Entry.WanderLoop.Loop[pointIndex].Y,
                                                                            AI_Entry.WanderLoop.Loop[pointIndex].Z, 1f, 120000, 1f, 512, heading);

                                                TaskStandStill(0,Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 500, 2000));
                                            }
                                            else
                                            {
                                                var heading = (AI_Entry.WanderLoop.Loop[pointIndex] - AI_Entry.WanderLoop.Loop[pointIndex + 1]).ToHeading();

                                                TaskFollowNavMeshToCoord(0, AI_Entry.WanderLoop.Loop[pointIndex].X,
                                                                           AI_Entry.WanderLoop.Loop[pointIndex].Y,
                                                                           AI_Entry.WanderLoop.Loop[pointIndex].Z, 1f, 120000, 1f, 512, heading);
                                                TaskStandStill(0, Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 500, 2000));
                                            }
                                        }
                                        // The order matters: repeat is set, the sequence is
                                        // closed, then handed to the ped, and only after that is
                                        // the local id cleared. The ped walks the loop endlessly
                                        // from then on.
                                        SetSequenceRepeat(SequenceID, true);
                                        CloseSequenceTask(SequenceID);
                                        TaskPerformSequence(AI_Entry.AIPed, SequenceID);
                                        ClearSequenceTask(&SequenceID);
                                        // The animation setup is done again after the patrol
                                        // sequence starts.
                                        SetupRandomAnimation(AI_Entry);
                                        AI_Entry.SetupWanderLoop = true;
                                    }

                                    // The step-by-step patrol is separate from the sequence above.
                                    // It runs whenever UseOldWanderLoop is true and the loop has
                                    // points, driven one check per second.
                                    if (AI_Entry.UseOldWanderLoop == true)
                                    {
                                        if (AI_Entry.WanderLoop.Loop.Count > 0)
                                        {
                                            var intcheck = AI_Entry.WanderLoop.AtPoint;
                                            var nextpoint = AI_Entry.WanderLoop.AtPoint + 1;
                                            var afterpoint = AI_Entry.WanderLoop.AtPoint + 2;

                                            if ((intcheck + 1) > AI_Entry.WanderLoop.Loop.Count - 1)
                                            {
                                                intcheck = AI_Entry.WanderLoop.Loop.Count - 1;
                                                nextpoint = 0;
                                            }

                                            if ((intcheck + 2) > AI_Entry.WanderLoop.Loop.Count - 1)
                                            {
                                                afterpoint = 0;
                                            }

                                            // A Timerdelay of 0 means no wait has been drawn yet.
                                            // A new one is picked from Random.Next(1000, 15000),
                                            // so the guard waits 1000 to 14999 ms before the next
                                            // move check.
                                            if (AI_Entry.WanderLoop.Timerdelay == 0)
                                            {
                                                Random r2a = new Random();

                                                var pwefw = r2a.Next(1000, 15000);

                                                AI_Entry.WanderLoop.Timerdelay = Game.GameTime + pwefw;
                                            }

                                            if (AI_Entry.WanderLoop.Timerdelay != 0)
                                            {
                                                if (Game.GameTime >= AI_Entry.WanderLoop.Timerdelay)
                                                {
                                                    // AtPoint is wrapped back to 0 if it has run past
                                                    // the end of the list.
                                                    var atpoint = AI_Entry.WanderLoop.AtPoint;

                                                    if (atpoint > AI_Entry.WanderLoop.Loop.Count - 1)
                                                    {
                                                        atpoint = 0;
                                                    }
                                                    // While the guard heads for point 0, the move task
                                                    // is issued again on every pass until arrival.
                                                    // UseFollowNavMeshRoute chooses a navmesh walk with
                                                    // a 20000 ms limit; otherwise a straight-line walk
                                                    // is used.
                                                    if (atpoint == 0)
                                                    {
                                                        Vector3 pos = AI_Entry.WanderLoop.Loop[atpoint];

                                                        if(Settings.UseFollowNavMeshRoute == true)
                                                        {
                                                            Function.Call(Hash.TASK_FOLLOW_NAV_MESH_TO_COORD, AI_Entry.AIPed, pos.X, pos.Y, pos.Z, 1f, 20000, 1f, 512, AI_Entry.AIPed.Rotation.Z);
                                                        }
                                                        else
                                                        {
                                                            Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, AI_Entry.AIPed, pos.X, pos.Y, pos.Z, 1f, -1, AI_Entry.AIPed.Heading + 100f, -0.1f);
                                                        }


                                                    }

                                                    //if close by then move on to the next point
                                                    if (GetDistance_VDIST2(AI_Entry.AIPed.Position, AI_Entry.WanderLoop.Loop[atpoint], "<", 2f))
                                                    {
                                                        // On arrival (the '<' test at 2), the index moves
                                                        // forward and wraps. For example, with 4 points and
                                                        // AtPoint 3, 4 is past index 3, so it goes back to
                                                        // 0.
                                                        atpoint += 1;

                                                        if (atpoint > AI_Entry.WanderLoop.Loop.Count - 1)
                                                        {
                                                            atpoint = 0;
                                                        }

                                                        Random r = new Random();
                                                        var shouldwaitnum = r.Next(0, 100);

                                                        // A 50 percent roll clears AllowDelay. This method
                                                        // only writes that field.
                                                        if (shouldwaitnum < 50)
                                                        {
                                                            AI_Entry.WanderLoop.AllowDelay = false;
                                                        }

                                                        // Old tasks are cleared so the new move order is not
                                                        // queued behind them. Timerdelay goes back to 0, so
                                                        // the next pass draws a fresh wait before arrival is
                                                        // checked again, but the move toward the new point
                                                        // is issued right away.
                                                        AI_Entry.AIPed.Task.ClearAll();

                                                        Random rr = new Random();
                                                        AI_Entry.WanderLoop.Timerdelay = 0;

                                                        AI_Entry.WanderLoop.AtPoint = atpoint;
                                                        Vector3 pos = AI_Entry.WanderLoop.Loop[atpoint];
                                                        if (Settings.UseFollowNavMeshRoute == true)
                                                        {
                                                            Function.Call(Hash.TASK_FOLLOW_NAV_MESH_TO_COORD, AI_Entry.AIPed, pos.X, pos.Y, pos.Z, 1f, 20000, 1f, 512, AI_Entry.AIPed.Rotation.Z);
                                                        }
                                                        else
                                                        {
                                                            Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, AI_Entry.AIPed, pos.X, pos.Y, pos.Z, 1f, -1, AI_Entry.AIPed.Heading + 100f, -0.1f);
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }

                                }
                            }



                            if (AI_Entry.LastVehicle != null)
                            {
                                // The vehicle blip is created once. Its sprite comes from
                                // GetBlipSpriteForVehicle. Its name is the group's display name
                                // plus "'s" plus the vehicle's localized name.
                                if (AI_Entry.LastVehicle.AttachedBlip == null)
                                {
                                    AI_Entry.LastVehicle.AddBlip();
                                    if (AI_Entry.LastVehicle.AttachedBlip != null)
                                    {
                                        AI_Entry.LastVehicle.AttachedBlip.Sprite = GetBlipSpriteForVehicle(AI_Entry.LastVehicle);
                                        AI_Entry.LastVehicle.AttachedBlip.Color = BlipColor.Red;
                                        AI_Entry.LastVehicle.AttachedBlip.Name = GetStringNameFromEnemyGroup(AI_Entry.EnemyGroupName) + "'s " + AI_Entry.LastVehicle.LocalizedName;
                                        AI_Entry.LastVehicle.AttachedBlip.IsShortRange = true;
                                    }
                                }


                                // The native is called by raw hash with the vehicle, true and
                                // false. A result of 0 or below, or IsAlive being false, counts as
                                // a destroyed vehicle.
                                var AliveOrDead = Function.Call<int>((Hash)2651249327676063369, AI_Entry.LastVehicle, true, false);

                                if (AliveOrDead <= 0 || AI_Entry.LastVehicle.IsAlive == false)
                                {
                                    // A destroyed vehicle leaves SmartAI_SpawnedVehicles and is
                                    // taken off the counters, using the alpha-255 rule so this
                                    // happens only once.
                                    if (SmartAI_SpawnedVehicles.Contains(AI_Entry.LastVehicle))
                                    {
                                        SmartAI_SpawnedVehicles.Remove(AI_Entry.LastVehicle);
                                    }


                                    if (AI_Entry.LastVehicle.AttachedBlip != null)
                                    {
                                        if (AI_Entry.LastVehicle.AttachedBlip.Alpha == 255)
                                        {
                                            AI_Entry.LastVehicle.AttachedBlip.Alpha = 0;
                                            if (AI_Entry.LastVehicle.Model.IsHelicopter)
                                            {
                                                Settings.SmartAI_SpawnedVehicles--;
                                                Settings.SmartAI_SpawnedHelis--;
                                            }
                                            else if (AI_Entry.LastVehicle.Model.IsPlane)
                                            {
                                                Settings.SmartAI_SpawnedVehicles--;
                                                Settings.SmartAI_SpawnedPlanes--;

                                            }
                                            else if (AI_Entry.LastVehicle.Model.IsBoat)
                                            {
                                                Settings.SmartAI_SpawnedVehicles--;
                                                Settings.SmartAI_SpawnedBoats--;

                                            }
                                            else
                                            {
                                                Settings.SmartAI_SpawnedVehicles--;
                                                Settings.SmartAI_SpawnedCars--;
                                            }
                                        }
                                    }
                                }
                            }




                            //Ai is in vehicle?        
                            if (AI_Entry.AIPed.CurrentVehicle != null)
                            {
                                // While the guard rides, its own blip is hidden.
                                if(AI_Entry.AIPed.AttachedBlip != null)
                                {
                                    AI_Entry.AIPed.AttachedBlip.Alpha = 0;
                                }



                                // LastVehicle follows whatever vehicle the guard is in now, so the
                                // blip, death and cleanup logic act on that vehicle even if it is
                                // not the one spawned for the group.
                                AI_Entry.LastVehicle = AI_Entry.AIPed.CurrentVehicle;
                                //Checking if the AI_Entry is the driver of their own vehicle..
                                if (AI_Entry.LastVehicle.Driver != null)
                                {
                                    // Attack orders go only to a guard who is the driver. A guard
                                    // riding as a passenger beside another driver gets nothing
                                    // here. The branch at the else further down handles a vehicle
                                    // with no driver.
                                    if (AI_Entry.LastVehicle.Driver == AI_Entry.AIPed)
                                    {
                                        if (AI_Entry.AIPed.IsAlive)
                                        {
                                            //Attacking logic!
                                            if (AI_Entry.LastVehicle.Model.IsHelicopter == true)
                                            {
                                                if (Settings.CanAttackPlayerInHeli == true)
                                                {
                                                    // HeliAttackTimer counts passes until it goes past
                                                    // NextHeliAttackTimer, and then a shot is tried.
                                                    // With NextHeliAttackTimer 5 the count runs 0 to 6,
                                                    // so a shot comes every 7th pass. With 0 it comes
                                                    // every 2nd pass.
                                                    if (AI_Entry.HeliAttackTimer <= AI_Entry.NextHeliAttackTimer)
                                                    {
                                                        AI_Entry.HeliAttackTimer++;
                                                    }
                                                    else
                                                    {

                                                        // Shots are tried only when the target passes the
                                                        // '<' test at 250. Otherwise the counter just resets
                                                        // below.
                                                        if (GetDistance_VDIST2(AI_Entry.AIPed.Position, Settings.AI_Target.Position, "<", 250f))
                                                        {
                                                            var posP = Settings.AI_Target.Position;
                                                            // The shot roll starts between 0 and 100 and is
                                                            // raised by the player's vehicle type. A player
                                                            // helicopter adds 35 and also the 25 of the
                                                            // non-plane else, 60 in total. A plane adds 55, and
                                                            // any other vehicle adds 25. For example, a roll of
                                                            // 10 against a player in a helicopter becomes 70,
                                                            // which is above 60.
                                                            var randshootchance = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);

                                                       

                                                            if (Game.Player.Character.CurrentVehicle != null)
                                                            {
                                                                var VeH = Game.Player.Character.CurrentVehicle;

                                                                if (VeH.Model.IsHelicopter == true)
                                                                {
                                                                    randshootchance += 35;
                                                                }
                                                                if (VeH.Model.IsPlane == true)
                                                                {
                                                                    randshootchance += 55;
                                                                }
                                                                else
                                                                {
                                                                    randshootchance += 25;
                                                                }
                                                            }



                                                            // Missiles need three things at once: a raised roll
                                                            // above 60, this helicopter's model hash in
                                                            // AircraftWithMissiles with LockMissileUseThisFrame
                                                            // false, and Mod_Difficulty above 10. Otherwise the
                                                            // PlayerBuzzard weapon is selected.
                                                            if (randshootchance > 60 && (Settings.AircraftWithMissiles.Contains(AI_Entry.AIPed.CurrentVehicle.Model.Hash) && Settings.LockMissileUseThisFrame == false) && Mod_Difficulty > 10)
                                                            {
                                                                Function.Call(Hash.SET_CURRENT_PED_VEHICLE_WEAPON, AI_Entry.AIPed, VehicleWeaponHash.PlaneRocket);
                                                                // After a missile, NextHeliAttackTimer 5 spaces the
                                                                // next shot about seven passes out. The gun path
                                                                // sets 0 for a shot about every second pass.
                                                                AI_Entry.NextHeliAttackTimer = 5;
                                                                Function.Call(Hash.SET_VEHICLE_SHOOT_AT_TARGET, AI_Entry.AIPed, Settings.AI_Target, posP.X, posP.Y, posP.Z);
                                                            }
                                                            else
                                                            {
                                                                AI_Entry.NextHeliAttackTimer = 0;
                                                                Function.Call(Hash.SET_CURRENT_PED_VEHICLE_WEAPON, AI_Entry.AIPed, VehicleWeaponHash.PlayerBuzzard);
                                                            }

                                                        }
                                                        // The counter resets after every attempt, whether or
                                                        // not the target was in range.
                                                        AI_Entry.HeliAttackTimer = 0;
                                                    }


                                                

                                                    // The helicopter mission is reissued on every pass
                                                    // while CanAttackPlayerInHeli holds, and it always
                                                    // names the player's character as its target. A
                                                    // target that is neither a ped nor a vehicle model
                                                    // gets no mission.
                                                    Vector3 posP1 = Settings.AI_Target.Position;
                                                    var headingheli = (AI_Entry.AIPed.CurrentVehicle.Position - posP1).ToHeading() - 180f;

                                                    if (Settings.AI_Target.Model.IsPed == true)
                                                    {
                                                        var ped = (Ped)Settings.AI_Target;

                                                        if (ped.IsSwimmingUnderWater)
                                                        {
                                                            var pos2345 = GenerateSpawnPos(Settings.AI_Target.Position.Around(Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 50)), Nodetype.Water, false);

                                                            Function.Call(Hash.TASK_HELI_MISSION, AI_Entry.AIPed, AI_Entry.AIPed.CurrentVehicle, 0, Game.Player.Character, 0f, 0f, 0f, 6, 50.0d, 10.0d, -1, 120, 60, -1, 64);
                                                        }
                                                        else
                                                        {
                                                            Function.Call(Hash.TASK_HELI_MISSION, AI_Entry.AIPed, AI_Entry.AIPed.CurrentVehicle, 0, Game.Player.Character, 0f, 0f, 0f, 6, 50.0d, 10.0d, -1, 120, 60, -1, 64);
                                                        }
                                                    }

                                                    if (Settings.AI_Target.Model.IsVehicle == true)
                                                    {
                                                        Function.Call(Hash.TASK_HELI_MISSION, AI_Entry.AIPed, AI_Entry.AIPed.CurrentVehicle, 0, Game.Player.Character, 0f, 0f, 0f, 6, 50.0d, 10.0d, -1, 120, 60, -1, 64);
                                                    }
                                                }
                                            }


                                            if(AI_Entry.LastVehicle.Model.IsPlane == true)
                                            {
                                                if(Settings.CanAttackPlayerInPlane == true)
                                                {

                                                    // The plane counter uses a fixed limit of 5, so
                                                    // planes try a shot on every 7th pass no matter what
                                                    // NextHeliAttackTimer says.
                                                    if (AI_Entry.HeliAttackTimer <= 5)
                                                    {
                                                        AI_Entry.HeliAttackTimer++;
                                                    }
                                                    else
                                                    {
                                                        if (GetDistance_VDIST2(AI_Entry.AIPed.Position, Settings.AI_Target.Position, "<", 250f))
                                                        {
                                                            AI_Entry.NextHeliAttackTimer = 5;
                                                            var posP = Settings.AI_Target.Position;

                                                            // Below Mod_Difficulty 90, the plane's weapon with
                                                            // hash "VEHICLE_WEAPON_PLAYER_LAZER" is disabled and
                                                            // rockets are selected. At 90 or above the current
                                                            // weapon is left as it is.
                                                            if (Mod_Difficulty < 90)
                                                            {
                                                                Function.Call(Hash.DISABLE_VEHICLE_WEAPON, true, Function.Call<int>(Hash.GET_HASH_KEY, "VEHICLE_WEAPON_PLAYER_LAZER"), AI_Entry.AIPed.CurrentVehicle, AI_Entry.AIPed);
                                                                Function.Call(Hash.SET_CURRENT_PED_VEHICLE_WEAPON, AI_Entry.AIPed, VehicleWeaponHash.PlaneRocket);
                                                            }
                                                            Function.Call(Hash.SET_VEHICLE_SHOOT_AT_TARGET, AI_Entry.AIPed, Settings.AI_Target, posP.X, posP.Y, posP.Z);
                                                        }

                                                        AI_Entry.HeliAttackTimer = 0;
                                                    }

                                                    //every two secs.
                                                    if(AI_Entry.HeliAttackTimer < Game.GameTime)
                                                    {
                                                        // When HeliAttackTimer is below the game clock, it
                                                        // is set 2000 ms ahead and the plane mission below
                                                        // is given again.
                                                        AI_Entry.HeliAttackTimer = Game.GameTime + 2000;

                                                        Vector3 posPed = Settings.AI_Target.Position;
                                                        Vector3 posPlayerinPlane = posPed;
                                                        if (Settings.AI_Target.Model.IsPed)
                                                        {
                                                            if (Mod_Difficulty < 90)
                                                            {
                                                                Function.Call(Hash.DISABLE_VEHICLE_WEAPON, true, Function.Call<int>(Hash.GET_HASH_KEY, "VEHICLE_WEAPON_PLAYER_LAZER"), AI_Entry.LastVehicle, AI_Entry.AIPed);
                                                                Function.Call(Hash.SET_CURRENT_PED_VEHICLE_WEAPON, AI_Entry.AIPed, VehicleWeaponHash.PlaneRocket);
                                                            }
                                         

                                                            // Near range, professional ability and rockets are
                                                            // set each time the plane mission is given, so other
                                                            // code cannot leave it with weaker settings.
                                                            AI_Entry.AIPed.CombatRange = CombatRange.Near;
                                                            AI_Entry.AIPed.CombatAbility = GTA.CombatAbility.Professional;
                                                            AI_Entry.AIPed.VehicleWeapon = VehicleWeaponHash.PlaneRocket;

                                                            var distanceInOrTOPlane = 25f;
                                                            var heightInOrTOPlane = 40;
                                                            var PlaneSpeed = Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, AI_Entry.LastVehicle.Handle);
                                                            // The mission speed is 90 percent of the native's
                                                            // estimated top speed. For example, 80 becomes 72.
                                                            var halfOfPlatsPlneSpeed = PlaneSpeed * 0.9f;

                                                            AI_Entry.AIPed.BlockPermanentEvents = true; //<--fix's the issue where they stop shooting and then move back

                                                            // The ped target is attacked with a 25 distance and
                                                            // a 40 height, with the plane mission call from the
                                                            // library.
                                                            AI_Entry.AIPed.Task.StartPlaneMission(AI_Entry.LastVehicle, (Ped)Settings.AI_Target, VehicleMissionType.Attack, halfOfPlatsPlneSpeed, distanceInOrTOPlane, -1, heightInOrTOPlane, -1f, true);
                                                        }

                                                        if(Settings.AI_Target.Model.IsVehicle)
                                                        {
                                                            if (Mod_Difficulty < 90)
                                                            {
                                                                Function.Call(Hash.DISABLE_VEHICLE_WEAPON, true, Function.Call<int>(Hash.GET_HASH_KEY, "VEHICLE_WEAPON_PLAYER_LAZER"), AI_Entry.AIPed.CurrentVehicle, AI_Entry.AIPed);
                                                                Function.Call(Hash.SET_CURRENT_PED_VEHICLE_WEAPON, AI_Entry.AIPed, VehicleWeaponHash.PlaneRocket);
                                                            }



                                                            AI_Entry.AIPed.CombatRange = CombatRange.Near;
                                                            AI_Entry.AIPed.CombatAbility = CombatAbility.Professional;
                                                            AI_Entry.AIPed.VehicleWeapon = VehicleWeaponHash.PlaneRocket;

                                                            var distanceInOrTOPlane = 25f;
                                                            var heightInOrTOPlane = 40;
                                                            var PlaneSpeed = Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, AI_Entry.LastVehicle.Handle);
                                                            var halfOfPlatsPlneSpeed = PlaneSpeed * 0.9f;

                                                            AI_Entry.AIPed.BlockPermanentEvents = true; //<--fix's the issue where they stop shooting and then move back

                                                            posPlayerinPlane = posPlayerinPlane.Around(Function.Call<float>(Hash.GET_RANDOM_INT_IN_RANGE, 10f, 50f));                   
                                                            posPlayerinPlane.Z += Function.Call<float>(Hash.GET_RANDOM_INT_IN_RANGE, 10f, 50f);

                                                            // A vehicle target gets the raw plane-mission native
                                                            // with the target vehicle as the entity to attack.
                                                            Function.Call(Hash.TASK_PLANE_MISSION, AI_Entry.AIPed, AI_Entry.AIPed.CurrentVehicle, (Vehicle)Settings.AI_Target, null, 0f, 0f, 0f, 6, 30f, 5, -1, 0, 80, 50);
                                                        }
                                                    
                                                    }
                                                }
                                            }

                                            if (AI_Entry.LastVehicle.Model.IsBoat == true)
                                            {
                                                if(Settings.CanAttackPlayerInBoat == true)
                                                {
                                                    // Boat attacks run on every one-second pass while
                                                    // CanAttackPlayerInBoat is set, and only for a ped
                                                    // target.
                                                    Vector3 PositionPlayer = Settings.AI_Target.Position;
                                                    Vector3 finalPosis = PositionPlayer;

                                                    if (Settings.AI_Target.Model.IsPed)
                                                    {
                                                        var PlayerAsPed = (Ped)Settings.AI_Target;

                                                        // When the target swims underwater, the boat crew
                                                        // drops any fight with the player. The boat then
                                                        // heads for a water node picked near a point up to
                                                        // 75 away from the target.
                                                        if (PlayerAsPed.IsSwimmingUnderWater)
                                                        {
                                                            //cancel attacking and fighting ai
                                                            if (AI_Entry.AIPed.IsInCombatAgainst(Game.Player.Character))
                                                            {
                                                                AI_Entry.AIPed.Task.ClearAllImmediately();
                                                            }

                                                            //Chases player as they swim down below.
                                                            var rand = GenerateSpawnPos(Settings.AI_Target.Position.Around(Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 75)), Nodetype.Water, false);

                                                            if(AI_Entry.LastVehicle != null)
                                                            {
                                                                Function.Call(Hash.TASK_BOAT_MISSION, AI_Entry.AIPed, AI_Entry.LastVehicle, 0, 0, rand.X, rand.Y, rand.Z, 6, 100f, 786469, -1, 0, 7);
                                                                AI_Entry.AIPed.BlockPermanentEvents = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            //Chase them via boat.
                                                            if (AI_Entry.AIPed.CurrentVehicle != null)
                                                            {
                                                                // A target at the surface is followed by the boat
                                                                // mission aimed at the AI_Target entity itself.
                                                                Function.Call(Hash.TASK_BOAT_MISSION, AI_Entry.AIPed, AI_Entry.AIPed.CurrentVehicle, 0, Settings.AI_Target, 0f, 0f, 0f, 4, 100f, 786469, -1, 0, 7);
                                                                AI_Entry.AIPed.BlockPermanentEvents = true;
                                                            }

                                                        }


                                                    }
                                                }

                                            }

                                        

                                            // Anything that is not a boat, plane or helicopter is
                                            // handled as a ground car.
                                            if(AI_Entry.LastVehicle.Model.IsBoat == false && AI_Entry.LastVehicle.Model.IsPlane == false && AI_Entry.LastVehicle.Model.IsHelicopter == false)
                                            {
                                                if(Settings.CanAttackPlayerInCar == true)
                                                {

                                                    Vector3 playerPos = Settings.AI_Target.Position;

                                                    // A car chase is ordered only while HeliAttackTimer
                                                    // is 2 or less. Each chase order raises it by one,
                                                    // and nothing in this branch resets it, so at most
                                                    // three chase orders are given.
                                                    if (AI_Entry.HeliAttackTimer <= 2)
                                                    {

                                                        // Beyond the '>' test at 10 the guard chases. A ped
                                                        // target gets ChaseWithGroundVehicle, and a vehicle
                                                        // target gets the TASK_VEHICLE_CHASE native.
                                                        if (GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry.AIPed.Position, ">",10f))
                                                        {

                                                            if (Settings.AI_Target.Model.IsPed == true)
                                                            {
                                                                AI_Entry.AIPed.Task.ChaseWithGroundVehicle((Ped)Settings.AI_Target);
                                                                AI_Entry.HeliAttackTimer++;
                                                            }


                                                            if (Settings.AI_Target.Model.IsVehicle == true)
                                                            {
                                                                Function.Call(Hash.TASK_VEHICLE_CHASE, AI_Entry.AIPed, Settings.AI_Target);
                                                                AI_Entry.HeliAttackTimer++;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Close in, a guard not already in combat leaves the
                                                            // car and attacks on foot.
                                                            if (AI_Entry.IsinCombatAgainstTarget == false)
                                                            {
                                                                if (AI_Entry.AIPed.CurrentVehicle != null)
                                                                {
                                                                    AI_Entry.AIPed.Task.LeaveVehicle();
                                                                }


                                                                // FightAgainst is used only when the target is the
                                                                // player's character. Any other target gets a
                                                                // go-to-while-aiming order with full-auto fire.
                                                                if (Settings.AI_Target == Game.Player.Character)
                                                                {
                                                                    FightAgainst(AI_Entry, Game.Player.Character);
                                                                }
                                                                else
                                                                {
                                                                    Function.Call(Hash.TASK_GO_TO_ENTITY_WHILE_AIMING_AT_ENTITY, AI_Entry.AIPed, Settings.AI_Target, Settings.AI_Target, 90f, true, 0.8f, 0.8f, true, true, FiringPattern.FullAuto);
                                                           
                                                                }

                                                            }
                                                        }

                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                else //vehicle has no driver
                                {
                                    // For a vehicle with no driver, the counter lets three passes
                                    // go by. The guard then acts on the 4th pass and the counter
                                    // resets. If the ignore test below fails, the counter stays at
                                    // 3 and the test is tried again every pass.
                                    if (AI_Entry.HeliAttackTimer <= 2)
                                    {
                                        AI_Entry.HeliAttackTimer++;
                                    }
                                    else
                                    {

                                        // The guard reacts unless IngorePlayer is set, although
                                        // the player aiming at this guard still triggers a
                                        // reaction.
                                        if (Settings.IngorePlayer == false || Game.Player.IsTargeting(AI_Entry.AIPed) == true)
                                        {
                                            // In arrest mode the guard leaves the vehicle only
                                            // when the target is beyond the '>' test at 10, then
                                            // walks to where the target stood at this moment.
                                            if (Settings.ArrestInsteadOfShoot == true)
                                            {
                                                if (GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry.AIPed.Position, ">", 10f))
                                                {
                                                    if (AI_Entry.AIPed.CurrentVehicle != null)
                                                    {
                                                        AI_Entry.AIPed.Task.LeaveVehicle();
                                                    }

                                                }
                                                AI_Entry.HeliAttackTimer = 0;
                                                AI_Entry.AIPed.Task.GoTo(Settings.AI_Target.Position, -1);
                                            }
                                    
                                    
                                            // In shoot mode the leave rule is the same, and then a
                                            // guard not already in combat engages.
                                            if (Settings.ArrestInsteadOfShoot == false)
                                            {
                                                if (GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry.AIPed.Position, ">", 10f))
                                                {
                                                    if (AI_Entry.AIPed.CurrentVehicle != null)
                                                    {
                                                        AI_Entry.AIPed.Task.LeaveVehicle();
                                                    }

                                                }
                                                AI_Entry.HeliAttackTimer = 0;

                                                if (AI_Entry.IsinCombatAgainstTarget == false)
                                                {
                                                    if (Settings.AI_Target == Game.Player.Character)
                                                    {
                                                        FightAgainst(AI_Entry, Game.Player.Character);
                                                    }
                                                    else
                                                    {
                                                        Function.Call(Hash.TASK_GO_TO_ENTITY_WHILE_AIMING_AT_ENTITY, AI_Entry.AIPed, Settings.AI_Target, Settings.AI_Target, 90f, true, 0.8f, 0.8f, true, true, FiringPattern.FullAuto);
                                                    }

                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            else //Ai is not in a vehicle logic below
                            {
                                // On-foot logic runs only for living guards not yet fighting the
                                // player.
                                if (AI_Entry.AIPed.IsAlive && AI_Entry.AIPed.IsInCombatAgainst(Game.Player.Character) == false)
                                {
                                    // HasTargettedAI is set when the player aims at any such
                                    // guard, and this method never clears it.
                                    if (Game.Player.IsTargeting(AI_Entry.AIPed))
                                    {
                                        Settings.HasTargettedAI = true;
                                    }

                                    var SeesTarget = AI_Entry.TargetImVisibleZone;

                                    //Guards near a camera that spotted the player go and check it out.
                                    if (Settings.CameraSeePlayer && AI_Entry.ArrestingPlayer == false)
                                    {
                                        // When a camera has seen the player, guards within the '<'
                                        // test at 100 of CameraPos can respond. Guards already
                                        // arresting are skipped.
                                        if (GetDistance_VDIST2(AI_Entry.AIPed.Position, Settings.CameraPos, "<", 100f))
                                        {
                                            // A guard on its way to the camera stops investigating
                                            // as soon as it can see the target.
                                            if (AI_Entry.InvestigatingCamera)
                                            {
                                                if (SeesTarget)
                                                {
                                                    AI_Entry.InvestigatingCamera = false;
                                                }
                                            }

                                            // GuardInvestigatingCamera lets only one guard go at a
                                            // time: the first eligible guard in list order. The
                                            // flag is cleared only when an arrest completes.
                                            // InvestigatingGunshot is also set on that guard.
                                            if (Settings.GuardInvestigatingCamera == false)
                                            {
                                                Settings.GuardInvestigatingCamera = true;
                                                AI_Entry.InvestigatePoint = Settings.CameraPos;
                                                AI_Entry.InvestigatingGunshot = true;
                                                AI_Entry.AIPed.Task.GoTo(AI_Entry.InvestigatePoint, -1);
                                                AI_Entry.InvestigatingCamera = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }




                }

                // The stored impact is cleared after the pass, so the next impact has to be
                // recorded again by the code at the top.
                Settings.Player_LastWeaponImpactPosition = new Vector3(0, 0, 0);
            }


            //LOGIC FOR DETECTING PLAYER!
            if (Settings.DetectionTimer < Game.GameTime)
            {
                // Sight and hearing checks run at most every 100 ms, so the tick counts below
                // translate to about a tenth of a second each.
                Settings.DetectionTimer = Game.GameTime + 100;

     
                for (int i = 0; i < Guards.Count; i++)
                {
                    var AI_Entry = Guards[i];

                    if(AI_Entry != null)
                    {
                        if(AI_Entry.AIPed != null)
                        {
                            // Only living guards are checked for detection.
                            if(AI_Entry.AIPed.IsAlive == true)
                            {


                                // With IgnoreRagdollBulletImpact set, ragdoll blocking flags are
                                // set to 0 and config flag 107 is turned on. These are applied
                                // again on every tick.
                                if (Settings.IgnoreRagdollBulletImpact == true)
                                {
                                    Function.Call(Hash.SET_RAGDOLL_BLOCKING_FLAGS, AI_Entry.AIPed, 0);
                                    Function.Call(Hash.SET_PED_CONFIG_FLAG, AI_Entry.AIPed, 107, true);
                                }



                                // Visibility is cleared on every tick, so a guard outside Radius/2
                                // always reads as not seeing the target.
                                AI_Entry.TargetImVisibleZone = false;

                                if (GetDistance_VDIST2(AI_Entry.AIPed.Position, Settings.AI_Target.Position, "<", Settings.Radius /2))
                                {
                                    if (AI_Entry.AIPed.CurrentVehicle == null)
                                    {
                                        // A guard on foot within Radius/2 has its blip made fully
                                        // visible.
                                        if (AI_Entry.AIPed.AttachedBlip != null)
                                        {
                                            AI_Entry.AIPed.AttachedBlip.Alpha = 255;
                                        }

                                    }

                                    GTA.RaycastResult LoSvisual = World.Raycast(AI_Entry.AIPed.GetOffsetPosition(new Vector3(0, 0.5f, 0)), Settings.AI_Target.Position, (IntersectFlags)(1 | 2 | 4 | 8 | 16 | 32 | 64 | 128 | 256));



                                    // The field-of-view check subtracts the guard's heading from
                                    // the heading toward the target and wraps the result into a
                                    // signed angle. For example, with SeeingAngle 60, a target at
                                    // 350 and a guard facing 10: 350 is above 300, so the
                                    // difference is 340, which is above 300, so 360 is taken off
                                    // and the result is -20.
                                    float guardHeading = (Settings.AI_Target.Position - AI_Entry.AIPed.Position).ToHeading();
                                    float headingResult = 0.0f;

                                    if (guardHeading > (360 - Settings.SeeingAngle))
                                    {
                                        headingResult = guardHeading - AI_Entry.AIPed.Heading;
                                        if (headingResult > (360 - Settings.SeeingAngle))
                                        {
                                            headingResult -= 360;
                                        }
                                    }
                                    else
                                    {
                                        // For example, with a target at 20 and a guard facing 350,
                                        // the difference is -330, which is below -180, so 360 is
                                        // added and the result is 30. Both of these examples fall
                                        // within plus or minus 60.
                                        headingResult = guardHeading - AI_Entry.AIPed.Heading;
                                        if (headingResult < -180)
                                        {
                                            headingResult += 360;
                                        }
                                    }

                                    //Logic for vision near player.
                                    if (headingResult >= -Settings.SeeingAngle && headingResult <= Settings.SeeingAngle)
                                    {
                                        // The angle test only marks the target as possibly
                                        // visible. The ray below can still reject it.
                                        AI_Entry.TargetImVisibleZone = true;
                                    }

                                    //Line of sight visual check
                                    Vector3 posimodified = AI_Entry.AIPed.GetOffsetPosition(new Vector3(0, 0.1f, 1f));


                                    // The sight ray starts 1 above and 0.1 in front of the guard
                                    // and uses every collision flag from 1 to 256.
                                    GTA.RaycastResult LoSvisual2 = World.Raycast(posimodified, Settings.AI_Target.Position, (IntersectFlags)(1 | 2 | 4 | 8 | 16 | 32 | 64 | 128 | 256));

                                    // The target stays visible only if the ray hit something
                                    // within 0.5 of the target's position, meaning nothing nearer
                                    // blocked it. If the ray hit nothing at all, the target is
                                    // also not visible.
                                    if (LoSvisual2.DidHit && AI_Entry.TargetImVisibleZone)
                                    {
                                        if (GetDistance_VDIST2(LoSvisual2.HitPosition, Settings.AI_Target.Position, "<", 0.5f))
                                        {
                                            AI_Entry.TargetImVisibleZone = true;
                                        }
                                        else
                                        {
                                            AI_Entry.TargetImVisibleZone = false;
                                        }
                                    }
                                    else
                                    {
                                        AI_Entry.TargetImVisibleZone = false;
                                    }

                                }



                                Vector3 pos = AI_Entry.AIPed.Position;
                                Vector3 pos2 = Settings.AI_Target.Position;
                                // The blip height band runs from the guard's Z minus
                                // ShowBlipHeightMinus to its Z plus ShowBlipHeightAdd, and the
                                // target must lie strictly inside it. For example, with a guard at
                                // Z 30, minus 5 and add 10, the target's Z must be between 25 and
                                // 40.
                                float top = pos.Z - Settings.ShowBlipHeightMinus;
                                float bottom = pos.Z + Settings.ShowBlipHeightAdd;


                                // The first hearing result comes from a native called by raw hash
                                // with the player and the guard.
                                var heardecision = Function.Call<bool>((Hash)17480502303258429993, Game.Player, AI_Entry.AIPed);

                                // While the player shoots, hearing is forced on within a range
                                // that depends on another native called by raw hash on the
                                // player's character: the '<' test at 15 when it returns true, and
                                // at 45 otherwise.
                                if(Game.Player.Character.IsShooting == true)
                                {
                                    if (Function.Call<bool>((Hash)7345588343449861831, Game.Player.Character))
                                    {
                                        if ( GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry.AIPed.Position, "<", 15f))
                                        {
                                            heardecision = true;
                                        }
                                    }
                                    else
                                    {
                                        if (GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry.AIPed.Position, "<", 45f))
                                        {
                                            heardecision = true;
                                        }
                                    }
                                }

                                // Heard noise is acted on only by living guards that are neither
                                // arresting nor already alerted by sight.
                                if (heardecision == true && AI_Entry.AIPed.IsAlive && AI_Entry.ArrestingPlayer == false && AI_Entry.HasSeenPlayer == false)
                                {
                                    

                                    if(AI_Entry.AIPed.IsInCombat == false)
                                    {
                                        // The reaction range starts at HearingRange / 2.5. For
                                        // example, 50 gives 20. A shot with the second native
                                        // false and within the '<' test at 45 widens it to 45. The
                                        // branch with the 5 test sets the same value as the
                                        // default.
                                        float NoiseRange = Settings.HearingRange / 2.5f;

                                        if (Game.Player.Character.IsShooting == true)
                                        {
                                            if (Function.Call<bool>((Hash)7345588343449861831, Game.Player.Character))
                                            {
                                                if (GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry.AIPed.Position, "<", 5f))
                                                {
                                                    NoiseRange = Settings.HearingRange / 2.5f;
                                                }
                                            }
                                            else
                                            {
                                                if (GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry.AIPed.Position, "<", 45f))
                                                {
                                                    NoiseRange = 45f;
                                                }
                                            }
                                        }

                                        
                                        // Inside the reaction range, the guard drops its prop and
                                        // attacks the player, unless IngorePlayer is set.
                                        if (GetDistance_VDIST2(AI_Entry.AIPed.Position, Settings.AI_Target.Position, "<", NoiseRange))
                                        {

                                            float playerHeading = (Settings.AI_Target.Position - AI_Entry.AIPed.Position).ToHeading();

                                            if (!Settings.IngorePlayer)
                                            {
                                                if (AI_Entry.AiProp != null)
                                                {
                                                    AI_Entry.AiProp.Detach();
                                                }
                                                FightAgainst(AI_Entry, Game.Player.Character);
                                            }

                                        }



                                    }



                                }

                                // A guard near the last recorded bullet impact (the '<' test at
                                // 3.5) and not in combat also drops its prop and attacks, under
                                // the same IngorePlayer rule.
                                if (GetDistance_VDIST2(AI_Entry.AIPed.Position, LastHitCoords, "<", 3.5f))
                                {
                                    if (AI_Entry.AIPed.IsInCombat == false)
                                    {
                                        float playerHeading = (Settings.AI_Target.Position - AI_Entry.AIPed.Position).ToHeading();

                                        if (!Settings.IngorePlayer)
                                        {
                                            if (AI_Entry.AiProp != null)
                                            {
                                                AI_Entry.AiProp.Detach();
                                            }
                                            FightAgainst(AI_Entry, Game.Player.Character);
                                        }
                                    }
                                    

                                    
                                }
                                



                                //logic for visual..
                                var VisioncanSee = true;


                                // Arrest mode replaces the shoot-on-sight path below. Each tick a
                                // guard gets only one of the two.
                                if (Settings.ArrestInsteadOfShoot == true)
                                {

                                    // Seeing the target puts the guard into arrest mode and ends
                                    // any camera investigation.
                                    if (AI_Entry.TargetImVisibleZone == true)
                                    {
                                        AI_Entry.ArrestingPlayer = true;
                                        AI_Entry.InvestigatingCamera = false;


                                        if (GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry.AIPed.Position, ">", 1f))
                                        {
                                            // The first guard to see the target claims
                                            // CurrentArrestPed. On later ticks only the claimant
                                            // is sent toward the target while aiming. Other guards
                                            // that also see the target are marked as arresting but
                                            // get no move order here.
                                            if (Settings.CurrentArrestPed == null)
                                            {
                                                Settings.CurrentArrestPed = AI_Entry.AIPed;
                                            }
                                            else
                                            {
                                                if (Settings.CurrentArrestPed != null)
                                                {
                                                    if (Settings.CurrentArrestPed == AI_Entry.AIPed)
                                                    {
                                                        Function.Call(Hash.TASK_GO_TO_ENTITY_WHILE_AIMING_AT_ENTITY, AI_Entry.AIPed, Settings.AI_Target, Settings.AI_Target, 90f, false, 0.8f, 0.8f, true, true, FiringPattern.FullAuto);
                                                    }
                                                }
                                            }
                                        }

                                        if (Settings.CurrentArrestPed != null)
                                        {
                                            // A dead claimant frees the claim so another guard can
                                            // take over.
                                            if ((Settings.CurrentArrestPed.IsAlive == false))
                                            {
                                                Settings.CurrentArrestPed = null;
                                            }
                                        }

                                        // Reaching the target, by the '<' test at 1.5, completes
                                        // the arrest. The claim is freed, the guard is put
                                        // straight back at its original position and heading, its
                                        // alert state resets, and the camera slot opens again.
                                        if (GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry.AIPed.Position, "<", 1.5f))
                                        {
                                            Settings.CurrentArrestPed = null;

                                            AI_Entry.MovingBacktoOriginalPoint = true;
                                            AI_Entry.HasSeenPlayer = false;
                                            AI_Entry.AIPed.Position = AI_Entry.OriginalPosition;
                                            AI_Entry.AIPed.Heading = AI_Entry.OriginalHeading;
                                            Settings.GuardInvestigatingCamera = false;
                                            AI_Entry.ArrestingPlayer = false;

                                        }
                                    }
                                }
                                else
                                {
                                    // Shoot-mode detection starts when the guard sees the target
                                    // and has not yet been alerted, or in any case when the target
                                    // is within the '<=' test at 3.5.
                                    if (((Settings.ArrestInsteadOfShoot == false && AI_Entry.HasSeenPlayer == false) && VisioncanSee == true && AI_Entry.TargetImVisibleZone == true) || GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry.AIPed.Position, "<=", 3.5f))
                                    {
                                        GTA.RaycastResult LoS = World.Raycast(AI_Entry.AIPed.GetOffsetPosition(new Vector3(0, 0.5f, 0)), Settings.AI_Target.Position, (IntersectFlags)(1 | 2 | 4 | 8 | 16 | 32 | 64 | 128 | 256));


                                        // The ray is sent from 0.5 in front of the guard. The
                                        // check goes on if the ray hit something, or if the target
                                        // is within 4.5.
                                        if (LoS.DidHit || GetDistance_VDIST2(Settings.AI_Target.Position, AI_Entry.AIPed.Position, "<=", 4.5f))
                                        {
                                            // The ray's hit point must lie within HitRadius of the
                                            // target, then the target must pass the Radius test,
                                            // and the guard must be alive and not already fighting
                                            // the player.
                                            if (GetDistance_VDIST2(Settings.AI_Target.Position, LoS.HitPosition, "<", Settings.HitRadius))
                                            {
                                                if (!Settings.IngorePlayer || Game.Player.IsTargeting(AI_Entry.AIPed))
                                                {
                                                    if (GetDistance_VDIST2(AI_Entry.AIPed.Position, Settings.AI_Target.Position, "<", Settings.Radius))
                                                    {
                                                        if(AI_Entry.AIPed.IsInCombatAgainst(Game.Player.Character) == false && AI_Entry.AIPed.IsAlive == true)
                                                        {
                                                            if (!Settings.IngorePlayer && !Settings.ArrestInsteadOfShoot)
                                                            {
                                                                if (AI_Entry.AIPed.IsInCombatAgainst(Game.Player.Character) == false)
                                                                {
                                                                    // The guard must have heard the player or be seeing
                                                                    // the target on this tick; otherwise the build-up
                                                                    // counter starts over.
                                                                    if (heardecision || AI_Entry.TargetImVisibleZone)
                                                                    {
                                                                        // Once any guard has spotted the player
                                                                        // (Settings.HasSeenPlayer), the counter jumps to 40
                                                                        // and then 41, so this guard engages on the same
                                                                        // tick.
                                                                        if (Settings.HasSeenPlayer)
                                                                        {
                                                                            AI_Entry.PlayerInVisualRangeTimer = 40;
                                                                        }

                                                                        // The counter goes up once per 100 ms tick, so a
                                                                        // guard needs at least 30 ticks, about 3 seconds, of
                                                                        // steady sight or sound before it attacks.
                                                                        AI_Entry.PlayerInVisualRangeTimer++;

                                                                        // On ticks 5 to 10 the guard is given a new look
                                                                        // sequence on each tick, which restarts it each
                                                                        // time. It turns in place toward the target, stands
                                                                        // still for a random 1000 to 4500 ms, then turns
                                                                        // back to its old heading.
                                                                        if (AI_Entry.PlayerInVisualRangeTimer >= 5 && AI_Entry.PlayerInVisualRangeTimer <= 10)
                                                                        {
                                                                            float headingNeeded = (Settings.AI_Target.Position - AI_Entry.AIPed.Position).ToHeading();
                                                                            float ogHeading = AI_Entry.AIPed.Heading;
                                                                            Vector3 oogpos = AI_Entry.AIPed.Position;
                                                                            //Turn towards the target, wait, then turn back.
                                                                            int hexthing = 0;
                                                                            OpenSequenceTask(&hexthing);
                                                                            TaskPedSlideToCoord(0, oogpos, headingNeeded, 8f);

                                                                            TaskStandStill(0, Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 1000, 4500));
                                                                            TaskPedSlideToCoord(0, oogpos, ogHeading, 8f);

                                                                            CloseSequenceTask(hexthing);
                                                                            TaskPerformSequence(AI_Entry.AIPed, hexthing);
                                                                            ClearSequenceTask(&hexthing);
                                                                        }


                                                                        // At 30 or more the guard engages, unless it is
                                                                        // already marked as in combat.
                                                                        if (AI_Entry.PlayerInVisualRangeTimer >= 30)
                                                                        {
                                                                            if (!AI_Entry.IsinCombatAgainstTarget)
                                                                            {
                                                                                if (AI_Entry.AiProp != null)
                                                                                {
                                                                                    AI_Entry.AiProp.Detach();
                                                                                }



                                                                                // The guard is put back into the hostile
                                                                                // relationship group with the same three calls used
                                                                                // at spawn before FightAgainst.
                                                                                RelationshipGroup hatesPlayerGroup = (RelationshipGroup)Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");

                                                                                Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, AI_Entry.AIPed, hatesPlayerGroup);

                                                                                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, AI_Entry.AIPed, 0, 0);

                                                                                Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, AI_Entry.AIPed, 1);

                                                                                FightAgainst(AI_Entry, Game.Player.Character);
                                                                                AI_Entry.HasSeenPlayer = true;
                                                                                // Setting the shared Settings.HasSeenPlayer makes
                                                                                // every other guard that passes these checks engage
                                                                                // immediately, through the jump to 40 above.
                                                                                Settings.HasSeenPlayer = true;


                                                                                //alert nearby guards
                                                                                foreach (var NearbyGuard in Guards)
                                                                                {
                                                                                    // The alarm spreads to every living guard within the
                                                                                    // '<' test at 10 of the spotter that is not already
                                                                                    // fighting the player.
                                                                                    if(NearbyGuard != null)
                                                                                    {
                                                                                        if(NearbyGuard.AIPed != null)
                                                                                        {
                                                                                            if(GetDistance_VDIST2(NearbyGuard.AIPed.Position, AI_Entry.AIPed.Position, "<",10f))
                                                                                            {
                                                                                                if(NearbyGuard.AIPed.IsAlive)
                                                                                                {
                                                                                                    if(NearbyGuard.AIPed.IsInCombatAgainst(Game.Player.Character) == false)
                                                                                                    {
                                                                                                        // A nearby guard joins when shooting is allowed and
                                                                                                        // the player is not ignored, or when the player is
                                                                                                        // aiming at that guard.
                                                                                                        if( (Settings.IngorePlayer == false && Settings.ArrestInsteadOfShoot == false) || Game.Player.IsTargeting(NearbyGuard.AIPed) == true)
                                                                                                        {
                                                                                                            NearbyGuard.HasSeenPlayer = true;
                                                                                                            // Tasks are cleared at once so patrols or animations
                                                                                                            // do not delay the attack order.
                                                                                                            NearbyGuard.AIPed.Task.ClearAllImmediately();


                                                                                                            hatesPlayerGroup = (RelationshipGroup)Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");

                                                                                                            Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, NearbyGuard.AIPed, hatesPlayerGroup);

                                                                                                            Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, NearbyGuard.AIPed, 0, 0);

                                                                                                            Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, NearbyGuard.AIPed, 1);
                                                                                                        


                                                                                                            FightAgainst(NearbyGuard, Game.Player.Character);

                                                                                                            NearbyGuard.HasSeenPlayer = true;
                                                                                                            NearbyGuard.AIPed.CanWrithe = false;
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }

                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Losing both sight and sound resets the build-up,
                                                                        // so a guard has to count up again from zero.
                                                                        AI_Entry.PlayerInVisualRangeTimer = 0;
                                                                    }
                                                                }
                                                            }
                                                            // Every guard that reaches this point loses the
                                                            // ability to writhe when downed.
                                                            AI_Entry.AIPed.CanWrithe = false;
                                                        }
                                                        
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }



                                if (pos2.Z > top && pos2.Z < bottom)
                                {
                                    if (AI_Entry.AIPed.AttachedBlip != null)
                                    {
                                        // The blip's vision cone follows Settings.ShowCone on
                                        // every tick while the target is inside the height band.
                                        Function.Call((Hash)Hash.SET_BLIP_SHOW_CONE, AI_Entry.AIPed.AttachedBlip.Handle, Settings.ShowCone, 11);

                                        // ShowingPedBlipCone makes the alpha be set only once per
                                        // entry into the band. DisableAiBlip keeps the blip hidden
                                        // while the cone setting still applies.
                                        if (AI_Entry.ShowingPedBlipCone == false)
                                        {
                                            if (Settings.DisableAiBlip == true)
                                            {
                                                AI_Entry.ShowingPedBlipCone = true;
                                                AI_Entry.AIPed.AttachedBlip.Alpha = 0;
                                            }
                                            else
                                            {
                                                AI_Entry.ShowingPedBlipCone = true;
                                                AI_Entry.AIPed.AttachedBlip.Alpha = 255;
                                            }
                                        }

                                    }


                                    // A guard without a blip gets its perception set up, then a
                                    // red bodyguard blip, then the hostile relationship group.
                                    // Seeing range is Radius / 3, and the field center is
                                    // SeeingAngle minus 5. For example, Radius 90 gives 30, and
                                    // SeeingAngle 60 gives a center of 55 with a width from -5 to
                                    // 5.
                                    if (AI_Entry.AIPed.AttachedBlip == null)
                                    {
                                        //Sets us to see the player from above the height map.
                                        Function.Call(Hash.SET_PED_CONFIG_FLAG, AI_Entry.AIPed, 324, true);


                                        Function.Call(Hash.SET_PED_VISUAL_FIELD_CENTER_ANGLE, AI_Entry.AIPed, (Settings.SeeingAngle - 5f));

                                        Function.Call(Hash.SET_PED_SEEING_RANGE, AI_Entry.AIPed, (Settings.Radius /3 ));
                                        Function.Call(Hash.SET_PED_HEARING_RANGE, AI_Entry.AIPed, Settings.HearingRange);
                                        Function.Call(Hash.SET_PED_VISUAL_FIELD_MAX_ANGLE, AI_Entry.AIPed, 5f);
                                        Function.Call(Hash.SET_PED_VISUAL_FIELD_MIN_ANGLE, AI_Entry.AIPed, -5f);

                                        AI_Entry.AIPed.AddBlip();
                                        AI_Entry.AIPed.AttachedBlip.Scale = 0.75f;
                                        AI_Entry.AIPed.AttachedBlip.Sprite = BlipSprite.Bodyguard;
                                        AI_Entry.AIPed.AttachedBlip.Name = GetStringNameFromEnemyGroup(AI_Entry.EnemyGroupName);
                                        AI_Entry.AIPed.AttachedBlip.Color = BlipColor.Red;
                                        AI_Entry.AIPed.AttachedBlip.IsShortRange = true;


                                        RelationshipGroup hatesPlayerGroup = (RelationshipGroup)Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");

                                        Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, AI_Entry.AIPed, hatesPlayerGroup);

                                        Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, AI_Entry.AIPed, 0, 0);

                                        Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, AI_Entry.AIPed, 1);

                                    }
                                    else
                                    {
                                        //Sets us to see the player from above the height map.
                                        Function.Call(Hash.SET_PED_CONFIG_FLAG, AI_Entry.AIPed, 324, true);

                                        // Guards that already have a blip get the same perception
                                        // values again on every tick, so a change to Settings
                                        // takes effect within 100 ms.
                                        Function.Call(Hash.SET_PED_VISUAL_FIELD_CENTER_ANGLE, AI_Entry.AIPed, (Settings.SeeingAngle - 5f));
                                        Function.Call(Hash.SET_PED_SEEING_RANGE, AI_Entry.AIPed, (Settings.Radius / 3));
                                        Function.Call(Hash.SET_PED_HEARING_RANGE, AI_Entry.AIPed, Settings.HearingRange);
                                        Function.Call(Hash.SET_PED_VISUAL_FIELD_MAX_ANGLE, AI_Entry.AIPed, 5f);
                                        Function.Call(Hash.SET_PED_VISUAL_FIELD_MIN_ANGLE, AI_Entry.AIPed, -5f);
                                    }

                                }
                                else
                                {

                                    // Leaving the height band hides the cone and the blip once,
                                    // and ShowingPedBlipCone allows them to be shown again on
                                    // return.
                                    if (AI_Entry.ShowingPedBlipCone == true)
                                    {
                                        if (AI_Entry.AIPed.AttachedBlip != null)
                                        {
                                            AI_Entry.ShowingPedBlipCone = false;
                                            Function.Call((Hash)Hash.SET_BLIP_SHOW_CONE, AI_Entry.AIPed.AttachedBlip.Handle, false, 11);
                                            AI_Entry.AIPed.AttachedBlip.Alpha = 0;
                                        }
                                    }
                                }


                            }
                        }
                    }

                }
            }


            //CombatFuncs for AI 
            if (Settings.CombatTimer < Game.GameTime)
            {
                // The combat refresh runs at most every 100 ms.
                Settings.CombatTimer = Game.GameTime + 100;

                for (int i = 0; i < Guards.Count; i++)
                {
                    var AI_Entry = Guards[i];
                    if (AI_Entry != null)
                    {
                        if (AI_Entry.AIPed != null)
                        {
                            if (AI_Entry.AIPed.IsAlive && AI_Entry.IsinCombatAgainstTarget)
                            {
                                // A guard marked as in combat whose TaskSequenceProgress reports
                                // -1 switches to its best weapon and is given the fight order
                                // again. This puts guards back into the attack after their combat
                                // task has ended.
                                if (AI_Entry.AIPed.TaskSequenceProgress == -1)
                                {
                                    AI_Entry.AIPed.Weapons.Select(AI_Entry.AIPed.Weapons.BestWeapon);
                                    FightAgainst(AI_Entry, Game.Player.Character);
                                }
                            }
                        }
                    }
                }
            }



            //LOGIC FOR DELETE BLIPS + MORE....
            if (Settings.BlipDeleteCheck < Game.GameTime)
            {
                // Dead-guard cleanup runs at most every 150 ms.
                Settings.BlipDeleteCheck = Game.GameTime + 150;

                for (int i = 0; i < Guards.Count; i++)
                {
                    var AI_Info = Guards[i];

                    if (AI_Info != null)
                    {
                        if (AI_Info.AIPed != null)
                        {
                            // Only peds that still exist in the game are checked, and only in
                            // active groups.
                            if (AI_Info.AIPed.Exists())
                            {
                                if (AI_Info.GroupActive)
                                {
                                    //if dead we give em 2 secs to remove the blip and cleanup so player can
                                    //loot their corpse

                                    if (AI_Info.SpawnSafeTimer < Game.GameTime)
                                    {
                                        // A guard counts as dead only after its SpawnSafeTimer has
                                        // passed.
                                        if (AI_Info.AIPed.IsDead == true)
                                        {
                                            // Setting isDead keeps the despawn check in the spawn
                                            // pass from tearing down this group.
                                            AI_Info.isDead = true;

                                            if (AI_Info.LastVehicle != null)
                                            {
                                                if (AI_Info.LastVehicle.AttachedBlip != null)
                                                {
                                                    // The vehicle's blip goes at once, and the vehicle
                                                    // is queued once for deletion after the mission
                                                    // instead of being deleted now.
                                                    AI_Info.LastVehicle.AttachedBlip.Delete();
                                                }

                                                if (EntitiesToDeletePostMission.Contains(AI_Info.LastVehicle) == false)
                                                {
                                                    EntitiesToDeletePostMission.Add(AI_Info.LastVehicle);
                                                }


                                            }


                                            // The remaining cleanup runs only while the ped still
                                            // has a blip. A dead guard without one stays in Guards
                                            // and is flagged dead again on each pass.
                                            if (AI_Info.AIPed.AttachedBlip != null)
                                            {
                                                Function.Call(Hash.SET_BLIP_SHOW_CONE, AI_Info.AIPed.AttachedBlip.Handle, false, 11);

                                                if (AI_Info.AIPed.AttachedBlip != null)
                                                {
                                                    AI_Info.AIPed.AttachedBlip.Delete();
                                                }

                                                // The corpse is queued for deletion after the
                                                // mission rather than deleted now, and is dropped
                                                // from AiBackup.
                                                if (EntitiesToDeletePostMission.Contains(AI_Info.AIPed) == false)
                                                {
                                                    EntitiesToDeletePostMission.Add(AI_Info.AIPed);
                                                }

                                                if(AiBackup.Contains(AI_Info.AIPed))
                                                {
                                                    AiBackup.Remove(AI_Info.AIPed);
                                                }

                                                // The dead ped is recorded in DeadPeds and its entry
                                                // leaves Guards, so no later pass in any call
                                                // handles it again.
                                                DeadPeds.Add(AI_Info.AIPed);
                                                Guards.RemoveAt(i);
                                            }
                                        }

                                    }

                                }
                            }
                        }
                    }
                }
            }
            

            // These two flags last for one call only. Other code has to set them again before a
            // call if it wants them, and no pass reads them after this point.
            Settings.AllowDespawnIfTooFarAwayThisFrame = false;
            Settings.LockMissileUseThisFrame = false;
        }
    }
}
