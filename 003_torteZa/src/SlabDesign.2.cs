using System;
using System.Drawing;
using System.Windows.Forms;

namespace torteZa
{
    public partial class SlabDesign : Form
    {
        private void DrawTwoWayPanelLayout(Graphics g, int w, int h, float sf)
        {
            int margin = (int)(40f * sf);
            int panelW = w - 2 * margin;
            int panelH = h - 2 * margin;
            // Skip drawing when the area left after the margins is too small to hold a readable
            // plan.
            if (panelW < 100 || panelH < 80) return;

            double scaleX = (double)panelW / L1_mm;
            double scaleY = (double)panelH / L2_mm;
            // Uniform scale keeps the L1:L2 proportions, and 0.85 leaves room for the labels.
            // Example: panel area 400x300 px with L1 = L2 = 5000 mm gives min(0.08, 0.06) * 0.85 =
            // 0.051 px/mm, so the slab draws as 255 px square.
            double scale = Math.Min(scaleX, scaleY) * 0.85;

            double pixW = L1_mm * scale;
            double pixH = L2_mm * scale;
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
                // Columns are centred on the panel corners, so half of each one lies outside the
                // outline.
                g.FillRectangle(colBrush, (float)(px - c1_pix / 2), (float)(py - c2_pix / 2), (float)c1_pix, (float)c2_pix);
                g.FillRectangle(colBrush, (float)(px + pixW - c1_pix / 2), (float)(py - c2_pix / 2), (float)c1_pix, (float)c2_pix);
                g.FillRectangle(colBrush, (float)(px - c1_pix / 2), (float)(py + pixH - c2_pix / 2), (float)c1_pix, (float)c2_pix);
                g.FillRectangle(colBrush, (float)(px + pixW - c1_pix / 2), (float)(py + pixH - c2_pix / 2), (float)c1_pix, (float)c2_pix);
            }

            // Each column-strip line is offset half of csWidth[0] inward from the left and right
            // edges.
            double csW_pix = csWidth[0] / 2 * scale;
            using (Pen csPen = new Pen(ColStripColor, 1.2f * sf) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
            {
                g.DrawLine(csPen, (float)(px + csW_pix), (float)py, (float)(px + csW_pix), (float)(py + pixH));
                g.DrawLine(csPen, (float)(px + pixW - csW_pix), (float)py, (float)(px + pixW - csW_pix), (float)(py + pixH));
            }

            // These lines are offset half of csWidth[1] from the top and bottom edges.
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
                using (Pen dimPen = new Pen(TextDark, 1f * sf) { CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(4f * sf, 4f * sf) })
                {
                    g.DrawLine(dimPen, (float)px, dimY + 7f * sf, (float)(px + pixW), dimY + 7f * sf);
                }

                float lblX = (float)(px + pixW + 15f * sf);
                // Save and restore the graphics state so the rotation and translation do not carry
                // into later drawing.
                System.Drawing.Drawing2D.GraphicsState state = g.Save();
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

                if (punchingOK)
                {
                    using (Pen punchPen = new Pen(SuccessGreen, 1.5f * sf) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                    {
                        // The punching critical section lies d/2 from each column face, so its
                        // sides are c1 + d and c2 + d. Example: c1 = 400 mm, d = 160 mm gives 560
                        // mm. It is drawn only at the top-left column and only when punching
                        // passes.
                        float punchW = (float)((c1_mm + d_mm) * scale);
                        float punchH = (float)((c2_mm + d_mm) * scale);
                        g.DrawRectangle(punchPen, (float)(px - punchW / 2), (float)(py - punchH / 2), punchW, punchH);
                    }
                }
            }
        }

        private void UpdateStatusBar(string message)
        {
            toolStripStatusLabel1.Text = message;
            // The verdict shows only after a valid calculation; otherwise the code reference text
            // shows.
            toolStripStatusRight.Text = calculationValid
                ? (overallAdequate ? "ADEQUATE" : "NOT ADEQUATE")
                : "ACI 318-25";
        }

        private void ResetDefaults()
        {
            rdoOneWay.Checked = true;

            txtThickness.Text = "200";
            txtSpanL1.Text = "5000";
            txtSpanL2.Text = "5000";
            txtCover.Text = "20";
            txtFc.Text = "28";
            txtFy.Text = "420";
            txtDeadLoad.Text = "5.0";
            txtLiveLoad.Text = "2.4";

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
            // Export is refused until the inputs have produced a valid calculation.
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
                // The name holds the slab type, the thickness rounded to whole millimetres and a
                // timestamp to the second.
                saveDialog.FileName = string.Format("SlabDesign_{0}_{1:F0}mm_{2:yyyyMMdd_HHmmss}.pdf", type, h_mm, DateTime.Now);

                if (saveDialog.ShowDialog() != DialogResult.OK) return;

                // The status bar changes only after the report has been written; any failure in
                // writing or opening the file goes to the error box.
                try
                {
                    GenerateReport(saveDialog.FileName);
                    UpdateStatusBar("PDF exported: " + System.IO.Path.GetFileName(saveDialog.FileName));

                    if (MessageBox.Show("PDF exported successfully. Open file?", "Export PDF",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // UseShellExecute opens the file in whatever program is associated with
                        // PDF.
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(saveDialog.FileName) { UseShellExecute = true });
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error exporting PDF: " + ex.Message, "Export PDF",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
