using GTA;
using GTA.Math;
using GTA.Native;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;

namespace SmartAIGuards
{
	public partial class SmartGuards : Script
	{
		//REALISTIC AI GROUPS DEFINITION

		//Define groups which have different relationships between the player and themselfs, they also have weapon and vehicle preferences and more

		public enum EnemyGroup
		{
			/// <summary>
			/// Sentinel for "no group". Real groups run contiguously from 0 to 28.
			/// </summary>
			None = -1,
			Enemy = 0,                 //Peds which are marked as enemies
			Eberhard_Munitions = 1,    //Sarge and the AMMU-NATION Distribution Center
			Merryweather = 2,    //Mercenaries
			Diamond_Casino_Security = 3,    //Security at the Diamond Casino
			Cayo_Perico_Cartel = 4,    //The Cartel at Cayo Perico (Heist)
			Cartel = 5,    //Cartel in Mexico.
			Professionals = 6,    //John Marston's Reinforcements
			Military = 7,    //Lost and Soldiers
			Marabaunte_Grande = 8,    //The Marabunte Grande
			Aztecas = 9,    //Aztecas
			Gang = 10,   //Random Gang (if joaat not found)
			Hired_Gunmen = 11,   //Hired Gunmen
			FIB = 12,   //FIB
			Security = 13,   //Private Security
			Lost_MC = 14,   //The Lost MC
			Vagos = 15,   //Vagos
			Ballas = 16,   //Ballas
			Families = 17,   //Families
			Triads = 18,   //Triads
			Hippies = 19,   //Hippies
			Rednecks = 20,   //Rednecks
			Kkangpae = 21,   //Kkangpae
			Altruist_Cult = 22,   //Altruist Cult
			Armenian_Mob = 23,   //Armenian Mob
			High_End_Security = 24,   //High End Security
			Swat = 25,   //Swat
			LSPD = 26,   //LSPD
			Gruppe_Sechs = 27,   //Gruppe 6
			IAA = 28    //IAA
		}

		public enum Nodetype
		{
			/// <summary>
			/// Each node type carries a display name and a usage hint through the Description
			/// attribute.
			/// </summary>
			[Description("Any Road Node", "Search for closest point on road, useful for cars.")]
			AnyRoad,

			[Description("Road Node", "Search for closest road node, useful for cars.")]
			Road,

			[Description("Offroad Node", "Search for safe coord for ped, useful for peds.")]
			Offroad,

			[Description("Water Node", "Search for water node, useful for boats.")]
			Water
		}

		public enum ObjectType
		{
			Ped, Prop, Vehicle
		}



		public partial class SmartAiV2 : Script
		{
			public SmartAiV2(Ped P,Vector3 AreaLoc, float SpawnDist,bool Active, EnemyGroup GroupName)
			{
				EnemyGroupName = GroupName;
				SpawnGroupArea = AreaLoc;
				DistToSpawn = SpawnDist;
				GroupActive = Active;
				AIPed = P;

				// Snapshot taken at construction, so later changes to SpawnLocation or
				// SpawnHeading do not move the point the guard returns to.
				OriginalPosition = SpawnLocation;
				OriginalHeading = SpawnHeading;
			}
			public enum VehicleType
			{
				/// <summary>
				/// Land vehicle type.
				/// </summary>
				Land,

				/// <summary>
				/// Helicopter vehicle type.
				/// </summary>
				Heli,

				/// <summary>
				/// Airplane vehicle type.
				/// </summary>
				Plane,

				/// <summary>
				/// Boat vehicle type.
				/// </summary>
				Boat
			}
		}

