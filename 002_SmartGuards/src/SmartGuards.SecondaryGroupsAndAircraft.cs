/*
 * Manages spawned guard groups and their vehicles, and adds helper types for enemy groups,
 * aircraft gunfire and placed map objects. RunSmartAIFuncs_SecondaryOnly takes a guard list and
 * its settings. Every 2000 ms it puts blips on guard vehicles, takes empty or destroyed vehicles
 * off the spawn counters, and despawns groups the target has left. Every 150 ms it queues dead
 * guards in EntitiesToDeletePostMission. AircraftWeaponController runs on its own script tick and
 * empties the shared AircraftWithWeapons list as each entry fires its rounds at the player.
 * ObjectPlacementMap loads a model and creates a frozen, invincible ped, vehicle or prop from its
 * stored fields.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SmartAIGuards
{
	public partial class SmartGuards : Script
	{
		/// <summary>
		/// Peds and vehicles of guards found dead, held for deletion after the mission; the
		/// Contains checks before each Add keep an entity from being queued twice.
		/// </summary>
		public static List<Entity> EntitiesToDeletePostMission = new List<Entity>();

		/// <summary>
		/// Runs two throttled passes over Guards, each gated by its own timestamp in Settings, so
		/// most calls do little work. It then clears the two per-frame permission flags. A caller
		/// that wants despawning or missile use must set those flags again before each call.
		/// </summary>
		public static void RunSmartAIFuncs_SecondaryOnly(List<SmartAiV2> Guards, SmartAI_Settings Settings)
		{
			// Slow pass: once GameTime passes MerryweatherSpawnCheck, the next check is scheduled
			// 2000 ms later.
			if (Settings.MerryweatherSpawnCheck < Game.GameTime)
			{
				Settings.MerryweatherSpawnCheck = Game.GameTime + 2000;
				for (int i = 0; i < Guards.Count; i++)
				{
					SmartAiV2 smartAiV = Guards[i];
					if (smartAiV != null)
					{
						// SAI and smartAiV refer to the same guard object.
						SmartAiV2 SAI = smartAiV;
						if (SAI.GroupActive && !SAI.isDead)
						{
							// Vehicle checks and the leave-area despawn only run for guards whose
							// group is active and who are not marked dead.
							if (smartAiV.LastVehicle != null)
							{
								// The blip is added once, then given a sprite, red color, short
								// range and a name such as "<group name>'s <vehicle name>".
								if (smartAiV.LastVehicle.AttachedBlip == null)
								{
									smartAiV.LastVehicle.AddBlip();
									if (smartAiV.LastVehicle.AttachedBlip != null)
									{
										smartAiV.LastVehicle.AttachedBlip.Sprite = SmartGuards.GetBlipSpriteForVehicle(smartAiV.LastVehicle);
										smartAiV.LastVehicle.AttachedBlip.Color = BlipColor.Red;
										smartAiV.LastVehicle.AttachedBlip.Name = SmartGuards.GetStringNameFromEnemyGroup(smartAiV.EnemyGroupName) + "'s " + smartAiV.LastVehicle.LocalizedName;
										smartAiV.LastVehicle.AttachedBlip.IsShortRange = true;
									}
								}
								// The native reports how many occupants the vehicle holds; a count
								// of zero or less, or a dead vehicle, means the guard vehicle no
								// longer counts as in use.
								int num = Function.Call<int>(Hash.GET_VEHICLE_NUMBER_OF_PASSENGERS, new InputArgument[]
								{
									smartAiV.LastVehicle,
									true,
									false
								});
								if (num <= 0 || !smartAiV.LastVehicle.IsAlive)
								{
									if (SmartGuards.SmartAI_SpawnedVehicles.Contains(smartAiV.LastVehicle))
									{
										SmartGuards.SmartAI_SpawnedVehicles.Remove(smartAiV.LastVehicle);
									}
									// A blip alpha of 255 marks a vehicle still on the counters.
									// Setting alpha to 0 both hides the blip and records that the
									// counters were lowered, so each vehicle is subtracted only
									// once. For example, an empty helicopter lowers
									// SmartAI_SpawnedVehicles and SmartAI_SpawnedHelis by one
									// each, and on later passes its alpha is 0, so nothing more is
									// subtracted.
									if (smartAiV.LastVehicle.AttachedBlip != null)
									{
										if (smartAiV.LastVehicle.AttachedBlip.Alpha == 255)
										{
											smartAiV.LastVehicle.AttachedBlip.Alpha = 0;
											if (smartAiV.LastVehicle.Model.IsHelicopter)
											{
												Settings.SmartAI_SpawnedVehicles--;
												Settings.SmartAI_SpawnedHelis--;
											}
											else if (smartAiV.LastVehicle.Model.IsPlane)
											{
												Settings.SmartAI_SpawnedVehicles--;
												Settings.SmartAI_SpawnedPlanes--;
											}
											else if (smartAiV.LastVehicle.Model.IsBoat)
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
							// Uses GetDistance_VDIST2 with the ">" operator to compare the
							// target's distance from the group's spawn area against DistToSpawn.
							// When this test passes, the group is deactivated and its ped, prop
							// and vehicle are deleted.
							if (SmartGuards.GetDistance_VDIST2(Settings.AI_Target.Position, SAI.SpawnGroupArea, ">", SAI.DistToSpawn))
							{
								SAI.GroupActive = false;
								// Takes the guard off the shared active list so it is no longer
								// treated as part of an active spawn group.
								SmartGuards.SpawnGroupsUseActive.Remove(SAI);
								if (SAI.AIPed != null)
								{
									SAI.AIPed.Delete();
									if (SmartGuards.AiBackup.Contains(SAI.AIPed))
									{
										SmartGuards.AiBackup.Remove(SAI.AIPed);
									}
								}
								if (SAI.AiProp != null)
								{
									SAI.AiProp.Delete();
								}
								if (SAI.LastVehicle != null)
								{
									// The vehicle is kept while the player is sitting in it, so
									// the player is never left without the car they took from a
									// guard.
									if (Game.Player.Character.CurrentVehicle != SAI.LastVehicle)
									{
										if (SmartGuards.SmartAI_SpawnedVehicles.Contains(smartAiV.LastVehicle))
										{
											SmartGuards.SmartAI_SpawnedVehicles.Remove(smartAiV.LastVehicle);
										}
										// Same once-only counter release as above, done before the
										// vehicle is deleted so its kind can still be read from
										// the model.
										if (smartAiV.LastVehicle.AttachedBlip != null)
										{
											if (smartAiV.LastVehicle.AttachedBlip.Alpha == 255)
											{
												smartAiV.LastVehicle.AttachedBlip.Alpha = 0;
												if (smartAiV.LastVehicle.Model.IsHelicopter)
												{
													Settings.SmartAI_SpawnedVehicles--;
													Settings.SmartAI_SpawnedHelis--;
												}
												else if (smartAiV.LastVehicle.Model.IsPlane)
												{
													Settings.SmartAI_SpawnedVehicles--;
													Settings.SmartAI_SpawnedPlanes--;
												}
												else if (smartAiV.LastVehicle.Model.IsBoat)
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
										SAI.LastVehicle.Delete();
									}
								}
							}
						}
						// This check sits outside the active/alive test, so it applies to every
						// non-null guard, including inactive or dead ones, but only on calls where
						// the caller set AllowDespawnIfTooFarAwayThisFrame.
						if (Settings.AllowDespawnIfTooFarAwayThisFrame)
						{
							// Uses the player's position here rather than AI_Target, with
							// Settings.TooFarAwayDist as the limit.
							if (smartAiV.AIPed != null && SmartGuards.GetDistance_VDIST2(Game.Player.Character.Position, smartAiV.AIPed.Position, ">", Settings.TooFarAwayDist))
							{
								// The counters are only lowered when the blip still has alpha 255,
								// so a vehicle already released by the slow pass is not subtracted
								// again.
								if (smartAiV.LastVehicle != null && smartAiV.LastVehicle.AttachedBlip != null)
								{
									if (smartAiV.LastVehicle.AttachedBlip.Alpha == 255)
									{
										if (SmartGuards.SmartAI_SpawnedVehicles.Contains(smartAiV.LastVehicle))
										{
											SmartGuards.SmartAI_SpawnedVehicles.Remove(smartAiV.LastVehicle);
										}
										smartAiV.LastVehicle.AttachedBlip.Alpha = 0;
										if (smartAiV.LastVehicle.Model.IsHelicopter)
										{
											Settings.SmartAI_SpawnedVehicles--;
											Settings.SmartAI_SpawnedHelis--;
										}
										else if (smartAiV.LastVehicle.Model.IsPlane)
										{
											Settings.SmartAI_SpawnedVehicles--;
											Settings.SmartAI_SpawnedPlanes--;
										}
										else if (smartAiV.LastVehicle.Model.IsBoat)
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
								if (smartAiV.LastVehicle != null)
								{
									smartAiV.LastVehicle.Delete();
								}
								if (smartAiV.AIPed != null)
								{
									smartAiV.AIPed.Delete();
									if (SmartGuards.AiBackup.Contains(SAI.AIPed))
									{
										SmartGuards.AiBackup.Remove(SAI.AIPed);
									}
								}
								if (smartAiV.AiProp != null)
								{
									smartAiV.AiProp.Delete();
								}
							}
						}
					}
				}
			}
			// Fast pass, every 150 ms: finds guards whose ped has died and moves them to
			// post-mission cleanup.
			if (Settings.BlipDeleteCheck < Game.GameTime)
			{
				Settings.BlipDeleteCheck = Game.GameTime + 150;
				for (int j = 0; j < Guards.Count; j++)
				{
					SmartAiV2 smartAiV2 = Guards[j];
					if (smartAiV2 != null)
					{
						if (smartAiV2.AIPed != null && smartAiV2.GroupActive)
						{
							if (smartAiV2.AIPed.Exists())
							{
								// SpawnSafeTimer holds back the death check until it has passed,
								// so a guard is not processed straight after spawning.
								if (smartAiV2.SpawnSafeTimer < Game.GameTime)
								{
									bool isDead = smartAiV2.AIPed.IsDead;
									bool flag = !isDead;
									// flag is the negation of isDead, so this branch runs only
									// when the ped is dead.
									if (!flag)
									{
										smartAiV2.isDead = true;
										// The vehicle's blip is removed, but the vehicle itself
										// stays in the world until post-mission deletion.
										if (smartAiV2.LastVehicle != null)
										{
											if (smartAiV2.LastVehicle.AttachedBlip != null)
											{
												smartAiV2.LastVehicle.AttachedBlip.Delete();
											}
											if (!SmartGuards.EntitiesToDeletePostMission.Contains(smartAiV2.LastVehicle))
											{
												SmartGuards.EntitiesToDeletePostMission.Add(smartAiV2.LastVehicle);
											}
										}
										// The ped is queued, dropped from AiBackup and removed
										// from Guards only if it still carries a blip. A dead ped
										// with no blip is marked isDead but stays in the list.
										if (smartAiV2.AIPed.AttachedBlip != null)
										{
											// Turns off the blip's view cone before the blip is
											// deleted.
											Function.Call(Hash.SET_BLIP_SHOW_CONE, new InputArgument[]
											{
												smartAiV2.AIPed.AttachedBlip.Handle,
												false,
												11
											});
											if (smartAiV2.AIPed.AttachedBlip != null)
											{
												smartAiV2.AIPed.AttachedBlip.Delete();
											}
											if (!SmartGuards.EntitiesToDeletePostMission.Contains(smartAiV2.AIPed))
											{
												SmartGuards.EntitiesToDeletePostMission.Add(smartAiV2.AIPed);
											}
											if (SmartGuards.AiBackup.Contains(smartAiV2.AIPed))
											{
												SmartGuards.AiBackup.Remove(smartAiV2.AIPed);
											}
											// Removes the dead guard from the caller's list so
											// later passes skip it.
											Guards.RemoveAt(j);
										}
									}
								}
							}
						}
					}
				}
			}
			// These flags only last for one call; both are reset here even though only the first
			// is read in this method.
			Settings.AllowDespawnIfTooFarAwayThisFrame = false;
			Settings.LockMissileUseThisFrame = false;
		}

		/// <summary>
		/// One EnemyGroupData per enemy group, each starting with its own empty guard list and
		/// settings built by CreateSettingsForGroup for that group.
		/// </summary>
		public static List<SmartGuards.EnemyGroupData> GuardGroup = new List<SmartGuards.EnemyGroupData>
		{
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Enemy, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Eberhard_Munitions, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Merryweather, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Diamond_Casino_Security, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Cayo_Perico_Cartel, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Cartel, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Professionals, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Military, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Marabaunte_Grande, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Aztecas, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Gang, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Hired_Gunmen, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.FIB, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Security, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Lost_MC, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Vagos, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Ballas, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Families, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Triads, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Hippies, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Rednecks, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Kkangpae, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Altruist_Cult, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Armenian_Mob, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.High_End_Security, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Swat, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.LSPD, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.Gruppe_Sechs, new List<SmartAiV2>()),
			new SmartGuards.EnemyGroupData(SmartGuards.EnemyGroup.IAA, new List<SmartAiV2>())
		};

		/// <summary>
		/// None means no group is selected.
		/// </summary>
		public static SmartGuards.EnemyGroup CurrentActiveGroup = SmartGuards.EnemyGroup.None;

		public static List<SmartGuards.EnemyGroup> ActiveGroups = new List<SmartGuards.EnemyGroup>();

		public static List<SmartGuards.EnemyGroup> CurrentSecondaryGroups = new List<SmartGuards.EnemyGroup>();

		public static List<SmartAiV2> ActiveSpawnGroup = new List<SmartAiV2>();

		public class EnemyGroupData
		{
			/// <summary>
			/// Static, so all instances share it: each constructor call overwrites it, and after
			/// GuardGroup is built it holds the last group in that list.
			/// </summary>
			public static SmartGuards.EnemyGroup Group { get; set; }

			/// <summary>
			/// This initializer runs before the constructor body and reads whatever the shared
			/// Group holds at that moment. The two-argument constructor then replaces it with
			/// settings for its own group.
			/// </summary>
			public SmartAI_Settings Settings { get; set; } = SmartGuards.CreateSettingsForGroup(SmartGuards.EnemyGroupData.Group);

			public List<SmartAiV2> GroupList { get; set; } = new List<SmartAiV2>();

			public EnemyGroupData()
			{
			}

			public EnemyGroupData(SmartGuards.EnemyGroup G, List<SmartAiV2> List)
			{
				SmartGuards.EnemyGroupData.Group = G;
				this.Settings = SmartGuards.CreateSettingsForGroup(G);
				this.GroupList = List;
			}
		}

		/// <summary>
		/// Describes one aircraft attack. The pilot fires while the aircraft and pilot live, until
		/// RoundsFired reaches RoundsToFire.
		/// </summary>
		public class AircraftWithWeapons
		{
			public Ped TargetPed { get; set; }

			public Ped Pilot { get; set; }

			public Vehicle Heli { get; set; }

			public int RoundsToFire { get; set; }

			public int RoundsFired { get; set; }

			/// <summary>
			/// GameTime in milliseconds before which the next round may not fire; the default of 0
			/// lets the first round fire at once.
			/// </summary>
			public int NextFireTime { get; set; }

			public AircraftWithWeapons()
			{
			}

			public AircraftWithWeapons(Ped T, Ped P, Vehicle H, int R)
			{
				this.TargetPed = T;
				this.Pilot = P;
				this.Heli = H;
				this.RoundsToFire = R;
			}
		}

		/// <summary>
		/// Runs as its own script and handles every queued AircraftWithWeapons entry on each tick.
		/// </summary>
		public class AircraftWeaponController : Script
		{
			/// <summary>
			/// Static list shared with whatever code queues attacks; update removes entries from
			/// it.
			/// </summary>
			public static List<SmartGuards.AircraftWithWeapons> AircraftWithWeapons = new List<SmartGuards.AircraftWithWeapons>();

			public AircraftWeaponController()
			{
				base.Tick += new EventHandler(update);
			}

			/// <summary>
			/// Draws one line of text for the current frame: the text entry is set, the string
			/// added, the color set with full opacity and the scale applied before the draw call.
			/// </summary>
			private static void drawText(string text, float x, float y, float scale, int r, int g, int b)
			{
				Function.Call(Hash._SET_TEXT_ENTRY, new InputArgument[]
				{
					"STRING"
				});
				Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, new InputArgument[]
				{
					text
				});
				Function.Call(Hash.SET_TEXT_COLOUR, new InputArgument[]
				{
					r,
					g,
					b,
					255
				});
				Function.Call(Hash.SET_TEXT_SCALE, new InputArgument[]
				{
					0f,
					scale
				});
				Function.Call(Hash._DRAW_TEXT, new InputArgument[]
				{
					x,
					y,
					0.1
				});
			}

			/// <summary>
			/// For example, with RoundsToFire 3 an entry fires at once, again 2500 ms later and
			/// again 2500 ms after that. The third round raises RoundsFired to 3, and the entry is
			/// removed on that same tick.
			/// </summary>
			public void update(object sender, EventArgs e)
			{
				for (int i = 0; i < SmartGuards.AircraftWeaponController.AircraftWithWeapons.Count; i++)
				{
					SmartGuards.AircraftWithWeapons aircraftWithWeapons = SmartGuards.AircraftWeaponController.AircraftWithWeapons[i];
					if (aircraftWithWeapons.Heli != null)
					{
						if (aircraftWithWeapons.Heli.IsAlive)
						{
							if (aircraftWithWeapons.Pilot != null)
							{
								if (aircraftWithWeapons.Pilot.IsAlive)
								{
									if (aircraftWithWeapons.RoundsFired < aircraftWithWeapons.RoundsToFire)
									{
										// The next shot time is set before firing, so whatever
										// follows, this entry waits 2500 ms before its next round.
										if (Game.GameTime >= aircraftWithWeapons.NextFireTime)
										{
											aircraftWithWeapons.NextFireTime = Game.GameTime + 2500;
											// Aims at the player's character and its position
											// taken on this tick, whatever TargetPed holds.
											Vector3 position = Game.Player.Character.Position;
											aircraftWithWeapons.RoundsFired++;
											// The same shoot request is sent three times within
											// one round; all three count as one round in
											// RoundsFired.
											Function.Call(Hash.SET_VEHICLE_SHOOT_AT_TARGET, new InputArgument[]
											{
												aircraftWithWeapons.Pilot,
												Game.Player.Character,
												position.X,
												position.Y,
												position.Z
											});
											Function.Call(Hash.SET_VEHICLE_SHOOT_AT_TARGET, new InputArgument[]
											{
												aircraftWithWeapons.Pilot,
												Game.Player.Character,
												position.X,
												position.Y,
												position.Z
											});
											Function.Call(Hash.SET_VEHICLE_SHOOT_AT_TARGET, new InputArgument[]
											{
												aircraftWithWeapons.Pilot,
												Game.Player.Character,
												position.X,
												position.Y,
												position.Z
											});
										}
									}
								}
							}
						}
					}
					// Runs whether or not the aircraft or pilot is alive, so finished entries are
					// always dropped.
					if (aircraftWithWeapons.RoundsFired >= aircraftWithWeapons.RoundsToFire)
					{
						SmartGuards.AircraftWeaponController.AircraftWithWeapons.RemoveAt(i);
					}
				}
			}
		}

		public partial class ObjectPlacementMap
		{
			public float SpawnDist;

			public bool CannotBeDeleted { get; set; }

			public bool CannotBeSpawned { get; set; }

			public GTA.Ped GunnerPed { get; set; }

			public GTA.Prop MainProp { get; set; }

			/// <summary>
			/// Requests the model, waiting up to 50 ms. If the model is in the game's files and
			/// valid, it yields to the script scheduler until loaded. Otherwise the model is marked
			/// no longer needed and returned anyway, so callers must check IsValid or IsLoaded.
			/// </summary>
			public GTA.Model RequestModel(int Name)
			{
				GTA.Model result = new GTA.Model(Name);
				result.Request(50);
				if (result.IsInCdImage && result.IsValid)
				{
					while (!result.IsLoaded)
					{
						Script.Yield();
					}
					return result;
				}
				result.MarkAsNoLongerNeeded();
				return result;
			}

			/// <summary>
			/// Same as the int overload, but waits up to 250 ms on the first request.
			/// </summary>
			public GTA.Model RequestModel(GTA.VehicleHash Name)
			{
				GTA.Model result = new GTA.Model(Name);
				result.Request(250);
				if (result.IsInCdImage && result.IsValid)
				{
					while (!result.IsLoaded)
					{
						Script.Yield();
					}
					return result;
				}
				result.MarkAsNoLongerNeeded();
				return result;
			}

			public GTA.Entity Entity { get; set; }

			public GTA.Vehicle Veh { get; set; }

			public GTA.Prop Prop { get; set; }

			public GTA.Ped Ped { get; set; }

			public bool PlacedObj { get; set; }

			public GTA.Blip Blip { get; set; }

			public int Hash { get; set; }

			public GTA.Math.Vector3 Position { get; set; }

			public GTA.Math.Vector3 Rotation { get; set; }

			public uint Inputtedhash { get; set; }

			public int Health { get; set; }

			public int Armour { get; set; }

			public string Scenario { get; set; }

			public string AnimDict { get; set; }

			public string AnimName { get; set; }

			/// <summary>
			/// Builds the model to match Type (ped, vehicle or prop) and loads it as the other
			/// overloads do. If the model can't be loaded, or Type matches none of the three, the
			/// model is returned unloaded.
			/// </summary>
			public GTA.Model RequestModel(uint Name, SmartGuards.ObjectType Type)
			{
				GTA.Model model = new GTA.Model((int)Name);
				if (Type == SmartGuards.ObjectType.Ped)
				{
					model = new GTA.Model((PedHash)((int)Name));
					model.Request(50);
					if (model.IsInCdImage && model.IsValid)
					{
						while (!model.IsLoaded)
						{
							Script.Yield();
						}
						return model;
					}
					model.MarkAsNoLongerNeeded();
				}
				if (Type == SmartGuards.ObjectType.Vehicle)
				{
					model = new GTA.Model((GTA.VehicleHash)((int)Name));
					model.Request(50);
					if (model.IsInCdImage && model.IsValid)
					{
						while (!model.IsLoaded)
						{
							Script.Yield();
						}
						return model;
					}
					model.MarkAsNoLongerNeeded();
				}
				if (Type == SmartGuards.ObjectType.Prop)
				{
					model = new GTA.Model((int)Name);
					model.Request(50);
					if (model.IsInCdImage && model.IsValid)
					{
						while (!model.IsLoaded)
						{
							Script.Yield();
						}
						return model;
					}
					model.MarkAsNoLongerNeeded();
				}
				return model;
			}

			public GTA.VehicleColor Primary { get; set; }

			public GTA.VehicleColor Secondary { get; set; }

			public GTA.VehicleColor Pearlescent { get; set; }

			public int Livery { get; set; }

			public uint WeaponHash { get; set; }

			/// <summary>
			/// Works out what to create by loading Inputtedhash as a ped, then as a vehicle, and
			/// otherwise makes a prop. Within each branch the model from Hash is used when valid,
			/// with Inputtedhash as the fallback.
			/// </summary>
			public void CreateObjatCoords()
			{
				if (RequestModel(Inputtedhash, SmartGuards.ObjectType.Ped).IsPed)
				{
					if (RequestModel(Hash).IsValid)
					{
						Entity = GlobalHelper.CreatePed(RequestModel(Hash), Position, Rotation.Z);
					}
					else
					{
						Entity = GlobalHelper.CreatePed(RequestModel(Inputtedhash, SmartGuards.ObjectType.Ped), Position, Rotation.Z);
					}
					if (Entity != null)
					{
						// Placed peds are made invincible and frozen, so they hold their spot
						// while playing their scenario or animation.
						Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, new InputArgument[]
						{
							Entity,
							true
						});
						Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, new InputArgument[]
						{
							Entity,
							true
						});
						Ped = (Ped)Entity;
						// A WeaponHash with all bits set (the value of -1 as uint) means no weapon
						// is given; any other value gives that weapon with 9999 rounds and equips
						// it.
						if (WeaponHash != unchecked((uint)(-1)))
						{
							Ped.Weapons.Give((GTA.WeaponHash)this.WeaponHash, 9999, true, true);
						}
						// The string "false" means no scenario; the scenario is started at the
						// placement position, facing Rotation.Z.
						if (!Scenario.Equals("false"))
						{
							Function.Call(GTA.Native.Hash.TASK_START_SCENARIO_AT_POSITION, new InputArgument[]
							{
								Ped,
								Scenario,
								Position.X,
								Position.Y,
								Position.Z,
								Rotation.Z,
								0,
								0,
								1
							});
						}
						// Both AnimDict and AnimName must differ from "None" for the looped
						// animation to play.
						if (!AnimDict.Equals("None") && !AnimName.Equals("None"))
						{
							Ped.Task.PlayAnimation(AnimDict, AnimName, 1f, -1, AnimationFlags.Loop);
						}
					}
				}
				else if (RequestModel(Inputtedhash, SmartGuards.ObjectType.Vehicle).IsVehicle)
				{
					if (RequestModel(Hash).IsValid)
					{
						Entity = GlobalHelper.CreateVehicle(RequestModel(Hash), Position, Rotation.Z);
					}
					else
					{
						Entity = GlobalHelper.CreateVehicle(RequestModel(Inputtedhash, SmartGuards.ObjectType.Vehicle), Position, Rotation.Z);
					}
					if (Entity != null)
					{
						Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, new InputArgument[]
						{
							Entity,
							true
						});
						Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, new InputArgument[]
						{
							Entity,
							true
						});
						Vehicle vehicle = (Vehicle)Entity;
						// The mod kit is set to 0 before SET_VEHICLE_MOD, since vehicle mods only
						// apply once a mod kit is chosen.
						Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, new InputArgument[]
						{
							vehicle.Handle,
							0
						});
						Function.Call(GTA.Native.Hash.SET_VEHICLE_COLOURS, new InputArgument[]
						{
							vehicle,
							(int)Primary,
							(int)Secondary
						});
						Function.Call(GTA.Native.Hash.SET_VEHICLE_EXTRA_COLOURS, new InputArgument[]
						{
							vehicle,
							(int)Pearlescent,
							0
						});
						// Applies the stored Livery value through SET_VEHICLE_MOD.
						Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, new InputArgument[]
						{
							vehicle,
							48,
							Livery,
							true
						});
					}
				}
				else
				{
					if (RequestModel(Hash).IsValid)
					{
						Entity = GlobalHelper.CreateProp(RequestModel(Hash), Position, Rotation, true, false);
					}
					else
					{
						Entity = GlobalHelper.CreateProp(RequestModel(Inputtedhash, SmartGuards.ObjectType.Prop), Position, Rotation, true, false);
					}
					// Any exception here is caught and ignored, including the one raised if prop
					// creation returned null, so a failed prop does not stop the caller.
					try
					{
						Function.Call(GTA.Native.Hash.SET_ENTITY_INVINCIBLE, new InputArgument[]
						{
							Entity,
							true
						});
						Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, new InputArgument[]
						{
							Entity,
							true
						});
						// Position and rotation are set again after creation, then the prop is
						// frozen once more so it stays exactly where placed.
						Entity.Position = Position;
						Entity.Rotation = Rotation;
						Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, new InputArgument[]
						{
							Entity,
							true
						});
					}
					catch
					{
					}
				}
				// Only a created entity gets collision and the extended LOD distance. SpawnDist
				// becomes 100 and PlacedObj is set only here, so PlacedObj stays false when
				// creation failed.
				if (Entity != null)
				{
					Function.Call(GTA.Native.Hash.SET_ENTITY_COLLISION, new InputArgument[]
					{
						Entity,
						true,
						true
					});
					// Props are frozen one last time after collision is turned on; peds and
					// vehicles keep the freeze applied in their own branches.
					if (!Entity.Model.IsPed && !Entity.Model.IsVehicle)
					{
						Function.Call(GTA.Native.Hash.FREEZE_ENTITY_POSITION, new InputArgument[]
						{
							Entity,
							true
						});
					}
					Entity.LodDistance = 3000;
					SpawnDist = 100f;
					PlacedObj = true;
				}
			}
		}

	public static int Mod_Difficulty = 50;

	public static List<SmartAiV2> SpawnGroupsUse = new List<SmartAiV2>();

	public static List<SmartAiV2> SpawnGroupsUseActive = new List<SmartAiV2>();

	public static List<Ped> MerryweatherPeds = new List<Ped>();

	public static List<Vehicle> MerryweatherVehicles = new List<Vehicle>();

	/// <summary>
	/// Peds that the despawn and death paths above remove again when their guard goes away.
	/// </summary>
	public static List<Ped> AiBackup = new List<Ped>();

	/// <summary>
	/// Guard vehicles still counted as in use; the passes above remove a vehicle once it is empty,
	/// destroyed or despawned.
	/// </summary>
	public static List<Vehicle> SmartAI_SpawnedVehicles = new List<Vehicle>();

	/// <summary>
	/// Read once when the static fields are initialized, so the player character must exist at that
	/// point and the value is not refreshed by this code.
	/// </summary>
	public static Vector3 LastHitCoords = Game.Player.Character.LastWeaponImpactPosition;

	public static List<Ped> DeadPeds = new List<Ped>();

	/// <summary>
	/// Also captured once at static initialization, from the player character's model at that
	/// moment.
	/// </summary>
	public static Model LastPlayerModel = Game.Player.Character.Model;
	}
}
