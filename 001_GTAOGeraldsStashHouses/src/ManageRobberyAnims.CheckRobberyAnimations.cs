/*
 * Steps the looting animations forward by one call: up to three robber peds emptying loot through
 * synchronized scenes and, while PlayingAnim is set, the player's three-number safe-cracking
 * minigame or tap-to-grab trolley looting. All state lives in static fields of the partial
 * ManageRobberyAnims class, so each call picks up the flags, counters, props and scene handles
 * that the previous call left behind. Progress is read from synchronized scene phases, which reach
 * 1 when a clip ends, and from per-call counters, so timing depends on how often the caller
 * invokes the method. Some branches block inside the call with Script.Wait until a movie, render
 * target or exit clip is ready.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System;

namespace GTAO_GeraldsStashHouses
{
	public partial class ManageRobberyAnims : Script
	{
		/// <summary>
		/// Returns nothing and works only on static state. The three robber sections are
		/// independent of each other and run before the player section, so several robbers can
		/// advance in the same call. In the player section at most one CurrentType branch matches,
		/// because no branch assigns CurrentType. Several safe-branch paths return early on input
		/// or on a missing render id, and those returns skip the RobTimer increment at the very
		/// end.
		/// </summary>
		public static void CheckRobberyAnimations()
		{
			// Robber A is handled only while RobberARobbing is set. The finishing block further
			// down clears that flag, so once robber A's scene has ended this section does nothing
			// until other code starts a new robbery and sets the flag again.
			if (RobberARobbing)
			{
				// Guards every use of RobberA below. When the ped is gone but the flag is still
				// set, the section is skipped, and the flag, props and marker stay as they are
				// because the cleanup block sits inside this check.
				if (RobberA != null)
				{
					// Only loot types declared before CP_Safe in the LootType enum are animated
					// here. A robber assigned CP_Safe or any later value passes through untouched,
					// and RobberARobbing stays set for it.
					if (RobberACurrentType < LootType.CP_Safe)
					{
						// A synchronized scene phase runs from 0 to 1, so this block covers the
						// whole of robber A's grab clip. At a phase of exactly 1 both this block
						// and the finishing block below run in the same call.
						if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberASyncScene) <= 1f)
						{
							// Every step inside this check runs once per call while the held prop
							// exists. If the prop is null, the counter stops advancing, so the
							// payout at 40 and the prop swap at 50 are never reached for that
							// scene.
							if (RobberA_HoldingLootProp != null)
							{
								// Opacity is forced to full each call during the grab.
								RobberA.Opacity = 255;
								// The crate entry at index RobberACurrentValualabe is marked
								// robbed on every call of the grab rather than once. The index
								// must point inside Crate_Valuables whenever robber A is grabbing.
								Crate_Valuables[RobberACurrentValualabe].IsRobbed = true;
								RobberAMovingToLoot = false;
								// RobberA_CashGrabTimer counts grab calls, not time. It drives the
								// hide-and-pay point at 40 and the prop swap at 50 below, and it
								// is set back to 0 only at 50.
								RobberA_CashGrabTimer++;
								// The prop is re-attached to the left-hand bone with zero offset
								// and rotation on each call, and its trolley clip is replayed on
								// robber A's scene, so the prop moves with the hand for the whole
								// grab.
								Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, RobberA_HoldingLootProp, RobberA, RobberA.Bones[Bone.PHLeftHand].Index, 0f, 0f, 0f, 0f, 0f, 0f, false, false, false, false, 0, true);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA_HoldingLootProp, RobberASyncScene, "cash_grab_trolley", "anim@heists@ornate_bank@cash_trolley", 1f, -1f, 0, 1148846080);
							}
							// Count 40 is the payout point. The held prop is hidden and
							// CalculatePay credits robber A for its current loot type. Because the
							// counter resets at 50, payout repeats every 50 counted calls: a grab
							// that counts 200 calls pays at 40, 90, 140 and 190, which is four
							// times.
							if (RobberA_CashGrabTimer == 40 && RobberA_HoldingLootProp != null)
							{
								RobberA_HoldingLootProp.IsVisible = false;
								CalculatePay(RobberA, RobberACurrentType);
							}
							// At count 50 the old prop is deleted and a new one of the loot type's
							// model takes its place, then the counter restarts at 0.
							// RobberA_HoldingLootProp is used here without its own null check, so
							// it must still exist when the counter reaches 50.
							if (RobberA_CashGrabTimer == 50)
							{
								RobberA_HoldingLootProp.Delete();
								// The cash pile is the default model. It stays in use for any loot
								// type that does not match one of the three trolley checks below.
								Model model = new Model("ch_prop_20dollar_pile_01a");
								if (RobberACurrentType == LootType.Trolly_Cash)
								{
									model = new Model("ch_prop_20dollar_pile_01a");
									// Model.Request with a 250 ms timeout asks the game to load
									// the model and waits up to that long, so the prop created
									// below normally has its model ready.
									model.Request(250);
								}
								if (RobberACurrentType == LootType.Trolly_Gold)
								{
									model = new Model("ch_prop_gold_bar_01a");
									model.Request(250);
								}
								if (RobberACurrentType == LootType.Trolly_Diamonds)
								{
									model = new Model("ch_prop_vault_dimaondbox_01a");
									model.Request(250);
								}
								// The replacement is spawned at robber A's position with zero
								// rotation and is then frozen, made non-colliding and invincible,
								// so it cannot fall, push the ped or be destroyed before the
								// attach call fixes it to the hand.
								RobberA_HoldingLootProp = World.CreateProp(model, RobberA.Position, default(Vector3), false, false);
								RobberA_HoldingLootProp.IsPositionFrozen = true;
								RobberA_HoldingLootProp.IsCollisionEnabled = false;
								RobberA_HoldingLootProp.IsInvincible = true;
								// Only the script's hold on the model is released here. The prop
								// created above keeps existing.
								model.MarkAsNoLongerNeeded();
								// The new prop gets the same left-hand attachment and the same
								// trolley clip as in the per-call block above, so the swap is not
								// visible in the animation.
								Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, RobberA_HoldingLootProp, RobberA, RobberA.Bones[Bone.PHLeftHand].Index, 0f, 0f, 0f, 0f, 0f, 0f, false, false, false, false, 0, true);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberA_HoldingLootProp, RobberASyncScene, "cash_grab_trolley", "anim@heists@ornate_bank@cash_trolley", 1f, -1f, 0, 1148846080);
								// Resetting to 0 starts the next 50-call cycle, so the
								// hide-and-pay step at 40 can fire again.
								RobberA_CashGrabTimer = 0;
							}
						}
						// When the grab clip has finished, robber A's held prop and bag are
						// deleted, the robber marker is set to the zero vector, the robbing flag
						// is cleared and all of the ped's tasks are cleared so it is free for new
						// orders. In this method, this is the only place RobberARobbing is
						// cleared.
						if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberASyncScene) >= 1f)
						{
							if (RobberA_HoldingLootProp != null)
							{
								RobberA_HoldingLootProp.Delete();
							}
							if (RobberA_bagProp != null)
							{
								RobberA_bagProp.Delete();
							}
							RobberA_RobberMarker = new Vector3(0f, 0f, 0f);
							RobberARobbing = false;
							// ClearAll runs last, after both props are gone, so nothing is left
							// attached to a ped whose scene task has just been dropped.
							RobberA.Task.ClearAll();
						}
					}
				}
			}
			// Robber B repeats robber A's steps with its own flag, scene handle, held prop, bag,
			// counter, crate index and marker. A change to one robber's section usually needs the
			// same change in the other two.
			if (RobberBRobbing)
			{
				if (RobberB != null)
				{
					// As for robber A, only loot types ordered before CP_Safe are animated. A safe
					// type leaves RobberBRobbing set and this section idle.
					if (RobberBCurrentType < LootType.CP_Safe)
					{
						if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberBSyncScene) <= 1f)
						{
							// Each call with a held prop marks robber B's crate entry as robbed,
							// drops the moving-to-loot state, advances RobberB_CashGrabTimer and
							// re-binds the prop to the left hand and the trolley clip on
							// RobberBSyncScene.
							if (RobberB_HoldingLootProp != null)
							{
								RobberB.Opacity = 255;
								Crate_Valuables[RobberBCurrentValualabe].IsRobbed = true;
								RobberBMovingToLoot = false;
								RobberB_CashGrabTimer++;
								Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, RobberB_HoldingLootProp, RobberB, RobberB.Bones[Bone.PHLeftHand].Index, 0f, 0f, 0f, 0f, 0f, 0f, false, false, false, false, 0, true);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB_HoldingLootProp, RobberBSyncScene, "cash_grab_trolley", "anim@heists@ornate_bank@cash_trolley", 1f, -1f, 0, 1148846080);
							}
							// Robber B is paid at count 40 of each 50-call cycle, the same
							// schedule as robber A. Robber B's own loot type decides what
							// CalculatePay credits.
							if (RobberB_CashGrabTimer == 40 && RobberB_HoldingLootProp != null)
							{
								RobberB_HoldingLootProp.IsVisible = false;
								CalculatePay(RobberB, RobberBCurrentType);
							}
							// At 50 robber B's prop is rebuilt from the model for its loot type,
							// with the cash pile as the default, and the counter returns to 0.
							if (RobberB_CashGrabTimer == 50)
							{
								RobberB_HoldingLootProp.Delete();
								Model model = new Model("ch_prop_20dollar_pile_01a");
								if (RobberBCurrentType == LootType.Trolly_Cash)
								{
									model = new Model("ch_prop_20dollar_pile_01a");
									model.Request(250);
								}
								if (RobberBCurrentType == LootType.Trolly_Gold)
								{
									model = new Model("ch_prop_gold_bar_01a");
									model.Request(250);
								}
								if (RobberBCurrentType == LootType.Trolly_Diamonds)
								{
									model = new Model("ch_prop_vault_dimaondbox_01a");
									model.Request(250);
								}
								// As for robber A, the spawned prop is frozen, without collision
								// and invincible until the attach call fixes it to the hand.
								RobberB_HoldingLootProp = World.CreateProp(model, RobberB.Position, default(Vector3), false, false);
								RobberB_HoldingLootProp.IsPositionFrozen = true;
								RobberB_HoldingLootProp.IsCollisionEnabled = false;
								RobberB_HoldingLootProp.IsInvincible = true;
								model.MarkAsNoLongerNeeded();
								Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, RobberB_HoldingLootProp, RobberB, RobberB.Bones[Bone.PHLeftHand].Index, 0f, 0f, 0f, 0f, 0f, 0f, false, false, false, false, 0, true);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberB_HoldingLootProp, RobberBSyncScene, "cash_grab_trolley", "anim@heists@ornate_bank@cash_trolley", 1f, -1f, 0, 1148846080);
								RobberB_CashGrabTimer = 0;
							}
						}
						// End of robber B's grab clip: props removed, marker zeroed, flag cleared
						// and tasks dropped, mirroring robber A's cleanup.
						if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberBSyncScene) >= 1f)
						{
							if (RobberB_HoldingLootProp != null)
							{
								RobberB_HoldingLootProp.Delete();
							}
							if (RobberB_bagProp != null)
							{
								RobberB_bagProp.Delete();
							}
							RobberB_RobberMarker = new Vector3(0f, 0f, 0f);
							RobberBRobbing = false;
							RobberB.Task.ClearAll();
						}
					}
				}
			}
			// Robber C repeats the same steps. The one difference is that its held prop is rotated
			// to (90, 90, 0) on every call before it is attached.
			if (RobberCRobbing)
			{
				if (RobberC != null)
				{
					// Loot types at or after CP_Safe in the enum are not animated for robber C
					// either.
					if (RobberCCurrentType < LootType.CP_Safe)
					{
						if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberCSyncScene) <= 1f)
						{
							if (RobberC_HoldingLootProp != null)
							{
								RobberC.Opacity = 255;
								Crate_Valuables[RobberCCurrentValualabe].IsRobbed = true;
								RobberCMovingToLoot = false;
								RobberC_CashGrabTimer++;
								// Only robber C sets this rotation before attaching. The attach
								// call that follows still uses zero offset and zero rotation
								// relative to the left-hand bone, as for the other robbers.
								RobberC_HoldingLootProp.Rotation = new Vector3(90f, 90f, 0f);
								Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, RobberC_HoldingLootProp, RobberC, RobberC.Bones[Bone.PHLeftHand].Index, 0f, 0f, 0f, 0f, 0f, 0f, false, false, false, false, 0, true);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC_HoldingLootProp, RobberCSyncScene, "cash_grab_trolley", "anim@heists@ornate_bank@cash_trolley", 1f, -1f, 0, 1148846080);
							}
							// Robber C is paid at count 40 of each 50-call cycle for
							// RobberCCurrentType.
							if (RobberC_CashGrabTimer == 40 && RobberC_HoldingLootProp != null)
							{
								RobberC_HoldingLootProp.IsVisible = false;
								CalculatePay(RobberC, RobberCCurrentType);
							}
							// At count 50 robber C's prop is rebuilt by loot type and the count
							// restarts at 0. The rebuilt prop is not given the (90, 90, 0)
							// rotation until the per-call block runs again on the next call.
							if (RobberC_CashGrabTimer == 50)
							{
								RobberC_HoldingLootProp.Delete();
								Model model = new Model("ch_prop_20dollar_pile_01a");
								if (RobberCCurrentType == LootType.Trolly_Cash)
								{
									model = new Model("ch_prop_20dollar_pile_01a");
									model.Request(250);
								}
								if (RobberCCurrentType == LootType.Trolly_Gold)
								{
									model = new Model("ch_prop_gold_bar_01a");
									model.Request(250);
								}
								if (RobberCCurrentType == LootType.Trolly_Diamonds)
								{
									model = new Model("ch_prop_vault_dimaondbox_01a");
									model.Request(250);
								}
								RobberC_HoldingLootProp = World.CreateProp(model, RobberC.Position, default(Vector3), false, false);
								RobberC_HoldingLootProp.IsPositionFrozen = true;
								RobberC_HoldingLootProp.IsCollisionEnabled = false;
								RobberC_HoldingLootProp.IsInvincible = true;
								model.MarkAsNoLongerNeeded();
								Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, RobberC_HoldingLootProp, RobberC, RobberC.Bones[Bone.PHLeftHand].Index, 0f, 0f, 0f, 0f, 0f, 0f, false, false, false, false, 0, true);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, RobberC_HoldingLootProp, RobberCSyncScene, "cash_grab_trolley", "anim@heists@ornate_bank@cash_trolley", 1f, -1f, 0, 1148846080);
								RobberC_CashGrabTimer = 0;
							}
						}
						// Cleanup when robber C's clip ends. After this, RobberCRobbing is false
						// and the section stays idle.
						if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, RobberCSyncScene) >= 1f)
						{
							if (RobberC_HoldingLootProp != null)
							{
								RobberC_HoldingLootProp.Delete();
							}
							if (RobberC_bagProp != null)
							{
								RobberC_bagProp.Delete();
							}
							RobberC_RobberMarker = new Vector3(0f, 0f, 0f);
							RobberCRobbing = false;
							RobberC.Task.ClearAll();
						}
					}
				}
			}
			// The player's own looting runs only while PlayingAnim is set. The branch is picked by
			// CurrentType. The three safe branches share one structure and differ in render target
			// name, numeric link id, valuables model and clip names. The trolley branch covers
			// cash, gold, diamonds and coke.
			if (PlayingAnim)
			{
				// CP_Safe branch. Each call loads the display movie, handles quitting, turning the
				// dials, checking the code and the result clips, and then draws the three numbers
				// onto the safe's render target.
				if (CurrentType == LootType.CP_Safe)
				{
					// The movie is requested on every call and its handle is stored. The loop then
					// holds this script, waiting one millisecond at a time and requesting again,
					// until the movie reports loaded, so nothing below runs with an unloaded
					// handle.
					SafeDisplayScaleform = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "DIGITAL_SAFE_DISPLAY");
					while (!Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform))
					{
						Script.Wait(1);
						SafeDisplayScaleform = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "DIGITAL_SAFE_DISPLAY");
						if (ShowCrackSafeMSGsDebug)
						{
							drawText("Attempting to Load Scaleform Movie 'DIGITAL_SAFE_DISPLAY'", 0.1f, 0.25f, 0.5f, 255, 255, 255);
						}
					}
					if (ShowCrackSafeMSGsDebug)
					{
						drawText("Showing Scaleform? " + ShowingSafeScaleform + " | LKoaded Scaleform? " + Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform), 0.1f, 0.1f, 0.5f, 255, 255, 255);
					}
					// All minigame handling needs ShowingSafeScaleform. In this method it is
					// cleared by the quit branch and by the final-animation block. When it is
					// false, the CP_Safe branch does nothing except load the movie.
					if (ShowingSafeScaleform)
					{
						// Fallback readout: when the movie reports not loaded, the three dial
						// values are drawn as plain screen text over a dark timer-bar sprite.
						if (!Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform))
						{
							// Each dial value is a float. The int cast truncates it, and values
							// under 10 get a leading zero, so 7.4 shows as 07, 12.9 as 12 and 0 as
							// 00.
							string text = ((int)InputedNumber1).ToString();
							if (InputedNumber1 < 10f)
							{
								string str = "0";
								int num = (int)InputedNumber1;
								text = str + num.ToString();
							}
							string text2 = ((int)InputedNumber2).ToString();
							if (InputedNumber2 < 10f)
							{
								string str2 = "0";
								int num = (int)InputedNumber2;
								text2 = str2 + num.ToString();
							}
							string text3 = ((int)InputedNumber3).ToString();
							if (InputedNumber3 < 10f)
							{
								string str3 = "0";
								int num = (int)InputedNumber3;
								text3 = str3 + num.ToString();
							}
							drawText(text + "   |   " + text2 + "   |   " + text3, 0.48f, 0.68f, 0.65f, 255, 255, 255);
							drawSprite2("timerbars", "all_black_bg", 0.5f, 0.7f, 0.2f, 0.1f, 255, 255, 255, 130);
						}
						// Context quits the safe. LootLeft goes up by one, a new code is rolled
						// unless UseSetSafeCode keeps the configured one, and every dial,
						// selection and result flag returns to its start value before the exit
						// clip plays.
						if (Game.IsControlJustPressed(GTA.Control.Context))
						{
							if (ShowingSafeScaleform)
							{
								PlayingAnim = false;
								LootLeft += 1;
								Random random = new Random();
								if (!UseSetSafeCode)
								{
									// Random.Next(1, 99) returns 1 to 98, so a rolled digit is
									// never 0 or 99, although the dial itself runs from 0 to 99.
									CodeNumber1 = random.Next(1, 99);
									CodeNumber2 = random.Next(1, 99);
									CodeNumber3 = random.Next(1, 99);
								}
								PlayingSafeFinalAnim = false;
								PlayingSafeFinalAnim = false;
								GotIncorrectSafeCode = false;
								GotCorrectSafeCode = false;
								PlayingIdle = false;
								ReadyForCode = false;
								SelectedNum = 0;
								InputedNumber1 = 0f;
								InputedNumber2 = 0f;
								InputedNumber3 = 0f;
								ShowingSafeScaleform = false;
								// The player is switched to unarmed before the exit scene binds
								// the player ped.
								GTA.Game.Player.Character.Weapons.Select(WeaponHash.Unarmed);
								// Any valuables prop left from a correct code is deleted before
								// leaving.
								if (SafeValuables != null)
								{
									SafeValuables.Delete();
								}
								// Exit scene. A synchronized scene is created at the safe's own
								// position, an offset of zero, with the safe's heading, and the
								// safe, the bag and the player are bound to the exit clips of the
								// same dictionary. Every safe clip below is started in the same
								// way, with only the clip names changing.
								string animDict = "anim@scripted@heist@ig15_safe_crack@male@";
								LoadDict(animDict);
								Vector3 rotation = Safe.Rotation;
								Vector3 offsetPosition = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
								SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition.X, offsetPosition.Y, offsetPosition.Z, 0.0, 0.0, rotation.Z, 2);
								Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition.X, offsetPosition.Y, offsetPosition.Z, 0.0, 0.0, rotation.Z, true);
								// LoadDict is called inline for each bound entity and its result
								// is passed as the dictionary argument, so the dictionary load is
								// asked for again right before each clip is bound.
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "exit_safe", LoadDict(animDict), 1000.0, -8f, -8f, rotation.Z + 180f, 1148846080, 0);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "exit_bag", LoadDict(animDict), 1000.0, -8f, -8f, rotation.Z + 180f, 1148846080, 0);
								// The player is both tasked into the scene and given the entity
								// anim, in the same way as the safe and the bag.
								Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict), "exit_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "exit_player", LoadDict(animDict), 1000.0, -8f, -8f, rotation.Z + 180f, 1148846080, 0);
								// Script.Wait(1000) holds this script for about a second inside
								// the call so the exit clip can play. Nothing else in this script
								// runs in the meantime, including the robber sections on later
								// calls.
								Script.Wait(1000);
								GTA.Game.Player.Character.Weapons.Select(WeaponHash.Unarmed);
								Ped character = GTA.Game.Player.Character;
								// SetBagOn runs before the scene bag prop is deleted. bagProp is
								// then set to null, so the null checks elsewhere in this method
								// skip it until a new bag prop is assigned.
								SetBagOn();
								GTA.Game.Player.Character.Task.ClearAllImmediately();
								if (bagProp != null)
								{
									bagProp.Delete();
									bagProp.MarkAsNoLongerNeeded();
									bagProp = null;
								}
								// The flags are cleared again after the wait, this time including
								// FinishedSafeAnimations. In this method that flag is reset only
								// here, so the next time this safe is opened, play begins from the
								// ready-for-intro state.
								ReadyForCode = false;
								ShowingSafeScaleform = false;
								GotIncorrectSafeCode = false;
								GotCorrectSafeCode = false;
								PlayingSafeFinalAnim = false;
								FinishedSafeAnimations = false;
								PlayingIdle = false;
								Script.Wait(1);
							}
						}
						// Checked again because the quit branch above clears ShowingSafeScaleform
						// within the same call. After a quit the rest of the minigame is skipped
						// for this call.
						if (ShowingSafeScaleform)
						{
							ShowSafeButtons();
							// Help text is shown every call while the minigame is open. It appears
							// only for the frame it is drawn in, so it must be repeated.
							DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to Quit, ~INPUT_ATTACK~ to Check Code");
							// These two loops hold the script until the safe_01a render target is
							// registered and then linked, retrying after each one-millisecond
							// wait. They have no limit, so a target that never registers keeps the
							// script waiting here.
							while (!Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, "safe_01a"))
							{
								Script.Wait(1);
								Function.Call(Hash.REGISTER_NAMED_RENDERTARGET, "safe_01a", 0);
							}
							while (!Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_LINKED, 1098122770u))
							{
								Script.Wait(1);
								Function.Call(Hash.LINK_NAMED_RENDERTARGET, 1098122770u);
							}
							// Local_26709f_8 receives the render id of safe_01a. A value of -1 is
							// handled further down by calling EnsureSafeObject and returning.
							Local_26709f_8 = Function.Call<int>(Hash.GET_NAMED_RENDERTARGET_RENDER_ID, "safe_01a");
							if (ShowCrackSafeMSGsDebug)
							{
								drawText("Safe Reg? " + Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, "safe_01a"), 0.1f, 0.15f, 0.5f, 255, 255, 255);
								drawText("Safe Link? " + Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_LINKED, 1098122770u), 0.1f, 0.25f, 0.5f, 255, 255, 255);
								drawText("FinishedSafeAnimations " + FinishedSafeAnimations, 0.1f, 0.3f, 0.5f, 255, 255, 255);
								drawText("ReadyForCode " + ReadyForCode, 0.1f, 0.35f, 0.5f, 255, 255, 255);
							}
							// Once the final success clip has completed, FinishedSafeAnimations
							// stays true, and all dial input, code checks and drawing below are
							// skipped.
							if (!FinishedSafeAnimations)
							{
								// A disabled control action stays disabled only for the current
								// frame, so it is disabled again on every call while the minigame
								// runs.
								Function.Call(Hash.DISABLE_CONTROL_ACTION, 2, 27, true);
								bool flag = Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, "safe_01a");
								bool flag2 = Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_LINKED, 1098122770u);
								// ReadyForCode turns on the first time whatever clip SafeScene1
								// holds reaches its end, and it stays on until a quit or the final
								// block clears it. Dial input, code checks, the cursor and the
								// scaleform values all depend on it.
								if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f && !ReadyForCode)
								{
									ReadyForCode = true;
								}
								if (ShowCrackSafeMSGsDebug)
								{
									drawText("ScaleformLoaded " + Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform), 0.1f, 0.4f, 0.5f, 255, 255, 255);
								}
								// Input and drawing go ahead only with a loaded movie. After the
								// load loop above, that is normally already true.
								if (Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform))
								{
									if (ReadyForCode)
									{
										// Attack submits the code. Each dial float is truncated
										// and compared with its digit, so a dial reading 42.9
										// matches a code digit of 42. A full match takes the
										// door-open path and anything else takes the fail path.
										// Both clear PlayingIdle because a new scene replaces the
										// idle loop.
										if (Game.IsControlJustPressed(GTA.Control.Attack))
										{
											// All three digits must match. One wrong digit sends
											// the whole attempt to the fail path, with no
											// per-digit feedback apart from the tumbler sound
											// played while dialling.
											if (CodeNumber1 == (int)InputedNumber1 && CodeNumber2 == (int)InputedNumber2 && CodeNumber3 == (int)InputedNumber3)
											{
												if (SafeValuables != null)
												{
													SafeValuables.Delete();
												}
												// The valuables prop is created at the safe's
												// position with its heading, so the door-open and
												// success clips can carry it out of the safe. Any
												// earlier prop was deleted first, so only one exists
												// at a time.
												SafeValuables = World.CreateProp(RequestModel("h4_prop_h4_file_cylinder_01a"), Safe.Position, new Vector3(0f, 0f, Safe.Heading), false, false);
												GotIncorrectSafeCode = false;
												// GotCorrectSafeCode keeps the idle restart from
												// taking over while door_open plays. The success
												// step below waits for this clip to end.
												GotCorrectSafeCode = true;
												PlayingIdle = false;
												string animDict2 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict2);
												Vector3 rotation2 = Safe.Rotation;
												Vector3 offsetPosition2 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition2.X, offsetPosition2.Y, offsetPosition2.Z, 0.0, 0.0, rotation2.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition2.X, offsetPosition2.Y, offsetPosition2.Z, 0.0, 0.0, rotation2.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "door_open_safe", LoadDict(animDict2), 1000.0, -8f, -8f, rotation2.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "door_open_bag", LoadDict(animDict2), 1000.0, -8f, -8f, rotation2.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, SafeValuables, SafeScene1, "door_open_file_cylinder", LoadDict(animDict2), 1000.0, -8f, -8f, rotation2.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict2), "door_open_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "door_open_player", LoadDict(animDict2), 1000.0, -8f, -8f, rotation2.Z + 180f, 1148846080, 0);
											}
											else
											{
												// Fail path. GotIncorrectSafeCode blocks the idle
												// restart until the fail clip ends, and the dial
												// values are kept so the player can adjust them.
												GotIncorrectSafeCode = true;
												GotCorrectSafeCode = false;
												PlayingIdle = false;
												string animDict3 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict3);
												Vector3 rotation3 = Safe.Rotation;
												Vector3 offsetPosition3 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition3.X, offsetPosition3.Y, offsetPosition3.Z, 0.0, 0.0, rotation3.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition3.X, offsetPosition3.Y, offsetPosition3.Z, 0.0, 0.0, rotation3.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "fail_safe", LoadDict(animDict3), 1000.0, -8f, -8f, rotation3.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "fail_bag", LoadDict(animDict3), 1000.0, -8f, -8f, rotation3.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict3), "fail_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "fail_player", LoadDict(animDict3), 1000.0, -8f, -8f, rotation3.Z + 180f, 1148846080, 0);
											}
										}
										// Final step of a correct code. When the success clip
										// ends, the scene is rewound to phase 0 so later phase
										// checks on SafeScene1 do not read it as finished, the
										// props are removed, the dial state is reset, the bag goes
										// back on and PlayingAnim is cleared, which ends the
										// player section on later calls. The current crate is then
										// marked GotValuables.
										if (PlayingSafeFinalAnim)
										{
											if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, SafeScene1, 0f);
												// FinishedSafeAnimations now shuts off the whole
												// minigame block for this safe. PlayingSafeFinalAnim
												// is left true here and is reset by the quit branch.
												FinishedSafeAnimations = true;
												GotIncorrectSafeCode = false;
												if (SafeValuables != null)
												{
													SafeValuables.Delete();
												}
												if (bagProp != null)
												{
													bagProp.Delete();
													bagProp.MarkAsNoLongerNeeded();
													bagProp = null;
												}
												GotCorrectSafeCode = false;
												PlayingIdle = false;
												ReadyForCode = false;
												SelectedNum = 0;
												InputedNumber1 = 0f;
												InputedNumber2 = 0f;
												InputedNumber3 = 0f;
												ShowingSafeScaleform = false;
												GTA.Game.Player.Character.Weapons.Select(WeaponHash.Unarmed);
												Ped character2 = GTA.Game.Player.Character;
												SetBagOn();
												GTA.Game.Player.Character.Task.ClearAllImmediately();
												PlayingAnim = false;
												Notification.Show("Finish Final Anim");
												// CurrentLootTarget must index Crate_Valuables. The
												// flag set here is separate from IsRobbed, which the
												// success step set when the success clip started.
												Crate_Valuables[CurrentLootTarget].GotValuables = true;
											}
										}
										// This check runs after the final-animation check, so on
										// the call where door_open ends the success scene is
										// created here and the final check looks at it only on the
										// next call. The success step also marks the crate robbed
										// and pays.
										if (GotCorrectSafeCode)
										{
											if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												GotCorrectSafeCode = false;
												PlayingSafeFinalAnim = true;
												PlayingIdle = false;
												string animDict4 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict4);
												Vector3 rotation4 = Safe.Rotation;
												Vector3 offsetPosition4 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition4.X, offsetPosition4.Y, offsetPosition4.Z, 0.0, 0.0, rotation4.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition4.X, offsetPosition4.Y, offsetPosition4.Z, 0.0, 0.0, rotation4.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "success_with_metal_cylinder_safe", LoadDict(animDict4), 1000.0, -8f, -8f, rotation4.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "success_with_metal_cylinder_bag", LoadDict(animDict4), 1000.0, -8f, -8f, rotation4.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, SafeValuables, SafeScene1, "success_with_metal_cylinder_file_cylinder", LoadDict(animDict4), 1000.0, -8f, -8f, rotation4.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict4), "success_with_metal_cylinder_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "success_with_metal_cylinder_player", LoadDict(animDict4), 1000.0, -8f, -8f, rotation4.Z + 180f, 1148846080, 0);
												Crate_Valuables[CurrentLootTarget].IsRobbed = true;
												// With Heist_Average_Pay at 120000, the normal call
												// passes 3000 and 2000 to AddCash, and with
												// OverridePay set it passes 60000 and 96000. The
												// casts truncate, so 100000 / 60 gives 1666.
												if (!OverridePay)
												{
													AddCash(GTA.Game.Player.Character, (int)(Heist_Average_Pay / 40f), (int)(Heist_Average_Pay / 60f));
												}
												if (OverridePay)
												{
													AddCash(GTA.Game.Player.Character, (int)(Heist_Average_Pay / 2f), (int)(Heist_Average_Pay / 1.25f));
												}
											}
										}
										// When the fail clip ends, both result flags drop, which
										// lets the idle condition below start the idle loop on
										// this same call.
										if (GotIncorrectSafeCode)
										{
											if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												GotCorrectSafeCode = false;
												GotIncorrectSafeCode = false;
											}
										}
										// Idle restart. When no result or final clip is pending,
										// neither dial key is held and the current clip has ended,
										// a fresh idle scene is created and PlayingIdle is set.
										// Because a new one is created each time it ends, the idle
										// pose loops for as long as the dial is left alone.
										if (!GotCorrectSafeCode && !GotIncorrectSafeCode && !PlayingSafeFinalAnim && !Game.IsControlPressed(GTA.Control.PhoneUp) && !Game.IsControlPressed(GTA.Control.PhoneDown) && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
										{
											PlayingIdle = true;
											string animDict5 = "anim@scripted@heist@ig15_safe_crack@male@";
											LoadDict(animDict5);
											Vector3 rotation5 = Safe.Rotation;
											Vector3 offsetPosition5 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
											SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition5.X, offsetPosition5.Y, offsetPosition5.Z, 0.0, 0.0, rotation5.Z, 2);
											Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition5.X, offsetPosition5.Y, offsetPosition5.Z, 0.0, 0.0, rotation5.Z, true);
											Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "idle_safe", LoadDict(animDict5), 1000.0, -8f, -8f, rotation5.Z + 180f, 1148846080, 0);
											Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "idle_bag", LoadDict(animDict5), 1000.0, -8f, -8f, rotation5.Z + 180f, 1148846080, 0);
											Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict5), "idle_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
											Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "idle_player", LoadDict(animDict5), 1000.0, -8f, -8f, rotation5.Z + 180f, 1148846080, 0);
										}
										// Holding PhoneUp turns the selected number up by 0.15 per
										// call, wrapping from above 99 back to 0. Starting from 0
										// it takes about 661 calls to pass 99. Each whole number
										// stays for 6 or 7 calls, and the tumbler sound plays on
										// each of those calls while the truncated value equals
										// that digit of the code.
										if (Game.IsControlPressed(GTA.Control.PhoneUp))
										{
											if (SelectedNum == 0)
											{
												InputedNumber1 += 0.15f;
												if (InputedNumber1 > 99f)
												{
													InputedNumber1 = 0f;
												}
												// The audio banks are requested on every call before
												// the tumbler sound may play, so the sound does not
												// depend on any earlier load.
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber1 == CodeNumber1)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											// SelectedNum picks the dial: 0 is the first number, 1
											// the second and 2 the third. The left and right
											// controls below keep it within 0 to 2.
											if (SelectedNum == 1)
											{
												InputedNumber2 += 0.15f;
												if (InputedNumber2 > 99f)
												{
													InputedNumber2 = 0f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber2 == CodeNumber2)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (SelectedNum == 2)
											{
												InputedNumber3 += 0.15f;
												if (InputedNumber3 > 99f)
												{
													InputedNumber3 = 0f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber3 == CodeNumber3)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											// While the key is held and no idle is running, the
											// left-turn clip starts again each time the previous
											// clip has ended, so it plays back to back as long as
											// the key stays down.
											if (!PlayingIdle && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												string animDict6 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict6);
												Vector3 rotation6 = Safe.Rotation;
												Vector3 offsetPosition6 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition6.X, offsetPosition6.Y, offsetPosition6.Z, 0.0, 0.0, rotation6.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition6.X, offsetPosition6.Y, offsetPosition6.Z, 0.0, 0.0, rotation6.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_left_safe", LoadDict(animDict6), 1000.0, -8f, -8f, rotation6.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_left_bag", LoadDict(animDict6), 1000.0, -8f, -8f, rotation6.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict6), "input_safe_code_left_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_left_player", LoadDict(animDict6), 1000.0, -8f, -8f, rotation6.Z + 180f, 1148846080, 0);
											}
											// A running idle loop is cut off at once, without
											// waiting for its phase to reach 1. PlayingIdle is
											// cleared, so the block above handles the restarts
											// that follow.
											if (PlayingIdle)
											{
												PlayingIdle = false;
												string animDict7 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict7);
												Vector3 rotation7 = Safe.Rotation;
												Vector3 offsetPosition7 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition7.X, offsetPosition7.Y, offsetPosition7.Z, 0.0, 0.0, rotation7.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition7.X, offsetPosition7.Y, offsetPosition7.Z, 0.0, 0.0, rotation7.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_left_safe", LoadDict(animDict7), 1000.0, -8f, -8f, rotation7.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_left_bag", LoadDict(animDict7), 1000.0, -8f, -8f, rotation7.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict7), "input_safe_code_left_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_left_player", LoadDict(animDict7), 1000.0, -8f, -8f, rotation7.Z + 180f, 1148846080, 0);
											}
										}
										// PhoneDown mirrors PhoneUp: minus 0.15 per call, wrapping
										// from below 0 to 99, with the right-turn clips. If both
										// keys are held, both blocks run, and the two steps cancel
										// out in value.
										if (Game.IsControlPressed(GTA.Control.PhoneDown))
										{
											if (SelectedNum == 0)
											{
												InputedNumber1 -= 0.15f;
												if (InputedNumber1 < 0f)
												{
													InputedNumber1 = 99f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber1 == CodeNumber1)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (SelectedNum == 1)
											{
												InputedNumber2 -= 0.15f;
												if (InputedNumber2 < 0f)
												{
													InputedNumber2 = 99f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber2 == CodeNumber2)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (SelectedNum == 2)
											{
												InputedNumber3 -= 0.15f;
												if (InputedNumber3 < 0f)
												{
													InputedNumber3 = 99f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber3 == CodeNumber3)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (!PlayingIdle && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												string animDict8 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict8);
												Vector3 rotation8 = Safe.Rotation;
												Vector3 offsetPosition8 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition8.X, offsetPosition8.Y, offsetPosition8.Z, 0.0, 0.0, rotation8.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition8.X, offsetPosition8.Y, offsetPosition8.Z, 0.0, 0.0, rotation8.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_right_safe", LoadDict(animDict8), 1000.0, -8f, -8f, rotation8.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_right_bag", LoadDict(animDict8), 1000.0, -8f, -8f, rotation8.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict8), "input_safe_code_right_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_right_player", LoadDict(animDict8), 1000.0, -8f, -8f, rotation8.Z + 180f, 1148846080, 0);
											}
											if (PlayingIdle)
											{
												PlayingIdle = false;
												string animDict9 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict9);
												Vector3 rotation9 = Safe.Rotation;
												Vector3 offsetPosition9 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition9.X, offsetPosition9.Y, offsetPosition9.Z, 0.0, 0.0, rotation9.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition9.X, offsetPosition9.Y, offsetPosition9.Z, 0.0, 0.0, rotation9.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_right_safe", LoadDict(animDict9), 1000.0, -8f, -8f, rotation9.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_right_bag", LoadDict(animDict9), 1000.0, -8f, -8f, rotation9.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict9), "input_safe_code_right_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_right_player", LoadDict(animDict9), 1000.0, -8f, -8f, rotation9.Z + 180f, 1148846080, 0);
											}
										}
										// PhoneLeft moves the selection down and wraps from 0 to
										// 2. The return ends the call at once, so on that call the
										// code roll, the drawing and the RobTimer increment are
										// all skipped.
										if (Game.IsControlJustPressed(GTA.Control.PhoneLeft))
										{
											Notification.Show("Move Left");
											SelectedNum--;
											if (SelectedNum < 0)
											{
												Notification.Show("Left Over" + SelectedNum);
												SelectedNum = 2;
											}
											else
											{
												Notification.Show("Move Left");
											}
											return;
										}
										// PhoneRight moves the selection up and wraps from 2 to 0.
										// It also returns early, with the same skipped steps.
										if (Game.IsControlJustPressed(GTA.Control.PhoneRight))
										{
											SelectedNum++;
											if (SelectedNum >= 3)
											{
												Notification.Show("Right Over" + SelectedNum);
												SelectedNum = 0;
											}
											else
											{
												Notification.Show("Move Right");
											}
											return;
										}
									}
									// When all three digits are still 0, a code is rolled unless
									// UseSetSafeCode keeps the configured one. Rolled digits are 1
									// to 98, so after a roll this check stays false. It runs even
									// before ReadyForCode is set, so a code exists before the
									// first check of the code.
									if (CodeNumber1 == 0 && CodeNumber2 == 0 && CodeNumber3 == 0)
									{
										Random random2 = new Random();
										if (!UseSetSafeCode)
										{
											CodeNumber1 = random2.Next(1, 99);
											CodeNumber2 = random2.Next(1, 99);
											CodeNumber3 = random2.Next(1, 99);
										}
									}
									if (ShowCrackSafeMSGsDebug)
									{
										drawText("Local_26709f_8 " + Local_26709f_8, 0.1f, 0.45f, 0.5f, 255, 255, 255);
									}
									// When the stored render id is -1, EnsureSafeObject gets the
									// numeric link id and the target name, and the call ends, so
									// nothing is drawn until a later call reads a different id.
									if (Local_26709f_8 == -1)
									{
										EnsureSafeObject(1098122770u, "safe_01a");
										return;
									}
									else
									{
										if (ShowCrackSafeMSGsDebug)
										{
											drawText("ReadyForCode (2)" + ReadyForCode, 0.1f, 0.5f, 0.5f, 255, 255, 255);
										}
										// The movie is put into state 1 on every call. The cursor
										// and the three truncated numbers are sent only once
										// ReadyForCode is set, so before that the display shows
										// whatever the movie already holds.
										SetScaleformState(1);
										if (ReadyForCode)
										{
											SetCursorPosition();
										}
										if (ReadyForCode)
										{
											SetScaleformValue(0, (int)InputedNumber1);
											SetScaleformValue(1, (int)InputedNumber2);
											SetScaleformValue(2, (int)InputedNumber3);
										}
										// Drawing is pointed at the safe's render target for the
										// movie and then back at the default script target. Text
										// and sprites drawn afterwards, including the secondary
										// readout below, therefore land on the screen and not on
										// the safe.
										Function.Call(Hash.SET_TEXT_RENDER_ID, Local_26709f_8);
										Function.Call(Hash._SET_SCREEN_DRAW_POSITION, 4);
										Function.Call(Hash.SET_SCRIPT_GFX_DRAW_BEHIND_PAUSEMENU, true);
										Function.Call(Hash.DRAW_SCALEFORM_MOVIE, SafeDisplayScaleform, 0.205f, 0.17f, 0.4f, 0.4f, 255, 255, 255, 255, 0);
										Function.Call(Hash.SET_TEXT_RENDER_ID, Function.Call<int>(Hash.GET_DEFAULT_SCRIPT_RENDERTARGET_RENDER_ID));
										if (ShowCrackSafeMSGsDebug)
										{
											drawText("Finished Render Que", 0.1f, 0.55f, 0.5f, 255, 255, 255);
										}
										// ShowSecondarySafeUI adds the same zero-padded screen
										// readout that the fallback above uses, on top of the
										// in-world display.
										if (ShowSecondarySafeUI)
										{
											string text4 = ((int)InputedNumber1).ToString();
											if (InputedNumber1 < 10f)
											{
												string str4 = "0";
												int num = (int)InputedNumber1;
												text4 = str4 + num.ToString();
											}
											string text5 = ((int)InputedNumber2).ToString();
											if (InputedNumber2 < 10f)
											{
												string str5 = "0";
												int num = (int)InputedNumber2;
												text5 = str5 + num.ToString();
											}
											string text6 = ((int)InputedNumber3).ToString();
											if (InputedNumber3 < 10f)
											{
												string str6 = "0";
												int num = (int)InputedNumber3;
												text6 = str6 + num.ToString();
											}
											drawText(text4 + "   |   " + text5 + "   |   " + text6, 0.48f, 0.68f, 0.65f, 255, 255, 255);
											drawSprite2("timerbars", "all_black_bg", 0.5f, 0.7f, 0.2f, 0.1f, 255, 255, 255, 130);
										}
									}
								}
							}
						}
					}
				}
				// XM3_Safe branch. It repeats the CP_Safe steps with the xm3_safe_01a render
				// target and its own numeric link id. The valuables model and clip names match
				// CP_Safe.
				if (CurrentType == LootType.XM3_Safe)
				{
					// The same blocking load of the display movie as in the CP_Safe branch. The
					// stored handle is shared through SafeDisplayScaleform.
					SafeDisplayScaleform = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "DIGITAL_SAFE_DISPLAY");
					while (!Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform))
					{
						Script.Wait(1);
						SafeDisplayScaleform = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "DIGITAL_SAFE_DISPLAY");
						if (ShowCrackSafeMSGsDebug)
						{
							drawText("Attempting to Load Scaleform Movie 'DIGITAL_SAFE_DISPLAY'", 0.1f, 0.25f, 0.5f, 255, 255, 255);
						}
					}
					if (ShowCrackSafeMSGsDebug)
					{
						drawText("Showing Scaleform? " + ShowingSafeScaleform + " | LKoaded Scaleform? " + Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform), 0.1f, 0.1f, 0.5f, 255, 255, 255);
					}
					if (ShowingSafeScaleform)
					{
						// Fallback screen readout of the zero-padded dial values when the movie
						// reports not loaded.
						if (!Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform))
						{
							string text7 = ((int)InputedNumber1).ToString();
							if (InputedNumber1 < 10f)
							{
								string str7 = "0";
								int num = (int)InputedNumber1;
								text7 = str7 + num.ToString();
							}
							string text8 = ((int)InputedNumber2).ToString();
							if (InputedNumber2 < 10f)
							{
								string str8 = "0";
								int num = (int)InputedNumber2;
								text8 = str8 + num.ToString();
							}
							string text9 = ((int)InputedNumber3).ToString();
							if (InputedNumber3 < 10f)
							{
								string str9 = "0";
								int num = (int)InputedNumber3;
								text9 = str9 + num.ToString();
							}
							drawText(text7 + "   |   " + text8 + "   |   " + text9, 0.48f, 0.68f, 0.65f, 255, 255, 255);
							drawSprite2("timerbars", "all_black_bg", 0.5f, 0.7f, 0.2f, 0.1f, 255, 255, 255, 130);
						}
						// Quitting this safe follows the CP_Safe quit: LootLeft plus one, a new
						// code unless it is fixed, state reset, the exit scene, a one-second wait,
						// and then the bag restored and flags cleared again.
						if (Game.IsControlJustPressed(GTA.Control.Context))
						{
							if (ShowingSafeScaleform)
							{
								PlayingAnim = false;
								LootLeft += 1;
								Random random3 = new Random();
								if (!UseSetSafeCode)
								{
									CodeNumber1 = random3.Next(1, 99);
									CodeNumber2 = random3.Next(1, 99);
									CodeNumber3 = random3.Next(1, 99);
								}
								PlayingSafeFinalAnim = false;
								PlayingSafeFinalAnim = false;
								GotIncorrectSafeCode = false;
								GotCorrectSafeCode = false;
								PlayingIdle = false;
								ReadyForCode = false;
								SelectedNum = 0;
								InputedNumber1 = 0f;
								InputedNumber2 = 0f;
								InputedNumber3 = 0f;
								ShowingSafeScaleform = false;
								GTA.Game.Player.Character.Weapons.Select(WeaponHash.Unarmed);
								if (SafeValuables != null)
								{
									SafeValuables.Delete();
								}
								string animDict10 = "anim@scripted@heist@ig15_safe_crack@male@";
								LoadDict(animDict10);
								Vector3 rotation10 = Safe.Rotation;
								Vector3 offsetPosition10 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
								SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition10.X, offsetPosition10.Y, offsetPosition10.Z, 0.0, 0.0, rotation10.Z, 2);
								Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition10.X, offsetPosition10.Y, offsetPosition10.Z, 0.0, 0.0, rotation10.Z, true);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "exit_safe", LoadDict(animDict10), 1000.0, -8f, -8f, rotation10.Z + 180f, 1148846080, 0);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "exit_bag", LoadDict(animDict10), 1000.0, -8f, -8f, rotation10.Z + 180f, 1148846080, 0);
								Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict10), "exit_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "exit_player", LoadDict(animDict10), 1000.0, -8f, -8f, rotation10.Z + 180f, 1148846080, 0);
								// The one-second wait blocks this script while the exit clip
								// plays, as in the CP_Safe quit.
								Script.Wait(1000);
								GTA.Game.Player.Character.Weapons.Select(WeaponHash.Unarmed);
								Ped character3 = GTA.Game.Player.Character;
								SetBagOn();
								GTA.Game.Player.Character.Task.ClearAllImmediately();
								if (bagProp != null)
								{
									bagProp.Delete();
									bagProp.MarkAsNoLongerNeeded();
									bagProp = null;
								}
								ReadyForCode = false;
								ShowingSafeScaleform = false;
								GotIncorrectSafeCode = false;
								GotCorrectSafeCode = false;
								PlayingSafeFinalAnim = false;
								FinishedSafeAnimations = false;
								PlayingIdle = false;
								Script.Wait(1);
							}
						}
						// Checked again, so a quit earlier in this call skips the rest.
						if (ShowingSafeScaleform)
						{
							ShowSafeButtons();
							DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to Quit, ~INPUT_ATTACK~ to Check Code");
							// Same unlimited registration and link loops as CP_Safe, but each
							// retry here also prints its attempt message whether or not the debug
							// flag is set.
							while (!Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, "xm3_safe_01a"))
							{
								Script.Wait(1);
								Function.Call(Hash.REGISTER_NAMED_RENDERTARGET, "xm3_safe_01a", 0);
								drawText("Attempting to Link Named Render Target 'xm3_safe_01a'", 0.1f, 0.25f, 0.5f, 255, 255, 255);
							}
							while (!Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_LINKED, 3616325110u))
							{
								Script.Wait(1);
								Function.Call(Hash.LINK_NAMED_RENDERTARGET, 3616325110u);
								drawText("Attempting to Link Named Render Target '3616325110'", 0.1f, 0.25f, 0.5f, 255, 255, 255);
							}
							Local_26709f_8 = Function.Call<int>(Hash.GET_NAMED_RENDERTARGET_RENDER_ID, "xm3_safe_01a");
							if (ShowCrackSafeMSGsDebug)
							{
								drawText("Safe Reg? " + Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, "xm3_safe_01a"), 0.1f, 0.15f, 0.5f, 255, 255, 255);
								drawText("Safe Link? " + Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_LINKED, 3616325110u), 0.1f, 0.25f, 0.5f, 255, 255, 255);
								drawText("FinishedSafeAnimations " + FinishedSafeAnimations, 0.1f, 0.3f, 0.5f, 255, 255, 255);
								drawText("ReadyForCode " + ReadyForCode, 0.1f, 0.35f, 0.5f, 255, 255, 255);
							}
							// After the final success clip, FinishedSafeAnimations keeps this
							// block off until a quit resets it.
							if (!FinishedSafeAnimations)
							{
								Function.Call(Hash.DISABLE_CONTROL_ACTION, 2, 27, true);
								bool flag3 = Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, "xm3_safe_01a");
								bool flag4 = Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_LINKED, 3616325110u);
								// ReadyForCode becomes true on the first call where SafeScene1 has
								// ended, as in CP_Safe.
								if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f && !ReadyForCode)
								{
									ReadyForCode = true;
								}
								if (ShowCrackSafeMSGsDebug)
								{
									drawText("ScaleformLoaded " + Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform), 0.1f, 0.4f, 0.5f, 255, 255, 255);
								}
								if (Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform))
								{
									if (ReadyForCode)
									{
										// Submitting with Attack compares the truncated dial
										// values with the code digits. A match spawns the file
										// cylinder and plays door_open, and a mismatch plays the
										// fail clips.
										if (Game.IsControlJustPressed(GTA.Control.Attack))
										{
											if (CodeNumber1 == (int)InputedNumber1 && CodeNumber2 == (int)InputedNumber2 && CodeNumber3 == (int)InputedNumber3)
											{
												if (SafeValuables != null)
												{
													SafeValuables.Delete();
												}
												SafeValuables = World.CreateProp(RequestModel("h4_prop_h4_file_cylinder_01a"), Safe.Position, new Vector3(0f, 0f, Safe.Heading), false, false);
												GotIncorrectSafeCode = false;
												GotCorrectSafeCode = true;
												PlayingIdle = false;
												string animDict11 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict11);
												Vector3 rotation11 = Safe.Rotation;
												Vector3 offsetPosition11 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition11.X, offsetPosition11.Y, offsetPosition11.Z, 0.0, 0.0, rotation11.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition11.X, offsetPosition11.Y, offsetPosition11.Z, 0.0, 0.0, rotation11.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "door_open_safe", LoadDict(animDict11), 1000.0, -8f, -8f, rotation11.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "door_open_bag", LoadDict(animDict11), 1000.0, -8f, -8f, rotation11.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, SafeValuables, SafeScene1, "door_open_file_cylinder", LoadDict(animDict11), 1000.0, -8f, -8f, rotation11.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict11), "door_open_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "door_open_player", LoadDict(animDict11), 1000.0, -8f, -8f, rotation11.Z + 180f, 1148846080, 0);
											}
											else
											{
												GotIncorrectSafeCode = true;
												GotCorrectSafeCode = false;
												PlayingIdle = false;
												string animDict12 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict12);
												Vector3 rotation12 = Safe.Rotation;
												Vector3 offsetPosition12 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition12.X, offsetPosition12.Y, offsetPosition12.Z, 0.0, 0.0, rotation12.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition12.X, offsetPosition12.Y, offsetPosition12.Z, 0.0, 0.0, rotation12.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "fail_safe", LoadDict(animDict12), 1000.0, -8f, -8f, rotation12.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "fail_bag", LoadDict(animDict12), 1000.0, -8f, -8f, rotation12.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict12), "fail_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "fail_player", LoadDict(animDict12), 1000.0, -8f, -8f, rotation12.Z + 180f, 1148846080, 0);
											}
										}
										// End of the success clip: rewind, prop cleanup, state
										// reset, bag restored, PlayingAnim cleared and the crate
										// marked GotValuables, with the same notification as
										// CP_Safe.
										if (PlayingSafeFinalAnim)
										{
											if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, SafeScene1, 0f);
												FinishedSafeAnimations = true;
												GotIncorrectSafeCode = false;
												if (SafeValuables != null)
												{
													SafeValuables.Delete();
												}
												if (bagProp != null)
												{
													bagProp.Delete();
													bagProp.MarkAsNoLongerNeeded();
													bagProp = null;
												}
												GotCorrectSafeCode = false;
												PlayingIdle = false;
												ReadyForCode = false;
												SelectedNum = 0;
												InputedNumber1 = 0f;
												InputedNumber2 = 0f;
												InputedNumber3 = 0f;
												ShowingSafeScaleform = false;
												GTA.Game.Player.Character.Weapons.Select(WeaponHash.Unarmed);
												Ped character4 = GTA.Game.Player.Character;
												SetBagOn();
												GTA.Game.Player.Character.Task.ClearAllImmediately();
												PlayingAnim = false;
												Notification.Show("Finish Final Anim");
												Crate_Valuables[CurrentLootTarget].GotValuables = true;
											}
										}
										// When door_open ends, the success clip with the metal
										// cylinder starts, the crate is marked robbed and AddCash
										// pays according to OverridePay.
										if (GotCorrectSafeCode)
										{
											if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												GotCorrectSafeCode = false;
												PlayingSafeFinalAnim = true;
												PlayingIdle = false;
												string animDict13 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict13);
												Vector3 rotation13 = Safe.Rotation;
												Vector3 offsetPosition13 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition13.X, offsetPosition13.Y, offsetPosition13.Z, 0.0, 0.0, rotation13.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition13.X, offsetPosition13.Y, offsetPosition13.Z, 0.0, 0.0, rotation13.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "success_with_metal_cylinder_safe", LoadDict(animDict13), 1000.0, -8f, -8f, rotation13.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "success_with_metal_cylinder_bag", LoadDict(animDict13), 1000.0, -8f, -8f, rotation13.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, SafeValuables, SafeScene1, "success_with_metal_cylinder_file_cylinder", LoadDict(animDict13), 1000.0, -8f, -8f, rotation13.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict13), "success_with_metal_cylinder_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "success_with_metal_cylinder_player", LoadDict(animDict13), 1000.0, -8f, -8f, rotation13.Z + 180f, 1148846080, 0);
												Crate_Valuables[CurrentLootTarget].IsRobbed = true;
												if (!OverridePay)
												{
													AddCash(GTA.Game.Player.Character, (int)(Heist_Average_Pay / 40f), (int)(Heist_Average_Pay / 60f));
												}
												if (OverridePay)
												{
													AddCash(GTA.Game.Player.Character, (int)(Heist_Average_Pay / 2f), (int)(Heist_Average_Pay / 1.25f));
												}
											}
										}
										// The end of the fail clip clears both result flags so
										// idle can resume.
										if (GotIncorrectSafeCode)
										{
											if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												GotCorrectSafeCode = false;
												GotIncorrectSafeCode = false;
											}
										}
										// The idle loop restarts under the same four conditions as
										// in CP_Safe.
										if (!GotCorrectSafeCode && !GotIncorrectSafeCode && !PlayingSafeFinalAnim && !Game.IsControlPressed(GTA.Control.PhoneUp) && !Game.IsControlPressed(GTA.Control.PhoneDown) && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
										{
											PlayingIdle = true;
											string animDict14 = "anim@scripted@heist@ig15_safe_crack@male@";
											LoadDict(animDict14);
											Vector3 rotation14 = Safe.Rotation;
											Vector3 offsetPosition14 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
											SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition14.X, offsetPosition14.Y, offsetPosition14.Z, 0.0, 0.0, rotation14.Z, 2);
											Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition14.X, offsetPosition14.Y, offsetPosition14.Z, 0.0, 0.0, rotation14.Z, true);
											Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "idle_safe", LoadDict(animDict14), 1000.0, -8f, -8f, rotation14.Z + 180f, 1148846080, 0);
											Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "idle_bag", LoadDict(animDict14), 1000.0, -8f, -8f, rotation14.Z + 180f, 1148846080, 0);
											Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict14), "idle_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
											Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "idle_player", LoadDict(animDict14), 1000.0, -8f, -8f, rotation14.Z + 180f, 1148846080, 0);
										}
										// Holding PhoneUp steps the selected value by +0.15 with
										// wraparound to 0, and a tumbler sound plays while it sits
										// on the code digit.
										if (Game.IsControlPressed(GTA.Control.PhoneUp))
										{
											if (SelectedNum == 0)
											{
												InputedNumber1 += 0.15f;
												if (InputedNumber1 > 99f)
												{
													InputedNumber1 = 0f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber1 == CodeNumber1)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (SelectedNum == 1)
											{
												InputedNumber2 += 0.15f;
												if (InputedNumber2 > 99f)
												{
													InputedNumber2 = 0f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber2 == CodeNumber2)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (SelectedNum == 2)
											{
												InputedNumber3 += 0.15f;
												if (InputedNumber3 > 99f)
												{
													InputedNumber3 = 0f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber3 == CodeNumber3)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											// The left-turn clip repeats while the key is held and
											// the previous clip has ended.
											if (!PlayingIdle && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												string animDict15 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict15);
												Vector3 rotation15 = Safe.Rotation;
												Vector3 offsetPosition15 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition15.X, offsetPosition15.Y, offsetPosition15.Z, 0.0, 0.0, rotation15.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition15.X, offsetPosition15.Y, offsetPosition15.Z, 0.0, 0.0, rotation15.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_left_safe", LoadDict(animDict15), 1000.0, -8f, -8f, rotation15.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_left_bag", LoadDict(animDict15), 1000.0, -8f, -8f, rotation15.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict15), "input_safe_code_left_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_left_player", LoadDict(animDict15), 1000.0, -8f, -8f, rotation15.Z + 180f, 1148846080, 0);
											}
											// The left-turn clip interrupts a running idle loop at
											// once.
											if (PlayingIdle)
											{
												PlayingIdle = false;
												string animDict16 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict16);
												Vector3 rotation16 = Safe.Rotation;
												Vector3 offsetPosition16 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition16.X, offsetPosition16.Y, offsetPosition16.Z, 0.0, 0.0, rotation16.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition16.X, offsetPosition16.Y, offsetPosition16.Z, 0.0, 0.0, rotation16.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_left_safe", LoadDict(animDict16), 1000.0, -8f, -8f, rotation16.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_left_bag", LoadDict(animDict16), 1000.0, -8f, -8f, rotation16.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict16), "input_safe_code_left_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_left_player", LoadDict(animDict16), 1000.0, -8f, -8f, rotation16.Z + 180f, 1148846080, 0);
											}
										}
										// Holding PhoneDown steps the selected value by -0.15 with
										// wraparound to 99, paired with the right-turn clips.
										if (Game.IsControlPressed(GTA.Control.PhoneDown))
										{
											if (SelectedNum == 0)
											{
												InputedNumber1 -= 0.15f;
												if (InputedNumber1 < 0f)
												{
													InputedNumber1 = 99f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber1 == CodeNumber1)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (SelectedNum == 1)
											{
												InputedNumber2 -= 0.15f;
												if (InputedNumber2 < 0f)
												{
													InputedNumber2 = 99f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber2 == CodeNumber2)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (SelectedNum == 2)
											{
												InputedNumber3 -= 0.15f;
												if (InputedNumber3 < 0f)
												{
													InputedNumber3 = 99f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber3 == CodeNumber3)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (!PlayingIdle && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												string animDict17 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict17);
												Vector3 rotation17 = Safe.Rotation;
												Vector3 offsetPosition17 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition17.X, offsetPosition17.Y, offsetPosition17.Z, 0.0, 0.0, rotation17.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition17.X, offsetPosition17.Y, offsetPosition17.Z, 0.0, 0.0, rotation17.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_right_safe", LoadDict(animDict17), 1000.0, -8f, -8f, rotation17.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_right_bag", LoadDict(animDict17), 1000.0, -8f, -8f, rotation17.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict17), "input_safe_code_right_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_right_player", LoadDict(animDict17), 1000.0, -8f, -8f, rotation17.Z + 180f, 1148846080, 0);
											}
											if (PlayingIdle)
											{
												PlayingIdle = false;
												string animDict18 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict18);
												Vector3 rotation18 = Safe.Rotation;
												Vector3 offsetPosition18 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition18.X, offsetPosition18.Y, offsetPosition18.Z, 0.0, 0.0, rotation18.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition18.X, offsetPosition18.Y, offsetPosition18.Z, 0.0, 0.0, rotation18.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_right_safe", LoadDict(animDict18), 1000.0, -8f, -8f, rotation18.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_right_bag", LoadDict(animDict18), 1000.0, -8f, -8f, rotation18.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict18), "input_safe_code_right_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_right_player", LoadDict(animDict18), 1000.0, -8f, -8f, rotation18.Z + 180f, 1148846080, 0);
											}
										}
										// The selection moves left with wraparound from 0 to 2,
										// then returns early and skips drawing and RobTimer for
										// this call.
										if (Game.IsControlJustPressed(GTA.Control.PhoneLeft))
										{
											Notification.Show("Move Left");
											SelectedNum--;
											if (SelectedNum < 0)
											{
												Notification.Show("Left Over" + SelectedNum);
												SelectedNum = 2;
											}
											else
											{
												Notification.Show("Move Left");
											}
											return;
										}
										// The selection moves right with wraparound from 2 to 0,
										// then returns early.
										if (Game.IsControlJustPressed(GTA.Control.PhoneRight))
										{
											SelectedNum++;
											if (SelectedNum >= 3)
											{
												Notification.Show("Right Over" + SelectedNum);
												SelectedNum = 0;
											}
											else
											{
												Notification.Show("Move Right");
											}
											return;
										}
									}
									// A code is rolled when all digits are 0 and no fixed code is
									// configured, with digits from 1 to 98.
									if (CodeNumber1 == 0 && CodeNumber2 == 0 && CodeNumber3 == 0)
									{
										Random random4 = new Random();
										if (!UseSetSafeCode)
										{
											CodeNumber1 = random4.Next(1, 99);
											CodeNumber2 = random4.Next(1, 99);
											CodeNumber3 = random4.Next(1, 99);
										}
									}
									if (ShowCrackSafeMSGsDebug)
									{
										drawText("Local_26709f_8 " + Local_26709f_8, 0.1f, 0.45f, 0.5f, 255, 255, 255);
									}
									// A render id of -1 hands the xm3 link id and target name to
									// EnsureSafeObject and ends the call.
									if (Local_26709f_8 == -1)
									{
										EnsureSafeObject(3616325110u, "xm3_safe_01a");
										return;
									}
									else
									{
										if (ShowCrackSafeMSGsDebug)
										{
											drawText("ReadyForCode (2)" + ReadyForCode, 0.1f, 0.5f, 0.5f, 255, 255, 255);
										}
										SetScaleformState(1);
										if (ReadyForCode)
										{
											SetCursorPosition();
										}
										if (ReadyForCode)
										{
											SetScaleformValue(0, (int)InputedNumber1);
											SetScaleformValue(1, (int)InputedNumber2);
											SetScaleformValue(2, (int)InputedNumber3);
										}
										// The movie is drawn into the xm3_safe_01a target, then
										// drawing is sent back to the default target for the
										// screen readout.
										Function.Call(Hash.SET_TEXT_RENDER_ID, Local_26709f_8);
										Function.Call(Hash._SET_SCREEN_DRAW_POSITION, 4);
										Function.Call(Hash.SET_SCRIPT_GFX_DRAW_BEHIND_PAUSEMENU, true);
										Function.Call(Hash.DRAW_SCALEFORM_MOVIE, SafeDisplayScaleform, 0.205f, 0.17f, 0.4f, 0.4f, 255, 255, 255, 255, 0);
										Function.Call(Hash.SET_TEXT_RENDER_ID, Function.Call<int>(Hash.GET_DEFAULT_SCRIPT_RENDERTARGET_RENDER_ID));
										if (ShowCrackSafeMSGsDebug)
										{
											drawText("Finished Render Que", 0.1f, 0.55f, 0.5f, 255, 255, 255);
										}
										if (ShowSecondarySafeUI)
										{
											string text10 = ((int)InputedNumber1).ToString();
											if (InputedNumber1 < 10f)
											{
												string str10 = "0";
												int num = (int)InputedNumber1;
												text10 = str10 + num.ToString();
											}
											string text11 = ((int)InputedNumber2).ToString();
											if (InputedNumber2 < 10f)
											{
												string str11 = "0";
												int num = (int)InputedNumber2;
												text11 = str11 + num.ToString();
											}
											string text12 = ((int)InputedNumber3).ToString();
											if (InputedNumber3 < 10f)
											{
												string str12 = "0";
												int num = (int)InputedNumber3;
												text12 = str12 + num.ToString();
											}
											drawText(text10 + "   |   " + text11 + "   |   " + text12, 0.48f, 0.68f, 0.65f, 255, 255, 255);
											drawSprite2("timerbars", "all_black_bg", 0.5f, 0.7f, 0.2f, 0.1f, 255, 255, 255, 130);
										}
									}
								}
							}
						}
					}
				}
				// M32_Safe branch. It has the same structure with the m32_safe_01a render target
				// and its own link id. Its valuables are the wrapped-cash prop with the cash_bond
				// and stack_bonds clips, and its final block shows no notification.
				if (CurrentType == LootType.M32_Safe)
				{
					// Blocking load of the display movie, identical to the other two safe
					// branches.
					SafeDisplayScaleform = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "DIGITAL_SAFE_DISPLAY");
					while (!Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform))
					{
						Script.Wait(1);
						SafeDisplayScaleform = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "DIGITAL_SAFE_DISPLAY");
						if (ShowCrackSafeMSGsDebug)
						{
							drawText("Attempting to Load Scaleform Movie 'DIGITAL_SAFE_DISPLAY'", 0.1f, 0.25f, 0.5f, 255, 255, 255);
						}
					}
					if (ShowCrackSafeMSGsDebug)
					{
						drawText("Showing Scaleform? " + ShowingSafeScaleform + " | LKoaded Scaleform? " + Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform), 0.1f, 0.1f, 0.5f, 255, 255, 255);
					}
					if (ShowingSafeScaleform)
					{
						// Fallback screen readout used when the movie reports not loaded.
						if (!Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform))
						{
							string text13 = ((int)InputedNumber1).ToString();
							if (InputedNumber1 < 10f)
							{
								string str13 = "0";
								int num = (int)InputedNumber1;
								text13 = str13 + num.ToString();
							}
							string text14 = ((int)InputedNumber2).ToString();
							if (InputedNumber2 < 10f)
							{
								string str14 = "0";
								int num = (int)InputedNumber2;
								text14 = str14 + num.ToString();
							}
							string text15 = ((int)InputedNumber3).ToString();
							if (InputedNumber3 < 10f)
							{
								string str15 = "0";
								int num = (int)InputedNumber3;
								text15 = str15 + num.ToString();
							}
							drawText(text13 + "   |   " + text14 + "   |   " + text15, 0.48f, 0.68f, 0.65f, 255, 255, 255);
							drawSprite2("timerbars", "all_black_bg", 0.5f, 0.7f, 0.2f, 0.1f, 255, 255, 255, 130);
						}
						// Quitting uses the same sequence as the other safes, including the
						// one-second blocking wait and the second flag reset.
						if (Game.IsControlJustPressed(GTA.Control.Context))
						{
							if (ShowingSafeScaleform)
							{
								PlayingAnim = false;
								LootLeft += 1;
								Random random5 = new Random();
								if (!UseSetSafeCode)
								{
									CodeNumber1 = random5.Next(1, 99);
									CodeNumber2 = random5.Next(1, 99);
									CodeNumber3 = random5.Next(1, 99);
								}
								PlayingSafeFinalAnim = false;
								PlayingSafeFinalAnim = false;
								GotIncorrectSafeCode = false;
								GotCorrectSafeCode = false;
								PlayingIdle = false;
								ReadyForCode = false;
								SelectedNum = 0;
								InputedNumber1 = 0f;
								InputedNumber2 = 0f;
								InputedNumber3 = 0f;
								ShowingSafeScaleform = false;
								GTA.Game.Player.Character.Weapons.Select(WeaponHash.Unarmed);
								if (SafeValuables != null)
								{
									SafeValuables.Delete();
								}
								string animDict19 = "anim@scripted@heist@ig15_safe_crack@male@";
								LoadDict(animDict19);
								Vector3 rotation19 = Safe.Rotation;
								Vector3 offsetPosition19 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
								SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition19.X, offsetPosition19.Y, offsetPosition19.Z, 0.0, 0.0, rotation19.Z, 2);
								Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition19.X, offsetPosition19.Y, offsetPosition19.Z, 0.0, 0.0, rotation19.Z, true);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "exit_safe", LoadDict(animDict19), 1000.0, -8f, -8f, rotation19.Z + 180f, 1148846080, 0);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "exit_bag", LoadDict(animDict19), 1000.0, -8f, -8f, rotation19.Z + 180f, 1148846080, 0);
								Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict19), "exit_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
								Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "exit_player", LoadDict(animDict19), 1000.0, -8f, -8f, rotation19.Z + 180f, 1148846080, 0);
								Script.Wait(1000);
								GTA.Game.Player.Character.Weapons.Select(WeaponHash.Unarmed);
								Ped character5 = GTA.Game.Player.Character;
								SetBagOn();
								GTA.Game.Player.Character.Task.ClearAllImmediately();
								if (bagProp != null)
								{
									bagProp.Delete();
									bagProp.MarkAsNoLongerNeeded();
									bagProp = null;
								}
								ReadyForCode = false;
								ShowingSafeScaleform = false;
								GotIncorrectSafeCode = false;
								GotCorrectSafeCode = false;
								PlayingSafeFinalAnim = false;
								FinishedSafeAnimations = false;
								PlayingIdle = false;
								Script.Wait(1);
							}
						}
						// Checked again so a quit in this call stops here.
						if (ShowingSafeScaleform)
						{
							ShowSafeButtons();
							DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to Quit, ~INPUT_ATTACK~ to Check Code");
							// Registration and link loops for m32_safe_01a. They have no retry
							// limit and print their attempt messages on every retry.
							while (!Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, "m32_safe_01a"))
							{
								Script.Wait(1);
								Function.Call(Hash.REGISTER_NAMED_RENDERTARGET, "m32_safe_01a", 0);
								drawText("Attempting to Link Named Render Target 'm32_safe_01a'", 0.1f, 0.25f, 0.5f, 255, 255, 255);
							}
							while (!Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_LINKED, 1157006711u))
							{
								Script.Wait(1);
								Function.Call(Hash.LINK_NAMED_RENDERTARGET, 1157006711u);
								drawText("Attempting to Link Named Render Target '1157006711'", 0.1f, 0.25f, 0.5f, 255, 255, 255);
							}
							Local_26709f_8 = Function.Call<int>(Hash.GET_NAMED_RENDERTARGET_RENDER_ID, "m32_safe_01a");
							if (ShowCrackSafeMSGsDebug)
							{
								drawText("Safe Reg? " + Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, "m32_safe_01a"), 0.1f, 0.15f, 0.5f, 255, 255, 255);
								drawText("Safe Link? " + Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_LINKED, 1157006711u), 0.1f, 0.25f, 0.5f, 255, 255, 255);
								drawText("FinishedSafeAnimations " + FinishedSafeAnimations, 0.1f, 0.3f, 0.5f, 255, 255, 255);
								drawText("ReadyForCode " + ReadyForCode, 0.1f, 0.35f, 0.5f, 255, 255, 255);
							}
							// After the final stack-bonds clip, FinishedSafeAnimations disables
							// this block until a quit.
							if (!FinishedSafeAnimations)
							{
								Function.Call(Hash.DISABLE_CONTROL_ACTION, 2, 27, true);
								bool flag5 = Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, "m32_safe_01a");
								bool flag6 = Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_LINKED, 1157006711u);
								if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f && !ReadyForCode)
								{
									ReadyForCode = true;
								}
								if (ShowCrackSafeMSGsDebug)
								{
									drawText("ScaleformLoaded " + Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform), 0.1f, 0.4f, 0.5f, 255, 255, 255);
								}
								if (Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, SafeDisplayScaleform))
								{
									if (ReadyForCode)
									{
										if (Game.IsControlJustPressed(GTA.Control.Attack))
										{
											// A correct code creates the wrapped-cash prop at the
											// safe with its heading and plays door_open with the
											// cash_bond clip for that prop. A wrong code plays the
											// fail clips.
											if (CodeNumber1 == (int)InputedNumber1 && CodeNumber2 == (int)InputedNumber2 && CodeNumber3 == (int)InputedNumber3)
											{
												if (SafeValuables != null)
												{
													SafeValuables.Delete();
												}
												SafeValuables = World.CreateProp(RequestModel("m23_2_prop_m32_cashwrapped_01a"), Safe.Position, new Vector3(0f, 0f, Safe.Heading), false, false);
												GotIncorrectSafeCode = false;
												GotCorrectSafeCode = true;
												PlayingIdle = false;
												string animDict20 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict20);
												Vector3 rotation20 = Safe.Rotation;
												Vector3 offsetPosition20 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition20.X, offsetPosition20.Y, offsetPosition20.Z, 0.0, 0.0, rotation20.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition20.X, offsetPosition20.Y, offsetPosition20.Z, 0.0, 0.0, rotation20.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "door_open_safe", LoadDict(animDict20), 1000.0, -8f, -8f, rotation20.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "door_open_bag", LoadDict(animDict20), 1000.0, -8f, -8f, rotation20.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, SafeValuables, SafeScene1, "door_open_cash_bond", LoadDict(animDict20), 1000.0, -8f, -8f, rotation20.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict20), "door_open_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "door_open_player", LoadDict(animDict20), 1000.0, -8f, -8f, rotation20.Z + 180f, 1148846080, 0);
											}
											else
											{
												GotIncorrectSafeCode = true;
												GotCorrectSafeCode = false;
												PlayingIdle = false;
												string animDict21 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict21);
												Vector3 rotation21 = Safe.Rotation;
												Vector3 offsetPosition21 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition21.X, offsetPosition21.Y, offsetPosition21.Z, 0.0, 0.0, rotation21.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition21.X, offsetPosition21.Y, offsetPosition21.Z, 0.0, 0.0, rotation21.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "fail_safe", LoadDict(animDict21), 1000.0, -8f, -8f, rotation21.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "fail_bag", LoadDict(animDict21), 1000.0, -8f, -8f, rotation21.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict21), "fail_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "fail_player", LoadDict(animDict21), 1000.0, -8f, -8f, rotation21.Z + 180f, 1148846080, 0);
											}
										}
										// When the success clip ends, the scene is rewound,
										// cleaned up and reset, PlayingAnim is cleared and the
										// crate is marked GotValuables. Unlike the other two
										// safes, no notification is shown.
										if (PlayingSafeFinalAnim)
										{
											if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, SafeScene1, 0f);
												FinishedSafeAnimations = true;
												GotIncorrectSafeCode = false;
												if (SafeValuables != null)
												{
													SafeValuables.Delete();
												}
												if (bagProp != null)
												{
													bagProp.Delete();
													bagProp.MarkAsNoLongerNeeded();
													bagProp = null;
												}
												GotCorrectSafeCode = false;
												PlayingIdle = false;
												ReadyForCode = false;
												SelectedNum = 0;
												InputedNumber1 = 0f;
												InputedNumber2 = 0f;
												InputedNumber3 = 0f;
												ShowingSafeScaleform = false;
												GTA.Game.Player.Character.Weapons.Select(WeaponHash.Unarmed);
												Ped character6 = GTA.Game.Player.Character;
												SetBagOn();
												GTA.Game.Player.Character.Task.ClearAllImmediately();
												PlayingAnim = false;
												Crate_Valuables[CurrentLootTarget].GotValuables = true;
											}
										}
										// When door_open ends, the stack-bonds success clip
										// starts, the crate is marked robbed and the same AddCash
										// split as the other safes is paid.
										if (GotCorrectSafeCode)
										{
											if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												GotCorrectSafeCode = false;
												PlayingSafeFinalAnim = true;
												PlayingIdle = false;
												string animDict22 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict22);
												Vector3 rotation22 = Safe.Rotation;
												Vector3 offsetPosition22 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition22.X, offsetPosition22.Y, offsetPosition22.Z, 0.0, 0.0, rotation22.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition22.X, offsetPosition22.Y, offsetPosition22.Z, 0.0, 0.0, rotation22.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "success_with_stack_bonds_safe", LoadDict(animDict22), 1000.0, -8f, -8f, rotation22.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "success_with_stack_bonds_bag", LoadDict(animDict22), 1000.0, -8f, -8f, rotation22.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, SafeValuables, SafeScene1, "success_with_stack_bonds_cash_bond", LoadDict(animDict22), 1000.0, -8f, -8f, rotation22.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict22), "success_with_stack_bonds_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "success_with_stack_bonds_player", LoadDict(animDict22), 1000.0, -8f, -8f, rotation22.Z + 180f, 1148846080, 0);
												Crate_Valuables[CurrentLootTarget].IsRobbed = true;
												if (!OverridePay)
												{
													AddCash(GTA.Game.Player.Character, (int)(Heist_Average_Pay / 40f), (int)(Heist_Average_Pay / 60f));
												}
												if (OverridePay)
												{
													AddCash(GTA.Game.Player.Character, (int)(Heist_Average_Pay / 2f), (int)(Heist_Average_Pay / 1.25f));
												}
											}
										}
										// The end of the fail clip frees the idle restart.
										if (GotIncorrectSafeCode)
										{
											if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												GotCorrectSafeCode = false;
												GotIncorrectSafeCode = false;
											}
										}
										// Idle loop restart, with the same conditions as the other
										// safes.
										if (!GotCorrectSafeCode && !GotIncorrectSafeCode && !PlayingSafeFinalAnim && !Game.IsControlPressed(GTA.Control.PhoneUp) && !Game.IsControlPressed(GTA.Control.PhoneDown) && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
										{
											PlayingIdle = true;
											string animDict23 = "anim@scripted@heist@ig15_safe_crack@male@";
											LoadDict(animDict23);
											Vector3 rotation23 = Safe.Rotation;
											Vector3 offsetPosition23 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
											SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition23.X, offsetPosition23.Y, offsetPosition23.Z, 0.0, 0.0, rotation23.Z, 2);
											Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition23.X, offsetPosition23.Y, offsetPosition23.Z, 0.0, 0.0, rotation23.Z, true);
											Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "idle_safe", LoadDict(animDict23), 1000.0, -8f, -8f, rotation23.Z + 180f, 1148846080, 0);
											Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "idle_bag", LoadDict(animDict23), 1000.0, -8f, -8f, rotation23.Z + 180f, 1148846080, 0);
											Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict23), "idle_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
											Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "idle_player", LoadDict(animDict23), 1000.0, -8f, -8f, rotation23.Z + 180f, 1148846080, 0);
										}
										// PhoneUp dialling for the M32 safe: +0.15 per call, wrap
										// to 0, tumbler sound on the matching digit.
										if (Game.IsControlPressed(GTA.Control.PhoneUp))
										{
											if (SelectedNum == 0)
											{
												InputedNumber1 += 0.15f;
												if (InputedNumber1 > 99f)
												{
													InputedNumber1 = 0f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber1 == CodeNumber1)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (SelectedNum == 1)
											{
												InputedNumber2 += 0.15f;
												if (InputedNumber2 > 99f)
												{
													InputedNumber2 = 0f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber2 == CodeNumber2)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (SelectedNum == 2)
											{
												InputedNumber3 += 0.15f;
												if (InputedNumber3 > 99f)
												{
													InputedNumber3 = 0f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber3 == CodeNumber3)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											// The left-turn clip repeats back to back while
											// PhoneUp is held.
											if (!PlayingIdle && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												string animDict24 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict24);
												Vector3 rotation24 = Safe.Rotation;
												Vector3 offsetPosition24 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition24.X, offsetPosition24.Y, offsetPosition24.Z, 0.0, 0.0, rotation24.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition24.X, offsetPosition24.Y, offsetPosition24.Z, 0.0, 0.0, rotation24.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_left_safe", LoadDict(animDict24), 1000.0, -8f, -8f, rotation24.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_left_bag", LoadDict(animDict24), 1000.0, -8f, -8f, rotation24.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict24), "input_safe_code_left_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_left_player", LoadDict(animDict24), 1000.0, -8f, -8f, rotation24.Z + 180f, 1148846080, 0);
											}
											// A running idle loop is cut off immediately by the
											// left-turn clip.
											if (PlayingIdle)
											{
												PlayingIdle = false;
												string animDict25 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict25);
												Vector3 rotation25 = Safe.Rotation;
												Vector3 offsetPosition25 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition25.X, offsetPosition25.Y, offsetPosition25.Z, 0.0, 0.0, rotation25.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition25.X, offsetPosition25.Y, offsetPosition25.Z, 0.0, 0.0, rotation25.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_left_safe", LoadDict(animDict25), 1000.0, -8f, -8f, rotation25.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_left_bag", LoadDict(animDict25), 1000.0, -8f, -8f, rotation25.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict25), "input_safe_code_left_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_left_player", LoadDict(animDict25), 1000.0, -8f, -8f, rotation25.Z + 180f, 1148846080, 0);
											}
										}
										// PhoneDown dialling: -0.15 per call, wrap to 99,
										// right-turn clips.
										if (Game.IsControlPressed(GTA.Control.PhoneDown))
										{
											if (SelectedNum == 0)
											{
												InputedNumber1 -= 0.15f;
												if (InputedNumber1 < 0f)
												{
													InputedNumber1 = 99f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber1 == CodeNumber1)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (SelectedNum == 1)
											{
												InputedNumber2 -= 0.15f;
												if (InputedNumber2 < 0f)
												{
													InputedNumber2 = 99f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber2 == CodeNumber2)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (SelectedNum == 2)
											{
												InputedNumber3 -= 0.15f;
												if (InputedNumber3 < 0f)
												{
													InputedNumber3 = 99f;
												}
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_Biker_Cracked_Sounds", false, -1);
												Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "SAFE_CRACK", false, -1);
												if ((int)InputedNumber3 == CodeNumber3)
												{
													Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "TUMBLER_PIN_FALL", "SAFE_CRACK_SOUNDSET", 1);
												}
											}
											if (!PlayingIdle && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, SafeScene1) >= 1f)
											{
												string animDict26 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict26);
												Vector3 rotation26 = Safe.Rotation;
												Vector3 offsetPosition26 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition26.X, offsetPosition26.Y, offsetPosition26.Z, 0.0, 0.0, rotation26.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition26.X, offsetPosition26.Y, offsetPosition26.Z, 0.0, 0.0, rotation26.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_right_safe", LoadDict(animDict26), 1000.0, -8f, -8f, rotation26.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_right_bag", LoadDict(animDict26), 1000.0, -8f, -8f, rotation26.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict26), "input_safe_code_right_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_right_player", LoadDict(animDict26), 1000.0, -8f, -8f, rotation26.Z + 180f, 1148846080, 0);
											}
											if (PlayingIdle)
											{
												PlayingIdle = false;
												string animDict27 = "anim@scripted@heist@ig15_safe_crack@male@";
												LoadDict(animDict27);
												Vector3 rotation27 = Safe.Rotation;
												Vector3 offsetPosition27 = Safe.GetOffsetPosition(new Vector3(0f, 0f, 0f));
												SafeScene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, offsetPosition27.X, offsetPosition27.Y, offsetPosition27.Z, 0.0, 0.0, rotation27.Z, 2);
												Function.Call(Hash.SET_SYNCHRONIZED_SCENE_ORIGIN, SafeScene1, offsetPosition27.X, offsetPosition27.Y, offsetPosition27.Z, 0.0, 0.0, rotation27.Z, true);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Safe, SafeScene1, "input_safe_code_right_safe", LoadDict(animDict27), 1000.0, -8f, -8f, rotation27.Z + 180f, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, SafeScene1, "input_safe_code_right_bag", LoadDict(animDict27), 1000.0, -8f, -8f, rotation27.Z + 180f, 1148846080, 0);
												Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, SafeScene1, LoadDict(animDict27), "input_safe_code_right_player", 1000.0, -4.0, 128, 0, 1148846080, 0);
												Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, SafeScene1, "input_safe_code_right_player", LoadDict(animDict27), 1000.0, -8f, -8f, rotation27.Z + 180f, 1148846080, 0);
											}
										}
										// The selection moves left with wraparound and an early
										// return.
										if (Game.IsControlJustPressed(GTA.Control.PhoneLeft))
										{
											Notification.Show("Move Left");
											SelectedNum--;
											if (SelectedNum < 0)
											{
												Notification.Show("Left Over" + SelectedNum);
												SelectedNum = 2;
											}
											else
											{
												Notification.Show("Move Left");
											}
											return;
										}
										// The selection moves right with wraparound and an early
										// return.
										if (Game.IsControlJustPressed(GTA.Control.PhoneRight))
										{
											SelectedNum++;
											if (SelectedNum >= 3)
											{
												Notification.Show("Right Over" + SelectedNum);
												SelectedNum = 0;
											}
											else
											{
												Notification.Show("Move Right");
											}
											return;
										}
									}
									// A code is rolled when unset and not fixed by UseSetSafeCode.
									if (CodeNumber1 == 0 && CodeNumber2 == 0 && CodeNumber3 == 0)
									{
										Random random6 = new Random();
										if (!UseSetSafeCode)
										{
											CodeNumber1 = random6.Next(1, 99);
											CodeNumber2 = random6.Next(1, 99);
											CodeNumber3 = random6.Next(1, 99);
										}
									}
									if (ShowCrackSafeMSGsDebug)
									{
										drawText("Local_26709f_8 " + Local_26709f_8, 0.1f, 0.45f, 0.5f, 255, 255, 255);
									}
									// A render id of -1 passes the m32 link id and target name to
									// EnsureSafeObject and ends the call.
									if (Local_26709f_8 == -1)
									{
										EnsureSafeObject(1157006711u, "m32_safe_01a");
										return;
									}
									else
									{
										if (ShowCrackSafeMSGsDebug)
										{
											drawText("ReadyForCode (2)" + ReadyForCode, 0.1f, 0.5f, 0.5f, 255, 255, 255);
										}
										SetScaleformState(1);
										if (ReadyForCode)
										{
											SetCursorPosition();
										}
										if (ReadyForCode)
										{
											SetScaleformValue(0, (int)InputedNumber1);
											SetScaleformValue(1, (int)InputedNumber2);
											SetScaleformValue(2, (int)InputedNumber3);
										}
										// The movie is drawn into m32_safe_01a, then the default
										// script target is restored.
										Function.Call(Hash.SET_TEXT_RENDER_ID, Local_26709f_8);
										Function.Call(Hash._SET_SCREEN_DRAW_POSITION, 4);
										Function.Call(Hash.SET_SCRIPT_GFX_DRAW_BEHIND_PAUSEMENU, true);
										Function.Call(Hash.DRAW_SCALEFORM_MOVIE, SafeDisplayScaleform, 0.205f, 0.17f, 0.4f, 0.4f, 255, 255, 255, 255, 0);
										Function.Call(Hash.SET_TEXT_RENDER_ID, Function.Call<int>(Hash.GET_DEFAULT_SCRIPT_RENDERTARGET_RENDER_ID));
										if (ShowCrackSafeMSGsDebug)
										{
											drawText("Finished Render Que", 0.1f, 0.55f, 0.5f, 255, 255, 255);
										}
										if (ShowSecondarySafeUI)
										{
											string text16 = ((int)InputedNumber1).ToString();
											if (InputedNumber1 < 10f)
											{
												string str16 = "0";
												int num = (int)InputedNumber1;
												text16 = str16 + num.ToString();
											}
											string text17 = ((int)InputedNumber2).ToString();
											if (InputedNumber2 < 10f)
											{
												string str17 = "0";
												int num = (int)InputedNumber2;
												text17 = str17 + num.ToString();
											}
											string text18 = ((int)InputedNumber3).ToString();
											if (InputedNumber3 < 10f)
											{
												string str18 = "0";
												int num = (int)InputedNumber3;
												text18 = str18 + num.ToString();
											}
											drawText(text16 + "   |   " + text17 + "   |   " + text18, 0.48f, 0.68f, 0.65f, 255, 255, 255);
											drawSprite2("timerbars", "all_black_bg", 0.5f, 0.7f, 0.2f, 0.1f, 255, 255, 255, 130);
										}
									}
								}
							}
						}
					}
				}
				// Trolley branch. Tapping Attack raises PlayerGrabLootDelayStop, which decays by 1
				// per call and sets the grab scene's playback rate, so faster tapping grabs
				// faster. While PlayingCashGrabIdle is set an idle scene loops, and the first tap
				// switches to the grab scene.
				if (CurrentType == LootType.Trolly_Cash || CurrentType == LootType.Trolly_Gold || CurrentType == LootType.Trolly_Diamonds || CurrentType == LootType.Trolly_Coke)
				{
					// Each Attack press adds 50 to PlayerGrabLootDelayStop. The first press out of
					// idle adds 100 more inside the block below, 150 in all.
					if (Game.IsControlJustPressed(GTA.Control.Attack))
					{
						// Leaving idle: MoneyProp is shown, Scene1 is built at the last loot
						// prop's position with the loot box rotation, the player and the bag are
						// bound to the grab clips, and the trolley gets its cash-disappearing
						// clip. SetRob and InitialAnimDone are cleared and PlayingAnim is set.
						if (PlayingCashGrabIdle)
						{
							MoneyProp.IsVisible = true;
							PlayingCashGrabIdle = false;
							Scene1 = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, PlayerLastLootProp.Position.X, PlayerLastLootProp.Position.Y, PlayerLastLootProp.Position.Z, 0.0, 0.0, PlayerCurrentLootBoxRotation, 2);
							Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, Scene1, "anim@heists@ornate_bank@grab_cash", "grab", 1000.0, -4.0, 128, 0, 1148846080, 0);
							Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, Scene1, "grab", LoadDict("anim@heists@ornate_bank@grab_cash"), 1000.0, -8f, -8f, PlayerCurrentLootBoxRotation + 180f, 1148846080, 0);
							Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, Scene1, "bag_grab", LoadDict("anim@heists@ornate_bank@grab_cash"), 1000.0, -8f, -8f, PlayerCurrentLootBoxRotation + 180f, 1148846080, 0);
							PlayingAnim = true;
							// MoneyProp is attached to the player's left hand, as the robbers'
							// props are. It must exist when the first tap arrives, because it is
							// used here without a null check.
							Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, MoneyProp, GTA.Game.Player.Character, GTA.Game.Player.Character.Bones[Bone.PHLeftHand].Index, 0f, 0f, 0f, 0f, 0f, 0f, false, false, false, false, 0, true);
							Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, MoneyProp, Scene1, "cash_grab_trolley", "anim@heists@ornate_bank@cash_trolley", 1f, -1f, 0, 1148846080);
							SetRob = false;
							InitialAnimDone = false;
							Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, PlayerLastLootProp, Scene1, "cart_cash_dissapear", LoadDict("anim@heists@ornate_bank@grab_cash"), 16f, -16f, 0, 1148846080);
							// The scene starts at the stored CashGrabLastSavePlace phase rather
							// than at 0, at normal rate. The rate rules below take over on later
							// calls.
							Function.Call(Hash.SET_SYNCHRONIZED_SCENE_PHASE, Scene1, CashGrabLastSavePlace);
							Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, Scene1, 1f);
							PlayerGrabLootDelayStop += 100f;
						}
						PlayerGrabLootDelayStop += 50f;
					}
					// The help prompt names the loot type and is shown every call, because help
					// text lasts a single frame.
					if (CurrentType == LootType.Trolly_Cash)
					{
						DisplayHelpTextThisFrameNoSound("Repeatedly tap ~INPUT_ATTACK~ to grab the ~g~Cash~w~");
					}
					if (CurrentType == LootType.Trolly_Gold)
					{
						DisplayHelpTextThisFrameNoSound("Repeatedly tap ~INPUT_ATTACK~ to grab the ~g~Gold~w~");
					}
					if (CurrentType == LootType.Trolly_Diamonds)
					{
						DisplayHelpTextThisFrameNoSound("Repeatedly tap ~INPUT_ATTACK~ to grab the ~g~Diamonds~w~");
					}
					if (CurrentType == LootType.Trolly_Coke)
					{
						DisplayHelpTextThisFrameNoSound("Repeatedly tap ~INPUT_ATTACK~ to grab the ~g~Coke~w~");
					}
					// The counter drops by 1 per call while above 0. Without tapping, a value of
					// 150 reaches 0 after 150 calls and the rate falls back to 1.
					if (PlayerGrabLootDelayStop > 0f)
					{
						PlayerGrabLootDelayStop -= 1f;
					}
					// Rate rules run in order and the last match wins. At 250 the rate ends at 1.3
					// after passing through 1.1 and 1.2. At 350 it ends at 1.4. Below 100 it is 1.
					// Above 700 none of them applies, so the rate set on an earlier call stays.
					if (!PlayingCashGrabIdle && PlayerGrabLootDelayStop <= 700f && PlayerGrabLootDelayStop >= 100f)
					{
						Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, Scene1, 1.1f);
					}
					if (!PlayingCashGrabIdle && PlayerGrabLootDelayStop <= 700f && PlayerGrabLootDelayStop >= 150f)
					{
						Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, Scene1, 1.2f);
					}
					if (!PlayingCashGrabIdle && PlayerGrabLootDelayStop <= 700f && PlayerGrabLootDelayStop >= 200f)
					{
						Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, Scene1, 1.3f);
					}
					if (!PlayingCashGrabIdle && PlayerGrabLootDelayStop <= 700f && PlayerGrabLootDelayStop >= 300f)
					{
						Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, Scene1, 1.4f);
					}
					if (!PlayingCashGrabIdle && PlayerGrabLootDelayStop <= 700f && PlayerGrabLootDelayStop < 100f)
					{
						Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, Scene1, 1f);
					}
					// While the grab clip runs, CashCount follows the robbers' pattern. It grows
					// each call while MoneyProp exists. At 40 the prop is hidden and CalculatePay
					// is called for the player, and at 50 the prop is shown again and the count
					// restarts, so pay comes once per 50 counted calls.
					if (!PlayingCashGrabIdle && Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, Scene1) <= 1f)
					{
						if (MoneyProp != null)
						{
							float cashCount = CashCount;
							CashCount = cashCount + 1f;
							Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, MoneyProp, GTA.Game.Player.Character, GTA.Game.Player.Character.Bones[Bone.PHLeftHand].Index, 0f, 0f, 0f, 0f, 0f, 0f, false, false, false, false, 0, true);
							Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, MoneyProp, Scene1, "cash_grab_trolley", "anim@heists@ornate_bank@cash_trolley", 1f, -1f, 0, 1148846080);
						}
						// CashCount is a float compared by equality. It changes only in whole
						// steps of 1 and is reset to 0, so it hits 40 and 50 exactly.
						if (CashCount == 40f && MoneyProp != null)
						{
							MoneyProp.IsVisible = false;
							CalculatePay(GTA.Game.Player.Character, CurrentType);
						}
						// At count 50, MoneyProp is re-attached to the left hand, replayed on
						// Scene1, made visible again and the count is set back to 0.
						if (CashCount == 50f)
						{
							Model model2 = new Model("ch_prop_20dollar_pile_01a");
							if (CurrentType == LootType.Trolly_Cash)
							{
								model2 = new Model("ch_prop_20dollar_pile_01a");
								model2.Request(250);
							}
							if (CurrentType == LootType.Trolly_Gold)
							{
								model2 = new Model("ch_prop_gold_bar_01a");
								model2.Request(250);
							}
							if (CurrentType == LootType.Trolly_Diamonds)
							{
								model2 = new Model("ch_prop_vault_dimaondbox_01a");
								model2.Request(250);
							}
							if (CurrentType == LootType.Trolly_Coke)
							{
								model2 = new Model("imp_prop_impexp_coke_pile");
								model2.Request(250);
							}
							model2.MarkAsNoLongerNeeded();
							Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, MoneyProp, GTA.Game.Player.Character, GTA.Game.Player.Character.Bones[Bone.PHLeftHand].Index, 0f, 0f, 0f, 0f, 0f, 0f, false, false, false, false, 0, true);
							Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, MoneyProp, Scene1, "cash_grab_trolley", "anim@heists@ornate_bank@cash_trolley", 1f, -1f, 0, 1148846080);
							MoneyProp.IsVisible = true;
							CashCount = 0f;
						}
					}
					// When the grab scene ends and the player is not idling, the cash and bag
					// props are deleted, the bag is put back on, PlayingAnim is cleared, tasks and
					// the camera are reset, RobTimer is zeroed and the crate is marked
					// GotValuables.
					if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, Scene1) >= 1f)
					{
						if (!PlayingCashGrabIdle)
						{
							if (MoneyProp != null)
							{
								MoneyProp.Delete();
							}
							if (bagProp != null)
							{
								bagProp.Delete();
							}
							Ped character7 = GTA.Game.Player.Character;
							SetBagOn();
							PlayingAnim = false;
							GTA.Game.Player.Character.Task.ClearAll();
							RobTimer = 0;
							DeleteCamera();
							Crate_Valuables[CurrentLootTarget].GotValuables = true;
						}
					}
					// While PlayingCashGrabIdle is set, the idle scene is created anew each time
					// it ends, which loops grab_idle for the player and the bag at the same
					// position and rotation the grab scene uses.
					if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, IdleScene) >= 1f)
					{
						if (PlayingCashGrabIdle)
						{
							IdleScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, PlayerLastLootProp.Position.X, PlayerLastLootProp.Position.Y, PlayerLastLootProp.Position.Z, 0.0, 0.0, PlayerCurrentLootBoxRotation, 2);
							Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, GTA.Game.Player.Character, IdleScene, "anim@heists@ornate_bank@grab_cash", "grab_idle", 1000.0, -4.0, 128, 0, 1148846080, 0);
							Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, GTA.Game.Player.Character, IdleScene, "grab_idle", LoadDict("anim@heists@ornate_bank@grab_cash"), 1000.0, -8f, -8f, PlayerCurrentLootBoxRotation + 180f, 1148846080, 0);
							Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagProp, IdleScene, "bag_grab_idle", LoadDict("anim@heists@ornate_bank@grab_cash"), 1000.0, -8f, -8f, PlayerCurrentLootBoxRotation + 180f, 1148846080, 0);
						}
					}
				}
				// RobTimer counts calls spent in the player section. The early returns in the safe
				// branches skip it, and the trolley finish sets it to 0 just before this line, so
				// it reads 1 after a finished grab.
				RobTimer++;
			}
		}
	}
}
