/*
 * Reads the corbel inputs from the form's text boxes and computes the effective depth, shear span,
 * shear capacity, the primary and horizontal steel areas, bar counts, bearing stress and
 * development length. It writes a fixed-width text report to txtResults and a one-line status. It
 * stores the bar sizes, counts, areas and development length in form fields, then invalidates the
 * 3D panel, and the three drawing panels when they are visible, to request a repaint. The 3D paint
 * handler passes the panel's size to a drawing overload.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace corbeldesigner
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs the whole calculation in one pass: parse, validate, compute, format the report,
        /// then repaint. Inputs are read as mm, MPa and kN. Intermediate results are converted so
        /// that steel areas come out in mm² and capacities in kN.
        /// </summary>
        private void PerformCalculation()
        {
            try
            {
                // double.Parse uses the current culture. Empty or non-numeric text throws
                // FormatException, which is handled at the bottom of the method.
                double b = double.Parse(txtWidth.Text);
                double a = double.Parse(txtProjection.Text);
                double h = double.Parse(txtDepth.Text);
                double Lb = double.Parse(txtBearingLength.Text);
                double cover = double.Parse(txtCover.Text);
                double fc = double.Parse(txtFc.Text);
                double fy = double.Parse(txtFy.Text);
                int primaryBarSize = int.Parse(txtBarSizeAn.Text);
                int horizontalBarSize = int.Parse(txtBarSizeAh.Text);
                double Vu = double.Parse(txtVu.Text);
                double Nuc = double.Parse(txtNuc.Text);

                // Lb, cover and Nuc are not checked here. When this guard fails, the results are
                // cleared and the status bar keeps its previous text.
                if (b <= 0 || a <= 0 || h <= 0 || fc <= 0 || fy <= 0 || Vu <= 0 || primaryBarSize <= 0 || horizontalBarSize <= 0)
                {
                    txtResults.Text = "";
                    panel3D.Invalidate();
                    return;
                }

                // The horizontal force is raised to at least 0.2Vu; for example, Vu = 300 kN with
                // Nuc = 20 kN becomes 60 kN.
                Nuc = Math.Max(Nuc, 0.2 * Vu);
                // Effective depth, for example h = 500, cover = 50 gives d = 450 mm.
                double d = h - cover;
                // The shear span is measured to the middle of the bearing length; a = 300, Lb =
                // 200 gives av = 200 mm. It is clamped to zero when Lb exceeds 2a.
                double av = a - Lb / 2;
                if (av < 0) av = 0;
                // Av is the ratio av/d, not an area; 200/450 = 0.444 passes the ≤ 1.0 geometry
                // check.
                double Av = av / d;
                bool geometryOK = Av <= 1.0;

                double phi_v = 0.75, phi_f = 0.9;

                // b·d is in mm² and fc in MPa, so dividing by 1000 gives kN. With b = 400, d =
                // 450, fc = 30, the limits are 1080, 1026 and 1980 kN, so Vn = 1026 and φVn =
                // 769.5 kN.
                double Vn1 = 0.2 * fc * b * d / 1000;
                double Vn2 = (3.3 + 0.08 * fc) * b * d / 1000;
                double Vn3 = 11 * b * d / 1000;
                double Vn = Math.Min(Vn1, Math.Min(Vn2, Vn3));
                double phi_Vn = phi_v * Vn;
                bool shearOK = phi_Vn >= Vu;

                double mu_factor = 1.4;
                // Shear-friction steel in mm²: 300 kN gives 300000 / (0.75·420·1.4) = 680.3 mm²
                // for fy = 420.
                double Avf = Vu * 1000 / (phi_v * fy * mu_factor);
                // Af is a moment in kN·mm, from the load at av plus Nuc acting at h − d: 300·200 +
                // 60·50 = 63000.
                double Af = Vu * av + Nuc * (h - d);
                // Mu here is the moment divided by φbd², in MPa: 63e6 / (0.9·400·450²) = 0.864.
                double Mu = Af * 1000 / (phi_f * b * d * d);
                double R_factor = 0.85 * fc / fy;
                // Flexural steel ratio. Max(0, …) keeps the square root real when Mu exceeds
                // 0.425fc, in which case pf falls back to 0.85fc/fy. The example gives pf ≈
                // 0.00209, so As_flexure ≈ 376.7 mm².
                double pf = R_factor * (1 - Math.Sqrt(Math.Max(0, 1 - 2 * Mu / (0.85 * fc))));
                pf = Math.Max(pf, 0);
                double As_flexure = Math.Max(pf * b * d, 0);
                // Direct tension steel: 60000 / (0.75·420) = 190.5 mm².
                double An = Nuc * 1000 / (phi_v * fy);
                // Minimum primary steel: 0.04·30·180000 / 420 = 514.3 mm².
                double An_min = 0.04 * fc * b * d / fy;
                // Governing primary area: max(567.2, 453.5 + 190.5 = 644.0, 514.3) = 644.0 mm².
                double As = Math.Max(Math.Max(As_flexure + An, 2.0 / 3 * Avf + An), An_min);
                // Horizontal ties take half of the primary steel beyond An: 0.5·(644.0 − 190.5) =
                // 226.8 mm².
                double Ah = Math.Max(0.5 * (As - An), 0);
                double bearingArea = b * Lb;
                // Bearing stress in MPa: 300000 / (400·200) = 3.75, against a limit of
                // 0.65·0.85·30 = 16.575.
                double bearingStress = Vu * 1000 / bearingArea;
                double phi_bearing = 0.65;
                double bearingLimit = phi_bearing * 0.85 * fc;
                bool bearingOK = bearingStress <= bearingLimit;

                // These results are kept in form fields so they outlive this method.
                barSizeAn = primaryBarSize;
                barSizeAh = horizontalBarSize;
                double barAreaAn = GetBarArea(primaryBarSize);
                double barAreaAh = GetBarArea(horizontalBarSize);
                // Ceiling rounds the bar count up so the provided area is never below the required
                // area.
                numBarsAn = (int)Math.Ceiling(As / barAreaAn);
                numBarsAh = (int)Math.Ceiling(Ah / barAreaAh);
                // The field An receives the total primary area As, not the local direct-tension
                // area An. this. is needed because the local Ah shadows the field.
                this.An = As;
                this.Ah = Ah;

                double psi_t = 1.3;
                double psi_e = 1.0;
                // The bar-size factor is 0.8 for diameters of 20 mm or less.
                double psi_s = primaryBarSize <= 20 ? 0.8 : 1.0;
                double lambda = 1.0;
                
                // Calculate development length for view
                if (fc > 0)
                {
                    double sqrt_fc = Math.Sqrt(fc);
                    // ld = fy·ψt·ψe·ψs / (1.7λ√fc) · db. For fy = 420, fc = 30 and a 20 mm bar
                    // this gives 436.8 / 9.311 · 20 ≈ 938 mm.
                    developmentLength = (fy * psi_t * psi_e * psi_s) / (1.7 * lambda * sqrt_fc) * primaryBarSize;
                    // The development length is never taken below 300 mm.
                    developmentLength = Math.Max(developmentLength, 300);
                }
                else
                {
                    developmentLength = 300;
                }

                // Labels are padded with spaces so the values line up in columns. The numbers are
                // formatted with the current culture.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("═══════════════════════════════════════════════════════════════");
                sb.AppendLine("COLUMN CORBEL DESIGN - ACI 318-25");
                sb.AppendLine("═══════════════════════════════════════════════════════════════");
                sb.AppendLine();
                sb.AppendLine("INPUT PARAMETERS:");
                sb.AppendLine(string.Format("  Width (b):                    {0:F1} mm", b));
                sb.AppendLine(string.Format("  Projection (a):               {0:F1} mm", a));
                sb.AppendLine(string.Format("  Shear Span (av):              {0:F1} mm  (a - Lb/2)", av));
                sb.AppendLine(string.Format("  Total Depth (h):              {0:F1} mm", h));
                sb.AppendLine(string.Format("  Effective Depth (d):          {0:F1} mm", d));
                sb.AppendLine(string.Format("  Bearing Length:               {0:F1} mm", Lb));
                sb.AppendLine(string.Format("  Cover:                        {0:F1} mm", cover));
                sb.AppendLine(string.Format("  f'c:                          {0:F1} MPa", fc));
                sb.AppendLine(string.Format("  fy:                           {0:F1} MPa", fy));
                sb.AppendLine(string.Format("  Primary Tension Bar Diameter: {0} mm", primaryBarSize));
                sb.AppendLine(string.Format("  Horizontal Ties Bar Diameter: {0} mm", horizontalBarSize));
                sb.AppendLine(string.Format("  Vu (factored vertical load):  {0:F1} kN", Vu));
                sb.AppendLine(string.Format("  Nuc (factored horizontal):    {0:F1} kN (min 0.2Vu = {1:F1} kN)", Nuc, 0.2 * Vu));
                sb.AppendLine();
                sb.AppendLine("───────────────────────────────────────────────────────────────");
                sb.AppendLine("GEOMETRY CHECKS:");
                sb.AppendLine("───────────────────────────────────────────────────────────────");
                sb.AppendLine(string.Format("  av/d Ratio:                   {0:F3}  (av = {1:F1} mm)", Av, av));
                // The geometry section shows the av/d ratio, with a pass or fail line.
                if (geometryOK)
                    sb.AppendLine("  ✓ av/d ≤ 1.0                 OK (ACI 318-25 Section 16.5.1.1)");
                else
                    sb.AppendLine("  ✗ av/d > 1.0                 NOT OK - Adjust geometry");
                sb.AppendLine();

                sb.AppendLine("───────────────────────────────────────────────────────────────");
                sb.AppendLine("SHEAR DESIGN (ACI 318-25 Section 22.9.4.2):");
                sb.AppendLine("───────────────────────────────────────────────────────────────");
                sb.AppendLine(string.Format("  Vn (nominal capacity):        {0:F2} kN", Vn));
                sb.AppendLine(string.Format("  φVn (design capacity):        {0:F2} kN", phi_Vn));
                sb.AppendLine(string.Format("  Vu (required):                {0:F2} kN", Vu));
                // Vu > 0 is guaranteed by the guard, so the ratio φVn/Vu cannot divide by zero.
                if (shearOK)
                    sb.AppendLine(string.Format("  ✓ φVn ≥ Vu                    OK (Ratio: {0:F3})", phi_Vn / Vu));
                else
                    sb.AppendLine("  ✗ φVn < Vu                    NOT OK - Increase section");
                sb.AppendLine();

                sb.AppendLine("───────────────────────────────────────────────────────────────");
                sb.AppendLine("REINFORCEMENT REQUIREMENTS:");
                sb.AppendLine("───────────────────────────────────────────────────────────────");
                sb.AppendLine(string.Format("  Avf (shear-friction):         {0:F1} mm²", Avf));
                sb.AppendLine(string.Format("  Af (flexure):                 {0:F1} mm²", As_flexure));
                sb.AppendLine(string.Format("  An (direct tension):          {0:F1} mm²", An));
                sb.AppendLine(string.Format("  Asc (primary tension):        {0:F1} mm²", As));
                sb.AppendLine(string.Format("    = max(Af+An, ⅔Avf+An, An,min)"));
                sb.AppendLine(string.Format("    Af+An = {0:F1}, ⅔Avf+An = {1:F1}, An,min = {2:F1}", As_flexure + An, 2.0 / 3 * Avf + An, An_min));
                sb.AppendLine(string.Format("  Ah (horizontal):              {0:F1} mm²", Ah));
                sb.AppendLine();
                sb.AppendLine("  Bar Requirements:");
                sb.AppendLine(string.Format("    Primary tension bars:       {0} - D{1} bars", numBarsAn, primaryBarSize));
                sb.AppendLine(string.Format("    Horizontal bars:            {0} - D{1} bars", numBarsAh, horizontalBarSize));
                sb.AppendLine();
                sb.AppendLine("  Development Length (ACI 318-25 Section 25.4.2.3):");
                sb.AppendLine(string.Format("    ld (development length):     {0:F0} mm", developmentLength));
                sb.AppendLine(string.Format("    Primary bars extend {0:F0} mm into column", developmentLength));
                sb.AppendLine();

                sb.AppendLine("───────────────────────────────────────────────────────────────");
                sb.AppendLine("BEARING CHECK (ACI 318-25 Section 22.8.3.2):");
                sb.AppendLine("───────────────────────────────────────────────────────────────");
                sb.AppendLine(string.Format("  Bearing Area:                 {0:F0} mm²", bearingArea));
                sb.AppendLine(string.Format("  Bearing Stress:               {0:F2} MPa", bearingStress));
                sb.AppendLine(string.Format("  φ(0.85f'c):                   {0:F2} MPa", bearingLimit));
                if (bearingOK)
                    sb.AppendLine(string.Format("  ✓ Bearing stress OK           (Ratio: {0:F3})", bearingStress / bearingLimit));
                else
                    sb.AppendLine("  ✗ Bearing stress EXCEEDED     - Increase bearing area");
                sb.AppendLine();

                sb.AppendLine("───────────────────────────────────────────────────────────────");
                sb.AppendLine("DESIGN SUMMARY:");
                sb.AppendLine("───────────────────────────────────────────────────────────────");
                // The design is acceptable only when all three checks pass. Bar counts are
                // repeated in the summary only in that case; otherwise each failed check adds its
                // own advice line.
                if (geometryOK && shearOK && bearingOK)
                {
                    sb.AppendLine("  ✓ DESIGN ACCEPTABLE");
                    sb.AppendLine();
                    sb.AppendLine("  Required Reinforcement:");
                    sb.AppendLine(string.Format("    Primary tension: {0} - D{1} bars ({2:F1} mm²)", numBarsAn, primaryBarSize, As));
                    sb.AppendLine(string.Format("    Horizontal:      {0} - D{1} bars ({2:F1} mm²)", numBarsAh, horizontalBarSize, Ah));
                }
                else
                {
                    sb.AppendLine("  ✗ DESIGN NOT ACCEPTABLE");
                    sb.AppendLine();
                    if (!geometryOK) sb.AppendLine("    - Adjust a/d ratio (must be ≤ 1.0)");
                    if (!shearOK) sb.AppendLine("    - Increase section dimensions or f'c");
                    if (!bearingOK) sb.AppendLine("    - Increase bearing plate length");
                }
                sb.AppendLine();
                sb.AppendLine("═══════════════════════════════════════════════════════════════");

                // The report is shown first, then the 3D view is invalidated so it repaints from
                // the fields just set.
                txtResults.Text = sb.ToString();
                panel3D.Invalidate();
                
                // Update drawings if visible
                if (groupBoxDrawings.Visible)
                {
                    panelPlan.Invalidate();
                    panelFrontElevation.Invalidate();
                    panelSideElevation.Invalidate();
                }
                
                // The status bar repeats the verdict, φVn and the governing primary area As.
                string status = (geometryOK && shearOK && bearingOK) ? "ACCEPTABLE" : "NOT ACCEPTABLE";
                UpdateStatusBar(string.Format("Live update - {0} | φVn = {1:F2} kN | An = {2:F0} mm²", 
                    status, phi_Vn, As));
            }
            catch (FormatException)
            {
                txtResults.Text = "";
                panel3D.Invalidate();
                UpdateStatusBar("Waiting for valid inputs...");
            }
            catch (Exception)
            {
                txtResults.Text = "";
                panel3D.Invalidate();
                UpdateStatusBar("Waiting for valid inputs...");
            }
        }

        /// <summary>
        /// Exceptions from drawing are swallowed, so a failed render leaves the panel blank instead
        /// of escaping the Paint event.
        /// </summary>
        private void panel3D_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                DrawCorbel3D(e.Graphics);
            }
            catch { }
        }

        /// <summary>
        /// Passes the panel's current client size, or zero when the panel is null, to the full
        /// drawing overload along with a fixed true argument.
        /// </summary>
        private void DrawCorbel3D(Graphics g)
        {
            int width = panel3D != null ? panel3D.Width : 0;
            int height = panel3D != null ? panel3D.Height : 0;
            DrawCorbel3D(g, width, height, true);
        }
    }
}
