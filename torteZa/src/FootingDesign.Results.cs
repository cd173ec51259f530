/*
 * Formats the footing design results as a fixed-width text report and draws a scaled plan view of
 * the footing. The three Display methods append sections to a caller's StringBuilder, one for
 * isolated, one for combined and one for strap footings. They read fields of the form that must
 * already hold computed values, and only the bearing limit and combined total load are worked out
 * here. ResetDefaults refills the input controls with a standard set of values. The panel's Paint
 * handler draws nothing until calculationValid is set, then calls DrawPlanView, whose sf argument
 * scales margins, pen widths, fonts and label offsets together.
 */
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace torteZa
{
    public partial class FootingDesign : Form
    {
        /// <summary>
        /// Appends the isolated-footing report in a fixed order: loading, bearing, one-way shear,
        /// punching, flexure and development length. Each section header is followed by a rule of
        /// 76 box-drawing characters indented two spaces, and each check prints [OK] or [NG] from a
        /// stored flag.
        /// </summary>
        private void DisplayIsolatedResults(StringBuilder sb)
        {
            // Indexed by colPosition, so 0 is interior, 1 is edge and 2 is corner, the same
            // meaning DrawPlanView's switch gives it; any value outside 0 to 2 throws
            // IndexOutOfRangeException here.
            string[] colNames = { "Interior", "Edge", "Corner" };
            sb.AppendLine("  LOADING (Factored)");
            sb.AppendLine("  " + new string('─', 76));
            // {0,10:F1} right-aligns in ten characters with one decimal, so 1000 prints as "
            // 1000.0"; string.Format without a provider uses the current culture's decimal
            // separator.
            sb.AppendLine(string.Format("  Pu                     = {0,10:F1} kN", Pu1_kN));
            sb.AppendLine(string.Format("  Mux                    = {0,10:F1} kN·m", Mux1_kNm));
            sb.AppendLine(string.Format("  Muy                    = {0,10:F1} kN·m", Muy1_kNm));
            sb.AppendLine(string.Format("  Column Position        = {0,10}", colNames[colPosition]));
            sb.AppendLine();
            sb.AppendLine("  BEARING PRESSURE CHECK (ACI 13.3.1.1)");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  ex = Muy/Pu            = {0,10:F1} mm", ex_mm));
            sb.AppendLine(string.Format("  ey = Mux/Pu            = {0,10:F1} mm", ey_mm));
            sb.AppendLine(string.Format("  qu,max                 = {0,10:F1} kPa", qu_max));
            sb.AppendLine(string.Format("  qu,min                 = {0,10:F1} kPa", qu_min));
            sb.AppendLine(string.Format("  qa (allowable)         = {0,10:F1} kPa", qa_kPa));
            // The printed limit is recomputed here from qa_kPa, e.g. qa = 150 gives 210.0 kPa,
            // while the [OK]/[NG] text comes from the separately stored bearingOK flag.
            sb.AppendLine(string.Format("  Bearing Check          = {0,10}    qu,max ≤ 1.4×qa = {1:F1} kPa",
                bearingOK ? "[OK]" : "[NG]", qa_kPa * 1.4));
            sb.AppendLine();
            sb.AppendLine("  ONE-WAY SHEAR CHECK (ACI 22.5)");
            sb.AppendLine("  " + new string('─', 76));
            // The L and B directions carry their own demand, capacity and flag, so one direction
            // can fail while the other passes.
            sb.AppendLine(string.Format("  L-direction:  Vu = {0,8:F1} kN    ϕVc = {1,8:F1} kN    {2}",
                Vu_oneWayL, phiVc_oneWayL, oneWayShearOK_L ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("  B-direction:  Vu = {0,8:F1} kN    ϕVc = {1,8:F1} kN    {2}",
                Vu_oneWayB, phiVc_oneWayB, oneWayShearOK_B ? "[OK]" : "[NG]"));
            sb.AppendLine();
            sb.AppendLine("  PUNCHING SHEAR CHECK (ACI 22.6.5.2)");
            sb.AppendLine("  " + new string('─', 76));
            // bo is shown with no decimals, while the vc stresses use three because they are small
            // MPa values, e.g. 0.33×√28 ≈ 1.746.
            sb.AppendLine(string.Format("  bo                     = {0,10:F0} mm", bo_mm));
            sb.AppendLine(string.Format("  vc1 = 0.33√f'c         = {0,10:F3} MPa", vc_punch1));
            sb.AppendLine(string.Format("  vc2 = (0.17+0.33/β)√f'c = {0,10:F3} MPa", vc_punch2));
            sb.AppendLine(string.Format("  vc3 = (αs*d/bo+0.17)√f'c = {0,10:F3} MPa", vc_punch3));
            sb.AppendLine(string.Format("  vc (governing)         = {0,10:F3} MPa", vc_govern));
            sb.AppendLine(string.Format("  Vu,punch               = {0,10:F1} kN", Vu_punch));
            sb.AppendLine(string.Format("  ϕVc,punch              = {0,10:F1} kN", phiVc_punch));
            sb.AppendLine(string.Format("  Punching Check         = {0,10}", punchingOK ? "[OK]" : "[NG]"));
            sb.AppendLine();
            sb.AppendLine("  FLEXURAL DESIGN (ACI 22.2)");
            sb.AppendLine("  " + new string('─', 76));
            // Steel areas are printed per metre width with no decimals; As,req and As,prov come
            // from fields and are not compared here.
            sb.AppendLine(string.Format("  L-direction:  Mu = {0,8:F1} kN·m    As,req = {1,8:F0} mm²/m    As,prov = {2,8:F0} mm²/m    {3}",
                Mu_L, As_req_L, As_prov_L, flexOK_L ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("  B-direction:  Mu = {0,8:F1} kN·m    As,req = {1,8:F0} mm²/m    As,prov = {2,8:F0} mm²/m    {3}",
                Mu_B, As_req_B, As_prov_B, flexOK_B ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("  As,min = 0.0018bh      = {0,10:F0} mm²/m", As_min_flex));
            // Bar diameters print right after the ϕ symbol as stored, and the spacings are rounded
            // to whole millimetres.
            sb.AppendLine(string.Format("  Long dir: ϕ{0} @ {1:F0} mm c/c    Short dir: ϕ{2} @ {3:F0} mm c/c",
                longBarDia, spacing_L, shortBarDia, spacing_B));
            sb.AppendLine();
            sb.AppendLine("  DEVELOPMENT LENGTH (ACI 25.4.2.3)");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  ld,required            = {0,10:F0} mm", ld_req));
            sb.AppendLine(string.Format("  ld,available            = {0,10:F0} mm", ld_avail));
            sb.AppendLine(string.Format("  Development Check      = {0,10}", devLengthOK ? "[OK]" : "[NG]"));
        }

        /// <summary>
        /// Appends the combined-footing report with the same section layout, listing both columns'
        /// loads. One-way shear and flexure show single governing values taken from the diagrams,
        /// while punching is reported for each column.
        /// </summary>
        private void DisplayCombinedResults(StringBuilder sb)
        {
            sb.AppendLine("  LOADING (Factored)");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  Column 1: Pu1 = {0,8:F1} kN    Mux1 = {1,8:F1} kN·m    Muy1 = {2,8:F1} kN·m",
                Pu1_kN, Mux1_kNm, Muy1_kNm));
            sb.AppendLine(string.Format("  Column 2: Pu2 = {0,8:F1} kN    Mux2 = {1,8:F1} kN·m    Muy2 = {2,8:F1} kN·m",
                Pu2_kN, Mux2_kNm, Muy2_kNm));
            // The total is summed here rather than read from a field, e.g. the default 1000 + 800
            // prints 1800.0 kN.
            sb.AppendLine(string.Format("  Ptotal = {0:F1} kN    Resultant xR = {1:F0} mm from left edge",
                Pu1_kN + Pu2_kN, xR_mm));
            sb.AppendLine();
            sb.AppendLine("  BEARING PRESSURE");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  qu,left                = {0,10:F1} kPa", qu_left));
            sb.AppendLine(string.Format("  qu,right               = {0,10:F1} kPa", qu_right));
            sb.AppendLine(string.Format("  qa (allowable)         = {0,10:F1} kPa", qa_kPa));
            sb.AppendLine(string.Format("  Bearing Check          = {0,10}", combBearingOK ? "[OK]" : "[NG]"));
            sb.AppendLine();
            sb.AppendLine("  ONE-WAY SHEAR CHECK (ACI 22.5)");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  Vu,max (from diagram)  = {0,10:F1} kN", combVu_max));
            sb.AppendLine(string.Format("  ϕVc                    = {0,10:F1} kN", combPhiVc_oneWay));
            sb.AppendLine(string.Format("  One-Way Shear Check    = {0,10}", combOneWayOK ? "[OK]" : "[NG]"));
            sb.AppendLine();
            sb.AppendLine("  PUNCHING SHEAR CHECK (ACI 22.6.5.2)");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  Column 1: Vu = {0,8:F1} kN    ϕVc = {1,8:F1} kN    {2}",
                combVu_punch1, combPhiVc_punch1, combPunchOK1 ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("  Column 2: Vu = {0,8:F1} kN    ϕVc = {1,8:F1} kN    {2}",
                combVu_punch2, combPhiVc_punch2, combPunchOK2 ? "[OK]" : "[NG]"));
            sb.AppendLine();
            sb.AppendLine("  FLEXURAL DESIGN (ACI 22.2)");
            sb.AppendLine("  " + new string('─', 76));
            // The reported moment is the larger magnitude of the diagram's maximum and minimum, so
            // a larger negative extreme governs, e.g. max 250 and min −400 prints 400.0.
            sb.AppendLine(string.Format("  Mu,max (from diagram)  = {0,10:F1} kN·m",
                Math.Max(Math.Abs(combMu_max), Math.Abs(combMu_min))));
            sb.AppendLine(string.Format("  As,min = 0.0018bh      = {0,10:F0} mm²/m", combAs_min));
            sb.AppendLine(string.Format("  As,required            = {0,10:F0} mm²/m", combAs_req));
            sb.AppendLine(string.Format("  As,provided            = {0,10:F0} mm²/m", combAs_prov));
            // Only the long-bar diameter is printed, with a single spacing for the combined
            // footing.
            sb.AppendLine(string.Format("  Reinforcement: ϕ{0} @ {1:F0} mm c/c", longBarDia, combSpacing));
            sb.AppendLine(string.Format("  Flexure Check          = {0,10}", combFlexOK ? "[OK]" : "[NG]"));
            sb.AppendLine();
            sb.AppendLine("  DEVELOPMENT LENGTH (ACI 25.4.2.3)");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  ld,required            = {0,10:F0} mm", combLd_req));
            sb.AppendLine(string.Format("  ld,available            = {0,10:F0} mm", combLd_avail));
            sb.AppendLine(string.Format("  Development Check      = {0,10}", combDevOK ? "[OK]" : "[NG]"));
        }

        /// <summary>
        /// Appends the strap-footing report: loads and geometry, reactions under each pad, bearing
        /// per pad, strap beam design, then a full design of each pad. One required development
        /// length is checked against each pad's own available length.
        /// </summary>
        private void DisplayStrapResults(StringBuilder sb)
        {
            sb.AppendLine("  LOADING (Factored)");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  Column 1: Pu1 = {0,8:F1} kN    Mux1 = {1,8:F1} kN·m    Muy1 = {2,8:F1} kN·m",
                Pu1_kN, Mux1_kNm, Muy1_kNm));
            sb.AppendLine(string.Format("  Column 2: Pu2 = {0,8:F1} kN    Mux2 = {1,8:F1} kN·m    Muy2 = {2,8:F1} kN·m",
                Pu2_kN, Mux2_kNm, Muy2_kNm));
            sb.AppendLine(string.Format("  Eccentricity e1        = {0,10:F0} mm", strapE1_mm));
            sb.AppendLine(string.Format("  Distance d12           = {0,10:F0} mm", strapD12_mm));
            sb.AppendLine(string.Format("  Strap self-weight      = {0,10:F2} kN/m", strapSelfWeight_kNm));
            sb.AppendLine();
            sb.AppendLine("  REACTIONS (incl. strap self-weight)");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  R1 (under Ftg 1)       = {0,10:F1} kN", strapR1_kN));
            sb.AppendLine(string.Format("  R2 (under Ftg 2)       = {0,10:F1} kN", strapR2_kN));
            sb.AppendLine();
            sb.AppendLine("  BEARING PRESSURE");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  q1 (Ftg 1)             = {0,10:F1} kPa    {1}",
                strapQ1_kPa, strapBearingOK1 ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("  q2 (Ftg 2)             = {0,10:F1} kPa    {1}",
                strapQ2_kPa, strapBearingOK2 ? "[OK]" : "[NG]"));
            // The limit line is recomputed from qa_kPa, while each pad's [OK]/[NG] comes from its
            // own stored flag.
            sb.AppendLine(string.Format("  1.4 x qa               = {0,10:F1} kPa", qa_kPa * 1.4));
            sb.AppendLine();
            // The heading shows the strap width and the entered strap depth.
            sb.AppendLine(string.Format("  STRAP BEAM DESIGN (bs = {0:F0} mm, hs = {1:F0} mm)",
                strapBs_mm, strapHsInput_mm));
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  Vu,beam                = {0,10:F1} kN    ϕVc = {1,8:F1} kN    {2}",
                strapBeamVu_kN, strapBeamPhiVc_kN, strapBeamShearOK ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("  Mu,beam                = {0,10:F1} kN·m", strapBeamMu_kNm));
            sb.AppendLine(string.Format("  As,req                 = {0,10:F0} mm²/m    As,prov = {1,8:F0} mm²/m    {2}",
                strapBeamAs_req, strapBeamAs_prov, strapBeamFlexOK ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("  Reinforcement: ϕ{0} @ {1:F0} mm c/c", longBarDia, strapBeamSpacing));
            sb.AppendLine();
            // Pad 1's length label uses L_mm, while pad 2 uses strapL2_mm.
            sb.AppendLine(string.Format("  PAD 1 DESIGN (L1 = {0:F0} mm, edge column)", L_mm));
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  One-way shear:  Vu = {0,8:F1} kN    ϕVc = {1,8:F1} kN    {2}",
                strapPad1Vu, strapPad1PhiVc, strapPad1ShearOK ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("  Punching shear: Vu = {0,8:F1} kN    ϕVc = {1,8:F1} kN    {2}",
                strapPad1VuPunch, strapPad1PhiVcPunch, strapPad1PunchOK ? "[OK]" : "[NG]"));
            // The αs value in this line is fixed text and is not read from a field.
            sb.AppendLine(string.Format("  bo = {0:F0} mm    (αs = 30, edge column)", strapPad1Bo));
            sb.AppendLine(string.Format("  Flexure:        Mu = {0,8:F1} kN·m", strapPad1Mu));
            sb.AppendLine(string.Format("  As,req = {0,8:F0}    As,prov = {1,8:F0} mm²/m    ϕ{2} @ {3:F0} mm    {4}",
                strapPad1As_req, strapPad1As_prov, longBarDia, strapPad1Spacing,
                strapPad1FlexOK ? "[OK]" : "[NG]"));
            sb.AppendLine();
            sb.AppendLine(string.Format("  PAD 2 DESIGN (L2 = {0:F0} mm, interior column)", strapL2_mm));
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  One-way shear:  Vu = {0,8:F1} kN    ϕVc = {1,8:F1} kN    {2}",
                strapPad2Vu, strapPad2PhiVc, strapPad2ShearOK ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("  Punching shear: Vu = {0,8:F1} kN    ϕVc = {1,8:F1} kN    {2}",
                strapPad2VuPunch, strapPad2PhiVcPunch, strapPad2PunchOK ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("  bo = {0:F0} mm", strapPad2Bo));
            sb.AppendLine(string.Format("  Flexure:        Mu = {0,8:F1} kN·m", strapPad2Mu));
            sb.AppendLine(string.Format("  As,req = {0,8:F0}    As,prov = {1,8:F0} mm²/m    ϕ{2} @ {3:F0} mm    {4}",
                strapPad2As_req, strapPad2As_prov, longBarDia, strapPad2Spacing,
                strapPad2FlexOK ? "[OK]" : "[NG]"));
            sb.AppendLine();
            sb.AppendLine("  DEVELOPMENT LENGTH (ACI 25.4.2.3)");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine(string.Format("  ld,required            = {0,10:F0} mm", strapLd_req));
            sb.AppendLine(string.Format("  Pad 1: ld,avail        = {0,10:F0} mm    {1}", strapPad1Ld_avail,
                strapPad1DevOK ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("  Pad 2: ld,avail        = {0,10:F0} mm    {1}", strapPad2Ld_avail,
                strapPad2DevOK ? "[OK]" : "[NG]"));
        }

        /// <summary>
        /// Puts the input controls back to a standard case: an isolated interior 400×400 column on
        /// a 2000×2000×500 footing with 75 cover, f'c 28, fy 420, Pu 1000 with no moments, a second
        /// column of 800 and qa 150. It sets only control text and selections, leaving computed
        /// fields and calculationValid as they are, so results must be recalculated.
        /// </summary>
        private void ResetDefaults()
        {
            rdoIsolated.Checked = true;
            txtBc1.Text = "400"; txtHc1.Text = "400";
            txtCol1X.Text = "500";
            txtBc2.Text = "400"; txtHc2.Text = "400";
            txtColSpacing.Text = "1500";
            cboColPosition.SelectedIndex = 0;
            txtFootingL.Text = "2000"; txtFootingB.Text = "2000";
            txtFootingH.Text = "500"; txtCover.Text = "75";
            txtFc.Text = "28"; txtFy.Text = "420";
            txtPu1.Text = "1000"; txtMux1.Text = "0"; txtMuy1.Text = "0";
            txtPu2.Text = "800"; txtMux2.Text = "0"; txtMuy2.Text = "0";
            txtQa.Text = "150";
            // SelectedItem is set to a boxed int, so a selection happens only if the combo holds
            // an item equal to that int.
            cboMainBarSize.SelectedItem = 16;
            cboDistBarSize.SelectedItem = 16;
        }

        /// <summary>
        /// Skips drawing until a calculation has succeeded, so the panel stays blank instead of
        /// drawing from unset dimensions, where a zero maxDim would give an infinite scale.
        /// </summary>
        private void PnlPlanView_Paint(object sender, PaintEventArgs e)
        {
            if (!calculationValid) return;
            DrawPlanView(e.Graphics, pnlPlanView.Width, pnlPlanView.Height, 1.0f);
        }

        /// <summary>
        /// Draws into a w×h area of g. sf multiplies margins, pen widths, font sizes and label
        /// offsets so the same layout can be drawn at another scale; the geometry scale itself
        /// comes from fitting the footing into the area.
        /// </summary>
        private void DrawPlanView(Graphics g, int w, int h, float sf)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            // Strap footings have their own drawing routine, so everything after this return
            // serves isolated and combined footings only.
            if (IsStrap)
            {
                DrawStrapPlanView(g, w, h, sf);
                return;
            }

            // One scale serves both axes: the smaller drawable side is divided by the larger
            // footing side. For example, a 400×300 area with margin 40 gives 320×220 drawable;
            // with L = B = 2000 the scale is 0.11 px/mm, giving a 220×220 footing at (90, 40).
            float margin = 40f * sf;
            float drawW = w - 2 * margin;
            float drawH = h - 2 * margin;
            double maxDim = Math.Max(L_mm, B_mm);
            float fscale = (float)(Math.Min(drawW, drawH) / maxDim);

            float ftgW = (float)(L_mm * fscale);
            float ftgH = (float)(B_mm * fscale);
            float ftgX = (w - ftgW) / 2f;
            float ftgY = (h - ftgH) / 2f;

            using (SolidBrush brGray = new SolidBrush(Color.FromArgb(230, 230, 230)))
            { g.FillRectangle(brGray, ftgX, ftgY, ftgW, ftgH); }

            using (Pen penDark = new Pen(TextDark, 2f * sf))
            { g.DrawRectangle(penDark, ftgX, ftgY, ftgW, ftgH); }

            // Column sizes use the same millimetre-to-pixel scale, so they stay in proportion to
            // the footing.
            float c1W = (float)(bc1_mm * fscale);
            float c1H = (float)(hc1_mm * fscale);

            float c1X, c1Y;
            if (IsIsolated)
            {
                // Edge (1) sits flush with the left edge and is centred vertically, corner (2)
                // sits in the top-left corner, and any other value is centred both ways.
                switch (colPosition)
                {
                    case 1: c1X = ftgX; c1Y = ftgY + ftgH / 2f - c1H / 2f; break;
                    case 2: c1X = ftgX; c1Y = ftgY; break;
                    default: c1X = ftgX + ftgW / 2f - c1W / 2f; c1Y = ftgY + ftgH / 2f - c1H / 2f; break;
                }
            }
            else
            {
                // col1X_mm is measured from the footing's left edge to the column centre, so half
                // the column width is subtracted; the column is centred across B.
                c1X = ftgX + (float)(col1X_mm * fscale) - c1W / 2f;
                c1Y = ftgY + ftgH / 2f - c1H / 2f;
            }

            using (SolidBrush brCol1 = new SolidBrush(Color.FromArgb(180, 180, 180)))
            { g.FillRectangle(brCol1, c1X, c1Y, c1W, c1H); }
            using (Pen penCol1 = new Pen(TextDark, 1.5f * sf))
            { g.DrawRectangle(penCol1, c1X, c1Y, c1W, c1H); }

            // The second column is placed the same way from col2X_mm, again centred across the
            // width.
            if (IsCombined)
            {
                float c2W = (float)(bc2_mm * fscale);
                float c2H = (float)(hc2_mm * fscale);
                float c2X = ftgX + (float)(col2X_mm * fscale) - c2W / 2f;
                float c2Y = ftgY + ftgH / 2f - c2H / 2f;

                using (SolidBrush brCol2 = new SolidBrush(Color.FromArgb(180, 180, 180)))
                { g.FillRectangle(brCol2, c2X, c2Y, c2W, c2H); }
                using (Pen penCol2 = new Pen(TextDark, 1.5f * sf))
                { g.DrawRectangle(penCol2, c2X, c2Y, c2W, c2H); }
            }

            // Critical sections are drawn only for isolated footings: one-way shear lines at
            // distance d from each column face, running across the whole footing, and a punching
            // perimeter at d/2 around the column.
            if (IsIsolated)
            {
                using (Pen penShear = new Pen(DangerRed, 1.2f * sf) { DashStyle = DashStyle.Dash })
                {
                    // The offsets are not clamped, so for an edge or corner column the left or top
                    // shear line falls outside the footing outline.
                    float offsetOne = (float)(d_mm * fscale);
                    float shearXL = c1X - offsetOne;
                    float shearXR = c1X + c1W + offsetOne;
                    g.DrawLine(penShear, shearXL, ftgY, shearXL, ftgY + ftgH);
                    g.DrawLine(penShear, shearXR, ftgY, shearXR, ftgY + ftgH);
                    float shearYT = c1Y - offsetOne;
                    float shearYB = c1Y + c1H + offsetOne;
                    g.DrawLine(penShear, ftgX, shearYT, ftgX + ftgW, shearYT);
                    g.DrawLine(penShear, ftgX, shearYB, ftgX + ftgW, shearYB);
                }
                using (Pen penPunch = new Pen(AccentBlue, 1.2f * sf) { DashStyle = DashStyle.Dash })
                {
                    // The punching rectangle grows by d/2 on every side, e.g. d = 400 mm at 0.11
                    // px/mm gives 22 px per side.
                    float ocP = (float)(d_mm / 2.0 * fscale);
                    g.DrawRectangle(penPunch, c1X - ocP, c1Y - ocP, c1W + 2 * ocP, c1H + 2 * ocP);
                }
            }

            // Dimension lines are drawn below the footing for L and to its right for B, each with
            // 3·sf tick marks at both ends and a centred label.
            using (Font fontL = new Font("Segoe UI", 7f * sf))
            using (SolidBrush brText = new SolidBrush(TextDark))
            using (Pen penDim = new Pen(TextDark, 0.8f * sf))
            {
                float dimY = ftgY + ftgH + 15f * sf;
                g.DrawLine(penDim, ftgX, dimY, ftgX + ftgW, dimY);
                g.DrawLine(penDim, ftgX, dimY - 3 * sf, ftgX, dimY + 3 * sf);
                g.DrawLine(penDim, ftgX + ftgW, dimY - 3 * sf, ftgX + ftgW, dimY + 3 * sf);
                string dimL = $"L = {L_mm:F0}";
                SizeF szL = g.MeasureString(dimL, fontL);
                g.DrawString(dimL, fontL, brText, ftgX + ftgW / 2f - szL.Width / 2f, dimY + 2 * sf);

                float dimX = ftgX + ftgW + 15f * sf;
                g.DrawLine(penDim, dimX, ftgY, dimX, ftgY + ftgH);
                g.DrawLine(penDim, dimX - 3 * sf, ftgY, dimX + 3 * sf, ftgY);
                g.DrawLine(penDim, dimX - 3 * sf, ftgY + ftgH, dimX + 3 * sf, ftgY + ftgH);
                string dimB = $"B = {B_mm:F0}";
                SizeF szB = g.MeasureString(dimB, fontL);
                // The state is saved so the translation and rotation apply only to the B label;
                // without Restore the legend drawn afterwards would also be rotated.
                GraphicsState st = g.Save();
                // The origin moves to the label's centre and rotates −90°, so the text reads
                // bottom-to-top; offsetting by half the measured size centres it on that point.
                g.TranslateTransform(dimX + 12 * sf, ftgY + ftgH / 2f);
                g.RotateTransform(-90f);
                g.DrawString(dimB, fontL, brText, -szB.Width / 2f, -szB.Height / 2f);
                g.Restore(st);
            }

            // The legend sits 16·sf above the footing's top edge and is drawn for every layout
            // that reaches this point, including combined footings.
            using (Font fontKey = new Font("Segoe UI", 6.5f * sf))
            {
                float kx = ftgX;
                float ky = ftgY - 16f * sf;
                using (Pen penSK = new Pen(DangerRed, 1.2f * sf) { DashStyle = DashStyle.Dash })
                { g.DrawLine(penSK, kx, ky + 5 * sf, kx + 20 * sf, ky + 5 * sf); }
                // Brushes.Black is a shared stock brush, so it is used directly and not disposed
                // like the brushes created above.
                g.DrawString("One-way shear", fontKey, Brushes.Black, kx + 22 * sf, ky);
                // The second legend entry starts 100·sf to the right of the first, leaving room
                // for the first label.
                kx += 100 * sf;
                using (Pen penPK = new Pen(AccentBlue, 1.2f * sf) { DashStyle = DashStyle.Dash })
                { g.DrawLine(penPK, kx, ky + 5 * sf, kx + 20 * sf, ky + 5 * sf); }
                g.DrawString("Punching shear", fontKey, Brushes.Black, kx + 22 * sf, ky);
            }
        }
    }
}
