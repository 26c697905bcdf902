/*
 * Defines four stash houses, each a list of guard and loot placements, and maps loot prop model
 * hashes to the kind of robbery each starts. Each tick with no house active, the player entering
 * range of a house creates its entities. The peds become guards of the owner's enemy group, known
 * loot props get blips and are registered, and the player's followers become the robbers. While a
 * house is active, moving out of the larger range with no robbery running leaves it: the pay goes
 * to the player, pursuit vehicles spawn and everything is deleted. CurrentStashHouse is the state
 * that every method reads or clears.
 */
using System;
using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;
using SmartAIGuards;
using static GTAO_GeraldsStashHouses.ManageRobberyAnims;

namespace GTAO_GeraldsStashHouses
{
    public partial class StashHouseScript : Script
    {
        //guards: model, id, model hash, position, rotation, weapon hash, health, armour, scenario, anim dict, anim name, no parent
        //loot: model, id, model hash, position, rotation, no parent
        public static List<StashHouseData> StashHouses = new List<StashHouseData>()
        {
            new StashHouseData("Little Seoul Stash House", StashHouseOwner.Triads, new MissionOjects(new List<ObjectPlacementMap>()
            {
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "g_m_m_chigoon_01"), 1, 2119136831u, new Vector3(-640f, -1004f, 20f), new Vector3(0f, 0f, 180f), 324215364u, 200, 50, "false", "None", "None", -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "g_m_m_chigoon_01"), 2, 2119136831u, new Vector3(-624f, -1004f, 20f), new Vector3(0f, 0f, 180f), 453432689u, 200, 50, "false", "None", "None", -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ch_prop_ch_cash_trolly_01a"), 3, 0u, new Vector3(-640f, -1010f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ch_prop_gold_trolly_01a"), 4, 0u, new Vector3(-637f, -1010f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ch_prop_diamond_trolly_01a"), 5, 0u, new Vector3(-634f, -1010f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "imp_prop_impexp_coke_trolly"), 6, 0u, new Vector3(-631f, -1010f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "h4_prop_h4_cash_stack_01a"), 7, 0u, new Vector3(-628f, -1010f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "h4_prop_h4_gold_stack_01a"), 8, 0u, new Vector3(-625f, -1010f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "m24_2_prop_m42_server_stack_01a"), 9, 0u, new Vector3(-622f, -1010f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero)
            }), new List<VehicleHash>() { VehicleHash.Cavalcade, VehicleHash.Baller }, VehicleColor.MetallicBlack, VehicleColor.MetallicBlack),

