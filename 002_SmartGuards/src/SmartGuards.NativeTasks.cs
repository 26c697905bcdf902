/*
 * Static helpers for the partial SmartGuards script, nearly all of them thin wrappers that pass
 * their arguments straight to game natives through Function.Call. GenerateSpawnPos picks a
 * vehicle-node position near a point, and GetDistance_VDIST2 compares two points against a radius
 * using squared distances. The Task* pairs issue ped tasks, and the sequence helpers manage task
 * sequences by id. RotateVeh turns a forward direction into Euler angles and applies them through
 * LerpAngle. No fields are shared: every method is static and works only on its parameters. The
 * wrappers add no checks, so callers must keep the engine's own order for sequences and valid
 * handles.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using GTA.Math;
using GTA.UI;
using Control = GTA.Control;
using static System.Collections.Specialized.BitVector32;
using static System.Math;
using static GTA.Native.Function;
using Font = GTA.UI.Font;

namespace SmartAIGuards
{
    public partial class SmartGuards : Script
    {
        /// <summary>
        /// Finds a vehicle node near desiredPos and returns its world position, optionally moved
        /// onto the nearest sidewalk. The node-search flag comes from roadtype. AnyRoad and Offroad
        /// use 1, Road uses 0 and Water uses 3. Any other Nodetype value leaves the flag at 0. Only
        /// Offroad also turns on the extra search for a switched-off node.
        /// </summary>
        public static Vector3 GenerateSpawnPos(Vector3 desiredPos, Nodetype roadtype, bool sidewalk)
        {
            Vector3 result = Vector3.Zero;
            bool offroad = false;

            OutputArgument outarg = new OutputArgument();
            // The search starts at index 1 and only grows in the Offroad loop, so the other road
            // types always use the node found at index 1.
            int index = 1;
            int flags = 0;

            if (roadtype == Nodetype.AnyRoad)
                flags = 1;
            if (roadtype == Nodetype.Road)
                flags = 0;
            if (roadtype == Nodetype.Offroad)
            {
                flags = 1;
                offroad = true;
            }
            if (roadtype == Nodetype.Water)
                flags = 3;

            // The two 300f values are passed unchanged as the native's last two arguments.
            int NodeID = Call<int>(Hash.GET_NTH_CLOSEST_VEHICLE_NODE_ID, desiredPos.X, desiredPos.Y, desiredPos.Z, index, flags, 300f, 300f);

            if (offroad)
            {

                // Walks outward through ever more distant nodes until one reports as switched off.
                // The index cap of 500 bounds the loop. If no switched-off node turns up, NodeID
                // is whatever node index 500 returned, not a switched-off one.
                while (!Call<bool>(Hash.GET_VEHICLE_NODE_IS_SWITCHED_OFF, NodeID) && index < 500)
                {
                    index++;
                    NodeID = Call<int>(Hash.GET_NTH_CLOSEST_VEHICLE_NODE_ID, desiredPos.X, desiredPos.Y, desiredPos.Z, index, flags, 300f, 300f);
                }
            }

            // The native writes the node's position into the OutputArgument, and GetResult reads
            // it back as a Vector3.
            Call(Hash.GET_VEHICLE_NODE_POSITION, NodeID, outarg);
            result = outarg.GetResult<Vector3>();

            // The sidewalk adjustment runs after the node lookup, so it moves the node position
            // rather than desiredPos.
            if (sidewalk)
                result = World.GetNextPositionOnSidewalk(result);

            return result;
        }

        /// <summary>
        /// Compares the squared distance with radius squared, which needs no square root and gives
        /// the same answer because both sides are non-negative. Example: (0,0,0) to (3,4,0) gives
        /// 25, and radius 5 gives 25, so "&lt;=" returns true and "&lt;" returns false. A negative
        /// radius squares to the same value as its positive. Any sign string other than the four
        /// listed returns false.
        /// </summary>
        public static bool GetDistance_VDIST2(Vector3 V1, Vector3 V2, string sign, float radius) //using vdist2 as its more accurate than Distance()
        {
            float Vdist = V1.DistanceToSquared(V2);

            float RadSquared = radius * radius;

            if (sign == "<=")
                return Vdist <= RadSquared;
            if (sign == "<")
                return Vdist < RadSquared;
            if (sign == ">=")
                return Vdist >= RadSquared;
            if (sign == ">")
                return Vdist > RadSquared;


            return false;
        }


        /// <summary>
        /// Passes all fifteen arguments to the native in the same order, so they must match the
        /// native's parameter order exactly.
        /// </summary>
        public static void ATTACH_ENTITY_TO_ENTITY(Entity entity1, Entity entity2, int boneIndex, float xPos, float yPos, float zPos, float xRot, float yRot, float zRot, bool p9, bool useSoftPinning, bool collision, bool isPed, int vertexIndex, bool fixedRot)
        {
            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, entity1, entity2, boneIndex, xPos, yPos, zPos, xRot, yRot, zRot, p9, useSoftPinning, collision, isPed, vertexIndex, fixedRot);
        }

        //used instead of the blocking task, so normal tasks can still be performed without resetting the guards tasks.
        public static void TaskLeaveVehicle(Ped ped, Vehicle vehicle, int flags)
        {
            Function.Call(Hash.TASK_LEAVE_VEHICLE, ped, vehicle, flags);
        }
        /// <summary>
        /// Each int overload in this file is identical to its Ped partner but takes a raw ped
        /// handle number instead of a Ped object.
        /// </summary>
        public static void TaskLeaveVehicle(int ped, Vehicle vehicle, int flags)
        {
            Function.Call(Hash.TASK_LEAVE_VEHICLE, ped, vehicle, flags);
        }
        public static void TaskFollowNavMeshToCoord(Ped ped, float x, float y, float z, float moveBlendRatio, int time, float targetRadius, int flags, float targetHeading)
        {
            Function.Call(Hash.TASK_FOLLOW_NAV_MESH_TO_COORD, ped, x, y, z, moveBlendRatio, time, targetRadius, flags, targetHeading);
        }
        public static void TaskFollowNavMeshToCoord(int ped, float x, float y, float z, float moveBlendRatio, int time, float targetRadius, int flags, float targetHeading)
        {
            Function.Call(Hash.TASK_FOLLOW_NAV_MESH_TO_COORD, ped, x, y, z, moveBlendRatio, time, targetRadius, flags, targetHeading);
        }
        public static void TaskCombatHatedTargetsAroundPed(Ped Ped, float range, int combatFlags)
        {
            Function.Call(Hash.TASK_COMBAT_HATED_TARGETS_AROUND_PED, Ped, range, combatFlags);
        }
        public static void TaskCombatHatedTargetsAroundPed(int Ped, float range, int combatFlags)
        {
            Function.Call(Hash.TASK_COMBAT_HATED_TARGETS_AROUND_PED, Ped, range, combatFlags);
        }
        public static void TaskAchieveHeading(Ped ped, float heading, int timeout)
        {
            Function.Call(Hash.TASK_ACHIEVE_HEADING, ped, heading, timeout);
        }
        public static void TaskAchieveHeading(int ped, float heading, int timeout)
        {
            Function.Call(Hash.TASK_ACHIEVE_HEADING, ped, heading, timeout);
        }
        public static void TaskStandStill(Ped ped, int time)
        {
            Function.Call(Hash.TASK_STAND_STILL, ped, time);
        }
        public static void TaskStandStill(int ped, int time)
        {
            Function.Call(Hash.TASK_STAND_STILL, ped, time);
        }
        public static void TaskCower(Ped Ped, int time)
        {
            Function.Call(Hash.TASK_COWER, Ped, time);
        }
        public static void TaskCower(int Ped, int time)
        {
            Function.Call(Hash.TASK_COWER, Ped, time);
        }
        public static void TaskTurnPedToFaceEntity(Ped ped, Entity entity, int duration)
        {
            Function.Call(Hash.TASK_TURN_PED_TO_FACE_ENTITY, ped, entity, duration);
        }
        public static void TaskTurnPedToFaceEntity(int ped, Entity entity, int duration)
        {
            Function.Call(Hash.TASK_TURN_PED_TO_FACE_ENTITY, ped, entity, duration);
        }


        /// <summary>
        /// The unk parameters are forwarded by position only. Their meaning is set by the native's
        /// argument order, not by these names.
        /// </summary>
        public static void TaskPlayAnim(Ped Ped, string Dict, string Anim, float unk1, float unk2, int Duration, int unk3, float unk4, bool unk5, bool unk6, bool unk7)
        {
            Function.Call(Hash.TASK_PLAY_ANIM, Ped, Dict, Anim, unk1, unk2, Duration, unk3, unk4, unk5, unk6, unk7);
        }

        public static void TaskPlayAnim(int Ped, string Dict, string Anim, float unk1, float unk2, int Duration, int unk3, float unk4, bool unk5, bool unk6, bool unk7)
        {
            Function.Call(Hash.TASK_PLAY_ANIM, Ped, Dict, Anim, unk1, unk2, Duration, unk3, unk4, unk5, unk6, unk7);
        }


        public static void TaskAimGunAtCoord(Ped Ped, float X, float Y, float Z, int Duration, bool unk1, bool unk2)
        {
            Function.Call(Hash.TASK_AIM_GUN_AT_COORD, Ped, X, Y, Z, Duration, unk1, unk2);
        }

        public static void TaskAimGunAtCoord(int Ped, float X, float Y, float Z, int Duration, bool unk1, bool unk2)
        {
            Function.Call(Hash.TASK_AIM_GUN_AT_COORD, Ped, X, Y, Z, Duration, unk1, unk2);
        }

        public static void TaskLookAtEntity(Ped ped, Entity lookAt, int duration, int flags, int priority)
        {
            Function.Call(Hash.TASK_LOOK_AT_ENTITY, ped, lookAt, duration, flags, priority);
        }

        public static void TaskLookAtEntity(int ped, Entity lookAt, int duration, int flags, int priority)
        {
            Function.Call(Hash.TASK_LOOK_AT_ENTITY, ped, lookAt, duration, flags, priority);
        }

        public static void TaskPause(int Ped, int Time)
        {
            Function.Call(Hash.TASK_PAUSE, Ped, Time);
        }

        public static void TaskPause(Ped Ped, int Time)
        {
            Function.Call(Hash.TASK_PAUSE, Ped, Time);
        }

        /// <summary>
        /// The facingPed argument stays a Ped in both overloads; only the acting ped may be a raw
        /// handle.
        /// </summary>
        public static void TaskHandsUp(Ped ped, int duration, Ped facingPed, int timeToFacePed, int flags)
        {
            Function.Call(Hash.TASK_HANDS_UP, ped, duration, facingPed, timeToFacePed, flags);
        }
        public static void TaskHandsUp(int ped, int duration, Ped facingPed, int timeToFacePed, int flags)
        {
            Function.Call(Hash.TASK_HANDS_UP, ped, duration, facingPed, timeToFacePed, flags);
        }

        public static void TaskPutDirectlyIntoCover(Ped ped, float x, float y, float z, int time, bool allowPeekingAndFiring, float blendInDuration, bool forceInitialFacingDirection, bool forceFaceLeft, int identifier, bool doEntry)
        {
            Function.Call(Hash.TASK_PUT_DIRECTLY_INTO_COVER, ped, x, y, z, time, allowPeekingAndFiring, blendInDuration, forceInitialFacingDirection, forceFaceLeft, identifier, doEntry);
        }

        public static void TaskPutDirectlyIntoCover(int ped, float x, float y, float z, int time, bool allowPeekingAndFiring, float blendInDuration, bool forceInitialFacingDirection, bool forceFaceLeft, int identifier, bool doEntry)
        {
            Function.Call(Hash.TASK_PUT_DIRECTLY_INTO_COVER, ped, x, y, z, time, allowPeekingAndFiring, blendInDuration, forceInitialFacingDirection, forceFaceLeft, identifier, doEntry);
        }

        public static void TaskAimGunAtEntity(Ped ped, Entity entity, int duration, bool instantBlendToAim)
        {
            Function.Call(Hash.TASK_AIM_GUN_AT_ENTITY, ped, entity, duration, instantBlendToAim);
        }

        public static void TaskAimGunAtEntity(int ped, Entity entity, int duration, bool instantBlendToAim)
        {
            Function.Call(Hash.TASK_AIM_GUN_AT_ENTITY, ped, entity, duration, instantBlendToAim);
        }

        /// <summary>
        /// The destination and the aim point are given as separate coordinates, so the ped can move
        /// toward one place while aiming at another.
        /// </summary>
        public static void TaskGoToCoordWhileAimingAtCoord(Ped ped, float x, float y, float z, float aimAtX, float aimAtY, float aimAtZ, float moveBlendRatio, bool shoot, float targetRadius, float slowDistance, bool useNavMesh, int navFlags, bool instantBlendToAim, int firingPattern)
        {
            Function.Call(Hash.TASK_GO_TO_COORD_WHILE_AIMING_AT_COORD, ped, x, y, z, aimAtX, aimAtY, aimAtZ, moveBlendRatio, shoot, targetRadius, slowDistance, useNavMesh, navFlags, instantBlendToAim, firingPattern);
        }

        public static void TaskGoToCoordWhileAimingAtCoord(int ped, float x, float y, float z, float aimAtX, float aimAtY, float aimAtZ, float moveBlendRatio, bool shoot, float targetRadius, float slowDistance, bool useNavMesh, int navFlags, bool instantBlendToAim, int firingPattern)
        {
            Function.Call(Hash.TASK_GO_TO_COORD_WHILE_AIMING_AT_COORD, ped, x, y, z, aimAtX, aimAtY, aimAtZ, moveBlendRatio, shoot, targetRadius, slowDistance, useNavMesh, navFlags, instantBlendToAim, firingPattern);
        }

        public static void TaskGoTOEntityWhileAimingAtEntity(Ped ped, Entity entityToWalkTo, Entity entityToAimAt, float speed, bool shootatEntity, float targetRadius, float slowDistance, bool useNavMesh, bool instantBlendToAim, int firingPattern)
        {
            Function.Call(Hash.TASK_GO_TO_ENTITY_WHILE_AIMING_AT_ENTITY, ped, entityToWalkTo, entityToAimAt, speed, shootatEntity, targetRadius, slowDistance, useNavMesh, instantBlendToAim, firingPattern);
        }

        public static void TaskGoTOEntityWhileAimingAtEntity(int ped, Entity entityToWalkTo, Entity entityToAimAt, float speed, bool shootatEntity, float targetRadius, float slowDistance, bool useNavMesh, bool instantBlendToAim, int firingPattern)
        {
            Function.Call(Hash.TASK_GO_TO_ENTITY_WHILE_AIMING_AT_ENTITY, ped, entityToWalkTo, entityToAimAt, speed, shootatEntity, targetRadius, slowDistance, useNavMesh, instantBlendToAim, firingPattern);
        }

        public static void TaskWander(Ped ped, float heading, int flags)
        {
            Function.Call(Hash.TASK_WANDER_STANDARD, ped, heading, flags);
        }

        public static void TaskWander(int ped, float heading, int flags)
        {
            Function.Call(Hash.TASK_WANDER_STANDARD, ped, heading, flags);
        }

        /// <summary>
        /// Speed defaults to 0.75 when the caller leaves it out. The position is split into its X,
        /// Y and Z parts for the native.
        /// </summary>
        public static void TaskPedSlideToCoord(Ped ped, Vector3 pos, float heading, float speed = 0.75f)
        {
            Function.Call(Hash.TASK_PED_SLIDE_TO_COORD, ped, pos.X, pos.Y, pos.Z, heading, speed);
        }

        public static void TaskPedSlideToCoord(int ped, Vector3 pos, float heading, float speed = 0.75f)
        {
            Function.Call(Hash.TASK_PED_SLIDE_TO_COORD, ped, pos.X, pos.Y, pos.Z, heading, speed);
        }

        /// <summary>
        /// Takes a pointer because the native writes the new sequence id into the caller's int.
        /// Calling it needs an unsafe context and a fixed or stack-local int.
        /// </summary>
        public static unsafe void OpenSequenceTask(int* taskID)
        {
            Function.Call(Hash.OPEN_SEQUENCE_TASK, taskID);
        }

        /// <summary>
        /// Takes the id by value, unlike the open and clear helpers, which pass the address.
        /// </summary>
        public static void CloseSequenceTask(int taskID)
        {
            Function.Call(Hash.CLOSE_SEQUENCE_TASK, taskID);
        }
        public static void SetSequenceRepeat(int taskID, bool repeat)
        {
            Function.Call(Hash.SET_SEQUENCE_TO_REPEAT, taskID, repeat);
        }
        /// <summary>
        /// Also passes the address, so the native can update the caller's sequence id variable.
        /// </summary>
        public static unsafe void ClearSequenceTask(int* taskID)
        {
            Function.Call(Hash.CLEAR_SEQUENCE_TASK, taskID);
        }

        /// <summary>
        /// Only a Ped overload exists for running a sequence. The id must come from a sequence that
        /// has been opened and then closed.
        /// </summary>
        public static void TaskPerformSequence(Ped ped, int taskID)
        {
            Function.Call(Hash.TASK_PERFORM_SEQUENCE, ped, taskID);
        }

        #region DrawLine

        /// <summary>
        /// The RGB vector's X, Y and Z are used as the red, green and blue values. Alpha is fixed
        /// at 255, so the line is always fully opaque.
        /// </summary>
        public static void DrawLine(Vector3 From, Vector3 To, Vector3 RGB)
        {
            Function.Call(Hash.DRAW_LINE, From.X, From.Y, From.Z, To.X, To.Y, To.Z, RGB.X, RGB.Y, RGB.Z, 255);
        }

        #endregion

        #region Rotate Veh

        //the regular set rotation cannot rotate the vehicle fast enough, or can allow you to lock the rotation at specific angles depending on which method is used.
        public static float LerpAngle(float a, float b, float t)
        {
            // Checks whether going directly from a to b crosses more than half a turn.
            float difference = Abs(b - a);

            // Adding 360 to the smaller angle makes the interpolation take the short way across
            // 0/360. Example: a=350, b=10 gives a difference of 340. Since b<a, b becomes 370, and
            // t=0.5 yields 360, which wraps to 0.
            if (difference > 180)
            {
                // We need to add on to one of the values.
                if (b > a)
                {
                    // We'll add it on to start...
                    a += 360;
                }
                else
                {
                    // Add it on to end.
                    b += 360;
                }
            }

            // Interpolate it.
            float result = a + (b - a) * t;

            // Wrap it..
            return result % 360;
        }

        public static float ASin(float value)
        {
            return (float)System.Math.Asin(value);
        }

        public static float ATan2(float value, float value2)
        {
            return (float)System.Math.Atan2(value, value2);
        }

        public static float ToDeg(float value)
        {
            // Multiplies by 180/π to convert radians to degrees.
            return value * (float)57.2957795130823208768;
        }

        /// <summary>
        /// Builds an orthonormal frame from the desired forward direction and converts it to pitch
        /// (X), roll (Y) and yaw (Z) in degrees. Those angles are then applied to the vehicle.
        /// </summary>
        public static void RotateVeh(Vehicle Veh, Vector3 forward)
        {
            forward.Normalize();
            Vector3 remaining, ctop;
            Vector3 toReturn;

            // Crossing forward with the up axis gives the sideways axis. Crossing that side axis
            // with forward then gives an up axis square to forward, which the roll angle needs.
            ctop = Vector3.Cross(forward, Vector3.RelativeTop).Normalized;
            remaining = Vector3.Cross(ctop, forward);

            Vector3 vec3 = new Vector3();
            // Pitch comes from how far forward points up or down: asin of its Z part.
            vec3.X = ToDeg(ASin(forward.Z));
            vec3.Y = ToDeg(ATan2(-ctop.Z, remaining.Z));
            // Yaw is measured from +Y. Example: forward (0,1,0) gives 0, and forward (1,0,0) gives
            // atan2(-1,0), which is -90.
            vec3.Z = ToDeg(ATan2(-forward.X, forward.Y));

            toReturn = vec3;

            // Set the rotation.
            float speed = 1;

            // Example: current Z is 170 and the target is -170. The difference is 340, so the
            // target becomes 190, and 190 is returned. That is the same heading as -170.
            float zAxis = LerpAngle(Veh.Rotation.Z, toReturn.Z, speed);
            float xAxis = LerpAngle(Veh.Rotation.X, toReturn.X, speed);
            float yAxis = LerpAngle(Veh.Rotation.Y, toReturn.Y, speed);

            Veh.Rotation = new Vector3(xAxis, yAxis, zAxis);
        }
        #endregion
    }
}
