/*
 * Spawns hostile vehicles (road cars, a customised car, helicopters, boats and planes), fills them
 * with armed peds, and hands each crew member to the SmartAiV2 logic of one EnemyGroup. Every
 * spawner follows the same path. It bumps the group's spawn counters, creates the vehicle (snapped
 * to a road or water node for ground and sea types) and registers it in SmartAI_SpawnedVehicles
 * and MerryweatherVehicles. It then fills seats from the driver seat upward. Each crew ped gets
 * the group's health, armor and accuracy, a random weapon and a relationship group, and is added
 * to the group's GroupList and to AiBackup. The first ped created, the driver, then gets a task
 * aimed at the player: combat for cars and boats, a heli mission for helicopters, a plane mission
 * for planes.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartAIGuards
{
    public partial class SmartGuards : Script
    {

        /// <summary>
        /// Spawns a ground vehicle from a model name near Pos, crews it and returns it; the crew is
        /// reachable only through the shared lists it is added to. EnemyHashes must hold at least
        /// one ped model hash, because a random index into it is read once for every seat.
        /// </summary>
        public static Vehicle SpawnMerryweatherCar(Vector3 Pos, float H, string Model, bool SpawnDriverOnly, List<uint> EnemyHashes, EnemyGroup enemyGroup, int RelationshipGroup = 0, int MaxSeats = -1)
        {
            // The group's vehicle and car tallies each rise by one per call, before the vehicle is
            // created.
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedVehicles++;
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedCars++;
            List<Ped> list = new List<Ped>();

            // Pos is overwritten with a road-node position from GenerateSpawnPos, so the crew
            // below is also created at the adjusted point, not at the caller's position.
            Pos = SmartGuards.GenerateSpawnPos(Pos, SmartGuards.Nodetype.AnyRoad, false);
            Vehicle veh = GlobalHelper.CreateVehicle(RequestModel(Model), Pos, H);
            SmartAI_SpawnedVehicles.Add(veh);
            // A level-of-detail distance of 3000 keeps the vehicle rendered from far away.
            veh.LodDistance = 3000;
            MerryweatherVehicles.Add(veh);

            int seatToFill = veh.PassengerCapacity;

            // MaxSeats of -1 means use the vehicle's passenger capacity; any other value replaces
            // it. SpawnDriverOnly then forces 0 and wins over both. Example: capacity 3 with
            // MaxSeats 1 gives seatToFill 1.
            if (MaxSeats == -1)
            {
                seatToFill = veh.PassengerCapacity;
            }
            else
            {
                seatToFill = MaxSeats;
            }

            if (SpawnDriverOnly == true)
            {
                seatToFill = 0;
            }

            // Seat indices run from -1, the driver seat, up to seatToFill - 1, so seatToFill + 1
            // peds are made. Example: seatToFill 3 gives seats -1, 0, 1, 2 and four peds;
            // seatToFill 0 gives only the driver.
            for (int i = -1; i < seatToFill; i++)
            {

                // A ped model is drawn at random from EnemyHashes for each seat, so one crew can
                // mix models.
                uint pedusedhash = EnemyHashes[Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, (int)EnemyHashes.Count)];
                // The ped is created at the spawn point and gets the group's health, armor and
                // accuracy before it is warped into its seat.
                Ped p = GlobalHelper.CreatePed(RequestModel(pedusedhash), Pos, H);
                p.Health = GuardGroup[(int)enemyGroup].Settings.Health;
                p.Armor = GuardGroup[(int)enemyGroup].Settings.Armor;
                p.Accuracy = GuardGroup[(int)enemyGroup].Settings.Accuracy;
                list.Add(p);

                // The cast maps -1 to the driver seat and 0 upward to the passenger seats.
                p.SetIntoVehicle(veh, (VehicleSeat)i);
                // Each ped gets its own SmartAiV2 wrapper. The wrapper is flagged as having
                // already seen the player, points at this vehicle as its last vehicle, and joins
                // the group's GroupList.
                SmartAiV2 EnemyGroup = new SmartAiV2(p, enemyGroup);
                //Give smartAi information
                EnemyGroup.EnemyGroupName = enemyGroup;
                EnemyGroup.LastVehicle = veh;
                EnemyGroup.HasSeenPlayer = true;
                GuardGroup[(int)enemyGroup].GroupList.Add(EnemyGroup);

                // Every crew member is ordered to fight the player before its weapon and
                // difficulty stats are applied.
                p.Task.FightAgainst(Game.Player.Character);
                GiveRandomWeaponToPed(p, enemyGroup);

                SetPedStatsFromDiff(p);
                // RelationshipGroup 0 means use the hash of "HATES_PLAYER"; any other value is
                // taken as a relationship group hash as is. Both branches then clear combat
                // attribute 0 and block non-temporary events for the ped.
                if (RelationshipGroup == 0)
                {
                    GTA.RelationshipGroup Merrygroup = (GTA.RelationshipGroup)Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");
                    Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, p, Merrygroup);
                    Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, p, 0, 0);
                    Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, p, 1);
                }
                else
                {
                    GTA.RelationshipGroup Merrygroup = (GTA.RelationshipGroup)RelationshipGroup;
                    Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, p, Merrygroup);
                    Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, p, 0, 0);
                    Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, p, 1);
                }
                // AiBackup collects every crew ped from every spawner in this file.
                AiBackup.Add(p);
            }

            // list[0] is the driver, the first ped created. It is re-tasked with TASK_COMBAT_PED
            // against the player, which replaces the FightAgainst order it got in the loop.
            if (list[0] != null)
            {
                Function.Call(Hash.TASK_COMBAT_PED, list[0], Game.Player.Character, 0, 16);

            }


            return veh;
        }

        /// <summary>
        /// Identical steps to the string overload, taking the model as a VehicleHash instead of a
        /// name.
        /// </summary>
        public static Vehicle SpawnMerryweatherCar(Vector3 Pos, float H, VehicleHash Model, bool SpawnDriverOnly, List<uint> EnemyHashes, EnemyGroup enemyGroup, int RelationshipGroup = 0, int MaxSeats = -1)
        {
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedVehicles++;
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedCars++;
            List<Ped> list = new List<Ped>();

            // Road-node snapping happens here too, so the vehicle and crew share the adjusted
            // position.
            Pos = SmartGuards.GenerateSpawnPos(Pos, SmartGuards.Nodetype.AnyRoad, false);
            Vehicle veh = GlobalHelper.CreateVehicle(RequestModel(Model), Pos, H);
            SmartAI_SpawnedVehicles.Add(veh);
            veh.LodDistance = 3000;
            MerryweatherVehicles.Add(veh);

            int seatToFill = veh.PassengerCapacity;

            // Same seat rule: -1 keeps passenger capacity, other values override it, and
            // SpawnDriverOnly forces the driver alone.
            if (MaxSeats == -1)
            {
                seatToFill = veh.PassengerCapacity;
            }
            else
            {
                seatToFill = MaxSeats;
            }

            if (SpawnDriverOnly == true)
            {
                seatToFill = 0;
            }

            // Seats -1 through seatToFill - 1 are filled, driver first.
            for (int i = -1; i < seatToFill; i++)
            {

                uint pedusedhash = EnemyHashes[Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, (int)EnemyHashes.Count)];
                Ped p = GlobalHelper.CreatePed(RequestModel(pedusedhash), Pos, H);
                p.Health = GuardGroup[(int)enemyGroup].Settings.Health;
                p.Armor = GuardGroup[(int)enemyGroup].Settings.Armor;
                p.Accuracy = GuardGroup[(int)enemyGroup].Settings.Accuracy;
                list.Add(p);

                p.SetIntoVehicle(veh, (VehicleSeat)i);
                SmartAiV2 EnemyGroup = new SmartAiV2(p, enemyGroup);
                //Give smartAi information
                EnemyGroup.EnemyGroupName = enemyGroup;
                EnemyGroup.LastVehicle = veh;
                EnemyGroup.HasSeenPlayer = true;
                GuardGroup[(int)enemyGroup].GroupList.Add(EnemyGroup);

                p.Task.FightAgainst(Game.Player.Character);
                GiveRandomWeaponToPed(p, enemyGroup);

                SetPedStatsFromDiff(p);


                // Zero selects the "HATES_PLAYER" group hash; a nonzero argument is used directly
                // as the group.
                if (RelationshipGroup == 0)
                {
                    GTA.RelationshipGroup Merrygroup = (GTA.RelationshipGroup)Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");
                    Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, p, Merrygroup);
                    Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, p, 0, 0);
                    Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, p, 1);
                }
                else
                {
                    GTA.RelationshipGroup Merrygroup = (GTA.RelationshipGroup)RelationshipGroup;
                    Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, p, Merrygroup);
                    Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, p, 0, 0);
                    Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, p, 1);
                }
                AiBackup.Add(p);
            }

            // The driver alone receives the combat task against the player.
            if (list[0] != null)
            {
                Function.Call(Hash.TASK_COMBAT_PED, list[0], Game.Player.Character, 0, 16);

            }

            return veh;
        }

        /// <summary>
        /// Gives the vehicle a fixed set of body and performance mod indices, pearlescent black,
        /// and a random primary/secondary paint. Mod kit 0 is set first, because mod indices take
        /// effect only once a vehicle has a mod kit.
        /// </summary>
        public static void SetupEberhard_Terminus(Vehicle vehicle)
        {
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle.Handle, 0);


            vehicle.Mods[VehicleModType.Transmission].Index = 2;
            vehicle.Mods[VehicleModType.Windows].Index = 0;
            vehicle.Mods[VehicleModType.Roof].Index = 4;
            vehicle.Mods[VehicleModType.ArchCover].Index = 4;
            vehicle.Mods[VehicleModType.Armor].Index = 4;
            vehicle.Mods[VehicleModType.Brakes].Index = 2;
            vehicle.Mods[VehicleModType.Engine].Index = 3;
            vehicle.Mods[VehicleModType.Exhaust].Index = 3;
            vehicle.Mods[VehicleModType.Fender].Index = 3;
            vehicle.Mods[VehicleModType.Frame].Index = 0;
            vehicle.Mods[VehicleModType.FrontBumper].Index = 5;
            vehicle.Mods[VehicleModType.Grille].Index = 6;
            vehicle.Mods[VehicleModType.Hood].Index = 8;
            vehicle.Mods[VehicleModType.RearBumper].Index = 3;
            vehicle.Mods[VehicleModType.SideSkirt].Index = 0;
            vehicle.Mods[VehicleModType.Spoilers].Index = 4;
            vehicle.Mods.PearlescentColor = VehicleColor.MetallicBlack;
            // The two tests below are complementary, so exactly one paint branch runs: random1 of
            // 60 gives metallic blue, and 61 gives metallic silver.
            int random1 = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 100);
            if (random1 <= 60)
            {
                vehicle.Mods.PrimaryColor = VehicleColor.MetallicBlue;
                vehicle.Mods.SecondaryColor = VehicleColor.MetallicBlue;
            }
            if (random1 > 60)
            {
                vehicle.Mods.PrimaryColor = VehicleColor.MetallicSilver;
                vehicle.Mods.SecondaryColor = VehicleColor.MetallicSilver;
            }

        }

        /// <summary>
        /// Spawns the car from a fixed model hash near Pos and customises it through
        /// SetupEberhard_Terminus. Unlike SpawnMerryweatherCar, there is no seat cap or
        /// relationship argument, so all seats are filled unless SpawnDriverOnly is set, and the
        /// crew always joins "HATES_PLAYER".
        /// </summary>
        public static Vehicle SpawnEberhardTerminus(Vector3 Pos, float H, bool SpawnDriverOnly, List<uint> EnemyHashes, EnemyGroup enemyGroup)
        {
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedVehicles++;
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedCars++;
            List<Ped> list = new List<Ped>();

            Pos = SmartGuards.GenerateSpawnPos(Pos, SmartGuards.Nodetype.AnyRoad, false);
            Vehicle veh = GlobalHelper.CreateVehicle(RequestModel((VehicleHash)167522317), Pos, H);
            // Mods and paint are applied right after creation, before the vehicle is registered or
            // crewed.
            SetupEberhard_Terminus(veh);

            SmartAI_SpawnedVehicles.Add(veh);
            veh.LodDistance = 3000;
            MerryweatherVehicles.Add(veh);

            int seatToFill = veh.PassengerCapacity;

            if (SpawnDriverOnly == true)
            {
                seatToFill = 0;
            }

            // Driver seat -1 first, then passenger seats up to the vehicle's capacity.
            for (int i = -1; i < seatToFill; i++)
            {

                uint pedusedhash = EnemyHashes[Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, (int)EnemyHashes.Count)];
                Ped p = GlobalHelper.CreatePed(RequestModel(pedusedhash), Pos, H);
                p.Health = GuardGroup[(int)enemyGroup].Settings.Health;
                p.Armor = GuardGroup[(int)enemyGroup].Settings.Armor;
                p.Accuracy = GuardGroup[(int)enemyGroup].Settings.Accuracy;
                list.Add(p);

                p.SetIntoVehicle(veh, (VehicleSeat)i);
                SmartAiV2 EnemyGroup = new SmartAiV2(p, enemyGroup);
                //Give smartAi information
                EnemyGroup.LastVehicle = veh;
                EnemyGroup.EnemyGroupName = enemyGroup;
                EnemyGroup.HasSeenPlayer = true;
                GuardGroup[(int)enemyGroup].GroupList.Add(EnemyGroup);

                p.Task.FightAgainst(Game.Player.Character);
                GiveRandomWeaponToPed(p, enemyGroup);

                SetPedStatsFromDiff(p); //add the weapon accuracy and health

                // The relationship group is always the "HATES_PLAYER" hash here.
                RelationshipGroup Merrygroup = (RelationshipGroup)Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");
                Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, p, Merrygroup);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, p, 0, 0);
                Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, p, 1);

                AiBackup.Add(p);
            }



            // The driver gets the combat task against the player.
            if (list[0] != null)
            {
                Function.Call(Hash.TASK_COMBAT_PED, list[0], Game.Player.Character, 0, 16);


            }

            return veh;
        }


        /// <summary>
        /// Spawns a helicopter exactly at Pos: GenerateSpawnPos is not called, so the caller
        /// chooses the point, which may be in the air. The crew gets no FightAgainst order; the
        /// driver is driven by a heli mission instead.
        /// </summary>
        public static Vehicle SpawnMerryweatherHeli(Vector3 Pos, float H, string Model, bool SpawnDriverOnly, List<uint> EnemyHashes, EnemyGroup enemyGroup)
        {
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedVehicles++;
            // Counts toward the group's vehicle and helicopter tallies.
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedHelis++;
            List<Ped> list = new List<Ped>();

            Vehicle veh = GlobalHelper.CreateVehicle(RequestModel(Model), Pos, H);
            SmartAI_SpawnedVehicles.Add(veh);
            veh.LodDistance = 3000;
            MerryweatherVehicles.Add(veh);

            int seatToFill = veh.PassengerCapacity;

            if (SpawnDriverOnly == true)
            {
                seatToFill = 0;
            }

            // Same seat walk as the cars: seat -1 is the pilot, and seats from 0 are passengers.
            for (int i = -1; i < seatToFill; i++)
            {

                uint pedusedhash = EnemyHashes[Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, (int)EnemyHashes.Count)];
                Ped p = GlobalHelper.CreatePed(RequestModel(pedusedhash), Pos, H);
                p.Health = GuardGroup[(int)enemyGroup].Settings.Health;
                p.Armor = GuardGroup[(int)enemyGroup].Settings.Armor;
                p.Accuracy = GuardGroup[(int)enemyGroup].Settings.Accuracy;
                list.Add(p);

                p.SetIntoVehicle(veh, (VehicleSeat)i);
                SmartAiV2 EnemyGroup = new SmartAiV2(p, enemyGroup);
                //Give smartAi information
                EnemyGroup.LastVehicle = veh;
                EnemyGroup.EnemyGroupName = enemyGroup;
                EnemyGroup.HasSeenPlayer = true;
                GuardGroup[(int)enemyGroup].GroupList.Add(EnemyGroup);

                GiveRandomWeaponToPed(p, enemyGroup);

                SetPedStatsFromDiff(p);

                RelationshipGroup Merrygroup = (RelationshipGroup)Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");
                Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, p, Merrygroup);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, p, 0, 0);
                Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, p, 1);
                AiBackup.Add(p);
            }

            // The check is on list[0], but the heli mission is sent to veh.Driver, which is the
            // ped just placed in seat -1. The mission targets the player ped, with the remaining
            // numeric arguments passed as written.
            if (list[0] != null)
            {
                Vector3 Playerpos = Game.Player.Character.Position;
                Function.Call(Hash.TASK_HELI_MISSION, veh.Driver, veh, 0, Game.Player.Character, 0f, 0f, 0f, 6, 50d, 10d, -1, 120, 60, -1, 64);

            }

            return veh;
        }

        /// <summary>
        /// Spawns a boat at a water node chosen by GenerateSpawnPos. Every crew member uses one
        /// fixed ped model, so EnemyHashes is not read here.
        /// </summary>
        public static Vehicle SpawnMerryweatherBoat(Vector3 Pos, float H, string Model, bool SpawnDriverOnly, List<uint> EnemyHashes, EnemyGroup enemyGroup)
        {
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedVehicles++;
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedBoats++;
            List<Ped> list = new List<Ped>();

            // Snapping uses the Water node type, so the boat and crew are created on water instead
            // of on a road.
            Pos = SmartGuards.GenerateSpawnPos(Pos, Nodetype.Water, false);
            Vehicle veh = GlobalHelper.CreateVehicle(RequestModel(Model), Pos, H);
            SmartAI_SpawnedVehicles.Add(veh);
            veh.LodDistance = 3000;
            MerryweatherVehicles.Add(veh);

            int seatToFill = veh.PassengerCapacity;

            if (SpawnDriverOnly == true)
            {
                seatToFill = 0;
            }

            for (int i = -1; i < seatToFill; i++)
            {

                // The model is a fixed signed literal, which needs an unchecked cast to PedHash.
                Ped p = GlobalHelper.CreatePed(RequestModel(unchecked((PedHash)(-1275859404))), Pos, H);
                p.Health = GuardGroup[(int)enemyGroup].Settings.Health;
                p.Armor = GuardGroup[(int)enemyGroup].Settings.Armor;
                p.Accuracy = GuardGroup[(int)enemyGroup].Settings.Accuracy;
                list.Add(p);
                p.SetIntoVehicle(veh, (VehicleSeat)i);
                SmartAiV2 EnemyGroup = new SmartAiV2(p, enemyGroup);
                //Give smartAi information
                EnemyGroup.LastVehicle = veh;
                EnemyGroup.EnemyGroupName = enemyGroup;
                EnemyGroup.HasSeenPlayer = true;
                GuardGroup[(int)enemyGroup].GroupList.Add(EnemyGroup);

                // Boat crew are ordered to fight the player, as in the car spawners.
                p.Task.FightAgainst(Game.Player.Character);
                GiveRandomWeaponToPed(p, enemyGroup);

                SetPedStatsFromDiff(p); //add the weapon accuracy and health
    

                RelationshipGroup Merrygroup = (RelationshipGroup)Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");
                Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, p, Merrygroup);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, p, 0, 0);
                Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, p, 1);
                AiBackup.Add(p);


            }

            // The boat's driver also gets the combat task against the player.
            if (list[0] != null)
            {
                Function.Call(Hash.TASK_COMBAT_PED, list[0], Game.Player.Character, 0, 16);

                Vector3 Playerpos = Game.Player.Character.Position;
            }

            return veh;
        }

        /// <summary>
        /// Spawns a plane exactly at Pos, already moving, with the driver sent on a plane mission
        /// toward the player. The "RAIJU" model also gets a forced afterburner.
        /// </summary>
        public static Vehicle SpawnMerryweatherPlane(Vector3 Pos, float H, string Model, bool SpawnDriverOnly, List<uint> EnemyHashes, EnemyGroup enemyGroup)
        {
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedVehicles++;
            // Counts toward the group's vehicle and plane tallies.
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedPlanes++;
            List<Ped> list = new List<Ped>();

            Vehicle veh = GlobalHelper.CreateVehicle(RequestModel(Model), Pos, H);
            SmartAI_SpawnedVehicles.Add(veh);
            veh.LodDistance = 3000;

            // A forward speed of 100 is set at creation, so the plane starts in motion instead of
            // stalling from rest.
            veh.ForwardSpeed = 100;

            MerryweatherVehicles.Add(veh);

            int seatToFill = veh.PassengerCapacity;

            if (SpawnDriverOnly == true)
            {
                seatToFill = 0;
            }

            // Pilot in seat -1, then passengers.
            for (int i = -1; i < seatToFill; i++)
            {

                uint pedusedhash = EnemyHashes[Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, (int)EnemyHashes.Count)];
                Ped p = GlobalHelper.CreatePed(RequestModel(pedusedhash), Pos, H);
                p.Health = GuardGroup[(int)enemyGroup].Settings.Health;
                p.Armor = GuardGroup[(int)enemyGroup].Settings.Armor;
                p.Accuracy = GuardGroup[(int)enemyGroup].Settings.Accuracy;
                list.Add(p);
                p.SetIntoVehicle(veh, (VehicleSeat)i);
                SmartAiV2 EnemyGroup = new SmartAiV2(p, enemyGroup);
                EnemyGroup.EnemyGroupName = enemyGroup;
                EnemyGroup.LastVehicle = veh;
                EnemyGroup.HasSeenPlayer = true;
                GuardGroup[(int)enemyGroup].GroupList.Add(EnemyGroup);

                // Plane crews get no FightAgainst order; only weapon, stats and relationship are
                // set.
                GiveRandomWeaponToPed(p, enemyGroup);

                SetPedStatsFromDiff(p); //add the weapon accuracy and health


                //setup combat trying to make everyone apart of a group with the same name
                RelationshipGroup Merrygroup = (RelationshipGroup)Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");
                Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, p, Merrygroup);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, p, 0, 0);
                Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, p, 1);
                AiBackup.Add(p);

            }

            // The landing gear is retracted only after the whole crew is seated.
            veh.LandingGearState = VehicleLandingGearState.Retracted;

            // string.Equals is an ordinal, case-sensitive match, so only the exact name "RAIJU"
            // gets the afterburner.
            if (Model.Equals("RAIJU"))
            {
                Function.Call(Hash.SET_VEHICLE_FORCED_AFTERBURNER, veh, true);
            }

            // The plane mission is sent to the pilot in its current vehicle. The destination is
            // the player's position read at spawn time, passed as plain coordinates, so it does
            // not follow the player afterwards.
            if (list[0] != null)
            {
                Vector3 Playerpos = Game.Player.Character.Position;

                Vector3 FlyAboveHead = Playerpos;
                Function.Call(Hash.TASK_PLANE_MISSION, list[0],list[0].CurrentVehicle,0, 0, Playerpos.X, Playerpos.Y, Playerpos.Z, 6, 100f, 0.0f, 90f, 0, 150f);
            }

            return veh;
        }

        /// <summary>
        /// Works like SpawnMerryweatherPlane, with three additions: black paint and roof mod 0,
        /// near-range professional crew combat settings, and a fixed vehicle weapon for each ped.
        /// It counts toward the plane tally and sends the pilot on the same plane mission.
        /// </summary>
        public static Vehicle SpawnEberhardPyro(Vector3 Pos, float H, string Model, bool SpawnDriverOnly, List<uint> EnemyHashes, EnemyGroup enemyGroup)
        {
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedVehicles++;
            GuardGroup[(int)enemyGroup].Settings.SmartAI_SpawnedPlanes++;
            List<Ped> list = new List<Ped>();

            Vehicle veh = GlobalHelper.CreateVehicle(RequestModel(Model), Pos, H);
            SmartAI_SpawnedVehicles.Add(veh);
            veh.LodDistance = 3000;
            veh.ForwardSpeed = 100;
            MerryweatherVehicles.Add(veh);
            int seatToFill = veh.PassengerCapacity;
            // Here the landing gear is retracted before the crew boards, unlike in
            // SpawnMerryweatherPlane.
            veh.LandingGearState = VehicleLandingGearState.Retracted;

            veh.ForwardSpeed = 100;

            // Mod kit 0 must be set before the roof mod index below can take effect.
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh.Handle, 0);
            veh.Mods.PrimaryColor = VehicleColor.MetallicBlack;
            veh.Mods.SecondaryColor = VehicleColor.MetallicBlack;
            veh.Mods[VehicleModType.Roof].Index = 0;

            if (SpawnDriverOnly == true)
            {
                seatToFill = 0;
            }

            for (int i = -1; i < seatToFill; i++)
            {

                // Crew models still come from EnemyHashes, so the list must not be empty.
                uint pedusedhash = EnemyHashes[Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, (int)EnemyHashes.Count)];
                Ped p = GlobalHelper.CreatePed(RequestModel(pedusedhash), Pos, H);
                p.Health = GuardGroup[(int)enemyGroup].Settings.Health;
                p.Armor = GuardGroup[(int)enemyGroup].Settings.Armor;
                p.Accuracy = GuardGroup[(int)enemyGroup].Settings.Accuracy;
                list.Add(p);
                p.SetIntoVehicle(veh, (VehicleSeat)i);
                SmartAiV2 EnemyGroup = new SmartAiV2(p, enemyGroup);
                //Give smartAi information
                EnemyGroup.LastVehicle = veh;
                EnemyGroup.EnemyGroupName = enemyGroup;
                EnemyGroup.HasSeenPlayer = true;
                GuardGroup[(int)enemyGroup].GroupList.Add(EnemyGroup);

                GiveRandomWeaponToPed(p, enemyGroup);

                SetPedStatsFromDiff(p); //add the weapon accuracy and health
                //ai combat
                RelationshipGroup Merrygroup = (RelationshipGroup)Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");
                Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, p, Merrygroup);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, p, 0, 0);
                Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, p, 1);

                // Every crew member gets near combat range, professional ability, and a vehicle
                // weapon given as a fixed signed hash.
                p.CombatRange = CombatRange.Near;
                p.CombatAbility = CombatAbility.Professional;
                p.VehicleWeapon = unchecked((VehicleWeaponHash)(-821520672));
                AiBackup.Add(p);

            }

            // Only the exact name "RAIJU" gets the forced afterburner, matched by ordinal
            // comparison.
            if (Model.Equals("RAIJU"))
            {
                Function.Call(Hash.SET_VEHICLE_FORCED_AFTERBURNER, veh, true);
            }

            // The pilot heads for the player's position at spawn time, using the same mission
            // arguments as SpawnMerryweatherPlane.
            if (list[0] != null)
            {
                Vector3 Playerpos = Game.Player.Character.Position;

                Vector3 FlyAboveHead = Playerpos;
                Function.Call(Hash.TASK_PLANE_MISSION,
                    list[0], list[0].CurrentVehicle,
                    0, 0,
                    Playerpos.X,
                    Playerpos.Y,
                    Playerpos.Z,
                    6, 100f, 0.0f, 90f,
                    0, 150f);
            }

            return veh;
        }
    }
}
