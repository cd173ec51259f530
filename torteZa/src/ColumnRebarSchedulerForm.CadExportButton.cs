/*
 * Finds the name of the AutoCAD drawing to target and, after the user confirms, exports the rebar
 * schedule shown in dataGridView2 to AutoCAD. The click handler first checks that the grid holds a
 * non-empty DataTable. It then asks GetAutoCADModelName for a drawing name to show in a
 * confirmation dialog, and hands the table to ExportRebarScheduleToAutoCAD. GetAutoCADModelName
 * reaches AutoCAD through late-bound COM, attaching to a running instance or starting a new one,
 * and returns null instead of throwing. Progress and failures are reported through LogMessage and
 * message boxes.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace torteZa
{
    public partial class ColumnRebarSchedulerForm : Form
    {
        /// <summary>
        /// Returns the active document's name, else the name of the first entry in Documents, else
        /// null. It may start an AutoCAD instance as a side effect.
        /// </summary>
        private string GetAutoCADModelName()
        {
            try
            {
                // Try to get the active AutoCAD instance
                dynamic acadApp = null;

                try
                {
                    // GetActiveObject throws when no running instance is registered, which sends
                    // control to the fallback that creates one.
                    acadApp = Marshal.GetActiveObject("AutoCAD.Application");
                }
                catch
                {
                    // Try to create new instance
                    try
                    {
                        // Higher-numbered ProgIDs are tried first. If a ProgID is not registered,
                        // GetTypeFromProgID gives null and CreateInstance throws; that is
                        // swallowed and the next number is tried. If all seven fail, acadApp stays
                        // null and the method returns null.
                        for (int i = 24; i >= 18; i--)
                        {
                            try
                            {
                                string progId = $"AutoCAD.Application.{i}";
                                Type type = Type.GetTypeFromProgID(progId);
                                acadApp = Activator.CreateInstance(type);
                                break;
                            }
                            catch { }
                        }
                    }
                    catch { }
                }

                if (acadApp != null)
                {
                    // Try to get the current document name
                    dynamic activeDoc = acadApp.ActiveDocument;
                    if (activeDoc != null)
                    {
                        string docName = activeDoc.Name;
                        if (!string.IsNullOrEmpty(docName))
                        {
                            return docName;
                        }
                    }
                    // If no active document, try the document manager
                    if (acadApp.Documents != null && acadApp.Documents.Count > 0)
                    {
                        // Reached when ActiveDocument is null or has an empty name.
                        dynamic doc = acadApp.Documents.Item(0);
                        if (doc != null)
                        {
                            string docName = doc.Name;
                            if (!string.IsNullOrEmpty(docName))
                            {
                                return docName;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dynamic COM calls ends here. It is logged with false,
                // like the other non-error messages, and the method returns null so the caller can
                // substitute a placeholder.
                LogMessage($"Warning: Could not get AutoCAD model name: {ex.Message}", false);
            }

            return null;
        }

        private void BtnExportToCAD_Click(object sender, EventArgs e)
        {
            try
            {
                // Check if we have data to export
                if (dataGridView2.DataSource == null)
                {
                    LogMessage("No rebar schedule available. Please generate a schedule first.", true);
                    return;
                }

                // Get the DataTable from the DataGridView
                DataTable rebarTable = dataGridView2.DataSource as DataTable;
                // The "as" cast yields null when DataSource is not a DataTable, so that case is
                // reported the same way as an empty table.
                if (rebarTable == null || rebarTable.Rows.Count == 0)
                {
                    LogMessage("No rebar schedule data to export.", true);
                    return;
                }

                // Get the current AutoCAD model name
                string modelName = GetAutoCADModelName();
                // The placeholder only changes the dialog text; the export itself receives just
                // the table.
                if (string.IsNullOrEmpty(modelName))
                {
                    modelName = "Current AutoCAD Model";
                }

                // Confirm export
                DialogResult result = MessageBox.Show(
                    $"This will export the rebar schedule to AutoCAD.\n\n" +
                    $"Target Model: {modelName}\n\n" +
                    $"The drawing will be created in the current AutoCAD model space.\n" +
                    $"Any existing rebar schedule in the model will be cleared.\n\n" +
                    $"Do you want to continue?",
                    "Export to AutoCAD",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                // Button2 makes No the default button, so pressing Enter cancels.
                if (result != DialogResult.Yes)
                {
                    LogMessage("AutoCAD export cancelled by user.", false);
                    return;
                }

                LogMessage("Starting AutoCAD export...", false);

                // Export to AutoCAD
                ExportRebarScheduleToAutoCAD(rebarTable);

                // Reached only if the export returned without throwing. Otherwise the catch both
                // logs the error and shows it in a dialog.
                LogMessage("Rebar schedule sent to AutoCAD successfully!", false);

                MessageBox.Show(
                    "Rebar schedule has been sent to AutoCAD successfully!",
                    "Export Complete",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                LogMessage($"Error exporting to AutoCAD: {ex.Message}", true);
                MessageBox.Show($"Error exporting to AutoCAD: {ex.Message}", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
