/*
 * Turns the column check's stored results into a fixed-width text report, a status-bar verdict and
 * an exported PDF. UpdateResultsDisplay only reads form fields such as Ag, rho, deltaNs, phiVnX
 * and utilization, so those fields must be current before it runs. calculationValid gates both the
 * on-screen report and ExportPDF. When it is false, the report shows a prompt and export stops
 * with a warning. UpdateStatusBar and the report's final line use the same pair of flags,
 * isAdequate and biaxialAdequate, so the two verdicts always agree.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using ETABSv1;

namespace torteZa
{
    public partial class ColumnDesign : Form
    {
        private void UpdateResultsDisplay()
        {
            // With no valid calculation, the report is replaced by a prompt, so no stale numbers
            // from an earlier run stay on screen.
            if (!calculationValid)
            {
                txtResults.Text = "  Enter valid design parameters to see results.";
                return;
            }

            // A tie diameter found in BarAreas uses the table area. Any other diameter falls back
            // to the circle area πd²/4, so 10 mm gives about 78.5 mm². This value only feeds the
            // printed Av breakdowns below; AvX and AvY are read as stored.
            double Ab_tie = BarAreas.ContainsKey(tieBarDia) ? BarAreas[tieBarDia] : (Math.PI * tieBarDia * tieBarDia / 4);
            StringBuilder sb = new StringBuilder();

            // Each section is padded to the same 80-column width, so the {0,10:...} alignment
            // keeps the values lined up when shown in a monospaced box.
            string sepLine = new string('=', 80);
            string secLine = new string('-', 80);

            sb.AppendLine("  " + sepLine);
            sb.AppendLine(string.Format("  COLUMN DESIGN CHECK - ACI 318-25 | {0:F0} x {1:F0} mm", b_mm, h_mm));
            sb.AppendLine("  " + sepLine);
            sb.AppendLine();

            sb.AppendLine("  SECTION PROPERTIES");
            sb.AppendLine("  " + secLine);
            sb.AppendLine(string.Format("  Width b           = {0,10:F0} mm", b_mm));
            sb.AppendLine(string.Format("  Height h          = {0,10:F0} mm", h_mm));
            sb.AppendLine(string.Format("  Gross Area Ag     = {0,10:F0} mm2", Ag));
            sb.AppendLine(string.Format("  Steel Area Ast    = {0,10:F0} mm2   ({1}-{2}mm dia bars, nb={3}, nh={4})",
                Ast, numBars, mainBarDia, barsAlongWidth, barsAlongHeight));
            // Both bounds are inclusive. rho = 0.0126 prints 1.26 % [OK], and exactly 0.08 still
            // passes.
            sb.AppendLine(string.Format("  Rho (Ast/Ag)      = {0,10:F2} %     ", rho * 100) +
                (rho >= 0.01 && rho <= 0.08 ? "[OK: 1%-8%]" : "[NG: outside 1%-8%]"));
            sb.AppendLine(string.Format("  Clear Cover       = {0,10:F0} mm", cover_mm));
            sb.AppendLine(string.Format("  d'                = {0,10:F1} mm", dPrime));
            sb.AppendLine();

            sb.AppendLine("  MATERIAL PROPERTIES");
            sb.AppendLine("  " + secLine);
            sb.AppendLine(string.Format("  f'c               = {0,10:F1} MPa", fc_MPa));
            sb.AppendLine(string.Format("  fy                = {0,10:F1} MPa", fy_MPa));
            sb.AppendLine(string.Format("  Ec                = {0,10:F0} MPa", Ec));
            sb.AppendLine(string.Format("  Beta1             = {0,10:F3}", beta1));
            sb.AppendLine();

            sb.AppendLine("  SLENDERNESS CHECK");
            sb.AppendLine("  " + secLine);
            sb.AppendLine(string.Format("  Lu                = {0,10:F0} mm", Lu_mm));
            sb.AppendLine(string.Format("  k                 = {0,10:F2}", kFactor));

            // The printed radius of gyration is 0.3 times the section depth, so h = 500 gives r =
            // 150 mm. The kLu/r shown is the stored slendernessRatio, not recomputed here.
            sb.AppendLine(string.Format("  Strong axis (h):  r = 0.3h = {0:F1} mm,  kLu/r = {1:F2}  ", 0.3 * h_mm, slendernessRatio) +
                (isSlender ? "[SLENDER]" : "[SHORT]"));
            // Amplification lines print for a slender member, in a braced or a sway frame.
            if (isSlender)
            {
                sb.AppendLine(string.Format("    delta_ns(x)     = {0,10:F3}", deltaNs));
                // The bracket restates the product, so the reader can check that Mu_design equals
                // deltaNs times the factored Mu_kNm.
                sb.AppendLine(string.Format("    Mux_design      = {0,10:F2} kN-m  (= {1:F3} x {2:F2})", Mu_design, deltaNs, Mu_kNm));
            }

            // The weak axis uses b in the same way, so b = 400 gives r = 120 mm.
            sb.AppendLine(string.Format("  Weak axis (b):    r = 0.3b = {0:F1} mm,  kLu/r = {1:F2}  ", 0.3 * b_mm, slendernessRatioY) +
                (isSlenderY ? "[SLENDER]" : "[SHORT]"));
            if (isSlenderY)
            {
                sb.AppendLine(string.Format("    delta_ns(y)     = {0,10:F3}", deltaNsY));
                sb.AppendLine(string.Format("    Muy_design      = {0,10:F2} kN-m  (= {1:F3} x {2:F2})", Muy_design, deltaNsY, Muy_kNm));
            }

            sb.AppendLine("  Frame type        = " + (isBraced ? "Braced (Nonsway)" : "Unbraced (Sway)"));
            sb.AppendLine();

            sb.AppendLine("  TIE SPACING CHECK (ACI 25.7.2.1)");
            sb.AppendLine("  " + secLine);
            // These are the three tie-spacing limits. With the defaults (20 mm bars, 10 mm ties,
            // 400 x 500) they are 320, 480 and 400 mm. The limit printed below is the stored
            // maxTieSpacing.
            sb.AppendLine(string.Format("  16*db_main        = {0,10:F0} mm", 16 * mainBarDia));
            sb.AppendLine(string.Format("  48*db_tie         = {0,10:F0} mm", 48 * tieBarDia));
            sb.AppendLine(string.Format("  min(b, h)         = {0,10:F0} mm", Math.Min(b_mm, h_mm)));
            sb.AppendLine(string.Format("  Max spacing        = {0,10:F0} mm", maxTieSpacing));
            sb.AppendLine(string.Format("  Provided spacing  = {0,10:F0} mm     ",
                tieSpacing_mm) + (tieSpacingOK ? "[OK]" : "[NG: exceeds maximum]"));
            sb.AppendLine();

            sb.AppendLine("  SHEAR CHECK USING TIES (Vux + Vuy)");
            sb.AppendLine("  " + secLine);
            sb.AppendLine(string.Format("  Vux               = {0,10:F1} kN,  φVn,x = {1,10:F1} kN     ", VuX_kN, phiVnX) + (shearOKX ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("    Ab_tie           = {0,10:F1} mm2 (Ø{1} mm)", Ab_tie, tieBarDia));
            // Av is shown as legs times one tie area. With 2 legs of 10 mm that is about 157 mm².
            sb.AppendLine(string.Format("    Avx              = {0,10:F0} mm2  (= {1} legs × {2:F1})", AvX, tieLegsX, Ab_tie));
            sb.AppendLine(string.Format("    Vc,x             = {0,10:F1} kN,  Vs,x = {1,10:F1} kN", VcX, VsX));
            sb.AppendLine(string.Format("  Vuy               = {0,10:F1} kN,  φVn,y = {1,10:F1} kN     ", VuY_kN, phiVnY) + (shearOKY ? "[OK]" : "[NG]"));
            sb.AppendLine(string.Format("    Avy              = {0,10:F0} mm2  (= {1} legs × {2:F1})", AvY, tieLegsY, Ab_tie));
            sb.AppendLine(string.Format("    Vc,y             = {0,10:F1} kN,  Vs,y = {1,10:F1} kN", VcY, VsY));
            sb.AppendLine();

            sb.AppendLine("  UNIAXIAL CAPACITY CHECK (Mux only)");
            sb.AppendLine("  " + secLine);
            sb.AppendLine(string.Format("  Phi*Pn(max)       = {0,10:F1} kN", phiPnMax));
            // A Pu exactly equal to phiPnMax passes, because the comparison is inclusive.
            sb.AppendLine(string.Format("  Pu                = {0,10:F1} kN      ", Pu_kN) + (Pu_kN <= phiPnMax ? "[OK]" : "[NG: exceeds max axial]"));
            sb.AppendLine(string.Format("  Phi*Mnx at Pu     = {0,10:F2} kN-m", phiMnAtPu));
            sb.AppendLine(string.Format("  Mux (design)      = {0,10:F2} kN-m", Mu_design));
            // Utilization is demand over capacity, and exactly 100 % still reads OK.
            sb.AppendLine(string.Format("  Utilization       = {0,10:F1} %     ", utilization * 100) + (utilization <= 1.0 ? "[OK]" : "[NG]"));
            sb.AppendLine();

            sb.AppendLine("  BIAXIAL CAPACITY CHECK (Mux + Muy)");
            sb.AppendLine("  " + secLine);
            sb.AppendLine(string.Format("  Mux (design)      = {0,10:F2} kN-m", Mu_design));
            sb.AppendLine(string.Format("  Muy (design)      = {0,10:F2} kN-m", Muy_design));
            sb.AppendLine(string.Format("  Biaxial Util.     = {0,10:F1} %     ", biaxialUtilization * 100) +
                (biaxialUtilization <= 1.0 ? "[OK]" : "[NG]"));
            sb.AppendLine();

            sb.AppendLine("  " + sepLine);
            // The final verdict combines only isAdequate and biaxialAdequate. The rho, tie-spacing
            // and shear flags above are printed but do not enter this line.
            string resultText = (isAdequate && biaxialAdequate) ? "  >>> SECTION IS ADEQUATE <<<" : "  >>> SECTION IS NOT ADEQUATE <<<";
            sb.AppendLine("  " + resultText);
            sb.AppendLine("  " + sepLine);

            // The whole report is assigned in one step, replacing any earlier text rather than
            // appending to it.
            txtResults.Text = sb.ToString();
        }

        private void UpdateStatusBar(string message)
        {
            toolStripStatusLabel1.Text = message;
            bool isValid = isAdequate && biaxialAdequate;
            // The right-hand label shows a verdict only after a valid calculation. Otherwise it
            // falls back to the code name, so an old verdict is never left showing over invalid
            // input.
            toolStripStatusRight.Text = calculationValid ? (isValid ? "ADEQUATE" : "NOT ADEQUATE") : "ACI 318-25";
        }

        private void ResetDefaults()
        {
            txtWidth.Text = "400";
            txtHeight.Text = "500";
            txtCover.Text = "40";
            txtFc.Text = "28";
            txtFy.Text = "420";
            // SelectedItem is given a boxed int, so it matches only if the combo box holds int
            // items with that value.
            cboMainBarSize.SelectedItem = 20;
            txtBarsWidth.Text = "3";
            txtBarsHeight.Text = "3";
            cboTieBarSize.SelectedItem = 10;
            txtTieLegsX.Text = "2";
            txtTieLegsY.Text = "2";
            txtTieSpacing.Text = "300";
            txtPu.Text = "1500";
            txtMu.Text = "200";
            // A zero Muy, Vux and Vuy makes the default case uniaxial with no shear demand. Only
            // Mu = 200 kN-m acts, along with Pu = 1500 kN.
            txtMuy.Text = "0";
            txtVux.Text = "0";
            txtVuy.Text = "0";
            txtLu.Text = "3000";
            txtK.Text = "1.0";
            chkBraced.Checked = true;
        }

        private void ExportPDF()
        {
            // Export is refused until a valid calculation exists, which matches the prompt shown
            // in the results box.
            if (!calculationValid)
            {
                MessageBox.Show("Please ensure all inputs are valid before exporting.",
                    "Export PDF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = "PDF Files (*.pdf)|*.pdf";
                saveDialog.DefaultExt = "pdf";
                // The suggested name carries the section size and a timestamp, for example
                // ColumnDesign_400x500_ followed by yyyyMMdd_HHmmss. Repeated exports of one
                // section therefore do not suggest the same name.
                saveDialog.FileName = $"ColumnDesign_{b_mm:F0}x{h_mm:F0}_{DateTime.Now:yyyyMMdd_HHmmss}.pdf";

                // Cancelling the dialog ends the method without writing anything.
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // Any exception from GenerateReport, the status update or the later open is
                    // caught here and shown as an error box.
                    try
                    {
                        GenerateReport(saveDialog.FileName);
                        UpdateStatusBar("PDF exported: " + Path.GetFileName(saveDialog.FileName));

                        var result = MessageBox.Show("PDF exported successfully. Open file?", "Export PDF", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            // UseShellExecute = true makes the OS open the PDF with its associated
                            // viewer instead of trying to run the file as a program.
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(saveDialog.FileName) { UseShellExecute = true });
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error exporting PDF: " + ex.Message, "Export PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
