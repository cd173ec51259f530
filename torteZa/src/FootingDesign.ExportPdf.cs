/*
 * Exports the current footing design to a user-chosen PDF: it stops if the calculation is invalid,
 * suggests a file name from footing type, size and time, writes the report through GenerateReport,
 * then offers to open it.
 */
using System;
using System.Windows.Forms;
using torteZa;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using System.Diagnostics;
using System.IO;

namespace torteZa
{
    public partial class FootingDesign : Form
    {
        private void ExportPDF()
        {
            if (!calculationValid)
            {
                MessageBox.Show("Please ensure all inputs are valid before exporting.", "Export PDF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "PDF Files (*.pdf)|*.pdf";
                dlg.DefaultExt = "pdf";
                // Any footing that is neither isolated nor combined is named Strap.
                string footingType = IsIsolated ? "Isolated" : (IsCombined ? "Combined" : "Strap");
                // F0 rounds the sizes, so an isolated 2000 by 1500 footing gives
                // FootingDesign_Isolated_2000x1500_ plus a timestamp.
                dlg.FileName = $"FootingDesign_{footingType}_{L_mm:F0}x{B_mm:F0}_{DateTime.Now:yyyyMMdd_HHmmss}.pdf";

                if (dlg.ShowDialog() != DialogResult.OK) return;

                try
                {
                    GenerateReport(dlg.FileName);
                    UpdateStatusBar("PDF exported: " + System.IO.Path.GetFileName(dlg.FileName));

                    if (MessageBox.Show("PDF exported successfully. Open file?", "Export PDF", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Shell execution opens the PDF in the default viewer for its extension.
                        Process.Start(new ProcessStartInfo(dlg.FileName) { UseShellExecute = true });
                    }
                }
                catch (Exception ex)
                {
                    // This also catches a failure to open the file after it was written.
                    MessageBox.Show("Error exporting PDF: " + ex.Message, "Export PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