            new StashHouseData("Rancho Stash House", StashHouseOwner.Vagos, new MissionOjects(new List<ObjectPlacementMap>()
            {
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "g_m_y_mexgoon_01"), 1, 653210662u, new Vector3(330f, -2034f, 20f), new Vector3(0f, 0f, 180f), 736523883u, 200, 0, "false", "None", "None", -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "g_m_y_mexgoon_01"), 2, 653210662u, new Vector3(345f, -2034f, 20f), new Vector3(0f, 0f, 180f), 487013001u, 200, 0, "false", "None", "None", -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "h4_prop_h4_safe_01a"), 3, 0u, new Vector3(330f, -2040f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "xm3_prop_xm3_safe_01a"), 4, 0u, new Vector3(333f, -2040f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "m23_2_prop_m32_safe_01a"), 5, 0u, new Vector3(336f, -2040f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ch_prop_ch_sec_cabinet_01a"), 6, 0u, new Vector3(339f, -2040f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ch_prop_ch_sec_cabinet_01d"), 7, 0u, new Vector3(342f, -2040f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ch_prop_ch_sec_cabinet_01g"), 8, 0u, new Vector3(345f, -2040f, 20f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero)
            }), new List<VehicleHash>() { VehicleHash.Buccaneer, VehicleHash.Emperor }, VehicleColor.MetallicSilver, VehicleColor.MetallicBlack),

            new StashHouseData("Mirror Park Stash House", StashHouseOwner.LostMC, new MissionOjects(new List<ObjectPlacementMap>()
            {
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "g_m_y_lost_01"), 1, 1330042375u, new Vector3(980f, -114f, 74f), new Vector3(0f, 0f, 180f), 487013001u, 200, 50, "false", "None", "None", -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "g_m_y_lost_01"), 2, 1330042375u, new Vector3(995f, -114f, 74f), new Vector3(0f, 0f, 180f), 736523883u, 200, 50, "false", "None", "None", -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "m23_2_prop_m32_sec_cabinet_01a"), 3, 0u, new Vector3(980f, -120f, 74f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "m23_2_prop_m32_sec_cabinet_01d"), 4, 0u, new Vector3(983f, -120f, 74f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "m23_2_prop_m32_sec_cabinet_01g"), 5, 0u, new Vector3(986f, -120f, 74f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "m23_2_prop_m32_prtmachine_dryer_op"), 6, 0u, new Vector3(989f, -120f, 74f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "m24_2_prop_m42_CokeCabinet_01a"), 7, 0u, new Vector3(992f, -120f, 74f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "m24_2_prop_m42_oegg_01a"), 8, 0u, new Vector3(992f, -120f, 74.85f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero)
            }), new List<VehicleHash>() { VehicleHash.Gburrito }, VehicleColor.MetallicBlack, VehicleColor.MetallicSilver),

            new StashHouseData("Davis Stash House", StashHouseOwner.Ballas, new MissionOjects(new List<ObjectPlacementMap>()
            {
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "g_m_y_ballasout_01"), 1, 599294057u, new Vector3(-10f, -1814f, 25f), new Vector3(0f, 0f, 180f), 453432689u, 150, 0, "false", "None", "None", -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "g_m_y_ballasout_01"), 2, 599294057u, new Vector3(14f, -1814f, 25f), new Vector3(0f, 0f, 180f), 324215364u, 150, 0, "false", "None", "None", -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "des_jewel_cab_start"), 3, 0u, new Vector3(-10f, -1820f, 25f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "des_jewel_cab2_start"), 4, 0u, new Vector3(-7f, -1820f, 25f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "des_jewel_cab3_start"), 5, 0u, new Vector3(-4f, -1820f, 25f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "des_jewel_cab4_start"), 6, 0u, new Vector3(-1f, -1820f, 25f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "ex_prop_crate_money_bc"), 7, 0u, new Vector3(2f, -1820f, 25f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "xm_prop_vancrate_01a"), 8, 0u, new Vector3(5f, -1820f, 25f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "tr_prop_tr_ser_storage_01a"), 9, 0u, new Vector3(8f, -1820f, 25f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero),
                new ObjectPlacementMap(Function.Call<int>(Hash.GET_HASH_KEY, "xm3_prop_xm3_crate_01a"), 10, 0u, new Vector3(11f, -1820f, 25f), Vector3.Zero, -1, -1, Vector3.Zero, Vector3.Zero)
            }), new List<VehicleHash>() { VehicleHash.Baller, VehicleHash.Emperor }, VehicleColor.MetallicBlue, VehicleColor.MetallicBlack)
        };

        //the loot props and the robbery each one starts
        public static Dictionary<int, LootType> LootTypes = new Dictionary<int, LootType>()
        {
            { Game.GenerateHash("ch_prop_ch_cash_trolly_01a"), LootType.Trolly_Cash },
            { Game.GenerateHash("ch_prop_gold_trolly_01a"), LootType.Trolly_Gold },
            { Game.GenerateHash("ch_prop_diamond_trolly_01a"), LootType.Trolly_Diamonds },
            { Game.GenerateHash("imp_prop_impexp_coke_trolly"), LootType.Trolly_Coke },
            { Game.GenerateHash("h4_prop_h4_cash_stack_01a"), LootType.CP_Cash },
            { Game.GenerateHash("h4_prop_h4_gold_stack_01a"), LootType.CP_Gold },
            { Game.GenerateHash("m24_2_prop_m42_server_stack_01a"), LootType.M42_ServerStack },
            { Game.GenerateHash("h4_prop_h4_safe_01a"), LootType.CP_Safe },
            { Game.GenerateHash("xm3_prop_xm3_safe_01a"), LootType.XM3_Safe },
            { Game.GenerateHash("m23_2_prop_m32_safe_01a"), LootType.M32_Safe },
            { Game.GenerateHash("ch_prop_ch_sec_cabinet_01a"), LootType.SafetyDepositBoxes },
            { Game.GenerateHash("ch_prop_ch_sec_cabinet_01d"), LootType.SafetyDepositBoxes },
            { Game.GenerateHash("ch_prop_ch_sec_cabinet_01g"), LootType.SafetyDepositBoxes },
            { Game.GenerateHash("m23_2_prop_m32_sec_cabinet_01a"), LootType.SafetyDepositBoxes_XM3 },
            { Game.GenerateHash("m23_2_prop_m32_sec_cabinet_01d"), LootType.SafetyDepositBoxes_XM3 },
            { Game.GenerateHash("m23_2_prop_m32_sec_cabinet_01g"), LootType.SafetyDepositBoxes_XM3 },
            { Game.GenerateHash("m23_2_prop_m32_prtmachine_dryer_op"), LootType.CashDryer },
            { Game.GenerateHash("m24_2_prop_m42_CokeCabinet_01a"), LootType.M42_JewelCabinet },
            { Game.GenerateHash("des_jewel_cab_start"), LootType.JewelStoreCabinet },
            { Game.GenerateHash("des_jewel_cab2_start"), LootType.JewelStoreCabinet },
            { Game.GenerateHash("des_jewel_cab3_start"), LootType.JewelStoreCabinet },
            { Game.GenerateHash("des_jewel_cab4_start"), LootType.JewelStoreCabinet },
            { Game.GenerateHash("ex_prop_crate_money_bc"), LootType.LootBox_Plates },
            { Game.GenerateHash("xm_prop_vancrate_01a"), LootType.LootBox_HDD },
            { Game.GenerateHash("tr_prop_tr_ser_storage_01a"), LootType.Server_HDD },
            { Game.GenerateHash("xm3_prop_xm3_crate_01a"), LootType.WoodCrate }
        };

        /// <summary>
        /// The one active house, or null when none is. OnTick uses null to choose between scanning
        /// for entry and checking for exit, so at most one house is live at a time.
        /// </summary>
        public static StashHouseData CurrentStashHouse;
        /// <summary>
        /// Entry radius and exit radius are measured from the same point. The 50-unit gap between
        /// them stops the house toggling: at 70 units after entering, the player neither leaves nor
        /// re-enters. After leaving past 100, coming back inside 50 enters again and builds the
        /// house anew.
        /// </summary>
        public static float EnterDistance = 50f;
        public static float LeaveDistance = 100f;

        /// <summary>
        /// All the state used here is static, so the handlers work on one shared set of fields
        /// whichever script instance raises them.
        /// </summary>
        public StashHouseScript()
        {
            Tick += OnTick;
            Aborted += OnShutdown;
        }

        /// <summary>
        /// Maps a house owner to the SmartGuards group, so that entering and leaving register and
        /// remove the same group. Any owner without its own case falls to Families. For example,
        /// LostMC gives Lost_MC and Ballas gives Ballas.
        /// </summary>
        public static SmartGuards.EnemyGroup GetEnemyGroup(StashHouseOwner Owner)
        {
            switch (Owner)
            {
                case StashHouseOwner.Triads: return SmartGuards.EnemyGroup.Triads;
                case StashHouseOwner.Vagos: return SmartGuards.EnemyGroup.Vagos;
                case StashHouseOwner.LostMC: return SmartGuards.EnemyGroup.Lost_MC;
                case StashHouseOwner.Hippies: return SmartGuards.EnemyGroup.Hippies;
                case StashHouseOwner.Rednecks: return SmartGuards.EnemyGroup.Rednecks;
                case StashHouseOwner.Ballas: return SmartGuards.EnemyGroup.Ballas;
                case StashHouseOwner.Kkangpae: return SmartGuards.EnemyGroup.Kkangpae;
                case StashHouseOwner.AltruistCult: return SmartGuards.EnemyGroup.Altruist_Cult;
                case StashHouseOwner.ArmenianMob: return SmartGuards.EnemyGroup.Armenian_Mob;
                case StashHouseOwner.TheProfessionals: return SmartGuards.EnemyGroup.Professionals;
                default: return SmartGuards.EnemyGroup.Families;
            }
        }

        /// <summary>
        /// Each tick does either the entry scan or the exit check, never both, because the entry
        /// branch always returns.
        /// </summary>
        public void OnTick(object sender, EventArgs e)
        {
            Vector3 PlayerPos = Game.Player.Character.Position;

            if (CurrentStashHouse == null)
            {
                foreach (StashHouseData House in StashHouses)
                {
                    // Distance is taken to the position of the first placement entry, which is a
                    // guard in each listed house. A house with an empty placement list would make
                    // this index throw. The break means only the first house in list order is
                    // entered when two are in range.
                    if (PlayerPos.DistanceTo(House.Data.Entities[0].Position) < EnterDistance)
                    {
                        EnterStashHouse(House);
                        break;
                    }
                }
                // Returning here keeps a house entered this tick from being tested for leaving in
                // the same tick.
                return;
            }

            // Leaving waits until no robbery animation is playing and none of the three robbers is
            // busy, so walking away mid-robbery keeps the house alive. The distance test comes
            // last and is skipped while any of those flags is set.
            if (!PlayingAnim && !RobberARobbing && !RobberBRobbing && !RobberCRobbing &&
                PlayerPos.DistanceTo(CurrentStashHouse.Data.Entities[0].Position) > LeaveDistance)
            {
                // Reached only when CurrentStashHouse is non-null, which LeaveStashHouse relies
                // on.
                LeaveStashHouse();
            }
        }

        public static void EnterStashHouse(StashHouseData House)
        {
            // Set first so that the next tick takes the exit branch, whatever the rest of this
            // method does.
            CurrentStashHouse = House;
            SmartGuards.EnemyGroup Group = GetEnemyGroup(House.Owner);
            List<SmartGuards.SmartAiV2> Guards = new List<SmartGuards.SmartAiV2>();

            // The loop below reads Obj.Entity, so it has to run after CreateEntites.
            House.Data.CreateEntites();
            foreach (ObjectPlacementMap Obj in House.Data.Entities)
            {
                // Every placed ped becomes a SmartAiV2 guard of the owner's group.
                if (Obj.Entity is Ped)
                {
                    Guards.Add(new SmartGuards.SmartAiV2((Ped)Obj.Entity, Group));
                }
                // Only props whose model hash has a LootTypes entry become loot; any other prop
                // gets no blip and is not counted. Those keys are built from the same names as the
                // placement hashes, so they match. For example, the seven Little Seoul props add 7
                // to LootLeft, and the eight Davis props add 8.
                if (Obj.Entity is Prop && LootTypes.ContainsKey(Obj.Entity.Model.Hash))
                {
                    Prop Loot = (Prop)Obj.Entity;
                    Blip LootBlip = Loot.AddBlip();
                    LootBlip.Scale = 0.75f;
                    LootBlip.Color = BlipColor.Green;
                    LootBlip.Name = "Loot";
                    LootBlip.IsShortRange = true;
                    // The LootTypes entry for the prop's model picks the robbery kind that the
                    // Lootable carries.
                    Crate_Valuables.Add(new Lootable(LootTypes[Loot.Model.Hash], Loot, LootBlip, false));
                    LootFound.Add(Loot);
                    // LootLeft is only added to here; LeaveStashHouse sets it back to 0.
                    LootLeft++;
                }
            }

            // Hands the guard list to SmartGuards and makes this group the active one, so
            // SmartGuards runs these guards.
            SmartGuards.SetGenericGuardsGroup(Group, Guards);
            SmartGuards.CurrentActiveGroup = Group;
            // Runs once on each entry, before the crew is chosen.
            ResetKeycardVars();

            //the player's followers are the crew
            if (Game.Player.Character.PedGroup != null)
            {
                // ToList(false) leaves the group leader, the player, out of the list. The first
                // three followers in list order become robbers A, B and C; with fewer followers,
                // the rest are null. With no group at all, the robbers keep whatever values they
                // held before.
                List<Ped> Crew = Game.Player.Character.PedGroup.ToList(false);
                RobberA = Crew.Count > 0 ? Crew[0] : null;
                RobberB = Crew.Count > 1 ? Crew[1] : null;
                RobberC = Crew.Count > 2 ? Crew[2] : null;
            }
        }

        public static void LeaveStashHouse()
        {
            // Assumes a house is active, since House.Owner is read without a null check.
            StashHouseData House = CurrentStashHouse;
            SmartGuards.EnemyGroup Group = GetEnemyGroup(House.Owner);

            // The pay is added and then zeroed, so it is counted only once.
            Game.Player.Money += CurrentPay;
            CurrentPay = 0;

            // The house's guard group is removed before any pursuers spawn for it.
            SmartGuards.RemoveGenericGuardsGroup(Group);
            // Collects the placement hash of each ped entry, duplicates included, and passes the
            // list to SpawnMerryweatherCar for each pursuer. For Little Seoul this is the same
            // guard hash twice.
            List<uint> CrewHashes = new List<uint>();
            foreach (ObjectPlacementMap Obj in House.Data.Entities)
            {
                if (Obj.Entity is Ped) CrewHashes.Add(Obj.Inputtedhash);
            }
            // One vehicle spawns per PursuingVehs entry at the house's first placement position
            // with heading 0. Little Seoul gives a Cavalcade and a Baller, and Mirror Park a
            // single Gburrito. Each is painted with the house's two colours.
            foreach (VehicleHash Veh in House.PursuingVehs)
            {
                // The spawn point comes from the placement entry, which is still read here, before
                // DeleteEntites runs below.
                Vehicle Pursuer = SmartGuards.SpawnMerryweatherCar(House.Data.Entities[0].Position, 0f, Veh, false, CrewHashes, Group, 0, 1);
                Pursuer.Mods.PrimaryColor = House.PrimaryColor;
                Pursuer.Mods.SecondaryColor = House.SecondaryColor;
            }

            // Entities, then loot, then the counter are cleared. Nulling CurrentStashHouse last
            // sends the next tick back to the entry scan. The player is beyond 100 units by then,
            // so no house is re-entered at once.
            House.Data.DeleteEntites();
            DeleteLoot();
            LootLeft = 0;
            CurrentStashHouse = null;
        }

        /// <summary>
        /// On script abort, the active house's entities and loot are deleted. Unlike
        /// LeaveStashHouse, this pays nothing, spawns no pursuers, leaves the guard group
        /// registered and leaves LootLeft as it is.
        /// </summary>
        public void OnShutdown(object sender, EventArgs e)
        {
            if (CurrentStashHouse != null)
            {
                CurrentStashHouse.Data.DeleteEntites();
                DeleteLoot();
                CurrentStashHouse = null;
            }
        }
    }
}
