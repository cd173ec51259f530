/*
 * Checks the design load against the column's biaxial capacity and paints three panels: the P-M
 * curve, the cross-section with its ties and bars, and a rotatable 3D interaction surface. The
 * shared data is a surfacePoints grid indexed [angle, point] whose points carry Pn, Mnx and Mny,
 * together with pmCurve, the design loads and the calculationValid, isAdequate and biaxialAdequate
 * flags. CheckBiaxialCapacity slices the surface at Pu_kN into a moment-plane contour, tests
 * whether the design moments fall inside it, and measures utilization along the load direction. It
 * also reads rho, tieSpacingOK, shearOKX and shearOKY, so those must be current before it runs.
 * The 3D paint colours the load point from its result, and the mouse handlers change the view
 * angles and repaint that panel.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using GardaNia;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace torteZa
{
    public partial class ColumnDesign : Form
    {
        /// <summary>
        /// Builds the capacity contour at Pu_kN from the surface, then sets biaxialAdequate and
        /// biaxialUtilization, a ratio where 1.0 means the load sits on the boundary.
        /// </summary>
        private void CheckBiaxialCapacity()
        {
            // Starts from a failing result, so every early return leaves the column marked
            // inadequate with the 99.9 utilization marker.
            biaxialAdequate = false;
            biaxialUtilization = 99.9;

            // Fewer than three angles cannot enclose an area in the moment plane.
            if (surfacePoints == null || numSurfAngles < 3) return;

            List<PointF> capacityContour = new List<PointF>();

            // Each angle index is one meridian of the surface, and consecutive j points along it
            // are joined by straight segments.
            for (int i = 0; i < numSurfAngles; i++)
            {
                double maxDist2 = 0, bestMnx = 0, bestMny = 0;
                bool found = false;
                for (int j = 0; j < numSurfCPoints - 1; j++)
                {
                    double pn1 = surfacePoints[i, j].Pn;
                    double pn2 = surfacePoints[i, j + 1].Pn;
                    // A segment counts when Pu_kN lies between its two Pn values, endpoints
                    // included, whichever way the segment runs.
                    if ((pn1 >= Pu_kN && pn2 <= Pu_kN) || (pn1 <= Pu_kN && pn2 >= Pu_kN))
                    {
                        double dpn = pn2 - pn1;
                        // A flat segment is skipped so the interpolation below never divides by
                        // zero.
                        if (Math.Abs(dpn) < 1e-9) continue;
                        // Linear parameter along the segment. For pn1=1000, pn2=500 and Pu=800,
                        // t=(800-1000)/(500-1000)=0.4, so each moment is 40% of the way from point
                        // j to point j+1.
                        double t = (Pu_kN - pn1) / dpn;
                        double mnx = surfacePoints[i, j].Mnx + t * (surfacePoints[i, j + 1].Mnx - surfacePoints[i, j].Mnx);
                        double mny = surfacePoints[i, j].Mny + t * (surfacePoints[i, j + 1].Mny - surfacePoints[i, j].Mny);
                        double dist2 = mnx * mnx + mny * mny;
                        // When a meridian crosses Pu more than once, only the crossing farthest
                        // from the moment origin is kept.
                        if (dist2 > maxDist2)
                        {
                            maxDist2 = dist2;
                            bestMnx = mnx;
                            bestMny = mny;
                            found = true;
                        }
                    }
                }
                // A meridian with no crossing adds no point, so the contour can hold fewer points
                // than there are angles, still in angle order.
                if (found) capacityContour.Add(new PointF((float)bestMnx, (float)bestMny));
            }

            // Checked again after collection, because missing crossings can leave too few points
            // to form a polygon.
            if (capacityContour.Count < 3)
            {
                biaxialAdequate = false;
                return;
            }

            // The load point in the moment plane, with Mu_design on X and Muy_design on Y.
            float px = (float)Mu_design, py = (float)Muy_design;
            bool inside = false;
            int pn_pts = capacityContour.Count;

            // Even-odd ray casting. jj trails ii by one vertex and starts at the last vertex, so
            // the closing edge is also tested.
            for (int ii = 0, jj = pn_pts - 1; ii < pn_pts; jj = ii++)
            {
                // The edge must straddle the horizontal line through the load, which also keeps
                // the Y difference in the divisor non-zero. The toggle fires when the crossing
                // lies to the right of px.
                if (((capacityContour[ii].Y > py) != (capacityContour[jj].Y > py)) &&
                    (px < (capacityContour[jj].X - capacityContour[ii].X) * (py - capacityContour[ii].Y) /
                           (capacityContour[jj].Y - capacityContour[ii].Y) + capacityContour[ii].X))
                {
                    inside = !inside;
                }
            }

            // With no moment, the point sits at the contour origin, so containment is decided only
            // by 0 <= Pu_kN <= phiPnMax.
            if (Math.Abs(Mu_design) < 1e-6 && Math.Abs(Muy_design) < 1e-6)
            {
                inside = (Pu_kN <= phiPnMax) && (Pu_kN >= 0);
            }

            // Utilization is measured along a ray from the origin through the load. The load's
            // length is divided by the distance to the contour along that ray.
            double loadMag = Math.Sqrt(Mu_design * Mu_design + Muy_design * Muy_design);
            double boundaryDist = 0.0;

            if (loadMag > 1e-6)
            {
                double unitX = Mu_design / loadMag;
                double unitY = Muy_design / loadMag;

                // Intersects the ray t·(unitX, unitY) with each edge P1 + s·(ex, ey), again
                // pairing each vertex with the one before it.
                for (int i = 0, j = pn_pts - 1; i < pn_pts; j = i++)
                {
                    double x1 = capacityContour[j].X, y1 = capacityContour[j].Y;
                    double x2 = capacityContour[i].X, y2 = capacityContour[i].Y;

                    double ex = x2 - x1, ey = y2 - y1;
                    // A zero cross product means the ray and the edge are parallel and cannot meet
                    // at a single point.
                    double denom = unitX * ey - unitY * ex;
                    if (Math.Abs(denom) < 1e-12) continue;

                    // Both parameters come from solving the 2x2 system with Cramer's rule. Because
                    // the direction is a unit vector, t is the actual distance from the origin.
                    double t = (x1 * ey - y1 * ex) / denom;
                    double s = (x1 * unitY - y1 * unitX) / denom;

                    // Only hits ahead of the origin and within the edge count. The largest such
                    // distance is kept, so a non-convex contour yields its outermost crossing.
                    if (t > 0 && s >= 0.0 && s <= 1.0)
                    {
                        double currentDist = t;
                        if (currentDist > boundaryDist) boundaryDist = currentDist;
                    }
                }

                if (boundaryDist > 1e-6)
                {
                    // For Mu=30 and Muy=40, loadMag is 50. A boundary hit at t=100 then gives a
                    // utilization of 0.5.
                    biaxialUtilization = loadMag / boundaryDist;
                }
                else
                {
                    // No edge was hit along the load direction, so the failing marker value is
                    // used.
                    biaxialUtilization = 99.9;
                }
            }
            else
            {
                // A pure axial load has no moment direction and gets zero moment utilization.
                biaxialUtilization = 0.0;
            }

            // The reinforcement ratio must lie between 1% and 8%, inclusive.
            bool rhoOK = (rho >= 0.01 && rho <= 0.08);
            // The containment test, the axial cap, the ratio range and the tie and shear flags set
            // elsewhere must all hold together.
            biaxialAdequate = inside && (Pu_kN <= phiPnMax) && rhoOK
                              && tieSpacingOK && shearOKX && shearOKY;
        }

        /// <summary>
        /// Plots pmCurve, with X as moment and Y as axial load, inside fixed margins. It overlays
        /// the phiPnMax cap and the design point.
        /// </summary>
        private void PnlPMDiagram_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Color.White);
            int w = pnlPMDiagram.Width, h = pnlPMDiagram.Height;

            // With fewer than two curve points there is no line to draw, so a hint message is
            // shown instead.
            if (!calculationValid || pmCurve.Count < 2)
            {
                using (Font msgFont = new Font("Segoe UI", 10f))
                using (SolidBrush msgBrush = new SolidBrush(NeutralGray))
                    g.DrawString("Enter valid parameters to see P-M diagram", msgFont, msgBrush, 20, h / 2 - 10);
                return;
            }

            int marginL = 70, marginR = 30, marginT = 30, marginB = 50;
            int plotW = w - marginL - marginR, plotH = h - marginT - marginB;
            // Panels too small for a usable plot area are left blank after clearing.
            if (plotW < 50 || plotH < 50) return;

            // Axis extents get 15% headroom. The top is limited to 1.1·phiPnMax so points far
            // above the cap do not squash the drawn part.
            float maxMn = pmCurve.Max(p => p.X) * 1.15f;
            float maxPn = Math.Min(pmCurve.Max(p => p.Y), (float)phiPnMax * 1.10f) * 1.15f;
            float minPn = pmCurve.Min(p => p.Y);
            // The Pn axis always includes zero, and a negative minimum is extended by 15% too.
            if (minPn > 0) minPn = 0;
            minPn *= 1.15f;
            if (maxMn < 1) maxMn = 1;
            float pnRange = maxPn - minPn;
            // Range floors of 1 keep the mapping below from dividing by zero.
            if (pnRange < 1) pnRange = 1;

            // Maps moment and axial values to panel pixels, with Pn increasing upward. For
            // marginT=30, plotH=300, minPn=-500, pnRange=2000 and pn=500, (500+500)/2000=0.5, so
            // sy=30+0.5·300=180.
            Func<float, float, PointF> toScreen = (mn, pn) =>
            {
                float sx = marginL + (mn / maxMn) * plotW;
                float sy = marginT + (1 - (pn - minPn) / pnRange) * plotH;
                return new PointF(sx, sy);
            };

            using (Pen gridPen = new Pen(Color.FromArgb(230, 230, 230), 1f))
            using (Font labelFont = new Font("Segoe UI", 7.5f))
            using (SolidBrush labelBrush = new SolidBrush(NeutralGray))
            {
                gridPen.DashStyle = DashStyle.Dot;
                // Five moment divisions and six axial divisions, each labelled with whole-number
                // values.
                int xDivs = 5, yDivs = 6;
                for (int i = 0; i <= xDivs; i++)
                {
                    float val = maxMn * i / xDivs;
                    PointF sp = toScreen(val, minPn);
                    PointF sp2 = toScreen(val, maxPn);
                    g.DrawLine(gridPen, sp.X, marginT, sp.X, marginT + plotH);
                    g.DrawString(val.ToString("F0"), labelFont, labelBrush, sp.X - 15, marginT + plotH + 5);
                }
                for (int i = 0; i <= yDivs; i++)
                {
                    float val = minPn + pnRange * i / yDivs;
                    PointF sp = toScreen(0, val);
                    g.DrawLine(gridPen, marginL, sp.Y, marginL + plotW, sp.Y);
                    g.DrawString(val.ToString("F0"), labelFont, labelBrush, 5, sp.Y - 7);
                }
            }

            using (Pen axisPen = new Pen(Color.FromArgb(100, 100, 100), 1.5f))
            {
                PointF origin = toScreen(0, 0);
                // The Pn=0 line is drawn only when it falls inside the plot area. The Mn=0 axis is
                // always the left edge.
                if (origin.Y >= marginT && origin.Y <= marginT + plotH)
                    g.DrawLine(axisPen, marginL, origin.Y, marginL + plotW, origin.Y);
                g.DrawLine(axisPen, marginL, marginT, marginL, marginT + plotH);
            }

            // Curve points more than 5% above phiPnMax are dropped. The rest are clamped to
            // phiPnMax, so the curve flattens at the cap line.
            PointF[] screenPts = pmCurve
                .Where(p => p.Y <= phiPnMax * 1.05f)
                .Select(p => toScreen(p.X, Math.Min(p.Y, (float)phiPnMax)))
                .ToArray();

            if (screenPts.Length > 1)
            {
                using (Pen curvePen = new Pen(AccentBlue, 2.5f))
                    g.DrawLines(curvePen, screenPts);

                // The shading polygon is closed with a point on the Mn=0 axis. Its Pn is the last
                // kept point's unclamped value when the curve ends below the top margin, and 0
                // otherwise.
                List<PointF> fillArea = new List<PointF>(screenPts);
                fillArea.Add(toScreen(0, screenPts.Last().Y > marginT
                    ? pmCurve.Where(p => p.Y <= (float)phiPnMax * 1.05f).Last().Y : 0));

                using (SolidBrush fillBrush = new SolidBrush(Color.FromArgb(30, AccentBlue)))
                {
                    if (fillArea.Count > 2)
                    {
                        // A fill failure is swallowed so the rest of the diagram still paints.
                        try { g.FillPolygon(fillBrush, fillArea.ToArray()); }
                        catch { /* degenerate polygon — skip fill */ }
                    }
                }
            }

            // Dashed line across the full moment width at the factored axial cap.
            PointF capLeft = toScreen(0, (float)phiPnMax);
            PointF capRight = toScreen(maxMn, (float)phiPnMax);
            using (Pen capPen = new Pen(DangerRed, 1.5f))
            {
                capPen.DashStyle = DashStyle.Dash;
                g.DrawLine(capPen, capLeft, capRight);
            }
            using (Font capLabelFont = new Font("Segoe UI", 7f))
            using (SolidBrush capBrush = new SolidBrush(DangerRed))
            {
                g.DrawString($"PhiPn(max)={phiPnMax:F0} kN", capLabelFont, capBrush, capLeft.X + 5, capLeft.Y - 15);
            }

            PointF designPt = toScreen((float)Mu_design, (float)Pu_kN);
            // This point's colour follows isAdequate, not the biaxial result used in the 3D view.
            Color ptColor = isAdequate ? SuccessGreen : DangerRed;
            using (SolidBrush ptBrush = new SolidBrush(ptColor))
            {
                g.FillEllipse(ptBrush, designPt.X - 6, designPt.Y - 6, 12, 12);
                g.DrawEllipse(Pens.White, designPt.X - 6, designPt.Y - 6, 12, 12);
            }
            using (Font ptLabelFont = new Font("Segoe UI Semibold", 7.5f))
            using (SolidBrush ptLabelBrush = new SolidBrush(ptColor))
            {
                string lbl = $"({Mu_design:F1}, {Pu_kN:F0})";
                g.DrawString(lbl, ptLabelFont, ptLabelBrush, designPt.X + 10, designPt.Y - 8);
            }

            using (Font axisLabelFont = new Font("Segoe UI Semibold", 8.5f))
            using (SolidBrush axisLabelBrush = new SolidBrush(TextDark))
            {
                g.DrawString("Phi*Mn (kN-m)", axisLabelFont, axisLabelBrush, marginL + plotW / 2 - 40, marginT + plotH + 28);
                // The rotation for the vertical axis label is undone by Restore, so later drawing
                // is not rotated.
                GraphicsState state = g.Save();
                g.TranslateTransform(14, marginT + plotH / 2 + 30);
                g.RotateTransform(-90);
                g.DrawString("Phi*Pn (kN)", axisLabelFont, axisLabelBrush, 0, 0);
                g.Restore(state);
            }
        }

        /// <summary>
        /// Draws the section to scale with its cover inset, tie legs, bars and dimension lines.
        /// Sizes come from b_mm, h_mm, cover_mm and the bar diameters.
        /// </summary>
        private void PnlCrossSection_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Color.White);
            int w = pnlCrossSection.Width, h = pnlCrossSection.Height;

            if (!calculationValid)
            {
                using (Font msgFont = new Font("Segoe UI", 10f))
                using (SolidBrush msgBrush = new SolidBrush(NeutralGray))
                    g.DrawString("Enter valid parameters to see cross-section", msgFont, msgBrush, 20, h / 2 - 10);
                return;
            }

            int margin = 50;
            int availW = w - 2 * margin, availH = h - 2 * margin;
            if (availW < 40 || availH < 40) return;

            // One scale is used for both axes, so the section keeps its aspect ratio. For
            // availW=300, availH=200, b=400 and h=600, the scales are 0.75 and 0.333, so 0.333 is
            // used and the section is 133×200 px.
            double scaleX = availW / b_mm, scaleY = availH / h_mm;
            double scale = Math.Min(scaleX, scaleY);

            float secW = (float)(b_mm * scale);
            float secH = (float)(h_mm * scale);
            // Centres the scaled section in the space left free in each direction.
            float secX = (float)(margin + (availW - secW) / 2);
            float secY = (float)(margin + (availH - secH) / 2);
            RectangleF secRect = new RectangleF(secX, secY, secW, secH);

            using (SolidBrush fillBrush = new SolidBrush(Color.FromArgb(230, 230, 230)))
                g.FillRectangle(fillBrush, secRect);
            using (Pen outlinePen = new Pen(Color.FromArgb(100, 100, 100), 2f))
                g.DrawRectangle(outlinePen, secRect.X, secRect.Y, secRect.Width, secRect.Height);

            // The tie outline is inset from every face by the cover, and is skipped when the cover
            // consumes the whole section.
            float coverScrX = (float)(secX + cover_mm * scale);
            float coverScrY = (float)(secY + cover_mm * scale);
            float innerW = (float)(secW - 2 * cover_mm * scale);
            float innerH = (float)(secH - 2 * cover_mm * scale);
            if (innerW > 0 && innerH > 0)
            {
                // Tie pen width follows the scaled bar diameter but stays between 1.5 and 6
                // pixels.
                float tiePen = Math.Max(1.5f, (float)(tieBarDia * scale));
                if (tiePen > 6f) tiePen = 6f;

                using (Pen tiePen2 = new Pen(DangerRed, tiePen))
                {
                    g.DrawRectangle(tiePen2, coverScrX, coverScrY, innerW, innerH);
                    // The outer rectangle already supplies two legs, so only the interior ones are
                    // drawn. With tieLegsX=4, vertical lines fall at 1/3 and 2/3 of the inner
                    // width.
                    for (int i = 1; i < tieLegsX - 1; i++)
                    {
                        float xx = (float)(coverScrX + i * innerW / (tieLegsX - 1));
                        g.DrawLine(tiePen2, xx, coverScrY, xx, coverScrY + innerH);
                    }
                    // tieLegsY controls the horizontal legs in the same way.
                    for (int i = 1; i < tieLegsY - 1; i++)
                    {
                        float yy = (float)(coverScrY + i * innerH / (tieLegsY - 1));
                        g.DrawLine(tiePen2, coverScrX, yy, coverScrX + innerW, yy);
                    }
                }
            }

            // Bar radius is clamped to 3–12 px so bars stay visible and do not overlap when drawn.
            double barR = mainBarDia / 2.0 * scale;
            if (barR < 3) barR = 3;
            if (barR > 12) barR = 12;

            using (SolidBrush barBrush = new SolidBrush(SuccessGreen))
            using (Pen barPen = new Pen(Color.FromArgb(16, 124, 56), 1f))
            {
                foreach (PointF pt in barPositions)
                {
                    // barPositions are read as millimetres from the section's top-left corner.
                    float sx = (float)(secX + pt.X * scale);
                    float sy = (float)(secY + pt.Y * scale);
                    g.FillEllipse(barBrush, sx - (float)barR, sy - (float)barR, (float)(2 * barR), (float)(2 * barR));
                    g.DrawEllipse(barPen, sx - (float)barR, sy - (float)barR, (float)(2 * barR), (float)(2 * barR));
                }
            }

            using (Font dimFont = new Font("Segoe UI", 16f))
            using (SolidBrush dimBrush = new SolidBrush(TextDark))
            using (Pen dimPen = new Pen(TextDark, 1f))
            {
                float dimY = (float)(secY + secH + 15);
                g.DrawLine(dimPen, secX, dimY, (float)(secX + secW), dimY);
                g.DrawLine(dimPen, secX, dimY - 4, secX, dimY + 4);
                g.DrawLine(dimPen, (float)(secX + secW), dimY - 4, (float)(secX + secW), dimY + 4);
                string bStr = $"b = {b_mm:F0} mm";
                SizeF bSize = g.MeasureString(bStr, dimFont);
                g.DrawString(bStr, dimFont, dimBrush, (float)(secX + secW / 2 - bSize.Width / 2), dimY + 3);

                float dimX = (float)(secX - 15);
                g.DrawLine(dimPen, dimX, secY, dimX, (float)(secY + secH));
                g.DrawLine(dimPen, dimX - 4, secY, dimX + 4, secY);
                g.DrawLine(dimPen, dimX - 4, (float)(secY + secH), dimX + 4, (float)(secY + secH));
                GraphicsState st = g.Save();
                string hStr = $"h = {h_mm:F0} mm";
                SizeF hSize = g.MeasureString(hStr, dimFont);
                // After the -90° rotation, text runs upward from the origin. Offsetting by half
                // the text width centres the label on the height line.
                g.TranslateTransform(dimX - 10, (float)(secY + secH / 2 + hSize.Width / 2));
                g.RotateTransform(-90);
                g.DrawString(hStr, dimFont, dimBrush, 0, 0);
                g.Restore(st);

                string cvrStr = $"cc = {cover_mm:F0} mm";
                g.DrawString(cvrStr, dimFont, dimBrush, (float)(secX + secW + 8), (float)(secY + 5));
            }
        }

        /// <summary>
        /// Orthographic view of the interaction surface. It shows meridian lines, nine Pn contour
        /// rings, the capacity ring at Pu_kN and the load point, using the current azimuth and
        /// elevation in degrees.
        /// </summary>
        private void Pnl3DDiagram_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Color.White);
            int w = pnl3DDiagram.Width, h = pnl3DDiagram.Height;

            if (!calculationValid || surfacePoints == null)
            {
                using (Font msgFont = new Font("Segoe UI", 10f))
                using (SolidBrush msgBrush = new SolidBrush(NeutralGray))
                    g.DrawString("Enter valid parameters to see 3D interaction surface", msgFont, msgBrush, 20, h / 2 - 10);
                return;
            }

            double az = rotationAzimuth * Math.PI / 180;
            double el = rotationElevation * Math.PI / 180;
            double cosA = Math.Cos(az), sinA = Math.Sin(az);
            double cosE = Math.Cos(el), sinE = Math.Sin(el);

            // maxAbsM starts at 1 and the Pn bounds start at 0, so the extents never collapse and
            // always include zero axial load.
            double maxAbsM = 1, maxPn = 0, minPn = 0;
            for (int i = 0; i < numSurfAngles; i++)
            {
                for (int j = 0; j < numSurfCPoints; j++)
                {
                    Point3D p = surfacePoints[i, j];
                    maxAbsM = Math.Max(maxAbsM, Math.Max(Math.Abs(p.Mnx), Math.Abs(p.Mny)));
                    maxPn = Math.Max(maxPn, p.Pn);
                    minPn = Math.Min(minPn, p.Pn);
                }
            }
            // Pn is centred on the middle of its range and scaled to ±1, like the moments.
            double pnMid = (maxPn + minPn) / 2;
            double pnHalf = (maxPn - minPn) / 2;
            if (pnHalf < 1) pnHalf = 1;

            // The unit cube maps to about a third of the smaller panel side from the centre.
            double scale = Math.Min(w, h) * 0.34;
            double cx = w / 2.0, cy = h / 2.0;

            // Normalises a surface point, rotates it about the Pn axis, then tilts it by
            // elevation. Depth is discarded and screen Y is flipped so Pn rises upward.
            Func<double, double, double, PointF> Project = (mnx, mny, pn) =>
            {
                double x1 = mnx / maxAbsM, y1 = mny / maxAbsM, z1 = (pn - pnMid) / pnHalf;
                // Azimuth rotation in the moment plane. x2 stays horizontal on screen and z2
                // becomes depth.
                double x2 = cosA * x1 - sinA * y1;
                double z2 = sinA * x1 + cosA * y1;
                double x3 = x2;
                // Elevation mixes Pn with depth. At az=0 and el=0, y3 equals the normalised Pn and
                // the Mny axis points straight into the screen.
                double y3 = cosE * z1 - sinE * z2;
                return new PointF((float)(cx + x3 * scale), (float)(cy - y3 * scale));
            };

            using (Pen axisPen = new Pen(Color.FromArgb(180, 180, 180), 1.2f))
            using (Font axisFont = new Font("Segoe UI Semibold", 7.5f))
            using (SolidBrush axisBrush = new SolidBrush(TextDark))
            {
                // Axes start at Pn=0, not at the centre of the Pn range, and reach 90% of the
                // moment extent and 95% of maxPn.
                PointF o = Project(0, 0, 0);
                PointF ax = Project(maxAbsM * 0.9, 0, 0);
                PointF ay = Project(0, maxAbsM * 0.9, 0);
                PointF az2 = Project(0, 0, maxPn * 0.95);
                g.DrawLine(axisPen, o, ax); g.DrawString("Mnx", axisFont, axisBrush, ax.X + 2, ax.Y - 6);
                g.DrawLine(axisPen, o, ay); g.DrawString("Mny", axisFont, axisBrush, ay.X + 2, ay.Y - 6);
                g.DrawLine(axisPen, o, az2); g.DrawString("Pn", axisFont, axisBrush, az2.X + 4, az2.Y - 4);
            }

            using (Pen surfPen = new Pen(Color.FromArgb(70, AccentBlue), 0.8f))
            {
                // Each meridian is drawn as a polyline along its consecutive points.
                for (int i = 0; i < numSurfAngles; i++)
                    for (int j = 0; j < numSurfCPoints - 1; j++)
                    {
                        Point3D p1 = surfacePoints[i, j], p2 = surfacePoints[i, j + 1];
                        PointF s1 = Project(p1.Mnx, p1.Mny, p1.Pn);
                        PointF s2 = Project(p2.Mnx, p2.Mny, p2.Pn);
                        g.DrawLine(surfPen, s1, s2);
                    }
            }

            using (Pen contourPen = new Pen(Color.FromArgb(100, 80, 80, 200), 0.6f))
            {
                // c runs from 0 to 8, giving nine evenly spaced levels that include both Pn
                // extremes.
                int nContours = 8;
                for (int c = 0; c <= nContours; c++)
                {
                    double targetPn = minPn + (maxPn - minPn) * c / nContours;
                    List<PointF> contourPts = new List<PointF>();
                    for (int i = 0; i < numSurfAngles; i++)
                        for (int j = 0; j < numSurfCPoints - 1; j++)
                        {
                            double pn1 = surfacePoints[i, j].Pn, pn2 = surfacePoints[i, j + 1].Pn;
                            if ((pn1 >= targetPn && pn2 <= targetPn) || (pn1 <= targetPn && pn2 >= targetPn))
                            {
                                double dpn = pn2 - pn1;
                                if (Math.Abs(dpn) < 1e-9) continue;
                                double t = (targetPn - pn1) / dpn;
                                double mnx = surfacePoints[i, j].Mnx + t * (surfacePoints[i, j + 1].Mnx - surfacePoints[i, j].Mnx);
                                double mny = surfacePoints[i, j].Mny + t * (surfacePoints[i, j + 1].Mny - surfacePoints[i, j].Mny);
                                contourPts.Add(Project(mnx, mny, targetPn));
                                // Only the first crossing on each meridian is used. The ring joins
                                // these points in angle order and closes back to its first point.
                                break;
                            }
                        }
                    if (contourPts.Count > 2)
                    {
                        contourPts.Add(contourPts[0]);
                        g.DrawLines(contourPen, contourPts.ToArray());
                    }
                }
            }

            // The green ring uses the first crossing per meridian, while CheckBiaxialCapacity
            // keeps the farthest. The two can therefore differ where a meridian crosses Pu more
            // than once.
            List<PointF> capacityContour = new List<PointF>();
            for (int i = 0; i < numSurfAngles; i++)
            {
                for (int j = 0; j < numSurfCPoints - 1; j++)
                {
                    double pn1 = surfacePoints[i, j].Pn, pn2 = surfacePoints[i, j + 1].Pn;
                    if ((pn1 >= Pu_kN && pn2 <= Pu_kN) || (pn1 <= Pu_kN && pn2 >= Pu_kN))
                    {
                        double dpn = pn2 - pn1;
                        if (Math.Abs(dpn) < 1e-9) continue;
                        double t = (Pu_kN - pn1) / dpn;
                        double mnx = surfacePoints[i, j].Mnx + t * (surfacePoints[i, j + 1].Mnx - surfacePoints[i, j].Mnx);
                        double mny = surfacePoints[i, j].Mny + t * (surfacePoints[i, j + 1].Mny - surfacePoints[i, j].Mny);
                        capacityContour.Add(Project(mnx, mny, Pu_kN));
                        break;
                    }
                }
            }

            if (capacityContour.Count > 2)
            {
                capacityContour.Add(capacityContour[0]);
                using (Pen capPen = new Pen(Color.FromArgb(200, SuccessGreen), 2f))
                    g.DrawLines(capPen, capacityContour.ToArray());
            }

            PointF loadPt = Project(Mu_design, Muy_design, Pu_kN);
            // The colour reflects biaxialAdequate, so it shows the last CheckBiaxialCapacity
            // result.
            Color loadClr = biaxialAdequate ? SuccessGreen : DangerRed;
            using (SolidBrush loadDot = new SolidBrush(loadClr))
            {
                g.FillEllipse(loadDot, loadPt.X - 6, loadPt.Y - 6, 12, 12);
                g.DrawEllipse(Pens.White, loadPt.X - 6, loadPt.Y - 6, 12, 12);
            }
            using (Font loadFont = new Font("Segoe UI Semibold", 7f))
            using (SolidBrush loadBrush = new SolidBrush(loadClr))
                g.DrawString($"Pu={Pu_kN:F0}", loadFont, loadBrush, loadPt.X + 9, loadPt.Y - 8);

            using (Font hintFont = new Font("Segoe UI", 7.5f))
            using (SolidBrush hintBrush = new SolidBrush(NeutralGray))
                g.DrawString("Drag to rotate | Green contour = capacity at Pu", hintFont, hintBrush, 5, h - 16);
        }

        /// <summary>
        /// A left-button press starts a rotation drag from the current cursor position.
        /// </summary>
        private void Pnl3D_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isDragging3D = true;
                lastMousePos = e.Location;
            }
        }

        private void Pnl3D_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging3D)
            {
                float dx = e.X - lastMousePos.X;
                float dy = e.Y - lastMousePos.Y;
                // Half a degree of rotation per pixel dragged: horizontal movement changes azimuth
                // and vertical movement changes elevation.
                rotationAzimuth += dx * 0.5f;
                rotationElevation += dy * 0.5f;
                // Elevation is held within ±89° so the view never turns fully edge-on to the Pn
                // axis or flips over.
                rotationElevation = Math.Max(-89, Math.Min(89, rotationElevation));
                lastMousePos = e.Location;
                // Storing the new position makes each move apply only the latest step. Invalidate
                // queues a repaint with the new angles.
                pnl3DDiagram.Invalidate();
            }
        }

        /// <summary>
        /// Any button release ends the drag, so later moves no longer rotate the view.
        /// </summary>
        private void Pnl3D_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging3D = false;
        }
    }
}
