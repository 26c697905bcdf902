/*
 * Holds the group-level guard helpers for the SmartGuards script. They all work on the shared
 * GuardGroup array, indexed by the EnemyGroup value. CreateSettingsForGroup builds the stats and
 * weapon pool that a group's Settings carry, GiveRandomWeaponToPed later draws from that pool, and
 * GetCurrentGroupSettings reads the Settings of CurrentActiveGroup. The remove, set and combine
 * methods all first delete every ped and prop owned by a group's current entries and clear its
 * list. The set and combine methods then refill that same list object, so anything else holding
 * the list sees the change. GetBlipSpriteForVehicle maps a vehicle to a map-blip icon, and the
 * fields at the top hold flags, counters and a blip for other parts of the class.
 */
using System;
using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

namespace SmartAIGuards
{
    public partial class SmartGuards : Script
    {
        /// <summary>
        /// Static, so one value is shared across the whole class rather than kept per script
        /// instance; both flags start false.
        /// </summary>
        public static bool ShowingAimingSutitleThisFrame = false;
        public static bool ShowAiCone = false;
        
        /// <summary>
        /// Instance fields, unlike the static ones around them; they start at false and zero.
        /// </summary>
        public bool IsGrouchedSprinting = false;
        public int NextKeypressDelay = 0;
        
        public int NextNoiseCheck = 0;
        /// <summary>
        /// Static, like NoiseBlip below, which stays null until something assigns a blip to it.
        /// </summary>
        public static float NoiseThisFrame = 0;
        public static Blip NoiseBlip = null;
        
        /// <summary>
        /// Returns the Settings stored in the GuardGroup slot of the active group. When
        /// CurrentActiveGroup is None it returns a freshly constructed SmartAI_Settings instead, so
        /// that case never indexes GuardGroup.
        /// </summary>
        public static SmartAI_Settings GetCurrentGroupSettings()
        {
            SmartAI_Settings S = new SmartAI_Settings();
            if (CurrentActiveGroup != EnemyGroup.None)
            {
                S = GuardGroup[(int)CurrentActiveGroup].Settings;
            }
            return S;
        }
        
