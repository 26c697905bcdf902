/*
 * Drives groups of guard peds on every game tick and removes them again on shutdown. The
 * constructor hooks OnTick and OnShutdown and shows a coloured startup notification built from the
 * three colour helpers. Each tick, OnTick retargets all groups at the player's current character
 * when the player model changes. It then runs RunSmartAIFuncs on ActiveGroups, or on
 * CurrentActiveGroup when that list is empty, runs the secondary-only pass on
 * CurrentSecondaryGroups, and keeps a red noise blip on the player. FightAgainst and
 * ForceAIAttackPlayer put a guard into combat and set HasSeenPlayer, RemoveAIGuards and OnShutdown
 * delete spawned entities, RequestModel loads models synchronously, and SetPedStatsFromDiff scales
 * combat stats by Mod_Difficulty.
 */
using System;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;

namespace SmartAIGuards
{
    public partial class SmartGuards : Script
    {
        public int CrouchedKeypress = 0;

        /// <summary>
        /// Aborted fires when the script stops, so OnShutdown is where spawned peds, props,
        /// vehicles and the blip get deleted. The title is wrapped in a font tag coloured (0, 1,
        /// 210).
        /// </summary>
        public SmartGuards()
        {
            Tick += OnTick;
            Aborted += OnShutdown;
            GTA.UI.Notification.Show(StartCustomColor(ConvertRGBColortoHex(new Vector3(0, 1, 210))) + "Smart Guards" + EndCustomColor() + " Version ~y~10.0.0", false);
        }

        /// <summary>
        /// Each component is truncated to int, and FromArgb throws ArgumentException for anything
        /// outside 0–255. An unnamed colour comes back as "#RRGGBB", so (0, 1, 210) gives
        /// "#0001D2".
        /// </summary>
        public static string ConvertRGBColortoHex(Vector3 RGB)
        {
            string HTMLColor = "";
            System.Drawing.Color RGB_INT = System.Drawing.Color.FromArgb(((int)RGB.X), ((int)RGB.Y), (int)RGB.Z);
            HTMLColor += System.Drawing.ColorTranslator.ToHtml(RGB_INT);
            return HTMLColor;
        }

        /// <summary>
        /// Every '#' is removed and exactly one is put back in front, so "0001D2" and "#0001D2"
        /// produce the same tag. The tag must later be closed with EndCustomColor.
        /// </summary>
        public static string StartCustomColor(string HTMLColor)
        {
            string Color = HTMLColor;
            if (Color.Contains("#"))
            {
                Color = Color.Replace("#", "");
            }
            Color = "#" + Color;
            return "~w~<font color=\"" + Color + "\">";
        }

        public static string EndCustomColor()
        {
            return "</font>";
        }

