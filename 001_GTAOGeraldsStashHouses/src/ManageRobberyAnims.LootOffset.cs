/*
 * Computes positions used by the robbery animation code: a world point beside a loot entity, a
 * world point projected to screen coordinates, and a switch for the HUD and radar. GetLootOffset
 * indexes the shared Crate_Valuables collection, so LootID must be a valid index into it.
 */
using GTA;
using GTA.Native;
using GTA.Math;
using GTA.UI;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        private Vector2 World3DToScreen2d2(Vector3 pos)
        {
            OutputArgument outputArgument = new OutputArgument();
            OutputArgument outputArgument2 = new OutputArgument();
            // The native's bool result is discarded, so the returned vector holds whatever the two
            // output arguments carry, X first and then Y.
            Function.Call<bool>(Hash.GET_SCREEN_COORD_FROM_WORLD_COORD, pos.X, pos.Y, pos.Z, outputArgument, outputArgument2);
            return new Vector2(outputArgument.GetResult<float>(), outputArgument2.GetResult<float>());
        }

        public Vector3 GetLootOffset(int LootID)
        {
            Vector3 zero = new Vector3(0f, 0f, 0f);
            // A loot type outside this list, or GlassCut_Cabinet, takes a side or rear point. A
            // listed type takes the front point below. Every branch sits 0.3 below the entity
            // origin.
            if (!(Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.Server_HDD &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.WoodCrate &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.CP_Cash &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.CP_Gold &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.M42_JewelCabinet &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.M42_ServerStack &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.CP_Safe &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.XM3_Safe &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.M32_Safe &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.SafetyDepositBoxes &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.SafetyDepositBoxes_XM3 &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.Painting &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.JewelStoreCabinet &&
                Crate_Valuables[LootID].LootType != ManageRobberyAnims.LootType.CashDryer) ||
                Crate_Valuables[LootID].LootType == ManageRobberyAnims.LootType.GlassCut_Cabinet)
            {
                // The des_jewel_cab4_start model gets a point one unit along local X. Other models
                // get one unit along negative local Y.
                if (Crate_Valuables[LootID].Loot.Model.Hash == Function.Call<int>(Hash.GET_HASH_KEY, new InputArgument[] { "des_jewel_cab4_start" }))
                {
                    zero = Crate_Valuables[LootID].Loot.GetOffsetPosition(new Vector3(1f, 0f, -0.3f));
                }
                else
                {
                    zero = Crate_Valuables[LootID].Loot.GetOffsetPosition(new Vector3(0f, -1f, -0.3f));
                }
            }
            else
            {
                // GetOffsetPosition turns the local offset into world coordinates using the
                // entity's rotation, so the point turns with the loot.
                zero = Crate_Valuables[LootID].Loot.GetOffsetPosition(new Vector3(0f, 1f, -0.3f));
            }
            // Both safety deposit box types are in the list above, so they first receive
            // (0,1,-0.3). This step replaces that with (0,-1,-0.3), the opposite side.
            if (Crate_Valuables[LootID].LootType == ManageRobberyAnims.LootType.SafetyDepositBoxes || Crate_Valuables[LootID].LootType == ManageRobberyAnims.LootType.SafetyDepositBoxes_XM3)
            {
                zero = Crate_Valuables[LootID].Loot.GetOffsetPosition(new Vector3(0f, -1f, -0.3f));
            }
            return zero;
        }

        /// <summary>
        /// Each flag goes straight to its own native, so the HUD and radar are shown or hidden
        /// independently. Being static, the method touches no instance state.
        /// </summary>
        public static void HudandRadar(bool Hud, bool Radar)
        {
            Function.Call(Hash.DISPLAY_HUD, new InputArgument[]
            {
                Hud
            });
            Function.Call(Hash.DISPLAY_RADAR, new InputArgument[]
            {
                Radar
            });
        }
    }
}