        public static BlipSprite GetBlipSpriteForVehicle(Vehicle V)
        {
            // Starts from a generic sprite, then runs every check below with no early return. When
            // several conditions match, the last one written wins. For example, a helicopter whose
            // model is also listed ends with the listed sprite, not the helicopter one.
            BlipSprite Sprite = (BlipSprite)270;
            if (V.Model.IsHelicopter)
            { Sprite = (BlipSprite)422; }

            if (V.Model.IsPlane)
            { Sprite = (BlipSprite)16; }

            // Negative hash literals are wrapped in unchecked because they convert to the enum's
            // unsigned underlying type; positive ones cast directly.
            if (V.Model == unchecked((VehicleHash)(-2118308144)))
            { Sprite = (BlipSprite)589; }
            if (V.Model == unchecked((VehicleHash)(-1523619738)))
            { Sprite = (BlipSprite)572; }
            if (V.Model == unchecked((VehicleHash)(-27326686)))
            { Sprite = (BlipSprite)661; }
            if (V.Model == unchecked((VehicleHash)(-1812949672)))
            { Sprite = (BlipSprite)661; }
            if (V.Model == unchecked((VehicleHash)(-1374500452)))
            { Sprite = (BlipSprite)661; }
            if (V.Model == (VehicleHash)408970549)
            { Sprite = (BlipSprite)589; }
            if (V.Model == unchecked((VehicleHash)(-426933872)))
            { Sprite = (BlipSprite)589; }
            if (V.Model == unchecked((VehicleHash)(-69293006)))
            { Sprite = (BlipSprite)589; }
            if (V.Model == (VehicleHash)1181327175)
            { Sprite = (BlipSprite)602; }
            if (V.Model == unchecked((VehicleHash)(-1523619738)))
            { Sprite = (BlipSprite)572; }
            if (V.Model == (VehicleHash)562680400)
            { Sprite = (BlipSprite)558; }
            if (V.Model == (VehicleHash)1692272545)
            { Sprite = (BlipSprite)640; }
            if (V.Model == unchecked((VehicleHash)(-212993243)))
            { Sprite = (BlipSprite)601; }
            if (V.Model == unchecked((VehicleHash)(-32878452)))
            { Sprite = (BlipSprite)573; }
            if (V.Model == (VehicleHash)2139203625)
            { Sprite = (BlipSprite)659; }
            if (V.Model == unchecked((VehicleHash)(-1890996696)))
            { Sprite = (BlipSprite)659; }
            if (V.Model == (VehicleHash)2038858402)
            { Sprite = (BlipSprite)659; }
            if (V.Model == (VehicleHash)1254014755)
            { Sprite = (BlipSprite)613; }
            if (V.Model == unchecked((VehicleHash)(-801550069)))
            { Sprite = (BlipSprite)660; }
            if (V.Model == (VehicleHash)679453769)
            { Sprite = (BlipSprite)660; }
            if (V.Model == (VehicleHash)1909700336)
            { Sprite = (BlipSprite)660; }
            if (V.Model == unchecked((VehicleHash)(-692292317)))
            { Sprite = (BlipSprite)603; }
            if (V.Model == (VehicleHash)1483171323)
            { Sprite = (BlipSprite)596; }
            if (V.Model == unchecked((VehicleHash)(-688189648)))
            { Sprite = (BlipSprite)662; }
            if (V.Model == unchecked((VehicleHash)(-1375060657)))
            { Sprite = (BlipSprite)662; }
            if (V.Model == unchecked((VehicleHash)(-1293924613)))
            { Sprite = (BlipSprite)662; }
            if (V.Model == (VehicleHash)1897744184)
            { Sprite = (BlipSprite)561; }
            if (V.Model == unchecked((VehicleHash)(-32236122)))
            { Sprite = (BlipSprite)560; }
            if (V.Model == unchecked((VehicleHash)(-1984275979)))
            { Sprite = (BlipSprite)574; }
            if (V.Model == unchecked((VehicleHash)(-42959138)))
            { Sprite = (BlipSprite)576; }
            if (V.Model == unchecked((VehicleHash)(-1763555241)))
            { Sprite = (BlipSprite)577; }
            if (V.Model == unchecked((VehicleHash)(-1007528109)))
            { Sprite = (BlipSprite)575; }
            if (V.Model == unchecked((VehicleHash)(-2096690334)))
            { Sprite = (BlipSprite)663; }
            if (V.Model == (VehicleHash)1009171724)
            { Sprite = (BlipSprite)663; }
            if (V.Model == unchecked((VehicleHash)(-1924800695)))
            { Sprite = (BlipSprite)663; }
            if (V.Model == unchecked((VehicleHash)(-1924800695)))
            { Sprite = (BlipSprite)663; }
            if (V.Model == (VehicleHash)444994115)
            { Sprite = (BlipSprite)664; }
            if (V.Model == (VehicleHash)1637620610)
            { Sprite = (BlipSprite)664; }
            if (V.Model == unchecked((VehicleHash)(-755532233)))
            { Sprite = (BlipSprite)664; }
            if (V.Model == (VehicleHash)628003514)
            { Sprite = (BlipSprite)665; }
            if (V.Model == (VehicleHash)1537277726)
            { Sprite = (BlipSprite)665; }
            if (V.Model == (VehicleHash)1239571361)
            { Sprite = (BlipSprite)665; }
            if (V.Model == unchecked((VehicleHash)(-1435527158)))
            { Sprite = (BlipSprite)598; }
            if (V.Model == unchecked((VehicleHash)(-1693015116)))
            { Sprite = (BlipSprite)599; }
            if (V.Model == unchecked((VehicleHash)(-749299473)))
            { Sprite = (BlipSprite)578; }
            if (V.Model == (VehicleHash)1945374990)
            { Sprite = (BlipSprite)636; }
            if (V.Model == (VehicleHash)1036591958)
            { Sprite = (BlipSprite)580; }
            if (V.Model == (VehicleHash)884483972)
            { Sprite = (BlipSprite)559; }
            if (V.Model == (VehicleHash)2069146067)
            { Sprite = (BlipSprite)639; }
            if (V.Model == unchecked((VehicleHash)(-1386191424)))
            { Sprite = (BlipSprite)581; }
            if (V.Model == unchecked((VehicleHash)(-975345305)))
            { Sprite = (BlipSprite)582; }
            if (V.Model == (VehicleHash)941494461)
            { Sprite = (BlipSprite)530; }
            if (V.Model == unchecked((VehicleHash)(-1146969353)))
            { Sprite = (BlipSprite)667; }
            if (V.Model == (VehicleHash)1542143200)
            { Sprite = (BlipSprite)667; }
            if (V.Model == unchecked((VehicleHash)(-579747861)))
            { Sprite = (BlipSprite)667; }
            if (V.Model == unchecked((VehicleHash)(-638562243)))
            { Sprite = (BlipSprite)634; }
            if (V.Model == unchecked((VehicleHash)(-392675425)))
            { Sprite = (BlipSprite)584; }
            if (V.Model == unchecked((VehicleHash)(-726768679)))
            { Sprite = (BlipSprite)612; }
            if (V.Model == unchecked((VehicleHash)(-2061049099)))
            { Sprite = (BlipSprite)668; }
            if (V.Model == (VehicleHash)373261600)
            { Sprite = (BlipSprite)668; }
            if (V.Model == (VehicleHash)1742022738)
            { Sprite = (BlipSprite)668; }
            if (V.Model == unchecked((VehicleHash)(-1700874274)))
            { Sprite = (BlipSprite)583; }
            if (V.Model == (VehicleHash)886810209)
            { Sprite = (BlipSprite)595; }
            if (V.Model == unchecked((VehicleHash)(-2096818938)))
            { Sprite = (BlipSprite)613; }
            if (V.Model == (VehicleHash)1180875963)
            { Sprite = (BlipSprite)534; }
            if (V.Model == (VehicleHash)1356124575)
            { Sprite = (BlipSprite)613; }
            if (V.Model == (VehicleHash)1489874736)
            { Sprite = (BlipSprite)597; }
            if (V.Model == (VehicleHash)1043222410)
            { Sprite = (BlipSprite)585; }
            if (V.Model == unchecked((VehicleHash)(-114627507)))
            { Sprite = (BlipSprite)460; }
            if (V.Model == unchecked((VehicleHash)(-1763555241)))
            { Sprite = (BlipSprite)577; }
            if (V.Model == (VehicleHash)1565978651)
            { Sprite = (BlipSprite)579; }
            if (V.Model == (VehicleHash)447548909)
            { Sprite = (BlipSprite)600; }
            if (V.Model == unchecked((VehicleHash)(-1210451983)))
            { Sprite = (BlipSprite)562; }
            if (V.Model == (VehicleHash)540101442)
            { Sprite = (BlipSprite)669; }
            if (V.Model == unchecked((VehicleHash)(-1106120762)))
            { Sprite = (BlipSprite)669; }
            if (V.Model == unchecked((VehicleHash)(-1478704292)))
            { Sprite = (BlipSprite)669; }
            if (V.Model == (VehicleHash)1254014755)
            { Sprite = (BlipSprite)613; }
            if (V.Model == unchecked((VehicleHash)(-1349095620)))
            { Sprite = (BlipSprite)613; }
            if (V.Model == unchecked((VehicleHash)(-1988428699)))
            { Sprite = (BlipSprite)632; }
            if (V.Model == (VehicleHash)2044532910)
            { Sprite = (BlipSprite)633; }
            if (V.Model == (VehicleHash)1653666139)
            { Sprite = (BlipSprite)635; }
            if (V.Model == (VehicleHash)219613597)
            { Sprite = (BlipSprite)637; }
            if (V.Model == (VehicleHash)1284356689)
            { Sprite = (BlipSprite)737; }
            if (V.Model == unchecked((VehicleHash)(-210308634)))
            { Sprite = (BlipSprite)745; }
            if (V.Model == unchecked((VehicleHash)(-276744698)))
            { Sprite = (BlipSprite)755; }
            if (V.Model == unchecked((VehicleHash)(-980573366)))
            { Sprite = (BlipSprite)754; }
            if (V.Model == (VehicleHash)295054921)
            { Sprite = (BlipSprite)759; }
            if (V.Model == (VehicleHash)1336872304)
            { Sprite = (BlipSprite)760; }
            if (V.Model == unchecked((VehicleHash)(-670086588)))
            { Sprite = (BlipSprite)818; }
            if (V.Model == unchecked((VehicleHash)(-915234475)))
            { Sprite = (BlipSprite)824; }
            if (V.Model == unchecked((VehicleHash)(-619930876)))
            { Sprite = (BlipSprite)825; }
            if (V.Model == unchecked((VehicleHash)(-261346873)))
            { Sprite = (BlipSprite)821; }
            if (V.Model == (VehicleHash)461465043)
            { Sprite = (BlipSprite)820; }
            if (V.Model == (VehicleHash)1532171089)
            { Sprite = (BlipSprite)823; }
            if (V.Model == (VehicleHash)239897677)
            { Sprite = (BlipSprite)861; }
            if (V.Model == unchecked((VehicleHash)(-1659004814)))
            { Sprite = (BlipSprite)862; }
            if (V.Model == (VehicleHash)191916658)
            { Sprite = (BlipSprite)865; }
            if (V.Model == unchecked((VehicleHash)(-1924433270)))
            { Sprite = (BlipSprite)426; }
            if (V.Model == (VehicleHash)167522317)
            { Sprite = (BlipSprite)800; }
            if (V.Model == unchecked((VehicleHash)(-2064372143)))
            { Sprite = (BlipSprite)800; }
            if (V.Model == (VehicleHash)321739290)
            { Sprite = (BlipSprite)800; }

            // These two compare the raw model hash against a hash computed with GET_HASH_KEY from
            // the model name, which makes a native call on every invocation. Being last, they
            // override anything matched above.
            if (V.Model.Hash == Function.Call<int>(Hash.GET_HASH_KEY, "TITAN2"))
            { Sprite = (BlipSprite)917; }
            if (V.Model.Hash == Function.Call<int>(Hash.GET_HASH_KEY, "CARGOBOB5"))
            { Sprite = (BlipSprite)905; }
            return Sprite;
        }
        public static string GetStringNameFromEnemyGroup(EnemyGroup G)
        {
            // Turns an enum member name into display text by replacing underscores with spaces, so
            // Armenian_Mob becomes "Armenian Mob". Names without underscores come back unchanged.
            return G.ToString().Replace("_", " ");
        }

