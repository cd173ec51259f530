/*
 * Produces the images and PDF building blocks for a column design report. Each renderer draws into
 * an in-memory bitmap and returns it as PNG bytes: a snapshot of an on-screen panel, a 2D axial
 * load–moment (P-M) interaction diagram, a rotated 3D view of the biaxial capacity surface, and a
 * dimensioned cross-section. The three high-res renderers scale line widths, fonts and margins by
 * width/340, so the same layout stays in proportion at any output size. They read the form's
 * calculation results without changing them. When calculationValid is false or their data is
 * empty, they return a gray message image instead. The QuestPDF helpers style section titles and
 * two-cell label/value rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace torteZa
{
    public partial class ColumnDesign : Form
    {
        #region High-Quality Plot Rendering
        /// <summary>
        /// Snapshots the panel as it currently appears, including child controls. A panel with zero
        /// or negative size falls back to 400×300, because a Bitmap cannot be created with a zero
        /// dimension.
        /// </summary>
        private byte[] CapturePanel(Panel panel)
        {
            int w = panel.Width > 0 ? panel.Width : 400;
            int h = panel.Height > 0 ? panel.Height : 300;
            using (var bmp = new Bitmap(w, h))
            {
                panel.DrawToBitmap(bmp, new Rectangle(0, 0, w, h));
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    // ToArray copies the PNG bytes out, so the array stays valid after the stream
                    // and bitmap are disposed.
                    return ms.ToArray();
                }
            }
        }
        /// <summary>
        /// Plots pmCurve, whose points hold φMn in X and φPn in Y. Above phiPnMax the curve is
        /// flattened onto the cap line, and the design demand is marked as a colored dot.
        /// </summary>
        private byte[] RenderPMDiagramHighRes(int width, int height)
        {
            using var bmp = new Bitmap(width, height);
            using var g = Graphics.FromImage(bmp);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.Clear(Color.White);
            // DrawLines needs at least two points, so a curve with fewer points gets the
            // placeholder image.
            if (!calculationValid || pmCurve.Count < 2)
            {
                using (var f = new Font("Segoe UI", 14f)) using (var b = new SolidBrush(NeutralGray))
                    g.DrawString("No valid P-M data", f, b, 20, height / 2 - 10);
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    return ms.ToArray();
                }
            }
            int w = width, h = height;
            // Sizes are designed for a 340 px wide image. At width 1020, sc = 3, which gives
            // margins of 210, 90, 90 and 150 px.
            float sc = width / 340f;
            int mL = (int)(70 * sc), mR = (int)(30 * sc), mT = (int)(30 * sc), mB = (int)(50 * sc);
            int plotW = w - mL - mR, plotH = h - mT - mB;
            float maxMn = pmCurve.Max(p => p.X) * 1.15f;
            // The top of the plot is limited to 10% above the φPn cap before the 15% headroom is
            // added. With phiPnMax = 2000 and a curve peak of 2600, maxPn = min(2600, 2200) × 1.15
            // = 2530.
            float maxPn = Math.Min(pmCurve.Max(p => p.Y), (float)phiPnMax * 1.10f) * 1.15f;
            float minPn = pmCurve.Min(p => p.Y);
            // Forcing minPn to zero or below keeps the Pn = 0 axis inside the plot. Tension values
            // get the same 15% margin.
            if (minPn > 0) minPn = 0;
            minPn *= 1.15f;
            // Both floors stop toScreen from dividing by zero when the curve is degenerate.
            if (maxMn < 1f) maxMn = 1f;
            float pnRange = maxPn - minPn; if (pnRange < 1f) pnRange = 1f;
            // Maps (φMn, φPn) to pixels with Pn increasing upward. Pn = minPn lands on the bottom
            // edge (mT + plotH), and Pn = maxPn lands on mT.
            Func<float, float, PointF> toScreen = (mn, pn) =>
            {
                float x = mL + (mn / maxMn) * plotW;
                float y = mT + (1f - (pn - minPn) / pnRange) * plotH;
                return new PointF(x, y);
            };
            using (var gridPen = new Pen(Color.FromArgb(230, 230, 230), 1.5f * sc))
            using (var axisFont = new Font("Segoe UI", 9f * sc))
            using (var axisBrush = new SolidBrush(NeutralGray))
            {
                gridPen.DashStyle = DashStyle.Dot;
                int xTicks = 5, yTicks = 6;
                // Five equal moment intervals give six vertical grid lines. Labels are rounded to
                // whole numbers and sit under the plot.
                for (int i = 0; i <= xTicks; i++)
                {
                    float val = maxMn * i / xTicks;
                    var pt = toScreen(val, minPn);
                    g.DrawLine(gridPen, pt.X, mT, pt.X, mT + plotH);
                    g.DrawString(val.ToString("F0"), axisFont, axisBrush, pt.X - 18 * sc, mT + plotH + 6 * sc);
                }
                for (int i = 0; i <= yTicks; i++)
                {
                    float val = minPn + pnRange * i / yTicks;
                    var pt = toScreen(0, val);
                    g.DrawLine(gridPen, mL, pt.Y, mL + plotW, pt.Y);
                    g.DrawString(val.ToString("F0"), axisFont, axisBrush, 5 * sc, pt.Y - 8 * sc);
                }
            }
            using (var axisPen = new Pen(Color.FromArgb(100, 100, 100), 2f * sc))
            {
                var origin = toScreen(0, 0);
                // The horizontal zero axis is drawn only if Pn = 0 falls between the top and
                // bottom margins.
                if (origin.Y >= mT && origin.Y <= mT + plotH) g.DrawLine(axisPen, mL, origin.Y, mL + plotW, origin.Y);
                g.DrawLine(axisPen, mL, mT, mL, mT + plotH);
            }
            // Points up to 5% above phiPnMax are kept and then capped to phiPnMax in the next
            // step. This turns the top of the curve into a flat plateau at the cap instead of
            // cutting it off abruptly.
            var clipped = pmCurve.Where(p => p.Y <= phiPnMax * 1.05f).ToArray();
            if (clipped.Length > 1)
            {
                var pts = clipped.Select(p => toScreen(p.X, Math.Min(p.Y, (float)phiPnMax))).ToArray();
                using (var curvePen = new Pen(AccentBlue, 3.5f * sc)) g.DrawLines(curvePen, pts);
                var fillPts = new List<PointF>(pts);
                // Closes the fill polygon back onto the Mn = 0 axis. It uses the raw Pn of the
                // last kept curve point, or 0 when that point's screen y is at or above the top
                // margin.
                fillPts.Add(toScreen(0, pts.Last().Y > mT ? pmCurve.Where(p => p.Y <= (float)phiPnMax * 1.05f).Last().Y : 0));
                using (var fillBrush = new SolidBrush(Color.FromArgb(40, AccentBlue)))
                    if (fillPts.Count > 2) try { g.FillPolygon(fillBrush, fillPts.ToArray()); } catch { }
            }
            // Dashed red line across the full plot width at the φPn(max) cap, with its value
            // printed just above the left end.
            var phiL = toScreen(0, (float)phiPnMax);
            var phiR = toScreen(maxMn, (float)phiPnMax);
            using (var phiPen = new Pen(DangerRed, 2f * sc) { DashStyle = DashStyle.Dash })
                g.DrawLine(phiPen, phiL, phiR);
            using (var f = new Font("Segoe UI", 9f * sc))
            using (var b = new SolidBrush(DangerRed))
                g.DrawString($"φPn(max)={phiPnMax:F0} kN", f, b, phiL.X + 6 * sc, phiL.Y - 18 * sc);
            // The demand point is placed at (Mu_design, Pu_kN). It is green or red depending on
            // isAdequate and gets a white outline so it stands out over the curve fill.
            var demand = toScreen((float)Mu_design, (float)Pu_kN);
            Color demColor = isAdequate ? SuccessGreen : DangerRed;
            float dr = 8 * sc;
            using (var db = new SolidBrush(demColor)) { g.FillEllipse(db, demand.X - dr, demand.Y - dr, dr * 2, dr * 2); using (var op = new Pen(Color.White, 2f * sc)) g.DrawEllipse(op, demand.X - dr, demand.Y - dr, dr * 2, dr * 2); }
            using (var f = new Font("Segoe UI Semibold", 9f * sc))
            using (var b = new SolidBrush(demColor))
            {
                string label = $"({Mu_design:F1}, {Pu_kN:F0})";
                g.DrawString(label, f, b, demand.X + 12 * sc, demand.Y - 10 * sc);
            }
            using (var titleFont = new Font("Segoe UI Semibold", 10f * sc))
            using (var axBrush = new SolidBrush(TextDark))
            {
                g.DrawString("φMn (kN-m)", titleFont, axBrush, mL + plotW / 2 - 45 * sc, mT + plotH + 30 * sc);
                // Saving and restoring the graphics state keeps the −90° rotation for the vertical
                // axis title from affecting anything drawn afterwards.
                var state = g.Save();
                g.TranslateTransform(16 * sc, mT + plotH / 2 + 35 * sc);
                g.RotateTransform(-90);
                g.DrawString("φPn (kN)", titleFont, axBrush, 0, 0);
                g.Restore(state);
            }
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Treats surfacePoints as a grid indexed by neutral-axis angle and point along that angle,
        /// each point holding Mnx, Mny and Pn. It projects the grid using rotationAzimuth and
        /// rotationElevation, then draws meridians, horizontal load contours, the contour at Pu_kN
        /// and the demand point.
        /// </summary>
        private byte[] Render3DDiagramHighRes(int width, int height)
        {
            using var bmp = new Bitmap(width, height);
            using var g = Graphics.FromImage(bmp);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.Clear(Color.White);
            // Only null is checked here. The loops rely on numSurfAngles and numSurfCPoints
            // matching the array's dimensions.
            if (!calculationValid || surfacePoints == null)
            {
                using (var f = new Font("Segoe UI", 14f)) using (var b = new SolidBrush(NeutralGray))
                    g.DrawString("No valid 3D surface data", f, b, 20, height / 2 - 10);
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    return ms.ToArray();
                }
            }
            int w = width, h = height;
            float sc = width / 340f;
            double p = rotationAzimuth * Math.PI / 180.0, r = rotationElevation * Math.PI / 180.0;
            double cosA = Math.Cos(p), sinA = Math.Sin(p), cosE = Math.Cos(r), sinE = Math.Sin(r);
            // maxAbsM starts at 1 so the normalization never divides by zero. Starting minPn and
            // maxPn at 0 keeps zero inside the load range.
            double maxAbsM = 1.0, maxPn = 0.0, minPn = 0.0;
            for (int a = 0; a < numSurfAngles; a++) for (int i = 0; i < numSurfCPoints; i++)
                { var pt = surfacePoints[a, i]; maxAbsM = Math.Max(maxAbsM, Math.Max(Math.Abs(pt.Mnx), Math.Abs(pt.Mny))); maxPn = Math.Max(maxPn, pt.Pn); minPn = Math.Min(minPn, pt.Pn); }
            // These values map Pn onto −1..1. With maxPn = 3000 and minPn = −1000, pnMid = 1000
            // and pnHalf = 2000, so Pn = 3000 maps to 1.
            double pnMid = (maxPn + minPn) / 2.0, pnHalf = (maxPn - minPn) / 2.0;
            if (pnHalf < 1) pnHalf = 1;
            // A normalized extent of ±1 spans 68% of the smaller image side. Corners rotated by
            // the azimuth reach about √2 times that.
            double scale = Math.Min(w, h) * 0.34;
            double cx = w / 2.0, cy = h / 2.0;
            // Spins the moment plane by the azimuth, then tilts it toward the viewer by the
            // elevation, and flips y for the screen. With both angles at 0, a point lands at (nx,
            // nz) around the image center.
            Func<double, double, double, PointF> proj = (mnx, mny, pn) =>
            {
                double nx = mnx / maxAbsM, ny_ = mny / maxAbsM, nz = (pn - pnMid) / pnHalf;
                double rx = cosA * nx - sinA * ny_, ry = sinA * nx + cosA * ny_;
                double sx = rx, sy = cosE * nz - sinE * ry;
                return new PointF((float)(cx + sx * scale), (float)(cy - sy * scale));
            };
            using (var arrowPen = new Pen(Color.FromArgb(180, 180, 180), 1.8f * sc))
            using (var lblFont = new Font("Segoe UI Semibold", 9f * sc))
            using (var lblBrush = new SolidBrush(TextDark))
            {
                // The axis arrows start at true Mn = 0, Pn = 0. That point sits below the image
                // center whenever pnMid is positive.
                var o = proj(0, 0, 0);
                var ex = proj(maxAbsM * 0.9, 0, 0);
                var ey = proj(0, maxAbsM * 0.9, 0);
                var ez = proj(0, 0, maxPn * 0.95);
                g.DrawLine(arrowPen, o, ex); g.DrawString("Mnx", lblFont, lblBrush, ex.X + 3 * sc, ex.Y - 8 * sc);
                g.DrawLine(arrowPen, o, ey); g.DrawString("Mny", lblFont, lblBrush, ey.X + 3 * sc, ey.Y - 8 * sc);
                g.DrawLine(arrowPen, o, ez); g.DrawString("Pn", lblFont, lblBrush, ez.X + 5 * sc, ez.Y - 5 * sc);
            }
            using (var meshPen = new Pen(Color.FromArgb(90, AccentBlue), 1.2f * sc))
            {
                // Joins consecutive points within each angle to form the meridians. Points at
                // different angles are not connected here; the level contours below supply the
                // rings.
                for (int a = 0; a < numSurfAngles; a++)
                for (int i = 0; i < numSurfCPoints - 1; i++)
                {
                    var p1 = surfacePoints[a, i]; var p2 = surfacePoints[a, i + 1];
                    g.DrawLine(meshPen, proj(p1.Mnx, p1.Mny, p1.Pn), proj(p2.Mnx, p2.Mny, p2.Pn));
                }
            }
            using (var levelPen = new Pen(Color.FromArgb(120, 80, 80, 200), 1f * sc))
            {
                // nL = 8 gives nine evenly spaced load levels from minPn to maxPn inclusive.
                int nL = 8;
                for (int l = 0; l <= nL; l++)
                {
                    double zVal = minPn + (maxPn - minPn) * l / nL;
                    var levelPts = new List<PointF>();
                    for (int a = 0; a < numSurfAngles; a++)
                    for (int i = 0; i < numSurfCPoints - 1; i++)
                    {
                        double z1 = surfacePoints[a, i].Pn, z2 = surfacePoints[a, i + 1].Pn;
                        // For each angle, the first segment that brackets the level is
                        // interpolated, and the break moves on to the next angle, so each angle
                        // contributes at most one point. For example, with z1 = 1000, z2 = 2000
                        // and zVal = 1250, t = 0.25.
                        if ((z1 >= zVal && z2 <= zVal) || (z1 <= zVal && z2 >= zVal))
                        { double dz = z2 - z1; if (Math.Abs(dz) < 1e-9) continue; double t = (zVal - z1) / dz;
                          double mnx = surfacePoints[a, i].Mnx + t * (surfacePoints[a, i + 1].Mnx - surfacePoints[a, i].Mnx);
                          double mny = surfacePoints[a, i].Mny + t * (surfacePoints[a, i + 1].Mny - surfacePoints[a, i].Mny);
                          levelPts.Add(proj(mnx, mny, zVal)); break; }
                    }
                    // At least three points are needed to form a loop. Appending the first point
                    // closes the ring.
                    if (levelPts.Count > 2) { levelPts.Add(levelPts[0]); g.DrawLines(levelPen, levelPts.ToArray()); }
                }
            }
            // Repeats the level slice at the factored load Pu_kN, giving the capacity contour that
            // the legend at the bottom refers to.
            var demand3D = new List<PointF>();
            for (int a = 0; a < numSurfAngles; a++)
            for (int i = 0; i < numSurfCPoints - 1; i++)
            {
                double z1 = surfacePoints[a, i].Pn, z2 = surfacePoints[a, i + 1].Pn;
                if ((z1 >= Pu_kN && z2 <= Pu_kN) || (z1 <= Pu_kN && z2 >= Pu_kN))
                { double dz = z2 - z1; if (Math.Abs(dz) < 1e-9) continue; double t = (Pu_kN - z1) / dz;
                  double mnx = surfacePoints[a, i].Mnx + t * (surfacePoints[a, i + 1].Mnx - surfacePoints[a, i].Mnx);
                  double mny = surfacePoints[a, i].Mny + t * (surfacePoints[a, i + 1].Mny - surfacePoints[a, i].Mny);
                  demand3D.Add(proj(mnx, mny, Pu_kN)); break; }
            }
            if (demand3D.Count > 2) { demand3D.Add(demand3D[0]); using (var dPen = new Pen(Color.FromArgb(220, SuccessGreen), 3f * sc)) g.DrawLines(dPen, demand3D.ToArray()); }
            // The demand point uses both design moments at Pu_kN, and its color comes from
            // biaxialAdequate rather than the uniaxial isAdequate.
            var demandPt = proj(Mu_design, Muy_design, Pu_kN);
            Color demC = biaxialAdequate ? SuccessGreen : DangerRed;
            float dr = 8 * sc;
            using (var db = new SolidBrush(demC)) { g.FillEllipse(db, demandPt.X - dr, demandPt.Y - dr, dr * 2, dr * 2);
                using (var op = new Pen(Color.White, 2f * sc)) g.DrawEllipse(op, demandPt.X - dr, demandPt.Y - dr, dr * 2, dr * 2); }
            using (var f = new Font("Segoe UI Semibold", 9f * sc)) using (var b = new SolidBrush(demC))
                g.DrawString($"Pu={Pu_kN:F0} kN", f, b, demandPt.X + 11 * sc, demandPt.Y - 10 * sc);
            using (var note = new Font("Segoe UI", 9f * sc)) using (var b = new SolidBrush(NeutralGray))
                g.DrawString("Green contour = capacity at Pu", note, b, 6 * sc, height - 20 * sc);
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Draws the column outline to scale, with the tie perimeter, interior tie legs, main bars,
        /// and width and height dimension lines.
        /// </summary>
        private byte[] RenderCrossSectionHighRes(int width, int height)
        {
            using var bmp = new Bitmap(width, height);
            using var g = Graphics.FromImage(bmp);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.Clear(Color.White);
            if (!calculationValid || barPositions.Count == 0)
            {
                using (var f = new Font("Segoe UI", 14f)) using (var b = new SolidBrush(NeutralGray))
                    g.DrawString("No valid section data", f, b, 20, height / 2 - 10);
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    return ms.ToArray();
                }
            }
            int w = width, h = height;
            float sc = width / 340f;
            int m = (int)(35 * sc);
            int aw = w - 2 * m, ah = h - 2 * m;
            // The pixels-per-mm factor fits both section sides inside the margins and then uses
            // 85% of that space. For a 340×340 image, aw = 270; with b = 400 mm and h = 600 mm,
            // the factor is min(0.675, 0.45) × 0.85 = 0.3825, giving a 153 × 229.5 px rectangle.
            double scaleF = Math.Min(aw / b_mm, ah / h_mm) * 0.85;
            float rw = (float)(b_mm * scaleF), rh = (float)(h_mm * scaleF);
            // Centers the section rectangle in the image.
            float rx = (w - rw) / 2f, ry = (h - rh) / 2f;
            using (var sectionFill = new SolidBrush(Color.FromArgb(245, 245, 240)))
            using (var sectionBorder = new Pen(Color.FromArgb(120, 120, 120), 2f * sc))
            { g.FillRectangle(sectionFill, rx, ry, rw, rh); g.DrawRectangle(sectionBorder, rx, ry, rw, rh); }
            // The tie rectangle is inset from every face by cover_mm minus half of tieBarDia,
            // converted to pixels.
            float tPx = (float)((cover_mm - tieBarDia / 2.0) * scaleF);
            float tx1 = rx + tPx, ty1 = ry + tPx, tx2 = rx + rw - tPx, ty2 = ry + rh - tPx;
            using (var tiePen = new Pen(Color.FromArgb(100, 100, 100), 1.8f * sc))
            {
                g.DrawRectangle(tiePen, tx1, ty1, tx2 - tx1, ty2 - ty1);
                // Interior legs are drawn at each interior bar line, evenly spaced between the
                // cover lines. With b = 400 mm, cover 40 mm and four bars along the width, the
                // spacing is 320/3 mm, so legs fall at about 146.7 mm and 253.3 mm.
                if (tieLegsX > 2 && barsAlongWidth > 2)
                    for (int i = 1; i < barsAlongWidth - 1; i++) { float xPos = rx + (float)((cover_mm + i * (b_mm - 2 * cover_mm) / (barsAlongWidth - 1)) * scaleF); g.DrawLine(tiePen, xPos, ty1, xPos, ty2); }
                if (tieLegsY > 2 && barsAlongHeight > 2)
                    for (int j = 1; j < barsAlongHeight - 1; j++) { float yPos = ry + (float)((cover_mm + j * (h_mm - 2 * cover_mm) / (barsAlongHeight - 1)) * scaleF); g.DrawLine(tiePen, tx1, yPos, tx2, yPos); }
            }
            float barR = (float)(mainBarDia / 2.0 * scaleF);
            // Bars are drawn at least 4·sc px in radius so small bars stay visible at low
            // resolution.
            if (barR < 4 * sc) barR = 4 * sc;
            using (var barFill = new SolidBrush(Color.FromArgb(70, 70, 70)))
            using (var barOutline = new Pen(Color.FromArgb(40, 40, 40), 1.5f * sc))
            {
                // barPositions are offsets from the section center with Y pointing up, so Y is
                // subtracted to get screen coordinates.
                float cbX = rx + rw / 2f, cbY = ry + rh / 2f;
                foreach (var pos in barPositions)
                {
                    float x = cbX + (float)(pos.X * scaleF), y = cbY - (float)(pos.Y * scaleF);
                    g.FillEllipse(barFill, x - barR, y - barR, barR * 2, barR * 2);
                    g.DrawEllipse(barOutline, x - barR, y - barR, barR * 2, barR * 2);
                }
            }
            using (var font = new Font("Segoe UI", 9f * sc))
            using (var darkBrush = new SolidBrush(TextDark))
            using (var dimPen = new Pen(TextDark, 1.2f * sc))
            {
                // The width dimension sits 18·sc below the section, with extension lines from the
                // face. MeasureString is used to center the label under the line.
                float bY = ry + rh + 18 * sc;
                g.DrawLine(dimPen, rx, bY, rx + rw, bY);
                g.DrawLine(dimPen, rx, ry + rh + 8 * sc, rx, bY + 5 * sc);
                g.DrawLine(dimPen, rx + rw, ry + rh + 8 * sc, rx + rw, bY + 5 * sc);
                string bTxt = $"{b_mm:F0} mm"; var bSz = g.MeasureString(bTxt, font);
                g.DrawString(bTxt, font, darkBrush, rx + rw / 2f - bSz.Width / 2f, bY + 3 * sc);
                float rX = rx + rw + 18 * sc;
                g.DrawLine(dimPen, rX, ry, rX, ry + rh);
                g.DrawLine(dimPen, rx + rw + 8 * sc, ry, rX + 5 * sc, ry);
                g.DrawLine(dimPen, rx + rw + 8 * sc, ry + rh, rX + 5 * sc, ry + rh);
                string hTxt = $"{h_mm:F0} mm";
                // The height label is rotated to read bottom-to-top beside its dimension line. The
                // saved state undoes the transform before disposal.
                var state = g.Save(); g.TranslateTransform(rX + 6 * sc, ry + rh / 2f); g.RotateTransform(-90);
                var hSz = g.MeasureString(hTxt, font);
                g.DrawString(hTxt, font, darkBrush, -hSz.Width / 2f, 0);
                g.Restore(state);
            }
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }
        #endregion

        #region QuestPDF Report
        /// <summary>
        /// Adds a bold 12 pt dark-blue title as a new item in the column, with 3 pt of space above
        /// it.
        /// </summary>
        private static void RptSectionHeader(ColumnDescriptor column, string title)
        {
            column.Item().PaddingTop(3).Text(title).Bold().FontSize(12).FontColor(Colors.Blue.Darken2);
        }

        /// <summary>
        /// Adds two cells, the label and then the right-aligned value. In a two-column table each
        /// call fills exactly one row.
        /// </summary>
        private static void RptRow(TableDescriptor table, string label, string value)
        {
            table.Cell().Element(RptCellStyle).Text(label);
            table.Cell().Element(RptCellStyle).Text(value).AlignRight();
        }

        /// <summary>
        /// Shared 4 pt padding used for every report table cell.
        /// </summary>
        private static IContainer RptCellStyle(IContainer container)
        {
            return container.PaddingVertical(4).PaddingHorizontal(4);
        }
        #endregion

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
