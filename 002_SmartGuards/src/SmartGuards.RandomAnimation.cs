/*
 * Gives a guard ped a random idle pose. One draw from the game's random-number native falls into a
 * band, and the band decides which prop, if any, is attached to a hand bone and which looping
 * upper-body clip plays. Any prop the guard already holds is deleted before the draw, so calling
 * again swaps the item instead of adding a second one. Each prop branch stores the new entity in
 * AiProp on the passed SmartAiV2, which keeps it reachable for the next call. The bands never
 * overlap, so at most one branch runs per call.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using GTA.NaturalMotion;

namespace SmartAIGuards
{
	public partial class SmartGuards : Script
	{
		/// <summary>
		/// Works only through the passed AI object and returns nothing. If AIPed is null the whole
		/// call does nothing, and that includes leaving any old prop in place.
		/// </summary>
		public static void SetupRandomAnimation(SmartAiV2 AI)
		{
			if (AI.AIPed != null)
			{
				// The old prop is removed first so that a second call does not leave the previous
				// item floating beside the new one.
				if (AI.AiProp != null)
				{
					AI.AiProp.Delete();
				}
				// The value is drawn once and then tested against every band below. Drawing again
				// for each test could let several branches run, or none.
				int randomAI = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 200);
				// The first band covers 0 to 10, which is eleven values, while each later band
				// spans ten. For example, a draw of 15 fails this test and lands in 11–20, the
				// second clipboard clip.
				if (randomAI <= 10)
				{
					// The prop is spawned at the player's position only as a starting point.
					// AttachTo then moves it onto the guard's bone, so once it is attached its
					// spawn spot no longer matters.
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("p_amb_clipboard_01"), GTA.Game.Player.Character.Position, false, false);
					// The offset and rotation, taken relative to the left-hand bone, seat the
					// clipboard in the hand for the idle clips. Band 11–20 repeats the same pair,
					// while bands 141–160 use a different pair for the inspecting clips.
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelLHand], new Vector3(0.19f, 0.1f, 0.08f), new Vector3(-160f, 60f, 50f));
					// Loop repeats the clip. UpperBodyOnly and Secondary play it on the upper body
					// on top of whatever else the ped is doing. ForceStart begins it at once. The
					// duration of -1 keeps it running until another task replaces it.
					AI.AIPed.Task.PlayAnimation("amb@world_human_clipboard@male@idle_a", "idle_a", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				// Each band tests both of its ends, so these separate ifs behave like an else-if
				// chain and do not depend on their order.
				if (randomAI > 10 && randomAI <= 20)
				{
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("p_amb_clipboard_01"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelLHand], new Vector3(0.19f, 0.1f, 0.08f), new Vector3(-160f, 60f, 50f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_clipboard@male@idle_b", "idle_d", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 20 && randomAI <= 30)
				{
					// Bands 21–50 put the phone in the right hand and play three clips from the
					// call dictionary. The prop offset is the same in all three, so only the clip
					// name changes.
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("h4_prop_h4_npc_phone"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelRHand], new Vector3(0.15f, 0.03f, -0.02f), new Vector3(110f, 80f, 70f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_stand_mobile@male@standing@call@idle_a", "idle_a", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 30 && randomAI <= 40)
				{
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("h4_prop_h4_npc_phone"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelRHand], new Vector3(0.15f, 0.03f, -0.02f), new Vector3(110f, 80f, 70f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_stand_mobile@male@standing@call@idle_a", "idle_b", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 40 && randomAI <= 50)
				{
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("h4_prop_h4_npc_phone"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelRHand], new Vector3(0.15f, 0.03f, -0.02f), new Vector3(110f, 80f, 70f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_stand_mobile@male@standing@call@idle_a", "idle_c", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 50 && randomAI <= 60)
				{
					// Bands 51–80 attach a coffee cup to the right hand and pick one of three
					// drinking clips, using a shared offset.
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("ng_proc_coffee_01a"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelRHand], new Vector3(0.13f, -0.07f, -0.04f), new Vector3(-90f, 0f, -10f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_drinking@coffee@male@idle_a", "idle_a", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 60 && randomAI <= 70)
				{
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("ng_proc_coffee_01a"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelRHand], new Vector3(0.13f, -0.07f, -0.04f), new Vector3(-90f, 0f, -10f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_drinking@coffee@male@idle_a", "idle_b", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 70 && randomAI <= 80)
				{
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("ng_proc_coffee_01a"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelRHand], new Vector3(0.13f, -0.07f, -0.04f), new Vector3(-90f, 0f, -10f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_drinking@coffee@male@idle_a", "idle_c", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 80 && randomAI <= 90)
				{
					// Bands 81–110 attach a cigar to the right hand and pick one of three smoking
					// clips from one dictionary.
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("ng_proc_cigar01a"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelRHand], new Vector3(0.17f, -0.01f, 0f), new Vector3(0f, -90f, -90f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_aa_smoke@male@idle_a", "idle_a", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 90 && randomAI <= 100)
				{
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("ng_proc_cigar01a"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelRHand], new Vector3(0.17f, -0.01f, 0f), new Vector3(0f, -90f, -90f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_aa_smoke@male@idle_a", "idle_b", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 100 && randomAI <= 110)
				{
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("ng_proc_cigar01a"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelRHand], new Vector3(0.17f, -0.01f, 0f), new Vector3(0f, -90f, -90f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_aa_smoke@male@idle_a", "idle_c", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 110 && randomAI <= 120)
				{
					// Bands 111–140 reuse the phone model but attach it to the left hand, with a
					// different offset and rotation to match the texting clips instead of the call
					// clips.
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("h4_prop_h4_npc_phone"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelLHand], new Vector3(0.149f, 0.016f, 0.032f), new Vector3(-50f, -50f, -70f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_stand_mobile_fat@male@text@idle_a", "idle_a", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 120 && randomAI <= 130)
				{
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("h4_prop_h4_npc_phone"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelLHand], new Vector3(0.149f, 0.016f, 0.032f), new Vector3(-50f, -50f, -70f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_stand_mobile_fat@male@text@idle_a", "idle_b", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 130 && randomAI <= 140)
				{
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("h4_prop_h4_npc_phone"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelLHand], new Vector3(0.149f, 0.016f, 0.032f), new Vector3(-50f, -50f, -70f));
					AI.AIPed.Task.PlayAnimation("amb@world_human_stand_mobile_fat@male@text@idle_a", "idle_c", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 140 && randomAI <= 150)
				{
					// Bands 141–160 bring the clipboard back with a new offset and rotation. They
					// play the inspector clips that look left or right.
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("p_amb_clipboard_01"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelLHand], new Vector3(0.21f, 0.08f, 0.03f), new Vector3(-140f, 30f, 30f));
					AI.AIPed.Task.PlayAnimation("anim@amb@business@bgen@bgen_inspecting@", "inspecting_look_left_01_inspector", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 150 && randomAI <= 160)
				{
					AI.AiProp = GlobalHelper.CreateProp(RequestModel("p_amb_clipboard_01"), GTA.Game.Player.Character.Position, false, false);
					AI.AiProp.AttachTo(AI.AIPed.Bones[Bone.SkelLHand], new Vector3(0.21f, 0.08f, 0.03f), new Vector3(-140f, 30f, 30f));
					AI.AIPed.Task.PlayAnimation("anim@amb@business@bgen@bgen_inspecting@", "inspecting_look_right_01_inspector", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				// Bands 161–200 play guard clips without creating a prop, so these guards stand
				// empty-handed.
				if (randomAI > 160 && randomAI <= 170)
				{
					AI.AIPed.Task.PlayAnimation("oddjobs@assassinate@guard", "unarmed_fold_arms", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				if (randomAI > 170 && randomAI <= 180)
				{
					AI.AIPed.Task.PlayAnimation("oddjobs@assassinate@guard", "unarmed_earpiece_a", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				// This band plays the same clip as 171–180. As a result, unarmed_earpiece_a covers
				// twenty values of the range, twice as many as any other single clip.
				if (randomAI > 180 && randomAI <= 190)
				{
					AI.AIPed.Task.PlayAnimation("oddjobs@assassinate@guard", "unarmed_earpiece_a", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
				// The top band ends at 200, which is the upper argument passed to the draw.
				if (randomAI > 190 && randomAI <= 200)
				{
					AI.AIPed.Task.PlayAnimation("oddjobs@assassinate@guard", "unarmed_earpiece_b", 1f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary | AnimationFlags.ForceStart);
				}
			}
		}
	}
}