		public class SmartAI_Settings
		{
			public bool IgnoreRagdollBulletImpact { get; set; }
			public int SmartAI_SpawnedVehicles { get; set; }
			public bool HasSeenPlayer { get; set; }
			public int BlipDeleteCheck { get; set; }
			public int DetectionTimer { get; set; }
			public int CombatTimer { get; set; }
			public int Health { get; set; }
			public int Armor { get; set; }
			public int Accuracy { get; set; }
			public bool UseFollowNavMeshRoute { get; set; }
			public Ped CurrentArrestPed { get; set; }
			public bool GuardInvestigatingCamera { get; set; }
			public Vector3 CameraPos { get; set; }
			public bool CameraSeePlayer { get; set; }
			public int CameraTrigger { get; set; }
			public int SpawnTrigger { get; set; }
			public bool IngorePlayer { get; set; }
			public bool HasTargettedAI { get; set; }
			public bool DisableAiBlip { get; set; }
			public int SmartAI_SpawnedHelis { get; set; }
			public int SmartAI_SpawnedCars { get; set; }
			public int SmartAI_SpawnedPlanes { get; set; }
			public int SmartAI_SpawnedBoats { get; set; }
			public bool CanAttackPlayerInBoat { get; set; }
			public bool CanAttackPlayerInPlane { get; set; }
			public bool CanAttackPlayerInCar { get; set; }
			public bool CanAttackPlayerInHeli { get; set; }
			public bool AllowDespawnIfTooFarAwayThisFrame { get; set; }
			public bool LockMissileUseThisFrame { get; set; }
			public int MerryweatherCheck { get; set; }
			public int MerryweatherSpawnCheck { get; set; }
			public Vector3 Player_LastWeaponImpactPosition { get; set; }
			/// <summary>
			/// Holds the player ped at the moment the settings object is created. It is only a
			/// default and does not follow later changes of the player character.
			/// </summary>
			public Entity AI_Target = Game.Player.Character;

			/// <summary>
			/// Each settings instance hashes these names with a native call when it is created.
			/// GET_HASH_KEY lowercases its input, so the capitalised "Conada2" hashes the same as
			/// "conada2".
			/// </summary>
			public List<int> AircraftWithMissiles = new List<int>()
			 {
				Function.Call<int>(Hash.GET_HASH_KEY, "lazer"),
				Function.Call<int>(Hash.GET_HASH_KEY, "buzzard"),
				Function.Call<int>(Hash.GET_HASH_KEY, "Conada2"),
				Function.Call<int>(Hash.GET_HASH_KEY, "hydra")
			 };


			/// <summary>
			/// Default distance used unless a caller overrides it per instance.
			/// </summary>
			public float TooFarAwayDist = 1000f;
			/// <summary>
			/// Starts as an empty list rather than null, so callers can add weapons without a null
			/// check.
			/// </summary>
			public List<WeaponHash> WeaponsForGroup { get; set; } = new List<WeaponHash>();
			public float Radius { get; set; }
			public float HearingRange { get; set; }
			public float ShowBlipRadius { get; set; }
			public float HitRadius { get; set; }
			public bool ShowCone { get; set; }
			public bool AllowInvestigate { get; set; }
			public float InvestigateDist { get; set; }
			public float SeeingAngle { get; set; }
			public bool ArrestInsteadOfShoot { get; set; }
			public bool AimAtInsteadOfShoot { get; set; }
			public string GuardSubtitleIfAiming { get; set; }
			public bool UseShowBlipWhenSameHeightWithPlayer { get; set; }
			public float ShowBlipHeightAdd { get; set; }
			public float ShowBlipHeightMinus { get; set; }
			public bool RunPatrolRoute { get; set; }
		}

		/// <summary>
		/// Patrol route state. Loop holds the waypoints and AtPoint is an index into them, so it
		/// must stay below Loop.Count.
		/// </summary>
		public class PedTaskLoop : Script
		{
			public List<Vector3> Loop { get; set; }
			public int AtPoint { get; set; }
			public bool AllowDelay { get; set; }
			public bool OverrideDelayOff { get; set; }
			public int Timerdelay { get; set; }
			public int Timer { get; set; }

			/// <summary>
			/// Leaves Loop null, so a caller must assign it before the route is walked.
			/// </summary>
			public PedTaskLoop()
			{

			}

			public PedTaskLoop(List<Vector3> L,int Point)
			{
				Loop = L;
			}

			public PedTaskLoop(List<Vector3> L, int Point,bool AD)
			{
				OverrideDelayOff = AD;
				Loop = L;
			}
		}
	}
}
