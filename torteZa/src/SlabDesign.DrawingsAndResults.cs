/*
 * Paints the slab views and writes the results text, all from fields that an earlier calculation
 * fills in. Each paint handler clears its panel and shows only a prompt until calculationValid is
 * set. After that it passes the panel's pixel size and a scale factor of 1 to a drawing routine.
 * isOneWay chooses between the one-way moment diagram and the two-way panel plan, and between the
 * two forms of the cross-section notes and results text. UpdateResultsDisplay and UpdateStatusBar
 * read the same overallAdequate flag. ExportPDF is blocked by the same validity flag that the
 * views check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace torteZa
{
    public partial class SlabDesign : Form
    {
        /// <summary>
        /// Draws one L1 by L2 panel in plan, with a column at each corner, dashed strip lines, span
        /// dimensions and both Mo values. sf scales margins, pens and fonts.
        /// </summary>
        private void DrawTwoWayPanelLayout(Graphics g, int w, int h, float sf)
        {
            int margin = (int)(40f * sf);
            int panelW = w - 2 * margin;
            int panelH = h - 2 * margin;
            // The size thresholds are fixed pixels and do not scale with sf, so a cramped panel
            // draws nothing at all.
            if (panelW < 100 || panelH < 80) return;

            double scaleX = (double)panelW / L1_mm;
            double scaleY = (double)panelH / L2_mm;
            // One scale for both axes keeps the panel's aspect ratio, and the 0.85 leaves room for
            // the labels. Example: 600 by 400 px with L1 = 6000 mm and L2 = 5000 mm gives min(0.1,
            // 0.08) × 0.85 = 0.068 px/mm, which draws a 408 by 340 px panel.
            double scale = Math.Min(scaleX, scaleY) * 0.85;

            double pixW = L1_mm * scale;
            double pixH = L2_mm * scale;
            // Centres the scaled panel in the space left inside the margins.
            double px = margin + (panelW - pixW) / 2;
            double py = margin + (panelH - pixH) / 2;

            using (Pen panelPen = new Pen(TextDark, 2f * sf))
            {
                g.DrawRectangle(panelPen, (float)px, (float)py, (float)pixW, (float)pixH);
            }

            double c1_pix = c1_mm * scale;
            double c2_pix = c2_mm * scale;
            using (SolidBrush colBrush = new SolidBrush(Color.FromArgb(180, 180, 180)))
            {
                // Each column is centred on a panel corner, so only a quarter of it falls inside
                // the outline.
                g.FillRectangle(colBrush, (float)(px - c1_pix / 2), (float)(py - c2_pix / 2), (float)c1_pix, (float)c2_pix);
                g.FillRectangle(colBrush, (float)(px + pixW - c1_pix / 2), (float)(py - c2_pix / 2), (float)c1_pix, (float)c2_pix);
                g.FillRectangle(colBrush, (float)(px - c1_pix / 2), (float)(py + pixH - c2_pix / 2), (float)c1_pix, (float)c2_pix);
                g.FillRectangle(colBrush, (float)(px + pixW - c1_pix / 2), (float)(py + pixH - c2_pix / 2), (float)c1_pix, (float)c2_pix);
            }

            // The two dashed vertical lines sit half of csWidth[0] in from the left and right
            // edges, measured from the column centre lines.
            double csW_pix = csWidth[0] / 2 * scale;
            using (Pen csPen = new Pen(ColStripColor, 1.2f * sf) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
            {
                g.DrawLine(csPen, (float)(px + csW_pix), (float)py, (float)(px + csW_pix), (float)(py + pixH));
                g.DrawLine(csPen, (float)(px + pixW - csW_pix), (float)py, (float)(px + pixW - csW_pix), (float)(py + pixH));
            }

            // The horizontal pair uses csWidth[1], measured in from the top and bottom edges, but
            // is drawn in the middle-strip colour.
            double msW_pix = csWidth[1] / 2 * scale;
            using (Pen msPen = new Pen(MidStripColor, 1.2f * sf) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
            {
                g.DrawLine(msPen, (float)px, (float)(py + msW_pix), (float)(px + pixW), (float)(py + msW_pix));
                g.DrawLine(msPen, (float)px, (float)(py + pixH - msW_pix), (float)(px + pixW), (float)(py + pixH - msW_pix));
            }

            using (Font dimFont = new Font("Segoe UI", 7f * sf))
            using (Font lblFont = new Font("Segoe UI Semibold", 7f * sf))
            using (SolidBrush blue = new SolidBrush(ColStripColor))
            using (SolidBrush orange = new SolidBrush(MidStripColor))
            using (SolidBrush dark = new SolidBrush(TextDark))
            {
                float dimY = (float)(py + pixH + 20f * sf);
                g.DrawString(string.Format("L1 = {0:F0} mm", L1_mm), dimFont, dark, (float)(px + pixW / 2 - 30f * sf), dimY);
                // The arrow cap is sized in pen widths, and the pen width already carries sf.
                using (Pen dimPen = new Pen(TextDark, 1f * sf) { CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(4f, 4f) })
                {
                    g.DrawLine(dimPen, (float)px, dimY + 7f * sf, (float)(px + pixW), dimY + 7f * sf);
                }

                float lblX = (float)(px + pixW + 15f * sf);
                // Saving the state lets the rotation be undone exactly. Without Restore, the CS,
                // MS and Mo labels drawn after it would come out rotated as well.
                System.Drawing.Drawing2D.GraphicsState state = g.Save();
                // Translating first makes the rotation turn about the label's start point. The -90
                // degrees makes the L2 text read upwards beside the right edge.
                g.TranslateTransform(lblX + 10f * sf, (float)(py + pixH / 2 + 30f * sf));
                g.RotateTransform(-90f);
                g.DrawString(string.Format("L2 = {0:F0} mm", L2_mm), dimFont, dark, 0, 0);
                g.Restore(state);

                g.DrawString("CS", lblFont, blue, (float)(px + 5f * sf), (float)(py + 3f * sf));
                g.DrawString("MS", lblFont, orange, (float)(px + pixW / 2 - 8f * sf), (float)(py + 3f * sf));

                float moXl1 = (float)(px + pixW / 2 - 50f * sf);
                float moYl1 = (float)(py + pixH / 2 - 20f * sf);
                g.DrawString(string.Format("Mo(L1) = {0:F1} kN-m", Mo[0]), lblFont, blue, moXl1, moYl1);
                g.DrawString(string.Format("Mo(L2) = {0:F1} kN-m", Mo[1]), lblFont, orange, moXl1, moYl1 + 16 * sf);

                // The punching outline is drawn only when the punching check passes, and only
                // around the top-left column.
                if (punchingOK)
                {
                    using (Pen punchPen = new Pen(SuccessGreen, 1.5f * sf) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                    {
                        // Adding d to each column side puts the outline d/2 beyond every face.
                        // Example: c1 = 400 mm and d = 160 mm give a 560 mm side.
                        float punchW = (float)((c1_mm + d_mm) * scale);
                        float punchH = (float)((c2_mm + d_mm) * scale);
                        g.DrawRectangle(punchPen, (float)(px - punchW / 2), (float)(py - punchH / 2), punchW, punchH);
                    }
                }
            }
        }

        private void PnlCrossSection_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            // Until a calculation has produced valid results only a prompt is drawn, so no stale
            // or unset dimensions show.
            if (!calculationValid)
            {
                using (Font msgFont = new Font("Segoe UI", 10f))
                using (SolidBrush msgBrush = new SolidBrush(NeutralGray))
                    g.DrawString("Enter valid parameters to see cross-section", msgFont, msgBrush, 20, pnlCrossSection.Height / 2 - 10);
                return;
            }
            // An sf of 1 draws at the panel's own pixel size.
            DrawCrossSection(g, pnlCrossSection.Width, pnlCrossSection.Height, 1.0f);
        }

        private void PnlMomentDiagram_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            if (!calculationValid)
            {
                using (Font msgFont = new Font("Segoe UI", 10f))
                using (SolidBrush msgBrush = new SolidBrush(NeutralGray))
                    g.DrawString("Enter valid parameters to see moment diagram", msgFont, msgBrush, 20, pnlMomentDiagram.Height / 2 - 10);
                return;
            }
            // Neither diagram routine sets the smoothing mode, so it is set here before either one
            // runs.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // A two-way slab shows its panel plan with the strips and Mo in each direction.
            if (isOneWay)
                DrawOneWayMomentDiagram(g, pnlMomentDiagram.Width, pnlMomentDiagram.Height, 1.0f);
            else
                DrawTwoWayPanelLayout(g, pnlMomentDiagram.Width, pnlMomentDiagram.Height, 1.0f);
        }

        /// <summary>
        /// Draws the 1000 mm design strip cut across the main (or L1) bars: bars seen end-on as
        /// dots, the bars running along the cut as a line. sf scales margins, pens and fonts so the
        /// same routine draws the panel and the report image.
        /// </summary>
        private void DrawCrossSection(Graphics g, int w, int h, float sf)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // The wide side margins leave room for the h label on the left and the d label on the
            // right.
            float mX = 70f * sf, mT = 26f * sf, mB = 30f * sf;
            float availW = w - 2 * mX, availH = h - mT - mB;
            if (availW < 60 || availH < 20) return;

            // A single scale keeps the section in true proportion, and the tighter of width or
            // depth decides it. Example: 500 by 300 px available and h = 200 mm give min(0.5, 1.5)
            // = 0.5 px/mm, so the section is drawn 500 by 100 px.
            double scale = Math.Min(availW / STRIP_WIDTH, availH / h_mm);
            float sw = (float)(STRIP_WIDTH * scale), sh = (float)(h_mm * scale);
            // The section is centred across the full width and centred vertically between the top
            // and bottom margins.
            float sx = (w - sw) / 2f, sy = mT + (availH - sh) / 2f;

            using (SolidBrush concBrush = new SolidBrush(Color.FromArgb(235, 235, 230)))
            using (Pen edgePen = new Pen(TextDark, 1.5f * sf))
            {
                g.FillRectangle(concBrush, sx, sy, sw, sh);
                g.DrawRectangle(edgePen, sx, sy, sw, sh);
            }

            // One-way: main bars at the bottom (+) and top (-), distribution bars along the cut.
            // A cantilever has no bottom main steel, so its distribution bars sit under the top bars.
            // Two-way: the L1 bars are the outer layer and the L2 bars lie on them; spacings are
            // the column-strip ones (positive at the bottom, interior negative at the top).
            double botSp, topSp, runSp;
            int runDia;
            string topTxt, botTxt;
            bool runAtTop;
            if (isOneWay)
            {
                // A spacing of zero marks a face with no main steel. The bar loop, the texts and
                // the running-bar test below all skip such a face.
                botSp = Mu_pos_1w > 0 ? spacing_pos : 0;
                topSp = Mu_neg_1w > 0 ? spacing_neg : 0;
                runSp = spacing_ts;
                runDia = distBarDia;
                runAtTop = botSp <= 0;
                topTxt = topSp > 0 ? string.Format("Top: Ø{0}@{1:F0}", mainBarDia, topSp) : "Top: none";
                botTxt = (botSp > 0 ? string.Format("Bottom: Ø{0}@{1:F0}", mainBarDia, botSp) : "Bottom: none") +
                         string.Format("    T&S: Ø{0}@{1:F0}    (1000 mm strip)", distBarDia, spacing_ts);
            }
            else
            {
                // spacing_strip is indexed [direction, location, strip], as in the results table.
                // [0,1,0] is the L1 positive column strip, [0,2,0] the L1 interior negative, and
                // [1,1,0] the L2 positive.
                botSp = spacing_strip[0, 1, 0];
                topSp = spacing_strip[0, 2, 0];
                runSp = spacing_strip[1, 1, 0];
                runDia = mainBarDia;
                runAtTop = false;
                topTxt = topSp > 0 ? string.Format("Top (CS): L1 Ø{0}@{1:F0}, L2 Ø{0}@{2:F0}", mainBarDia, topSp, spacing_strip[1, 2, 0]) : "Top: none";
                botTxt = string.Format("Bottom (CS): L1 Ø{0}@{1:F0}, L2 Ø{0}@{2:F0}    (1000 mm strip)", mainBarDia, botSp, runSp);
            }

            // The radius never drops below 1.8 px (scaled), so small bars on a wide strip stay
            // visible.
            float rMain = Math.Max((float)(mainBarDia / 2.0 * scale), 1.8f * sf);
            using (SolidBrush barBrush = new SolidBrush(Color.FromArgb(60, 60, 60)))
            {
                // Bar centres lie one cover plus half a bar diameter in from the bottom and top
                // faces.
                float yBot = sy + sh - (float)((cover_mm + mainBarDia / 2.0) * scale);
                float yTop = sy + (float)((cover_mm + mainBarDia / 2.0) * scale);
                // The strip holds floor(1000 / s) bars at spacing s, centred across it.
                foreach (var row in new[] { new { sp = botSp, y = yBot }, new { sp = topSp, y = yTop } })
                {
                    if (row.sp <= 0) continue;
                    // Example: s = 150 gives floor(1000 / 150) = 6 bars and x0 = (1000 - 5 × 150)
                    // / 2 = 125. The centres fall at 125, 275, ..., 875 mm, and the leftover 250
                    // mm is split evenly between the two ends.
                    int nBars = (int)Math.Floor(STRIP_WIDTH / row.sp);
                    double x0 = (STRIP_WIDTH - (nBars - 1) * row.sp) / 2;
                    for (int i = 0; i < nBars; i++)
                        g.FillEllipse(barBrush, sx + (float)((x0 + i * row.sp) * scale) - rMain, row.y - rMain, 2 * rMain, 2 * rMain);
                }
            }

            // The running layer's centre lies cover, one full main bar and half its own diameter
            // from the face, so it rests against the inner side of the main bars.
            float runOff = (float)((cover_mm + mainBarDia + runDia / 2.0) * scale);
            float inset = (float)(cover_mm * scale);
            // The line is as thick as the bar diameter at scale, with a minimum so thin bars still
            // show. Two-way L2 bars use the middle-strip colour.
            using (Pen runPen = new Pen(isOneWay ? NeutralGray : MidStripColor, Math.Max((float)(runDia * scale), 1.5f * sf)))
            {
                if (runSp > 0)
                {
                    // runAtTop is only ever true for one-way slabs, so two-way L2 bottom bars
                    // always sit just above the bottom L1 bars.
                    float yRun = runAtTop ? sy + runOff : sy + sh - runOff;
                    g.DrawLine(runPen, sx + inset, yRun, sx + sw - inset, yRun);
                }
                // Two-way top steel has its L2 layer under the L1 bars as well.
                if (!isOneWay && topSp > 0 && spacing_strip[1, 2, 0] > 0)
                    g.DrawLine(runPen, sx + inset, sy + runOff, sx + sw - inset, sy + runOff);
            }

            using (Font lblFont = new Font("Segoe UI", 7.5f * sf))
            using (SolidBrush dark = new SolidBrush(TextDark))
            using (Pen dimPen = new Pen(TextDark, 1f * sf))
            {
                // The bar notes start at the section's left edge, moved left where they would run
                // past the right side.
                float botX = Math.Max(2f * sf, Math.Min(sx, w - g.MeasureString(botTxt, lblFont).Width - 2f * sf));
                float topX = Math.Max(2f * sf, Math.Min(sx, w - g.MeasureString(topTxt, lblFont).Width - 2f * sf));
                g.DrawString(topTxt, lblFont, dark, topX, sy - 16f * sf);
                g.DrawString(botTxt, lblFont, dark, botX, sy + sh + 4f * sf);

                // Thickness dimension on the left, effective depth on the right.
                float dimX = sx - 10f * sf;
                // A vertical line with short ticks at both faces marks the thickness. The h label
                // ends 4 px (scaled) to the left of it and is centred on mid-depth by its measured
                // height.
                g.DrawLine(dimPen, dimX, sy, dimX, sy + sh);
                g.DrawLine(dimPen, dimX - 3f * sf, sy, dimX + 3f * sf, sy);
                g.DrawLine(dimPen, dimX - 3f * sf, sy + sh, dimX + 3f * sf, sy + sh);
                string hTxt = string.Format("h = {0:F0}", h_mm);
                SizeF hSize = g.MeasureString(hTxt, lblFont);
                g.DrawString(hTxt, lblFont, dark, dimX - 4f * sf - hSize.Width, sy + sh / 2 - hSize.Height / 2);

                // A two-way slab shows both layer depths on two lines. Measuring the text keeps
                // the block centred on mid-depth either way.
                string dTxt = isOneWay ? string.Format("d = {0:F0}", d_mm) : string.Format("d1 = {0:F0}\nd2 = {1:F0}", d_L1, d_L2);
                SizeF dSize = g.MeasureString(dTxt, lblFont);
                g.DrawString(dTxt, lblFont, dark, sx + sw + 6f * sf, sy + sh / 2 - dSize.Height / 2);
            }
        }

        /// <summary>
        /// Draws the one-way moment diagram along the span, sagging on the tension (lower) side.
        /// The ACI coefficient moments fix the support and midspan values, and a parabola through
        /// them gives the shape between.
        /// </summary>
        private void DrawOneWayMomentDiagram(Graphics g, int w, int h, float sf)
        {
            float mL = 50f * sf, mR = 50f * sf, mT = 30f * sf, mB = 40f * sf;
            float plotW = w - mL - mR, plotH = h - mT - mB;
            if (plotW < 60 || plotH < 40) return;

            // Values at the left support, midspan and right support, sagging positive. For a
            // cantilever (fixed at the left) M = -Mu-(1 - x/L)², which is -Mu-/4 at midspan.
            double Ma, Mm, Mb;
            // Condition 1 gives zero moment at the left and hogging at the right, 2 gives hogging
            // at both ends, and 3 is the cantilever. Any other value is drawn as simply supported,
            // with zero at both ends.
            switch (supportCondition)
            {
                case 1: Ma = 0; Mm = Mu_pos_1w; Mb = -Mu_neg_1w; break;
                case 2: Ma = -Mu_neg_1w; Mm = Mu_pos_1w; Mb = -Mu_neg_1w; break;
                case 3: Ma = -Mu_neg_1w; Mm = -Mu_neg_1w / 4.0; Mb = 0; break;
                default: Ma = 0; Mm = Mu_pos_1w; Mb = 0; break;
            }

            // Sixty segments give 61 samples, at x = i/60 of the span.
            const int n = 60;
            double[] M = new double[n + 1];
            // Both extremes start at zero, so the zero line stays inside the plot even when every
            // moment has the same sign. iMax stays at midspan if no sample is above zero.
            double mMax = 0, mMin = 0;
            int iMax = n / 2;
            for (int i = 0; i <= n; i++)
            {
                double x = (double)i / n;
                // This is the quadratic through (0, Ma), (0.5, Mm) and (1, Mb): each term is 1 at
                // its own point and 0 at the other two. For the cantilever it equals -Mu-(1 - x)²
                // exactly. For a simple span with Mm = 10 it is 40x(1 - x).
                M[i] = Ma * (1 - x) * (1 - 2 * x) + 4 * Mm * x * (1 - x) + Mb * x * (2 * x - 1);
                if (M[i] > mMax) { mMax = M[i]; iMax = i; }
                mMin = Math.Min(mMin, M[i]);
            }
            double range = mMax - mMin;
            // All-zero moments leave no range, and returning here avoids dividing by zero when k
            // is formed.
            if (range < 1e-9) return;

            // y grows downwards, so sagging moments plot below the zero line. Example: mMin = -20,
            // mMax = 10 and plotH = 150 give k = 5 px per kN-m and y0 = mT + 100. Then -20 lands
            // at mT and +10 at mT + 150.
            float k = (float)(plotH / range);
            float y0 = mT - (float)mMin * k;
            // An extra point on the zero line at each end closes the polygon, so the fill lies
            // between the curve and the beam line.
            PointF[] curve = new PointF[n + 3];
            curve[0] = new PointF(mL, y0);
            for (int i = 0; i <= n; i++)
                curve[i + 1] = new PointF(mL + plotW * i / n, y0 + (float)M[i] * k);
            curve[n + 2] = new PointF(mL + plotW, y0);

            using (SolidBrush fill = new SolidBrush(Color.FromArgb(50, AccentBlue)))
            using (Pen curvePen = new Pen(AccentBlue, 2f * sf))
            using (Pen beamPen = new Pen(TextDark, 2f * sf))
            using (Pen contPen = new Pen(TextDark, 1.2f * sf) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
            using (SolidBrush supBrush = new SolidBrush(NeutralGray))
            {
                g.FillPolygon(fill, curve);
                g.DrawLines(curvePen, curve);
                g.DrawLine(beamPen, mL, y0, mL + plotW, y0);

                float t = 7f * sf;
                if (supportCondition == 3)
                {
                    // Fixed end: a wall with hatching at the left.
                    g.DrawLine(beamPen, mL, y0 - 2 * t, mL, y0 + 2 * t);
                    // Hatch strokes, spaced t/1.5 apart, run down and to the left from the wall
                    // across its 4t height.
                    for (float yy = y0 - 2 * t; yy < y0 + 2 * t; yy += t / 1.5f)
                        g.DrawLine(contPen, mL, yy, mL - t, yy + t);
                }
                else
                {
                    // Filled triangles with their tips on the beam line mark the two supports.
                    foreach (float sxp in new[] { mL, mL + plotW })
                        g.FillPolygon(supBrush, new[] { new PointF(sxp, y0), new PointF(sxp - t, y0 + 1.6f * t), new PointF(sxp + t, y0 + 1.6f * t) });
                    // A continuous end carries on past its support.
                    if (supportCondition == 2) g.DrawLine(contPen, mL - 30f * sf, y0, mL, y0);
                    // Conditions 1 and 2 both continue past the right support, but only condition
                    // 2 past the left. This matches the negative end moments set above.
                    if (supportCondition >= 1) g.DrawLine(contPen, mL + plotW, y0, mL + plotW + 30f * sf, y0);
                }
            }

            using (Font lblFont = new Font("Segoe UI Semibold", 7.5f * sf))
            using (Font dimFont = new Font("Segoe UI", 7.5f * sf))
            using (SolidBrush blue = new SolidBrush(AccentBlue))
            using (SolidBrush red = new SolidBrush(DangerRed))
            using (SolidBrush dark = new SolidBrush(TextDark))
            {
                if (Mu_pos_1w > 0)
                {
                    string pTxt = string.Format("Mu+ = {0:F2} kN-m/m", Mu_pos_1w);
                    SizeF pSize = g.MeasureString(pTxt, lblFont);
                    // The curve array is offset by one for its closing point, hence iMax + 1. The
                    // label hangs just below the largest sagging sample.
                    g.DrawString(pTxt, lblFont, blue, curve[iMax + 1].X - pSize.Width / 2, curve[iMax + 1].Y + 2f * sf);
                }
                if (Mu_neg_1w > 0)
                {
                    string nTxt = string.Format("Mu- = {0:F2} kN-m/m", Mu_neg_1w);
                    SizeF nSize = g.MeasureString(nTxt, lblFont);
                    // The label sits just above the height of -Mu-, which is the curve's value at
                    // a hogging support. It is drawn at each end with a negative moment, so
                    // condition 2 shows it twice.
                    float yN = y0 - (float)Mu_neg_1w * k - nSize.Height - 2f * sf;
                    if (Ma < 0) g.DrawString(nTxt, lblFont, red, mL, yN);
                    if (Mb < 0) g.DrawString(nTxt, lblFont, red, mL + plotW - nSize.Width, yN);
                }
                // The footer uses the support combo's own text, so it reads whatever the list
                // displays.
                string sTxt = string.Format("L = {0:F0} mm    wu = {1:F2} kPa    {2}", L1_mm, wu_kPa, cboSupportCondition.Text);
                SizeF sSize = g.MeasureString(sTxt, dimFont);
                g.DrawString(sTxt, dimFont, dark, mL + plotW / 2 - sSize.Width / 2, h - sSize.Height - 4f * sf);
            }
        }

        /// <summary>
        /// Writes the results text for the slab type in use.
        /// </summary>
        private void UpdateResultsDisplay()
        {
            // Returning early keeps the results of an earlier run from showing once the inputs
            // become invalid.
            if (!calculationValid)
            {
                txtResults.Text = "  Enter valid design parameters to see results.";
                return;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Every rule is 80 characters long and, like each line, is indented two spaces.
            string sepLine = new string('=', 80);
            string secLine = new string('-', 80);

            sb.AppendLine("  " + sepLine);
            sb.AppendLine(string.Format("  SLAB DESIGN CHECK - ACI 318-25 | {0} | h = {1:F0} mm", isOneWay ? "One-Way Slab" : "Two-Way Slab", h_mm));
            sb.AppendLine("  " + sepLine);
            sb.AppendLine();

            sb.AppendLine("  GEOMETRY & MATERIALS");
            sb.AppendLine("  " + secLine);
            // {0,10:F0} right-aligns the value in ten characters, so the units line up down the
            // column.
            sb.AppendLine(string.Format("  Thickness h       = {0,10:F0} mm", h_mm));
            sb.AppendLine(string.Format("  Span L1           = {0,10:F0} mm", L1_mm));
            if (isOneWay)
            {
                sb.AppendLine(string.Format("  Support           = {0,10}", cboSupportCondition.Text));
                sb.AppendLine(string.Format("  Effective depth d = {0,10:F1} mm", d_mm));
            }
            else
            {
                sb.AppendLine(string.Format("  Span L2           = {0,10:F0} mm", L2_mm));
                sb.AppendLine(string.Format("  Panel             = {0,10}{1}", cboPanelType.Text, hasDropPanel ? ", drop panel" : ""));
                sb.AppendLine(string.Format("  Column c1 x c2    = {0,10:F0} x {1:F0} mm", c1_mm, c2_mm));
                sb.AppendLine(string.Format("  Clear span Ln1    = {0,10:F0} mm,  Ln2 = {1:F0} mm", Ln1, Ln2));
                // The L2 bars lie on the L1 bars, so their depth is one bar diameter less.
                sb.AppendLine(string.Format("  d (L1 layer)      = {0,10:F1} mm,  d (L2 layer) = {1:F1} mm", d_L1, d_L2));
            }
            sb.AppendLine(string.Format("  Clear cover       = {0,10:F0} mm", cover_mm));
            sb.AppendLine(string.Format("  f'c               = {0,10:F1} MPa", fc_MPa));
            sb.AppendLine(string.Format("  fy                = {0,10:F1} MPa", fy_MPa));
            sb.AppendLine(string.Format("  Ec                = {0,10:F0} MPa", Ec));
            sb.AppendLine(string.Format("  Beta1             = {0,10:F3}", beta1));
            sb.AppendLine();

            sb.AppendLine("  LOADING & THICKNESS");
            sb.AppendLine("  " + secLine);
            sb.AppendLine(string.Format("  wD / wL           = {0,10:F2} / {1:F2} kPa", wD_kPa, wL_kPa));
            sb.AppendLine(string.Format("  wu = 1.2D + 1.6L  = {0,10:F2} kPa", wu_kPa));
            // h_min and thicknessOK come from the calculation. The flag alone chooses the tag.
            sb.AppendLine(string.Format("  h_min             = {0,10:F1} mm     ", hMin) + (thicknessOK ? "[OK]" : "[NG: h below h_min]"));
            sb.AppendLine();

            if (isOneWay)
            {
                sb.AppendLine("  FLEXURE (per 1 m strip, ACI 6.5.2 coefficients)");
                sb.AppendLine("  " + secLine);
                // The required area shown is the design area, never below As,min, as in the report.
                if (Mu_pos_1w > 0)
                    sb.AppendLine(string.Format("  Bottom (+)  Mu = {0,8:F2} kN-m/m  As,req = {1,5:F0}  As,prov = {2,5:F0} mm2/m  Ø{3}@{4:F0}  ",
                        Mu_pos_1w, Math.Max(As_req_pos, As_min_flex), As_prov_pos, mainBarDia, spacing_pos) +
                        (flexPosOK && minReinfPosOK && spacingPosOK ? "[OK]" : "[NG]"));
                if (Mu_neg_1w > 0)
                    sb.AppendLine(string.Format("  Top (-)     Mu = {0,8:F2} kN-m/m  As,req = {1,5:F0}  As,prov = {2,5:F0} mm2/m  Ø{3}@{4:F0}  ",
                        Mu_neg_1w, Math.Max(As_req_neg, As_min_flex), As_prov_neg, mainBarDia, spacing_neg) +
                        (flexNegOK && minReinfNegOK && spacingNegOK ? "[OK]" : "[NG]"));
                sb.AppendLine(string.Format("  As,min            = {0,10:F0} mm2/m,  smax = min(3h, 450) = {1:F0} mm", As_min_flex, maxSpacing_flex));
                sb.AppendLine(string.Format("  T&S               = {0,10:F0} mm2/m,  Ø{1}@{2:F0} (As,prov = {3:F0}),  smax = {4:F0} mm  ",
                    As_ts, distBarDia, spacing_ts, As_prov_ts, maxSpacing_ts) + (spacingTsOK ? "[OK]" : "[NG]"));
                sb.AppendLine();

                sb.AppendLine("  ONE-WAY SHEAR (ACI 22.5.5.1)");
                sb.AppendLine("  " + secLine);
                sb.AppendLine(string.Format("  Vu = {0,8:F2} kN/m    φVc = {1,8:F2} kN/m    ", Vu_1w, phiVc_1w) + (shearOK_1w ? "[OK]" : "[NG]"));
            }
            else
            {
                string[] dirNames = { "L1", "L2" };
                string[] locNames = { "Ext. Negative", "Positive", "Int. Negative" };
                sb.AppendLine("  DIRECT DESIGN METHOD (ACI 8.10)");
                sb.AppendLine("  " + secLine);
                sb.AppendLine(string.Format("  Mo (L1 / L2)      = {0,10:F2} / {1:F2} kN-m", Mo[0], Mo[1]));
                sb.AppendLine(string.Format("  Column strip      = {0,10:F0} mm,  middle strip (L1 / L2) = {1:F0} / {2:F0} mm", csWidth[0], msWidth[0], msWidth[1]));
                sb.AppendLine(string.Format("  As,min            = {0,10:F0} mm2/m,  smax = min(2h, 450) = {1:F0} mm", As_min_2w, maxSpacing_2w));
                sb.AppendLine("  Dir  Location        Strip  Mu (kN-m/m)  As,req (mm2/m)  Bars");
                // Rows come out direction first, then location, then column strip before middle
                // strip, for at most twelve rows.
                for (int k = 0; k < 2; k++)
                    for (int s = 0; s < 3; s++)
                        for (int g = 0; g < 2; g++)
                        {
                            // Locations with no moment carry no steel and are left out, as in the
                            // adequacy check.
                            if (Mu_strip[k, s, g] <= 1e-6) continue;
                            // Provided area may fall up to 1 mm² short of the required area, and
                            // spacing may exceed the maximum by up to 1 mm, and the row still
                            // passes. Example: 399.6 provided against 400.4 required passes.
                            bool ok = As_strip_prov[k, s, g] >= As_strip_req[k, s, g] - 1 && spacing_strip[k, s, g] <= maxSpacing_2w + 1;
                            // The moment column prints Mu_strip_pm, while the skip test above
                            // reads Mu_strip.
                            sb.AppendLine(string.Format("  {0,-4} {1,-15} {2,-5} {3,12:F2} {4,15:F0}  Ø{5}@{6:F0}  {7}",
                                dirNames[k], locNames[s], g == 0 ? "CS" : "MS", Mu_strip_pm[k, s, g], As_strip_req[k, s, g],
                                mainBarDia, spacing_strip[k, s, g], ok ? "[OK]" : "[NG]"));
                        }
                sb.AppendLine();

                sb.AppendLine("  SHEAR (ACI 22.5.5.1, 22.6.5.2)");
                sb.AppendLine("  " + secLine);
                sb.AppendLine(string.Format("  One-way:   Vu = {0,8:F2} kN/m    φVc = {1,8:F2} kN/m    ", Vu_2w, phiVc_2w) + (shearOK_2w ? "[OK]" : "[NG]"));
                sb.AppendLine(string.Format("  Punching:  bo = {0:F0} mm,  vc = {1:F3} MPa", bo_punch, vc_punch));
                sb.AppendLine(string.Format("             Vu = {0,8:F2} kN      φVc = {1,8:F2} kN      ", Vu_punch, phiVc_punch) + (punchingOK ? "[OK]" : "[NG]"));
            }
            sb.AppendLine();

            sb.AppendLine("  " + sepLine);
            // overallAdequate is the verdict UpdateStatusBar shows too, so both always agree.
            sb.AppendLine(overallAdequate ? "    >>> SLAB IS ADEQUATE <<<" : "    >>> SLAB IS NOT ADEQUATE <<<");
            sb.AppendLine("  " + sepLine);

            // The finished text replaces the box's contents in a single assignment.
            txtResults.Text = sb.ToString();
        }

        private void UpdateStatusBar(string message)
        {
            toolStripStatusLabel1.Text = message;
            // The right label shows the verdict only after a valid calculation; otherwise it falls
            // back to the code name.
            toolStripStatusRight.Text = calculationValid
                ? (overallAdequate ? "ADEQUATE" : "NOT ADEQUATE")
                : "ACI 318-25";
        }

        private void ResetDefaults()
        {
            // The two-way inputs (L2, columns, panel type, drop panel) are reset as well, even
            // though one-way is selected.
            rdoOneWay.Checked = true;

            txtThickness.Text = "200";
            txtSpanL1.Text = "5000";
            txtSpanL2.Text = "5000";
            txtCover.Text = "20";
            txtFc.Text = "28";
            txtFy.Text = "420";
            txtDeadLoad.Text = "5.0";
            txtLiveLoad.Text = "2.4";

            // These two combos are set by item value rather than by index.
            cboMainBarSize.SelectedItem = 12;
            cboDistBarSize.SelectedItem = 10;
            cboSupportCondition.SelectedIndex = 2;
            cboPanelType.SelectedIndex = 0;
            chkDropPanel.Checked = false;
            txtColC1.Text = "400";
            txtColC2.Text = "400";
        }

        private void ExportPDF()
        {
            // Export needs the same validity flag as the views and results text.
            if (!calculationValid)
            {
                MessageBox.Show("Please ensure all inputs are valid before exporting.", "Export PDF",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = "PDF Files (*.pdf)|*.pdf";
                saveDialog.DefaultExt = "pdf";
                string type = isOneWay ? "OneWay" : "TwoWay";
                // The default name records type, thickness and time. A 200 mm one-way slab gives
                // SlabDesign_OneWay_200mm_ followed by a yyyyMMdd_HHmmss stamp.
                saveDialog.FileName = string.Format("SlabDesign_{0}_{1:F0}mm_{2:yyyyMMdd_HHmmss}.pdf", type, h_mm, DateTime.Now);

                // Cancelling the dialog leaves the form and status bar unchanged.
                if (saveDialog.ShowDialog() != DialogResult.OK) return;

                try
                {
                    GenerateReport(saveDialog.FileName);
                    // The status bar is updated only after GenerateReport returns without
                    // throwing.
                    UpdateStatusBar("PDF exported: " + System.IO.Path.GetFileName(saveDialog.FileName));

                    if (MessageBox.Show("PDF exported successfully. Open file?", "Export PDF",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // UseShellExecute = true passes the path to the shell, so the PDF opens in
                        // the program registered for it. Without it, starting a non-executable
                        // file fails on .NET Core and later.
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(saveDialog.FileName) { UseShellExecute = true });
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from GenerateReport and from opening the file both end here, and
                    // the dialog shows only the exception's message.
                    MessageBox.Show("Error exporting PDF: " + ex.Message, "Export PDF",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
