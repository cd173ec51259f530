/*
 * Paints the pressure and section panels of the footing form and renders the plan, pressure and
 * section drawings as PNG images for reports. Each drawing routine takes a Graphics, a target
 * width and height, and a scale factor sf. That lets the same code draw the panels at sf 1 and
 * draw bitmaps at a size-dependent sf. The routines read the form's calculated fields: dimensions
 * in mm, pressures in kPa, bar data and the shear and moment stations. They pick the layout from
 * IsIsolated and IsCombined, with the strap footing as the remaining case. Each routine fits its
 * geometry by working out a mm-to-pixel scale and an origin, then maps positions through a local X
 * function.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace torteZa
{
    public partial class FootingDesign : Form
    {
        private void PnlPressure_Paint(object sender, PaintEventArgs e)
        {
            // Like the plan view, the panel stays blank until a calculation has produced valid
            // results.
            if (!calculationValid) return;
            // On screen sf is 1, so fonts and pens keep their base sizes whatever the panel size;
            // only the fitted scales follow the panel.
            DrawPressureView(e.Graphics, pnlPressure.Width, pnlPressure.Height, 1.0f);
        }

        private void PnlSection_Paint(object sender, PaintEventArgs e)
        {
            // The section panel likewise stays blank until calculationValid is set.
            if (!calculationValid) return;
            DrawSectionView(e.Graphics, pnlSection.Width, pnlSection.Height, 1.0f);
        }

        // ── REPORT IMAGES ───────────────────────────────────────────────────────
        // The panel routines drawn at the report size and returned as PNG bytes. sf is 1 at a
        // width of 340 px and grows with the width, so text and pens keep their proportion.
        private byte[] RenderPlanViewHighRes(int width, int height) => RenderHighRes(width, height, DrawPlanView);
        private byte[] RenderPressureHighRes(int width, int height) => RenderHighRes(width, height, DrawPressureView);
        private byte[] RenderSectionHighRes(int width, int height) => RenderHighRes(width, height, DrawSectionView);

        /// <summary>
        /// Makes a bitmap of the requested size, lets the routine paint it, and encodes it as PNG.
        /// For example, a 1020 px wide image gets sf 3, so a 7 pt label is drawn at 21 pt and a 40
        /// px margin becomes 120 px.
        /// </summary>
        private byte[] RenderHighRes(int width, int height, Action<Graphics, int, int, float> draw)
        {
            using var bmp = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bmp))
            {
                // A new Bitmap starts fully transparent, so without this fill the PNG background
                // would be transparent rather than white.
                g.Clear(Color.White);
                draw(g, width, height, width / 340f);
            }
            // The Graphics was disposed when the block above ended, so the drawing is complete
            // before the bitmap is encoded.
            using var ms = new MemoryStream();
            bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }

        /// <summary>
        /// Strap layout in plan. x runs from the left edge of Footing 1: column 1 sits at the
        /// offset col1X_mm, column 2 at the offset plus the spacing col2X_mm, and Footing 2 (length
        /// strapL2_mm) is centred on column 2. The strap beam (width bs) is dashed from column to
        /// column and filled in the clear gap between the footings.
        /// </summary>
        private void DrawStrapPlanView(Graphics g, int w, int h, float sf)
        {
            // Column 2's absolute position: in the strap layout col2X_mm is the spacing from
            // column 1, not a position.
            double x2 = col1X_mm + col2X_mm;
            double pad2L = x2 - strapL2_mm / 2.0;
            // The view starts at the leftmost of footing 1's edge, column 1's left face and
            // footing 2's left edge. For example, col1X_mm 200 with bc1_mm 500 gives xMin -50, so
            // a column overhanging the edge stays in view.
            double xMin = Math.Min(0, Math.Min(col1X_mm - bc1_mm / 2.0, pad2L));
            double xMax = Math.Max(strapTotalLength_mm, L_mm);

            float margin = 40f * sf;
            // One scale serves both directions, so the smaller of the two fits is used. Example at
            // sf 1: w 340, h 200, a 6000 mm span and B 2000 give 260/6000 = 0.043 and 120/2000 =
            // 0.06, so 0.043 px per mm.
            float fscale = (float)Math.Min((w - 2 * margin) / (xMax - xMin), (h - 2 * margin) / B_mm);
            // Centres the drawn span horizontally and shifts it so that xMin, not 0, lands at the
            // span's left end.
            float ox = (w - (float)((xMax - xMin) * fscale)) / 2f - (float)(xMin * fscale);
            float ftgH = (float)(B_mm * fscale);
            float oy = (h - ftgH) / 2f;
            float midY = oy + ftgH / 2f;
            float bsH = (float)(strapBs_mm * fscale);
            Func<double, float> X = mm => ox + (float)(mm * fscale);

            using (SolidBrush brGray = new SolidBrush(Color.FromArgb(230, 230, 230)))
            using (SolidBrush brStrap = new SolidBrush(Color.FromArgb(205, 205, 205)))
            using (Pen penDark = new Pen(TextDark, 2f * sf))
            using (Pen penStrap = new Pen(TextDark, 1.2f * sf) { DashStyle = DashStyle.Dash })
            {
                g.FillRectangle(brGray, X(0), oy, X(L_mm) - X(0), ftgH);
                g.FillRectangle(brGray, X(pad2L), oy, X(strapTotalLength_mm) - X(pad2L), ftgH);
                // The strap fill is drawn only in a clear gap between the footings; when footing 2
                // starts at or before footing 1's end, only the dashed outline shows.
                if (pad2L > L_mm) g.FillRectangle(brStrap, X(L_mm), midY - bsH / 2f, X(pad2L) - X(L_mm), bsH);
                g.DrawRectangle(penDark, X(0), oy, X(L_mm) - X(0), ftgH);
                g.DrawRectangle(penDark, X(pad2L), oy, X(strapTotalLength_mm) - X(pad2L), ftgH);
                g.DrawRectangle(penStrap, X(col1X_mm), midY - bsH / 2f, X(x2) - X(col1X_mm), bsH);
            }

            using (SolidBrush brCol = new SolidBrush(Color.FromArgb(180, 180, 180)))
            using (Pen penCol = new Pen(TextDark, 1.5f * sf))
            {
                // Each column is drawn as its bc by hc rectangle centred on its position and on
                // the footing's mid-line.
                foreach (var (cx, cb, ch) in new[] { (col1X_mm, bc1_mm, hc1_mm), (x2, bc2_mm, hc2_mm) })
                {
                    float cw = (float)(cb * fscale), chh = (float)(ch * fscale);
                    g.FillRectangle(brCol, X(cx) - cw / 2f, midY - chh / 2f, cw, chh);
                    g.DrawRectangle(penCol, X(cx) - cw / 2f, midY - chh / 2f, cw, chh);
                }
            }

            using (Font fontL = new Font("Segoe UI", 7f * sf))
            using (SolidBrush brText = new SolidBrush(TextDark))
            using (Pen penDim = new Pen(TextDark, 0.8f * sf))
            {
                // Footing lengths below the plan, the column spacing S above it.
                void DimH(double a, double b, float y, string text, bool below)
                {
                    // A dimension is a line between the two positions with 3 sf ticks at each end
                    // and its text centred over the middle, placed under the line or above it.
                    g.DrawLine(penDim, X(a), y, X(b), y);
                    g.DrawLine(penDim, X(a), y - 3 * sf, X(a), y + 3 * sf);
                    g.DrawLine(penDim, X(b), y - 3 * sf, X(b), y + 3 * sf);
                    SizeF sz = g.MeasureString(text, fontL);
                    g.DrawString(text, fontL, brText, (X(a) + X(b)) / 2f - sz.Width / 2f, below ? y + 2 * sf : y - sz.Height - 1 * sf);
                }
                // Both footing lengths share one row 15 sf below the footings, since their spans
                // do not overlap when the pads are clear of each other.
                DimH(0, L_mm, oy + ftgH + 15f * sf, $"L1 = {L_mm:F0}", true);
                DimH(pad2L, strapTotalLength_mm, oy + ftgH + 15f * sf, $"L2 = {strapL2_mm:F0}", true);
                DimH(col1X_mm, x2, oy - 12f * sf, $"S = {col2X_mm:F0}", false);

                string dimB = $"B = {B_mm:F0}";
                SizeF szB = g.MeasureString(dimB, fontL);
                float dimX = X(strapTotalLength_mm) + 15f * sf;
                g.DrawLine(penDim, dimX, oy, dimX, oy + ftgH);
                // The rotation is wrapped in Save and Restore so that only the B label is turned;
                // it reads bottom to top and is centred on the translated point by its half sizes.
                GraphicsState st = g.Save();
                g.TranslateTransform(dimX + 12 * sf, midY);
                g.RotateTransform(-90f);
                g.DrawString(dimB, fontL, brText, -szB.Width / 2f, -szB.Height / 2f);
                g.Restore(st);
            }
        }

        /// <summary>
        /// Soil pressure hung below a strip that stands for the footing in elevation, with the
        /// columns on top: qu,max to qu,min across an isolated footing, qu,left to qu,right along
        /// a combined one, and the uniform q1 and q2 under the two pads of a strap footing. Green
        /// blocks pass their bearing check, red ones fail; the dashed line is 1.4·qa.
        /// </summary>
        private void DrawPressureView(Graphics g, int w, int h, float sf)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            // Blocks: start and end in mm from the left edge, the pressures there, and the check.
            var blocks = new List<(double x0, double x1, double q0, double q1, bool ok)>();
            var cols = new List<(double x, double b, string label)>();
            // Isolated and combined footings span 0 to L_mm; only the strap case widens the range
            // to its second pad.
            double xEnd = L_mm;
            if (IsIsolated)
            {
                // The isolated block runs from qu_max at the left edge to qu_min at the right.
                blocks.Add((0, L_mm, qu_max, qu_min, bearingOK));
                // Edge and corner columns sit flush with the left edge, as in the plan view.
                cols.Add((colPosition == 0 ? L_mm / 2.0 : bc1_mm / 2.0, bc1_mm, $"Pu = {Pu1_kN:F0} kN"));
            }
            else if (IsCombined)
            {
                blocks.Add((0, L_mm, qu_left, qu_right, combBearingOK));
                cols.Add((col1X_mm, bc1_mm, $"Pu1 = {Pu1_kN:F0}"));
                cols.Add((col2X_mm, bc2_mm, $"Pu2 = {Pu2_kN:F0}"));
            }
            else
            {
                double x2 = col1X_mm + col2X_mm;
                // Strap pads carry a uniform pressure, so each block has equal ends and draws as a
                // rectangle.
                blocks.Add((0, L_mm, strapQ1_kPa, strapQ1_kPa, strapBearingOK1));
                // Footing 2 spans from its left edge, centred on column 2, to the strap's total
                // length.
                blocks.Add((x2 - strapL2_mm / 2.0, strapTotalLength_mm, strapQ2_kPa, strapQ2_kPa, strapBearingOK2));
                cols.Add((col1X_mm, bc1_mm, $"Pu1 = {Pu1_kN:F0}"));
                cols.Add((x2, bc2_mm, $"Pu2 = {Pu2_kN:F0}"));
                xEnd = Math.Max(strapTotalLength_mm, L_mm);
            }

            // qTop starts at the 1.4·qa limit and grows to the largest absolute pressure, so the
            // limit line and every block fit in the scaled depth.
            double qLim = qa_kPa * 1.4;
            double qTop = qLim;
            foreach (var b in blocks) qTop = Math.Max(qTop, Math.Max(Math.Abs(b.q0), Math.Abs(b.q1)));

            float margin = 30f * sf;
            float drawW = w - 2 * margin;
            // The horizontal scale alone fits the width; pressure depth has its own scale below,
            // so the diagram is not drawn to a common scale.
            float fscale = (float)(drawW / xEnd);
            float y0 = 40f * sf;                      // top of the footing strip
            float stripH = 8f * sf;
            float yBase = y0 + stripH;
            // The deepest block keeps 24 px (times sf) below it for the values and is no deeper
            // than 0.6 of its width.
            float qscale = (float)(Math.Min(h - yBase - 24f * sf, drawW * 0.6f) / qTop);
            Func<double, float> X = mm => margin + (float)(mm * fscale);

            using (Font font = new Font("Segoe UI", 7f * sf))
            using (SolidBrush brText = new SolidBrush(TextDark))
            {
                using (SolidBrush brGray = new SolidBrush(Color.FromArgb(230, 230, 230)))
                using (SolidBrush brCol = new SolidBrush(Color.FromArgb(180, 180, 180)))
                using (Pen penDark = new Pen(TextDark, 1.5f * sf))
                {
                    foreach (var b in blocks)
                    {
                        g.FillRectangle(brGray, X(b.x0), y0, X(b.x1) - X(b.x0), stripH);
                        g.DrawRectangle(penDark, X(b.x0), y0, X(b.x1) - X(b.x0), stripH);
                    }
                    foreach (var c in cols)
                    {
                        float cw = (float)(c.b * fscale);
                        g.FillRectangle(brCol, X(c.x) - cw / 2f, y0 - 12f * sf, cw, 12f * sf);
                        g.DrawRectangle(penDark, X(c.x) - cw / 2f, y0 - 12f * sf, cw, 12f * sf);
                        SizeF sz = g.MeasureString(c.label, font);
                        // The label is clamped between 0 and w minus its width, so the label of a
                        // column at a footing edge stays inside the image.
                        float lx = Math.Max(0, Math.Min(w - sz.Width, X(c.x) - sz.Width / 2f));
                        g.DrawString(c.label, font, brText, lx, y0 - 12f * sf - sz.Height);
                    }
                }

                foreach (var b in blocks)
                {
                    Color col = b.ok ? SuccessGreen : DangerRed;
                    float xa = X(b.x0), xb = X(b.x1);
                    // Positive pressure is drawn below the strip, since y grows downward; a
                    // negative value (uplift) rises above yBase.
                    float ya = yBase + (float)(b.q0 * qscale), yb = yBase + (float)(b.q1 * qscale);
                    PointF[] poly = { new PointF(xa, yBase), new PointF(xb, yBase), new PointF(xb, yb), new PointF(xa, ya) };
                    using (SolidBrush fill = new SolidBrush(Color.FromArgb(50, col)))
                    using (Pen pen = new Pen(col, 1.5f * sf))
                    using (Pen arrow = new Pen(col, 0.8f * sf))
                    {
                        g.FillPolygon(fill, poly);
                        g.DrawPolygon(pen, poly);
                        // Upward arrows every 14 px (times sf) stand for the soil reaction.
                        int n = Math.Max(1, (int)((xb - xa) / (14f * sf)));
                        for (int i = 0; i <= n; i++)
                        {
                            float x = xa + (xb - xa) * i / n;
                            float y = ya + (yb - ya) * i / n;
                            // Arrows shorter than 4 sf are skipped, since their heads would be
                            // longer than their shafts, as happens near a zero crossing.
                            if (Math.Abs(y - yBase) < 4 * sf) continue;
                            g.DrawLine(arrow, x, y, x, yBase);
                            // The head sits at yBase with its legs pointing away from the pressure
                            // side, so the arrow points toward the footing from either side.
                            float dir = y > yBase ? 1 : -1;
                            g.DrawLine(arrow, x, yBase, x - 2 * sf, yBase + dir * 3 * sf);
                            g.DrawLine(arrow, x, yBase, x + 2 * sf, yBase + dir * 3 * sf);
                        }
                    }
                    string t0 = $"{b.q0:F1}", t1 = $"{b.q1:F1}";
                    SizeF s1 = g.MeasureString(t1, font);
                    // Values go just below the lower of the pressure line and the strip base, so
                    // an uplift value is not drawn over the strip.
                    g.DrawString(t0, font, brText, xa, Math.Max(ya, yBase) + 2 * sf);
                    // The end value is skipped when it repeats the start value on a multi-block
                    // strap drawing; a single block shows both ends even when they match.
                    if (t0 != t1 || blocks.Count == 1)
                        g.DrawString(t1, font, brText, xb - s1.Width, Math.Max(yb, yBase) + 2 * sf);
                }

                using (Pen penLim = new Pen(DangerRed, 1f * sf) { DashStyle = DashStyle.Dash })
                {
                    // The limit line lies within the drawn depth because qTop is never below qLim.
                    float yl = yBase + (float)(qLim * qscale);
                    g.DrawLine(penLim, margin, yl, margin + drawW, yl);
                    // Its key sits in the top-left corner, clear of the values at the block ends.
                    g.DrawLine(penLim, 2 * sf, 8 * sf, 22 * sf, 8 * sf);
                    using (SolidBrush brRed = new SolidBrush(DangerRed))
                        g.DrawString($"1.4qa = {qLim:F1} kPa", font, brRed, 24 * sf, 2 * sf);
                }
                // The unit label sits at the left margin on the strip base, where the pressure
                // blocks start.
                g.DrawString("kPa", font, brText, 2 * sf, yBase);
            }
        }

        /// <summary>
        /// The section panel: the cross-section for an isolated footing, otherwise the shear and
        /// moment diagrams along the footing.
        /// </summary>
        private void DrawSectionView(Graphics g, int w, int h, float sf)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // Combined and strap footings both take the diagram branch.
            if (IsIsolated) DrawIsolatedSection(g, w, h, sf);
            else DrawShearMomentDiagrams(g, w, h, sf);
        }

        /// <summary>
        /// Section along L: footing h deep with the column stub on top, the long-direction bars as
        /// a line at cover + db/2 above the bottom and the short-direction bars as dots above them
        /// at their spacing.
        /// </summary>
        private void DrawIsolatedSection(Graphics g, int w, int h, float sf)
        {
            float margin = 40f * sf;
            // The column stub is drawn 0.6 h tall; it is only a visual cue and does not represent
            // a calculated column height.
            double colStub = 0.6 * h_mm;
            // The fit covers L across and the footing depth plus the stub upward, taking the
            // tighter of the two scales.
            float fscale = (float)Math.Min((w - 2 * margin) / L_mm, (h - 2 * margin) / (h_mm + colStub));
            float fw = (float)(L_mm * fscale), fh = (float)(h_mm * fscale);
            float ox = (w - fw) / 2f;
            // Sets oy as the footing's top so that the stub above it and the footing below are
            // centred together: (h − fh − stub) / 2 + stub.
            float oy = (h - fh + (float)(colStub * fscale)) / 2f;
            float bottom = oy + fh;
            Func<double, float> X = mm => ox + (float)(mm * fscale);
            // The column sits at mid-length for colPosition 0; otherwise it is flush with the left
            // edge, as in the pressure view.
            double cx = colPosition == 0 ? L_mm / 2.0 : bc1_mm / 2.0;

            using (SolidBrush brGray = new SolidBrush(Color.FromArgb(230, 230, 230)))
            using (SolidBrush brCol = new SolidBrush(Color.FromArgb(180, 180, 180)))
            using (Pen penDark = new Pen(TextDark, 2f * sf))
            using (Pen penCol = new Pen(TextDark, 1.5f * sf))
            {
                g.FillRectangle(brGray, ox, oy, fw, fh);
                g.DrawRectangle(penDark, ox, oy, fw, fh);
                float cw = (float)(bc1_mm * fscale), ch = (float)(colStub * fscale);
                g.FillRectangle(brCol, X(cx) - cw / 2f, oy - ch, cw, ch);
                g.DrawRectangle(penCol, X(cx) - cw / 2f, oy - ch, cw, ch);
            }

            // The bar line is at least 1.5 sf wide, so thin bars stay visible when the scale is
            // small.
            using (Pen penBar = new Pen(AccentBlue, Math.Max(1.5f * sf, (float)(longBarDia * fscale))))
            using (SolidBrush brBar = new SolidBrush(AccentBlue))
            {
                float yL = bottom - (float)((cover_mm + longBarDia / 2.0) * fscale);
                g.DrawLine(penBar, X(cover_mm), yL, X(L_mm - cover_mm), yL);
                float r = Math.Max(1.5f * sf, (float)(shortBarDia / 2.0 * fscale));
                // Short-direction bars lie on top of the long bars, at cover plus one long
                // diameter plus half a short one.
                float yS = bottom - (float)((cover_mm + longBarDia + shortBarDia / 2.0) * fscale);
                // Example: L 2000, cover 75 and spacing_B 200 give dots at 75, 275 … 1875, which
                // is 10 dots. The 0.1 lets an exact end position survive rounding, and the
                // spacing_B > 0 test keeps a zero spacing from looping forever.
                for (double x = cover_mm; x <= L_mm - cover_mm + 0.1 && spacing_B > 0; x += spacing_B)
                    g.FillEllipse(brBar, X(x) - r, yS - r, 2 * r, 2 * r);
            }

            using (Font fontL = new Font("Segoe UI", 7f * sf))
            using (SolidBrush brText = new SolidBrush(TextDark))
            using (Pen penDim = new Pen(TextDark, 0.8f * sf))
            {
                float dimY = bottom + 12f * sf;
                g.DrawLine(penDim, ox, dimY, ox + fw, dimY);
                g.DrawLine(penDim, ox, dimY - 3 * sf, ox, dimY + 3 * sf);
                g.DrawLine(penDim, ox + fw, dimY - 3 * sf, ox + fw, dimY + 3 * sf);
                string dimL = $"L = {L_mm:F0}";
                SizeF szL = g.MeasureString(dimL, fontL);
                g.DrawString(dimL, fontL, brText, ox + fw / 2f - szL.Width / 2f, dimY + 2 * sf);

                // The depth dimension stands 10 sf right of the footing, with its label rotated in
                // the same way as the strap plan's B label.
                float dimX = ox + fw + 10f * sf;
                g.DrawLine(penDim, dimX, oy, dimX, bottom);
                g.DrawLine(penDim, dimX - 3 * sf, oy, dimX + 3 * sf, oy);
                g.DrawLine(penDim, dimX - 3 * sf, bottom, dimX + 3 * sf, bottom);
                string dimH = $"h = {h_mm:F0}";
                SizeF szH = g.MeasureString(dimH, fontL);
                GraphicsState st = g.Save();
                g.TranslateTransform(dimX + 8 * sf, oy + fh / 2f);
                g.RotateTransform(-90f);
                g.DrawString(dimH, fontL, brText, -szH.Width / 2f, -szH.Height / 2f);
                g.Restore(st);
                // d is written inside the footing's top-left corner rather than dimensioned.
                g.DrawString($"d = {d_mm:F0}", fontL, brText, ox + 2 * sf, oy + 2 * sf);

                string bars = $"ϕ{longBarDia} @ {spacing_L:F0} (long)   ϕ{shortBarDia} @ {spacing_B:F0} (short)";
                SizeF szBars = g.MeasureString(bars, fontL);
                // The bar summary is centred across the whole image, one text line below the L
                // dimension.
                g.DrawString(bars, fontL, brText, w / 2f - szBars.Width / 2f, dimY + szL.Height + 4 * sf);
            }
        }

        /// <summary>
        /// Shear (top) and moment (bottom) along the footing from the combX/combV/combM stations
        /// of the last combined or strap analysis, each scaled to its own largest value, with the
        /// column lines dashed.
        /// </summary>
        private void DrawShearMomentDiagrams(Graphics g, int w, int h, float sf)
        {
            // With fewer than two stations there is no length to plot, so the panel stays blank;
            // vals must hold at least as many entries as combX.
            if (combX == null || combX.Length < 2) return;
            float margin = 20f * sf;
            float gap = 14f * sf;
            float plotW = w - 2 * margin;
            // The two plots are stacked, each taking half of the height left after the outer
            // margins and the gap between them.
            float plotH = (h - 2 * margin - gap) / 2f;
            // Stations are placed in proportion to the last one, so combX is read as running from
            // 0 to the full length.
            double xLen = combX[combX.Length - 1];
            Func<double, float> X = mm => margin + (float)(mm / xLen * plotW);
            // Column lines follow each layout's convention: combined uses col2X_mm as a position,
            // while strap adds it to col1X_mm as a spacing.
            double[] colXs = IsCombined ? new[] { col1X_mm, col2X_mm } : new[] { col1X_mm, col1X_mm + col2X_mm };

            using (Font font = new Font("Segoe UI", 7f * sf))
            using (SolidBrush brText = new SolidBrush(TextDark))
            using (Pen penAxis = new Pen(NeutralGray, 1f * sf))
            using (Pen penCol = new Pen(NeutralGray, 0.8f * sf) { DashStyle = DashStyle.Dash })
            {
                var plots = new[] { (combV, AccentBlue, "V (kN)", margin), (combM, DangerRed, "M (kN·m)", margin + plotH + gap) };
                foreach (var (vals, col, title, top) in plots)
                {
                    // Starting at 1e-9 keeps an all-zero diagram from dividing by zero below.
                    double vMax = 1e-9;
                    foreach (double v in vals) vMax = Math.Max(vMax, Math.Abs(v));
                    float yZero = top + plotH / 2f;
                    // The largest absolute value reaches 85% of half the plot height; with plotH
                    // 100 that is 42.5 px above or below the axis.
                    float vscale = (float)(plotH / 2f * 0.85f / vMax);

                    // Two extra points pin the outline to the axis at the first and last stations,
                    // so the fill closes along the zero line.
                    var pts = new PointF[combX.Length + 2];
                    pts[0] = new PointF(X(combX[0]), yZero);
                    for (int i = 0; i < combX.Length; i++)
                        pts[i + 1] = new PointF(X(combX[i]), yZero - (float)(vals[i] * vscale));
                    pts[pts.Length - 1] = new PointF(X(xLen), yZero);
                    using (SolidBrush fill = new SolidBrush(Color.FromArgb(50, col)))
                    using (Pen pen = new Pen(col, 1.5f * sf))
                    {
                        g.FillPolygon(fill, pts);
                        g.DrawLines(pen, pts);
                    }
                    g.DrawLine(penAxis, margin, yZero, margin + plotW, yZero);
                    foreach (double cx in colXs) g.DrawLine(penCol, X(cx), top, X(cx), top + plotH);

                    // The title gives the signed extremes, not absolute values, so a hogging
                    // moment shows as a negative min.
                    double vHi = double.MinValue, vLo = double.MaxValue;
                    foreach (double v in vals) { vHi = Math.Max(vHi, v); vLo = Math.Min(vLo, v); }
                    g.DrawString($"{title}   max {vHi:F1}   min {vLo:F1}", font, brText, margin, top - 4 * sf);
                }
            }
        }
    }
}
