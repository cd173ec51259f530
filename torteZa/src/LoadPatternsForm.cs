/*
 * Lets the user pick two running ETABS sessions, found through the COM Running Object Table,
 * connect one as source and one as destination, and make the destination's load patterns match the
 * source's. The connect handlers store each session's application object and SapModel in fields,
 * and the copy button is enabled only when both models are set. The copy click runs one background
 * task that calls, in order, DeleteAllLoadPatterns, then CopyLoadPatterns (which passes the names
 * it copied to CopyAutoLateralParameters and on to CopyAutoLateralTable), then
 * CleanupExtraPatterns. Those worker methods report through LogMessage and Invoke, which bring the
 * text back to the UI thread for the results box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using ETABSv1;
using GardaNia;

namespace torteZa
{
    /// <summary>
    /// Form holding the two connected ETABS sessions; every copy step reads through sourceSapModel
    /// and writes through destSapModel, so both must be set by the connect handlers before
    /// btnCopy_Click goes past its first check.
    /// </summary>
    public class LoadPatternsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Application object of the session connected as source, taken from the selected combo
        /// item; a refresh of the combo does not touch it, so a connection survives re-listing.
        /// </summary>
        private cOAPI sourceETABSObject = null;
        /// <summary>
        /// Model that all reads go through; while it is null UpdateCopyButtonState keeps the copy
        /// button disabled.
        /// </summary>
        private cSapModel sourceSapModel = null;
        /// <summary>
        /// Application object of the session connected as destination, set the same way as the
        /// source one.
        /// </summary>
        private cOAPI destETABSObject = null;
        /// <summary>
        /// The only model that is written to: pattern deletes, adds, multiplier updates and table
        /// edits all go through it.
        /// </summary>
        private cSapModel destSapModel = null;
        
        // Helper class to store ETABS instance info
        public class ETABSInstanceInfo
        {
            /// <summary>
            /// Live COM reference returned by the Running Object Table walk or by GetActiveObject;
            /// the connect handlers copy it into the form's fields.
            /// </summary>
            public cOAPI Instance { get; set; }
            /// <summary>
            /// File name without its folder, or a numbered placeholder when the model has no file
            /// name or the name can't be read; the combo displays it through ToString.
            /// </summary>
            public string ModelName { get; set; }
            /// <summary>
            /// Full path from GetModelFilename(true), or empty when the model is unsaved or the
            /// read failed; RefreshETABSInstances uses it to keep a selection across scans and
            /// GetRunningETABSInstances uses it to drop repeated entries.
            /// </summary>
            public string ModelPath { get; set; }
            
            /// <summary>
            /// A ComboBox shows its items through ToString, so this makes the dropdown list model
            /// names instead of the type name.
            /// </summary>
            public override string ToString()
            {
                return ModelName;
            }
        }

        

        /// <summary>
        /// Controls are built first because the refresh fills the combos and UpdateCopyButtonState
        /// reads btnCopy; both models are still null here, so the copy button starts disabled.
        /// </summary>
        public LoadPatternsForm()
        {
            InitializeComponent();
            // Auto-refresh ETABS instances on load
            RefreshETABSInstances(cmbSourceModel);
            // Each combo triggers its own scan of running sessions, so the table is walked twice
            // at startup and the two lists can differ if a session starts or closes in between.
            RefreshETABSInstances(cmbDestinationModel);
            // Update button state
            UpdateCopyButtonState();
        }
        
        /// <summary>
        /// Takes the item selected in the source combo, checks that it is a real instance entry,
        /// and stores its application object and SapModel. The first two checks return before any
        /// field is changed, so an earlier source connection stays in place when they fail.
        /// </summary>
        private void btnConnectSource_Click(object sender, EventArgs e)
        {
            try
            {
                // Check if we have a selected item
                if (cmbSourceModel.SelectedItem == null)
                {
                    MessageBox.Show(
                        "Please select a source ETABS model from the dropdown first.\n\n" +
                        "If no models are shown, click 'Refresh' or ensure ETABS is running.",
                        "No Model Selected",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
                
                // The `as` cast yields null for the placeholder string that RefreshETABSInstances
                // adds when nothing is found, so that case lands in the check below.
                ETABSInstanceInfo selectedInstance = cmbSourceModel.SelectedItem as ETABSInstanceInfo;
                
                // Covers both the placeholder text and an entry whose Instance was never filled.
                if (selectedInstance?.Instance == null)
                {
                    MessageBox.Show(
                        "Invalid ETABS instance selected. Please click 'Refresh' and try again.",
                        "Connection Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                sourceETABSObject = selectedInstance.Instance;
                // Reading SapModel is a call into the other ETABS process; an exception from it
                // lands in the catch below, which marks the status as failed.
                sourceSapModel = sourceETABSObject?.SapModel;
                
                if (sourceSapModel == null)
                {
                    MessageBox.Show(
                        "Could not get ETABS model. Please ensure a model is open in ETABS.",
                        "Connection Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // The label's text and colour are the only visible sign of the connection; the
                // catch uses orange for a failed attempt.
                lblSourceStatus.Text = "Status: Connected";
                lblSourceStatus.ForeColor = System.Drawing.Color.Green;
                // Logged by display name only; the full path is logged later, when a copy starts.
                LogMessage($"Source Model Connected: {selectedInstance.ModelName}");
                
                // Update copy button state
                UpdateCopyButtonState();
            }
            catch (Exception ex)
            {
                // Shown for any exception raised while reading the selection or the model.
                MessageBox.Show($"Error connecting to source ETABS: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblSourceStatus.Text = "Status: Connection Failed";
                lblSourceStatus.ForeColor = System.Drawing.Color.Orange;
            }
        }

        /// <summary>
        /// Mirror of the source handler for the destination combo; it fills destETABSObject and
        /// destSapModel, the model the copy steps change.
        /// </summary>
        private void btnConnectDestination_Click(object sender, EventArgs e)
        {
            try
            {
                // Check if we have selected item
                if (cmbDestinationModel.SelectedItem == null)
                {
                    MessageBox.Show(
                        "Please select a destination ETABS model from the dropdown first.\n\n" +
                        "If no models are shown, click 'Refresh' or ensure ETABS is running.",
                        "No Model Selected",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
                
                // The placeholder string from an empty scan becomes null here and is rejected by
                // the next check.
                ETABSInstanceInfo selectedInstance = cmbDestinationModel.SelectedItem as ETABSInstanceInfo;
                
                if (selectedInstance?.Instance == null)
                {
                    MessageBox.Show(
                        "Invalid ETABS instance selected. Please click 'Refresh' and try again.",
                        "Connection Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                destETABSObject = selectedInstance.Instance;
                // An exception while reading SapModel from the other process goes to the catch
                // below and leaves the status as failed.
                destSapModel = destETABSObject?.SapModel;
                
                if (destSapModel == null)
                {
                    MessageBox.Show(
                        "Could not get ETABS model. Please ensure a model is open in ETABS.",
                        "Connection Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                lblDestinationStatus.Text = "Status: Connected";
                lblDestinationStatus.ForeColor = System.Drawing.Color.Green;
                // Logged by display name; the destination's file path is logged when the copy
                // begins.
                LogMessage($"Destination Model Connected: {selectedInstance.ModelName}");
                
                // Update copy button state
                UpdateCopyButtonState();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error connecting to destination ETABS: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblDestinationStatus.Text = "Status: Connection Failed";
                lblDestinationStatus.ForeColor = System.Drawing.Color.Orange;
            }
        }

        /// <summary>
        /// Re-lists sessions for the source combo only; the connected source fields are left as
        /// they are, so a connected model stays connected even if it no longer shows in the list.
        /// </summary>
        private void btnRefreshSource_Click(object sender, EventArgs e)
        {
            RefreshETABSInstances(cmbSourceModel);
        }

        /// <summary>
        /// Same re-listing for the destination combo; the destination connection fields are not
        /// touched.
        /// </summary>
        private void btnRefreshDestination_Click(object sender, EventArgs e)
        {
            RefreshETABSInstances(cmbDestinationModel);
        }

        // ===========================================================================================
        // ETABS INSTANCE DETECTION
        // ===========================================================================================

        [DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(int reserved, out IRunningObjectTable prot);

        /// <summary>
        /// Both ole32 imports return an HRESULT where zero means success; CreateBindCtx supplies
        /// the bind context that IMoniker.GetDisplayName needs, and one is made and released per
        /// table entry.
        /// </summary>
        [DllImport("ole32.dll")]
        private static extern int CreateBindCtx(int reserved, out IBindCtx ppbc);

        /// <summary>
        /// Remembers the current item, rebuilds the list from a fresh scan, then reselects the
        /// entry with the same ModelPath, else the first item. With no sessions found, the combo
        /// shows one placeholder string and is disabled. Any exception ends the refresh quietly,
        /// leaving the combo as far as it got.
        /// </summary>
        private void RefreshETABSInstances(ComboBox comboBox)
        {
            try
            {
                // Read before Items.Clear, because clearing the items also drops the selection.
                ETABSInstanceInfo selectedInstance = comboBox.SelectedItem as ETABSInstanceInfo;
                
                List<ETABSInstanceInfo> instances = GetRunningETABSInstances();
                
                comboBox.Items.Clear();
                
                if (instances.Count == 0)
                {
                    // A plain string rather than an ETABSInstanceInfo; the connect handlers' `as`
                    // cast turns it into null and they refuse it.
                    comboBox.Items.Add("No ETABS instances found");
                    comboBox.SelectedIndex = 0;
                    // The combo stays disabled until a later refresh finds a session and
                    // re-enables it below.
                    comboBox.Enabled = false;
                    return;
                }

                comboBox.Enabled = true;
                foreach (var instance in instances)
                {
                    comboBox.Items.Add(instance);
                }

                if (selectedInstance != null)
                {
                    int index = -1;
                    for (int i = 0; i < comboBox.Items.Count; i++)
                    {
                        // Each scan builds new ETABSInstanceInfo objects, so the old item is found
                        // by path, not by reference. Two untitled models both have an empty path,
                        // so a previously selected untitled entry matches the first untitled one
                        // in the new list.
                        if (comboBox.Items[i] is ETABSInstanceInfo info && info.ModelPath == selectedInstance.ModelPath)
                        {
                            index = i;
                            break;
                        }
                    }
                    // Example: if "B.EDB" was at index 1 and a new session pushes it to index 2,
                    // the loop finds 2; if it has closed, index stays -1 and the first entry is
                    // selected.
                    comboBox.SelectedIndex = index >= 0 ? index : 0;
                }
                else
                {
                    comboBox.SelectedIndex = 0;
                }
            }
            catch
            {
                // Silently fail on refresh
            }
        }

        /// <summary>
        /// Walks the COM Running Object Table, keeping entries whose moniker display name contains
        /// "ETABS.API.ETABSObject", that cast to cOAPI and that have a SapModel, and wraps each one
        /// with its file name and path. A saved path already listed is skipped. Only when the walk
        /// yields nothing does it ask Marshal.GetActiveObject for a single session. Exceptions are
        /// caught, so the caller gets a list in every case.
        /// </summary>
        private List<ETABSInstanceInfo> GetRunningETABSInstances()
        {
            List<ETABSInstanceInfo> instances = new List<ETABSInstanceInfo>();
            // Case-insensitive, so "C:\M\A.EDB" and "c:\m\a.edb" count as one model; unsaved
            // models have an empty path and never enter the set, so several untitled sessions are
            // all listed.
            HashSet<string> seenModels = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                int result = GetRunningObjectTable(0, out IRunningObjectTable runningObjectTable);
                if (result == 0 && runningObjectTable != null)
                {
                    // EnumRunning hands back an enumerator over every registered object, not only
                    // ETABS ones; the display-name test below picks those out.
                    runningObjectTable.EnumRunning(out IEnumMoniker enumMoniker);
                    if (enumMoniker != null)
                    {
                        // Starts the enumeration at the first entry.
                        enumMoniker.Reset();
                        IMoniker[] monikers = new IMoniker[1];
                        // Next fetches one moniker into the one-slot array and returns 0 while an
                        // entry was fetched; the loop ends at the first non-zero return.
                        // IntPtr.Zero means the fetched count is not requested.
                        while (enumMoniker.Next(1, monikers, IntPtr.Zero) == 0)
                        {
                            IMoniker moniker = monikers[0];
                            if (moniker == null)
                                continue;

                            // A fresh bind context for this entry, released in the finally below.
                            CreateBindCtx(0, out IBindCtx bindCtx);
                            try
                            {
                                // The name test is case-insensitive and looks for the text
                                // anywhere in the display name.
                                moniker.GetDisplayName(bindCtx, null, out string displayName);
                                if (!string.IsNullOrEmpty(displayName) && 
                                    displayName.IndexOf("ETABS.API.ETABSObject", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    // GetObject returns the registered object itself; the `is`
                                    // pattern both casts it and skips entries that do not
                                    // implement cOAPI.
                                    runningObjectTable.GetObject(moniker, out object obj);
                                    if (obj is cOAPI etabsObject)
                                    {
                                        // An instance with no SapModel is not listed.
                                        cSapModel sapModel = etabsObject.SapModel;
                                        if (sapModel != null)
                                        {
                                            string modelPath = string.Empty;
                                            string modelName;

                                            try
                                            {
                                                modelPath = sapModel.GetModelFilename(true);
                                                // Untitled names are numbered by list position at
                                                // this moment; e.g. after one saved model, the next
                                                // two untitled ones become "Untitled Model (2)" and
                                                // "Untitled Model (3)".
                                                modelName = string.IsNullOrEmpty(modelPath)
                                                    ? $"Untitled Model ({instances.Count + 1})"
                                                    : System.IO.Path.GetFileName(modelPath);

                                                // The continue leaves this repeated path unlisted
                                                // and still passes through the finally below, so the
                                                // bind context and moniker are released.
                                                if (!string.IsNullOrEmpty(modelPath) && seenModels.Contains(modelPath))
                                                    continue;

                                                if (!string.IsNullOrEmpty(modelPath))
                                                    seenModels.Add(modelPath);
                                            }
                                            catch
                                            {
                                                // If GetModelFilename throws, modelPath stays empty
                                                // and the entry is still added under a numbered
                                                // placeholder, without entering the seen set.
                                                modelName = $"ETABS Model ({instances.Count + 1})";
                                            }

                                            instances.Add(new ETABSInstanceInfo
                                            {
                                                Instance = etabsObject,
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
                                // Released on every path through the try, including the continue
                                // and any exception.
                                if (bindCtx != null)
                                    Marshal.ReleaseComObject(bindCtx);
                                // Each moniker is released once it has been examined, whether or
                                // not it was an ETABS entry.
                                Marshal.ReleaseComObject(moniker);
                            }
                        }
                        // Released after the loop ends; the table itself is released next.
                        Marshal.ReleaseComObject(enumMoniker);
                    }
                    Marshal.ReleaseComObject(runningObjectTable);
                }

                // Fallback: Try GetActiveObject if no instances found via ROT
                if (instances.Count == 0)
                {
                    try
                    {
                        // GetActiveObject returns at most the one object registered as active
                        // under this ProgID, so this path adds at most one entry; it throws when
                        // none is registered, and the catch below absorbs that.
                        cOAPI etabsObject = (cOAPI)Marshal.GetActiveObject("CSI.ETABS.API.ETABSObject");
                        cSapModel sapModel = etabsObject?.SapModel;
                        if (sapModel != null)
                        {
                            string modelPath = string.Empty;
                            string modelName;
                            
                            try
                            {
                                modelPath = sapModel.GetModelFilename(true);
                                // No numbering here, since this path never adds more than one
                                // entry.
                                modelName = string.IsNullOrEmpty(modelPath) ? "Untitled Model" : System.IO.Path.GetFileName(modelPath);
                            }
                            catch
                            {
                                modelName = "ETABS Model (Active)";
                            }

                            instances.Add(new ETABSInstanceInfo
                            {
                                Instance = etabsObject,
                                ModelName = modelName,
                                ModelPath = modelPath
                            });
                        }
                    }
                    catch
                    {
                        // GetActiveObject failed - this is OK if no ETABS is running
                    }
                }
            }
            catch
            {
                // Silently fail if we can't enumerate
            }

            // Whatever was collected before an exception stopped the walk is still returned; an
            // empty list reaches the combo as the "No ETABS instances found" placeholder.
            return instances;
        }

        /// <summary>
        /// The copy button's only enable rule; called from the constructor and after each connect
        /// that reaches its end.
        /// </summary>
        private void UpdateCopyButtonState()
        {
            btnCopy.Enabled = (sourceSapModel != null) && (destSapModel != null);
        }

        /// <summary>
        /// Checks both models, asks for confirmation, logs both file paths, warns but carries on if
        /// they are the same file, shows the wait form, and runs the delete, copy and cleanup steps
        /// on a thread-pool task. The await keeps the UI responsive; inside the task every UI
        /// action goes through Invoke.
        /// </summary>
        private async void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Checked again here even though the button's enabled state follows the same rule.
                if (sourceSapModel == null || destSapModel == null)
                {
                    MessageBox.Show("Please connect to both source and destination ETABS models first.",
                        "Connection Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult result = MessageBox.Show(
                    "This will copy load patterns from the source model to the destination model.\n\n" +
                    "Existing patterns with the same name will be overwritten.\n\n" +
                    "Do you want to continue?",
                    "Confirm Copy Operation",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                // Any answer other than Yes ends the handler with both models untouched.
                if (result == DialogResult.Yes)
                {
                    // Cleared only for a confirmed run, so a cancelled click keeps the previous
                    // log.
                    txtResults.Clear();
                    LogMessage("=== Starting Copy Operation ===");
                    
                    // Verify source and destination are different
                    string sourceFile = string.Empty;
                    string destFile = string.Empty;
                    // If a filename read throws, the display names from the combos are logged
                    // instead; when the source read succeeded and the destination one failed, only
                    // sourceFile is filled and the same-file check below is skipped.
                    try
                    {
                        sourceFile = sourceSapModel.GetModelFilename(true);
                        destFile = destSapModel.GetModelFilename(true);
                        LogMessage($"Source Model File: {sourceFile}");
                        LogMessage($"Destination Model File: {destFile}");
                    }
                    catch
                    {
                        LogMessage("Source Model: " + (cmbSourceModel.SelectedItem as ETABSInstanceInfo)?.ModelName);
                        LogMessage("Destination Model: " + (cmbDestinationModel.SelectedItem as ETABSInstanceInfo)?.ModelName);
                    }
                    
                    // Compared case-insensitively; unsaved models have empty paths and are never
                    // flagged. The warning is only a message, and the copy continues after it.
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
                    
                    // Shown on the UI thread before the task starts; each way out of the task
                    // closes it through HideProgress.
                    ShowProgress("Copying...", "Please wait while copying load patterns...");

                    // Task.Run moves the ETABS calls off the UI thread; exceptions inside the
                    // lambda are caught there, so the await does not rethrow them.
                    await System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            // Nothing is deleted unless the source list can be read and holds a
                            // pattern that the copy step will not filter out.
                            int sourceCount = 0;
                            string[] sourceNames = null;
                            // Applies the same filter as CopyLoadPatterns before anything is
                            // deleted: a failed or null list, or names that all contain
                            // "(digits/digits)" or start with "~", stops the run. All returns true
                            // for an empty array, so a source with no patterns also stops here.
                            if (sourceSapModel.LoadPatterns.GetNameList(ref sourceCount, ref sourceNames) != 0 || sourceNames == null ||
                                sourceNames.All(n => System.Text.RegularExpressions.Regex.IsMatch(n, @"\([0-9]+/[0-9]+\)") || n.StartsWith("~")))
                            {
                                // Invoke blocks the worker until the UI thread has run this block,
                                // so the message box is dealt with before the task returns.
                                this.Invoke((Action)(() =>
                                {
                                    HideProgress();
                                    LogMessage("No load patterns to copy in source model. Destination model left unchanged.");
                                    MessageBox.Show("No load patterns to copy were found in the source model.\n\nThe destination model was left unchanged.",
                                        "Nothing to Copy", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }));
                                return;
                            }
                            this.Invoke((Action)(() =>
                            {
                                LogMessage("--- Attempting to Delete Existing Load Patterns ---");
                            }));

                            // First, delete all existing load patterns in destination
                            this.Invoke((Action)(() =>
                            {
                                LogMessage("Note: Patterns with dependencies may not be deleted and will be updated instead.");
                            }));
                            // Runs before copying, so patterns present only in the destination are
                            // removed and same-named ones are re-created rather than kept.
                            DeleteAllLoadPatterns();

                            this.Invoke((Action)(() =>
                            {
                                LogMessage("");
                            }));

                            this.Invoke((Action)(() =>
                            {
                                LogMessage("--- Copying Load Patterns ---");
                            }));

                            // Then copy all load patterns from source
                            CopyLoadPatterns();

                            this.Invoke((Action)(() =>
                            {
                                LogMessage("");
                            }));

                            // Verification: Check destination matches source exactly
                            CleanupExtraPatterns();

                            this.Invoke((Action)(() =>
                            {
                                HideProgress();
                                LogMessage("");
                                LogMessage("=== Copy Operation Completed ===");
                                // Reached whenever the three steps return; each catches and logs
                                // its own exceptions, so per-pattern failures show only in the
                                // log.
                                MessageBox.Show("Copy operation completed successfully!",
                                    "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }));
                        }
                        catch (Exception ex)
                        {
                            // Catches exceptions from this block itself, such as the source
                            // name-list call above; the helpers do not rethrow theirs.
                            this.Invoke((Action)(() =>
                            {
                                HideProgress();
                                LogMessage($"ERROR: {ex.Message}");
                                MessageBox.Show($"Error during copy operation: {ex.Message}",
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }));
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Handles exceptions raised on the UI thread, for example while logging filenames;
                // HideProgress is called even if the wait form was never shown.
                HideProgress();
                MessageBox.Show($"Error: {ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Makes up to three deletion passes over the destination. Each pass lists the patterns
        /// again and tries Delete on every name; the loop stops when the list is empty or
        /// unreadable, or when a pass after the first deletes nothing. It waits 50 ms between
        /// passes when something failed, and finally logs any names that remain.
        /// </summary>
        private void DeleteAllLoadPatterns()
        {
            try
            {
                // Retry deletion multiple times to handle patterns with temporary dependencies
                const int maxPasses = 3;
                // Holds names that failed on a later pass or that threw; a name leaves it when a
                // later Delete succeeds.
                var patternsToRetry = new List<string>();
                
                for (int pass = 1; pass <= maxPasses; pass++)
                {
                    int numDestPatterns = 0;
                    string[] destPatternNames = null;
                    // Listed again on each pass because deletions change what is left.
                    int ret = destSapModel.LoadPatterns.GetNameList(ref numDestPatterns, ref destPatternNames);

                    // A failed call, null list or zero count is treated as nothing left; only on
                    // the first pass is it logged as an empty destination.
                    if (ret != 0 || destPatternNames == null || numDestPatterns == 0)
                    {
                        if (pass == 1)
                        {
                            this.Invoke((Action)(() =>
                            {
                                LogMessage("No existing load patterns found in destination model.");
                            }));
                        }
                        break;
                    }

                    if (pass == 1)
                    {
                        this.Invoke((Action)(() =>
                        {
                            LogMessage($"Deleting {numDestPatterns} existing load pattern(s) from destination model...");
                        }));
                    }
                    else
                    {
                        this.Invoke((Action)(() =>
                        {
                            LogMessage($"  Retry pass {pass}: Attempting to delete {numDestPatterns} remaining pattern(s)...");
                        }));
                    }

                    int deletedCount = 0;
                    // Failures in this pass only; just its count is used, to decide whether to
                    // wait before the next pass.
                    List<string> remainingPatterns = new List<string>();

                    foreach (string patternName in destPatternNames)
                    {
                        // On retry passes, skip patterns in the retry list that are no longer listed
                        if (pass > 1 && patternsToRetry.Contains(patternName) && !destPatternNames.Contains(patternName))
                            continue;

                        try
                        {
                            // As elsewhere in this form, ETABS calls return 0 on success and any
                            // other value counts as a failure.
                            ret = destSapModel.LoadPatterns.Delete(patternName);
                            if (ret == 0)
                            {
                                deletedCount++;
                                // Remove from retry list if successfully deleted
                                if (patternsToRetry.Contains(patternName))
                                {
                                    patternsToRetry.Remove(patternName);
                                }
                            }
                            else
                            {
                                // Deletion failed - may have dependencies
                                if (!remainingPatterns.Contains(patternName))
                                {
                                    remainingPatterns.Add(patternName);
                                }
                                // Add to retry list if not already there
                                if (pass > 1 && !patternsToRetry.Contains(patternName))
                                {
                                    // A plain failure enters the retry list only from the second
                                    // pass on.
                                    patternsToRetry.Add(patternName);
                                }
                            }
                        }
                        catch
                        {
                            // Pattern may still be deleted despite exception
                            if (!remainingPatterns.Contains(patternName))
                            {
                                // A Delete that throws adds the name to both lists at once, even
                                // on the first pass.
                                remainingPatterns.Add(patternName);
                            }
                            if (!patternsToRetry.Contains(patternName))
                            {
                                patternsToRetry.Add(patternName);
                            }
                        }
                    }

                    if (pass == 1)
                    {
                        this.Invoke((Action)(() =>
                        {
                            LogMessage($"Deleted {deletedCount} existing load pattern(s).");
                        }));
                    }
                    else if (deletedCount > 0)
                    {
                        this.Invoke((Action)(() =>
                        {
                            LogMessage($"  Pass {pass}: Deleted {deletedCount} additional pattern(s).");
                        }));
                    }

                    // If no deletions happened in this pass and we're not on first pass, stop retrying
                    if (deletedCount == 0 && pass > 1)
                    {
                        // Example: pass 1 deletes 8 of 10, pass 2 deletes none, so the loop ends
                        // and pass 3 never runs. A first pass with no deletions still goes on to
                        // pass 2.
                        break;
                    }

                    // Small delay between passes to let ETABS process
                    if (pass < maxPasses && remainingPatterns.Count > 0)
                    {
                        // Runs on the worker thread, so the UI is not blocked; there is no wait
                        // after the last pass.
                        System.Threading.Thread.Sleep(50);
                    }
                }

                // Final check: verify what patterns remain
                int numRemaining = 0;
                string[] remainingNames = null;
                // Listed once more after the passes; anything left is only logged, and
                // CopyLoadPatterns deals with same-named leftovers.
                int finalRet = destSapModel.LoadPatterns.GetNameList(ref numRemaining, ref remainingNames);
                if (finalRet == 0 && remainingNames != null && numRemaining > 0)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  Warning: {numRemaining} pattern(s) could not be deleted after {maxPasses} attempts: {string.Join(", ", remainingNames)}");
                        LogMessage($"  These patterns may have dependencies or be system-protected. They will be skipped or overwritten during copy.");
                    }));
                }
            }
            catch (Exception ex)
            {
                // An exception outside the per-pattern try ends deletion early; it is logged and
                // not rethrown, so the copy step still runs.
                this.Invoke((Action)(() =>
                {
                    LogMessage($"ERROR deleting load patterns: {ex.Message}");
                }));
            }
        }

        /// <summary>
        /// Reads the source names and drops those containing "(digits/digits)", those starting with
        /// "~", and those whose load type cannot be read. For each remaining name it reads the type
        /// and self-weight multiplier, checks for a source load case with the same name, deletes
        /// any same-named destination pattern and adds it again with those values. Names that end
        /// up present in the destination go to CopyAutoLateralParameters.
        /// </summary>
        private void CopyLoadPatterns()
        {
            try
            {
                // Verify source model is not empty
                string sourceModelFile = string.Empty;
                try
                {
                    // The filename is only logged; failing to read it does not stop the copy.
                    sourceModelFile = sourceSapModel.GetModelFilename(true);
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"Reading from source model: {sourceModelFile}");
                    }));
                }
                catch
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"Warning: Could not verify source model filename");
                    }));
                }
                
                int numPatterns = 0;
                string[] patternNames = null;

                int ret = sourceSapModel.LoadPatterns.GetNameList(ref numPatterns, ref patternNames);

                // Continues only when the call succeeded, reported at least one pattern and
                // returned a list.
                if (ret == 0 && numPatterns > 0 && patternNames != null)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"Found {numPatterns} load pattern(s) in source model.");
                    }));
                    
                    // Log all pattern names found
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"Patterns found in SOURCE: {string.Join(", ", patternNames)}");
                    }));
                    
                    // Filter out auto-generated sub-patterns and system patterns
                    // Sub-patterns pattern: (X/Y) suffix like "(2/2)", "(1/3)"
                    // System patterns: start with ~
                    List<string> patternsToCopy = new List<string>();
                    List<string> skippedPatterns = new List<string>();
                    
                    foreach (string patternName in patternNames)
                    {
                        bool shouldSkip = false;
                        
                        // Check for sub-pattern pattern: (X/Y) format
                        if (System.Text.RegularExpressions.Regex.IsMatch(patternName, @"\([0-9]+/[0-9]+\)"))
                        {
                            // The expression matches "(digits/digits)" anywhere in the name, so
                            // "EQX (1/3)" is skipped while "EQX 1/3" is kept.
                            shouldSkip = true;
                            skippedPatterns.Add(patternName + " (auto-generated sub-pattern)");
                        }
                        // Check for system patterns that start with ~
                        else if (patternName.StartsWith("~"))
                        {
                            // Checked only when the regex did not match, so each skipped name is
                            // given a single reason.
                            shouldSkip = true;
                            skippedPatterns.Add(patternName + " (system pattern)");
                        }
                        
                        if (!shouldSkip)
                        {
                            // Verify the pattern can be read from source
                            eLoadPatternType testType = eLoadPatternType.Dead;
                            // Used only to test that the pattern can be read; testType is
                            // discarded and the copy loop reads the type again.
                            ret = sourceSapModel.LoadPatterns.GetLoadType(patternName, ref testType);
                            
                            if (ret == 0)
                            {
                                patternsToCopy.Add(patternName);
                            }
                            else
                            {
                                skippedPatterns.Add(patternName + " (cannot read properties)");
                            }
                        }
                    }
                    
                    if (skippedPatterns.Count > 0)
                    {
                        this.Invoke((Action)(() =>
                        {
                            LogMessage($"  ⚠ Skipping {skippedPatterns.Count} pattern(s): {string.Join(", ", skippedPatterns)}");
                        }));
                    }
                    
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"Patterns to copy: {string.Join(", ", patternsToCopy)}");
                    }));

                    int successCount = 0;
                    int skipCount = 0;
                    int errorCount = 0;
                    
                    // Track which patterns were *actually* copied (added or updated) into the
                    // destination model. Used afterwards to copy auto lateral load parameters
                    // (Auto Seismic / Auto Wind tables) for any auto-lateral load cases.
                    List<string> copiedPatternNames = new List<string>();

                    for (int idx = 0; idx < patternsToCopy.Count; idx++)
                    {
                        string patternName = patternsToCopy[idx];
                        // One try per pattern, so a failure is counted and logged and the loop
                        // moves on to the next name.
                        try
                        {
                            // Get pattern type from source
                            eLoadPatternType patternType = eLoadPatternType.Dead;
                            ret = sourceSapModel.LoadPatterns.GetLoadType(patternName, ref patternType);
                            
                            if (ret != 0)
                            {
                                errorCount++;
                                this.Invoke((Action)(() =>
                                {
                                    LogMessage($"  ✗ Error reading {patternName} from source: Return code {ret}");
                                }));
                                continue;
                            }

                            // Get self weight multiplier from source
                            double selfWTMultiplier = 0;
                            // A failed multiplier read falls back to 0 rather than skipping the
                            // pattern.
                            ret = sourceSapModel.LoadPatterns.GetSelfWTMultiplier(patternName, ref selfWTMultiplier);
                            
                            if (ret != 0)
                            {
                                selfWTMultiplier = 0;
                            }

                            // Check if it has a load case - need to get case names from source
                            bool hasLoadCase = false;
                            int numCases = 0;
                            string[] caseNames = null;
                            // The source case list is read again for each pattern; hasLoadCase is
                            // true only when a case has exactly this name, since Array.IndexOf
                            // uses case-sensitive string equality. It becomes the last argument to
                            // Add.
                            int caseRet = sourceSapModel.LoadCases.GetNameList(ref numCases, ref caseNames);
                            if (caseRet == 0 && caseNames != null)
                            {
                                if (Array.IndexOf(caseNames, patternName) >= 0)
                                {
                                    hasLoadCase = true;
                                }
                            }

                            // Check if this pattern already exists in destination model
                            int numDestExisting = 0;
                            string[] destExistingNames = null;
                            // The destination list is read again per pattern, because
                            // DeleteAllLoadPatterns and earlier iterations have changed it; the
                            // name lookup is case-sensitive.
                            int getDestRet = destSapModel.LoadPatterns.GetNameList(ref numDestExisting, ref destExistingNames);
                            bool patternExistsInDest = false;
                            if (getDestRet == 0 && destExistingNames != null)
                            {
                                if (Array.IndexOf(destExistingNames, patternName) >= 0)
                                {
                                    patternExistsInDest = true;
                                }
                            }

                            // ==========================================================================================
                            // EXACT DUPLICATION APPROACH: Delete existing patterns and recreate them
                            // ==========================================================================================
                            
                            // Always delete existing pattern from destination first (if it exists)
                            // This ensures exact match with source - we recreate the pattern completely
                            if (patternExistsInDest)
                            {
                                // A same-named pattern is removed first so that Add can re-create
                                // it with the source's type and values.
                                int deleteRet = destSapModel.LoadPatterns.Delete(patternName);
                                if (deleteRet != 0)
                                {
                                    // Verify if pattern still exists (deletion might have failed)
                                    eLoadPatternType existingType = eLoadPatternType.Dead;
                                    int typeRet = destSapModel.LoadPatterns.GetLoadType(patternName, ref existingType);
                                    // A pattern that survives deletion with the same type only
                                    // gets its multiplier set; its existing load-case setting
                                    // stays as it is in the destination.
                                    if (typeRet == 0 && existingType == patternType)
                                    {
                                        // Pattern still exists and has same type - update parameters instead
                                        // This might happen if pattern has dependencies
                                        ret = destSapModel.LoadPatterns.SetSelfWTMultiplier(patternName, selfWTMultiplier);
                                        if (ret == 0)
                                        {
                                            successCount++;
                                            copiedPatternNames.Add(patternName);
                                            this.Invoke((Action)(() =>
                                            {
                                                LogMessage($"  ✓ Updated existing pattern: {patternName} ({patternType}, SelfWT={selfWTMultiplier})");
                                            }));
                                        }
                                        else
                                        {
                                            // Pattern exists with correct type but cannot be modified
                                            successCount++;
                                            // Counted as copied even though SetSelfWTMultiplier
                                            // failed, so it still goes on the list used for the
                                            // auto lateral tables.
                                            copiedPatternNames.Add(patternName);
                                            this.Invoke((Action)(() =>
                                            {
                                                LogMessage($"  ✓ Pattern exists (cannot modify): {patternName} - will update parameters only");
                                            }));
                                        }
                                        // Skip the rest - pattern already exists, parameters updated
                                        continue;
                                    }
                                    else
                                    {
                                        // Pattern still exists with different type - skip this pattern
                                        errorCount++;
                                        // Reached when the types differ or the type read failed;
                                        // in the latter case existingType keeps its starting value
                                        // Dead, which is what the log shows.
                                        this.Invoke((Action)(() =>
                                        {
                                            LogMessage($"  ✗ Pattern {patternName} exists with different type ({existingType} vs {patternType}) - cannot update");
                                        }));
                                        continue;
                                    }
                                }
                                else
                                {
                                    // Deletion succeeded - mark pattern as not existing for creation
                                    patternExistsInDest = false;
                                }
                            }
                            
                            // True for patterns that were absent from the start or were just
                            // deleted above.
                            if (!patternExistsInDest)
                            {
                                // Pattern doesn't exist in destination (or was deleted) - create it fresh
                                ret = destSapModel.LoadPatterns.Add(patternName, patternType, selfWTMultiplier, hasLoadCase);
                                
                                // Add returned 0, so the pattern exists with the source's type,
                                // multiplier and load-case flag.
                                if (ret == 0)
                                {
                                    successCount++;
                                    copiedPatternNames.Add(patternName);
                                    this.Invoke((Action)(() =>
                                    {
                                        LogMessage($"  ✓ Copied: {patternName} ({patternType}, SelfWT={selfWTMultiplier})");
                                    }));
                                }
                                else if (ret == 1)
                                {
                                    // Pattern might still exist - try to update it with correct parameters
                                    int updateRet = destSapModel.LoadPatterns.SetSelfWTMultiplier(patternName, selfWTMultiplier);
                                    // A return of 1 from Add is handled as a name already in use:
                                    // the multiplier is set on the existing pattern, and if that
                                    // works the pattern counts as copied without its type being
                                    // checked.
                                    if (updateRet == 0)
                                    {
                                        successCount++;
                                        copiedPatternNames.Add(patternName);
                                        this.Invoke((Action)(() =>
                                        {
                                            LogMessage($"  ✓ Updated existing pattern: {patternName} ({patternType}, SelfWT={selfWTMultiplier})");
                                        }));
                                    }
                                    else
                                    {
                                        errorCount++;
                                        this.Invoke((Action)(() =>
                                        {
                                            // The code in this message is Add's return value, 1,
                                            // not the update call's.
                                            LogMessage($"  ✗ Error copying {patternName}: Pattern exists but cannot be updated (return code {ret})");
                                        }));
                                    }
                                }
                                else
                                {
                                    // Any other return code from Add leaves the pattern out of the
                                    // copied list.
                                    errorCount++;
                                    this.Invoke((Action)(() =>
                                    {
                                        LogMessage($"  ✗ Error copying {patternName}: Return code {ret} (type={patternType})");
                                    }));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            errorCount++;
                            this.Invoke((Action)(() =>
                            {
                                LogMessage($"  ✗ Exception copying {patternName}: {ex.Message}");
                            }));
                        }
                    }
                    
                    this.Invoke((Action)(() =>
                    {
                        // The counts cover only names that passed the filter; filtered names
                        // appear in the earlier skip line.
                        LogMessage($"Load Patterns Summary: {successCount} copied, {skipCount} skipped, {errorCount} errors");
                    }));
                    
                    // Copy auto lateral load (Auto Seismic / Auto Wind) parameters for any copied
                    // patterns. Done as a separate step so we reference only the actually copied
                    // patterns.
                    if (copiedPatternNames.Count > 0)
                    {
                        // Only names present in the destination are passed, so no table rows are
                        // written for patterns that failed.
                        CopyAutoLateralParameters(copiedPatternNames);
                    }
                }
                else
                {
                    this.Invoke((Action)(() =>
                    {
                        // Reached for a failed call, a zero count or a null list.
                        LogMessage("No load patterns found in source model.");
                    }));
                }
            }
            catch (Exception ex)
            {
                this.Invoke((Action)(() =>
                {
                    LogMessage($"ERROR in CopyLoadPatterns: {ex.Message}");
                }));
            }
        }

        // ===========================================================================================
        // AUTO LATERAL LOAD (AUTO SEISMIC / AUTO WIND) PARAMETERS
        // ===========================================================================================
        // When a load pattern type is Seismic / Wind ("Auto Lateral" load cases - e.g. ASCE7-22,
        // NSCP2015) ETABS keeps the actual code parameters (response modification factor R, height
        // exponent, importance factor, ...) in a DEFINITION TABLE, not in the pattern itself:
        //
        //   Load Pattern Definitions - Auto Seismic - <code name>
        //   Load Pattern Definitions - Auto Wind - <code name>
        //
        // LoadPatterns.Add() only creates an "empty" auto lateral load with default parameters
        // until the table is transferred, so without this step a copied auto lateral pattern is
        // missing its seismic / wind parameters.

        /// <summary>
        /// Copies the Auto Seismic / Auto Wind definition tables (filtered to the copied
        /// auto-lateral load patterns) from the source model to the destination model.
        /// </summary>
        private void CopyAutoLateralParameters(List<string> patternsActuallyCopied)
        {
            // For each copied name it reads the type from the source; Quake patterns add their
            // auto seismic code name and Wind patterns their auto wind code name to a set, so a
            // code shared by several patterns yields one table. Each code is turned into a table
            // key and passed, with the full set of copied names, to CopyAutoLateralTable. Example:
            // three Quake patterns on one code give a single table transfer.
            try
            {
                // CopyLoadPatterns already calls this only with a non-empty list; the check keeps
                // the method safe for other callers.
                if (patternsActuallyCopied == null || patternsActuallyCopied.Count == 0)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage("No patterns were successfully copied - skipping auto lateral load parameters.");
                    }));
                    return;
                }

                this.Invoke((Action)(() =>
                {
                    LogMessage("--- Copying Auto Lateral Load Definitions (Seismic / Wind) ---");
                }));

                // HashSet for efficient membership check per table row.
                var patternSet = new HashSet<string>(patternsActuallyCopied, StringComparer.OrdinalIgnoreCase);

                // Determine which table keys are relevant by checking which copied patterns are
                // Seismic / Wind type and retrieving its code name.
                HashSet<string> seismicCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                HashSet<string> windCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                // Iterating the case-insensitive set means names differing only in case are
                // checked once.
                foreach (string patternName in patternSet)
                {
                    try
                    {
                        eLoadPatternType patternType = eLoadPatternType.Dead;
                        // A pattern whose type can't be read is skipped silently.
                        int ret = sourceSapModel.LoadPatterns.GetLoadType(patternName, ref patternType);
                        if (ret != 0)
                            continue;

                        if (patternType == eLoadPatternType.Quake)
                        {
                            string codeName = "";
                            // A failed call or empty code name adds nothing, so that pattern gets
                            // no table transfer.
                            int codeRet = sourceSapModel.LoadPatterns.GetAutoSeismicCode(patternName, ref codeName);
                            if (codeRet == 0 && !string.IsNullOrEmpty(codeName))
                            {
                                seismicCodes.Add(codeName);
                            }
                        }
                        else if (patternType == eLoadPatternType.Wind)
                        {
                            string codeName = "";
                            int codeRet = sourceSapModel.LoadPatterns.GetAutoWindCode(patternName, ref codeName);
                            if (codeRet == 0 && !string.IsNullOrEmpty(codeName))
                            {
                                windCodes.Add(codeName);
                            }
                        }
                    }
                    catch (Exception exInner)
                    {
                        // An exception for one pattern is logged and the others are still checked.
                        this.Invoke((Action)(() =>
                        {
                            LogMessage($"  ⚠ Error checking auto lateral code for {patternName}: {exInner.Message}");
                        }));
                    }
                }

                // Nothing to transfer when none of the copied patterns produced a code name.
                if (seismicCodes.Count == 0 && windCodes.Count == 0)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage("No auto lateral load codes found in the copied patterns.");
                    }));
                    return;
                }

                this.Invoke((Action)(() =>
                {
                    LogMessage($"Found auto lateral load codes: Seismic={seismicCodes.Count} ({string.Join(", ", seismicCodes)}), Wind={windCodes.Count} ({string.Join(", ", windCodes)})");
                }));

                // Copy Auto Seismic tables
                foreach (string codeName in seismicCodes)
                {
                    // The key is the fixed prefix followed by the code name read from the source
                    // pattern.
                    string tableKey = $"Load Pattern Definitions - Auto Seismic - {codeName}";
                    // Each table is read and written on its own; a failing table is logged inside
                    // CopyAutoLateralTable and the next one still runs.
                    CopyAutoLateralTable(tableKey, patternSet);
                }

                // Copy Auto Wind tables
                foreach (string codeName in windCodes)
                {
                    string tableKey = $"Load Pattern Definitions - Auto Wind - {codeName}";
                    CopyAutoLateralTable(tableKey, patternSet);
                }
            }
            catch (Exception ex)
            {
                this.Invoke((Action)(() =>
                {
                    LogMessage($"ERROR in CopyAutoLateralParameters: {ex.Message}");
                }));
            }
        }

        /// <summary>
        /// Reads one Auto Seismic / Auto Wind definition table from the source model,
        /// keeps only the rows whose Name is one of the copied auto-lateral load patterns,
        /// and writes them into the destination model's corresponding table.
        /// </summary>
        private void CopyAutoLateralTable(string tableKey, HashSet<string> patternFilter)
        {
            // The source table arrives as one flat string array, row by row, with
            // fieldsKeysIncluded.Length values per record. Rows whose "Name" cell is in
            // patternFilter are kept, written to the destination with SetTableForEditingArray, and
            // then applied with ApplyEditedTables; each failure is logged and ends this table
            // only.
            try
            {
                cDatabaseTables srcTables = sourceSapModel.DatabaseTables;
                cDatabaseTables dstTables = destSapModel.DatabaseTables;

                string[] fieldKeyList = null;
                string groupName = "";
                // Filled by the read and passed unchanged to the write.
                int tableVersion = 0;
                string[] fieldsKeysIncluded = null;
                int numberRecords = 0;
                string[] tableData = null;

                // Read the table as displayed in ETABS.
                int ret = srcTables.GetTableForDisplayArray(
                    tableKey,
                    ref fieldKeyList,
                    groupName,
                    ref tableVersion,
                    ref fieldsKeysIncluded,
                    ref numberRecords,
                    ref tableData);

                if (ret != 0)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  ✗ Error reading table '{tableKey}': Return code {ret}");
                    }));
                    return;
                }

                // Nothing is written when the table has no records or no field list.
                if (numberRecords == 0 || tableData == null || fieldsKeysIncluded == null || fieldsKeysIncluded.Length == 0)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  (Auto load) Table '{tableKey}' has no rows - nothing to transfer.");
                    }));
                    return;
                }

                int numFields = fieldsKeysIncluded.Length;
                // The column is found by exact, case-sensitive key; without it rows can't be
                // matched to patterns.
                int nameFieldIdx = Array.IndexOf(fieldsKeysIncluded, "Name");
                if (nameFieldIdx < 0)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  ✗ Table '{tableKey}' does not have a 'Name' column - cannot filter by pattern name.");
                    }));
                    return;
                }

                // Keep only records whose pattern name matches a copied pattern.
                var filteredData = new List<string>();
                int keptRecords = 0;

                for (int r = 0; r < numberRecords; r++)
                {
                    // Example: with 5 fields and Name at index 0, record 2 occupies
                    // tableData[10..14] and its name is tableData[10].
                    int baseIdx = r * numFields;
                    // A record whose Name cell lies past the end of the array is skipped.
                    if (baseIdx + nameFieldIdx >= tableData.Length)
                        continue;

                    string patternName = tableData[baseIdx + nameFieldIdx];
                    // The filter set compares case-insensitively, as built by
                    // CopyAutoLateralParameters.
                    if (!patternFilter.Contains(patternName))
                        continue;

                    for (int f = 0; f < numFields; f++)
                    {
                        int idx = baseIdx + f;
                        // Missing trailing cells are filled with "" so every kept row has
                        // numFields values and the array length equals keptRecords times
                        // numFields.
                        filteredData.Add(idx < tableData.Length ? tableData[idx] : "");
                    }
                    keptRecords++;
                }

                if (keptRecords == 0)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  (Auto load) Table '{tableKey}' has no rows for the copied patterns – nothing to transfer.");
                    }));
                    return;
                }

                // The write takes the array by reference, so a real array is built from the list.
                string[] filteredArray = filteredData.ToArray();

                // Write into destination model.
                int setRet = dstTables.SetTableForEditingArray(
                    tableKey,
                    ref tableVersion,
                    ref fieldsKeysIncluded,
                    keptRecords,
                    ref filteredArray);

                // Only a successful set goes on to ApplyEditedTables.
                if (setRet != 0)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  ✗ Error setting table '{tableKey}' in destination: Return code {setRet}");
                    }));
                    return;
                }

                // Filled by ApplyEditedTables; only its return code is checked below.
                int fillImportLog = 0;
                int numberErrors = 0;
                int numberWarnings = 0;
                int changesMade = 0;
                string logMessage = "";

                int applyRet = dstTables.ApplyEditedTables(
                    true,
                    ref fillImportLog,
                    ref numberErrors,
                    ref numberWarnings,
                    ref changesMade,
                    ref logMessage);

                // The success line reports how many rows were sent, not how many ETABS changed.
                if (applyRet == 0)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  ✓ Copied auto lateral data from '{tableKey}' for {keptRecords} record(s).");
                    }));
                }
                else
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  ✗ Error applying table '{tableKey}' in destination: Return code {applyRet}");
                    }));
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in this table's transfer is logged and ends only this
                // table.
                this.Invoke((Action)(() =>
                {
                    LogMessage($"  ✗ Exception copying table '{tableKey}': {ex.Message}");
                }));
            }
        }

        /// <summary>
        /// Lists both models again and deletes each destination name that has no exact match in the
        /// source list. The comparison uses the full source list, so source names dropped by the
        /// copy filter still protect same-named destination patterns. Each delete is tried once.
        /// </summary>
        private void CleanupExtraPatterns()
        {
            try
            {
                this.Invoke((Action)(() =>
                {
                    LogMessage("--- Verifying and Cleaning Up Patterns ---");
                }));

                // Get lists of patterns from both models
                int numSourcePatterns = 0;
                string[] sourcePatternNames = null;
                // A failed or null source list ends the check before anything is deleted.
                int ret = sourceSapModel.LoadPatterns.GetNameList(ref numSourcePatterns, ref sourcePatternNames);
                
                if (ret != 0 || sourcePatternNames == null)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  Cannot verify patterns - source list unavailable.");
                    }));
                    return;
                }

                this.Invoke((Action)(() =>
                {
                    LogMessage($"  Source model contains {numSourcePatterns} pattern(s).");
                }));

                int numDestPatterns = 0;
                string[] destPatternNames = null;
                ret = destSapModel.LoadPatterns.GetNameList(ref numDestPatterns, ref destPatternNames);
                
                // A failed list, null list or zero count in the destination leaves nothing to
                // compare.
                if (ret != 0 || destPatternNames == null || numDestPatterns == 0)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  Destination model has no patterns to verify.");
                    }));
                    return;
                }

                this.Invoke((Action)(() =>
                {
                    LogMessage($"  Destination model contains {numDestPatterns} pattern(s).");
                }));

                // Find patterns in destination that don't exist in source
                List<string> extraPatterns = new List<string>();
                foreach (string destPattern in destPatternNames)
                {
                    bool foundInSource = false;
                    foreach (string sourcePattern in sourcePatternNames)
                    {
                        // Ordinal, case-sensitive ==, so destination "Live" is deleted when the
                        // source only has "LIVE".
                        if (destPattern == sourcePattern)
                        {
                            foundInSource = true;
                            break;
                        }
                    }
                    
                    if (!foundInSource)
                    {
                        extraPatterns.Add(destPattern);
                    }
                }

                if (extraPatterns.Count > 0)
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  Found {extraPatterns.Count} pattern(s) in destination that are NOT in source: {string.Join(", ", extraPatterns)}");
                    }));
                    
                    // Delete the extra patterns
                    int deletedCount = 0;
                    List<string> failedToDelete = new List<string>();
                    foreach (string extraPattern in extraPatterns)
                    {
                        try
                        {
                            // A single attempt per name; failures are collected and logged below.
                            ret = destSapModel.LoadPatterns.Delete(extraPattern);
                            if (ret == 0)
                            {
                                deletedCount++;
                            }
                            else
                            {
                                failedToDelete.Add(extraPattern);
                            }
                        }
                        catch
                        {
                            failedToDelete.Add(extraPattern);
                        }
                    }
                    
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  Deleted {deletedCount} extra pattern(s).");
                    }));
                    
                    if (failedToDelete.Count > 0)
                    {
                        this.Invoke((Action)(() =>
                        {
                            LogMessage($"  Could not delete {failedToDelete.Count} pattern(s): {string.Join(", ", failedToDelete)}");
                        }));
                    }
                }
                else
                {
                    this.Invoke((Action)(() =>
                    {
                        LogMessage($"  No extra patterns found - destination matches source.");
                    }));
                }
            }
            catch (Exception ex)
            {
                this.Invoke((Action)(() =>
                {
                    LogMessage($"ERROR in CleanupExtraPatterns: {ex.Message}");
                }));
            }
        }



        /// <summary>
        /// Called from both threads: off the UI thread it re-enters itself through Invoke, which
        /// waits until the line is written. It appends the line, moves the caret to the end and
        /// scrolls there, then calls DoEvents.
        /// </summary>
        private void LogMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(() => LogMessage(message)));
                return;
            }

            txtResults.AppendText(message + Environment.NewLine);
            txtResults.SelectionStart = txtResults.Text.Length;
            txtResults.ScrollToCaret();
            // DoEvents processes pending window messages, so the box repaints while the UI thread
            // is busy, and other queued input such as clicks is handled at this point too.
            Application.DoEvents();
        }

        /// <summary>
        /// Same thread handoff as LogMessage; passes this form together with the title and message
        /// to WaitFormService.Show.
        /// </summary>
        private void ShowProgress(string title, string message)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(() => ShowProgress(title, message)));
                return;
            }
            WaitFormService.Show(this, title, message);
        }

        /// <summary>
        /// Thread-safe close of the wait form; the copy handler calls it on every way out,
        /// including when the form was never shown.
        /// </summary>
        private void HideProgress()
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(() => HideProgress()));
                return;
            }
            WaitFormService.Close();
        }

        /// <summary>
        /// Recomputes layout on each resize: centers the progress panel in the form and the copy
        /// button in its group, and widens each model combo up to its Refresh button.
        /// </summary>
        private void LoadPatternsForm_Resize(object sender, EventArgs e)
        {
            // Center progress panel
            if (pnlProgress != null)
            {
                // Example: client width 985 and panel width 400 give x = (985 - 400) / 2 = 292;
                // Math.Max keeps the panel at 0 when the form is narrower than it.
                pnlProgress.Location = new System.Drawing.Point(
                    Math.Max(0, (ClientSize.Width - pnlProgress.Width) / 2),
                    Math.Max(0, (ClientSize.Height - pnlProgress.Height) / 2));
            }

            // Center copy button within its group
            if (groupBoxCopy != null && btnCopy != null)
            {
                // Only X changes; Y keeps its design value.
                btnCopy.Location = new System.Drawing.Point(
                    Math.Max(0, (groupBoxCopy.ClientSize.Width - btnCopy.Width) / 2),
                    btnCopy.Location.Y);
            }

            // Resize source dropdown to fit Refresh/Connect buttons
            if (groupBoxSource != null && cmbSourceModel != null && btnRefreshSource != null && btnConnectSource != null)
            {
                int btnRefreshLeft = btnRefreshSource.Left;
                int cmbLeft = cmbSourceModel.Left;
                int spacing = 10;
                // Example: Refresh at left 649 and combo at left 125 give 649 - 125 - 10 = 514
                // pixels.
                int availableWidth = btnRefreshLeft - cmbLeft - spacing;
                // At 200 or less the width is left unchanged, so a narrow form does not shrink the
                // combo further.
                if (availableWidth > 200)
                {
                    cmbSourceModel.Width = availableWidth;
                }
            }

            // Resize destination dropdown to fit Refresh/Connect buttons
            if (groupBoxDestination != null && cmbDestinationModel != null && btnRefreshDestination != null && btnConnectDestination != null)
            {
                int btnRefreshLeft = btnRefreshDestination.Left;
                int cmbLeft = cmbDestinationModel.Left;
                int spacing = 10;
                // Example: Refresh at left 649 and combo at left 155 give 649 - 155 - 10 = 484
                // pixels.
                int availableWidth = btnRefreshLeft - cmbLeft - spacing;
                if (availableWidth > 200)
                {
                    cmbDestinationModel.Width = availableWidth;
                }
            }
        }
        /// <summary>
        /// The components container is disposed only when disposing and non-null; the base call
        /// then disposes the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds all controls with layout suspended until the end; btnCopy starts disabled,
        /// pnlProgress starts hidden, both combos are DropDownList so only listed items can be
        /// chosen, and the form has no border with a minimum size of 800 by 500.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.lblProgress = new System.Windows.Forms.Label();
            this.txtResults = new System.Windows.Forms.TextBox();
            this.groupBoxResults = new System.Windows.Forms.GroupBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.groupBoxCopy = new System.Windows.Forms.GroupBox();
            this.btnRefreshDestination = new System.Windows.Forms.Button();
            this.cmbDestinationModel = new System.Windows.Forms.ComboBox();
            this.lblDestinationModel = new System.Windows.Forms.Label();
            this.lblDestinationStatus = new System.Windows.Forms.Label();
            this.btnConnectDestination = new System.Windows.Forms.Button();
            this.groupBoxDestination = new System.Windows.Forms.GroupBox();
            this.btnRefreshSource = new System.Windows.Forms.Button();
            this.cmbSourceModel = new System.Windows.Forms.ComboBox();
            this.lblSourceModel = new System.Windows.Forms.Label();
            this.lblSourceStatus = new System.Windows.Forms.Label();
            this.btnConnectSource = new System.Windows.Forms.Button();
            this.groupBoxSource = new System.Windows.Forms.GroupBox();
            this.pnlProgress.SuspendLayout();
            this.groupBoxResults.SuspendLayout();
            this.groupBoxCopy.SuspendLayout();
            this.groupBoxDestination.SuspendLayout();
            this.groupBoxSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 73);
            this.progressBar.MarqueeAnimationSpeed = 30;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(398, 25);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 1;
            // 
            // pnlProgress
            // 
            this.pnlProgress.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlProgress.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.pnlProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProgress.Controls.Add(this.lblProgress);
            this.pnlProgress.Controls.Add(this.progressBar);
            this.pnlProgress.Location = new System.Drawing.Point(400, 171);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(400, 100);
            this.pnlProgress.TabIndex = 11;
            this.pnlProgress.Visible = false;
            // 
            // lblProgress
            // 
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProgress.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblProgress.ForeColor = System.Drawing.Color.White;
            this.lblProgress.Location = new System.Drawing.Point(0, 0);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.lblProgress.Size = new System.Drawing.Size(398, 73);
            this.lblProgress.TabIndex = 0;
            this.lblProgress.Text = "Processing - Please Wait...";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtResults
            // 
            this.txtResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResults.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtResults.Location = new System.Drawing.Point(3, 16);
            this.txtResults.Multiline = true;
            this.txtResults.Name = "txtResults";
            this.txtResults.ReadOnly = true;
            this.txtResults.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtResults.Size = new System.Drawing.Size(955, 209);
            this.txtResults.TabIndex = 0;
            // 
            // groupBoxResults
            // 
            this.groupBoxResults.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxResults.Controls.Add(this.txtResults);
            this.groupBoxResults.Location = new System.Drawing.Point(12, 260);
            this.groupBoxResults.Name = "groupBoxResults";
            this.groupBoxResults.Size = new System.Drawing.Size(961, 228);
            this.groupBoxResults.TabIndex = 10;
            this.groupBoxResults.TabStop = false;
            this.groupBoxResults.Text = "Results";
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCopy.Enabled = false;
            this.btnCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.btnCopy.Location = new System.Drawing.Point(380, 20);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(200, 35);
            this.btnCopy.TabIndex = 0;
            this.btnCopy.Text = "Copy Load Patterns";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // groupBoxCopy
            // 
            this.groupBoxCopy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxCopy.Controls.Add(this.btnCopy);
            this.groupBoxCopy.Location = new System.Drawing.Point(12, 180);
            this.groupBoxCopy.Name = "groupBoxCopy";
            this.groupBoxCopy.Size = new System.Drawing.Size(961, 65);
            this.groupBoxCopy.TabIndex = 9;
            this.groupBoxCopy.TabStop = false;
            this.groupBoxCopy.Text = "Copy Operations";
            // 
            // btnRefreshDestination
            // 
            this.btnRefreshDestination.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRefreshDestination.Location = new System.Drawing.Point(649, 27);
            this.btnRefreshDestination.Name = "btnRefreshDestination";
            this.btnRefreshDestination.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshDestination.TabIndex = 4;
            this.btnRefreshDestination.Text = "Refresh";
            this.btnRefreshDestination.UseVisualStyleBackColor = true;
            this.btnRefreshDestination.Click += new System.EventHandler(this.btnRefreshDestination_Click);
            // 
            // cmbDestinationModel
            // 
            this.cmbDestinationModel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbDestinationModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDestinationModel.FormattingEnabled = true;
            this.cmbDestinationModel.Location = new System.Drawing.Point(155, 27);
            this.cmbDestinationModel.Name = "cmbDestinationModel";
            this.cmbDestinationModel.Size = new System.Drawing.Size(464, 21);
            this.cmbDestinationModel.TabIndex = 3;
            // 
            // lblDestinationModel
            // 
            this.lblDestinationModel.AutoSize = true;
            this.lblDestinationModel.Location = new System.Drawing.Point(15, 30);
            this.lblDestinationModel.Name = "lblDestinationModel";
            this.lblDestinationModel.Size = new System.Drawing.Size(128, 13);
            this.lblDestinationModel.TabIndex = 2;
            this.lblDestinationModel.Text = "Select Destination Model:";
            // 
            // lblDestinationStatus
            // 
            this.lblDestinationStatus.AutoSize = true;
            this.lblDestinationStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblDestinationStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblDestinationStatus.Location = new System.Drawing.Point(15, 62);
            this.lblDestinationStatus.Name = "lblDestinationStatus";
            this.lblDestinationStatus.Size = new System.Drawing.Size(149, 15);
            this.lblDestinationStatus.TabIndex = 1;
            this.lblDestinationStatus.Text = "Status: Not Connected";
            // 
            // btnConnectDestination
            // 
            this.btnConnectDestination.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnConnectDestination.Location = new System.Drawing.Point(730, 27);
            this.btnConnectDestination.Name = "btnConnectDestination";
            this.btnConnectDestination.Size = new System.Drawing.Size(200, 28);
            this.btnConnectDestination.TabIndex = 0;
            this.btnConnectDestination.Text = "Connect to Destination Model";
            this.btnConnectDestination.UseVisualStyleBackColor = true;
            this.btnConnectDestination.Click += new System.EventHandler(this.btnConnectDestination_Click);
            // 
            // groupBoxDestination
            // 
            this.groupBoxDestination.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxDestination.Controls.Add(this.btnRefreshDestination);
            this.groupBoxDestination.Controls.Add(this.cmbDestinationModel);
            this.groupBoxDestination.Controls.Add(this.lblDestinationModel);
            this.groupBoxDestination.Controls.Add(this.lblDestinationStatus);
            this.groupBoxDestination.Controls.Add(this.btnConnectDestination);
            this.groupBoxDestination.Location = new System.Drawing.Point(12, 93);
            this.groupBoxDestination.Name = "groupBoxDestination";
            this.groupBoxDestination.Size = new System.Drawing.Size(961, 95);
            this.groupBoxDestination.TabIndex = 7;
            this.groupBoxDestination.TabStop = false;
            this.groupBoxDestination.Text = "Destination ETABS Model (Copy To)";
            // 
            // btnRefreshSource
            // 
            this.btnRefreshSource.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRefreshSource.Location = new System.Drawing.Point(649, 25);
            this.btnRefreshSource.Name = "btnRefreshSource";
            this.btnRefreshSource.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshSource.TabIndex = 4;
            this.btnRefreshSource.Text = "Refresh";
            this.btnRefreshSource.UseVisualStyleBackColor = true;
            this.btnRefreshSource.Click += new System.EventHandler(this.btnRefreshSource_Click);
            // 
            // cmbSourceModel
            // 
            this.cmbSourceModel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbSourceModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceModel.FormattingEnabled = true;
            this.cmbSourceModel.Location = new System.Drawing.Point(125, 27);
            this.cmbSourceModel.Name = "cmbSourceModel";
            this.cmbSourceModel.Size = new System.Drawing.Size(494, 21);
            this.cmbSourceModel.TabIndex = 3;
            // 
            // lblSourceModel
            // 
            this.lblSourceModel.AutoSize = true;
            this.lblSourceModel.Location = new System.Drawing.Point(15, 30);
            this.lblSourceModel.Name = "lblSourceModel";
            this.lblSourceModel.Size = new System.Drawing.Size(109, 13);
            this.lblSourceModel.TabIndex = 2;
            this.lblSourceModel.Text = "Select Source Model:";
            // 
            // lblSourceStatus
            // 
            this.lblSourceStatus.AutoSize = true;
            this.lblSourceStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblSourceStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblSourceStatus.Location = new System.Drawing.Point(15, 62);
            this.lblSourceStatus.Name = "lblSourceStatus";
            this.lblSourceStatus.Size = new System.Drawing.Size(149, 15);
            this.lblSourceStatus.TabIndex = 1;
            this.lblSourceStatus.Text = "Status: Not Connected";
            // 
            // btnConnectSource
            // 
            this.btnConnectSource.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnConnectSource.Location = new System.Drawing.Point(730, 22);
            this.btnConnectSource.Name = "btnConnectSource";
            this.btnConnectSource.Size = new System.Drawing.Size(200, 28);
            this.btnConnectSource.TabIndex = 0;
            this.btnConnectSource.Text = "Connect to Source Model";
            this.btnConnectSource.UseVisualStyleBackColor = true;
            this.btnConnectSource.Click += new System.EventHandler(this.btnConnectSource_Click);
            // 
            // groupBoxSource
            // 
            this.groupBoxSource.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxSource.Controls.Add(this.btnRefreshSource);
            this.groupBoxSource.Controls.Add(this.cmbSourceModel);
            this.groupBoxSource.Controls.Add(this.lblSourceModel);
            this.groupBoxSource.Controls.Add(this.lblSourceStatus);
            this.groupBoxSource.Controls.Add(this.btnConnectSource);
            this.groupBoxSource.Location = new System.Drawing.Point(12, 12);
            this.groupBoxSource.Name = "groupBoxSource";
            this.groupBoxSource.Size = new System.Drawing.Size(961, 95);
            this.groupBoxSource.TabIndex = 6;
            this.groupBoxSource.TabStop = false;
            this.groupBoxSource.Text = "Source ETABS Model (Copy From)";
            // 
            // LoadPatternsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(985, 500);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.groupBoxResults);
            this.Controls.Add(this.groupBoxCopy);
            this.Controls.Add(this.groupBoxDestination);
            this.Controls.Add(this.groupBoxSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "LoadPatternsForm";
            this.Text = "Load Patterns";
            this.Resize += new System.EventHandler(this.LoadPatternsForm_Resize);
            this.pnlProgress.ResumeLayout(false);
            this.groupBoxResults.ResumeLayout(false);
            this.groupBoxResults.PerformLayout();
            this.groupBoxCopy.ResumeLayout(false);
            this.groupBoxDestination.ResumeLayout(false);
            this.groupBoxDestination.PerformLayout();
            this.groupBoxSource.ResumeLayout(false);
            this.groupBoxSource.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// Hidden at design time; LoadPatternsForm_Resize keeps it centered.
        /// </summary>
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.Label lblProgress;
        /// <summary>
        /// Read-only log written only through LogMessage and cleared when a confirmed copy starts.
        /// </summary>
        private System.Windows.Forms.TextBox txtResults;
        private System.Windows.Forms.GroupBox groupBoxResults;
        /// <summary>
        /// Enabled and disabled only by UpdateCopyButtonState.
        /// </summary>
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.GroupBox groupBoxCopy;
        private System.Windows.Forms.Button btnRefreshDestination;
        /// <summary>
        /// Holds ETABSInstanceInfo items, or the placeholder string when a scan finds nothing.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbDestinationModel;
        private System.Windows.Forms.Label lblDestinationModel;
        private System.Windows.Forms.Label lblDestinationStatus;
        private System.Windows.Forms.Button btnConnectDestination;
        private System.Windows.Forms.GroupBox groupBoxDestination;
        private System.Windows.Forms.Button btnRefreshSource;
        /// <summary>
        /// Same item rules as the destination combo, filled by RefreshETABSInstances.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSourceModel;
        private System.Windows.Forms.Label lblSourceModel;
        private System.Windows.Forms.Label lblSourceStatus;
        private System.Windows.Forms.Button btnConnectSource;
        private System.Windows.Forms.GroupBox groupBoxSource;
        /// <summary>
        /// No component is added to this container, so it stays null unless set elsewhere.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