        public void OnTick(object sender, System.EventArgs e)
        {
            #region Stuff

            // When the player switches character model, Game.Player.Character is a different ped,
            // so every group's AI_Target is pointed at the new one.
            if ((LastPlayerModel != Game.Player.Character.Model))
            {
                LastPlayerModel = Game.Player.Character.Model;
                foreach (EnemyGroupData enemy in GuardGroup)
                {
                    enemy.Settings.AI_Target = Game.Player.Character;
                }
            }

            #endregion

            // With no active group, nothing runs and the noise blip is left where it is.
            if (CurrentActiveGroup == EnemyGroup.None)
            {
                return;
            }
            else
            {
                // ActiveGroups takes precedence, and CurrentActiveGroup is used only when that
                // list is empty and its group has members. Groups are found by casting the
                // EnemyGroup value to int, so GuardGroup must be ordered like the enum.
                if (ActiveGroups.Count > 0)
                {
                    foreach (EnemyGroup _enemygroup in ActiveGroups)
                    {
                        RunSmartAIFuncs(GuardGroup[(int)_enemygroup].GroupList, GuardGroup[(int)_enemygroup].Settings);
                    }
                }
                else
                {
                    if (CurrentActiveGroup != EnemyGroup.None)
                    {
                        if (GuardGroup[(int)CurrentActiveGroup].GroupList.Count > 0)
                        {
                            RunSmartAIFuncs(GuardGroup[(int)CurrentActiveGroup].GroupList, GuardGroup[(int)CurrentActiveGroup].Settings);
                        }
                    }
                }

                // Secondary groups get only the secondary pass, and they get it on every tick in
                // addition to the main groups.
                if (CurrentSecondaryGroups.Count > 0)
                {
                    foreach (EnemyGroup _enemygroup in CurrentSecondaryGroups)
                    {
                        RunSmartAIFuncs_SecondaryOnly(GuardGroup[(int)_enemygroup].GroupList, GuardGroup[(int)_enemygroup].Settings);
                    }
                }

                if (CurrentActiveGroup != EnemyGroup.None)
                {
                    // On the first tick the blip is created with radius 1. On later ticks it is
                    // recoloured and moved to the player.
                    if (NoiseBlip == null)
                    {
                        NoiseBlip = GlobalHelper.CreateBlip(Game.Player.Character.Position, 1f);
                        NoiseBlip.Color = BlipColor.Red;
                        NoiseBlip.Alpha = 144;
                    }
                    else
                    {
                        if (NoiseBlip != null)
                        {
                            NoiseBlip.Color = BlipColor.Red;
                            NoiseBlip.Position = Game.Player.Character.Position;
                            NoiseBlip.Alpha = 144;
                        }

                        // The wanted radius is the player's stealth noise times 0.25, so a noise
                        // of 20 gives a 5-unit blip. The radius is only passed to CreateBlip, so a
                        // change is applied by deleting and recreating the blip, and
                        // NoiseThisFrame caches the last radius used.
                        if (NoiseThisFrame != (Function.Call<float>(Hash.GET_PLAYER_CURRENT_STEALTH_NOISE, Game.Player) * 0.25f))
                        {
                            if (NoiseBlip != null)
                                NoiseBlip.Delete();

                            NoiseThisFrame = Function.Call<float>(Hash.GET_PLAYER_CURRENT_STEALTH_NOISE, Game.Player) * 0.25f;
                            NoiseBlip = GlobalHelper.CreateBlip(Game.Player.Character.Position, Function.Call<float>(Hash.GET_PLAYER_CURRENT_STEALTH_NOISE, Game.Player) * 0.25f);
                            NoiseBlip.Color = BlipColor.Red;
                            NoiseBlip.Alpha = 144;
                        }
                    }
                }
                else
                {
                    if (NoiseBlip != null)
                    {
                        NoiseBlip.Delete();
                        NoiseBlip = null;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the ped into the "HATES_PLAYER" relationship group, sets combat attribute 0 off
        /// and blocks non-temporary events before starting combat.
        /// </summary>
        public static void ForceAIAttackPlayer(SmartAiV2 P)
        {
            var hash = Function.Call<int>(Hash.GET_HASH_KEY, "HATES_PLAYER");
            Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, P.AIPed, hash);

            Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, P.AIPed, 0, 0);
            Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, P.AIPed, 1);

            FightAgainst(P, Game.Player.Character);

            // This is set after FightAgainst, so it overrides the false that FightAgainst's
            // sneaking branch may have written.
            P.HasSeenPlayer = true;
        }

        /// <summary>
        /// Thin wrapper that unpacks Pos into the native's X, Y and Z arguments. The overload below
        /// is the same but takes a raw ped handle.
        /// </summary>
        public static void TASK_GO_TO_COORD_WHILE_AIMING_AT_ENTITY(Ped ped, Vector3 Pos, Entity aimAtID, float moveBlendRatio, bool shoot, float targetRadius, float slowDistance, bool useNavMesh, int navFlags, bool instantBlendToAim, uint firingPattern, int time)
        {
            Function.Call(Hash.TASK_GO_TO_COORD_WHILE_AIMING_AT_ENTITY, ped, Pos.X, Pos.Y, Pos.Z, aimAtID, moveBlendRatio, shoot, targetRadius, slowDistance, useNavMesh, navFlags, instantBlendToAim, firingPattern, time);
        }

        public static void TASK_GO_TO_COORD_WHILE_AIMING_AT_ENTITY(int ped, Vector3 Pos, Entity aimAtID, float moveBlendRatio, bool shoot, float targetRadius, float slowDistance, bool useNavMesh, int navFlags, bool instantBlendToAim, uint firingPattern, int time)
        {
            Function.Call(Hash.TASK_GO_TO_COORD_WHILE_AIMING_AT_ENTITY, ped, Pos.X, Pos.Y, Pos.Z, aimAtID, moveBlendRatio, shoot, targetRadius, slowDistance, useNavMesh, navFlags, instantBlendToAim, firingPattern, time);
        }

        /// <summary>
        /// Deletes the guard's prop and starts combat, then decides HasSeenPlayer from
        /// line-of-sight and on-screen checks on Target. A guard close to a sneaking player is sent
        /// back to searching instead.
        /// </summary>
        public static void FightAgainst(SmartAiV2 Ai, Ped Target)
        {
            if (Ai.AiProp != null)
            {
                Ai.AiProp.Delete();
            }

            if (Ai.AIPed != null)
            {
                Ai.AIPed.Task.ClearAllImmediately();
                // Combat is always started against the player character, whatever Target is. The
                // threat-response flags are passed as the raw value 16.
                Ai.AIPed.Task.Combat(Game.Player.Character, TaskCombatFlags.None, (TaskThreatResponseFlags)16);
                Ai.IsinCombatAgainstTarget = true;
            }

            #region Verify Can See Target

            // Visibility is skipped when Target is null, ragdolling or within 1 m of the guard,
            // and then HasSeenPlayer and the search flags keep their previous values.
            if (Target != null)
            {
                if (!Target.IsRagdoll && !Target.IsInRangeOf(Ai.AIPed.Position, 1.0f))
                {
                    // Three parallel rays are cast at 0.2, 1.5 and 2.4 m above both positions to
                    // test low, mid and high sight lines.
                    bool SeeEnemyRay_1 = GlobalHelper.DoRayCast(Ai.AIPed.Position + new Vector3(0, 0, 0.2f), Target.Position + new Vector3(0, 0, 0.2f), false, true, false, true, false);
                    bool SeeEnemyRay_2 = GlobalHelper.DoRayCast(Ai.AIPed.Position + new Vector3(0, 0, 1.5f), Target.Position + new Vector3(0, 0, 1.5f), false, true, false, true, false);
                    bool SeeEnemyRay_3 = GlobalHelper.DoRayCast(Ai.AIPed.Position + new Vector3(0, 0, 2.4f), Target.Position + new Vector3(0, 0, 2.4f), false, true, false, true, false);

                    bool SeeEnemyNative = Ai.AIPed.HasClearLineOfSight(Target, Ai.InjeredHasLOSFLags);

                    // && binds tighter than ||, so this reads as (no ray result at any height) OR
                    // native line of sight.
                    if (!SeeEnemyRay_1 && !SeeEnemyRay_2 && !SeeEnemyRay_3 || SeeEnemyNative)
                    {
                        Vector2 GetPedScreenPos = Function.Call<Vector2>(Hash.WORLD3D_TO_SCREEN2D, Target.Position.X, Target.Position.Y, Target.Position.Z);

                        // Screen coordinates are normalised, and half a screen of margin is
                        // accepted on each side. A target at (1.2, 0.4) just right of the view
                        // counts as seen, while one at (1.7, 0.4) falls to the sneak check.
                        if (GetPedScreenPos.X > -0.5f && GetPedScreenPos.X < 1.5f && GetPedScreenPos.Y > -0.5f && GetPedScreenPos.Y < 1.5)
                        {
                            Ai.HasSeenPlayer = true;
                        }
                        else
                        {
                            // Only a sneaking player within 5 m of the guard avoids detection.
                            // Clearing SearchSetup and SearchTimerStart makes the search restart
                            // from its beginning.
                            if (Ai.AIPed.IsInRangeOf(Game.Player.Character.Position, 5.0f) && Game.Player.Character.IsSneaking)
                            {
                                Ai.HasSeenPlayer = false;
                                Ai.SetAiToSearch = true;
                                Ai.SearchSetup = false;
                                Ai.SearchTimerStart = false;
                            }
                            else
                            {
                                Ai.HasSeenPlayer = true;
                            }
                        }
                    }
                    else
                    {
                        if (Ai.AIPed.IsInRangeOf(Game.Player.Character.Position, 5.0f) && Game.Player.Character.IsSneaking)
                        {
                            Ai.HasSeenPlayer = false;
                            Ai.SetAiToSearch = true;
                            Ai.SearchSetup = false;
                            Ai.SearchTimerStart = false;
                        }
                        else
                        {
                            Ai.HasSeenPlayer = true;
                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Static teardown of all spawned guards. After it runs, CurrentActiveGroup is None, so
        /// OnTick returns early until a group is activated again.
        /// </summary>
        public static void RemoveAIGuards()
        {
            ActiveGroups.Clear();
            CurrentActiveGroup = EnemyGroup.None;

            foreach (var obj in DeadPeds) { if (obj != null) { obj.Delete(); } }
            DeadPeds.Clear();

            #region Original guards
            foreach (var _group in GuardGroup)
            {
                foreach (var _guard in _group.GroupList)
                {
                    if (_guard.AIPed != null)
                    {
                        _guard.AIPed.Delete();
                    }

                    if (_guard.AiProp != null)
                    {
                        _guard.AiProp.Delete();
                    }

                    if (_guard.LastVehicle != null)
                    {
                        // A vehicle the player is driving is kept, so the player is not left
                        // without a car.
                        if (_guard.LastVehicle.GetPedOnSeat(VehicleSeat.Driver) != Game.Player.Character)
                        {
                            _guard.LastVehicle.Delete();
                        }
                    }
                }
                // GuardGroup entries stay in place with empty lists, which keeps the enum-indexed
                // lookups in OnTick valid.
                _group.GroupList.Clear();
            }
            #endregion

            CurrentActiveGroup = EnemyGroup.None;

            if (NoiseBlip != null)
            {
                NoiseBlip.Delete();
                NoiseBlip = null;
            }

            #region Extra AI guards
            // Entities in ActiveSpawnGroup are deleted, but the list itself is not cleared here.
            foreach (var _spawn in ActiveSpawnGroup)
            {
                if (_spawn.AIPed != null)
                {
                    _spawn.AIPed.Delete();
                }

                if (_spawn.AiProp != null)
                {
                    _spawn.AiProp.Delete();
                }

                if (_spawn.LastVehicle != null)
                {
                    if (_spawn.LastVehicle.GetPedOnSeat(VehicleSeat.Driver) != Game.Player.Character)
                    {
                        _spawn.LastVehicle.Delete();
                    }
                }
            }
            #endregion

            foreach (Ped obj in MerryweatherPeds) { if (obj != null) { obj.Delete(); } }
            MerryweatherPeds.Clear();

            foreach (Vehicle veh in MerryweatherVehicles) { if (veh != null) { veh.Delete(); } }
            MerryweatherVehicles.Clear();

        }

        /// <summary>
        /// Runs ClearGenericGuards first, then RemoveAIGuards, then deletes the SpawnGroupsUse
        /// entities, using the same exemption for the player's vehicle.
        /// </summary>
        public void OnShutdown(object sender, System.EventArgs e)
        {
            ClearGenericGuards();
            RemoveAIGuards();

            if (NoiseBlip != null)
            {
                NoiseBlip.Delete();
            }

            foreach (var _spawn in SpawnGroupsUse)
            {
                if (_spawn.AIPed != null)
                {
                    _spawn.AIPed.Delete();
                }

                if (_spawn.AiProp != null)
                {
                    _spawn.AiProp.Delete();
                }

                if (_spawn.LastVehicle != null)
                {
                    if (_spawn.LastVehicle.GetPedOnSeat(VehicleSeat.Driver) != Game.Player.Character)
                    {
                        _spawn.LastVehicle.Delete();
                    }
                }
            }

            foreach (Ped obj in MerryweatherPeds) { if (obj != null) { obj.Delete(); } }
            foreach (Vehicle veh in MerryweatherVehicles) { if (veh != null) { veh.Delete(); } }
        }

        public static float GetDistance(Vector3 _1, Vector3 _2)
        {
            return _1.DistanceTo(_2);
        }

        /// <summary>
        /// Requests the model with a 250 ms timeout and ignores the request's result. A model that
        /// is valid and in the game image is then waited for in 50 ms Script.Wait steps.
        /// </summary>
        public static Model RequestModel(string Prop)
        {
            Model AIProp_ = new Model(Prop);
            AIProp_.Request(250);
            // The wait loop has no upper bound and pauses this script's tick until the model
            // loads, so it must run on the script's own thread.
            if (AIProp_.IsInCdImage && AIProp_.IsValid)
            {
                while (!AIProp_.IsLoaded) Script.Wait(50);
                return AIProp_;
            }
            else
            {
                // An unknown model is released but still returned, so callers must check IsValid
                // or IsLoaded themselves.
                AIProp_.MarkAsNoLongerNeeded();
                return AIProp_;
            }
        }

        /// <summary>
        /// Same request-and-wait steps as the string overload, with the hash cast to int.
        /// </summary>
        public static Model RequestModel(uint Prop)
        {
            Model AIProp_ = new Model((int)Prop);
            AIProp_.Request(250);
            if (AIProp_.IsInCdImage && AIProp_.IsValid)
            {
                while (!AIProp_.IsLoaded) Script.Wait(50);
                return AIProp_;
            }
            else
            {
                AIProp_.MarkAsNoLongerNeeded();
                return AIProp_;
            }
        }

        /// <summary>
        /// Same request-and-wait steps as the string overload.
        /// </summary>
        public static Model RequestModel(int Prop)
        {
            Model AIProp_ = new Model(Prop);
            AIProp_.Request(250);
            if (AIProp_.IsInCdImage && AIProp_.IsValid)
            {
                while (!AIProp_.IsLoaded) Script.Wait(50);
                return AIProp_;
            }
            else
            {
                AIProp_.MarkAsNoLongerNeeded();
                return AIProp_;
            }
        }

        /// <summary>
        /// Same request-and-wait steps as the string overload, for vehicle hashes.
        /// </summary>
        public static Model RequestModel(VehicleHash Prop)
        {
            Model AIProp_ = new Model(Prop);
            AIProp_.Request(250);
            if (AIProp_.IsInCdImage && AIProp_.IsValid)
            {
                while (!AIProp_.IsLoaded) Script.Wait(50);
                return AIProp_;
            }
            else
            {
                AIProp_.MarkAsNoLongerNeeded();
                return AIProp_;
            }
        }

        /// <summary>
        /// Same request-and-wait steps as the string overload, for ped hashes.
        /// </summary>
        public static Model RequestModel(PedHash Prop)
        {
            Model AIProp_ = new Model(Prop);
            AIProp_.Request(250);
            if (AIProp_.IsInCdImage && AIProp_.IsValid)
            {
                while (!AIProp_.IsLoaded) Script.Wait(50);
                return AIProp_;
            }
            else
            {
                AIProp_.MarkAsNoLongerNeeded();
                return AIProp_;
            }
        }

        //SmartAiV2.PedHash holds a string, uint, int or PedHash
        public static Model RequestModel(object Prop)
        {
            // The checks run in order: string, uint, PedHash, then anything else is unboxed as
            // int. A boxed long or double would therefore throw InvalidCastException.
            if (Prop is string) return RequestModel((string)Prop);
            if (Prop is uint) return RequestModel((uint)Prop);
            if (Prop is PedHash) return RequestModel((PedHash)Prop);
            return RequestModel((int)Prop);
        }

        /// <summary>
        /// The cast comes before the division, so 60 gives 0.6 rather than integer 0.
        /// </summary>
        public static float GetPercentageModDiff() { return (float)Mod_Difficulty / 100; }

        /// <summary>
        /// Applies stats in several tiers, where each tier is an independent if, so every threshold
        /// a difficulty passes is applied in turn.
        /// </summary>
        public static void SetPedStatsFromDiff(Ped Ped)
        {
            Ped.CanWrithe = false;
            // Accuracy is truncated to int, so difficulty 50 gives 15 on foot, 8 in a boat and 10
            // in a helicopter. In any other vehicle type the accuracy is left unchanged.
            if (Ped.CurrentVehicle == null) { Ped.Accuracy = (int)(30 * GetPercentageModDiff()); }
            else
            {
                if (Ped.CurrentVehicle.Model.IsBoat) { Ped.Accuracy = (int)(16 * GetPercentageModDiff()); }
                if (Ped.CurrentVehicle.Model.IsHelicopter) { Ped.Accuracy = (int)(20 * GetPercentageModDiff()); }
                if (Ped.CurrentVehicle.Model.IsCar) { Ped.Accuracy = (int)(30 * GetPercentageModDiff()); }
            }

            // These are plain ifs, not else-ifs, so the highest threshold reached writes last.
            // Difficulty 80 ends with ability 2 and BurstFire, and anything at or above 90 ends
            // with FullAuto.
            if (Mod_Difficulty < 10) { Function.Call(Hash.SET_PED_COMBAT_ABILITY, Ped, 0); Ped.FiringPattern = (FiringPattern)1566631136; }
            if (Mod_Difficulty >= 10) { Function.Call(Hash.SET_PED_COMBAT_ABILITY, Ped, 0); Ped.FiringPattern = (FiringPattern)1122960381; }
            if (Mod_Difficulty >= 25) { Function.Call(Hash.SET_PED_COMBAT_ABILITY, Ped, 1); Ped.FiringPattern = (FiringPattern)(-787632658); }
            if (Mod_Difficulty >= 50) { Function.Call(Hash.SET_PED_COMBAT_ABILITY, Ped, 1); Ped.FiringPattern = (FiringPattern)(-1670073338); }
            if (Mod_Difficulty >= 75) { Function.Call(Hash.SET_PED_COMBAT_ABILITY, Ped, 2); Ped.FiringPattern = FiringPattern.BurstFire; }
            if (Mod_Difficulty >= 90) { Function.Call(Hash.SET_PED_COMBAT_ABILITY, Ped, 2); Ped.FiringPattern = FiringPattern.FullAuto; }

            // Armour scales from 100 at difficulty 50 to 200 at difficulty 100.
            if (Mod_Difficulty >= 50) { Ped.Armor = (int)(200 * GetPercentageModDiff()); }

            //Special
            if (Mod_Difficulty >= 25) { Function.Call(Hash.SET_PED_CONFIG_FLAG, Ped, 107, true); Function.Call(Hash.SET_PED_CAN_RAGDOLL_FROM_PLAYER_IMPACT, Ped, false); }

            // At 75 the ped can no longer ragdoll at all, and at 90 it also stops taking critical
            // hits.
            if (Mod_Difficulty >= 75) { Ped.CanRagdoll = false; }
            if (Mod_Difficulty >= 90) { Ped.CanSufferCriticalHits = false; }


        }
    }
}
