/*
 * Lists the running ETABS instances and copies load combinations from a connected source model
 * into a connected destination model. The constructor and the Refresh buttons fill the two
 * drop-downs through RefreshETABSInstances, which calls GetRunningETABSInstances. The Connect
 * handlers store a cOAPI/cSapModel pair per side in the form's fields, and the copy button is
 * enabled only while both cSapModel fields are set. btnCopy_Click runs the work on a thread-pool
 * task in a fixed order: it reads the source name list, then runs DeleteAllLoadCombinations, then
 * CopyLoadCombinations. Every log line and dialog from that task is sent back to the UI thread
 * through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using ETABSv1;
using DevExpress.XtraEditors;

namespace torteZa
{
    /// <summary>
    /// The four connection fields are shared between the UI thread, which writes them in the
    /// Connect handlers, and the copy task, which only reads them.
    /// </summary>
    public class LoadCombinationsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// This value is compared with the type code that GetTypeOAPI returns. A match keeps a
        /// combo out of deletion and gives it the "Envelope combo" label in the log.
        /// </summary>
        private const int ResponseComboTypeEnvelope = 1;

        /// <summary>
        /// The instance and model fields are assigned as pairs by the Connect handlers. Copying
        /// stays disabled while either cSapModel field is null.
        /// </summary>
        private cOAPI sourceETABSObject = null;
        private cSapModel sourceSapModel = null;
        private cOAPI destETABSObject = null;
        private cSapModel destSapModel = null;

        /// <summary>
        /// InitializeComponent has to run first because the refresh and button-state calls read
        /// controls it creates. Each drop-down does its own walk of the running objects.
        /// </summary>
        public LoadCombinationsForm()
        {
            InitializeComponent();

            // Refresh comboboxes on load
            RefreshETABSInstances(cmbSourceModel);
            RefreshETABSInstances(cmbDestinationModel);

            // Update copy button state
            UpdateCopyButtonState();
        }

        /// <summary>
        /// The checks run in this order: nothing selected, then a selected item that is not an
        /// ETABSInstanceInfo, then a null SapModel. When no instances were found, the list holds
        /// only a placeholder string, so the "as" cast yields null and the second check reports it.
        /// </summary>
        private void btnConnectSource_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbSourceModel.SelectedItem == null)
                {
                    MessageBox.Show("Please select a source ETABS model from the dropdown first.\n\n" +
                        "If no models are shown, click 'Refresh' or ensure ETABS is running.",
                        "No Model Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var selectedInfo = cmbSourceModel.SelectedItem as ETABSInstanceInfo;
                if (selectedInfo?.Instance == null)
                {
                    MessageBox.Show("Invalid ETABS instance selected. Please click 'Refresh' and try again.",
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // SapModel is read again from the live instance at connect time instead of being
                // taken from the enumeration.
                sourceETABSObject = selectedInfo.Instance;
                sourceSapModel = sourceETABSObject?.SapModel;

                if (sourceSapModel == null)
                {
                    MessageBox.Show("Could not get ETABS model. Please ensure a model is open in ETABS.",
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                lblSourceStatus.Text = "Status: Connected";
                lblSourceStatus.ForeColor = System.Drawing.Color.Green;
                LogMessage($"Source Model Connected: {selectedInfo.ModelName}");

                // The copy button stays disabled until the destination side has also connected.
                UpdateCopyButtonState();
            }
            catch (Exception ex)
            {
                // A COM exception raised while reading SapModel ends up here, and the status label
                // turns orange.
                MessageBox.Show($"Error connecting to source ETABS: {ex.Message}",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblSourceStatus.Text = "Status: Connection Failed";
                lblSourceStatus.ForeColor = System.Drawing.Color.Orange;
            }
        }

        /// <summary>
        /// Follows the same three checks as the source handler but writes the destination fields
        /// and label.
        /// </summary>
        private void btnConnectDestination_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbDestinationModel.SelectedItem == null)
                {
                    MessageBox.Show("Please select a destination ETABS model from the dropdown first.\n\n" +
                        "If no models are shown, click 'Refresh' or ensure ETABS is running.",
                        "No Model Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var selectedInfo = cmbDestinationModel.SelectedItem as ETABSInstanceInfo;
                if (selectedInfo?.Instance == null)
                {
                    MessageBox.Show("Invalid ETABS instance selected. Please click 'Refresh' and try again.",
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                destETABSObject = selectedInfo.Instance;
                destSapModel = destETABSObject?.SapModel;

                if (destSapModel == null)
                {
                    MessageBox.Show("Could not get ETABS model. Please ensure a model is open in ETABS.",
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                lblDestinationStatus.Text = "Status: Connected";
                lblDestinationStatus.ForeColor = System.Drawing.Color.Green;
                LogMessage($"Destination Model Connected: {selectedInfo.ModelName}");

                UpdateCopyButtonState();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error connecting to destination ETABS: {ex.Message}",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblDestinationStatus.Text = "Status: Connection Failed";
                lblDestinationStatus.ForeColor = System.Drawing.Color.Orange;
            }
        }

        /// <summary>
        /// Only this side's list is rebuilt. The other drop-down and any existing connection are
        /// left as they are.
        /// </summary>
        private void btnRefreshSource_Click(object sender, EventArgs e)
        {
            RefreshETABSInstances(cmbSourceModel);
        }

        private void btnRefreshDestination_Click(object sender, EventArgs e)
        {
            RefreshETABSInstances(cmbDestinationModel);
        }

        /// <summary>
        /// P/Invoke into ole32. An HRESULT of zero means success, which is how the caller tests it.
        /// </summary>
        [DllImport("ole32.dll", EntryPoint = "GetRunningObjectTable")]
        private static extern int GetRunningObjectTable(int reserved, out System.Runtime.InteropServices.ComTypes.IRunningObjectTable prot);

        /// <summary>
        /// Creates the bind context that IMoniker.GetDisplayName needs. Its HRESULT is not checked,
        /// so the caller null-checks the context before releasing it.
        /// </summary>
        [DllImport("ole32.dll", EntryPoint = "CreateBindCtx")]
        private static extern int CreateBindCtx(int reserved, out System.Runtime.InteropServices.ComTypes.IBindCtx ppbc);

        /// <summary>
        /// Rebuilds one drop-down and tries to keep the user's choice by matching ModelPath. For
        /// example, if "A.EDB" was selected and the new list is [B.EDB, A.EDB], index 1 is
        /// selected. The match uses ordinal ==, so several untitled entries with empty paths all
        /// match the first of them. When no path matches, index 0 is selected.
        /// </summary>
        private void RefreshETABSInstances(ComboBox comboBox)
        {
            try
            {
                // Store the currently selected item to preserve selection
                var selectedInstance = comboBox.SelectedItem as ETABSInstanceInfo;
                
                // Get all running ETABS instances from ROT
                var allInstances = GetRunningETABSInstances();

                // Clear and repopulate
                comboBox.Items.Clear();

                // With no instances found, the list holds a placeholder string and the control is
                // disabled. Because the placeholder is a string and not an ETABSInstanceInfo, both
                // Connect handlers reject it.
                if (allInstances.Count == 0)
                {
                    comboBox.Items.Add("No ETABS instances found");
                    comboBox.SelectedIndex = 0;
                    comboBox.Enabled = false;
                    return;
                }

                comboBox.Enabled = true;

                // Add all instances
                foreach (var instance in allInstances)
                    comboBox.Items.Add(instance);

                // Try to restore previous selection by comparing instances
                if (selectedInstance != null)
                {
                    // The search runs against the freshly added items and stops at the first equal
                    // path.
                    int index = -1;
                    for (int i = 0; i < comboBox.Items.Count; i++)
                    {
                        if (comboBox.Items[i] is ETABSInstanceInfo info && 
                            info.ModelPath == selectedInstance.ModelPath)
                        {
                            index = i;
                            break;
                        }
                    }
                    // A previous path that has disappeared falls back to the first entry rather
                    // than leaving nothing selected.
                    comboBox.SelectedIndex = index >= 0 ? index : 0;
                }
                else
                {
                    comboBox.SelectedIndex = 0;
                }
            }
            catch
            {
                // Silently fail
            }
        }

        /// <summary>
        /// Gets all running ETABS instances using Running Object Table (ROT)
        /// This captures ALL instances, even if launched from different processes
        /// </summary>
        private List<ETABSInstanceInfo> GetRunningETABSInstances()
        {
            // seenPaths ignores case, so two ROT entries reporting "Model.EDB" and "model.edb"
            // produce a single list item.
            var instances = new List<ETABSInstanceInfo>();
            var seenPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                // Get Running Object Table
                int hr = GetRunningObjectTable(0, out var runningObjectTable);
                // The table is walked only when ole32 returned S_OK and an object. Otherwise
                // control goes straight to the fallback below.
                if (hr == 0 && runningObjectTable != null)
                {
                    // Enumerate running objects
                    runningObjectTable.EnumRunning(out var enumMoniker);
                    if (enumMoniker != null)
                    {
                        // Next returns 0 each time it fills the one-slot array. Any other value,
                        // such as the end-of-list code, ends the loop.
                        enumMoniker.Reset();
                        // A single-element buffer is reused for every call to Next.
                        var monikers = new System.Runtime.InteropServices.ComTypes.IMoniker[1];
                        while (enumMoniker.Next(1, monikers, System.IntPtr.Zero) == 0)
                        {
                            var moniker = monikers[0];
                            if (moniker == null) continue;

                            // Get display name
                            var bindCtx = default(System.Runtime.InteropServices.ComTypes.IBindCtx);
                            // Each moniker gets its own bind context, which the finally block
                            // releases.
                            CreateBindCtx(0, out bindCtx);
                            try
                            {
                                // Only entries whose display name contains the ETABS API object
                                // text, compared without regard to case, are bound and inspected.
                                moniker.GetDisplayName(bindCtx, null, out var displayName);
                                
                                // Check if this is an ETABS object
                                if (!string.IsNullOrEmpty(displayName) &&
                                    displayName.IndexOf("ETABS.API.ETABSObject", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    // Try to get the object
                                    runningObjectTable.GetObject(moniker, out object obj);
                                    // The "as" cast yields null for an object that does not expose
                                    // cOAPI, and such an entry is passed over.
                                    var etabsObj = obj as cOAPI;
                                    
                                    if (etabsObj != null)
                                    {
                                        var sapModel = etabsObj.SapModel;
                                        if (sapModel != null)
                                        {
                                            // Get model file path and name
                                            string modelPath = string.Empty;
                                            string modelName;
                                            try
                                            {
                                                // The result is used as a full path, and
                                                // Path.GetFileName reduces it to the name shown in
                                                // the drop-down.
                                                modelPath = sapModel.GetModelFilename(true);
                                                // The number comes from the list position, not from
                                                // a count of untitled models. With two entries
                                                // already listed, the next untitled one shows as
                                                // "Untitled Model (3)".
                                                modelName = string.IsNullOrEmpty(modelPath)
                                                    ? $"Untitled Model ({instances.Count + 1})"
                                                    : Path.GetFileName(modelPath);

                                                // Avoid duplicates - only skip if same path
                                                if (!string.IsNullOrEmpty(modelPath) && seenPaths.Contains(modelPath))
                                                    continue;

                                                // Empty paths are never added to seenPaths, so every
                                                // untitled instance is listed separately. The
                                                // "continue" above still runs the finally block, so
                                                // the moniker and bind context are released even for
                                                // duplicates.
                                                if (!string.IsNullOrEmpty(modelPath))
                                                    seenPaths.Add(modelPath);
                                            }
                                            catch
                                            {
                                                // If reading the filename throws, modelPath stays
                                                // empty. The entry is still added with a numbered
                                                // fallback name and takes no part in duplicate
                                                // checks.
                                                modelName = $"ETABS Model ({instances.Count + 1})";
                                            }

                                            // Add to list
                                            instances.Add(new ETABSInstanceInfo
                                            {
                                                Instance = etabsObj,
                                                ModelName = modelName,
                                                ModelPath = modelPath
                                            });
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // A busy or stale entry is passed over, and the walk goes on
                                // with the next.
                            }
                            finally
                            {
                                // Releases this iteration's COM wrappers. The ETABS object is not
                                // released because the list keeps it as Instance.
                                if (bindCtx != null)
                                    Marshal.ReleaseComObject(bindCtx);
                                Marshal.ReleaseComObject(moniker);
                            }
                        }
                        // The enumerator and the table are released once the walk is complete.
                        Marshal.ReleaseComObject(enumMoniker);
                    }
                    Marshal.ReleaseComObject(runningObjectTable);
                }

                // Fallback: If ROT enumeration didn't work, try direct connection methods
                if (instances.Count == 0)
                {
                    // This fallback runs only when the table walk produced nothing.
                    // Marshal.GetActiveObject throws when no object is registered under that
                    // ProgID, and the catch below absorbs it.
                    try
                    {
                        // Method 1: Try GetActiveObject (connects to registered instances)
                        object etabsObject = Marshal.GetActiveObject("CSI.ETABS.API.ETABSObject");
                        var activeInstance = etabsObject as cOAPI;

                        if (activeInstance != null)
                        {
                            var sapModel = activeInstance.SapModel;

                            if (sapModel != null)
                            {
                                string modelPath = string.Empty;
                                string modelName;
                                
                                try
                                {
                                    // No duplicate check is needed here because this path adds at
                                    // most one entry.
                                    modelPath = sapModel.GetModelFilename(true);
                                    modelName = string.IsNullOrEmpty(modelPath)
                                        ? "Untitled Model" 
                                        : Path.GetFileName(modelPath);
                                }
                                catch
                                {
                                    modelName = "ETABS Model (Active)";
                                }

                                instances.Add(new ETABSInstanceInfo
                                {
                                    Instance = activeInstance,
                                    ModelName = modelName,
                                    ModelPath = modelPath
                                });
                            }
                        }
                    }
                    catch
                    {
                        // No active instance via GetActiveObject
                    }
                }
            }
            catch
            {
                // Ignore COM errors
            }

            // The result is never null. When every lookup fails, it is an empty list, which the
            // caller shows as the placeholder.
            return instances;
        }

        /// <summary>
        /// Called after each successful connect and from the constructor, and this is the only
        /// place the button's Enabled state changes at run time.
        /// </summary>
        private void UpdateCopyButtonState()
        {
            btnCopy.Enabled = sourceSapModel != null && destSapModel != null;
        }

        /// <summary>
        /// async void is used so that the UI stays responsive while the task runs. The lambda
        /// catches and reports its own exceptions, so the outer catch mainly covers failures on the
        /// UI thread before the task starts.
        /// </summary>
        private async void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (sourceSapModel == null || destSapModel == null)
                {
                    MessageBox.Show("Please connect to both source and destination ETABS models first.",
                        "Connection Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // After Yes, the delete step removes every non-envelope combo in the destination,
                // not only those whose names match the source.
                DialogResult result = MessageBox.Show(
                    "This will copy load combinations from the source model to the destination model.\n\n" +
                    "Existing combinations with the same name will be overwritten.\n\n" +
                    "Do you want to continue?",
                    "Confirm Copy Operation",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                    return;

                txtResults.Clear();
                
                // Verify source and destination models
                LogMessage("=== Starting Copy Operation ===");

                string sourceFile = string.Empty;
                string destFile = string.Empty;
                // If either filename call throws, both log lines fall back to the drop-down names.
                // A file name that was not read stays empty and turns off the same-file check
                // below.
                try
                {
                    sourceFile = sourceSapModel.GetModelFilename(true);
                    destFile = destSapModel.GetModelFilename(true);

                    LogMessage($"Source Model File: {sourceFile}");
                    LogMessage($"Destination Model File: {destFile}");
                }
                catch
                {
                    LogMessage($"Source Model: {(cmbSourceModel.SelectedItem as ETABSInstanceInfo)?.ModelName}");
                    LogMessage($"Destination Model: {(cmbDestinationModel.SelectedItem as ETABSInstanceInfo)?.ModelName}");
                }
                
                // This check only warns. With both paths equal ignoring case, the dialog appears
                // and the copy then goes ahead.
                if (!string.IsNullOrEmpty(sourceFile) && !string.IsNullOrEmpty(destFile) && 
                    sourceFile.Equals(destFile, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show(
                        "WARNING: Source and Destination models appear to be the same file!\n\n" +
                        "This could cause unexpected behavior.",
                        "Model Verification Warning",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                LogMessage("");
                // The wait form is shown before the task starts. Each exit path inside the task
                // hides it again through Invoke.
                ShowProgress("Copying...", "Please wait while copying load combinations...");

                // The work runs on a thread-pool thread, so every UI call inside must go through
                // Invoke. Invoke blocks until the UI thread has run the delegate.
                await Task.Run(() =>
                {
                    try
                    {
                        // Nothing is deleted when the source list cannot be read.
                        int sourceCount = 0;
                        string[] sourceNames = null;
                        // The source list is read before anything is deleted. Only the return code
                        // is checked, so a source with zero combos and code 0 still empties the
                        // destination, and the copy step then logs that nothing was found.
                        if (sourceSapModel.RespCombo.GetNameList(ref sourceCount, ref sourceNames) != 0)
                        {
                            // The wait form is closed and the user warned from the UI thread
                            // before the task returns early.
                            Invoke(new Action(() =>
                            {
                                HideProgress();
                                LogMessage("Source load combinations could not be read. Destination model left unchanged.");
                                MessageBox.Show("The source model's load combinations could not be read.\n\nThe destination model was left unchanged.",
                                    "Nothing to Copy", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }));
                            return;
                        }
                        // First, delete all existing load combinations in destination
                        Invoke(new Action(() =>
                        {
                            LogMessage("--- Deleting Existing Load Combinations ---");
                        }));
                        // Deletion must come before copying so that source combos are recreated
                        // from scratch. The destination model is called from this background
                        // thread.
                        DeleteAllLoadCombinations();
                        Invoke(new Action(() => LogMessage("")));
                        
                        // Then copy load combinations
                        Invoke(new Action(() =>
                        {
                            LogMessage("--- Copying Load Combinations ---");
                        }));
                        // Both steps catch and log their own exceptions, so the success dialog
                        // appears whenever neither lets an exception escape.
                        CopyLoadCombinations();

                        Invoke(new Action(() =>
                        {
                            HideProgress();
                            LogMessage("");
                            LogMessage("=== Copy Operation Completed ===");
                            MessageBox.Show("Copy operation completed successfully!",
                                "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }));
                    }
                    catch (Exception ex)
                    {
                        // This reached the UI thread only when something outside the two step
                        // methods threw, such as one of the Invoke calls.
                        Invoke(new Action(() =>
                        {
                            HideProgress();
                            LogMessage($"ERROR: {ex.Message}");
                            MessageBox.Show($"Error during copy operation: {ex.Message}",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                // Covers failures raised on the UI thread, for example while showing the wait
                // form.
                HideProgress();
                MessageBox.Show($"Error: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Envelopes are counted and kept, and every other combo is deleted one at a time. The
        /// return code of GetTypeOAPI is not checked: if it fails, comboType stays 0 and deletion
        /// is attempted. For example, 5 combos with 1 envelope and 1 refused Delete log "Deleted 3"
        /// and "Skipped 1".
        /// </summary>
        private void DeleteAllLoadCombinations()
        {
            try
            {
                int numberNames = 0;
                string[] allCombNames = null;
                int ret = destSapModel.RespCombo.GetNameList(ref numberNames, ref allCombNames);

                // A failed or empty name list takes the else branch and deletes nothing.
                if (ret == 0 && numberNames > 0 && allCombNames != null)
                {
                    int deleted = 0;
                    int skipped = 0; // Track envelopes we can't delete
                    foreach (string comboName in allCombNames)
                    {
                        // Check if this is an envelope - skip deletion if so
                        int comboType = 0;
                        destSapModel.RespCombo.GetTypeOAPI(comboName, ref comboType);
                        if (comboType == ResponseComboTypeEnvelope)
                        {
                            skipped++;
                            continue; // Can't delete envelopes via API
                        }

                        try
                        {
                            // Only a zero return code is counted as a deletion. A nonzero code or
                            // an exception leaves the combo in place without a log entry.
                            if (destSapModel.RespCombo.Delete(comboName) == 0)
                                deleted++;
                        }
                        catch { /* ignore - might be locked or primary selection */ }
                    }

                    // The counters are final by this point, and the synchronous Invoke reads them
                    // before the method returns.
                    Invoke(new Action(() =>
                    {
                        LogMessage($"Deleted {deleted} existing load combination(s).");
                        if (skipped > 0)
                        {
                            LogMessage($"Skipped {skipped} envelope load combination(s) in destination model.");
                        }
                    }));
                }
                else
                {
                    Invoke(new Action(() => LogMessage("No existing load combinations found in destination model.")));
                }
            }
            catch (Exception ex)
            {
                Invoke(new Action(() => LogMessage($"ERROR deleting combinations: {ex.Message}")));
            }
        }

        /// <summary>
        /// Works in three passes. It first snapshots each source combo's type and item list, then
        /// creates every combo empty in the destination, then fills each one using only references
        /// that exist in the destination. A combo left with no valid item is deleted again.
        /// </summary>
        private void CopyLoadCombinations()
        {
            try
            {
                int numberNames = 0;
                string[] allCombNames = null;
                
                // Get all load combinations from SOURCE model
                int ret = sourceSapModel.RespCombo.GetNameList(ref numberNames, ref allCombNames);
                
                // Any of the three conditions ends the copy with a single log line and no writes
                // to the destination.
                if (ret != 0 || numberNames == 0 || allCombNames == null)
                {
                    Invoke(new Action(() => LogMessage("No load combinations found in source model.")));
                    return;
                }

                // Build a set of load case names in DESTINATION for validation
                int nCase = 0, nPat = 0;
                string[] destCases = null, destPatterns = null;
                // The return codes are ignored. A null case array becomes an empty set, which
                // marks every LoadCase reference as missing.
                destSapModel.LoadCases.GetNameList(ref nCase, ref destCases);
                destSapModel.LoadPatterns.GetNameList(ref nPat, ref destPatterns);
                var destCaseSet = new HashSet<string>(destCases ?? Array.Empty<string>(), StringComparer.OrdinalIgnoreCase);
                var destPatternSet = new HashSet<string>(destPatterns ?? Array.Empty<string>(), StringComparer.OrdinalIgnoreCase);
                Invoke(new Action(() => LogMessage($"Destination has {nCase} case(s), {nPat} pattern(s).")));

                // The whole source is read before any destination write, so later changes to the
                // destination cannot affect what is copied.
                var allCombos = new List<(string Name, int ComboType, eCNameType[] CaseNameType, string[] CNames, double[] SFs)>();
                int totalCombos = 0;
                int envelopeCount = 0;

                foreach (string comboName in allCombNames)
                {
                    int comboType = 0;
                    // If this call fails, comboType keeps its default of 0 and the combo is
                    // treated as a non-envelope.
                    sourceSapModel.RespCombo.GetTypeOAPI(comboName, ref comboType);

                    if (comboType == ResponseComboTypeEnvelope) envelopeCount++;
                    totalCombos++;

                    int numValues = 0;
                    eCNameType[] caseNameType = null;
                    string[] cNames = null;
                    double[] sfs = null;

                    ret = sourceSapModel.RespCombo.GetCaseList(comboName, ref numValues, ref caseNameType, ref cNames, ref sfs);
                    
                    // A combo whose item list cannot be read is still created empty. The fill loop
                    // then runs zero times, so the combo is deleted and counted as an error.
                    if (ret != 0)
                    {
                        // Combo might legitimately have zero cases; use empty arrays
                        caseNameType = Array.Empty<eCNameType>();
                        cNames = Array.Empty<string>();
                        sfs = Array.Empty<double>();
                    }

                    allCombos.Add((comboName, comboType, caseNameType, cNames, sfs));
                }
                Invoke(new Action(() => LogMessage($"Found {totalCombos} load combination(s) in source (including {envelopeCount} envelope combo(s)).")));

                // Pre-create ALL combos first (empty) so envelopes can reference them later.
                var precreated = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                int numberNamesDest = 0;
                string[] allDestCombNames = null;
                // The set starts from the destination's current names, which after the delete step
                // still include envelopes and any combos that refused deletion.
                destSapModel.RespCombo.GetNameList(ref numberNamesDest, ref allDestCombNames);
                if (allDestCombNames != null)
                {
                    foreach (var n in allDestCombNames) precreated.Add(n);
                }

                int pre = 0;
                foreach (var comboInfo in allCombos)
                {
                    // An existing name is deleted and re-added. If that Delete fails, Add's return
                    // code decides the outcome: a nonzero code leaves the name out of the set, and
                    // the fill loop skips it.
                    if (precreated.Contains(comboInfo.Name))
                    {
                        try { destSapModel.RespCombo.Delete(comboInfo.Name); } catch { }
                        precreated.Remove(comboInfo.Name);
                    }
                    // The source's numeric type is passed straight through, so envelopes are
                    // recreated as envelopes.
                    int rAdd = destSapModel.RespCombo.Add(comboInfo.Name, comboInfo.ComboType);
                    if (rAdd == 0)
                    {
                        precreated.Add(comboInfo.Name);
                        pre++;
                    }
                    else
                    {
                        Invoke(new Action(() => LogMessage($"  ⚠ Pre-create failed {comboInfo.Name}: rc={rAdd}")));
                    }
                }
                Invoke(new Action(() => LogMessage($"Pre-created {pre} combination(s) and envelope(s).")));

                int ok = 0, err = 0;
                // Each combo ends up counted exactly once, either as ok or as err, so ok + err
                // equals totalCombos unless an exception ends the loop early.
                foreach (var comboInfo in allCombos)
                {
                    if (!precreated.Contains(comboInfo.Name))
                    {
                        err++;
                        Invoke(new Action(() => LogMessage("  ✗ Skipping Combo " + comboInfo.Name + ": not pre-created")));
                        continue;
                    }

                    int added = 0;
                    int skipped = 0;
                    var missingItems = new List<string>();

                    // This assumes that GetCaseList returned three arrays of equal length, one
                    // entry per item.
                    for (int i = 0; i < comboInfo.CaseNameType.Length; i++)
                    {
                        eCNameType itemType = comboInfo.CaseNameType[i];
                        string itemName = comboInfo.CNames[i];
                        double sf = comboInfo.SFs[i];

                        bool exists = false;
                        string typeDisplay;

                        // LoadCase items are checked against the destination case names, and
                        // LoadCombo items against combos that exist in the destination at this
                        // point. Any other item type is always treated as missing.
                        switch (itemType)
                        {
                            case eCNameType.LoadCase:
                                exists = destCaseSet.Contains(itemName);
                                typeDisplay = "Case";
                                break;
                            case eCNameType.LoadCombo:
                                exists = precreated.Contains(itemName);
                                typeDisplay = "Combo";
                                break;
                            default:
                                exists = false;
                                typeDisplay = $"Unknown({itemType})";
                                break;
                        }

                        // A missing reference is logged with its kind and skipped, and SetCaseList
                        // is not called for it.
                        if (!exists) { skipped++; missingItems.Add($"{typeDisplay}:{itemName}"); continue; }

                        // SetCaseList takes the type by ref, so a local copy is passed.
                        var localType = itemType;
                        int rc = destSapModel.RespCombo.SetCaseList(comboInfo.Name, ref localType, itemName, sf);

                        // A nonzero code from SetCaseList counts as skipped, and the code is
                        // recorded next to the item in the missing list.
                        if (rc != 0) { skipped++; missingItems.Add($"{typeDisplay}:{itemName} (rc={rc})"); }
                        else { added++; }
                    }

                    string typeLabel = (comboInfo.ComboType == ResponseComboTypeEnvelope) ? "Envelope combo" : "Combo";

                    // One added item is enough for the combo to count as copied. For example, 4
                    // items with 1 missing case log "3 item[s], 1 skipped" followed by a Missing
                    // line.
                    if (added > 0)
                    {
                        ok++;
                        Invoke(new Action(() => LogMessage($"  ✓ Copied {typeLabel}: {comboInfo.Name} ({added} item[s]{(skipped > 0 ? $", {skipped} skipped" : "")})")));
                        if (missingItems.Count > 0)
                        {
                            // Distinct collapses identical entries, such as the same case listed
                            // twice, into one.
                            Invoke(new Action(() => LogMessage("    ⚠ Missing: " + string.Join(", ", missingItems.Distinct()))));
                        }
                    }
                    else
                    {
                        err++;
                        // The empty combo is deleted and also removed from the set, so combos
                        // filled later treat a reference to it as missing. Combos filled earlier
                        // have already added it.
                        try { destSapModel.RespCombo.Delete(comboInfo.Name); precreated.Remove(comboInfo.Name); } catch { }
                        Invoke(new Action(() => LogMessage($"  ✗ Error copying {typeLabel} {comboInfo.Name}: No valid items (all {comboInfo.CaseNameType.Length} references missing)")));
                    }
                }

                // totalCombos and envelopeCount describe the source, while ok and err describe
                // this fill pass.
                Invoke(new Action(() =>
                    LogMessage($"Load Combinations Summary: {totalCombos} combination(s) processed (including {envelopeCount} envelope combo(s));" +
                                $" {ok} copied successfully, {err} error(s)")));
            }
            catch (Exception ex)
            {
                // An exception here leaves the destination in whatever state it had reached, with
                // some combos possibly created and others not.
                Invoke(new Action(() => LogMessage($"ERROR in CopyLoadCombinations: {ex.Message}")));
            }
        }

        /// <summary>
        /// Can be called from any thread: off the UI thread it re-enters itself through Invoke. It
        /// appends the line, moves the caret to the end so the box scrolls, and then pumps messages
        /// so the text shows during UI-thread work.
        /// </summary>
        private void LogMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => LogMessage(message)));
                return;
            }

            txtResults.AppendText(message + Environment.NewLine);
            txtResults.SelectionStart = txtResults.Text.Length;
            txtResults.ScrollToCaret();

            Application.DoEvents();
        }

        /// <summary>
        /// Marshals to the UI thread if needed and opens the shared wait form with this form as its
        /// owner.
        /// </summary>
        private void ShowProgress(string title, string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => ShowProgress(title, message)));
                return;
            }

            WaitFormService.Show(this, title, message);
        }

        /// <summary>
        /// Closes the shared wait form from the UI thread. Every path through the copy task reaches
        /// this once.
        /// </summary>
        private void HideProgress()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => HideProgress()));
                return;
            }

            WaitFormService.Close();
        }

        /// <summary>
        /// Keeps the panel and the copy button centred, with Math.Max holding them at 0 when the
        /// client area is narrower. Each drop-down is widened up to 10 px before its Refresh
        /// button, but only when that gap exceeds 200. For example, source left 125 and Refresh
        /// left 649 give a width of 514.
        /// </summary>
        private void LoadCombinationsForm_Resize(object sender, EventArgs e)
        {
            // Center the progress panel
            pnlProgress.Location = new Point(
                Math.Max(0, (ClientSize.Width - pnlProgress.Width) / 2),
                Math.Max(0, (ClientSize.Height - pnlProgress.Height) / 2));
            
            // Center the copy button within its group box
            if (groupBoxCopy != null && btnCopy != null)
            {
                btnCopy.Location = new Point(
                    Math.Max(0, (groupBoxCopy.ClientSize.Width - btnCopy.Width) / 2),
                    btnCopy.Location.Y);
            }
            
            // Expand comboboxes to fill available width
            // groupBoxSource
            if (groupBoxSource != null && cmbSourceModel != null && 
                btnRefreshSource != null && btnConnectSource != null)
            {
                int refreshButtonLeft = btnRefreshSource.Left;
                int cmbLeft = cmbSourceModel.Left;
                int availableWidth = refreshButtonLeft - cmbLeft - 10; // 10px margin
                if (availableWidth > 200) // minimum width
                {
                    cmbSourceModel.Width = availableWidth;
                }
            }
            
            // groupBoxDestination
            if (groupBoxDestination != null && cmbDestinationModel != null && 
                btnRefreshDestination != null && btnConnectDestination != null)
            {
                int refreshButtonLeft = btnRefreshDestination.Left;
                int cmbLeft = cmbDestinationModel.Left;
                int availableWidth = refreshButtonLeft - cmbLeft - 10; // 10px margin
                if (availableWidth > 200) // minimum width
                {
                    cmbDestinationModel.Width = availableWidth;
                }
            }
        }

        /// <summary>
        /// components is never assigned in InitializeComponent, so the null check skips it and only
        /// the base disposal runs.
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

        private System.ComponentModel.IContainer components = null;

        private ProgressBar progressBar;
        private Panel pnlProgress;
        private Label lblProgress;
        private TextBox txtResults;
        private GroupBox groupBoxResults;
        private Button btnCopy;
        private GroupBox groupBoxCopy;
        private Button btnRefreshDestination;
        private ComboBox cmbDestinationModel;
        private Label lblDestinationModel;
        private Label lblDestinationStatus;
        private Button btnConnectDestination;
        private GroupBox groupBoxDestination;
        private Button btnRefreshSource;
        private ComboBox cmbSourceModel;
        private Label lblSourceModel;
        private Label lblSourceStatus;
        private Button btnConnectSource;
        private GroupBox groupBoxSource;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            progressBar = new ProgressBar();
            pnlProgress = new Panel();
            lblProgress = new Label();
            txtResults = new TextBox();
            groupBoxResults = new GroupBox();
            btnCopy = new Button();
            groupBoxCopy = new GroupBox();
            btnRefreshDestination = new Button();
            cmbDestinationModel = new ComboBox();
            lblDestinationModel = new Label();
            lblDestinationStatus = new Label();
            btnConnectDestination = new Button();
            groupBoxDestination = new GroupBox();
            btnRefreshSource = new Button();
            cmbSourceModel = new ComboBox();
            lblSourceModel = new Label();
            lblSourceStatus = new Label();
            btnConnectSource = new Button();
            groupBoxSource = new GroupBox();
            pnlProgress.SuspendLayout();
            groupBoxResults.SuspendLayout();
            groupBoxCopy.SuspendLayout();
            groupBoxDestination.SuspendLayout();
            groupBoxSource.SuspendLayout();
            SuspendLayout();
            // 
            // progressBar
            // 
            progressBar.Dock = DockStyle.Bottom;
            progressBar.Location = new Point(0, 73);
            progressBar.MarqueeAnimationSpeed = 30;
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(398, 25);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.TabIndex = 1;
            // 
            // pnlProgress
            // 
            pnlProgress.Anchor = AnchorStyles.None;
            pnlProgress.BackColor = Color.FromArgb(45, 45, 48);
            pnlProgress.BorderStyle = BorderStyle.FixedSingle;
            pnlProgress.Controls.Add(lblProgress);
            pnlProgress.Controls.Add(progressBar);
            pnlProgress.Location = new Point(400, 171);
            pnlProgress.Name = "pnlProgress";
            pnlProgress.Size = new Size(400, 100);
            pnlProgress.TabIndex = 11;
            pnlProgress.Visible = false;
            // 
            // lblProgress
            // 
            lblProgress.BackColor = Color.Transparent;
            lblProgress.Dock = DockStyle.Fill;
            lblProgress.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblProgress.ForeColor = Color.White;
            lblProgress.Location = new Point(0, 0);
            lblProgress.Name = "lblProgress";
            lblProgress.Padding = new Padding(0, 15, 0, 10);
            lblProgress.Size = new Size(398, 73);
            lblProgress.TabIndex = 0;
            lblProgress.Text = "Processing - Please Wait...";
            lblProgress.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtResults
            // 
            txtResults.Dock = DockStyle.Fill;
            txtResults.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtResults.Location = new Point(3, 16);
            txtResults.Multiline = true;
            txtResults.Name = "txtResults";
            txtResults.ReadOnly = true;
            txtResults.ScrollBars = ScrollBars.Both;
            txtResults.Size = new Size(955, 209);
            txtResults.TabIndex = 0;
            // 
            // groupBoxResults
            // 
            groupBoxResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxResults.Controls.Add(txtResults);
            groupBoxResults.Location = new Point(12, 260);
            groupBoxResults.Name = "groupBoxResults";
            groupBoxResults.Size = new Size(961, 228);
            groupBoxResults.TabIndex = 10;
            groupBoxResults.TabStop = false;
            groupBoxResults.Text = "Results";
            // 
            // btnCopy
            // 
            btnCopy.Anchor = AnchorStyles.Top;
            btnCopy.Enabled = false;
            btnCopy.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCopy.Location = new Point(380, 20);
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new Size(200, 35);
            btnCopy.TabIndex = 0;
            btnCopy.Text = "Copy Load Combinations";
            btnCopy.UseVisualStyleBackColor = true;
            btnCopy.Click += btnCopy_Click;
            // 
            // groupBoxCopy
            // 
            groupBoxCopy.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxCopy.Controls.Add(btnCopy);
            groupBoxCopy.Location = new Point(12, 180);
            groupBoxCopy.Name = "groupBoxCopy";
            groupBoxCopy.Size = new Size(961, 65);
            groupBoxCopy.TabIndex = 9;
            groupBoxCopy.TabStop = false;
            groupBoxCopy.Text = "Copy Operations";
            // 
            // btnRefreshDestination
            // 
            btnRefreshDestination.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRefreshDestination.Location = new Point(649, 27);
            btnRefreshDestination.Name = "btnRefreshDestination";
            btnRefreshDestination.Size = new Size(75, 23);
            btnRefreshDestination.TabIndex = 4;
            btnRefreshDestination.Text = "Refresh";
            btnRefreshDestination.UseVisualStyleBackColor = true;
            btnRefreshDestination.Click += btnRefreshDestination_Click;
            // 
            // cmbDestinationModel
            // 
            cmbDestinationModel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbDestinationModel.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDestinationModel.FormattingEnabled = true;
            cmbDestinationModel.Location = new Point(155, 27);
            cmbDestinationModel.Name = "cmbDestinationModel";
            cmbDestinationModel.Size = new Size(464, 21);
            cmbDestinationModel.TabIndex = 3;
            // 
            // lblDestinationModel
            // 
            lblDestinationModel.AutoSize = true;
            lblDestinationModel.Location = new Point(15, 30);
            lblDestinationModel.Name = "lblDestinationModel";
            lblDestinationModel.Size = new Size(128, 13);
            lblDestinationModel.TabIndex = 2;
            lblDestinationModel.Text = "Select Destination Model:";
            // 
            // lblDestinationStatus
            // 
            lblDestinationStatus.AutoSize = true;
            lblDestinationStatus.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDestinationStatus.ForeColor = Color.Blue;
            lblDestinationStatus.Location = new Point(15, 62);
            lblDestinationStatus.Name = "lblDestinationStatus";
            lblDestinationStatus.Size = new Size(149, 15);
            lblDestinationStatus.TabIndex = 1;
            lblDestinationStatus.Text = "Status: Not Connected";
            // 
            // btnConnectDestination
            // 
            btnConnectDestination.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnConnectDestination.Location = new Point(730, 27);
            btnConnectDestination.Name = "btnConnectDestination";
            btnConnectDestination.Size = new Size(200, 28);
            btnConnectDestination.TabIndex = 0;
            btnConnectDestination.Text = "Connect to Destination Model";
            btnConnectDestination.UseVisualStyleBackColor = true;
            btnConnectDestination.Click += btnConnectDestination_Click;
            // 
            // groupBoxDestination
            // 
            groupBoxDestination.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxDestination.Controls.Add(btnRefreshDestination);
            groupBoxDestination.Controls.Add(cmbDestinationModel);
            groupBoxDestination.Controls.Add(lblDestinationModel);
            groupBoxDestination.Controls.Add(lblDestinationStatus);
            groupBoxDestination.Controls.Add(btnConnectDestination);
            groupBoxDestination.Location = new Point(12, 93);
            groupBoxDestination.Name = "groupBoxDestination";
            groupBoxDestination.Size = new Size(961, 95);
            groupBoxDestination.TabIndex = 7;
            groupBoxDestination.TabStop = false;
            groupBoxDestination.Text = "Destination ETABS Model (Copy To)";
            // 
            // btnRefreshSource
            // 
            btnRefreshSource.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRefreshSource.Location = new Point(649, 25);
            btnRefreshSource.Name = "btnRefreshSource";
            btnRefreshSource.Size = new Size(75, 23);
            btnRefreshSource.TabIndex = 4;
            btnRefreshSource.Text = "Refresh";
            btnRefreshSource.UseVisualStyleBackColor = true;
            btnRefreshSource.Click += btnRefreshSource_Click;
            // 
            // cmbSourceModel
            // 
            cmbSourceModel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbSourceModel.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSourceModel.FormattingEnabled = true;
            cmbSourceModel.Location = new Point(125, 27);
            cmbSourceModel.Name = "cmbSourceModel";
            cmbSourceModel.Size = new Size(494, 21);
            cmbSourceModel.TabIndex = 3;
            // 
            // lblSourceModel
            // 
            lblSourceModel.AutoSize = true;
            lblSourceModel.Location = new Point(15, 30);
            lblSourceModel.Name = "lblSourceModel";
            lblSourceModel.Size = new Size(109, 13);
            lblSourceModel.TabIndex = 2;
            lblSourceModel.Text = "Select Source Model:";
            // 
            // lblSourceStatus
            // 
            lblSourceStatus.AutoSize = true;
            lblSourceStatus.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblSourceStatus.ForeColor = Color.Blue;
            lblSourceStatus.Location = new Point(15, 62);
            lblSourceStatus.Name = "lblSourceStatus";
            lblSourceStatus.Size = new Size(149, 15);
            lblSourceStatus.TabIndex = 1;
            lblSourceStatus.Text = "Status: Not Connected";
            // 
            // btnConnectSource
            // 
            btnConnectSource.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnConnectSource.Location = new Point(730, 22);
            btnConnectSource.Name = "btnConnectSource";
            btnConnectSource.Size = new Size(200, 28);
            btnConnectSource.TabIndex = 0;
            btnConnectSource.Text = "Connect to Source Model";
            btnConnectSource.UseVisualStyleBackColor = true;
            btnConnectSource.Click += btnConnectSource_Click;
            // 
            // groupBoxSource
            // 
            groupBoxSource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxSource.Controls.Add(btnRefreshSource);
            groupBoxSource.Controls.Add(cmbSourceModel);
            groupBoxSource.Controls.Add(lblSourceModel);
            groupBoxSource.Controls.Add(lblSourceStatus);
            groupBoxSource.Controls.Add(btnConnectSource);
            groupBoxSource.Location = new Point(12, 12);
            groupBoxSource.Name = "groupBoxSource";
            groupBoxSource.Size = new Size(961, 95);
            groupBoxSource.TabIndex = 6;
            groupBoxSource.TabStop = false;
            groupBoxSource.Text = "Source ETABS Model (Copy From)";
            // 
            // LoadCombinationsForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(985, 500);
            Controls.Add(pnlProgress);
            Controls.Add(groupBoxResults);
            Controls.Add(groupBoxCopy);
            Controls.Add(groupBoxDestination);
            Controls.Add(groupBoxSource);
            FormBorderStyle = FormBorderStyle.None;
            MinimumSize = new Size(800, 500);
            Name = "LoadCombinationsForm";
            Text = "Load Combinations";
            Resize += LoadCombinationsForm_Resize;
            pnlProgress.ResumeLayout(false);
            groupBoxResults.ResumeLayout(false);
            groupBoxResults.PerformLayout();
            groupBoxCopy.ResumeLayout(false);
            groupBoxDestination.ResumeLayout(false);
            groupBoxDestination.PerformLayout();
            groupBoxSource.ResumeLayout(false);
            groupBoxSource.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        // Helper class to store ETABS instance info
        public class ETABSInstanceInfo
        {
            /// <summary>
            /// Holds the live COM object. The drop-down keeps it, and a Connect handler takes it
            /// into the form's fields.
            /// </summary>
            public cOAPI Instance { get; set; }
            public string ModelName { get; set; }
            /// <summary>
            /// Empty for untitled models or when the filename could not be read. It is used both to
            /// drop duplicates and to restore the selection after a refresh.
            /// </summary>
            public string ModelPath { get; set; }

            /// <summary>
            /// The drop-downs call ToString to display each entry, so the list shows ModelName.
            /// </summary>
            public override string ToString() => ModelName;
        }
    }
}
