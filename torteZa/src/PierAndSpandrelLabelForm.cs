/*
 * Drives a WinForms window that builds numbered pier or spandrel label sequences and applies them
 * to walls selected in a running ETABS model, through a single ETABSIntegration object. The user
 * lists running ETABS instances, connects to one, and generates labels either from a fixed count
 * or from the size of the current wall selection. The user can then export, remove, merge or view
 * labels on the selected walls. Every ETABS action checks the isETABSConnected flag first and asks
 * ETABS for the wall selection again when it runs, rather than relying on the text box. The radio
 * buttons choose which of two overlapping control sets is visible and which label list the export
 * uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ETABSv1;

namespace torteZa
{
    public class PierAndSpandrelLabelForm : Form
    {
        /// <summary>
        /// Created once in the constructor and used by every handler. The same object is passed to
        /// ShowLabelsForm, so that dialog works through the connection made here.
        /// </summary>
        private ETABSIntegration etabsIntegration;
        // Pier Controls
        private GroupBox groupBoxLabelType;
        /// <summary>
        /// Its Checked state alone decides which control set is shown, which generated list export
        /// reads and which ETABS export call runs.
        /// </summary>
        private RadioButton radioButtonPier;
        private RadioButton radioButtonSpandrel;
        private GroupBox groupBoxLabelGeneration;
        private Label labelPrefix;
        private TextBox textBoxPrefix;
        private Label labelStartNumber;
        private NumericUpDown numericUpDownStartNumber;
        private Label labelIncrement;
        private NumericUpDown numericUpDownIncrement;
        private Label labelCount;
        private NumericUpDown numericUpDownCount;
        private Button buttonGenerateLabels;
        private ListBox listBoxLabels;
        private Label labelGeneratedLabels;
        private Button buttonGenerateFromSelection;
        // Spandrel Controls
        private Label labelSpandrelPrefix;
        private TextBox textBoxSpandrelPrefix;
        private Label labelSpandrelStartNumber;
        private NumericUpDown numericUpDownSpandrelStartNumber;
        private Label labelSpandrelIncrement;
        private NumericUpDown numericUpDownSpandrelIncrement;
        private Label labelSpandrelCount;
        private NumericUpDown numericUpDownSpandrelCount;
        private Button buttonGenerateSpandrelLabels;
        private ListBox listBoxSpandrelLabels;
        private Label labelGeneratedSpandrelLabels;
        private Button buttonGenerateSpandrelFromSelection;
        // ETABS Controls
        private GroupBox groupBoxETABS;
        private Button buttonConnectETABS;
        /// <summary>
        /// Status text and colour show the state: black when not connected, orange when nothing was
        /// found or the lookup failed, blue when instances were found, green when connected, and
        /// red when a connect failed.
        /// </summary>
        private Label labelETABSStatus;
        private Button buttonExportToETABS;
        /// <summary>
        /// Read only when exporting and passed through as the deleteExisting argument. The result
        /// messages mention it when it was checked.
        /// </summary>
        private CheckBox checkBoxDeleteExistingLabels;
        private Button buttonRemoveLabels;
        private Label labelSelectedWalls;
        /// <summary>
        /// Read-only display of the last refreshed selection. Export, remove and merge ignore it
        /// and query ETABS again.
        /// </summary>
        private TextBox textBoxSelectedWalls;
        private Button buttonRefreshSelection;
        private Button buttonShowExistingLabels;
        private Button buttonMergeLabels;
        private Button buttonRefreshInstances;
        /// <summary>
        /// Holds ETABSIntegration.ETABSInstanceInfo entries, or a single placeholder string when
        /// nothing was found. Readers cast with 'as', so the placeholder comes out as null.
        /// </summary>
        private ComboBox comboBoxETABSInstances;
        private Label labelSelectModel;
        private SplitContainer splitContainerMain;

        /// <summary>
        /// The last pier sequence generated. Export reads this list, not the list box, which only
        /// mirrors it. Each generation replaces the list entirely.
        /// </summary>
        private System.Collections.Generic.List<string> generatedLabels = new List<string>();
        /// <summary>
        /// Spandrel counterpart of generatedLabels, kept separately so switching the radio buttons
        /// does not lose either sequence.
        /// </summary>
        private System.Collections.Generic.List<string> generatedSpandrelLabels = new List<string>();
        /// <summary>
        /// Checked at the start of each ETABS handler. Set only after ConnectToETABS returns true,
        /// and cleared on disconnect.
        /// </summary>
        private bool isETABSConnected = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: controls must exist before their state is set, and etabsIntegration must
        /// exist before RefreshETABSInstances asks it for running instances.
        /// </summary>
        public PierAndSpandrelLabelForm()
        {
            InitializeComponent();
            etabsIntegration = new ETABSIntegration();
            
            // Initialize ETABS section
            labelETABSStatus.Text = "Status: Not Connected";
            labelETABSStatus.ForeColor = System.Drawing.Color.Black;
            // Every action that needs a connection starts disabled. The connect handler and the
            // selection refresh turn these on later.
            buttonExportToETABS.Enabled = false;
            buttonRefreshSelection.Enabled = false;
            buttonMergeLabels.Enabled = false;
            buttonConnectETABS.Enabled = false; // Will be enabled when instances are found
            
            // Initialize label type
            radioButtonPier.Checked = true;
            // The designer sets radioButtonPier.Checked before attaching CheckedChanged, and
            // setting it to true again here is no change, so no event fires. This direct call is
            // what first sets which control set is visible.
            UpdateLabelTypeUI();
            
            // Refresh ETABS instances on startup
            RefreshETABSInstances();
        }

        /// <summary>
        /// Wired to both radio buttons, so it runs twice per switch: once for the button unchecking
        /// and once for the one checking. UpdateLabelTypeUI reads radioButtonPier.Checked each
        /// time, so the last run leaves the layout matching the final state.
        /// </summary>
        private void radioButtonLabelType_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLabelTypeUI();
        }

        /// <summary>
        /// The pier and spandrel control sets sit at the same coordinates inside
        /// groupBoxLabelGeneration. This method shows one set and hides the other, so they do not
        /// draw over each other.
        /// </summary>
        private void UpdateLabelTypeUI()
        {
            bool isPier = radioButtonPier.Checked;
            
            // Show/hide appropriate controls
            labelPrefix.Visible = isPier;
            textBoxPrefix.Visible = isPier;
            labelStartNumber.Visible = isPier;
            numericUpDownStartNumber.Visible = isPier;
            labelIncrement.Visible = isPier;
            numericUpDownIncrement.Visible = isPier;
            labelCount.Visible = isPier;
            numericUpDownCount.Visible = isPier;
            buttonGenerateLabels.Visible = isPier;
            buttonGenerateFromSelection.Visible = isPier;
            labelGeneratedLabels.Visible = isPier;
            listBoxLabels.Visible = isPier;
            
            labelSpandrelPrefix.Visible = !isPier;
            textBoxSpandrelPrefix.Visible = !isPier;
            labelSpandrelStartNumber.Visible = !isPier;
            numericUpDownSpandrelStartNumber.Visible = !isPier;
            labelSpandrelIncrement.Visible = !isPier;
            numericUpDownSpandrelIncrement.Visible = !isPier;
            labelSpandrelCount.Visible = !isPier;
            numericUpDownSpandrelCount.Visible = !isPier;
            buttonGenerateSpandrelLabels.Visible = !isPier;
            buttonGenerateSpandrelFromSelection.Visible = !isPier;
            labelGeneratedSpandrelLabels.Visible = !isPier;
            listBoxSpandrelLabels.Visible = !isPier;
            
            // Update export button text
            if (isPier)
            {
                buttonExportToETABS.Text = "Export Pier Labels to Selected Walls";
            }
            else
            {
                buttonExportToETABS.Text = "Export Spandrel Labels to Selected Walls";
            }
        }

        /// <summary>
        /// Builds count labels as prefix plus startNumber + i * increment. Example: prefix P, start
        /// 1, increment 2 and count 3 give P1, P3, P5. No ETABS connection is needed.
        /// </summary>
        private void buttonGenerateLabels_Click(object sender, EventArgs e)
        {
            try
            {
                string prefix = textBoxPrefix.Text.Trim();
                // Trimmed first, so a prefix made only of spaces is rejected as empty.
                if (string.IsNullOrEmpty(prefix))
                {
                    MessageBox.Show("Please enter a prefix for the pier labels.", "Validation Error", 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // NumericUpDown values are decimal. With no decimal places set they hold whole
                // numbers, so these casts drop nothing. The designer gives each box a minimum of 1
                // and leaves the default maximum of 100.
                int startNumber = (int)numericUpDownStartNumber.Value;
                int increment = (int)numericUpDownIncrement.Value;
                int labelCount = (int)numericUpDownCount.Value;
                
                // The designer minimum of 1 already keeps the count positive. This check returns
                // before the old list is cleared.
                if (labelCount <= 0)
                {
                    MessageBox.Show("Label count must be greater than zero.",
                        "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                // Clear both the backing list and the list box, so they keep the same length and
                // order.
                generatedLabels.Clear();
                listBoxLabels.Items.Clear();

                for (int i = 0; i < labelCount; i++)
                {
                    // Example at the input maximums: start 100, increment 100 and count 100 make
                    // the last label the prefix followed by 10000.
                    int labelNumber = startNumber + (i * increment);
                    string label = $"{prefix}{labelNumber}";
                    generatedLabels.Add(label);
                    listBoxLabels.Items.Add(label);
                }

                MessageBox.Show($"Generated {generatedLabels.Count} pier labels (manual count).", 
                    "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error generating labels: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses the same numbering as the manual generator, but the count is the number of walls
        /// currently selected in ETABS, so each selected wall can get one label on export. Example:
        /// 4 selected walls with prefix P, start 10 and increment 5 give P10, P15, P20, P25.
        /// </summary>
        private void buttonGenerateFromSelection_Click(object sender, EventArgs e)
        {
            try
            {
                if (!isETABSConnected)
                {
                    MessageBox.Show("Please connect to ETABS first.", "Not Connected",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string prefix = textBoxPrefix.Text.Trim();
                if (string.IsNullOrEmpty(prefix))
                {
                    MessageBox.Show("Please enter a prefix for the pier labels.", "Validation Error", 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int startNumber = (int)numericUpDownStartNumber.Value;
                int increment = (int)numericUpDownIncrement.Value;

                // Get selected wall elements from ETABS
                List<string> selectedWalls = etabsIntegration.GetSelectedWallElements();
                // Returns before anything is cleared, so an empty selection keeps the previous
                // pier labels.
                if (selectedWalls.Count == 0)
                {
                    MessageBox.Show("No wall elements are selected in ETABS. Please select walls and click Refresh Selection.",
                        "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Generate labels based on selection count
                int labelCount = selectedWalls.Count;
                
                generatedLabels.Clear();
                listBoxLabels.Items.Clear();

                for (int i = 0; i < labelCount; i++)
                {
                    int labelNumber = startNumber + (i * increment);
                    string label = $"{prefix}{labelNumber}";
                    generatedLabels.Add(label);
                    listBoxLabels.Items.Add(label);
                }

                MessageBox.Show($"Generated {generatedLabels.Count} pier labels based on " +
                    $"{selectedWalls.Count} selected wall(s) in ETABS.",
                    "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error generating labels from selection: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonRefreshInstances_Click(object sender, EventArgs e)
        {
            RefreshETABSInstances();
        }

        /// <summary>
        /// Rebuilds the instance dropdown from GetRunningETABSInstances. Errors go to the debug
        /// output and the status label, not to a message box. The constructor calls this as well as
        /// the Refresh button.
        /// </summary>
        private void RefreshETABSInstances()
        {
            try
            {
                // Store currently selected item
                var previouslySelected = comboBoxETABSInstances.SelectedItem as ETABSIntegration.ETABSInstanceInfo;
                
                var instances = etabsIntegration.GetRunningETABSInstances();
                
                comboBoxETABSInstances.Items.Clear();
                
                // When nothing is found, a placeholder string is shown and both the dropdown and
                // the connect button are disabled.
                if (instances.Count == 0)
                {
                    comboBoxETABSInstances.Items.Add("No ETABS instances found");
                    comboBoxETABSInstances.SelectedIndex = 0;
                    comboBoxETABSInstances.Enabled = false;
                    buttonConnectETABS.Enabled = false;
                    labelETABSStatus.Text = "Status: No ETABS instances found";
                    labelETABSStatus.ForeColor = System.Drawing.Color.Orange;
                }
                else
                {
                    comboBoxETABSInstances.Enabled = true;
                    buttonConnectETABS.Enabled = true;
                    foreach (var instance in instances)
                    {
                        comboBoxETABSInstances.Items.Add(instance);
                    }
                    // Try to restore previous selection, or select first item
                    if (previouslySelected != null)
                    {
                        int index = -1;
                        for (int i = 0; i < comboBoxETABSInstances.Items.Count; i++)
                        {
                            var item = comboBoxETABSInstances.Items[i] as ETABSIntegration.ETABSInstanceInfo;
                            if (item != null && item.ModelPath == previouslySelected.ModelPath)
                            {
                                index = i;
                                break;
                            }
                        }
                        if (index >= 0)
                        {
                            comboBoxETABSInstances.SelectedIndex = index;
                        }
                        else if (comboBoxETABSInstances.Items.Count > 0)
                        {
                            comboBoxETABSInstances.SelectedIndex = 0;
                        }
                    }
                    else if (comboBoxETABSInstances.Items.Count > 0)
                    {
                        comboBoxETABSInstances.SelectedIndex = 0;
                    }
                    
                    // Only the number of instances is reported. A refresh does not change
                    // isETABSConnected.
                    labelETABSStatus.Text = $"Status: {instances.Count} ETABS instance(s) found";
                    labelETABSStatus.ForeColor = System.Drawing.Color.Blue;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error refreshing ETABS instances: {ex.Message}");
                labelETABSStatus.Text = "Status: Error finding ETABS instances";
                labelETABSStatus.ForeColor = System.Drawing.Color.Orange;
            }
        }

        /// <summary>
        /// One button toggles between connect and disconnect, keyed on isETABSConnected, and its
        /// caption is switched to match.
        /// </summary>
        private void buttonConnectETABS_Click(object sender, EventArgs e)
        {
            try
            {
                if (isETABSConnected)
                {
                    // Disconnect
                    etabsIntegration.Disconnect();
                    // The dropdown entries may hold the wrapper released above, so the list is
                    // rebuilt with fresh instances.
                    RefreshETABSInstances();
                    // RefreshETABSInstances has just written its instance-count status. These
                    // lines overwrite it with Not Connected and turn off every action that needs a
                    // connection.
                    isETABSConnected = false;
                    labelETABSStatus.Text = "Status: Not Connected";
                    labelETABSStatus.ForeColor = System.Drawing.Color.Black;
                    buttonConnectETABS.Text = "Connect to ETABS";
                    buttonExportToETABS.Enabled = false;
                    buttonRemoveLabels.Enabled = false;
                    buttonRefreshSelection.Enabled = false;
                    buttonShowExistingLabels.Enabled = false;
                    buttonMergeLabels.Enabled = false;
                    textBoxSelectedWalls.Text = "";
                }
                else
                {
                    // Check if an instance is selected
                    if (comboBoxETABSInstances.SelectedItem == null)
                    {
                        MessageBox.Show("Please select an ETABS model from the dropdown first.\n\nIf no models are shown, click 'Refresh' or ensure ETABS is running.",
                            "No Model Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    var selectedInfo = comboBoxETABSInstances.SelectedItem as ETABSIntegration.ETABSInstanceInfo;
                    // Rejects the placeholder string, which casts to null, and entries without an
                    // instance object, before ConnectToETABS is called.
                    if (selectedInfo == null || selectedInfo.Instance == null)
                    {
                        MessageBox.Show("Invalid ETABS instance selected. Please click 'Refresh' and try again.",
                            "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Show progress cursor
                    this.Cursor = Cursors.WaitCursor;
                    // Disabled during the attempt to block a second click. The finally block turns
                    // it back on for every path, including the early returns above, because after
                    // a successful connect the same button is needed to disconnect.
                    buttonConnectETABS.Enabled = false;
                    
                    // Connect
                    if (etabsIntegration.ConnectToETABS(selectedInfo))
                    {
                        // The flag is set first because the selection refresh called below returns
                        // at once while the flag is false.
                        isETABSConnected = true;
                        labelETABSStatus.Text = $"Status: Connected - {selectedInfo.ModelName}";
                        labelETABSStatus.ForeColor = System.Drawing.Color.Green;
                        buttonConnectETABS.Text = "Disconnect from ETABS";
                        buttonExportToETABS.Enabled = false; // Will be enabled when walls are selected
                        buttonRemoveLabels.Enabled = false; // Will be enabled when walls are selected
                        buttonRefreshSelection.Enabled = true;
                        buttonShowExistingLabels.Enabled = true;
                        buttonMergeLabels.Enabled = false; // Will be enabled when walls are selected
                        
                        // Automatically refresh selection after connecting
                        buttonRefreshSelection_Click(sender, e);
                    }
                    else
                    {
                        // On a false return the flag stays false and the other buttons keep their
                        // disconnected state.
                        labelETABSStatus.Text = "Status: Connection Failed";
                        labelETABSStatus.ForeColor = System.Drawing.Color.Red;
                        
                        string errorMsg = "Failed to connect to ETABS.\n\n";
                        errorMsg += "Please ensure:\n";
                        errorMsg += "1. ETABS is installed on your computer\n";
                        errorMsg += "2. ETABS is currently running\n";
                        errorMsg += "3. A model file is open in ETABS\n\n";
                        errorMsg += "If ETABS is running, try:\n";
                        errorMsg += "- Closing and reopening ETABS\n";
                        errorMsg += "- Opening a model file in ETABS\n";
                        errorMsg += "- Checking if your ETABS version is supported";
                        
                        MessageBox.Show(errorMsg, "Connection Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported in the status label and a message box. isETABSConnected is
                // not changed here.
                labelETABSStatus.Text = "Status: Connection Error";
                labelETABSStatus.ForeColor = System.Drawing.Color.Red;
                MessageBox.Show($"Error connecting to ETABS: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every exit path, so the wait cursor set above is always reset.
                this.Cursor = Cursors.Default;
                buttonConnectETABS.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the current ETABS selection and uses its size to enable merge, remove and export.
        /// The connect handler also calls this directly right after a successful connect.
        /// </summary>
        private void buttonRefreshSelection_Click(object sender, EventArgs e)
        {
            if (!isETABSConnected)
            {
                MessageBox.Show("Please connect to ETABS first.", "Not Connected",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                List<string> selectedWalls = etabsIntegration.GetSelectedWallElements();
                
                if (selectedWalls.Count == 0)
                {
                    textBoxSelectedWalls.Text = "No wall elements selected in ETABS.";
                }
                else
                {
                    // One wall name per line, then a blank line and a total. Example: walls W1 and
                    // W2 display as W1, W2, an empty line, then Total: 2 wall(s).
                    textBoxSelectedWalls.Text = string.Join(Environment.NewLine, selectedWalls);
                    textBoxSelectedWalls.Text += $"{Environment.NewLine}{Environment.NewLine}Total: {selectedWalls.Count} wall(s)";
                }

                // Enable/disable buttons based on selection
                bool hasSelection = selectedWalls.Count > 0;
                // Export is enabled even when no labels have been generated, because the export
                // handler checks for an empty list itself.
                buttonMergeLabels.Enabled = hasSelection;
                buttonRemoveLabels.Enabled = hasSelection;
                buttonExportToETABS.Enabled = hasSelection;
            }
            catch (Exception ex)
            {
                // On failure, the three buttons keep whatever state they had.
                MessageBox.Show($"Error refreshing selection: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends the list chosen by the radio buttons to the walls currently selected in ETABS,
        /// through ExportLabelsToWalls or ExportSpandrelLabelsToWalls. It then reports the count
        /// that call returns.
        /// </summary>
        private void buttonExportToETABS_Click(object sender, EventArgs e)
        {
            if (!isETABSConnected)
            {
                MessageBox.Show("Please connect to ETABS first.", "Not Connected",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Determine which label type is selected
            bool isPier = radioButtonPier.Checked;
            // Uses the backing list, not the list box contents.
            List<string> labelsToExport = isPier ? generatedLabels : generatedSpandrelLabels;
            string labelType = isPier ? "pier" : "spandrel";

            if (labelsToExport.Count == 0)
            {
                MessageBox.Show($"Please generate {labelType} labels first.", "No Labels",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // Get selected wall elements from ETABS
                List<string> selectedWalls = etabsIntegration.GetSelectedWallElements();
                
                // The selection is read again here, so walls picked in ETABS after the last
                // refresh are the ones used.
                if (selectedWalls.Count == 0)
                {
                    MessageBox.Show("No wall elements are selected in ETABS. Please select walls and refresh.",
                        "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only having more walls than labels asks for confirmation. Example: 5 walls and 3
                // labels prompt, and Yes continues with both lists passed unchanged. Fewer walls
                // than labels does not prompt.
                if (selectedWalls.Count > labelsToExport.Count)
                {
                    DialogResult result = MessageBox.Show(
                        $"You have {selectedWalls.Count} selected walls but only {labelsToExport.Count} labels. " +
                        $"Only the first {labelsToExport.Count} walls will be labeled. Continue?",
                        "Label Count Mismatch", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    
                    if (result != DialogResult.Yes)
                        return;
                }

                // Show progress cursor
                this.Cursor = Cursors.WaitCursor;
                // Disabled while the export call runs. The outer finally restores it and the
                // cursor on every exit, including the inner catch's return.
                buttonExportToETABS.Enabled = false;

                // Get delete existing labels option
                bool deleteExisting = checkBoxDeleteExistingLabels.Checked;

                // Export labels based on type
                int exportedCount = 0;
                // A failure of the export call itself gets its own Export Error message and
                // returns. Errors elsewhere in the method reach the outer catch.
                try
                {
                    if (isPier)
                    {
                        exportedCount = etabsIntegration.ExportLabelsToWalls(
                            selectedWalls, labelsToExport, deleteExisting);
                    }
                    else
                    {
                        exportedCount = etabsIntegration.ExportSpandrelLabelsToWalls(
                            selectedWalls, labelsToExport, deleteExisting);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error during export: {ex.Message}", 
                        "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A count of zero is reported as a warning even without an exception. The warning
                // shows both the wall and label counts.
                if (exportedCount > 0)
                {
                    string successMsg = $"Successfully exported {exportedCount} {labelType} label(s) to ETABS wall elements.";
                    if (deleteExisting)
                    {
                        successMsg += $"\n\nExisting labels were deleted before assignment.";
                    }
                    MessageBox.Show(successMsg,
                        "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    string warningMsg = $"No {labelType} labels were exported.\n\n";
                    warningMsg += $"Selected walls: {selectedWalls.Count}\n";
                    warningMsg += $"Generated labels: {labelsToExport.Count}\n\n";
                    warningMsg += "Possible issues:\n";
                    warningMsg += "- Labels may not be registered in ETABS\n";
                    warningMsg += "- Selected elements may not be valid wall areas\n";
                    warningMsg += "- Check ETABS for error messages\n";
                    warningMsg += "- Verify labels were generated correctly";
                    if (deleteExisting)
                    {
                        warningMsg += "\n\nNote: Existing labels were deleted.";
                    }
                    
                    MessageBox.Show(warningMsg,
                        "Export Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error exporting to ETABS: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                buttonExportToETABS.Enabled = true;
            }
        }

        /// <summary>
        /// Spandrel copy of buttonGenerateLabels_Click, with its own prefix, numeric inputs and
        /// backing list. The designer defaults, prefix S with start 1, increment 1 and count 10,
        /// give S1 through S10.
        /// </summary>
        private void buttonGenerateSpandrelLabels_Click(object sender, EventArgs e)
        {
            try
            {
                string prefix = textBoxSpandrelPrefix.Text.Trim();
                if (string.IsNullOrEmpty(prefix))
                {
                    MessageBox.Show("Please enter a prefix for the spandrel labels.", "Validation Error", 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int startNumber = (int)numericUpDownSpandrelStartNumber.Value;
                int increment = (int)numericUpDownSpandrelIncrement.Value;
                int labelCount = (int)numericUpDownSpandrelCount.Value;
                
                if (labelCount <= 0)
                {
                    MessageBox.Show("Label count must be greater than zero.",
                        "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                // Only the spandrel list is replaced; the pier labels are kept.
                generatedSpandrelLabels.Clear();
                listBoxSpandrelLabels.Items.Clear();

                for (int i = 0; i < labelCount; i++)
                {
                    int labelNumber = startNumber + (i * increment);
                    string label = $"{prefix}{labelNumber}";
                    generatedSpandrelLabels.Add(label);
                    listBoxSpandrelLabels.Items.Add(label);
                }

                MessageBox.Show($"Generated {generatedSpandrelLabels.Count} spandrel labels (manual count).", 
                    "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error generating spandrel labels: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Spandrel copy of buttonGenerateFromSelection_Click: the label count equals the number of
        /// selected walls.
        /// </summary>
        private void buttonGenerateSpandrelFromSelection_Click(object sender, EventArgs e)
        {
            try
            {
                if (!isETABSConnected)
                {
                    MessageBox.Show("Please connect to ETABS first.", "Not Connected",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string prefix = textBoxSpandrelPrefix.Text.Trim();
                if (string.IsNullOrEmpty(prefix))
                {
                    MessageBox.Show("Please enter a prefix for the spandrel labels.", "Validation Error", 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int startNumber = (int)numericUpDownSpandrelStartNumber.Value;
                int increment = (int)numericUpDownSpandrelIncrement.Value;

                // Get selected wall elements from ETABS
                List<string> selectedWalls = etabsIntegration.GetSelectedWallElements();
                // Checked before clearing, so an empty selection leaves the previous spandrel
                // labels in place.
                if (selectedWalls.Count == 0)
                {
                    MessageBox.Show("No wall elements are selected in ETABS. Please select walls and click Refresh Selection.",
                        "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Generate labels based on selection count
                int labelCount = selectedWalls.Count;
                
                generatedSpandrelLabels.Clear();
                listBoxSpandrelLabels.Items.Clear();

                for (int i = 0; i < labelCount; i++)
                {
                    int labelNumber = startNumber + (i * increment);
                    string label = $"{prefix}{labelNumber}";
                    generatedSpandrelLabels.Add(label);
                    listBoxSpandrelLabels.Items.Add(label);
                }

                MessageBox.Show($"Generated {generatedSpandrelLabels.Count} spandrel labels based on " +
                    $"{selectedWalls.Count} selected wall(s) in ETABS.",
                    "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error generating spandrel labels from selection: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears pier and spandrel labels from the selected walls after a Yes/No confirmation. It
        /// then reports the three counts returned by RemoveLabelsFromWalls.
        /// </summary>
        private void buttonRemoveLabels_Click(object sender, EventArgs e)
        {
            if (!isETABSConnected)
            {
                MessageBox.Show("Please connect to ETABS first.", "Not Connected",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // Get selected wall elements from ETABS
                List<string> selectedWalls = etabsIntegration.GetSelectedWallElements();
                
                if (selectedWalls.Count == 0)
                {
                    MessageBox.Show("No wall elements are selected in ETABS. Please select walls and refresh.",
                        "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Confirm removal
                DialogResult result = MessageBox.Show(
                    $"This will remove existing pier and spandrel labels from {selectedWalls.Count} selected wall(s).\n\n" +
                    "Walls without labels will be left unchanged.\n\n" +
                    "Do you want to continue?",
                    "Confirm Label Removal",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                // Any answer other than Yes returns. The finally block still resets the cursor and
                // re-enables the button.
                if (result != DialogResult.Yes)
                {
                    return;
                }

                // Show progress cursor
                this.Cursor = Cursors.WaitCursor;
                buttonRemoveLabels.Enabled = false;

                // Remove labels
                var removeResult = etabsIntegration.RemoveLabelsFromWalls(selectedWalls);
                
                // The tuple is read by position: Item1 is shown as the total, Item2 as pier
                // removals and Item3 as spandrel removals. The wall count in the message is the
                // selection size.
                int removedCount = removeResult.Item1;
                int pierRemoved = removeResult.Item2;
                int spandrelRemoved = removeResult.Item3;

                string successMsg = $"Removed labels from {selectedWalls.Count} wall(s).\n\n";
                successMsg += $"Total labels removed: {removedCount}\n";
                successMsg += $"  • Pier labels: {pierRemoved}\n";
                successMsg += $"  • Spandrel labels: {spandrelRemoved}";

                MessageBox.Show(successMsg, "Labels Removed",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error removing labels: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                buttonRemoveLabels.Enabled = true;
            }
        }

        /// <summary>
        /// Collects the distinct pier and spandrel labels on the selected walls. When either kind
        /// has more than one, the user picks one of each in MergeLabelsForm, and that pair is
        /// assigned to every selected wall.
        /// </summary>
        private void buttonMergeLabels_Click(object sender, EventArgs e)
        {
            if (!isETABSConnected)
            {
                MessageBox.Show("Please connect to ETABS first.", "Not Connected",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // Get selected wall elements from ETABS
                List<string> selectedWalls = etabsIntegration.GetSelectedWallElements();
                
                if (selectedWalls.Count == 0)
                {
                    MessageBox.Show("No wall elements are selected in ETABS. Please select walls and refresh.",
                        "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Analyze current labels on selected walls
                var (uniquePierLabels, uniqueSpandrelLabels) = etabsIntegration.GetUniqueLabelsFromWalls(selectedWalls);

                // Stops when neither kind has two or more distinct labels. Example: pier labels
                // P1, P2 with spandrel label S1 continues to the dialog, while P1 with S1 stops
                // here.
                if (uniquePierLabels.Count <= 1 && uniqueSpandrelLabels.Count <= 1)
                {
                    string message = "Selected walls have ";
                    if (uniquePierLabels.Count == 0 && uniqueSpandrelLabels.Count == 0)
                    {
                        message += "no pier or spandrel labels to merge.";
                    }
                    else if (uniquePierLabels.Count <= 1 && uniqueSpandrelLabels.Count <= 1)
                    {
                        message += "only one unique label of each type (or none). Nothing to merge.";
                    }
                    MessageBox.Show(message, "No Merge Needed",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Show merge dialog
                var mergeDialog = new MergeLabelsForm(uniquePierLabels, uniqueSpandrelLabels);
                // Cancelling the dialog changes nothing in ETABS. The finally block still resets
                // the cursor and the merge button.
                if (mergeDialog.ShowDialog() == DialogResult.OK)
                {
                    // Show progress cursor
                    this.Cursor = Cursors.WaitCursor;
                    // SelectedPierLabel and SelectedSpandrelLabel are read only after OK and
                    // passed together, so one call sets both label kinds on each wall.
                    buttonMergeLabels.Enabled = false;

                    // Apply selected labels to all selected walls
                    int updatedCount = etabsIntegration.AssignLabelsToWalls(
                        selectedWalls, 
                        mergeDialog.SelectedPierLabel, 
                        mergeDialog.SelectedSpandrelLabel);

                    // Reports updatedCount exactly as AssignLabelsToWalls returned it, along with
                    // the two chosen labels.
                    string successMsg = $"Successfully updated {updatedCount} wall(s) with:\n\n";
                    successMsg += "Pier Label: " + mergeDialog.SelectedPierLabel + "\n";
                    successMsg += "Spandrel Label: " + mergeDialog.SelectedSpandrelLabel;

                    MessageBox.Show(successMsg, "Labels Merged",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error merging labels: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                buttonMergeLabels.Enabled = true;
            }
        }

        /// <summary>
        /// Opens ShowLabelsForm modally with the shared etabsIntegration, so this form is blocked
        /// until that dialog closes.
        /// </summary>
        private void buttonShowExistingLabels_Click(object sender, EventArgs e)
        {
            if (!isETABSConnected)
            {
                MessageBox.Show("Please connect to ETABS first.", "Not Connected",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                var showLabelsForm = new ShowLabelsForm(etabsIntegration);
                showLabelsForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error showing labels: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disconnects first when a connection is open. Any exception from Disconnect is swallowed
        /// so it cannot stop the close, and the base call then raises FormClosing for other
        /// handlers.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (isETABSConnected && etabsIntegration != null)
            {
                try
                {
                    etabsIntegration.Disconnect();
                }
                catch { }
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Attached to the form's Load event in InitializeComponent. The setup work lives in the
        /// constructor.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {

        }

        private void groupBoxETABS_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the components container when present, then base.Dispose releases the form and
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the control tree: a split container with the label type and generation groups on
        /// the left and the ETABS group on the right. Pier and spandrel inputs share the same
        /// positions, and UpdateLabelTypeUI sets which set is visible afterwards. Defaults are
        /// prefix P or S, start 1, increment 1 and count 10, with a minimum of 1 on every numeric
        /// box. Click and CheckedChanged handlers are attached here, and the buttons that need a
        /// connection start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.groupBoxLabelType = new System.Windows.Forms.GroupBox();
            this.radioButtonSpandrel = new System.Windows.Forms.RadioButton();
            this.radioButtonPier = new System.Windows.Forms.RadioButton();
            this.groupBoxLabelGeneration = new System.Windows.Forms.GroupBox();
            // Spandrel Generation Controls
            this.labelGeneratedSpandrelLabels = new System.Windows.Forms.Label();
            this.listBoxSpandrelLabels = new System.Windows.Forms.ListBox();
            this.buttonGenerateSpandrelLabels = new System.Windows.Forms.Button();
            this.buttonGenerateSpandrelFromSelection = new System.Windows.Forms.Button();
            this.numericUpDownSpandrelCount = new System.Windows.Forms.NumericUpDown();
            this.labelSpandrelCount = new System.Windows.Forms.Label();
            this.numericUpDownSpandrelIncrement = new System.Windows.Forms.NumericUpDown();
            this.labelSpandrelIncrement = new System.Windows.Forms.Label();
            this.numericUpDownSpandrelStartNumber = new System.Windows.Forms.NumericUpDown();
            this.labelSpandrelStartNumber = new System.Windows.Forms.Label();
            this.textBoxSpandrelPrefix = new System.Windows.Forms.TextBox();
            this.labelSpandrelPrefix = new System.Windows.Forms.Label();
            // Pier Generation Controls
            this.labelGeneratedLabels = new System.Windows.Forms.Label();
            this.listBoxLabels = new System.Windows.Forms.ListBox();
            this.buttonGenerateLabels = new System.Windows.Forms.Button();
            this.buttonGenerateFromSelection = new System.Windows.Forms.Button();
            this.numericUpDownCount = new System.Windows.Forms.NumericUpDown();
            this.labelCount = new System.Windows.Forms.Label();
            this.numericUpDownIncrement = new System.Windows.Forms.NumericUpDown();
            this.labelIncrement = new System.Windows.Forms.Label();
            this.numericUpDownStartNumber = new System.Windows.Forms.NumericUpDown();
            this.labelStartNumber = new System.Windows.Forms.Label();
            this.textBoxPrefix = new System.Windows.Forms.TextBox();
            this.labelPrefix = new System.Windows.Forms.Label();
            // ETABS Controls
            this.groupBoxETABS = new System.Windows.Forms.GroupBox();
            this.buttonMergeLabels = new System.Windows.Forms.Button();
            this.buttonShowExistingLabels = new System.Windows.Forms.Button();
            this.buttonRemoveLabels = new System.Windows.Forms.Button();
            this.checkBoxDeleteExistingLabels = new System.Windows.Forms.CheckBox();
            this.buttonRefreshSelection = new System.Windows.Forms.Button();
            this.textBoxSelectedWalls = new System.Windows.Forms.TextBox();
            this.labelSelectedWalls = new System.Windows.Forms.Label();
            this.buttonExportToETABS = new System.Windows.Forms.Button();
            this.labelETABSStatus = new System.Windows.Forms.Label();
            this.buttonRefreshInstances = new System.Windows.Forms.Button();
            this.comboBoxETABSInstances = new System.Windows.Forms.ComboBox();
            this.labelSelectModel = new System.Windows.Forms.Label();
            this.buttonConnectETABS = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.groupBoxLabelType.SuspendLayout();
            this.groupBoxLabelGeneration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpandrelCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpandrelIncrement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpandrelStartNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncrement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartNumber)).BeginInit();
            this.groupBoxETABS.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.groupBoxLabelType);
            this.splitContainerMain.Panel1.Controls.Add(this.groupBoxLabelGeneration);
            this.splitContainerMain.Panel1MinSize = 250;
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.groupBoxETABS);
            this.splitContainerMain.Panel2MinSize = 300;
            this.splitContainerMain.Size = new System.Drawing.Size(844, 604);
            this.splitContainerMain.SplitterDistance = 385;
            this.splitContainerMain.SplitterWidth = 5;
            this.splitContainerMain.TabIndex = 0;
            // 
            // groupBoxLabelType
            // 
            this.groupBoxLabelType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxLabelType.Controls.Add(this.radioButtonSpandrel);
            this.groupBoxLabelType.Controls.Add(this.radioButtonPier);
            this.groupBoxLabelType.Location = new System.Drawing.Point(12, 12);
            this.groupBoxLabelType.Name = "groupBoxLabelType";
            this.groupBoxLabelType.Size = new System.Drawing.Size(322, 50);
            this.groupBoxLabelType.TabIndex = 0;
            this.groupBoxLabelType.TabStop = false;
            this.groupBoxLabelType.Text = "Label Type";
            // 
            // radioButtonSpandrel
            // 
            this.radioButtonSpandrel.AutoSize = true;
            this.radioButtonSpandrel.Location = new System.Drawing.Point(200, 20);
            this.radioButtonSpandrel.Name = "radioButtonSpandrel";
            this.radioButtonSpandrel.Size = new System.Drawing.Size(67, 17);
            this.radioButtonSpandrel.TabIndex = 1;
            this.radioButtonSpandrel.Text = "Spandrel";
            this.radioButtonSpandrel.UseVisualStyleBackColor = true;
            this.radioButtonSpandrel.CheckedChanged += new System.EventHandler(this.radioButtonLabelType_CheckedChanged);
            // 
            // radioButtonPier
            // 
            this.radioButtonPier.AutoSize = true;
            this.radioButtonPier.Checked = true;
            this.radioButtonPier.Location = new System.Drawing.Point(20, 20);
            this.radioButtonPier.Name = "radioButtonPier";
            this.radioButtonPier.Size = new System.Drawing.Size(43, 17);
            this.radioButtonPier.TabIndex = 0;
            this.radioButtonPier.TabStop = true;
            this.radioButtonPier.Text = "Pier";
            this.radioButtonPier.UseVisualStyleBackColor = true;
            this.radioButtonPier.CheckedChanged += new System.EventHandler(this.radioButtonLabelType_CheckedChanged);
            // 
            // groupBoxLabelGeneration
            // 
            this.groupBoxLabelGeneration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxLabelGeneration.Controls.Add(this.labelGeneratedSpandrelLabels);
            this.groupBoxLabelGeneration.Controls.Add(this.listBoxSpandrelLabels);
            this.groupBoxLabelGeneration.Controls.Add(this.buttonGenerateSpandrelLabels);
            this.groupBoxLabelGeneration.Controls.Add(this.buttonGenerateSpandrelFromSelection);
            this.groupBoxLabelGeneration.Controls.Add(this.numericUpDownSpandrelCount);
            this.groupBoxLabelGeneration.Controls.Add(this.labelSpandrelCount);
            this.groupBoxLabelGeneration.Controls.Add(this.numericUpDownSpandrelIncrement);
            this.groupBoxLabelGeneration.Controls.Add(this.labelSpandrelIncrement);
            this.groupBoxLabelGeneration.Controls.Add(this.numericUpDownSpandrelStartNumber);
            this.groupBoxLabelGeneration.Controls.Add(this.labelSpandrelStartNumber);
            this.groupBoxLabelGeneration.Controls.Add(this.textBoxSpandrelPrefix);
            this.groupBoxLabelGeneration.Controls.Add(this.labelSpandrelPrefix);
            this.groupBoxLabelGeneration.Controls.Add(this.labelGeneratedLabels);
            this.groupBoxLabelGeneration.Controls.Add(this.listBoxLabels);
            this.groupBoxLabelGeneration.Controls.Add(this.buttonGenerateLabels);
            this.groupBoxLabelGeneration.Controls.Add(this.buttonGenerateFromSelection);
            this.groupBoxLabelGeneration.Controls.Add(this.numericUpDownCount);
            this.groupBoxLabelGeneration.Controls.Add(this.labelCount);
            this.groupBoxLabelGeneration.Controls.Add(this.numericUpDownIncrement);
            this.groupBoxLabelGeneration.Controls.Add(this.labelIncrement);
            this.groupBoxLabelGeneration.Controls.Add(this.numericUpDownStartNumber);
            this.groupBoxLabelGeneration.Controls.Add(this.labelStartNumber);
            this.groupBoxLabelGeneration.Controls.Add(this.textBoxPrefix);
            this.groupBoxLabelGeneration.Controls.Add(this.labelPrefix);
            this.groupBoxLabelGeneration.Location = new System.Drawing.Point(12, 68);
            this.groupBoxLabelGeneration.Name = "groupBoxLabelGeneration";
            this.groupBoxLabelGeneration.Size = new System.Drawing.Size(322, 524);
            this.groupBoxLabelGeneration.TabIndex = 1;
            this.groupBoxLabelGeneration.TabStop = false;
            this.groupBoxLabelGeneration.Text = "Label Generation";
            // 
            // labelGeneratedSpandrelLabels
            // 
            this.labelGeneratedSpandrelLabels.AutoSize = true;
            this.labelGeneratedSpandrelLabels.Location = new System.Drawing.Point(20, 174);
            this.labelGeneratedSpandrelLabels.Name = "labelGeneratedSpandrelLabels";
            this.labelGeneratedSpandrelLabels.Size = new System.Drawing.Size(94, 13);
            this.labelGeneratedSpandrelLabels.TabIndex = 8;
            this.labelGeneratedSpandrelLabels.Text = "Generated Labels:";
            this.labelGeneratedSpandrelLabels.Visible = false;
            // 
            // listBoxSpandrelLabels
            // 
            this.listBoxSpandrelLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxSpandrelLabels.FormattingEnabled = true;
            this.listBoxSpandrelLabels.Location = new System.Drawing.Point(6, 206);
            this.listBoxSpandrelLabels.Name = "listBoxSpandrelLabels";
            this.listBoxSpandrelLabels.Size = new System.Drawing.Size(384, 290);
            this.listBoxSpandrelLabels.TabIndex = 7;
            this.listBoxSpandrelLabels.Visible = false;
            // 
            // buttonGenerateSpandrelLabels
            // 
            this.buttonGenerateSpandrelLabels.Location = new System.Drawing.Point(120, 170);
            this.buttonGenerateSpandrelLabels.Name = "buttonGenerateSpandrelLabels";
            this.buttonGenerateSpandrelLabels.Size = new System.Drawing.Size(120, 30);
            this.buttonGenerateSpandrelLabels.TabIndex = 6;
            this.buttonGenerateSpandrelLabels.Text = "Generate Labels";
            this.buttonGenerateSpandrelLabels.UseVisualStyleBackColor = true;
            this.buttonGenerateSpandrelLabels.Visible = false;
            this.buttonGenerateSpandrelLabels.Click += new System.EventHandler(this.buttonGenerateSpandrelLabels_Click);
            // 
            // buttonGenerateSpandrelFromSelection
            // 
            this.buttonGenerateSpandrelFromSelection.Location = new System.Drawing.Point(250, 170);
            this.buttonGenerateSpandrelFromSelection.Name = "buttonGenerateSpandrelFromSelection";
            this.buttonGenerateSpandrelFromSelection.Size = new System.Drawing.Size(140, 30);
            this.buttonGenerateSpandrelFromSelection.TabIndex = 9;
            this.buttonGenerateSpandrelFromSelection.Text = "Generate From Selection";
            this.buttonGenerateSpandrelFromSelection.UseVisualStyleBackColor = true;
            this.buttonGenerateSpandrelFromSelection.Visible = false;
            this.buttonGenerateSpandrelFromSelection.Click += new System.EventHandler(this.buttonGenerateSpandrelFromSelection_Click);
            // 
            // numericUpDownSpandrelCount
            // 
            this.numericUpDownSpandrelCount.Location = new System.Drawing.Point(120, 133);
            this.numericUpDownSpandrelCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpandrelCount.Name = "numericUpDownSpandrelCount";
            this.numericUpDownSpandrelCount.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownSpandrelCount.TabIndex = 7;
            this.numericUpDownSpandrelCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSpandrelCount.Visible = false;
            // 
            // labelSpandrelCount
            // 
            this.labelSpandrelCount.AutoSize = true;
            this.labelSpandrelCount.Location = new System.Drawing.Point(20, 135);
            this.labelSpandrelCount.Name = "labelSpandrelCount";
            this.labelSpandrelCount.Size = new System.Drawing.Size(38, 13);
            this.labelSpandrelCount.TabIndex = 6;
            this.labelSpandrelCount.Text = "Count:";
            this.labelSpandrelCount.Visible = false;
            // 
            // numericUpDownSpandrelIncrement
            // 
            this.numericUpDownSpandrelIncrement.Location = new System.Drawing.Point(120, 98);
            this.numericUpDownSpandrelIncrement.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpandrelIncrement.Name = "numericUpDownSpandrelIncrement";
            this.numericUpDownSpandrelIncrement.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownSpandrelIncrement.TabIndex = 5;
            this.numericUpDownSpandrelIncrement.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpandrelIncrement.Visible = false;
            // 
            // labelSpandrelIncrement
            // 
            this.labelSpandrelIncrement.AutoSize = true;
            this.labelSpandrelIncrement.Location = new System.Drawing.Point(20, 100);
            this.labelSpandrelIncrement.Name = "labelSpandrelIncrement";
            this.labelSpandrelIncrement.Size = new System.Drawing.Size(57, 13);
            this.labelSpandrelIncrement.TabIndex = 4;
            this.labelSpandrelIncrement.Text = "Increment:";
            // 
            // numericUpDownSpandrelStartNumber
            // 
            this.numericUpDownSpandrelStartNumber.Location = new System.Drawing.Point(120, 63);
            this.numericUpDownSpandrelStartNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpandrelStartNumber.Name = "numericUpDownSpandrelStartNumber";
            this.numericUpDownSpandrelStartNumber.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownSpandrelStartNumber.TabIndex = 3;
            this.numericUpDownSpandrelStartNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpandrelStartNumber.Visible = false;
            // 
            // labelSpandrelStartNumber
            // 
            this.labelSpandrelStartNumber.AutoSize = true;
            this.labelSpandrelStartNumber.Location = new System.Drawing.Point(20, 65);
            this.labelSpandrelStartNumber.Name = "labelSpandrelStartNumber";
            this.labelSpandrelStartNumber.Size = new System.Drawing.Size(72, 13);
            this.labelSpandrelStartNumber.TabIndex = 2;
            this.labelSpandrelStartNumber.Text = "Start Number:";
            this.labelSpandrelStartNumber.Visible = false;
            // 
            // textBoxSpandrelPrefix
            // 
            this.textBoxSpandrelPrefix.Location = new System.Drawing.Point(120, 27);
            this.textBoxSpandrelPrefix.Name = "textBoxSpandrelPrefix";
            this.textBoxSpandrelPrefix.Size = new System.Drawing.Size(250, 20);
            this.textBoxSpandrelPrefix.TabIndex = 1;
            this.textBoxSpandrelPrefix.Text = "S";
            this.textBoxSpandrelPrefix.Visible = false;
            // 
            // labelSpandrelPrefix
            // 
            this.labelSpandrelPrefix.AutoSize = true;
            this.labelSpandrelPrefix.Location = new System.Drawing.Point(20, 30);
            this.labelSpandrelPrefix.Name = "labelSpandrelPrefix";
            this.labelSpandrelPrefix.Size = new System.Drawing.Size(36, 13);
            this.labelSpandrelPrefix.TabIndex = 0;
            this.labelSpandrelPrefix.Text = "Prefix:";
            this.labelSpandrelPrefix.Visible = false;
            // 
            // labelGeneratedLabels
            // 
            this.labelGeneratedLabels.AutoSize = true;
            this.labelGeneratedLabels.Location = new System.Drawing.Point(20, 174);
            this.labelGeneratedLabels.Name = "labelGeneratedLabels";
            this.labelGeneratedLabels.Size = new System.Drawing.Size(94, 13);
            this.labelGeneratedLabels.TabIndex = 8;
            this.labelGeneratedLabels.Text = "Generated Labels:";
            // 
            // listBoxLabels
            // 
            this.listBoxLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxLabels.FormattingEnabled = true;
            this.listBoxLabels.Location = new System.Drawing.Point(6, 206);
            this.listBoxLabels.Name = "listBoxLabels";
            this.listBoxLabels.Size = new System.Drawing.Size(384, 290);
            this.listBoxLabels.TabIndex = 7;
            // 
            // buttonGenerateLabels
            // 
            this.buttonGenerateLabels.Location = new System.Drawing.Point(120, 170);
            this.buttonGenerateLabels.Name = "buttonGenerateLabels";
            this.buttonGenerateLabels.Size = new System.Drawing.Size(120, 30);
            this.buttonGenerateLabels.TabIndex = 6;
            this.buttonGenerateLabels.Text = "Generate Labels";
            this.buttonGenerateLabels.UseVisualStyleBackColor = true;
            this.buttonGenerateLabels.Click += new System.EventHandler(this.buttonGenerateLabels_Click);
            // 
            // buttonGenerateFromSelection
            // 
            this.buttonGenerateFromSelection.Location = new System.Drawing.Point(250, 170);
            this.buttonGenerateFromSelection.Name = "buttonGenerateFromSelection";
            this.buttonGenerateFromSelection.Size = new System.Drawing.Size(140, 30);
            this.buttonGenerateFromSelection.TabIndex = 9;
            this.buttonGenerateFromSelection.Text = "Generate From Selection";
            this.buttonGenerateFromSelection.UseVisualStyleBackColor = true;
            this.buttonGenerateFromSelection.Click += new System.EventHandler(this.buttonGenerateFromSelection_Click);
            // 
            // numericUpDownCount
            // 
            this.numericUpDownCount.Location = new System.Drawing.Point(120, 133);
            this.numericUpDownCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCount.Name = "numericUpDownCount";
            this.numericUpDownCount.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownCount.TabIndex = 7;
            this.numericUpDownCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(20, 135);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(38, 13);
            this.labelCount.TabIndex = 6;
            this.labelCount.Text = "Count:";
            // 
            // numericUpDownIncrement
            // 
            this.numericUpDownIncrement.Location = new System.Drawing.Point(120, 98);
            this.numericUpDownIncrement.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownIncrement.Name = "numericUpDownIncrement";
            this.numericUpDownIncrement.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownIncrement.TabIndex = 5;
            this.numericUpDownIncrement.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelIncrement
            // 
            this.labelIncrement.AutoSize = true;
            this.labelIncrement.Location = new System.Drawing.Point(20, 100);
            this.labelIncrement.Name = "labelIncrement";
            this.labelIncrement.Size = new System.Drawing.Size(57, 13);
            this.labelIncrement.TabIndex = 4;
            this.labelIncrement.Text = "Increment:";
            // 
            // numericUpDownStartNumber
            // 
            this.numericUpDownStartNumber.Location = new System.Drawing.Point(120, 63);
            this.numericUpDownStartNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStartNumber.Name = "numericUpDownStartNumber";
            this.numericUpDownStartNumber.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownStartNumber.TabIndex = 3;
            this.numericUpDownStartNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelStartNumber
            // 
            this.labelStartNumber.AutoSize = true;
            this.labelStartNumber.Location = new System.Drawing.Point(20, 65);
            this.labelStartNumber.Name = "labelStartNumber";
            this.labelStartNumber.Size = new System.Drawing.Size(72, 13);
            this.labelStartNumber.TabIndex = 2;
            this.labelStartNumber.Text = "Start Number:";
            // 
            // textBoxPrefix
            // 
            this.textBoxPrefix.Location = new System.Drawing.Point(120, 27);
            this.textBoxPrefix.Name = "textBoxPrefix";
            this.textBoxPrefix.Size = new System.Drawing.Size(250, 20);
            this.textBoxPrefix.TabIndex = 1;
            this.textBoxPrefix.Text = "P";
            // 
            // labelPrefix
            // 
            this.labelPrefix.AutoSize = true;
            this.labelPrefix.Location = new System.Drawing.Point(20, 30);
            this.labelPrefix.Name = "labelPrefix";
            this.labelPrefix.Size = new System.Drawing.Size(36, 13);
            this.labelPrefix.TabIndex = 0;
            this.labelPrefix.Text = "Prefix:";
            // 
            // groupBoxETABS
            // 
            this.groupBoxETABS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxETABS.Controls.Add(this.buttonMergeLabels);
            this.groupBoxETABS.Controls.Add(this.buttonShowExistingLabels);
            this.groupBoxETABS.Controls.Add(this.buttonRemoveLabels);
            this.groupBoxETABS.Controls.Add(this.checkBoxDeleteExistingLabels);
            this.groupBoxETABS.Controls.Add(this.buttonRefreshSelection);
            this.groupBoxETABS.Controls.Add(this.textBoxSelectedWalls);
            this.groupBoxETABS.Controls.Add(this.labelSelectedWalls);
            this.groupBoxETABS.Controls.Add(this.buttonExportToETABS);
            this.groupBoxETABS.Controls.Add(this.labelETABSStatus);
            this.groupBoxETABS.Controls.Add(this.buttonRefreshInstances);
            this.groupBoxETABS.Controls.Add(this.comboBoxETABSInstances);
            this.groupBoxETABS.Controls.Add(this.labelSelectModel);
            this.groupBoxETABS.Controls.Add(this.buttonConnectETABS);
            this.groupBoxETABS.Location = new System.Drawing.Point(12, 12);
            this.groupBoxETABS.Name = "groupBoxETABS";
            this.groupBoxETABS.Size = new System.Drawing.Size(430, 580);
            this.groupBoxETABS.TabIndex = 2;
            this.groupBoxETABS.TabStop = false;
            this.groupBoxETABS.Text = "ETABS Export";
            // 
            // buttonMergeLabels
            // 
            this.buttonMergeLabels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMergeLabels.Enabled = false;
            this.buttonMergeLabels.Location = new System.Drawing.Point(20, 341);
            this.buttonMergeLabels.Name = "buttonMergeLabels";
            this.buttonMergeLabels.Size = new System.Drawing.Size(395, 30);
            this.buttonMergeLabels.TabIndex = 9;
            this.buttonMergeLabels.Text = "Merge/Combine Labels";
            this.buttonMergeLabels.UseVisualStyleBackColor = true;
            this.buttonMergeLabels.Click += new System.EventHandler(this.buttonMergeLabels_Click);
            // 
            // buttonShowExistingLabels
            // 
            this.buttonShowExistingLabels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowExistingLabels.Enabled = false;
            this.buttonShowExistingLabels.Location = new System.Drawing.Point(20, 415);
            this.buttonShowExistingLabels.Name = "buttonShowExistingLabels";
            this.buttonShowExistingLabels.Size = new System.Drawing.Size(395, 30);
            this.buttonShowExistingLabels.TabIndex = 8;
            this.buttonShowExistingLabels.Text = "Show Existing Labels";
            this.buttonShowExistingLabels.UseVisualStyleBackColor = true;
            this.buttonShowExistingLabels.Click += new System.EventHandler(this.buttonShowExistingLabels_Click);
            // 
            // buttonRemoveLabels
            // 
            this.buttonRemoveLabels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveLabels.Enabled = false;
            this.buttonRemoveLabels.Location = new System.Drawing.Point(20, 455);
            this.buttonRemoveLabels.Name = "buttonRemoveLabels";
            this.buttonRemoveLabels.Size = new System.Drawing.Size(395, 30);
            this.buttonRemoveLabels.TabIndex = 7;
            this.buttonRemoveLabels.Text = "Remove Labels from Walls (Set to None)";
            this.buttonRemoveLabels.UseVisualStyleBackColor = true;
            this.buttonRemoveLabels.Click += new System.EventHandler(this.buttonRemoveLabels_Click);
            // 
            // checkBoxDeleteExistingLabels
            // 
            this.checkBoxDeleteExistingLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxDeleteExistingLabels.AutoSize = true;
            this.checkBoxDeleteExistingLabels.Location = new System.Drawing.Point(20, 495);
            this.checkBoxDeleteExistingLabels.Name = "checkBoxDeleteExistingLabels";
            this.checkBoxDeleteExistingLabels.Size = new System.Drawing.Size(130, 17);
            this.checkBoxDeleteExistingLabels.TabIndex = 6;
            this.checkBoxDeleteExistingLabels.Text = "Delete Existing Labels";
            this.checkBoxDeleteExistingLabels.UseVisualStyleBackColor = true;
            // 
            // buttonRefreshSelection
            // 
            this.buttonRefreshSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefreshSelection.Enabled = false;
            this.buttonRefreshSelection.Location = new System.Drawing.Point(20, 377);
            this.buttonRefreshSelection.Name = "buttonRefreshSelection";
            this.buttonRefreshSelection.Size = new System.Drawing.Size(395, 30);
            this.buttonRefreshSelection.TabIndex = 5;
            this.buttonRefreshSelection.Text = "Refresh Selection";
            this.buttonRefreshSelection.UseVisualStyleBackColor = true;
            this.buttonRefreshSelection.Click += new System.EventHandler(this.buttonRefreshSelection_Click);
            // 
            // textBoxSelectedWalls
            // 
            this.textBoxSelectedWalls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSelectedWalls.Location = new System.Drawing.Point(20, 145);
            this.textBoxSelectedWalls.Multiline = true;
            this.textBoxSelectedWalls.Name = "textBoxSelectedWalls";
            this.textBoxSelectedWalls.ReadOnly = true;
            this.textBoxSelectedWalls.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxSelectedWalls.Size = new System.Drawing.Size(395, 190);
            this.textBoxSelectedWalls.TabIndex = 4;
            // 
            // labelSelectedWalls
            // 
            this.labelSelectedWalls.AutoSize = true;
            this.labelSelectedWalls.Location = new System.Drawing.Point(20, 125);
            this.labelSelectedWalls.Name = "labelSelectedWalls";
            this.labelSelectedWalls.Size = new System.Drawing.Size(81, 13);
            this.labelSelectedWalls.TabIndex = 3;
            this.labelSelectedWalls.Text = "Selected Walls:";
            // 
            // buttonExportToETABS
            // 
            this.buttonExportToETABS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExportToETABS.Enabled = false;
            this.buttonExportToETABS.Location = new System.Drawing.Point(20, 525);
            this.buttonExportToETABS.Name = "buttonExportToETABS";
            this.buttonExportToETABS.Size = new System.Drawing.Size(395, 40);
            this.buttonExportToETABS.TabIndex = 2;
            this.buttonExportToETABS.Text = "Export Labels to Selected Walls";
            this.buttonExportToETABS.UseVisualStyleBackColor = true;
            this.buttonExportToETABS.Click += new System.EventHandler(this.buttonExportToETABS_Click);
            // 
            // labelETABSStatus
            // 
            this.labelETABSStatus.AutoSize = true;
            this.labelETABSStatus.Location = new System.Drawing.Point(20, 90);
            this.labelETABSStatus.Name = "labelETABSStatus";
            this.labelETABSStatus.Size = new System.Drawing.Size(115, 13);
            this.labelETABSStatus.TabIndex = 1;
            this.labelETABSStatus.Text = "Status: Not Connected";
            // 
            // buttonRefreshInstances
            // 
            this.buttonRefreshInstances.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefreshInstances.Location = new System.Drawing.Point(340, 27);
            this.buttonRefreshInstances.Name = "buttonRefreshInstances";
            this.buttonRefreshInstances.Size = new System.Drawing.Size(75, 23);
            this.buttonRefreshInstances.TabIndex = 11;
            this.buttonRefreshInstances.Text = "Refresh";
            this.buttonRefreshInstances.UseVisualStyleBackColor = true;
            this.buttonRefreshInstances.Click += new System.EventHandler(this.buttonRefreshInstances_Click);
            // 
            // comboBoxETABSInstances
            // 
            this.comboBoxETABSInstances.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxETABSInstances.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxETABSInstances.FormattingEnabled = true;
            this.comboBoxETABSInstances.Location = new System.Drawing.Point(125, 28);
            this.comboBoxETABSInstances.Name = "comboBoxETABSInstances";
            this.comboBoxETABSInstances.Size = new System.Drawing.Size(209, 21);
            this.comboBoxETABSInstances.TabIndex = 10;
            // 
            // labelSelectModel
            // 
            this.labelSelectModel.AutoSize = true;
            this.labelSelectModel.Location = new System.Drawing.Point(20, 31);
            this.labelSelectModel.Name = "labelSelectModel";
            this.labelSelectModel.Size = new System.Drawing.Size(110, 13);
            this.labelSelectModel.TabIndex = 9;
            this.labelSelectModel.Text = "Select ETABS Model:";
            // 
            // buttonConnectETABS
            // 
            this.buttonConnectETABS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConnectETABS.Location = new System.Drawing.Point(20, 55);
            this.buttonConnectETABS.Name = "buttonConnectETABS";
            this.buttonConnectETABS.Size = new System.Drawing.Size(395, 30);
            this.buttonConnectETABS.TabIndex = 0;
            this.buttonConnectETABS.Text = "Connect to ETABS";
            this.buttonConnectETABS.UseVisualStyleBackColor = true;
            this.buttonConnectETABS.Click += new System.EventHandler(this.buttonConnectETABS_Click);
            // 
            // PierAndSpandrelLabelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 604);
            this.Controls.Add(this.splitContainerMain);
            this.MinimumSize = new System.Drawing.Size(850, 620);
            this.Name = "PierAndSpandrelLabelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pier and Spandrel Label Tool";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.groupBoxLabelType.ResumeLayout(false);
            this.groupBoxLabelType.PerformLayout();
            this.groupBoxLabelGeneration.ResumeLayout(false);
            this.groupBoxLabelGeneration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpandrelCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpandrelIncrement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpandrelStartNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncrement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartNumber)).EndInit();
            this.groupBoxETABS.ResumeLayout(false);
            this.groupBoxETABS.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