        //the settings every guard of a group gets: stats, senses and the weapons of the group
        public static SmartAI_Settings CreateSettingsForGroup(EnemyGroup Group)
        {
            // Baseline every group starts with: 200 health, 100 armor, accuracy 30 and attacks
            // allowed in all four vehicle kinds. Only health, armor and the weapon list are
            // changed below.
            SmartAI_Settings S = new SmartAI_Settings();
            S.Health = 200;
            S.Armor = 100;
            S.Accuracy = 30;
            S.Radius = 60f;
            S.HearingRange = 30f;
            S.SeeingAngle = 60f;
            S.HitRadius = 2f;
            S.ShowBlipHeightAdd = 5f;
            S.ShowBlipHeightMinus = 5f;
            S.CanAttackPlayerInCar = true;
            S.CanAttackPlayerInHeli = true;
            S.CanAttackPlayerInPlane = true;
            S.CanAttackPlayerInBoat = true;

            // Relies on the declaration order of EnemyGroup: groups declared from
            // Marabaunte_Grande through Armenian_Mob inclusive get the lighter profile, except the
            // three named exclusions. For example, Hired_Gunmen, even if declared inside that
            // range, falls to the else branch and keeps 200 health, 100 armor and rifles.
            // Reordering the enum changes which groups get which profile.
            if (Group >= EnemyGroup.Marabaunte_Grande && Group <= EnemyGroup.Armenian_Mob && Group != EnemyGroup.Hired_Gunmen && Group != EnemyGroup.FIB && Group != EnemyGroup.Security)
            {
                S.Health = 150;
                S.Armor = 0;
                S.WeaponsForGroup = new List<WeaponHash>() { WeaponHash.Pistol, WeaponHash.PistolMk2, WeaponHash.SMG, WeaponHash.CompactRifle };
            }
            else
            {
                S.WeaponsForGroup = new List<WeaponHash>() { WeaponHash.CarbineRifle, WeaponHash.AssaultRifle, WeaponHash.SpecialCarbine, WeaponHash.AdvancedRifle };
            }
            return S;
        }

