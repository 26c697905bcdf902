/*
 * Runs a display-cabinet smash-and-grab as a step machine keyed on the shared static
 * RobCabinetStage, which moves -1 → 0 → 1 → 2 → 3 → -1 and advances at most one step per call. The
 * caller must keep calling RobAOSCase with the same cabinet prop until the stage returns to -1.
 * Stage 0 walks the player into place and picks the loot prop by model. Stage 1 builds a
 * synchronized scene with a scripted camera. Stage 2 fires the glass-smash effects at a
 * clip-dependent phase, and stage 3 pays out and tears everything down. The steps pass
 * RobCabinetLoot, AosCabinetType, bagProp, PlasCam, RobCabinetScene and RobCabinetPTFX to one
 * another through class-level fields.
 */
using GTA;
using GTA.Math;
using GTA.Native;

namespace GTAO_GeraldsStashHouses
{
	public partial class ManageRobberyAnims : Script
	{
		/// <summary>
		/// Cabinet's position and rotation are read again in stages 0, 1 and 2, so every call in
		/// one run must pass the same prop.
		/// </summary>
		public static void RobAOSCase(Prop Cabinet)
		{
			switch (ManageRobberyAnims.RobCabinetStage)
			{
				// Only arms the sequence: the real setup in stage 0 happens on the next call.
				case -1:
				{
					ManageRobberyAnims.RobCabinetStage = 0;
					break;
				}
				case 0:
				{
					// This native is called again with false when stage 3 finishes, so the two
					// calls bracket the whole sequence.
					Function.Call((Hash)0x8EEDA153AD141BA4, new InputArgument[]
					{
						Game.Player.Character,
						true
					});
					// Works out where the clip's start pose lies for a cabinet at this position,
					// using only the cabinet's heading (Z rotation) with pitch and roll set to
					// zero. The idol clip is used for this approach whatever loot the cabinet
					// holds.
					Vector3 vector = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_POSITION, new InputArgument[]
					{
						"anim@scripted@freemode@ig4_cabinet_smash@male@",
						"smash_case_idol",
						Cabinet.Position.X,
						Cabinet.Position.Y,
						Cabinet.Position.Z,
						0f,
						0f,
						Cabinet.Rotation.Z,
						0f,
						2
					});
					Vector3 vector2 = Function.Call<Vector3>(Hash.GET_ANIM_INITIAL_OFFSET_ROTATION, new InputArgument[]
					{
						"anim@scripted@freemode@ig4_cabinet_smash@male@",
						"smash_case_idol",
						Cabinet.Position.X,
						Cabinet.Position.Y,
						Cabinet.Position.Z,
						0f,
						0f,
						Cabinet.Rotation.Z,
						0f,
						2
					});
					// The player slides to the start point and turns to the clip's starting
					// heading. Script.Wait blocks this script for 2000 ms so the slide can finish
					// before the HUD is hidden.
					Game.Player.Character.Task.SlideTo(vector, vector2.Z);
					Script.Wait(2000);
					ManageRobberyAnims.HudandRadar(false, false);
					ManageRobberyAnims.SetBagOff();
					// Every clip that stage 1 plays comes from this dictionary.
					ManageRobberyAnims.LoadDict("anim@scripted@freemode@ig4_cabinet_smash@male@");
					Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, new InputArgument[]
					{
						"DLC_H4_anims_glass_cutter_Sounds",
						-1,
						false
					});
					Function.Call((Hash)0x7A2D8AD0A9EB9C3F, new InputArgument[]
					{
						"DLC_HEI4/DLCHEI4_GENERIC_01",
						-1,
						false
					});
					// The search point is 0.85 units above the cabinet's origin, in the cabinet's
					// own axes. All six model searches below use it with a 1-unit radius.
					Vector3 vector3 = Cabinet.GetOffsetPosition(new Vector3(0f, 0f, 0.85f));
					// Each search that finds a live prop overwrites RobCabinetLoot and
					// AosCabinetType. When several models lie in range, the last match wins, in
					// this order: set_03, set_02, set_01, idol_02a, idol_01a, egg.
					Prop prop = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, new InputArgument[]
					{
						vector3.X,
						vector3.Y,
						vector3.Z,
						1f,
						Function.Call<int>(Hash.GET_HASH_KEY, new InputArgument[]
						{
							"m24_2_prop_m42_oegg_01a"
						}),
						0,
						0,
						0
					});
					// Both a null result and a handle to a prop that no longer exists are skipped.
					bool flag = prop != null;
					if (flag)
					{
						bool flag2 = prop.Exists();
						if (flag2)
						{
							ManageRobberyAnims.RobCabinetLoot = prop;
							// Detaching lets the synchronized scene move the prop by itself in
							// stage 1.
							prop.Detach();
							ManageRobberyAnims.AosCabinetType = ManageRobberyAnims.AOSCabinetType.Egg;
						}
					}
					Prop prop2 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, new InputArgument[]
					{
						vector3.X,
						vector3.Y,
						vector3.Z,
						1f,
						Function.Call<int>(Hash.GET_HASH_KEY, new InputArgument[]
						{
							"m24_2_prop_m42_idol_01a"
						}),
						0,
						0,
						0
					});
					bool flag3 = prop2 != null;
					if (flag3)
					{
						bool flag4 = prop2.Exists();
						if (flag4)
						{
							ManageRobberyAnims.RobCabinetLoot = prop2;
							prop2.Detach();
							ManageRobberyAnims.AosCabinetType = ManageRobberyAnims.AOSCabinetType.Idol;
						}
					}
					Prop prop3 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, new InputArgument[]
					{
						vector3.X,
						vector3.Y,
						vector3.Z,
						1f,
						Function.Call<int>(Hash.GET_HASH_KEY, new InputArgument[]
						{
							"m24_2_prop_m42_idol_02a"
						}),
						0,
						0,
						0
					});
					bool flag5 = prop3 != null;
					if (flag5)
					{
						bool flag6 = prop3.Exists();
						if (flag6)
						{
							ManageRobberyAnims.RobCabinetLoot = prop3;
							prop3.Detach();
							ManageRobberyAnims.AosCabinetType = ManageRobberyAnims.AOSCabinetType.Statue;
						}
					}
					// All three cabinet-set models map to Jewellery. Stage 1 plays no loot clip
					// for that type, but the prop is still stored here and is deleted in stage 3.
					Prop prop4 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, new InputArgument[]
					{
						vector3.X,
						vector3.Y,
						vector3.Z,
						1f,
						Function.Call<int>(Hash.GET_HASH_KEY, new InputArgument[]
						{
							"m24_2_prop_m42_cabinet_set_01"
						}),
						0,
						0,
						0
					});
					bool flag7 = prop4 != null;
					if (flag7)
					{
						bool flag8 = prop4.Exists();
						if (flag8)
						{
							ManageRobberyAnims.RobCabinetLoot = prop4;
							prop4.Detach();
							ManageRobberyAnims.AosCabinetType = ManageRobberyAnims.AOSCabinetType.Jewellery;
						}
					}
					Prop prop5 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, new InputArgument[]
					{
						vector3.X,
						vector3.Y,
						vector3.Z,
						1f,
						Function.Call<int>(Hash.GET_HASH_KEY, new InputArgument[]
						{
							"m24_2_prop_m42_cabinet_set_02"
						}),
						0,
						0,
						0
					});
					bool flag9 = prop5 != null;
					if (flag9)
					{
						bool flag10 = prop5.Exists();
						if (flag10)
						{
							ManageRobberyAnims.RobCabinetLoot = prop5;
							prop5.Detach();
							ManageRobberyAnims.AosCabinetType = ManageRobberyAnims.AOSCabinetType.Jewellery;
						}
					}
					Prop prop6 = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, new InputArgument[]
					{
						vector3.X,
						vector3.Y,
						vector3.Z,
						1f,
						Function.Call<int>(Hash.GET_HASH_KEY, new InputArgument[]
						{
							"m24_2_prop_m42_cabinet_set_03"
						}),
						0,
						0,
						0
					});
					bool flag11 = prop6 != null;
					if (flag11)
					{
						bool flag12 = prop6.Exists();
						if (flag12)
						{
							ManageRobberyAnims.RobCabinetLoot = prop6;
							prop6.Detach();
							ManageRobberyAnims.AosCabinetType = ManageRobberyAnims.AOSCabinetType.Jewellery;
						}
					}
					// Any bag left from an earlier run is deleted before a new one is created, so
					// only one bag prop exists at a time. The bag spawns at the player and is
					// posed by the scene in stage 1.
					ManageRobberyAnims.SetBagOff();
					bool flag13 = ManageRobberyAnims.bagProp != null;
					if (flag13)
					{
						ManageRobberyAnims.bagProp.Delete();
					}
					ManageRobberyAnims.bagProp = World.CreateProp("h4_p_h4_m_bag_var22_arm_s", Game.Player.Character.Position, false, false);
					// The next call builds the scene. The rifle is selected with the equip-now
					// flag set.
					ManageRobberyAnims.RobCabinetStage = 1;
					Game.Player.Character.Weapons.Select(WeaponHash.CarbineRifle, true);
					break;
				}
				case 1:
				{
					// Stops a looped glass effect still running from a previous run.
					// RobCabinetPTFX is the handle stored in stage 2.
					bool flag14 = Function.Call<bool>(Hash.DOES_PARTICLE_FX_LOOPED_EXIST, new InputArgument[]
					{
						ManageRobberyAnims.RobCabinetPTFX
					});
					if (flag14)
					{
						Function.Call<bool>(Hash.STOP_PARTICLE_FX_LOOPED, new InputArgument[]
						{
							ManageRobberyAnims.RobCabinetPTFX
						});
					}
					// Any leftover camera is switched off and deleted before a fresh animated
					// camera is created, so each run drives a new camera from its own scene.
					bool flag15 = ManageRobberyAnims.PlasCam != null;
					if (flag15)
					{
						Function.Call(Hash.RENDER_SCRIPT_CAMS, new InputArgument[]
						{
							0,
							0,
							3000,
							1,
							0
						});
						World.RenderingCamera = null;
						ManageRobberyAnims.PlasCam.Delete();
						ManageRobberyAnims.PlasCam.IsActive = false;
						ManageRobberyAnims.PlasCam = null;
					}
					bool flag16 = ManageRobberyAnims.PlasCam == null;
					if (flag16)
					{
						ManageRobberyAnims.PlasCam = Function.Call<Camera>(Hash.CREATE_CAM, new InputArgument[]
						{
							"DEFAULT_ANIMATED_CAMERA",
							0
						});
					}
					// Exactly one of the four type blocks runs, because AosCabinetType holds one
					// value. Each block anchors a scene at the cabinet's full rotation and plays
					// the player clip. It then plays matching clips on the loot, the bag and the
					// camera, named after the player clip plus a suffix: for example
					// smash_case_egg gives smash_case_egg_egg, smash_case_egg_bag and
					// smash_case_egg_cam.
					bool flag17 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Idol;
					if (flag17)
					{
						ManageRobberyAnims.RobCabinetScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, new InputArgument[]
						{
							Cabinet.Position.X,
							Cabinet.Position.Y,
							Cabinet.Position.Z,
							Cabinet.Rotation.X,
							Cabinet.Rotation.Y,
							Cabinet.Rotation.Z
						});
						Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, new InputArgument[]
						{
							Game.Player.Character,
							ManageRobberyAnims.RobCabinetScene,
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							"smash_case_idol",
							1.0,
							-1.0,
							3341,
							16,
							1148846080,
							0
						});
						Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, new InputArgument[]
						{
							ManageRobberyAnims.RobCabinetLoot,
							ManageRobberyAnims.RobCabinetScene,
							"smash_case_idol_idol",
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							1.0,
							-1.0,
							0,
							1148846080
						});
						Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, new InputArgument[]
						{
							ManageRobberyAnims.bagProp,
							ManageRobberyAnims.RobCabinetScene,
							"smash_case_idol_bag",
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							1.0,
							-1.0,
							0,
							1148846080
						});
						Function.Call(Hash.PLAY_SYNCHRONIZED_CAM_ANIM, new InputArgument[]
						{
							ManageRobberyAnims.PlasCam,
							ManageRobberyAnims.RobCabinetScene,
							"smash_case_idol_cam",
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							1.0,
							-1.0,
							0,
							1148846080
						});
					}
					bool flag18 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Egg;
					if (flag18)
					{
						ManageRobberyAnims.RobCabinetScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, new InputArgument[]
						{
							Cabinet.Position.X,
							Cabinet.Position.Y,
							Cabinet.Position.Z,
							Cabinet.Rotation.X,
							Cabinet.Rotation.Y,
							Cabinet.Rotation.Z
						});
						Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, new InputArgument[]
						{
							Game.Player.Character,
							ManageRobberyAnims.RobCabinetScene,
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							"smash_case_egg",
							1.0,
							-1.0,
							3341,
							16,
							1148846080,
							0
						});
						Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, new InputArgument[]
						{
							ManageRobberyAnims.RobCabinetLoot,
							ManageRobberyAnims.RobCabinetScene,
							"smash_case_egg_egg",
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							1.0,
							-1.0,
							0,
							1148846080
						});
						Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, new InputArgument[]
						{
							ManageRobberyAnims.bagProp,
							ManageRobberyAnims.RobCabinetScene,
							"smash_case_egg_bag",
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							1.0,
							-1.0,
							0,
							1148846080
						});
						Function.Call(Hash.PLAY_SYNCHRONIZED_CAM_ANIM, new InputArgument[]
						{
							ManageRobberyAnims.PlasCam,
							ManageRobberyAnims.RobCabinetScene,
							"smash_case_egg_cam",
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							1.0,
							-1.0,
							0,
							1148846080
						});
					}
					bool flag19 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Statue;
					if (flag19)
					{
						ManageRobberyAnims.RobCabinetScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, new InputArgument[]
						{
							Cabinet.Position.X,
							Cabinet.Position.Y,
							Cabinet.Position.Z,
							Cabinet.Rotation.X,
							Cabinet.Rotation.Y,
							Cabinet.Rotation.Z
						});
						Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, new InputArgument[]
						{
							Game.Player.Character,
							ManageRobberyAnims.RobCabinetScene,
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							"smash_case_statue",
							1.0,
							-1.0,
							3341,
							16,
							1148846080,
							0
						});
						// The statue loot clip carries the _idol suffix, not _statue.
						Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, new InputArgument[]
						{
							ManageRobberyAnims.RobCabinetLoot,
							ManageRobberyAnims.RobCabinetScene,
							"smash_case_statue_idol",
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							1.0,
							-1.0,
							0,
							1148846080
						});
						Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, new InputArgument[]
						{
							ManageRobberyAnims.bagProp,
							ManageRobberyAnims.RobCabinetScene,
							"smash_case_statue_bag",
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							1.0,
							-1.0,
							0,
							1148846080
						});
						Function.Call(Hash.PLAY_SYNCHRONIZED_CAM_ANIM, new InputArgument[]
						{
							ManageRobberyAnims.PlasCam,
							ManageRobberyAnims.RobCabinetScene,
							"smash_case_statue_cam",
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							1.0,
							-1.0,
							0,
							1148846080
						});
					}
					// The jewellery clip has no loot track, so RobCabinetLoot stays where it was
					// left after Detach.
					bool flag20 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Jewellery;
					if (flag20)
					{
						ManageRobberyAnims.RobCabinetScene = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, new InputArgument[]
						{
							Cabinet.Position.X,
							Cabinet.Position.Y,
							Cabinet.Position.Z,
							Cabinet.Rotation.X,
							Cabinet.Rotation.Y,
							Cabinet.Rotation.Z
						});
						Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, new InputArgument[]
						{
							Game.Player.Character,
							ManageRobberyAnims.RobCabinetScene,
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							"smash_case_unarmed",
							1.0,
							-1.0,
							3341,
							16,
							1148846080,
							0
						});
						Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, new InputArgument[]
						{
							ManageRobberyAnims.bagProp,
							ManageRobberyAnims.RobCabinetScene,
							"smash_case_unarmed_bag",
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							1.0,
							-1.0,
							0,
							1148846080
						});
						Function.Call(Hash.PLAY_SYNCHRONIZED_CAM_ANIM, new InputArgument[]
						{
							ManageRobberyAnims.PlasCam,
							ManageRobberyAnims.RobCabinetScene,
							"smash_case_unarmed_cam",
							"anim@scripted@freemode@ig4_cabinet_smash@male@",
							1.0,
							-1.0,
							0,
							1148846080
						});
					}
					// Switching the rendering camera to PlasCam makes the scene camera's animation
					// visible. Stage 2 then polls the scene phase on each call.
					World.RenderingCamera = ManageRobberyAnims.PlasCam;
					ManageRobberyAnims.RobCabinetStage = 2;
					Game.Player.Character.Weapons.Select(WeaponHash.CarbineRifle, true);
					break;
				}
				case 2:
				{
					// This is the scene phase (0 to 1) past which the glass breaks. It is 0.3 for
					// Jewellery or any other type, and 0.135 for Egg, Idol and Statue. For
					// example, an egg scene triggers the smash once it is more than 13.5% through.
					float num = 0.3f;
					bool flag21 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Jewellery;
					if (flag21)
					{
						num = 0.3f;
					}
					bool flag22 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Egg;
					if (flag22)
					{
						num = 0.135f;
					}
					bool flag23 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Idol;
					if (flag23)
					{
						num = 0.135f;
					}
					bool flag24 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Statue;
					if (flag24)
					{
						num = 0.135f;
					}
					// Until the phase passes the threshold, the stage stays at 2 and each call
					// only reads the phase again.
					bool flag25 = Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, new InputArgument[]
					{
						ManageRobberyAnims.RobCabinetScene
					}) > num;
					if (flag25)
					{
						// Blocks one frame at a time until the particle asset is loaded.
						// USE_PARTICLE_FX_ASSET has to come before the start call so that the
						// effect is taken from this asset.
						while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, new InputArgument[]
						{
							"scr_sv_cbr"
						}))
						{
							Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, new InputArgument[]
							{
								"scr_sv_cbr"
							});
							Script.Wait(0);
						}
						Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, new InputArgument[]
						{
							"scr_sv_cbr"
						});
						Function.Call(Hash.USE_PARTICLE_FX_ASSET, new InputArgument[]
						{
							"scr_sv_cbr"
						});
						// The looped effect is attached to the cabinet at zero offset. Its handle
						// is kept so that stage 3, or stage 1 of a later run, can stop it.
						ManageRobberyAnims.RobCabinetPTFX = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_ON_ENTITY, new InputArgument[]
						{
							"scr_sv_cbr_glass_smash",
							Cabinet,
							0,
							0,
							0,
							0,
							0,
							0,
							1f,
							false,
							false,
							false
						});
						// The audio bank and stream are requested before the smash sound is played
						// at the cabinet's position.
						Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, new InputArgument[]
						{
							"SCRIPT/JWL_HEIST_RAID_GLASS_SMASH",
							1
						});
						Function.Call(Hash.LOAD_STREAM, new InputArgument[]
						{
							"SMASH_CABINET_PLAYER",
							"JEWEL_HEIST_SOUNDS"
						});
						Function.Call(Hash.REQUEST_AMBIENT_AUDIO_BANK, new InputArgument[]
						{
							"SCRIPT/JWL_HEIST_RAID_GLASS_SMASH",
							1
						});
						Function.Call(Hash.PLAY_SOUND_FROM_COORD, new InputArgument[]
						{
							0,
							"SMASH_CABINET_PLAYER",
							Cabinet.Position.X,
							Cabinet.Position.Y,
							Cabinet.Position.Z,
							"JEWEL_HEIST_SOUNDS",
							0,
							0,
							0
						});
						// The player is switched to unarmed when the glass breaks, and a
						// notification is shown.
						Game.Player.Character.Weapons.Select(WeaponHash.Unarmed, true);
						GTA.UI.Notification.Show("Play Smash Glass", false);
						// For the two coke-cabinet models only, a broken-model prop is spawned at
						// the same position and rotation, frozen and with collision off. The
						// original is made fully transparent (opacity 0) so the broken one appears
						// in its place. No reference to the new prop is kept, and
						// MarkAsNoLongerNeeded hands its cleanup to the game. Other cabinet models
						// are left as they are.
						bool flag27 = Cabinet.Model.Hash == Function.Call<int>(Hash.GET_HASH_KEY, new InputArgument[]
						{
							"m24_2_prop_m42_CokeCabinet_01a"
						});
						if (flag27)
						{
							Vector3 position = Cabinet.Position;
							Vector3 rotation = Cabinet.Rotation;
							Prop prop7 = World.CreateProp(ManageRobberyAnims.RequestModel("m24_2_prop_m42_cokecabinetbrk_01a"), position, rotation, false, false);
							prop7.IsCollisionEnabled = false;
							prop7.IsPositionFrozen = true;
							Cabinet.Opacity = 0;
							prop7.MarkAsNoLongerNeeded();
						}
						bool flag28 = Cabinet.Model.Hash == Function.Call<int>(Hash.GET_HASH_KEY, new InputArgument[]
						{
							"m24_2_prop_m42_CokeCabinet_02a"
						});
						if (flag28)
						{
							Vector3 position2 = Cabinet.Position;
							Vector3 rotation2 = Cabinet.Rotation;
							Prop prop8 = World.CreateProp(ManageRobberyAnims.RequestModel("m24_2_prop_m42_cokecabinetbrk_02a"), position2, rotation2, false, false);
							prop8.IsCollisionEnabled = false;
							prop8.IsPositionFrozen = true;
							Cabinet.Opacity = 0;
							prop8.MarkAsNoLongerNeeded();
						}
						// Stage 3 is reached only after the smash has fired, so the effects above
						// run once per run.
						ManageRobberyAnims.RobCabinetStage = 3;
					}
					break;
				}
				case 3:
				{
					// Treats the scene as finished once its phase passes 0.999, a threshold just
					// under the end of the clip.
					bool flag29 = Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, new InputArgument[]
					{
						ManageRobberyAnims.RobCabinetScene
					}) > 0.999f;
					if (flag29)
					{
						// The two AddCash amounts are fractions of Heist_Average_Pay, truncated by
						// the int cast. With a pay of 100000, Jewellery gives 10000 and 2857
						// (100000/35 = 2857.14), and Egg gives 50000 and 10000. Idol gives 33333
						// and 8333, and Statue gives 20000 and 6666.
						bool flag30 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Jewellery;
						if (flag30)
						{
							ManageRobberyAnims.AddCash(Game.Player.Character, (int)(ManageRobberyAnims.Heist_Average_Pay / 10f), (int)(ManageRobberyAnims.Heist_Average_Pay / 35f));
						}
						bool flag31 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Egg;
						if (flag31)
						{
							ManageRobberyAnims.AddCash(Game.Player.Character, (int)(ManageRobberyAnims.Heist_Average_Pay / 2f), (int)(ManageRobberyAnims.Heist_Average_Pay / 10f));
						}
						bool flag32 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Idol;
						if (flag32)
						{
							ManageRobberyAnims.AddCash(Game.Player.Character, (int)(ManageRobberyAnims.Heist_Average_Pay / 3f), (int)(ManageRobberyAnims.Heist_Average_Pay / 12f));
						}
						bool flag33 = ManageRobberyAnims.AosCabinetType == ManageRobberyAnims.AOSCabinetType.Statue;
						if (flag33)
						{
							ManageRobberyAnims.AddCash(Game.Player.Character, (int)(ManageRobberyAnims.Heist_Average_Pay / 5f), (int)(ManageRobberyAnims.Heist_Average_Pay / 15f));
						}
						// From here on, the fields set up in stages 0 to 2 are released and
						// nulled. This way the null checks in the next run find nothing left over.
						ManageRobberyAnims.PlayingAnim = false;
						Function.Call((Hash)0x8EEDA153AD141BA4, new InputArgument[]
						{
							Game.Player.Character,
							false
						});
						bool flag34 = Function.Call<bool>(Hash.DOES_PARTICLE_FX_LOOPED_EXIST, new InputArgument[]
						{
							ManageRobberyAnims.RobCabinetPTFX
						});
						if (flag34)
						{
							Function.Call<bool>(Hash.STOP_PARTICLE_FX_LOOPED, new InputArgument[]
							{
								ManageRobberyAnims.RobCabinetPTFX
							});
						}
						// The same camera teardown as in stage 1: script cameras stop rendering
						// before the camera is deleted and the field cleared.
						bool flag35 = ManageRobberyAnims.PlasCam != null;
						if (flag35)
						{
							Function.Call(Hash.RENDER_SCRIPT_CAMS, new InputArgument[]
							{
								0,
								0,
								3000,
								1,
								0
							});
							World.RenderingCamera = null;
							ManageRobberyAnims.PlasCam.Delete();
							ManageRobberyAnims.PlasCam.IsActive = false;
							ManageRobberyAnims.PlasCam = null;
						}
						// The loot is deleted whether or not a loot clip played.
						bool flag36 = ManageRobberyAnims.RobCabinetLoot != null;
						if (flag36)
						{
							ManageRobberyAnims.RobCabinetLoot.Delete();
							ManageRobberyAnims.RobCabinetLoot = null;
						}
						bool flag37 = ManageRobberyAnims.bagProp != null;
						if (flag37)
						{
							ManageRobberyAnims.bagProp.Delete();
							ManageRobberyAnims.bagProp = null;
						}
						Function.Call((Hash)0x8EEDA153AD141BA4, new InputArgument[]
						{
							Game.Player.Character,
							false
						});
						// Restores the HUD, weapon switching and player control. ClearAll also
						// ends the player's synchronized-scene task. Setting the stage to -1 means
						// the next call starts a new run.
						ManageRobberyAnims.HudandRadar(true, true);
						World.RenderingCamera = null;
						Game.Player.Character.CanSwitchWeapons = true;
						Game.Player.CanControlCharacter = true;
						Game.Player.Character.Task.ClearAll();
						ManageRobberyAnims.RobCabinetStage = -1;
					}
					break;
				}
			}
		}
	}
}
