using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace concretebeamdesigner
{
    /// <summary>
    /// Paints from Beam's current values and never runs the design itself. Nothing here repaints
    /// when those values change.
    /// </summary>
    public class BeamSectionPanel : Panel
    {
        public BeamDesign Beam { get; set; }

        // optional UI toggle if you later add a checkbox
        public bool ShowHooks { get; set; } = false;

        public BeamSectionPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Nothing is drawn until B and H are positive.
            if (Beam == null || Beam.B <= 0 || Beam.H <= 0) return;

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Leaves a 20 px margin on each side and keeps the aspect ratio. Example: B=300 and
            // H=500 in a 340×540 panel gives a scale of 1.
            float scale = Math.Min((Width - 40f) / (float)Beam.B, (Height - 40f) / (float)Beam.H);
            float bw = (float)Beam.B * scale;
            float h = (float)Beam.H * scale;
            float x0 = (Width - bw) / 2f;
            float y0 = (Height - h) / 2f;

            // Concrete rectangle
            g.FillRectangle(Brushes.WhiteSmoke, x0, y0, bw, h);
            g.DrawRectangle(Pens.Black, x0, y0, bw, h);

            // STIRRUPS FIRST so bars can be drawn INSIDE
            DrawStirrupsAndLegs(g, x0, y0, bw, h, scale);

            // MAIN BARS second so they appear ON TOP (inside stirrup inner area)
            DrawMainBarsInsideStirrups(g, x0, y0, bw, h, scale);
        }

        // ================= Stirrups & internal legs =================

        private void DrawStirrupsAndLegs(Graphics g, float x0, float y0, float bw, float h, float scale)
        {
            double dia = GetStirrupDia();
            if (dia <= 0) return;

            float coverPx = (float)Beam.Cover * scale;
            float diaPx = (float)dia * scale;

            int legs = GetStirrupLegs();

            // Stirrup centerlines (inset so centerline is inside the concrete cover area)
            float inset = coverPx - diaPx * 0.5f;
            inset = Math.Max(2f, inset);

            float innerLeft = x0 + inset;
            float innerRight = x0 + bw - inset;
            float innerTop = y0 + inset;
            float innerBottom = y0 + h - inset;

            // Basic safety: must have some interior width/height
            if (innerRight <= innerLeft + 2f || innerBottom <= innerTop + 2f) return;

            // Determine the horizontal X positions of the legs (CENTERLINES)
            List<float> legCenterLines = GetLegCenterlines(innerLeft, innerRight, legs);

            // The 2 px minimum keeps thin stirrups visible at small scales.
            using (Pen stirrupPen = new Pen(Color.Red, Math.Max(2f, diaPx * 0.25f)))
            {
                // Stirrup top and bottom lines
                g.DrawLine(stirrupPen, innerLeft, innerTop, innerRight, innerTop); // top
                g.DrawLine(stirrupPen, innerLeft, innerBottom, innerRight, innerBottom); // bottom

                // Vertical legs (outer and internal)
                foreach (float cx in legCenterLines)
                {
                    g.DrawLine(stirrupPen, cx, innerTop, cx, innerBottom);
                }

                // OPTIONAL: hooks (off by default)
                if (ShowHooks)
                {
                    // small hook at top-left to indicate closure; simple visual for sketch
                    float hook = Math.Min(innerRight - innerLeft, innerBottom - innerTop) * 0.12f;
                    g.DrawLine(stirrupPen, innerLeft, innerTop + hook, innerLeft + hook, innerTop);
                }
            }
        }

        // ================== Main bars inside stirrups ==================

        private void DrawMainBarsInsideStirrups(Graphics g, float x0, float y0, float bw, float h, float scale)
        {
            // BOTTOM layers
            float bottomOffsetAccum = 0f;
            bottomOffsetAccum = DrawBarRow(g, x0, y0, bw, h, scale,
                Beam.BottomBarQuantity, Beam.BottomBarDiameter, /*isTop:*/ false, Brushes.Blue, /*layerOffset:*/ 0f);

            float prevDia = (float)Beam.BottomBarDiameter;
            if (Beam.BottomBarQuantity2 > 0 && Beam.BottomBarDiameter2 > 0)
            {
                // Vertical clear spacing between layers: 25 mm
                float addOffset = ((prevDia / 2f + 25f + (float)Beam.BottomBarDiameter2 / 2f) * scale);
                bottomOffsetAccum += addOffset;
                DrawBarRow(g, x0, y0, bw, h, scale,
                    Beam.BottomBarQuantity2, Beam.BottomBarDiameter2, false, Brushes.Blue, bottomOffsetAccum);
                prevDia = (float)Beam.BottomBarDiameter2;

                // A third layer is drawn only when a second layer exists.
                if (Beam.BottomBarQuantity3 > 0 && Beam.BottomBarDiameter3 > 0)
                {
                    float addOffset3 = ((prevDia / 2f + 25f + (float)Beam.BottomBarDiameter3 / 2f) * scale);
                    bottomOffsetAccum += addOffset3;
                    DrawBarRow(g, x0, y0, bw, h, scale,
                        Beam.BottomBarQuantity3, Beam.BottomBarDiameter3, false, Brushes.Blue, bottomOffsetAccum);
                }
            }

            // TOP layers
            float topOffsetAccum = 0f;
            topOffsetAccum = DrawBarRow(g, x0, y0, bw, h, scale,
                Beam.TopBarQuantity, Beam.TopBarDiameter, /*isTop:*/ true, Brushes.Blue, /*layerOffset:*/ 0f);

            prevDia = (float)Beam.TopBarDiameter;
            if (Beam.TopBarQuantity2 > 0 && Beam.TopBarDiameter2 > 0)
            {
                float addOffset = ((prevDia / 2f + 25f + (float)Beam.TopBarDiameter2 / 2f) * scale);
                topOffsetAccum += addOffset;
                DrawBarRow(g, x0, y0, bw, h, scale,
                    Beam.TopBarQuantity2, Beam.TopBarDiameter2, true, Brushes.Blue, topOffsetAccum);
                prevDia = (float)Beam.TopBarDiameter2;

                if (Beam.TopBarQuantity3 > 0 && Beam.TopBarDiameter3 > 0)
                {
                    float addOffset3 = ((prevDia / 2f + 25f + (float)Beam.TopBarDiameter3 / 2f) * scale);
                    topOffsetAccum += addOffset3;
                    DrawBarRow(g, x0, y0, bw, h, scale,
                        Beam.TopBarQuantity3, Beam.TopBarDiameter3, true, Brushes.Blue, topOffsetAccum);
                }
            }
        }

        /// <summary>
        /// Draws a single row of longitudinal bars across the section width.
        /// Bars are spread evenly between the left and right bar centerlines and stacked vertically
        /// from the inner face by layerOffset.
        /// Returns the layerOffset that was passed in.
        /// </summary>
        private float DrawBarRow(Graphics g, float x0, float y0, float bw, float h, float scale,
                                 int qty, double diaMm, bool isTop, Brush brush, float layerOffset)
        {
            if (qty <= 0 || diaMm <= 0) return layerOffset;

            // Geometry in pixels
            float coverPx = (float)Beam.Cover * scale;
            float barDiaPx = (float)diaMm * scale;
            float barR = barDiaPx * 0.5f;

            // Bar centerline offset from the concrete face: cover + bar radius
            float innerCL_offset = coverPx + barR;

            // Horizontal bounds for bar centerlines
            float leftBarCL = x0 + innerCL_offset;
            float rightBarCL = x0 + bw - innerCL_offset;
            if (rightBarCL <= leftBarCL) return layerOffset; // no room

            // Vertical center for this row:
            // For bottom bars: start from the BOTTOM inner face and move UP by layerOffset
            // For top bars:    start from the TOP inner face and move DOWN by layerOffset
            float layerCLy = isTop
                ? (y0 + innerCL_offset + layerOffset)
                : (y0 + h - innerCL_offset - layerOffset);

            // X positions of bar centerlines
            List<float> cxs;
            if (qty == 1)
            {
                cxs = new List<float> { (leftBarCL + rightBarCL) * 0.5f };
            }
            else
            {
                // The end bars sit on the extreme centerlines. Example: 3 bars between 60 and 240
                // are drawn at 60, 150 and 240.
                float spacing = (rightBarCL - leftBarCL) / (qty - 1);
                cxs = Enumerable.Range(0, qty).Select(i => leftBarCL + i * spacing).ToList();
            }

            // Draw bars as filled circles centered on (cx, layerCLy)
            foreach (float cx in cxs)
            {
                g.FillEllipse(brush, cx - barR, layerCLy - barR, barDiaPx, barDiaPx);
            }

            return layerOffset; // caller accumulates per-layer spacing using 25 mm + dia/2
        }

        // =============== leg centerline helpers ===============

        private static List<float> GetLegCenterlines(float leftCL, float rightCL, int legs)
        {
            // Clamp to supported styles
            legs = Math.Max(2, Math.Min(4, legs));

            if (legs == 2) return new List<float> { leftCL, rightCL };

            if (legs == 3)
            {
                // 2 corner legs + 1 middle leg
                float mid = (leftCL + rightCL) * 0.5f;
                return new List<float> { leftCL, mid, rightCL };
            }

            // 4 legs: corners + 2 internal
            float span = rightCL - leftCL;
            // Example: centerlines at 40 and 260 put the internal legs at 113.3 and 186.7.
            return new List<float> { leftCL, leftCL + span / 3f, leftCL + 2f * span / 3f, rightCL };
        }

        private double GetStirrupDia()
        {
            // Entered stirrups take precedence over the designed ones. With neither set, no
            // stirrups are drawn.
            if (Beam.ShearBarDiameter > 0) return Beam.ShearBarDiameter;
            return Beam.StirrupDiameter; // fallback if ShearBarDiameter not populated
        }

        private int GetStirrupLegs()
        {
            if (Beam.ShearNumberOfLegs > 0) return Beam.ShearNumberOfLegs;
            return Beam.NumberOfLegs; // fallback
        }
    }
}
