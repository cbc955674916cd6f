/*
 * Builds a solid from named numeric parameters and registers it under the key "QT_Z_NDK_0_S". The
 * routine computes two closed four-point profiles, one at Y = DKL and one at Y = 0, lofts them
 * into a solid and deletes the profiles. It then orients the solid about Z and moves it from the
 * origin to (x, y, z). Every string and numeric parameter is attached to the solid as extended
 * data, and the "color" string sets its colour.
 */
using System;
using System.Collections.Generic;
using MainFormWithIterface;
using Mrx.Plugin;
using static System.Math;
using System.Drawing;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_QT_Z_NDK_0_S
{
    public class DrawMethod_QT_Z_NDK_0_S: IDrawMethod
    {
        /// <summary>
        /// Each d[...] and s["color"] lookup throws KeyNotFoundException if that key is absent, so
        /// callers must supply every key.
        /// </summary>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[]
                {
                    "QT_Z_NDK_0_S"
                }
                , (s, d, tempIds) =>
                    {
						#region
                        double DKH = d["DKH"];
                        double DKL = d["DKL"];
                        double DKW1 = d["DKW1"];
                        double DKW2 = d["DKW2"];
                        double DKW3 = d["DKW3"];
                        // The angle a is given in degrees. When a is 0, Sin is 0 and the divisions
                        // below give infinite coordinates rather than an exception.
                        double DKWAngle = d["a"] * PI / 180;
                        // Dividing by sin(a) stretches widths along the skew: at a = 90 they stay
                        // the same, and at a = 30 they double.
                        double DKW1h = DKW1 / Sin(DKWAngle);
                        double DKW2h = DKW2 / Sin(DKWAngle);
                        double DKW3h = DKW3 / Sin(DKWAngle);
                        double DKW2W3h = DKW2h + DKW3h;
                        double LeftAngle, RightAngle;
                        // Both side faces share the one slope P, converted from degrees.
                        LeftAngle = RightAngle = d["P"] * PI / 180;
                        double W = d["W"];
                        double Wh = W / Sin(DKWAngle);
                        // This depth is fixed and is not read from d.
                        double danboshenduA = 4;
                        double danbo_h = danboshenduA / Sin(DKWAngle);
                        double gaotou = (danboshenduA - W) / Sin(DKWAngle);
                        // The offset is DKL·cot(a), which is 0 when a = 90, so both profiles then
                        // line up in X.
                        double tDK = DKL * Tan(PI / 2 - DKWAngle);
                        double tU = danbo_h - tDK;
                        double tDKw1 = DKW1h - tDK;
                        double USum = tDKw1 + danboshenduA;
                        double x = d["x"];
                        double y = d["y"];
                        double z = d["z"];
                        // 北偏角 is used as given, while a and P are converted from degrees.
                        double bdAngle = d["北偏角"] + DKWAngle - PI / 2;
                        #endregion
                        // DKH/cos(P) is the height along the slope, and each -offset·tan(P) term
                        // tilts Z by X position. With P = 0, the top points sit at DKH and the
                        // bottom points at 0.
                        Point[] arr_l = new Point[]{
                            new Point(danboshenduA - USum - DKW2h, DKL, DKH / Cos(LeftAngle) - (USum - tU + gaotou - danboshenduA + DKW2h) * Tan(LeftAngle))
                            , new Point(danboshenduA - USum - DKW2W3h, DKL, -(USum - tU + gaotou - danboshenduA + DKW2W3h ) * Tan(LeftAngle))
                            , new Point(danboshenduA - USum, DKL, -(USum - tU + gaotou - danboshenduA) * Tan(LeftAngle))
                            , new Point(danboshenduA - USum, DKL, DKH / Cos(LeftAngle) - (USum - tU + gaotou - danboshenduA) * Tan(LeftAngle))
                        };
                        Point[] arr_r = new Point[]{
                            new Point(-DKW1h-DKW2h, 0, DKH / Cos(RightAngle) - (DKW1h - Wh + DKW2h) * Tan(RightAngle))
                            , new Point(-DKW1h-DKW2W3h, 0, -(DKW1h-Wh+DKW2W3h) * Tan(RightAngle))
                            , new Point(-DKW1h, 0, -(DKW1h-Wh) * Tan(RightAngle))
                            , new Point(-DKW1h, 0, DKH / Cos(RightAngle) - (DKW1h-Wh) * Tan(RightAngle))
                        };
                        // The pline takes a reference to the first point plus a count; the true
                        // flag closes the profile.
                        ulong l_pline_id = CCreateObject.CreatePline(ref arr_l[0], arr_l.Length, true);
                        ulong r_pline_id = CCreateObject.CreatePline(ref arr_r[0], arr_r.Length, true);
                        ulong[] sections = new ulong[] { l_pline_id, r_pline_id };
                        ulong loft_id = CCreateObject.LoftSolid(ref sections[0], sections.Length);
                        // Only the lofted solid survives.
                        CCreateObject.ObjectDelete(l_pline_id);
                        CCreateObject.ObjectDelete(r_pline_id);
                        // The Z transform is applied while the solid is still at the origin,
                        // before the move.
                        CCreateObject.ObjectTransform_Z(loft_id, bdAngle);
                        CCreateObject.ObjectMove(loft_id, default(Point), new Point(x,y,z));
                        foreach (KeyValuePair<string, string> i in s)
                        {
                            Tools.AddXData(loft_id, i.Key, i.Value);
                        }
                        foreach (KeyValuePair<string, double> i in d)
                        {
                            // ToString() formats numbers with the current culture.
                            Tools.AddXData(loft_id, i.Key, i.Value.ToString());
                        }
                        // WebColorConverter accepts colour names or "#RRGGBB" strings.
                        Color c = (Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                        Tools.SetObjectColor(loft_id, c.R, c.G, c.B);
                    }
                );
        }
    }

}
