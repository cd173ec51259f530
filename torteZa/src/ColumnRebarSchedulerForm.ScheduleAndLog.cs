/*
 * Turns the extracted design rows bound to dataGridView1 into a rebar schedule shown in
 * dataGridView2, and provides a table-picking dialog and logging helpers. Each button handler
 * first calls ApplyRebarSettings to copy the combo-box values into the selected* fields, then
 * checks that the source DataTable exists and has rows. The "selected" path narrows those rows
 * with GetSelectedFrameNames and FilterToSelection. The result goes to GenerateRebarSchedule, and
 * ApplyScheduleToGridView binds and formats the output. LogMessage writes timestamped lines to
 * txtLog, and error entries are also echoed to the status label through UpdateStatus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace torteZa
{
    public partial class ColumnRebarSchedulerForm : System.Windows.Forms.Form
    {
        // Table Selection Dialog
        private string ShowTableSelectionDialog(List<(string TableKey, string TableName, int Score)> candidates)
        {
            // Builds a modal picker for candidate tables and returns the chosen TableKey. The list
            // must hold at least one candidate, because index 0 is preselected and First() is the
            // fallback.
            Form dialog = new Form();
            dialog.Text = "Select Concrete Column Design Summary Table";
            dialog.Size = new Size(600, 400);
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;

            Label lbl = new Label();
            lbl.Text = "Multiple Concrete Column Design Summary tables found. Please select one:";
            lbl.Location = new Point(10, 10);
            lbl.Size = new Size(560, 30);
            dialog.Controls.Add(lbl);

            ListBox listBox = new ListBox();
            listBox.Location = new Point(10, 50);
            listBox.Size = new Size(560, 250);
            listBox.SelectionMode = SelectionMode.One;

            // The list shows this sorted copy, so a ListBox index maps straight back to a
            // candidate. The sort is stable: scores 3, 7a, 7b become 7a, 7b, 3, so tied candidates
            // keep their input order.
            var orderedCandidates = candidates.OrderByDescending(c => c.Score).ToList();
            foreach (var candidate in orderedCandidates)
            {
                listBox.Items.Add(string.Format("{0} (Score: {1})", candidate.TableName, candidate.Score));
            }
            // Preselects the highest-scoring table, so pressing OK without clicking returns the
            // best match.
            listBox.SelectedIndex = 0;

            dialog.Controls.Add(listBox);

            Button btnOk = new Button();
            btnOk.Text = "OK";
            btnOk.Location = new Point(400, 320);
            btnOk.Size = new Size(80, 30);
            // Setting DialogResult on the buttons makes each click close the modal dialog with
            // that result, so no click handlers are needed.
            btnOk.DialogResult = DialogResult.OK;
            dialog.Controls.Add(btnOk);

            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(490, 320);
            btnCancel.Size = new Size(80, 30);
            btnCancel.DialogResult = DialogResult.Cancel;
            dialog.Controls.Add(btnCancel);

            string result;
            // ShowDialog blocks until OK, Cancel or the window is closed. Only OK with a valid
            // selection uses the user's pick.
            if (dialog.ShowDialog() == DialogResult.OK && listBox.SelectedIndex >= 0)
            {
                result = orderedCandidates[listBox.SelectedIndex].TableKey;
            }
            else
            {
                // Cancelling or closing the window does not abort. It silently returns the
                // top-scoring table.
                result = orderedCandidates.First().TableKey;
            }

            return result;
        }

        // UI Helpers
        private void UpdateStatus(string message)
        {
            lblStatus.Text = message;
            // DoEvents pumps pending window messages so the label repaints during long synchronous
            // work on the UI thread. It also lets queued clicks run before this returns.
            Application.DoEvents();
        }

        private void LogMessage(string message, bool isError = false)
        {
            // An entry looks like "14:05:09 [ERROR] No data to generate schedule from.".
            string timestamp = DateTime.Now.ToString("HH:mm:ss");
            string prefix = isError ? "[ERROR]" : "[INFO]";
            string logEntry = timestamp + " " + prefix + " " + message;

            // Marshals the append onto the UI thread when called from another thread. Invoke waits
            // until the append has finished.
            if (txtLog.InvokeRequired)
            {
                txtLog.Invoke(new Action(() => {
                    txtLog.AppendText(logEntry + Environment.NewLine);
                    // Moving the caret to the end and scrolling keeps the newest entry visible.
                    txtLog.SelectionStart = txtLog.Text.Length;
                    txtLog.ScrollToCaret();
                }));
            }
            else
            {
                txtLog.AppendText(logEntry + Environment.NewLine);
                txtLog.SelectionStart = txtLog.Text.Length;
                txtLog.ScrollToCaret();
            }

            if (isError)
            {
                // Error messages also replace the status label text, so the latest failure stays
                // visible without reading the log.
                UpdateStatus("Error: " + message);
            }
        }

        private void ClearLog()
        {
            if (txtLog.InvokeRequired)
            {
                txtLog.Invoke(new Action(() => txtLog.Clear()));
            }
            else
            {
                txtLog.Clear();
            }
        }

        private void BtnGenerateSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                // Settings are applied and logged before any data check, so the settings line
                // appears even when the run stops for lack of data.
                ApplyRebarSettings();

                if (dataGridView1.DataSource == null)
                {
                    LogMessage("No data available. Please extract data first.", true);
                    return;
                }

                // DataSource may be non-null but not a DataTable, for example a DataView. The "as"
                // cast then yields null, which the next check reports as no data.
                DataTable sourceData = dataGridView1.DataSource as DataTable;
                if (sourceData == null || sourceData.Rows.Count == 0)
                {
                    LogMessage("No data to generate schedule from.", true);
                    return;
                }

                LogMessage("Generating rebar schedule for all elements...");
                DataTable schedule = GenerateRebarSchedule(sourceData);
                
                if (schedule != null && schedule.Rows.Count > 0)
                {
                    // Update and export stay disabled until a schedule with at least one row has
                    // been produced.
                    ApplyScheduleToGridView(schedule);
                    btnUpdateSchedule.Enabled = true;
                    btnExportToCAD.Enabled = true;
                    LogMessage(string.Format("Rebar schedule generated: {0} unique elements", schedule.Rows.Count));
                }
                else
                {
                    LogMessage("Failed to generate rebar schedule.", true);
                }
            }
            catch (Exception ex)
            {
                LogMessage("Error generating rebar schedule: " + ex.Message, true);
            }
        }

        private void BtnGenerateSelected_Click(object sender, EventArgs e)
        {
            try
            {
                ApplyRebarSettings();

                if (dataGridView1.DataSource == null)
                {
                    LogMessage("No data available. Please extract data first.", true);
                    return;
                }

                DataTable sourceData = dataGridView1.DataSource as DataTable;
                if (sourceData == null || sourceData.Rows.Count == 0)
                {
                    LogMessage("No data to generate schedule from.", true);
                    return;
                }

                // An empty set stops here. Unlike the update handler, this path never falls back
                // to all elements.
                HashSet<string> selectedFrameNames = GetSelectedFrameNames();
                if (selectedFrameNames.Count == 0)
                {
                    LogMessage("No columns selected in ETABS. Please select columns in ETABS first.", true);
                    return;
                }

                // Only the first five names from the set's enumeration are listed, to keep the log
                // line short. They are not sorted.
                LogMessage(string.Format("ETABS reports {0} selected columns: {1}...", 
                    selectedFrameNames.Count, string.Join(", ", selectedFrameNames.Take(5))));

                DataTable filteredData = FilterToSelection(sourceData, selectedFrameNames);

                // A non-empty selection can still match no rows when the selected names differ
                // from the frame names in the extracted data.
                if (filteredData.Rows.Count == 0)
                {
                    LogMessage("No data found for selected columns. Please ensure selected columns have design results.", true);
                    LogMessage("Tip: Make sure the selected columns in ETABS match the column names in the extracted data.", true);
                    return;
                }
                else
                {
                    LogMessage(string.Format("Successfully filtered to {0} rows for selected columns.", filteredData.Rows.Count));
                }

                DataTable schedule = GenerateRebarSchedule(filteredData);

                if (schedule != null && schedule.Rows.Count > 0)
                {
                    ApplyScheduleToGridView(schedule);
                    btnUpdateSchedule.Enabled = true;
                    btnExportToCAD.Enabled = true;
                    LogMessage(string.Format("Rebar schedule generated for selected columns: {0} unique elements", schedule.Rows.Count));
                }
                else
                {
                    LogMessage("Failed to generate rebar schedule for selected columns.", true);
                }
            }
            catch (Exception ex)
            {
                LogMessage("Error generating rebar schedule for selected columns: " + ex.Message, true);
            }
        }

        private void BtnUpdateSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                // Update requires that a schedule already exists in dataGridView2. That is also
                // when its button is enabled.
                if (dataGridView2.DataSource == null)
                {
                    LogMessage("No schedule to update. Please generate a schedule first.", true);
                    return;
                }

                if (dataGridView1.DataSource == null)
                {
                    LogMessage("No source data available. Please extract data first.", true);
                    return;
                }

                ApplyRebarSettings();

                DataTable sourceData = dataGridView1.DataSource as DataTable;
                if (sourceData == null || sourceData.Rows.Count == 0)
                {
                    LogMessage("No data to update schedule from.", true);
                    return;
                }

                DataTable schedule = null;
                HashSet<string> selectedFrameNames = GetSelectedFrameNames();
                
                // Tries the current selection first. When nothing is selected, nothing matches, or
                // generation yields no rows, control drops to the full-table regeneration below.
                // For example, three selected frames with no matching rows lead to a schedule for
                // every element.
                if (selectedFrameNames.Count > 0)
                {
                    LogMessage("Updating rebar schedule for selected columns...");
                    DataTable filteredData = FilterToSelection(sourceData, selectedFrameNames);
                    if (filteredData.Rows.Count > 0)
                    {
                        schedule = GenerateRebarSchedule(filteredData);
                    }
                }
                
                if (schedule == null || schedule.Rows.Count == 0)
                {
                    LogMessage("Updating rebar schedule for all elements...");
                    schedule = GenerateRebarSchedule(sourceData);
                }

                if (schedule != null && schedule.Rows.Count > 0)
                {
                    // The buttons are left as they are here, because they were already enabled
                    // when the first schedule was generated.
                    ApplyScheduleToGridView(schedule);
                    LogMessage(string.Format("Rebar schedule updated: {0} rows", schedule.Rows.Count));
                }
                else
                {
                    LogMessage("Failed to update rebar schedule.", true);
                }
            }
            catch (Exception ex)
            {
                LogMessage("Error updating rebar schedule: " + ex.Message, true);
            }
        }

        private void ApplyScheduleToGridView(DataTable schedule)
        {
            // Binding replaces any previous schedule. Column objects are regenerated, so the
            // formatting below must run again after each bind.
            dataGridView2.DataSource = schedule;
            dataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            
            foreach (DataGridViewColumn col in dataGridView2.Columns)
            {
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                
                if (col.Name == "Rebar Ratio (%)")
                {
                    // Shows three decimals when the cell values are numeric, for example 1.23456
                    // becomes 1.235. String values are not affected by a format string.
                    col.DefaultCellStyle.Format = "F3";
                }

                // Ensure unit is consistent in header text
                if (col.Name == "Longitudinal Reinforcement")
                {
                    // Only the display header changes. col.Name keeps its original value, so
                    // lookups by name elsewhere still match.
                    col.HeaderText = "Longitudinal Reinforcement (mm²)";
                }
            }

            // Runs after binding, because the status column and its cells only exist once the
            // DataSource is set.
            ApplyStatusColumnColors();
        }

        /// <summary>
        /// Each field keeps its previous value when its combo is empty or not an integer. The
        /// diameters come from SelectedItem, so only a picked list entry counts. The leg counts
        /// come from Text, so a typed number such as "4" is also accepted.
        /// </summary>
        private void ApplyRebarSettings()
        {
            int parsedLongitudinal;
            if (cmbLongitudinalBars.SelectedItem != null && int.TryParse(cmbLongitudinalBars.SelectedItem.ToString(), out parsedLongitudinal))
            {
                selectedLongitudinalBarDiameter = parsedLongitudinal;
            }

            int parsedTie;
            if (cmbTieDiameter.SelectedItem != null && int.TryParse(cmbTieDiameter.SelectedItem.ToString(), out parsedTie))
            {
                selectedTieBarDiameter = parsedTie;
            }

            int parsedLegsMajor;
            if (!string.IsNullOrWhiteSpace(cmbTieLegsMajor.Text) && int.TryParse(cmbTieLegsMajor.Text, out parsedLegsMajor))
            {
                selectedTieLegsMajor = parsedLegsMajor;
            }

            int parsedLegsMinor;
            if (!string.IsNullOrWhiteSpace(cmbTieLegsMinor.Text) && int.TryParse(cmbTieLegsMinor.Text, out parsedLegsMinor))
            {
                selectedTieLegsMinor = parsedLegsMinor;
            }

            // Logs the effective values, including any that were left unchanged because parsing
            // failed.
            LogMessage(string.Format(
                "Settings applied: Longitudinal bars Ø{0}mm, Tie bars Ø{1}mm, Major legs: {2}, Minor legs: {3}",
                selectedLongitudinalBarDiameter, selectedTieBarDiameter, selectedTieLegsMajor, selectedTieLegsMinor));
        }
    }
}