        public static void GiveRandomWeaponToPed(Ped P, EnemyGroup Group)
        {
            // Reads the pool from the group's stored Settings, so that slot of GuardGroup must
            // already hold settings with a weapon list. A null ped or an empty pool gives no
            // weapon.
            List<WeaponHash> Weapons = GuardGroup[(int)Group].Settings.WeaponsForGroup;
            if (P != null && Weapons.Count > 0)
            {
                // Picks an index with the game's random-int native between 0 and the pool size,
                // then gives that weapon with 9999 rounds, equipped at once with ammo loaded.
                P.Weapons.Give(Weapons[Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, Weapons.Count)], 9999, true, true);
            }
        }

        public static void ClearGenericGuards()
        {
            // Walks every EnemyGroup value except None, including any member added to the enum, so
            // each real group's guards are deleted and its list emptied.
            foreach (EnemyGroup Group in Enum.GetValues(typeof(EnemyGroup)))
            {
                if (Group != EnemyGroup.None)
                {
                    RemoveGenericGuardsGroup(Group);
                }
            }
        }

        public static void RemoveGenericGuardsGroup(EnemyGroup Group)
        {
            // Takes the list by reference from GuardGroup, so the Clear below empties the group's
            // own list rather than a copy. Entries whose ped or prop is null are still removed.
            List<SmartAiV2> AIList = GuardGroup[(int)Group].GroupList;
            if (AIList.Count > 0)
            {
                foreach (var ai in AIList)
                {
                    if (ai.AIPed != null)
                    {
                        // Deletes the game entity; the SmartAiV2 object itself is only dropped
                        // from the list by the Clear below.
                        ai.AIPed.Delete();
                    }
                    if (ai.AiProp != null)
                    {
                        ai.AiProp.Delete();
                    }
                }
            }
            AIList.Clear();
        }

