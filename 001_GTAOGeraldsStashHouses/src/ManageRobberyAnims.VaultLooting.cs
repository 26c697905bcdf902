/*
 * Runs the looting of a vault for the player and up to three AI robbers (RobberA, RobberB,
 * RobberC). The work repeats across calls and is paced by Game.GameTime deadlines. While the
 * player is animating at a safety deposit cabinet, the cabinet's model picks a drill scene. The
 * LootLeft counter decides whether idle robbers leave the player's group to loot or are pulled
 * back in and armed. Once CreatedCrates is set, the method works over the shared Crate_Valuables
 * list in a fixed order: it refreshes robber near-loot flags, resets jewel-smash counters, runs
 * CheckRobberyAnimations, and finds the player's nearest crate for prompts and RobCrate. Each
 * robber then picks its nearest unrobbed crate, walks to it and starts RobCrate when it arrives.
 * All actors share the IsRobbed flags, blips and LootLeft, and a robber who strays too far is
 * moved back beside the player.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;



namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : GTA.Script
    {


        /// <summary>
        /// The whole body runs on each call. Its order matters: the deposit-box drill, then the
        /// group changes, then the crate logic and the far-robber teleport. Each later stage reads
        /// flags and indices that earlier stages, or earlier calls, have written.
        /// </summary>
        public void VaultLooting()
        {
            #region Check for shit to loot on current door
            // The drill-scene dispatch runs only while the player is in an animation.
            // PlayerLastSafeDepositBox is read here but never assigned in this method, so it must
            // already point at the cabinet prop the player is working on.
            if (PlayingAnim)
            {

                if (PlayerLastSafeDepositBox != null)
                {
                    #region Mod Safety Deposit boxes cabinets
                    // Cabinet props fall into three model groups of three variants each: 01a–c,
                    // 01d–f and 01g–i. Each group copies the prop into its own field (depobox1,
                    // depobox2 or depobox5) and runs its own drill scene. A prop has one model and
                    // the three tests are separate ifs, so at most one group matches on a call.
                    if (CurrentType == LootType.SafetyDepositBoxes)
                    {

                        // Variants 01a, 01b and 01c lead to DrillScene2. That scene takes only the
                        // prop; the other two groups pass animation dictionaries explicitly.
                        if (PlayerLastSafeDepositBox.Model == new Model("ch_prop_ch_sec_cabinet_01b") || 
                            PlayerLastSafeDepositBox.Model == new Model("ch_prop_ch_sec_cabinet_01a") || 
                            PlayerLastSafeDepositBox.Model == new Model("ch_prop_ch_sec_cabinet_01c"))
                        {
                            depobox1 = PlayerLastSafeDepositBox;
                            // IsInvincible is set again on every call while the animation plays.
                            // DrillScene2 is then started only while the prop's Health stays above
                            // zero.
                            depobox1.IsInvincible = true;
                            
                            if (depobox1.Health > 0)
                            {
                                DrillScene2(depobox1);

                            }
                        }
                        // Variants 01d, 01e and 01f are stored in depobox2 and drilled with
                        // DrillScene5.
                        if (PlayerLastSafeDepositBox.Model == new Model("ch_prop_ch_sec_cabinet_01d") || 
                            PlayerLastSafeDepositBox.Model == new Model("ch_prop_ch_sec_cabinet_01e") || 
                            PlayerLastSafeDepositBox.Model == new Model("ch_prop_ch_sec_cabinet_01f"))
                        {
                            depobox2 = PlayerLastSafeDepositBox;
                            depobox2.IsInvincible = true;

                            if (depobox2.Health > 0)
                            {
                                // The four pattern_02 dictionaries are passed in lockbox_01 to
                                // lockbox_04 order. Their position in the argument list is what
                                // DrillScene5 receives.
                                DrillScene5(
                                    depobox2,
                                    "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_01@male@", 
                                    "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_02@male@", 
                                    "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_03@male@",
                                    "anim_heist@hs3f@ig10_lockbox_drill@pattern_02@lockbox_04@male@");
                            }
                        }
                        // Variants 01g, 01h and 01i are stored in depobox5 and drilled with
                        // DrillScene6.
                        if (PlayerLastSafeDepositBox.Model == new Model("ch_prop_ch_sec_cabinet_01g") ||
                            PlayerLastSafeDepositBox.Model == new Model("ch_prop_ch_sec_cabinet_01h") ||
                            PlayerLastSafeDepositBox.Model == new Model("ch_prop_ch_sec_cabinet_01i"))
                        {
                            depobox5 = PlayerLastSafeDepositBox;
                            depobox5.IsInvincible = true;

                            if (depobox5.Health > 0)
                            {
                                // This has the same shape as the DrillScene5 call, but uses the
                                // pattern_03 dictionaries, again in lockbox_01 to lockbox_04
                                // order.
                                DrillScene6(
                                    depobox5,
                                    "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@",
                                    "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_02@male@",
                                    "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_03@male@",
                                    "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_04@male@");
                            }
                        }
                    }
                    #endregion

                    #region XM3 Hacker Device Safety Deposit Boxes Cabinets
                    // The XM3 loot type repeats the three model groups with the m23_2 cabinet
                    // props and the _XM3 drill scenes, which take only the prop. It writes the
                    // same depobox1, depobox2 and depobox5 fields as the branch above, so
                    // whichever branch ran last owns those fields.
                    if (CurrentType == LootType.SafetyDepositBoxes_XM3)
                    {
                        // The m23_2 variants 01a–c map to DrillScene2_XM3 through depobox1.
                        if (PlayerLastSafeDepositBox.Model == new Model("m23_2_prop_m32_sec_cabinet_01b") || 
                            PlayerLastSafeDepositBox.Model == new Model("m23_2_prop_m32_sec_cabinet_01a") || 
                            PlayerLastSafeDepositBox.Model == new Model("m23_2_prop_m32_sec_cabinet_01c"))
                        {
                            depobox1 = PlayerLastSafeDepositBox;
                            depobox1.IsInvincible = true;

                            if (depobox1.Health > 0)
                            {
                                DrillScene2_XM3(depobox1);

                            }
                        }
                        // The m23_2 variants 01d–f map to DrillScene5_XM3 through depobox2.
                        if (PlayerLastSafeDepositBox.Model == new Model("m23_2_prop_m32_sec_cabinet_01d") || 
                            PlayerLastSafeDepositBox.Model == new Model("m23_2_prop_m32_sec_cabinet_01e") || 
                            PlayerLastSafeDepositBox.Model == new Model("m23_2_prop_m32_sec_cabinet_01f"))
                        {
                            depobox2 = PlayerLastSafeDepositBox;
                            depobox2.IsInvincible = true;

                            if (depobox2.Health > 0)
                            {
                                DrillScene5_XM3(
                                    depobox2);
                            }
                        }
                        // The m23_2 variants 01g–i map to DrillScene6_XM3 through depobox5.
                        if (PlayerLastSafeDepositBox.Model == new Model("m23_2_prop_m32_sec_cabinet_01g") || 
                            PlayerLastSafeDepositBox.Model == new Model("m23_2_prop_m32_sec_cabinet_01h") || 
                            PlayerLastSafeDepositBox.Model == new Model("m23_2_prop_m32_sec_cabinet_01i"))
                        {
                            depobox5 = PlayerLastSafeDepositBox;
                            depobox5.IsInvincible = true;

                            if (depobox5.Health > 0)
                            {
                                DrillScene6_XM3(
                                depobox5);
                            }
                        }
                    }
                    #endregion

                }
                

            }
            #endregion



            #region AI Looting
            // The player's group id is fetched once per call. It is reused by every
            // IS_PED_GROUP_MEMBER test below, including the final section, which sits outside the
            // CreatedCrates block.
            int playerGroup = Function.Call<int>(Hash.GET_PLAYER_GROUP, Game.Player);
            // LootLeft is decremented whenever the player or a robber starts on a crate. While it
            // is above zero, idle robbers are released from the group. At zero or below, they are
            // put back in it.
            if (LootLeft > 0)
            {
                #region Robber Movement + animation stuff

                // A robber is released only when it is not robbing, the player is not in combat
                // and the robber itself is not in combat. During any fight the robbers stay in the
                // player's group.
                if (!RobberARobbing && !Game.Player.Character.IsInCombat)
                {
                    if (RobberA != null)
                    {
                        // Only a robber that is still a group member is processed. After it is
                        // removed, this test fails on later calls, so the removal and the settings
                        // below happen once per release.
                        if (Function.Call<bool>(Hash.IS_PED_GROUP_MEMBER, RobberA.Handle, playerGroup))
                        {
                            if (!RobberA.IsInCombat)
                            {
                                if (RobberA != null)
                                {
                                    // The robber leaves the group, has permanent events blocked
                                    // and gets relationship group 2. This keeps its tasks to the
                                    // ones the robber movement code below assigns.
                                    Function.Call(Hash.REMOVE_PED_FROM_GROUP, RobberA.Handle);
                                    RobberA.BlockPermanentEvents = true;
                                    RobberA.RelationshipGroup = 2;
                                }
                            }
                        }
                    }
                }
                // Robber B follows the same release rules as robber A.
                if (!RobberBRobbing && !Game.Player.Character.IsInCombat)
                {
                    if (RobberB != null)
                    {

                        if (Function.Call<bool>(Hash.IS_PED_GROUP_MEMBER, RobberB.Handle, playerGroup))
                        {
                            if (!RobberB.IsInCombat)
                            {

                                if (RobberB != null)
                                {
                                    Function.Call(Hash.REMOVE_PED_FROM_GROUP, RobberB.Handle);
                                    RobberB.BlockPermanentEvents = true;
                                    RobberB.RelationshipGroup = 2;
                                }
                            }

                        }

                    }
                }
                // Robber C follows the same release rules as robber A.
                if (!RobberCRobbing && !Game.Player.Character.IsInCombat)
                {
                    if (RobberC != null)
                    {

                        if (Function.Call<bool>(Hash.IS_PED_GROUP_MEMBER, RobberC.Handle, playerGroup))
                        {
                            if (!RobberC.IsInCombat)
                            {
                                if (RobberC != null)
                                {
                                    Function.Call(Hash.REMOVE_PED_FROM_GROUP, RobberC.Handle);
                                    RobberC.BlockPermanentEvents = true;
                                    RobberC.RelationshipGroup = 2;
                                }

                            }
                        }

                    }
                }
                #endregion

            }
            else
            {

                #region Stop Robbing Animations
                // With no loot left, each robber that is not robbing, still exists and is outside
                // the player's group is regrouped. Its tasks are cleared, it joins
                // Game.Player.Character.PedGroup, it is set never to leave, and it gets a
                // PistolMk2 with 9999 rounds.
                if (!RobberARobbing)
                {
                    if (RobberA != null)
                    {
                        if (RobberA.Exists())
                        {
                            // This test is the reverse of the release test. Robbers already in the
                            // group are skipped, so repeated calls with LootLeft at zero do not
                            // keep clearing their tasks or re-giving the weapon.
                            if (!Function.Call<bool>(Hash.IS_PED_GROUP_MEMBER, RobberA.Handle, playerGroup))
                            {
                                if (RobberA != null)
                                {
                                    RobberA.Task.ClearAll();
                                    // SET_PED_AS_GROUP_MEMBER is passed the Ped and PedGroup
                                    // objects directly. The membership test above instead uses the
                                    // handle and the int from GET_PLAYER_GROUP.
                                    Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, RobberA, Game.Player.Character.PedGroup);
                                    Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, RobberA, 100);
                                    RobberA.Weapons.Give(WeaponHash.PistolMk2, 9999, true, true);
                                }
                            }
                        }
                    }
                }
                // Robber B is regrouped under the same conditions as robber A.
                if (!RobberBRobbing)
                {
                    if (RobberB != null)
                    {
                        if (RobberB.Exists())
                        {
                            if (!Function.Call<bool>(Hash.IS_PED_GROUP_MEMBER, RobberB.Handle, playerGroup))
                            {
                                if (RobberB != null)
                                {
                                    RobberB.Task.ClearAll();
                                    Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, RobberB, Game.Player.Character.PedGroup);
                                    Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, RobberB, 100);
                                    RobberB.Weapons.Give(WeaponHash.PistolMk2, 9999, true, true);
                                }
                            }
                        }
                    }
                }
                // Robber C is regrouped under the same conditions as robber A.
                if (!RobberCRobbing)
                {
                    if (RobberC != null)
                    {
                        if (RobberC.Exists())
                        {
                            if (!Function.Call<bool>(Hash.IS_PED_GROUP_MEMBER, RobberC.Handle, playerGroup))
                            {
                                if (RobberC != null)
                                {
                                    RobberC.Task.ClearAll();
                                    Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, RobberC, Game.Player.Character.PedGroup);
                                    Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, RobberC, 100);
                                    RobberC.Weapons.Give(WeaponHash.PistolMk2, 9999, true, true);
                                }
                            }
                        }
                    }
                }
                #endregion

            }

            #region If robbers are robbing then they need to do the robbing animation stuff
            // Everything that reads Crate_Valuables in this method is inside this block. The
            // player prompts, robber targeting and smash resets only run once the crates have been
            // created.
            if (CreatedCrates)
            {
                bool nearest = false;
                // The near-loot flags are refreshed at most once every 5000 ms of game time and
                // keep their last values between refreshes. Each robber that exists scans the
                // unrobbed crates and stops at the first one that passes the 50-unit
                // GetDistance_VDIST2 test.
                if (Game.GameTime >= GetNearLootCheck)
                {
                    GetNearLootCheck = Game.GameTime + 5000;
                    if (RobberA != null) { if (RobberA.Exists()) { for (int i = 0; i < Crate_Valuables.Count; i++) { if (Crate_Valuables[i].IsRobbed == false) { if (GetDistance_VDIST2(RobberA.Position, Crate_Valuables[i].Position, "<", 50f)) { nearest = true; break; } } } } }
                    RobberANearLoot = nearest;
                    if (RobberB != null) { if (RobberB.Exists()) { for (int i = 0; i < Crate_Valuables.Count; i++) { if (Crate_Valuables[i].IsRobbed == false) { if (GetDistance_VDIST2(RobberB.Position, Crate_Valuables[i].Position, "<", 50f)) { nearest = true; break; } } } } }
                    RobberBNearLoot = nearest;
                    if (RobberC != null) { if (RobberC.Exists()) { for (int i = 0; i < Crate_Valuables.Count; i++) { if (Crate_Valuables[i].IsRobbed == false) { if (GetDistance_VDIST2(RobberC.Position, Crate_Valuables[i].Position, "<", 50f)) { nearest = true; break; } } } } }
                    RobberCNearLoot = nearest;
                }




                // The debug overlay is drawn only when ShowAiLootingDebug is set. The first two
                // lines sit at y 0.1 and 0.15, and i then steps the rows down. Robber A's rows are
                // at 0.2, 0.23 and 0.26, B's at 0.32, 0.35 and 0.38, and C's at 0.44, 0.47 and
                // 0.50. The smash line lands at 0.60, because C's last row adds 0.1 instead of
                // 0.06.
                if (ShowAiLootingDebug)
                {

                    // For each robber in turn, these two lines show the near-loot flag with its
                    // current crate index, then the robbing flag with its move-timer deadline.
                    drawText("Data " + RobberANearLoot.ToString() + "," + RobberACurrentValualabe.ToString() + "//"  + RobberBNearLoot.ToString() + "," + RobberBCurrentValualabe.ToString() + "//"  + RobberCNearLoot.ToString() + "," + RobberCCurrentValualabe.ToString()   ,0.1f,0.1f,0.3f, 255,255,255);
                    drawText("Data " + RobberARobbing.ToString() + "," + RobberAMoveTimer.ToString() + "//"  + RobberBRobbing.ToString() + "," + RobberBMoveTimer.ToString()+"//"  + RobberCRobbing.ToString() + "," + RobberCMoveTimer.ToString(),0.1f,0.15f,0.3f, 255,255,255); 

                    var i = 0.2f;
                    drawText("~o~A~w~ | " + RobberA_JewelStoreSyncScene.ToString() + "//" + RobberA_jewelsmashint.ToString()+","+ RobberA_jewelsmashint2.ToString() + ","+ RobberA_jewelsmashint3.ToString() + ","+ RobberA_jewelsmashint4.ToString() + "/ Painting Stage " + RobberACuttingStage.ToString() + " | Marker " + RobberA_RobberMarker.ToString() + " | Going to Loot " + RobberAMovingToLoot.ToString(),0.1f,i,0.3f, 255,255,255);
                    drawText("~o~A~w~ | Robing "+RobberARobbing.ToString()+" | NearL "+RobberANearLoot.ToString()+" | Last Target ID "+RobberA_LastTargetId.ToString()+" | SetRob "+RobberASetRob.ToString()+" | Init " + RobberAInitialAnimDone.ToString(),0.1f,i+0.03f,0.3f,  255,255,255); i += 0.03f;
                    drawText("~o~A~w~ | Target Type " + RobberACurrentType.ToString()+" | Lockbox " + RobberACurrentLockboxStage.ToString()+" | LastAnim " + RobberAWaitingForLastAnim.ToString(),0.1f,i+0.03f,0.3f,  255,255,255); i += 0.06f;

                    drawText("~y~B~w~ |" + RobberB_JewelStoreSyncScene.ToString() + "//" + RobberB_jewelsmashint.ToString()+ "," + RobberB_jewelsmashint2.ToString()+ "," + RobberB_jewelsmashint3.ToString()+ "," + RobberB_jewelsmashint4.ToString() + "/ Painting Stage " + RobberBCuttingStage.ToString() + " | Marker " + RobberB_RobberMarker.ToString() + " | Going to Loot " + RobberBMovingToLoot.ToString(),0.1f,i +0.03f,0.3f,  255,255,255); i += 0.03f;
                    drawText("~y~B~w~ | Robing " + RobberBRobbing.ToString() + " | NearL " + RobberBNearLoot.ToString() + " | Last Target ID " + RobberB_LastTargetId.ToString() + " | SetRob " + RobberBSetRob.ToString()+" | Init " + RobberBInitialAnimDone.ToString(),0.1f,i+0.03f,0.3f, 255,255,255); i += 0.03f;
                    drawText("~y~B~w~ | Target Type " + RobberBCurrentType.ToString()+" | Lockbox " + RobberBCurrentLockboxStage.ToString() + " | LastAnim " + RobberBWaitingForLastAnim.ToString(),0.1f,i+0.03f,0.3f,  255,255,255); i += 0.06f;

                    drawText("~g~C~w~ | " + RobberC_JewelStoreSyncScene.ToString() + "//" + RobberC_jewelsmashint.ToString() + "," + RobberC_jewelsmashint2.ToString() + "," + RobberC_jewelsmashint3.ToString() + "," +RobberC_jewelsmashint4.ToString() + "/ Painting Stage " + RobberCCuttingStage.ToString() + " | Marker " + RobberC_RobberMarker.ToString() + " | Going to Loot " + RobberCMovingToLoot.ToString(),0.1f,i+0.03f,0.3f,  255,255,255); i += 0.03f;
                    drawText("~g~C~w~ | Robing " + RobberCRobbing.ToString() + " | NearL " + RobberCNearLoot.ToString() + " | Last Target ID " + RobberC_LastTargetId.ToString()+ " | SetRob " + RobberCSetRob.ToString() + " | Init " + RobberCInitialAnimDone.ToString(),0.1f,i+0.03f,0.3f,255,255,255); i += 0.03f;
                    drawText("~g~C~w~ | Target Type " + RobberCCurrentType.ToString()+" | Lockbox " + RobberCCurrentLockboxStage.ToString() + " | LastAnim " + RobberCWaitingForLastAnim.ToString(),0.1f,i+0.03f,0.3f,  255,255,255); i += 0.1f;

                    drawText("Smash Cabinet " + RobberA_JustFinishedSmashingCabinet.ToString() + "," + RobberB_JustFinishedSmashingCabinet.ToString() + "," + RobberC_JustFinishedSmashingCabinet.ToString(),0.1f,i+0.03f,0.3f,255,255,255);

                }
                #region Smash Cabinet Fuckup Fix
                // A robber flagged as having just finished smashing a cabinet is reset once game
                // time reaches RobberA_ResetSmashTimer. Any of the four smash counters that equals
                // 60 is zeroed, the flag is cleared, robbing stops and tasks are cleared at once.
                // Until the timer passes, the counters are left untouched.
                if (RobberA_JustFinishedSmashingCabinet)
                {
                    if (Game.GameTime >= RobberA_ResetSmashTimer)
                    {
                        // Example: counters (60, 12, 0, 0) become (0, 12, 0, 0) here. The second
                        // guard below then zeroes the 12, because robbing and the just-finished
                        // flag are now both false.
                        if (RobberA_jewelsmashint == 60) { RobberARobbing = false; RobberA_jewelsmashint = 0; }
                        if (RobberA_jewelsmashint2 == 60) { RobberARobbing = false; RobberA_jewelsmashint2 = 0; }
                        if (RobberA_jewelsmashint3 == 60) { RobberARobbing = false; RobberA_jewelsmashint3 = 0; }
                        if (RobberA_jewelsmashint4 == 60) { RobberARobbing = false; RobberA_jewelsmashint4 = 0; }

                        RobberA_JustFinishedSmashingCabinet = false;
                        // RobberARobbing is forced false here whether or not any counter was 60.
                        // The per-counter lines above therefore matter only for zeroing counters.
                        RobberARobbing = false;
                        if (RobberA != null)
                        {
                            RobberA.Task.ClearAllImmediately();

                        }
                    }
                }
                // An idle robber that is not waiting on the reset timer but still has any non-zero
                // counter gets all four zeroed and its tasks cleared. Tasks are cleared only when
                // some counter is non-zero, so an idle robber whose counters are already zero is
                // not interrupted on every call.
                if (!RobberARobbing && !RobberA_JustFinishedSmashingCabinet)
                {
                    if (RobberA_jewelsmashint != 0 || RobberA_jewelsmashint2 != 0 || RobberA_jewelsmashint3 != 0 || RobberA_jewelsmashint4 != 0)
                    {
                        RobberA_jewelsmashint = 0;
                        RobberA_jewelsmashint2 = 0;
                        RobberA_jewelsmashint3 = 0;
                        RobberA_jewelsmashint4 = 0;
                        if (RobberA != null)
                        {
                            RobberA.Task.ClearAllImmediately();

                        }
                    }
                }
                // Robber B gets the same timed smash reset as robber A, using its own timer and
                // counters.
                if (RobberB_JustFinishedSmashingCabinet)
                {
                    if (Game.GameTime >= RobberB_ResetSmashTimer)
                    {
                        if (RobberB_jewelsmashint == 60) { RobberBRobbing = false; RobberB_jewelsmashint = 0; }
                        if (RobberB_jewelsmashint2 == 60) { RobberBRobbing = false; RobberB_jewelsmashint2 = 0; }
                        if (RobberB_jewelsmashint3 == 60) { RobberBRobbing = false; RobberB_jewelsmashint3 = 0; }
                        if (RobberB_jewelsmashint4 == 60) { RobberBRobbing = false; RobberB_jewelsmashint4 = 0; }

                        RobberB_JustFinishedSmashingCabinet = false;
                        RobberBRobbing = false;
                        if (RobberB != null)
                        {
                            RobberB.Task.ClearAllImmediately();

                        }
                    }
                }
                // Robber B gets the same leftover-counter cleanup as robber A.
                if (!RobberBRobbing && !RobberB_JustFinishedSmashingCabinet)
                {
                    if (RobberB_jewelsmashint != 0 || RobberB_jewelsmashint2 != 0 || RobberB_jewelsmashint3 != 0 || RobberB_jewelsmashint4 != 0)
                    {
                        RobberB_jewelsmashint = 0;
                        RobberB_jewelsmashint2 = 0;
                        RobberB_jewelsmashint3 = 0;
                        RobberB_jewelsmashint4 = 0;
                        if (RobberB != null)
                        {
                            RobberB.Task.ClearAllImmediately();

                        }
                    }
                }
                // Robber C gets the same timed smash reset as robber A, using its own timer and
                // counters.
                if (RobberC_JustFinishedSmashingCabinet)
                {
                    if (Game.GameTime >= RobberC_ResetSmashTimer)
                    {
                        if (RobberC_jewelsmashint == 60) { RobberCRobbing = false; RobberC_jewelsmashint = 0; }
                        if (RobberC_jewelsmashint2 == 60) { RobberCRobbing = false; RobberC_jewelsmashint2 = 0; }
                        if (RobberC_jewelsmashint3 == 60) { RobberCRobbing = false; RobberC_jewelsmashint3 = 0; }
                        if (RobberC_jewelsmashint4 == 60) { RobberCRobbing = false; RobberC_jewelsmashint4 = 0; }

                        RobberC_JustFinishedSmashingCabinet = false;
                        RobberCRobbing = false;
                        if (RobberC != null)
                        {
                            RobberC.Task.ClearAllImmediately();

                        }
                    }
                }
                // Robber C gets the same leftover-counter cleanup as robber A.
                if (!RobberCRobbing && !RobberC_JustFinishedSmashingCabinet)
                {
                    if (RobberC_jewelsmashint != 0 || RobberC_jewelsmashint2 != 0 || RobberC_jewelsmashint3 != 0 || RobberC_jewelsmashint4 != 0)
                    {
                        RobberC_jewelsmashint = 0;
                        RobberC_jewelsmashint2 = 0;
                        RobberC_jewelsmashint3 = 0;
                        RobberC_jewelsmashint4 = 0;
                        if (RobberC != null)
                        {
                            RobberC.Task.ClearAllImmediately();

                        }
                    }
                }
                #endregion
                // CheckRobberyAnimations is called after the smash resets and before the player
                // and robber loot handling in the same call.
                CheckRobberyAnimations();


                #region Player Get Nearest Looting Stuff
                #region Find Nearest Loot To the Player
                // gear is the search radius. It starts at 100 and shrinks to each closer match, so
                // the loop ends on the closest unrobbed crate. Example: crates whose Loot sits at
                // 40, 15 and 60 units. Index 0 sets gear to 40. Index 1 passes at 15 and sets gear
                // to 15. Index 2 fails against 15, so NearestCrateId stays 1.
                Vector3 nearlootpos = new Vector3();
                float gear = 100f;

                // The nearest-crate search runs at most once per 1000 ms and only when the player
                // is not animating. NearestCrateId therefore stays fixed during an animation,
                // which keeps the interaction block below on the crate the player started.
                if (Game.GameTime >= GetNearestLootPlayer)
                {
                    if (!PlayingAnim)
                    {
                        // nearest_ records whether any crate matched. Without it, a stale
                        // NearestCrateId from an earlier search would survive a search that found
                        // nothing.
                        bool nearest_ = false;
                        GetNearestLootPlayer = Game.GameTime + 1000;
                        if (Crate_Valuables.Count > 0)
                        {
                            for (int i = 0; i < Crate_Valuables.Count; i++)
                            {
                                if (!Crate_Valuables[i].IsRobbed)
                                {
                                    // The player's distance is measured to the crate's Loot prop.
                                    // The blip and robber checks measure to the crate's own
                                    // Position instead.
                                    if (GetDistance_VDIST2(Game.Player.Character.Position, Crate_Valuables[i].Loot.Position, "<", gear))
                                    {
                                        nearest_ = true;

                                        gear = GetDistance(Game.Player.Character.Position, Crate_Valuables[i].Loot.Position);
                                        nearlootpos = Crate_Valuables[i].Loot.Position;
                                        NearestCrateId = i;
                                    }
                                }
                            }
                        }

                        // If no unrobbed crate lies within 100 units, the id becomes -1, and the
                        // interaction block below does nothing for the player.
                        if (!nearest_)
                        {
                            NearestCrateId = -1;
                        }
                        // Blip visibility is updated on the same one-second cadence. Crates within
                        // 30 units show full alpha when unrobbed and alpha 1 when robbed. Crates
                        // farther away have only their unrobbed blips dimmed to 1.
                        if (Crate_Valuables.Count > 0)
                        {
                            for (int i = 0; i < Crate_Valuables.Count; i++)
                            {
                                if (GetDistance_VDIST2(Game.Player.Character.Position, Crate_Valuables[i].Position, "<", 30f))
                                {
                                    if (Crate_Valuables[i].LootBlip != null)
                                    {
                                        if (Crate_Valuables[i].IsRobbed == false)
                                        {
                                            Crate_Valuables[i].LootBlip.Alpha = 255;

                                        }
                                        else
                                        {
                                            Crate_Valuables[i].LootBlip.Alpha = 1;

                                        }
                                    }
                                }




                                // Robbed crates beyond 30 units are not touched here. Their blips
                                // were already set to alpha 1 when they were robbed, by the player
                                // or by a robber.
                                if (GetDistance_VDIST2(Game.Player.Character.Position, Crate_Valuables[i].Position, ">", 30f))
                                {
                                    if (Crate_Valuables[i].IsRobbed == false)
                                    {
                                        if (Crate_Valuables[i].LootBlip != null)
                                        {

                                            Crate_Valuables[i].LootBlip.Alpha = 1;

                                        }
                                    }
                                }




                            }





                        }
                    }
                }


                #endregion

                #region Allow player to Get nearest loot
                // Any exception in the player interaction block ends only this block. The empty
                // catch lets the robber handling below still run on the same call.
                try
                {
                    if (Crate_Valuables.Count > 0)
                    {
                        if (NearestCrateId != -1)
                        {

                            // i is the index chosen by the last search. It stays valid across
                            // calls because crates are only flagged, never removed, in this
                            // method.
                            int i = NearestCrateId;
                            if (Crate_Valuables[i].IsRobbed)
                            {
                                Crate_Valuables[i].LootBlip.Alpha = 1;
                            }
                            // While the player animates, CheckCrate runs on every call for the
                            // selected crate. This is how the player's ongoing animation on it is
                            // advanced or checked.
                            if (PlayingAnim)
                            {
                                CheckCrate(Game.Player.Character, Crate_Valuables[i], Crate_Valuables[i].Position, Crate_Valuables[i].Rotation, Crate_Valuables[i].LootType);


                            }
                            if (Crate_Valuables[i] != null)
                            {

                                // There are two trigger points. One is GetLootOffset(i). The other
                                // is shifted 0.1 down on world Y and up 0.2 on world Z, or up 0.5
                                // for a glass-cut cabinet. Example: offset (10, 20, 30) gives (10,
                                // 19.9, 30.2), or (10, 19.9, 30.5) for GlassCut_Cabinet. The shift
                                // ignores the crate's heading.
                                Vector3 LootDoorPointOffset = GetLootOffset(i);
                                Vector3 LootDoorPointOffset2 = new Vector3(LootDoorPointOffset.X, LootDoorPointOffset.Y - 0.1f, LootDoorPointOffset.Z + 0.2f);
                                if (Crate_Valuables[i].LootType == LootType.GlassCut_Cabinet)
                                {
                                    LootDoorPointOffset2 = new Vector3(LootDoorPointOffset.X, LootDoorPointOffset.Y - 0.1f, LootDoorPointOffset.Z + 0.5f);
                                }
                                // Within 1.25 units of either trigger point the player is in
                                // range. That enables both the help prompt and the Context key
                                // check.
                                if (GetDistance_VDIST2(Game.Player.Character.Position, LootDoorPointOffset, "<", 1.25f) || GetDistance_VDIST2(Game.Player.Character.Position, LootDoorPointOffset2, "<", 1.25f))
                                {
                                    if (!PlayingAnim)
                                    {
                                        if (Crate_Valuables[i].IsRobbed == false)
                                        {
                                            // The prompt is picked by LootType through separate
                                            // ifs, and each crate has one LootType, so one prompt
                                            // at most is shown per frame.
                                            if (Crate_Valuables[i].LootType == LootType.Trolly_Cash)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Cash From Trolly");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.Trolly_Gold)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Gold From Trolly");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.Trolly_Diamonds)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Diamonds From Trolly");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.CP_Cash)
                                            {
                                                // CP_Cash and M42_ServerStack crates pick their
                                                // wording by comparing the Loot model hash with
                                                // GET_HASH_KEY of known props. A model outside those
                                                // three per type gets no prompt, but can still be
                                                // robbed with Context.
                                                if (Crate_Valuables[i].Loot.Model.Hash == Function.Call<int>(Hash.GET_HASH_KEY, "h4_prop_h4_cash_stack_01a"))
                                                {
                                                    DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Cash");
                                                }
                                                if (Crate_Valuables[i].Loot.Model.Hash == Function.Call<int>(Hash.GET_HASH_KEY, "h4_prop_h4_weed_stack_01a"))
                                                {
                                                    DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Weed");
                                                }
                                                if (Crate_Valuables[i].Loot.Model.Hash == Function.Call<int>(Hash.GET_HASH_KEY, "h4_prop_h4_coke_stack_01a"))
                                                {
                                                    DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Coke");
                                                }
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.CP_Gold)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Gold From Table");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.M42_ServerStack)
                                            {
                                                if (Crate_Valuables[i].Loot.Model.Hash == Function.Call<int>(Hash.GET_HASH_KEY, "m24_2_prop_m42_harddrive_stack_01a"))
                                                {
                                                    DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Hard Drives");
                                                }
                                                if (Crate_Valuables[i].Loot.Model.Hash == Function.Call<int>(Hash.GET_HASH_KEY, "m24_2_prop_m42_server_stack_01a"))
                                                {
                                                    DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Server Drives");
                                                }
                                                if (Crate_Valuables[i].Loot.Model.Hash == Function.Call<int>(Hash.GET_HASH_KEY, "m24_2_prop_m42_book_stack_01a"))
                                                {
                                                    DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Documents");
                                                }
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.GlassCut_Cabinet)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Use Glass Cutter");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.LootBox_HDD)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Open Crate");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.LootBox_Plates)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Open Crate");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.WoodCrate)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Open Wooden Crate");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.TreasureChest)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Treasure Chest");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.Server_HDD)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Harddrive");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.SafetyDepositBoxes)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Drill The Safety Deposit Boxes");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.SafetyDepositBoxes_XM3)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Drill The Safety Deposit Boxes");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.CP_Safe)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Crack Safe");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.M32_Safe)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Crack Safe (M32)");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.XM3_Safe)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Crack Safe (XM3)");
                                            }

                                            if (Crate_Valuables[i].LootType == LootType.JewelStoreCabinet)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Smash Cabinet");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.M42_JewelCabinet)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Smash Cabinet");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.Painting)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Painting");
                                            }
                                            if (Crate_Valuables[i].LootType == LootType.CashDryer)
                                            {
                                                DisplayHelpTextThisFrame("~INPUT_CONTEXT~ to Steal Cash from Cash Dryer");
                                            }

                                        }
                                    }
                                    // The Context press is honoured only for an unrobbed crate
                                    // while the player is not animating. A second press during the
                                    // animation is ignored.
                                    if (Game.IsControlJustPressed(GTA.Control.Context))
                                    {

                                        if (Crate_Valuables[i].IsRobbed == false && !PlayingAnim)
                                        {
                                            // The three safe types are not marked robbed when the
                                            // player starts on them. They stay unrobbed in this
                                            // method, and their IsRobbed state is left to the code
                                            // that runs the safe.
                                            if (Crate_Valuables[i].LootType != LootType.CP_Safe && Crate_Valuables[i].LootType != LootType.M32_Safe && Crate_Valuables[i].LootType != LootType.XM3_Safe)
                                            {
                                                Crate_Valuables[i].IsRobbed = true;
                                            }
                                            // Starting a loot sets PlayingAnim. Because of that,
                                            // the next search is skipped, CheckCrate runs each
                                            // call, and the deposit-box drill dispatch at the top
                                            // becomes active.
                                            PlayingAnim = true;
                                            Crate_Valuables[i].LootBlip.Alpha = 1;
                                            // LootLeft drops once per crate started, whether by
                                            // the player or by a robber. Reaching zero triggers
                                            // the regrouping of the robbers.
                                            LootLeft -= 1;
                                            CurrentLootTarget = i;
                                            // The player is switched to unarmed before the looting
                                            // animation starts.
                                            Game.Player.Character.Weapons.Select(WeaponHash.Unarmed, true);
                                            // For a jewel store cabinet, PlayingAnim is cleared
                                            // straight away, before RobCrate runs. The
                                            // PlayingAnim-gated paths in this method therefore do
                                            // not run for it.
                                            if (Crate_Valuables[i].LootType == LootType.JewelStoreCabinet)
                                            {
                                                PlayingAnim = false;
                                            }
                                            // A painting resets CuttingStage to 0 and records the
                                            // index and Loot prop before RobCrate. This ensures
                                            // the cutting sequence starts from its first stage for
                                            // this crate.
                                            if (Crate_Valuables[i].LootType == LootType.Painting)
                                            {
                                                CuttingStage = 0;
                                                PlayerCurrentID = i;
                                                PlayerCurrentPaintingNew = Crate_Valuables[i].Loot;
                                            }



                                            RobCrate(Game.Player.Character, Crate_Valuables[i].Loot, Crate_Valuables[i].Position, Crate_Valuables[i].Rotation, Crate_Valuables[i].LootType,i);
                                            #region Far away anim fix
                                            RobCrate(Game.Player.Character, Crate_Valuables[i].Loot, Crate_Valuables[i].Position, Crate_Valuables[i].Rotation, Crate_Valuables[i].LootType, i);
                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
                #endregion

                #endregion

                #region Allow Robber to play animations if they get the opportunity then activate timers to stop them if they dont do it
                // A robber that is robbing has CheckCrate run on every call for the crate index it
                // saved as its target. That index must still be valid in Crate_Valuables while the
                // robbing flag is set.
                if (RobberARobbing)
                {
                    if (RobberA != null)
                    {
                        if (RobberA.Exists())
                        {
                            CheckCrate(RobberA, Crate_Valuables[RobberACurrentValualabe], Crate_Valuables[RobberACurrentValualabe].Position, Crate_Valuables[RobberACurrentValualabe].Rotation, Crate_Valuables[RobberACurrentValualabe].LootType);

                        }
                    }
                }
                // Robber B's ongoing robbery is checked the same way, on its own saved crate
                // index.
                if (RobberBRobbing)
                {
                    if (RobberB != null)
                    {
                        if (RobberB.Exists())
                        {
                            CheckCrate(RobberB, Crate_Valuables[RobberBCurrentValualabe], Crate_Valuables[RobberBCurrentValualabe].Position, Crate_Valuables[RobberBCurrentValualabe].Rotation, Crate_Valuables[RobberBCurrentValualabe].LootType);

                        }
                    }
                }
                // Robber C's ongoing robbery is checked the same way, on its own saved crate
                // index.
                if (RobberCRobbing)
                {
                    if (RobberC != null)
                    {
                        if (RobberC.Exists())
                        {

                            CheckCrate(RobberC, Crate_Valuables[RobberCCurrentValualabe], Crate_Valuables[RobberCCurrentValualabe].Position, Crate_Valuables[RobberCCurrentValualabe].Rotation, Crate_Valuables[RobberCCurrentValualabe].LootType);
                        }
                    }
                }

                #endregion

                #region Robbers Movement

                #region Robber Anim Checks
                #region Robber A Check
                // Robber A is considered for targeting only while it exists and its near-loot
                // flag, refreshed every 5 seconds above, is true.
                if (RobberA != null)
                {
                    if (RobberANearLoot)
                    {
                        if (RobberA.Exists())
                        {
                            if (!RobberARobbing)
                            {
                                // Retargeting is throttled. A new target is considered at most
                                // every 1250 ms, and the deadline is pushed forward before the
                                // search so a failed attempt also waits.
                                if (RobberAMoveTimer <= Game.GameTime)
                                {
                                    RobberAMoveTimer = Game.GameTime + 1250;
                                    if (!RobberARobbing || RobberACuttingStage == -1)
                                    {
                                        // A cutting stage of -1 is turned back into 0, and the
                                        // robber is marked not robbing. This lets the stage check
                                        // below reach the target search again.
                                        if (RobberACuttingStage == -1)
                                        {
                                            RobberACuttingStage = 0;
                                            RobberARobbing = false;
                                        }
                                        #region Robber A
                                        // The target search runs only while the cutting stage is
                                        // below 1. A robber partway through a painting keeps its
                                        // current crate.
                                        if (RobberACuttingStage < 1)
                                        {
                                            // The nearest-crate search starts from 9999 and
                                            // shrinks the limit to each closer unrobbed crate, the
                                            // same pattern as the player's search, but measured to
                                            // the crate Position.
                                            int NearestId = -1;
                                            float distance_Marker_Robber = 9999f;

                                            #region Find Nearest Robber A
                                            for (int i = 0; i < Crate_Valuables.Count; i++)
                                            {
                                                if (!Crate_Valuables[i].IsRobbed)
                                                {
                                                    if (GetDistance_VDIST2(RobberA.Position, Crate_Valuables[i].Position, "<", distance_Marker_Robber))
                                                    {
                                                        distance_Marker_Robber = GetDistance(RobberA.Position, Crate_Valuables[i].Position);
                                                        NearestId = i;
                                                    }
                                                }
                                            }
                                            #endregion
                                            // The chosen index, or -1, is kept for the debug
                                            // overlay even when no movement task is issued.
                                            RobberA_LastTargetId = NearestId;
                                            #region Robber A moving to nearest robber
                                            if (NearestId != -1)
                                            {
                                                if (!Crate_Valuables[NearestId].IsRobbed)
                                                {
                                                    // Glass-cut cabinets are never given to robbers. A
                                                    // new movement task is issued only while the robber
                                                    // is standing, so a robber already walking, running
                                                    // or sprinting keeps its current route.
                                                    if (Crate_Valuables[NearestId].LootType != LootType.GlassCut_Cabinet)
                                                    {

                                                        if (!RobberA.IsWalking && !RobberA.IsSprinting && !RobberA.IsRunning)
                                                        {

                                                            // The marker is the robber's destination and is also
                                                            // the arrival point tested below.
                                                            RobberA_RobberMarker = GetLootOffset(NearestId);





                                                            // A marker within 10 units of the world origin is
                                                            // rejected. Markers are zeroed when another robber
                                                            // takes the same crate, so such a zeroed marker
                                                            // never produces a task.
                                                            if (RobberA_RobberMarker.DistanceTo(new Vector3(0, 0, 0)) > 10)
                                                            {
                                                                // The last stored distance is compared exactly with
                                                                // the new one. If they are equal, the robber got no
                                                                // closer since its last attempt on this crate. It is
                                                                // then sent in a straight line facing the Loot
                                                                // heading instead of along the navmesh. Example:
                                                                // first attempt 8.0 against a stored 0 uses the
                                                                // navmesh; a later attempt measuring exactly 8.0
                                                                // again goes straight.
                                                                if (RobberA_DistanceToTarget == distance_Marker_Robber)
                                                                {

                                                                    Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, RobberA, RobberA_RobberMarker.X, RobberA_RobberMarker.Y, RobberA_RobberMarker.Z, 10f, -1, Crate_Valuables[NearestId].Loot.Heading, 0f);

                                                                }
                                                                else
                                                                {
                                                                    Vector3 RobberPos = RobberA_RobberMarker;
                                                                    // The navmesh route uses speed 30, a 20000 timeout,
                                                                    // a 0.1 stopping range and flags 1 << 9, which is
                                                                    // 512.
                                                                    Function.Call(Hash.TASK_FOLLOW_NAV_MESH_TO_COORD, RobberA, RobberPos.X, RobberPos.Y, RobberPos.Z, 30f, 20000, 0.1f, 1 << 9, 0);
                                                                }
                                                                // The distance, moving flag and target index are
                                                                // updated only when a task was issued. If the marker
                                                                // was rejected, RobberACurrentValualabe still holds
                                                                // the previous target.
                                                                RobberA_DistanceToTarget = distance_Marker_Robber;
                                                                RobberAMovingToLoot = true;
                                                                RobberACurrentValualabe = NearestId;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (GetDistance_VDIST2(RobberA.Position, RobberA_RobberMarker, ">=", 5f))
                                                    {
                                                        RobberA_RobberMarker = new Vector3(0f, 0f, 0f);
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                    #endregion
                                }





                            }

                            #region Check if they can start looting

                            // The arrival check runs on every call, not only when the move timer
                            // fires. A robber standing within 1.25 units of its marker therefore
                            // starts at once.
                            if (!RobberARobbing)
                            {
                                if (GetDistance_VDIST2(RobberA.Position, RobberA_RobberMarker, "<", 1.25f))
                                {
                                    // The target index is read before any test on it, so
                                    // RobberACurrentValualabe must already be a valid index once a
                                    // marker has been set near the robber.
                                    if (Crate_Valuables[RobberACurrentValualabe].LootType != LootType.GlassCut_Cabinet)
                                    {
                                        if (!Crate_Valuables[RobberACurrentValualabe].IsRobbed)
                                        {
                                            // Arriving on an unrobbed crate spends one LootLeft,
                                            // just as a player press does.
                                            LootLeft -= 1;
                                            // If another robber holds the same marker, that
                                            // robber's marker is zeroed. It can then no longer
                                            // arrive at this crate, and its next search skips the
                                            // crate because it is about to be flagged robbed.
                                            if (RobberA_RobberMarker == RobberB_RobberMarker)
                                            {
                                                RobberB_RobberMarker = new Vector3(0f, 0f, 0f);
                                            }
                                            if (RobberA_RobberMarker == RobberC_RobberMarker)
                                            {
                                                RobberC_RobberMarker = new Vector3(0f, 0f, 0f);
                                            }
                                            // The blip is dimmed and the crate flagged robbed
                                            // before RobCrate. From this call on, the player
                                            // search, the other robbers' searches and the blip
                                            // pass all skip it.
                                            Crate_Valuables[RobberACurrentValualabe].LootBlip.Alpha = 1;
                                            Crate_Valuables[RobberACurrentValualabe].IsRobbed = true;


                                            // RobCrate receives the robber as the actor plus the
                                            // crate's prop, position, rotation, type and index.
                                            // This is the same call shape used for the player.
                                            RobCrate(RobberA, Crate_Valuables[RobberACurrentValualabe].Loot, Crate_Valuables[RobberACurrentValualabe].Position, Crate_Valuables[RobberACurrentValualabe].Rotation, Crate_Valuables[RobberACurrentValualabe].LootType,RobberACurrentValualabe);

                                            #region Far away anim fix
                                            RobCrate(RobberA, Crate_Valuables[RobberACurrentValualabe].Loot, Crate_Valuables[RobberACurrentValualabe].Position, Crate_Valuables[RobberACurrentValualabe].Rotation, Crate_Valuables[RobberACurrentValualabe].LootType, RobberACurrentValualabe);
                                            #endregion
                                        }

                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }

                #endregion

                #region Robber B Check
                // Robber B runs the same targeting as robber A, with its own move timer, cutting
                // stage, marker, distance and target index.
                if (RobberB != null)
                {
                    if (RobberBNearLoot)
                    {
                        if (RobberB.Exists())
                        {
                            if (!RobberBRobbing)
                            {
                                if (RobberBMoveTimer <= Game.GameTime)
                                {
                                    // Robber B's retarget deadline is also pushed 1250 ms ahead
                                    // before its search.
                                    RobberBMoveTimer = Game.GameTime + 1250;
                                    if (!RobberBRobbing || RobberBCuttingStage == -1)
                                    {
                                        if (RobberBCuttingStage == -1)
                                        {
                                            RobberBCuttingStage = 0;
                                            RobberBRobbing = false;
                                        }

                                        #region Robber B
                                        if (RobberBCuttingStage < 1)
                                        {
                                            int NearestId = -1;
                                            float distance_Marker_Robber = 9999f;

                                            #region Find Nearest Robber B

                                            for (int i = 0; i < Crate_Valuables.Count; i++)
                                            {
                                                if (!Crate_Valuables[i].IsRobbed)
                                                {
                                                    if (GetDistance_VDIST2(RobberB.Position, Crate_Valuables[i].Position, "<", distance_Marker_Robber))
                                                    {
                                                        distance_Marker_Robber = GetDistance(RobberB.Position, Crate_Valuables[i].Position);
                                                        NearestId = i;
                                                    }
                                                }
                                            }
                                            #endregion
                                            RobberB_LastTargetId = NearestId;
                                            #region Robber B moving to nearest robber
                                            if (NearestId != -1)
                                            {
                                                if (!Crate_Valuables[NearestId].IsRobbed)
                                                {
                                                    if (Crate_Valuables[NearestId].LootType != LootType.GlassCut_Cabinet)
                                                    {
                                                        if (!RobberB.IsWalking && !RobberB.IsSprinting && !RobberB.IsRunning)
                                                        {
                                                            // Robber B's marker comes from GetLootOffset and
                                                            // must lie more than 10 units from the origin before
                                                            // a task is issued.
                                                            RobberB_RobberMarker = GetLootOffset(NearestId);
                                                            if (RobberB_RobberMarker.DistanceTo(new Vector3(0, 0, 0)) > 10)
                                                            {
                                                                // As for robber A, an exactly unchanged distance
                                                                // switches robber B from the navmesh to a straight
                                                                // walk facing the Loot heading.
                                                                if (RobberB_DistanceToTarget == distance_Marker_Robber)
                                                                {
                                                                    Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, RobberB, RobberB_RobberMarker.X, RobberB_RobberMarker.Y, RobberB_RobberMarker.Z, 10f, -1, Crate_Valuables[NearestId].Loot.Heading, 0f);

                                                                }
                                                                else
                                                                {
                                                                    Vector3 RobberPos = RobberB_RobberMarker;
                                                                    Function.Call(Hash.TASK_FOLLOW_NAV_MESH_TO_COORD, RobberB, RobberPos.X, RobberPos.Y, RobberPos.Z, 30f, 20000, 0.1f, 1 << 9, 0);
                                                                }
                                                                RobberB_DistanceToTarget = distance_Marker_Robber;
                                                                RobberBMovingToLoot = true;
                                                                RobberBCurrentValualabe = NearestId;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (GetDistance_VDIST2(RobberB.Position, RobberB_RobberMarker, ">=", 5f))
                                                    {
                                                        RobberB_RobberMarker = new Vector3(0f, 0f, 0f);
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                        #endregion
                                    }
                                }

                            }

                            #region Check if B can start looting
                            // Robber B's arrival check runs every call, with the same 1.25-unit
                            // radius and the same glass-cut exclusion.
                            if (!RobberBRobbing)
                            {
                                if (GetDistance_VDIST2(RobberB.Position, RobberB_RobberMarker, "<", 1.25f))
                                {
                                    if (Crate_Valuables[RobberBCurrentValualabe].LootType != LootType.GlassCut_Cabinet)
                                    {
                                        if (!Crate_Valuables[RobberBCurrentValualabe].IsRobbed)
                                        {
                                            // Robber B's start spends one LootLeft and zeroes any
                                            // matching marker of A or C before flagging the crate
                                            // robbed.
                                            LootLeft -= 1;


                                            
                                            if (RobberB_RobberMarker == RobberA_RobberMarker)
                                            {
                                                RobberA_RobberMarker = new Vector3(0f, 0f, 0f);
                                            }
                                            if (RobberB_RobberMarker == RobberC_RobberMarker)
                                            {
                                                RobberC_RobberMarker = new Vector3(0f, 0f, 0f);
                                            }




                                            Crate_Valuables[RobberBCurrentValualabe].LootBlip.Alpha = 1;
                                            Crate_Valuables[RobberBCurrentValualabe].IsRobbed = true;


                                            RobCrate(RobberB, Crate_Valuables[RobberBCurrentValualabe].Loot, Crate_Valuables[RobberBCurrentValualabe].Position, Crate_Valuables[RobberBCurrentValualabe].Rotation, Crate_Valuables[RobberBCurrentValualabe].LootType,RobberBCurrentValualabe);

                                            #region Far away anim fix
                                            RobCrate(RobberB, Crate_Valuables[RobberBCurrentValualabe].Loot, Crate_Valuables[RobberBCurrentValualabe].Position, Crate_Valuables[RobberBCurrentValualabe].Rotation, Crate_Valuables[RobberBCurrentValualabe].LootType, RobberBCurrentValualabe);
                                            #endregion
                                        }

                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
                #endregion

                #region Robber C Check
                // Robber C runs the same targeting as robber A, with its own move timer, cutting
                // stage, marker, distance and target index.
                if (RobberC != null)
                {
                    if (RobberCNearLoot)
                    {
                        if (RobberC.Exists())
                        {
                            if (!RobberCRobbing)
                            {
                                if (RobberCMoveTimer <= Game.GameTime)
                                {
                                    // Robber C's retarget deadline is also pushed 1250 ms ahead
                                    // before its search.
                                    RobberCMoveTimer = Game.GameTime + 1250;

                                    if (!RobberCRobbing || RobberCCuttingStage == -1)
                                    {
                                        if (RobberCCuttingStage == -1)
                                        {
                                            RobberCCuttingStage = 0;
                                            RobberCRobbing = false;
                                        }

                                        #region RobberC
                                        if (RobberCCuttingStage < 1)
                                        {
                                            int NearestId = -1;
                                            float distance_Marker_Robber = 9999f;

                                            #region Find Nearest Robber c

                                            for (int i = 0; i < Crate_Valuables.Count; i++)
                                            {
                                                if (!Crate_Valuables[i].IsRobbed)
                                                {
                                                    if (GetDistance_VDIST2(RobberC.Position, Crate_Valuables[i].Position, "<", distance_Marker_Robber))
                                                    {
                                                        distance_Marker_Robber = GetDistance(RobberC.Position, Crate_Valuables[i].Position);
                                                        NearestId = i;
                                                    }
                                                }
                                            }

                                            #endregion
                                            RobberC_LastTargetId = NearestId;
                                            #region Robber C moving to nearest robber
                                            if (NearestId != -1)
                                            {
                                                if (!Crate_Valuables[NearestId].IsRobbed)
                                                {
                                                    if (Crate_Valuables[NearestId].LootType != LootType.GlassCut_Cabinet)
                                                    {
                                                        if (!RobberC.IsWalking && !RobberC.IsSprinting && !RobberC.IsRunning)
                                                        {
                                                            // Robber C's marker is validated against the 10-unit
                                                            // origin check before any task is given.
                                                            RobberC_RobberMarker = GetLootOffset(NearestId);

                                                            if (RobberC_RobberMarker.DistanceTo(new Vector3(0, 0, 0)) > 10)
                                                            {
                                                                // As for the other robbers, an exactly unchanged
                                                                // distance switches robber C from the navmesh to a
                                                                // straight walk facing the Loot heading.
                                                                if (RobberC_DistanceToTarget == distance_Marker_Robber)
                                                                {

                                                                    Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, RobberC, RobberC_RobberMarker.X, RobberC_RobberMarker.Y, RobberC_RobberMarker.Z, 10f, -1, Crate_Valuables[NearestId].Loot.Heading, 0f);

                                                                }
                                                                else
                                                                {
                                                                    Vector3 RobberPos = RobberC_RobberMarker;
                                                                    Function.Call(Hash.TASK_FOLLOW_NAV_MESH_TO_COORD, RobberC, RobberPos.X, RobberPos.Y, RobberPos.Z, 30f, 20000, 0.1f, 1 << 9, 0);

                                                                }
                                                                RobberC_DistanceToTarget = distance_Marker_Robber;
                                                                RobberCMovingToLoot = true;
                                                                RobberCCurrentValualabe = NearestId;

                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (GetDistance_VDIST2(RobberC.Position, RobberC_RobberMarker, ">=", 5f))
                                                    {
                                                        RobberC_RobberMarker = new Vector3(0, 0, 0);
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                        #endregion
                                    }
                                }

                            }
                            #region Check if C can start looting
                            // Robber C's arrival check runs every call and needs
                            // RobberCCurrentValualabe to index a crate in the list.
                            if (!RobberCRobbing)
                            {
                                if (GetDistance_VDIST2(RobberC.Position, RobberC_RobberMarker, "<", 1.25f))
                                {
                                    if (Crate_Valuables[RobberCCurrentValualabe].LootType != LootType.GlassCut_Cabinet)
                                    {

                                        if (!Crate_Valuables[RobberCCurrentValualabe].IsRobbed)
                                        {
                                            // Robber C's start spends one LootLeft and zeroes any
                                            // matching marker of A or B before flagging the crate
                                            // robbed.
                                            LootLeft -= 1;
                                            if (RobberC_RobberMarker == RobberA_RobberMarker)
                                            {
                                                RobberA_RobberMarker = new Vector3(0f, 0f, 0f);
                                            }
                                            if (RobberC_RobberMarker == RobberB_RobberMarker)
                                            {
                                                RobberB_RobberMarker = new Vector3(0f, 0f, 0f);
                                                GTA.UI.Notification.Show("Remove Robber B marker 6", false);
                                            }
                                            Crate_Valuables[RobberCCurrentValualabe].LootBlip.Alpha = 1;
                                            Crate_Valuables[RobberCCurrentValualabe].IsRobbed = true;


                                            RobCrate(RobberC, Crate_Valuables[RobberCCurrentValualabe].Loot, Crate_Valuables[RobberCCurrentValualabe].Position, Crate_Valuables[RobberCCurrentValualabe].Rotation, Crate_Valuables[RobberCCurrentValualabe].LootType, RobberCCurrentValualabe);


                                            #region Far away anim fix
                                            RobCrate(RobberC, Crate_Valuables[RobberCCurrentValualabe].Loot, Crate_Valuables[RobberCCurrentValualabe].Position, Crate_Valuables[RobberCCurrentValualabe].Rotation, Crate_Valuables[RobberCCurrentValualabe].LootType, RobberCCurrentValualabe);
                                            #endregion
                                        }
                                    }
                                }
                            }
                            #endregion
                        }

                    }
                }
                #endregion
                #endregion

                #endregion

            }
            #endregion



            #region Robbers Other Shit
            // This section runs whether or not crates exist and handles only robber A.
            if (RobberA != null)
            {
                if (RobberA.Exists())
                {

                    // A living robber A that is more than 50 units from the player is moved to a
                    // point 3 units around the player. The check repeats each call, so robber A
                    // never stays farther than that for longer than one call.
                    if (GetDistance_VDIST2(RobberA.Position, Game.Player.Character.Position, ">", 50f))
                    {
                        if (RobberA.IsAlive)
                        {
                            RobberA.Position = Game.Player.Character.Position.Around(3f);
                        }
                    }


                    // With no loot left and robber A outside the group, it is regrouped and armed
                    // as in the earlier block. This block skips the robbing-flag check that the
                    // earlier one applies.
                    if (LootLeft <= 0 && !Function.Call<bool>(Hash.IS_PED_GROUP_MEMBER, RobberA.Handle, playerGroup))
                    {
                        if (RobberA != null)
                        {
                            RobberA.Task.ClearAll();
                            Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, RobberA, Game.Player.Character.PedGroup);
                            Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, RobberA, 100);
                            RobberA.Weapons.Give(WeaponHash.PistolMk2, 9999, true, true);
                        }
                    }
                }
            }
            #endregion
            #endregion

        }

    }

}
