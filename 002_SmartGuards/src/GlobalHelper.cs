using GTA;
using GTA.Math;
using GTA.Native;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SmartAIGuards
{


    /// <summary>
    /// Every camera, sound, particle effect, blip, vehicle, ped and prop made through the Create
    /// helpers below is kept in static lists shared by every caller. On abort each entry is removed
    /// from the game, and every 150 seconds entries that no longer exist are dropped.
    /// </summary>
    public class GlobalHelper : Script
    {
        /// <summary>
        /// Each ShowScriptRunning call moves the next line down by this amount, and nothing in this
        /// class moves it back up. For example, three calls draw at 0.09, 0.12 and 0.15.
        /// </summary>
        public static float NextTextOffset = 0.03f;
        public static float NextTextDraw = 0.09f;

        /// <summary>
        /// Game time in milliseconds of the next prune. It starts at 0, so pruning runs on an early
        /// tick.
        /// </summary>
        public static int NextCheck;

        /// <summary>
        /// Draws one line at x 0.1 on the current row, then advances the row.
        /// </summary>
        public static void ShowScriptRunning(string Input)
        {
            drawText(Input, 0.1f, NextTextDraw, 0.3f, 255, 255, 255);
            NextTextDraw += NextTextOffset;
        }

        /// <summary>
        /// These natives build one text command, so the entry, string component, colour and scale
        /// must all be set before the draw call that consumes them. Positions are fractions of the
        /// screen from 0 to 1, alpha is fixed at 255, and the text shows for the current frame
        /// only.
        /// </summary>
        public static void drawText(string text, float x, float y, float scale, int r, int g, int b)
        {
            Function.Call(Hash._SET_TEXT_ENTRY, "STRING");
            Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, text);
            Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, 255);
            Function.Call(Hash.SET_TEXT_SCALE, 0.0f, scale);
            Function.Call(Hash._DRAW_TEXT, x, y, 0.1);
        }

        /// <summary>
        /// Ownership lists. Every Create helper adds what it returns here, without checking it.
        /// OnTick never prunes Mod_Sounds, so that list only empties when the script is aborted.
        /// </summary>
        public static List<int> Mod_Sounds = new List<int>();
        public static List<int> Mod_PTFX = new List<int>();
        public static List<Camera> Mod_Cameras = new List<Camera>();
        public static List<Blip> Mod_Blips = new List<Blip>();
        public static List<Vehicle> Mod_Vehicles = new List<Vehicle>();
        public static List<Ped> Mod_Peds = new List<Ped>();
        public static List<Prop> Mod_Props = new List<Prop>();
        
        /// <summary>
        /// Runs when the script is aborted. Sounds are stopped before their IDs are released, and
        /// null entries are skipped. Then the view goes back from script cameras, and the player's
        /// frozen, visible and opacity state is reset.
        /// </summary>
        void OnShutdown(object sender, EventArgs e)
        {
            foreach (var sE in Mod_Sounds)
            {
                Audio.StopSound(sE);
                Audio.ReleaseSound(sE);
            }
            foreach (var B in Mod_Blips)
            {
                if (B != null) B.Delete();
            }
            foreach (var V in Mod_Vehicles)
            {
                if (V != null) V.Delete();
            }
            foreach (var P in Mod_Peds)
            {
                if (P != null) P.Delete();
            }
            foreach (var P in Mod_Props)
            {
                if (P != null) P.Delete();
            }
            foreach (var B in Mod_Cameras)
            {
                if (B != null) B.Delete();
            }
            foreach (var B in Mod_PTFX)
            {
                // A handle of -1 is not passed to the remove native.
                if (B != -1) Function.Call(Hash.REMOVE_PARTICLE_FX, B, false);
            }

            // Stops rendering script cameras so the gameplay camera shows again, and clears any
            // focus set elsewhere.
            Function.Call(Hash.RENDER_SCRIPT_CAMS, 0, 0, 3000, 1, 0);
            Function.Call(Hash.CLEAR_FOCUS);

            // These are reset whether or not any script here changed them.
            Game.Player.Character.IsPositionFrozen = false;
            Game.Player.Character.IsVisible = true; //Only temporary fix
            Game.Player.Character.Opacity = 255;
        }
        void OnTick(object sender, EventArgs e)
        {
            // Pruning runs at most once per 150000 ms, which is every 2.5 minutes. On a tick where
            // GameTime equals NextCheck, neither branch runs and the prune waits one more tick.
            if (Game.GameTime < NextCheck) return;
            if (Game.GameTime > NextCheck)
            {
                NextCheck = Game.GameTime + 150000;
                if (Mod_Cameras.Count > 0)
                {
                    // Walking from the end keeps RemoveAt from shifting entries not yet visited.
                    // Index i - 1 covers Count - 1 down to 0.
                    for (int i = Mod_Cameras.Count; i >= 1; i--)
                    {
                        if (i - 1 < 0) continue;
                        if (Mod_Cameras[i - 1] == null)
                        {
                            Mod_Cameras.RemoveAt(i - 1);
                        }
                        else
                        {
                            // Entities the game has removed drop out here, so the list does not
                            // keep growing with stale handles.
                            if (!Mod_Cameras[i - 1].Exists())
                            {
                                Mod_Cameras.RemoveAt(i - 1);
                            }
                        }
                    }
                }
                if (Mod_Blips.Count > 0)
                {
                    for (int i = Mod_Blips.Count; i >= 1; i--)
                    {
                        if (i - 1 < 0) continue;
                        if (Mod_Blips[i - 1] == null)
                        {
                            Mod_Blips.RemoveAt(i - 1);
                        }
                        else
                        {
                            if (!Mod_Blips[i - 1].Exists())
                            {
                                Mod_Blips.RemoveAt(i - 1);
                            }
                        }
                    }
                }

                if (Mod_Vehicles.Count > 0)
                {
                    for (int i = Mod_Vehicles.Count; i >= 1; i--)
                    {
                        if (i - 1 < 0) continue;
                        if (Mod_Vehicles[i - 1] == null)
                        {
                            Mod_Vehicles.RemoveAt(i - 1);
                        }
                        else
                        {
                            if (!Mod_Vehicles[i - 1].Exists())
                            {
                                Mod_Vehicles.RemoveAt(i - 1);
                            }
                        }
                    }
                }
                if (Mod_Peds.Count > 0)
                {
                    for (int i = Mod_Peds.Count; i >= 1; i--)
                    {
                        if (i - 1 < 0) continue;
                        if (Mod_Peds[i - 1] == null)
                        {
                            Mod_Peds.RemoveAt(i - 1);
                        }
                        else
                        {
                            if (!Mod_Peds[i - 1].Exists())
                            {
                                Mod_Peds.RemoveAt(i - 1);
                            }
                        }
                    }
                }
                if (Mod_Props.Count > 0)
                {
                    for (int i = Mod_Props.Count; i >= 1; i--)
                    {
                        if (i - 1 < 0) continue;
                        if (Mod_Props[i - 1] == null)
                        {
                            Mod_Props.RemoveAt(i - 1);
                        }
                        else
                        {
                            if (!Mod_Props[i - 1].Exists())
                            {
                                Mod_Props.RemoveAt(i - 1);
                            }
                        }
                    }
                }
                if (Mod_PTFX.Count > 0)
                {
                    for (int i = Mod_PTFX.Count; i >= 1; i--)
                    {
                        if (i - 1 < 0) continue;
                        // Particle handles are plain ints with no Exists method, so the native is
                        // asked whether each one still exists.
                        if (!Function.Call<bool>(Hash.DOES_PARTICLE_FX_LOOPED_EXIST, Mod_PTFX[i - 1]))
                        {
                            Mod_PTFX.RemoveAt(i - 1);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// The handlers are hooked per instance, while the lists they work on are static.
        /// </summary>
        public GlobalHelper()
        {
            Tick += OnTick;
            Aborted += OnShutdown;
        }

        //true when the ray from From to To hits something of the kinds asked for
        public static bool DoRayCast(Vector3 From, Vector3 To, bool Peds, bool Map, bool Vehicles, bool Objects, bool Vegetation)
        {
            // Flags start empty, and each true argument adds one category. For example, setting
            // Map and Vehicles true gives Map | Vehicles, so peds and objects on the line are not
            // hit.
            IntersectFlags Flags = 0;
            if (Peds) Flags |= IntersectFlags.Peds;
            if (Map) Flags |= IntersectFlags.Map;
            if (Vehicles) Flags |= IntersectFlags.Vehicles;
            if (Objects) Flags |= IntersectFlags.Objects;
            if (Vegetation) Flags |= IntersectFlags.Vegetation;
            return World.Raycast(From, To, Flags).DidHit;
        }

        /// <summary>
        ///     Creates a camera on a position.
        /// </summary>
        /// <param name="position">The position where the camera should be created.</param>
        /// <param name="Rotation">The rotation of the camera.</param>
        /// <param name="fov">The field of view.</param>
        /// <returns>The created camera.</returns>
        public static Camera CreateCamera(Vector3 position, Vector3 Rotation, float fov)
        {
            // Tracked so that it is deleted on abort and dropped from the list once it no longer
            // exists.
            var x = World.CreateCamera(position, Rotation, fov);
            Mod_Cameras.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates the sound identification.
        /// </summary>
        /// <returns>The created sound identification.</returns>
        public static int CreateSoundID()
        {
            // Sound IDs stay in Mod_Sounds until abort, where they are stopped and released. If a
            // caller releases one earlier, its ID is still left in the list.
            var x = Function.Call<int>(Hash.GET_SOUND_ID);
            Mod_Sounds.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates the PTFX loop on entity bone.
        /// </summary>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="boneIndex">Index of the bone.</param>
        /// <param name="scale">The scale.</param>
        /// <returns>The effect handle.</returns>
        public static int CreatePTFX_LoopedOnEntityBone(string effectName, Entity entity, float xOffset, float yOffset,
            float zOffset, float xRot, float yRot, float zRot, int boneIndex, float scale, bool xAxis, bool yAxis,
            bool zAxis)
        {
            // The handle is stored without checking it. A -1 handle is kept and later skipped by
            // OnShutdown.
            var x = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_ON_ENTITY_BONE, effectName, entity, xOffset, yOffset,
                zOffset, xRot, yRot, zRot, boneIndex, scale, xAxis, yAxis, zAxis);
            GlobalHelper.Mod_PTFX.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates the PTFX loop on entity bone.
        /// </summary>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="xOffset">The x offset.</param>
        /// <param name="yOffset">The y offset.</param>
        /// <param name="zOffset">The z offset.</param>
        /// <param name="xRot">The x rot.</param>
        /// <param name="yRot">The y rot.</param>
        /// <param name="zRot">The z rot.</param>
        /// <param name="boneIndex">Index of the bone.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="xAxis">if set to <c>true</c> [x axis].</param>
        /// <param name="yAxis">if set to <c>true</c> [y axis].</param>
        /// <param name="zAxis">if set to <c>true</c> [z axis].</param>
        /// <returns>the effect handle</returns>
        public static int CreatePTFX_LoopedOnEntityBone(string effectName, Entity entity, double xOffset, double yOffset,
            double zOffset, double xRot, double yRot, double zRot, int boneIndex, double scale, bool xAxis, bool yAxis,
            bool zAxis)
        {
            // The double arguments are cast to float before the call so the native receives
            // floats. Digits beyond float precision are lost.
            var x = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_ON_ENTITY_BONE, effectName, entity,
                (float)xOffset, (float)yOffset, (float)zOffset, (float)xRot, (float)yRot, (float)zRot, boneIndex,
                (float)scale, xAxis, yAxis, zAxis);
            GlobalHelper.Mod_PTFX.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates the PTFX loop on entity.
        /// </summary>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="xOffset">The x offset.</param>
        /// <param name="yOffset">The y offset.</param>
        /// <param name="zOffset">The z offset.</param>
        /// <param name="xRot">The x rot.</param>
        /// <param name="yRot">The y rot.</param>
        /// <param name="zRot">The z rot.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="xAxis">if set to <c>true</c> [x axis].</param>
        /// <param name="yAxis">if set to <c>true</c> [y axis].</param>
        /// <param name="zAxis">if set to <c>true</c> [z axis].</param>
        /// <returns>The effect handle</returns>
        public static int CreatePTFX_LoopedOnEntity(string effectName, Entity entity, float xOffset, float yOffset,
            float zOffset, float xRot, float yRot, float zRot, float scale, bool xAxis, bool yAxis, bool zAxis)
        {
            var x = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_ON_ENTITY, effectName, entity, xOffset, yOffset,
                zOffset, xRot, yRot, zRot, scale, xAxis, yAxis, zAxis);
            GlobalHelper.Mod_PTFX.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates the PTFX loop on entity.
        /// </summary>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="xOffset">The x offset.</param>
        /// <param name="yOffset">The y offset.</param>
        /// <param name="zOffset">The z offset.</param>
        /// <param name="xRot">The x rot.</param>
        /// <param name="yRot">The y rot.</param>
        /// <param name="zRot">The z rot.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="xAxis">if set to <c>true</c> [x axis].</param>
        /// <param name="yAxis">if set to <c>true</c> [y axis].</param>
        /// <param name="zAxis">if set to <c>true</c> [z axis].</param>
        /// <returns>The effect handle</returns>
        public static int CreatePTFX_LoopedOnEntity(string effectName, Entity entity, float xOffset, float yOffset,
            float zOffset, float xRot, float yRot, float zRot, float scale, int xAxis, int yAxis, int zAxis)
        {
            // The axis flags are passed through as ints, unchanged.
            var x = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_ON_ENTITY, effectName, entity, xOffset, yOffset,
                zOffset, xRot, yRot, zRot, scale, xAxis, yAxis, zAxis);
            GlobalHelper.Mod_PTFX.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates the PTFX loop on entity.
        /// </summary>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="xOffset">The x offset.</param>
        /// <param name="yOffset">The y offset.</param>
        /// <param name="zOffset">The z offset.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="xAxis">if set to <c>true</c> [x axis].</param>
        /// <param name="yAxis">if set to <c>true</c> [y axis].</param>
        /// <param name="zAxis">if set to <c>true</c> [z axis].</param>
        /// <returns>the effect handle</returns>
        public static int CreatePTFX_LoopedOnEntity(string effectName, Entity entity, float xOffset, float yOffset,
            float zOffset, float scale, int xAxis, int yAxis, int zAxis)
        {
            // Rotation is fixed at zero in this overload.
            var x = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_ON_ENTITY, effectName, entity, xOffset, yOffset,
                zOffset, 0f, 0f, 0f, scale, xAxis, yAxis, zAxis);
            GlobalHelper.Mod_PTFX.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates the PTFX loop on entity.
        /// </summary>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="xOffset">The x offset.</param>
        /// <param name="yOffset">The y offset.</param>
        /// <param name="zOffset">The z offset.</param>
        /// <param name="xRot">The x rot.</param>
        /// <param name="yRot">The y rot.</param>
        /// <param name="zRot">The z rot.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="xAxis">if set to <c>true</c> [x axis].</param>
        /// <param name="yAxis">if set to <c>true</c> [y axis].</param>
        /// <param name="zAxis">if set to <c>true</c> [z axis].</param>
        /// <returns>The effect handle</returns>
        public static int CreatePTFX_LoopedOnEntity(string effectName, Entity entity, double xOffset, double yOffset,
            double zOffset, double xRot, double yRot, double zRot, double scale, bool xAxis, bool yAxis, bool zAxis)
        {
            var x = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_ON_ENTITY, effectName, entity,
                (float)xOffset, (float)yOffset, (float)zOffset, (float)xRot, (float)yRot, (float)zRot, (float)scale,
                xAxis, yAxis, zAxis);
            GlobalHelper.Mod_PTFX.Add(x);
            return x;
        }


        /// <summary>
        ///     Creates the PTFX loop at coordinates.
        ///     <param name="p11"></param>
        /// </summary>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        /// <param name="xRot">The x rot.</param>
        /// <param name="yRot">The y rot.</param>
        /// <param name="zRot">The z rot.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="xAxis">if set to <c>true</c> [x axis].</param>
        /// <param name="yAxis">if set to <c>true</c> [y axis].</param>
        /// <param name="zAxis">if set to <c>true</c> [z axis].</param>
        /// <returns>the effect handle</returns>
        public static int CreatePTFX_LoopedAtCoord(string effectName, float x, float y, float z, float xRot, float yRot,
            float zRot, float scale, bool xAxis, bool yAxis, bool zAxis, bool p11)
        {
            // p11 is passed through unchanged as the last native argument.
            var z2 = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, effectName, x, y, z, xRot, yRot, zRot,
                scale, xAxis, yAxis, zAxis, p11);
            GlobalHelper.Mod_PTFX.Add(z2);
            return z2;
        }

        /// <summary>
        ///     Creates the PTFX loop at coordinates.
        ///     <param name="p11"></param>
        /// </summary>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        /// <param name="xRot">The x rot.</param>
        /// <param name="yRot">The y rot.</param>
        /// <param name="zRot">The z rot.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="xAxis">if set to <c>true</c> [x axis].</param>
        /// <param name="yAxis">if set to <c>true</c> [y axis].</param>
        /// <param name="zAxis">if set to <c>true</c> [z axis].</param>
        /// <returns>the effect handle</returns>
        public static int CreatePTFX_LoopedAtCoord(string effectName, float x, float y, float z, float xRot, float yRot,
            float zRot, float scale, int xAxis, int yAxis, int zAxis, int p11)
        {
            var z2 = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, effectName, x, y, z, xRot, yRot, zRot,
                scale, xAxis, yAxis, zAxis, p11);
            GlobalHelper.Mod_PTFX.Add(z2);
            return z2;
        }

        /// <summary>
        ///     Creates the PTFX loop at coordinates.
        /// </summary>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        /// <param name="xRot">The x rot.</param>
        /// <param name="yRot">The y rot.</param>
        /// <param name="zRot">The z rot.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="xAxis">if set to <c>true</c> [x axis].</param>
        /// <param name="yAxis">if set to <c>true</c> [y axis].</param>
        /// <param name="zAxis">if set to <c>true</c> [z axis].</param>
        /// <returns>The effect handle</returns>
        public static int CreatePTFX_LoopedAtCoord(string effectName, float x, float y, float z, float xRot, float yRot,
            float zRot, float scale, int xAxis, int yAxis, int zAxis)
        {
            // This overload always passes true as the last native argument.
            var z2 = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, effectName, x, y, z, xRot, yRot, zRot,
                scale, xAxis, yAxis, zAxis, true);
            GlobalHelper.Mod_PTFX.Add(z2);
            return z2;
        }

        /// <summary>
        ///     Creates the PTFX loop at coordinates.
        /// </summary>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="xAxis">if set to <c>true</c> [x axis].</param>
        /// <param name="yAxis">if set to <c>true</c> [y axis].</param>
        /// <param name="zAxis">if set to <c>true</c> [z axis].</param>
        /// <returns>The effect handle</returns>
        public static int CreatePTFX_LoopedAtCoord(string effectName, float x, float y, float z, float scale,
            bool xAxis, bool yAxis, bool zAxis, bool p11)
        {
            // Rotation is fixed at zero here too.
            var z2 = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, effectName, x, y, z, 0f, 0f, 0f, scale,
                xAxis, yAxis, zAxis, p11);
            GlobalHelper.Mod_PTFX.Add(z2);
            return z2;
        }

        /// <summary>
        ///     Creates the PTFX loop at coordinates.
        /// </summary>
        /// <param name="effectName">Name of the effect.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        /// <param name="xRot">The x rot.</param>
        /// <param name="yRot">The y rot.</param>
        /// <param name="zRot">The z rot.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="xAxis">if set to <c>true</c> [x axis].</param>
        /// <param name="yAxis">if set to <c>true</c> [y axis].</param>
        /// <param name="zAxis">if set to <c>true</c> [z axis].</param>
        /// <returns>The effect handle</returns>
        public static int CreatePTFX_LoopedAtCoord(string effectName, double x, double y, double z, double xRot,
            double yRot, double zRot, double scale, bool xAxis, bool yAxis, bool zAxis, bool p11)
        {
            // Uses the same float casts as the other double overloads.
            var z2 = Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_AT_COORD, effectName, (float)x, (float)y, (float)z,
                (float)xRot, (float)yRot, (float)zRot, (float)scale, xAxis, yAxis, zAxis, p11);
            GlobalHelper.Mod_PTFX.Add(z2);
            return z2;
        }

        /// <summary>
        ///     Creates a blip on position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>The created blip.</returns>
        public static Blip CreateBlip(Vector3 position)
        {
            // Blips made here are deleted on abort even if the caller never deletes them.
            var x = World.CreateBlip(position);
            GlobalHelper.Mod_Blips.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates a blip on position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="radius">The radius.</param>
        /// <returns>The created blip.</returns>
        public static Blip CreateBlip(Vector3 position, float radius)
        {
            var x = World.CreateBlip(position, radius);
            GlobalHelper.Mod_Blips.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates a ped with specified model on position.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="position">The position.</param>
        /// <returns>The created ped.</returns>
        public static Ped CreatePed(Model model, Vector3 position)
        {
            // Heading is 0 in this overload.
            var x = World.CreatePed(model, position, 0f);
            GlobalHelper.Mod_Peds.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates a ped with specified model on position.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="position">The position.</param>
        /// <param name="heading">The heading.</param>
        /// <returns>The created ped.</returns>
        public static Ped CreatePed(Model model, Vector3 position, float heading)
        {
            var x = World.CreatePed(model, position, heading);
            GlobalHelper.Mod_Peds.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates a random ped on position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>The created random ped.</returns>
        public static Ped CreateRandomPed(Vector3 position)
        {
            // The game picks the model, and the ped is tracked like any other.
            var x = World.CreateRandomPed(position);
            GlobalHelper.Mod_Peds.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates a vehicle with specified model on position.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="position">The position.</param>
        /// <returns>The created vehicle.</returns>
        public static Vehicle CreateVehicle(Model model, Vector3 position)
        {
            // Heading is 0 in this overload.
            var x = World.CreateVehicle(model, position, 0f);
            GlobalHelper.Mod_Vehicles.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates a vehicle with specified model on position.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="position">The position.</param>
        /// <param name="heading">The heading.</param>
        /// <returns>The created vehicle.</returns>
        public static Vehicle CreateVehicle(Model model, Vector3 position, float heading)
        {
            var x = World.CreateVehicle(model, position, heading);
            GlobalHelper.Mod_Vehicles.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates a prop with specified model on position.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="position">The position.</param>
        /// <param name="placeOnGround">
        ///     Should have been left for compatibility. Calling this with true will cause the game to
        ///     search for 10 seconds for a suitable ground position.
        /// </param>
        /// <param name="dynamic">Determines if the prop is dynamic.</param>
        /// <returns>The created prop.</returns>
        public static Prop CreateProp(Model model, Vector3 position, bool dynamic, bool placeOnGround)
        {
            // Tracked in Mod_Props, so the prop is deleted on abort.
            var x = World.CreateProp(model, position, dynamic, placeOnGround);
            GlobalHelper.Mod_Props.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates a prop with specified model on position.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="position">The position.</param>
        /// <param name="rotation">The rotation.</param>
        /// <param name="dynamic">Determines if the prop is dynamic.</param>
        /// <param name="placeOnGround">
        ///     Should have been left for compatibility. Calling this with true will cause the game to
        ///     search for 10 seconds for a suitable ground position.
        /// </param>
        /// <returns>The created prop.</returns>
        public static Prop CreateProp(Model model, Vector3 position, Vector3 rotation, bool dynamic, bool placeOnGround)
        {
            var x = World.CreateProp(model, position, rotation, dynamic, placeOnGround);
            GlobalHelper.Mod_Props.Add(x);
            return x;
        }

        /// <summary>
        ///     Creates a pickup with the specified mod kit, on a position.
        /// </summary>
        /// <param name="type">
        ///     <para>
        ///         <see cref="PickupType" /> can be provided to create a pickup of that type.
        ///     </para>
        ///     <para>
        ///         Otherwise use <see cref="PickupType.Custom" /> and a model other than 0, to create a custom pickup
        ///         using the provided <paramref name="model" /> value.
        ///     </para>
        ///     See <see cref="World.CreatePickup(PickupType, Vector3, Model, Int32)" />
        /// </param>
        /// <param name="position"></param>
        /// <param name="model"></param>
        /// <param name="value"></param>
        /// <returns>The created pickup.</returns>
        public static Prop CreateAmbientPickup(PickupType type, Vector3 position, Model model, int value)
        {
            // Pickups are tracked as props, so abort deletes them along with the rest of
            // Mod_Props.
            var x = World.CreateAmbientPickup(type, position, model, value);
            GlobalHelper.Mod_Props.Add(x);
            return x;
        }

    }
}
