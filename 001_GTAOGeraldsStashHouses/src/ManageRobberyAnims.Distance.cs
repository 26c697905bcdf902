/*
 * Tests whether two positions lie inside or outside a radius, with the comparison operator passed
 * as a string.
 */
using System;
using GTA;
using GTA.UI;
using System.Windows.Forms;
using GTA.Native;
using GTA.Math;

namespace GTAO_GeraldsStashHouses
{
    public partial class ManageRobberyAnims : Script
    {
        public static bool GetDistance_VDIST2(Vector3 _1, Vector3 _2, string Sign, float Radius)
        {
            bool b = false;
            // Squaring the radius lets it be compared directly with the squared distance, so no
            // square root is needed. For example, Radius 5 gives 25, and points 3 apart give 9,
            // which passes "<".
            float c = Radius * Radius;
            float d = Function.Call<float>(Hash.VDIST2, new InputArgument[] { _1.X, _1.Y, _1.Z, _2.X, _2.Y, _2.Z });
            // Sign must exactly match one of the four operator strings, or the result stays false.
            if (Sign.Equals("<="))
            {
                if (d <= c)
                {
                    b = true;
                }
            }
            if (Sign.Equals("<"))
            {
                if (d < c)
                {
                    b = true;
                }
            }
            if (Sign.Equals(">="))
            {
                if (d >= c)
                {
                    b = true;
                }
            }
            if (Sign.Equals(">"))
            {
                if (d > c)
                {
                    b = true;
                }
            }

            return b;
        }

    }
}