        public static void SetGenericGuardsGroup(EnemyGroup Group, List<SmartAiV2> AIList)
        {
            // Replaces a group's guards: existing peds and props are deleted before the list is
            // refilled with the entries of AIList, whose entities are left alive. The group keeps
            // its own list object and only the references from AIList are added to it.
            List<SmartAiV2> AICurrentList = GuardGroup[(int)Group].GroupList;
            if (AICurrentList.Count > 0)
            {
                foreach (var ai in AICurrentList)
                {
                    if (ai.AIPed != null)
                    {
                        ai.AIPed.Delete();
                    }
                    if (ai.AiProp != null)
                    {
                        ai.AiProp.Delete();
                    }
                }
            }
            AICurrentList.Clear();
            AICurrentList.AddRange(AIList);
        }

        public static void CombineGenericGuardsGroup(EnemyGroup Group, List<SmartAiV2> AIList1, List<SmartAiV2> AIList2)
        {
            // Same delete-then-refill as SetGenericGuardsGroup, but the group ends with AIList1's
            // entries followed by AIList2's, in that order. An entry present in both lists appears
            // twice.
            List<SmartAiV2> AIList = GuardGroup[(int)Group].GroupList;
            if (AIList.Count > 0)
            {
                foreach (var ai in AIList)
                {
                    if (ai.AIPed != null)
                    {
                        ai.AIPed.Delete();
                    }
                    if (ai.AiProp != null)
                    {
                        ai.AiProp.Delete();
                    }
                }
            }
            AIList.Clear();
            AIList.AddRange(AIList1);
            AIList.AddRange(AIList2);
        }
    }
}
