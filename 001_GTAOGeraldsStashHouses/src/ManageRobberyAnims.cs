/*
 * Holds per-instance robbery state, hooks the script to its tick and abort events, and removes
 * what a robbery spawned. onShutdown runs on abort: it deletes cameras, props, bags, sounds and
 * loot entities, then restores the player's tasks and how other peds treat the player. DeleteLoot
 * is the static reset between runs; it deletes loot props, re-enables controls and empties
 * Crate_Valuables and LootFound together. GetLootableFromProp depends on those two lists staying
 * index-aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using Font = GTA.UI.Font;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        private bool justrecieved = true;
        private bool loadingin = true;
        /// <summary>
        /// The first four up flags start false and the last four start true. The column Y values
        /// below have the same four-and-four split, 0.4 then 0.74.
        /// </summary>
        private bool up = false;
        private bool up1 = false;
        private bool up2 = false;
        private bool up3 = false;
        private bool up4 = true;
        private bool up5 = true;
        private bool up6 = true;
        private bool up7 = true;
        private bool active = false;
        private int indexx = -1;
        private int currentbar = 0;
        private float colOneY = 0.4f;
        private float colTwoY = 0.4f;
        private float colThreeY = 0.4f;
        private float colFourY = 0.4f;
        private float colFiveY = 0.74f;
        private float colSixY = 0.74f;
        private float colSevenY = 0.74f;
        private float colEightY = 0.74f;
        /// <summary>
        /// Captured once when the script instance is constructed, not when a robbery starts.
        /// </summary>
        private int GameTimeReference1 = Game.GameTime;
        private float RangeMin = 0.530f;
        private float RangeMax = 0.62f;
        private bool collumn1 = false;
        private bool collumn2 = false;
        private bool collumn3 = false;
        private bool collumn4 = false;
        private bool collumn5 = false;
        private bool collumn6 = false;
        private bool collumn7 = false;
        private bool collumn8 = false;
        public List<Prop> SmokeEmitters = new List<Prop>();
        private int sound = 2;
        private bool skip1 = false;
        private bool skip2 = false;
        private bool skip3 = false;


        /// <summary>
        /// Both handlers are subscribed once per instance; Aborted is raised when the script is
        /// stopped or reloaded.
        /// </summary>
        public ManageRobberyAnims()
        {
            Tick += onTick;
            Aborted += onShutdown;
        }

        /// <summary>
        /// The null checks let shutdown run at any stage of a robbery, including before these
        /// entities exist.
        /// </summary>
        public void onShutdown(object sender, EventArgs e)
        {
            if (CurrentWashDryer != null)
                CurrentWashDryer.CleanupWashMach();

            #region Pleasads

            if (PlasCam != null)
            {
                // Script camera rendering is turned off and RenderingCamera is cleared before the
                // camera is deleted, so the view returns to the gameplay camera instead of a
                // deleted one.
                Function.Call(Hash.RENDER_SCRIPT_CAMS, 0, 0, 3000, 1, 0);
                World.RenderingCamera = null;
                PlasCam.Delete();
                PlasCam.IsActive = false;
                // Nulling PlasCam lets later checks see that the camera is gone.
                PlasCam = null;
            }

            #endregion

            if (AnimatedCamera != null)
            {
                World.RenderingCamera = null;
                Function.Call(Hash.RENDER_SCRIPT_CAMS, 0, 0, 3000, 1, 0);
                AnimatedCamera.IsActive = false;
                AnimatedCamera.Delete();
            }
            if (depositlist.Count > 0)
            {
                // Looping over a ToList copy lets Remove run on depositlist inside the loop
                // without breaking the enumeration; null entries are skipped and stay in the list.
                foreach (Prop prop in depositlist.ToList())
                {
                    if (prop != null)
                    {
                        prop.Delete();
                        depositlist.Remove(prop);
                    }
                }
            }

            if (bagprop2 != null)
                bagprop2.Delete();
            if (drillmodelprop2 != null)
                drillmodelprop2.Delete();
            if (sounddissapearProp != null)
                sounddissapearProp.Delete();
            if (Moneymodelprop2 != null)
                Moneymodelprop2.Delete();

            // -1 means no drill sound is held. A live id is stopped first and then released back
            // to the game.
            if (DrillSound != -1)
            {
                Function.Call(Hash.STOP_SOUND, DrillSound);
                Function.Call(Hash.RELEASE_SOUND_ID, DrillSound);
            }

            foreach (var smashed in JewelCases_Smashed)
            {
                if (smashed != null)
                    smashed.Delete();
            }
            // Clearing after deletion leaves no handles to deleted props for a later pass.
            JewelCases_Smashed.Clear();

            foreach (var secondaryprop in SecondaryProps)
            {
                if (secondaryprop != null)
                    secondaryprop.Delete();
            }
            SecondaryProps.Clear();

            if (jewelrootlist.Count > 0)
            {
                foreach (var prop in jewelrootlist.ToList())
                {
                    if (prop != null)
                    {
                        prop.Delete();
                        jewelrootlist.Remove(prop);
                    }
                }
            }

            if (jewelbrokenglasslist.Count > 0)
            {
                foreach (var prop in jewelbrokenglasslist.ToList())
                {
                    if (prop != null)
                    {
                        prop.Delete();
                        jewelbrokenglasslist.Remove(prop);
                    }
                }
            }

            // Restores the player: pending tasks are cleared and other peds stop ignoring the
            // player.
            Game.Player.Character.Task.ClearAll();
            Function.Call(Hash.SET_EVERYONE_IGNORE_PLAYER, Game.Player, false);
            if (bagProp != null)
            {
                bagProp.Delete();
                // Set to null afterwards, so the later bagProp check in this method finds nothing
                // to delete.
                bagProp.MarkAsNoLongerNeeded();
                bagProp = null;
            }

            if (SafeValuables != null)
                SafeValuables.Delete();

            foreach (var crate in SpawnedSilverCrates)
                crate.DeleteEntites();

            #region WoodenContainer

            // Deletes the crowbar, both loot props, the bag and each entity in Props; the
            // CurrentWoodenContainer reference itself is kept.
            if (CurrentWoodenContainer != null)
            {
                if (CurrentWoodenContainer.CrowBar != null)
                    CurrentWoodenContainer.CrowBar.Delete();
                if (CurrentWoodenContainer.LootProp2 != null)
                    CurrentWoodenContainer.LootProp2.Delete();
                if (CurrentWoodenContainer.LootProp1 != null)
                    CurrentWoodenContainer.LootProp1.Delete();
                if (CurrentWoodenContainer.BagProp != null)
                    CurrentWoodenContainer.BagProp.Delete();
                foreach (var container in CurrentWoodenContainer.Props)
                {
                    if (container.Entity != null)
                        container.Entity.Delete();
                }
            }

            #endregion

            #region Panthere

            if (PanthereCaseB != null)
                PanthereCaseB.Delete();
            if (PanthereCaseA != null)
                PanthereCaseA.Delete();
            if (PanthereStatue != null)
                PanthereStatue.Delete();

            #endregion

            #region Jewlery

            if (RobberACurrentLootBagProp != null)
                RobberACurrentLootBagProp.Delete();
            if (RobberBCurrentLootBagProp != null)
                RobberBCurrentLootBagProp.Delete();
            if (RobberCCurrentLootBagProp != null)
                RobberCCurrentLootBagProp.Delete();
            if (RobberACurrentLootBagProp != null)
                RobberACurrentLootBagProp.Delete();
            if (PlayerCurrentLootBagProp != null)
                PlayerCurrentLootBagProp.Delete();

            if (RobberA_bagProp != null)
                RobberA_bagProp.Delete();
            if (RobberB_bagProp != null)
                RobberB_bagProp.Delete();
            if (RobberC_bagProp != null)
                RobberC_bagProp.Delete();

            if (RobberA_HoldingLootProp != null)
                RobberA_HoldingLootProp.Delete();
            if (RobberB_HoldingLootProp != null)
                RobberB_HoldingLootProp.Delete();
            if (RobberC_HoldingLootProp != null)
                RobberC_HoldingLootProp.Delete();

            foreach (Prop smokeEm in SmokeEmitters)
            {
                if (smokeEm != null)
                    smokeEm.Delete();
            }

            #endregion

            Function.Call((Hash)0xB8FEAEEBCC127425, Game.Player.Character);

            if (MoneyProp != null)
                MoneyProp.Delete();
            if (_cashGrabTray1 != null)
                _cashGrabTray1.Delete();
            if (bagProp != null)
            {
                bagProp.Delete();
            }

            // Lootables remain in Crate_Valuables. Each one's GotValuables is reset, and its glass
            // cut, cabinets, secondary loot, loot prop and blip are deleted.
            foreach (Lootable lootable in Crate_Valuables)
            {
                lootable.GotValuables = false;
                if (lootable.GlassCut != null)
                    lootable.GlassCut.Delete();
                if (lootable.Cabinet != null)
                    lootable.Cabinet.Delete();
                if (lootable.FakeCabinet != null)
                    lootable.FakeCabinet.Delete();
                foreach (Prop prop in lootable.SecondaryLoot)
                {
                    if (prop != null)
                        prop.Delete();
                }
                if (lootable.Loot != null)
                    lootable.Loot.Delete();
                if (lootable.LootBlip != null)
                    lootable.LootBlip.Delete();
            }
        }

        /// <summary>
        /// Resets loot between runs. Art frames, deposit and jewel props, the panthere pieces and
        /// each lootable's loot and blip are deleted. Controls 32 to 35 in group 0 are enabled
        /// again. The loot lists, LootLeft and CreatedCrates are reset so crates can be created
        /// anew.
        /// </summary>
        public static void DeleteLoot()
        {
            Cannot_Steal_Loot = false;
            foreach (var artFrame in ArtFrames)
            {
                if (artFrame != null)
                    artFrame.Delete();
            }
            ArtFrames.Clear();
            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 32, true);
            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 33, true);
            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 34, true);
            Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 35, true);
            if (depositlist.Count > 0)
            {
                foreach (Prop prop in depositlist.ToList())
                {
                    if (prop != null)
                    {
                        prop.Delete();
                        depositlist.Remove(prop);
                    }
                }
            }
            if (bagprop2 != null)
                bagprop2.Delete();
            if (drillmodelprop2 != null)
                drillmodelprop2.Delete();
            if (sounddissapearProp != null)
                sounddissapearProp.Delete();
            if (Moneymodelprop2 != null)
                Moneymodelprop2.Delete();

            foreach (var smashed in JewelCases_Smashed)
            {
                if (smashed != null)
                    smashed.Delete();
            }
            JewelCases_Smashed.Clear();
            // Only loot props and blips are deleted here; the cabinets and glass cut that
            // onShutdown also removes are left in place.
            foreach (Lootable lootable in Crate_Valuables)
            {
                if (lootable.Loot != null)
                    lootable.Loot.Delete();
                if (lootable.LootBlip != null)
                    lootable.LootBlip.Delete();
            }
            // Crate_Valuables and LootFound are cleared together so their indices stay aligned for
            // GetLootableFromProp.
            Crate_Valuables.Clear();
            LootFound.Clear();
            LootLeft = 0;
            if (PanthereCaseB != null)
                PanthereCaseB.Delete();
            if (PanthereCaseA != null)
                PanthereCaseA.Delete();
            if (PanthereStatue != null)
                PanthereStatue.Delete();
            CreatedCrates = false;
        }

        /// <summary>
        /// Maps a prop to its lootable through a shared index, treating LootFound and
        /// Crate_Valuables as parallel lists. For example, if LootFound holds props A and B,
        /// passing B finds index 1 and returns Crate_Valuables[1]. A prop not in LootFound yields
        /// null, so callers must check the result. Crate_Valuables must be at least as long as
        /// LootFound for the lookup to succeed.
        /// </summary>
        public static Lootable GetLootableFromProp(Prop O)
        {
            Lootable lootable = null;
            if (LootFound.Contains(O))
            {
                int index = LootFound.IndexOf(O);
                if (index != -1)
                    lootable = Crate_Valuables[index];
            }
            return lootable;
        }
    }
}
