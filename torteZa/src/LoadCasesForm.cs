/*
 * Copies load-case definitions from one running ETABS model into another through the ETABS COM
 * API. Both dropdowns are filled from the Windows Running Object Table, with a single
 * active-object lookup when that table yields nothing. Each Connect button then stores a
 * cOAPI/cSapModel pair in form fields, and the Copy button is enabled only while both model fields
 * are set. Copying runs on a pool thread: it checks the source list, deletes every case in the
 * destination, then recreates each source case that passes the name filter, choosing a helper by
 * case type. Log and progress updates from that thread go back to the UI thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using ETABSv1;
using GardaNia;

namespace torteZa
{
    /// <summary>
    /// Its ETABS state is the four connection fields below; every other field is a control or the
    /// components container.
    /// </summary>
    public class LoadCasesForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set only by the two Connect handlers, which write the object before its SapModel.
        /// UpdateCopyButtonState and btnCopy_Click test just the two cSapModel fields, and the copy
        /// helpers read them from the pool thread. Refreshing a dropdown does not clear them, so
        /// the connected model can differ from the entry now shown as selected.
        /// </summary>
        private cOAPI sourceETABSObject;
        private cSapModel sourceSapModel;
        private cOAPI destETABSObject;
        private cSapModel destSapModel;
        /// <summary>
        /// progressBar, pnlProgress and lblProgress make up an overlay panel that starts hidden;
        /// LoadCasesForm_Resize keeps it centred, while ShowProgress and HideProgress go through
        /// WaitFormService instead.
        /// </summary>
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
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// One dropdown entry: the live COM object, plus the display name and file path read from
        /// its model. ModelPath is what RefreshETABSInstances matches on to keep a selection across
        /// refreshes; it stays empty when the path read throws.
        /// </summary>
        public class ETABSInstanceInfo
        {
            public cOAPI Instance { get; set; }
            public string ModelName { get; set; }
            public string ModelPath { get; set; }
            
            /// <summary>
            /// A ComboBox shows its items through ToString, so this is the text the user sees in
            /// the dropdown.
            /// </summary>
            public override string ToString()
            {
                return ModelName;
            }
        }
        
        /// <summary>
        /// Win32 ole32 call returning an HRESULT; 0 (S_OK) means prot holds the table. The reserved
        /// argument must be 0.
        /// </summary>
        [DllImport("ole32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetRunningObjectTable(int reserved, out System.Runtime.InteropServices.ComTypes.IRunningObjectTable prot);
        
        /// <summary>
        /// Makes the bind context that IMoniker.GetDisplayName takes; each one made in the
        /// enumeration loop is released in that loop's finally block.
        /// </summary>
        [DllImport("ole32.dll", CharSet = CharSet.Unicode)]
        private static extern int CreateBindCtx(int reserved, out System.Runtime.InteropServices.ComTypes.IBindCtx ppbc);

        /// <summary>
        /// Both dropdowns are filled before the form is shown. With no connection yet,
        /// UpdateCopyButtonState leaves Copy disabled.
        /// </summary>
        public LoadCasesForm()
        {
            InitializeComponent();
            RefreshETABSInstances(cmbSourceModel);
            RefreshETABSInstances(cmbDestinationModel);
            UpdateCopyButtonState();
        }
        
        
        /// <summary>
        /// Connecting only reads SapModel from the COM object captured at the last refresh. If that
        /// ETABS process has exited since then, the COM call throws and the catch marks the status
        /// orange.
        /// </summary>
        private void btnConnectSource_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbSourceModel.SelectedItem == null)
                {
                    MessageBox.Show("Please select a source ETABS model from the dropdown first.\n\nIf no models are shown, click 'Refresh' or ensure ETABS is running.", 
                        "No Model Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The placeholder string added when no instance is found is not an
                // ETABSInstanceInfo, so it fails this cast and lands in the error branch.
                ETABSInstanceInfo selectedInfo = cmbSourceModel.SelectedItem as ETABSInstanceInfo;
                if (selectedInfo == null || selectedInfo.Instance == null)
                {
                    MessageBox.Show("Invalid ETABS instance selected. Please click 'Refresh' and try again.", 
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Get the SAP model from the object
                sourceETABSObject = selectedInfo.Instance;
                // sourceETABSObject is already replaced before this read, so on the null return
                // below it points at the new instance while sourceSapModel is null.
                sourceSapModel = sourceETABSObject?.SapModel;

                if (sourceSapModel == null)
                {
                    MessageBox.Show("Could not get ETABS model. Please ensure a model is open in ETABS.", 
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The label turns green only once a non-null model is in hand.
                // UpdateCopyButtonState has to run after the field is written so the Copy button
                // reflects it.
                lblSourceStatus.Text = "Status: Connected";
                lblSourceStatus.ForeColor = System.Drawing.Color.Green;
                LogMessage($"Source Model Connected: {selectedInfo.ModelName}");
                UpdateCopyButtonState();
            }
            catch (Exception ex)
            {
                // Any exception from the COM calls ends up here; the Copy button state is not
                // recomputed on this path.
                MessageBox.Show($"Error connecting to source ETABS: {ex.Message}", 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblSourceStatus.Text = "Status: Connection Failed";
                lblSourceStatus.ForeColor = System.Drawing.Color.Orange;
            }
        }

        /// <summary>
        /// Same steps as btnConnectSource_Click, applied to the destination fields and controls.
        /// btnCopy_Click depends on both pairs being set the same way.
        /// </summary>
        private void btnConnectDestination_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbDestinationModel.SelectedItem == null)
                {
                    MessageBox.Show("Please select a destination ETABS model from the dropdown first.\n\nIf no models are shown, click 'Refresh' or ensure ETABS is running.", 
                        "No Model Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ETABSInstanceInfo selectedInfo = cmbDestinationModel.SelectedItem as ETABSInstanceInfo;
                if (selectedInfo == null || selectedInfo.Instance == null)
                {
                    MessageBox.Show("Invalid ETABS instance selected. Please click 'Refresh' and try again.", 
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Get the SAP model from the object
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
        /// A refresh reloads only this dropdown's list and leaves the connection fields alone. An
        /// already connected model stays connected until Connect is pressed again.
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
        /// Rebuilds one dropdown from GetRunningETABSInstances and keeps the earlier choice when an
        /// entry with the same ModelPath turns up again. The items are new ETABSInstanceInfo
        /// objects each time, so the match is by path, not by reference.
        /// </summary>
        private void RefreshETABSInstances(ComboBox comboBox)
        {
            // Any failure leaves the dropdown as far as it got, possibly cleared, and no message
            // is shown.
            try
            {
                // Save current selection
                ETABSInstanceInfo currentSelection = comboBox.SelectedItem as ETABSInstanceInfo;
                
                // currentSelection was read before the clear below, because clearing Items also
                // drops SelectedItem.
                List<ETABSInstanceInfo> instances = GetRunningETABSInstances();
                
                comboBox.Items.Clear();
                
                if (instances.Count == 0)
                {
                    // With no instances the box holds one plain string and is disabled. Neither
                    // Connect handler can get an ETABSInstanceInfo from it until a later refresh
                    // finds one.
                    comboBox.Items.Add("No ETABS instances found");
                    comboBox.SelectedIndex = 0;
                    comboBox.Enabled = false;
                    return;
                }

                comboBox.Enabled = true;
                foreach (ETABSInstanceInfo instanceInfo in instances)
                {
                    comboBox.Items.Add(instanceInfo);
                }
                
                // Try to restore previous selection if it still exists
                bool selectionRestored = false;
                if (currentSelection != null)
                {
                    for (int i = 0; i < comboBox.Items.Count; i++)
                    {
                        ETABSInstanceInfo item = comboBox.Items[i] as ETABSInstanceInfo;
                        // Path equality here is case-sensitive, while GetRunningETABSInstances
                        // ignores case when it removes duplicate paths.
                        if (item != null && item.ModelPath == currentSelection.ModelPath)
                        {
                            comboBox.SelectedIndex = i;
                            selectionRestored = true;
                            break;
                        }
                    }
                }
                
                // Select first item if current selection not found
                if (!selectionRestored)
                {
                    // Either the old path is gone or nothing was selected. Index 0 is an
                    // ETABSInstanceInfo here because the list is non-empty.
                    comboBox.SelectedIndex = 0;
                }
            }
            catch
            {
                // Silently fail if refresh fails - user can still connect manually
            }
        }

        /// <summary>
        /// Walks every Running Object Table entry and keeps those whose moniker display name
        /// contains ETABS.API.ETABSObject and whose SapModel is non-null. Later entries pointing at
        /// a file path already seen are dropped. GetActiveObject is tried only when the walk yields
        /// nothing. Every failure is swallowed, so the caller gets whatever was gathered, possibly
        /// an empty list.
        /// </summary>
        private List<ETABSInstanceInfo> GetRunningETABSInstances()
        {
            List<ETABSInstanceInfo> instances = new List<ETABSInstanceInfo>();
            // Case-insensitive, so entries for A.EDB and a.edb count as one model. Empty paths are
            // never added, so untitled models never collapse into one.
            HashSet<string> foundModelPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            
            try
            {
                // Use ROT (Running Object Table) to find ALL running ETABS instances
                int hr;
                System.Runtime.InteropServices.ComTypes.IRunningObjectTable rot;
                
                // hr is an HRESULT; any nonzero value skips the walk and falls through to the
                // active-object lookup below.
                hr = GetRunningObjectTable(0, out rot);
                if (hr == 0 && rot != null)
                {
                    System.Runtime.InteropServices.ComTypes.IEnumMoniker enumMoniker;
                    rot.EnumRunning(out enumMoniker);

                    if (enumMoniker != null)
                    {
                        // Reset puts the enumerator back at the first entry before the Next loop.
                        enumMoniker?.Reset();
                        System.Runtime.InteropServices.ComTypes.IMoniker[] monikerArray = new System.Runtime.InteropServices.ComTypes.IMoniker[1];

                        // Next returns 0 (S_OK) only while it fetched the one requested moniker
                        // into monikerArray[0]. Any other value, such as S_FALSE at the end of the
                        // table, ends the loop.
                        while (enumMoniker.Next(1, monikerArray, IntPtr.Zero) == 0)
                        {
                            System.Runtime.InteropServices.ComTypes.IMoniker moniker = monikerArray[0];
                            if (moniker == null) continue;
                            
                            System.Runtime.InteropServices.ComTypes.IBindCtx bindCtx;
                            CreateBindCtx(0, out bindCtx);
                            
                            try
                            {
                                // Get display name to identify ETABS instances
                                string displayName;
                                // The display name is the text form of the moniker, matched below
                                // by substring with case ignored.
                                moniker.GetDisplayName(bindCtx, null, out displayName);

                                // Check if this is an ETABS instance
                                if (!string.IsNullOrEmpty(displayName) && 
                                    displayName.IndexOf("ETABS.API.ETABSObject", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    // Get the running object
                                    object runningObject;
                                    // Returns the object registered under this moniker. If it is
                                    // not a cOAPI, the 'as' cast gives null and the SapModel check
                                    // below skips the entry.
                                    rot.GetObject(moniker, out runningObject);

                                    cOAPI etabsObject = runningObject as cOAPI;
                                    cSapModel sapModel = etabsObject?.SapModel;
                                    
                                    if (sapModel != null)
                                    {
                                        // Get model file path to verify it's valid and check for duplicates
                                        string modelPath = string.Empty;
                                        string modelName;
                                        try
                                        {
                                            // Passing true asks for the full path, which is what
                                            // the duplicate check compares.
                                            modelPath = sapModel.GetModelFilename(true);
                                            // Untitled names are numbered from the list size at
                                            // this point. With two models already listed, an
                                            // unsaved one becomes Untitled Model (3).
                                            modelName = string.IsNullOrEmpty(modelPath) 
                                                ? $"Untitled Model ({instances.Count + 1})" 
                                                : System.IO.Path.GetFileName(modelPath);
                                                
                                            // Skip if we've already found this model instance
                                            if (!string.IsNullOrEmpty(modelPath) && foundModelPaths.Contains(modelPath))
                                            {
                                                // This continue leaves the loop body from inside the
                                                // try, so the finally block still releases bindCtx
                                                // and the moniker.
                                                continue;
                                            }
                                            if (!string.IsNullOrEmpty(modelPath))
                                            {
                                                foundModelPaths.Add(modelPath);
                                            }
                                        }
                                        catch
                                        {
                                            // If the path read throws, modelPath stays empty and
                                            // the entry is still listed under a numbered
                                            // placeholder name, outside the duplicate check.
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
                            catch
                            {
                                // A busy or stale entry is passed over, and the walk goes on
                                // with the next.
                            }
                            finally
                            {
                                // Released on every iteration, whether the entry was kept, skipped
                                // or threw. The cOAPI object itself is not released, because the
                                // dropdown keeps it.
                                if (bindCtx != null)
                                    Marshal.ReleaseComObject(bindCtx);
                                Marshal.ReleaseComObject(moniker);
                            }
                        }

                        // The enumerator and the table are released after the walk. An exception
                        // outside the per-entry try jumps to the outer catch and skips these
                        // releases.
                        Marshal.ReleaseComObject(enumMoniker);
                    }

                    Marshal.ReleaseComObject(rot);
                }
                
                // If no instances found via ROT, try fallback
                if (instances.Count == 0)
                {
                    // Fallback: Try to get active ETABS instance
                    try
                    {
                        // Asks COM for the object registered as active under this ProgID. It
                        // throws when none is registered, and the catch below absorbs that.
                        cOAPI etabsObject = (cOAPI)Marshal.GetActiveObject("CSI.ETABS.API.ETABSObject");
                        cSapModel sapModel = etabsObject?.SapModel;
                        
                        if (sapModel != null)
                        {
                            string modelPath = string.Empty;
                            string modelName;
                            try
                            {
                                // Same path read as in the table walk, but the untitled name
                                // carries no number because this branch adds at most one entry.
                                modelPath = sapModel.GetModelFilename(true);
                                modelName = string.IsNullOrEmpty(modelPath) 
                                    ? "Untitled Model" 
                                    : System.IO.Path.GetFileName(modelPath);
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
                        // No active instance found
                    }
                }
            }
            catch
            {
                // Return the instances found so far
            }

            // Empty when neither lookup found a model with a non-null SapModel.
            return instances;
        }

        /// <summary>
        /// The failure paths of the Connect handlers do not call this, so btnCopy_Click repeats the
        /// same null test before doing anything.
        /// </summary>
        private void UpdateCopyButtonState()
        {
            btnCopy.Enabled = (sourceSapModel != null && destSapModel != null);
        }

        /// <summary>
        /// async void click handler. On the UI thread it confirms with the user, logs both file
        /// paths and warns when they match, then awaits a pool-thread task that deletes and copies.
        /// The outer catch sees only exceptions from the UI-thread part, because the task body
        /// catches its own and reports them through Invoke.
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

                // The user can cancel here; neither model has been changed yet.
                DialogResult result = MessageBox.Show(
                    "This will copy load cases from the source model to the destination model.\n\n" +
                    "Existing cases with the same name will be overwritten.\n\n" +
                    "Do you want to continue?",
                    "Confirm Copy Operation",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                    return;

                // The log is cleared only after confirmation, so a cancelled attempt keeps the
                // previous run's output.
                txtResults.Clear();
                LogMessage("=== Starting Copy Operation ===");
                
                // Verify we're using different models
                string sourceFile = string.Empty;
                string destFile = string.Empty;
                try
                {
                    // If either read throws, the log falls back to the dropdown names. The
                    // same-file test below needs both strings non-empty, so it is skipped when
                    // either read failed.
                    sourceFile = sourceSapModel.GetModelFilename(true);
                    destFile = destSapModel.GetModelFilename(true);
                    LogMessage($"Source Model File: {sourceFile}");
                    LogMessage($"Destination Model File: {destFile}");
                }
                catch
                {
                    // These use the dropdowns' current selections, which can differ from the
                    // connected models after a refresh.
                    LogMessage($"Source Model: {(cmbSourceModel.SelectedItem as ETABSInstanceInfo)?.ModelName}");
                    LogMessage($"Destination Model: {(cmbDestinationModel.SelectedItem as ETABSInstanceInfo)?.ModelName}");
                }
                
                // This is only a warning; once OK is pressed the copy carries on.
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
                
                // Shown before the await and closed by HideProgress on each exit of the task body:
                // the nothing-to-copy branch, success, or the catch.
                ShowProgress("Copying...", "Please wait while copying load cases...");

                // Run copy operation on background thread to keep UI responsive
                await Task.Run(() =>
                {
                    try
                    {
                        // Nothing is deleted unless the source list can be read and holds a case
                        // that the copy step will not filter out.
                        int sourceCount = 0;
                        string[] sourceNames = null;
                        // Uses the same filter as CopyLoadCases: a name holding (n/m) or starting
                        // with ~ is never copied. If every name is like that, the read fails, or
                        // the array is empty (All is true on no elements), the destination is left
                        // as it is. For example ["~A", "EQX (1/8)"] counts as nothing to copy,
                        // while adding "Dead" lets the delete go ahead.
                        if (sourceSapModel.LoadCases.GetNameList(ref sourceCount, ref sourceNames) != 0 || sourceNames == null ||
                            sourceNames.All(n => System.Text.RegularExpressions.Regex.IsMatch(n, @"\([0-9]+/[0-9]+\)") || n.StartsWith("~")))
                        {
                            // Invoke blocks the pool thread until the delegate has run on the UI
                            // thread, so the message box is dismissed before the task returns.
                            Invoke(new System.Action(() =>
                            {
                                HideProgress();
                                LogMessage("No load cases to copy in source model. Destination model left unchanged.");
                                MessageBox.Show("No load cases to copy were found in the source model.\n\nThe destination model was left unchanged.",
                                    "Nothing to Copy", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }));
                            return;
                        }
                        Invoke(new System.Action(() =>
                        {
                            LogMessage("--- Deleting Existing Load Cases ---");
                        }));
                        // Deletion comes before copying so each copied case is created fresh.
                        // DeleteAllLoadCases logs instead of throwing, so the copy step runs even
                        // when some deletions failed.
                        DeleteAllLoadCases();
                        Invoke(new System.Action(() =>
                        {
                            LogMessage("");
                        }));
                        Invoke(new System.Action(() =>
                        {
                            LogMessage("--- Copying Load Cases ---");
                        }));
                        // CopyLoadCases also catches and logs its own errors. The success box
                        // below therefore appears even when individual cases failed; the per-case
                        // outcome is in the log's summary line.
                        CopyLoadCases();

                        Invoke(new System.Action(() =>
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
                        // Reached by exceptions that escape the helpers or the source check, for
                        // instance a COM failure in the GetNameList call above.
                        Invoke(new System.Action(() =>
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
                // Also runs when the exception came before ShowProgress was called.
                HideProgress();
                MessageBox.Show($"Error: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes every case the destination lists, not only those about to be copied, so
        /// destination cases with no counterpart in the source are gone after a copy. Runs on the
        /// pool thread and posts its log lines through Invoke.
        /// </summary>
        private void DeleteAllLoadCases()
        {
            try
            {
                // Get count first, then delete a specific case
                int numberOfCases = 0;
                string[] caseNames = null;
                int retValue = destSapModel.LoadCases.GetNameList(ref numberOfCases, ref caseNames);

                // A failed list read, a null array or a zero count all log the "none found" line
                // and delete nothing.
                if (retValue == 0 && caseNames != null && numberOfCases > 0)
                {
                    Invoke(new System.Action(() => 
                        LogMessage($"Deleting {numberOfCases} existing load case(s) from destination model...")));

                    int deletedCount = 0;
                    // Each deletion is tried on its own; a failure code or exception skips only
                    // that name. With 5 listed and 1 refused, the log reads Deleting 5 and then
                    // Deleted 4.
                    foreach (string caseName in caseNames)
                    {
                        try
                        {
                            int deleteResult = destSapModel.LoadCases.Delete(caseName);
                            if (deleteResult == 0)
                                deletedCount++;
                        }
                        catch
                        {
                            // Ignore errors for individual deletions
                        }
                    }

                    Invoke(new System.Action(() => 
                        LogMessage($"Deleted {deletedCount} existing load case(s).")));
                }
                else
                {
                    Invoke(new System.Action(() => 
                        LogMessage("No existing load cases found in destination model.")));
                }
            }
            catch (Exception ex)
            {
                Invoke(new System.Action(() => 
                    LogMessage($"ERROR deleting load cases: {ex.Message}")));
            }
        }

        /// <summary>
        /// Reads the source list again, filters out (n/m) sub-cases and ~ cases, then reads each
        /// remaining name's type and calls the matching Copy helper. Each name that passes the
        /// filter is counted once, as copied, skipped (unhandled type) or error (nonzero return or
        /// exception). The three counts are logged at the end.
        /// </summary>
        private void CopyLoadCases()
        {
            try
            {
                int numberNames = 0;
                string[] caseNames = null;
                int retValue = sourceSapModel.LoadCases.GetNameList(ref numberNames, ref caseNames);

                // A nonzero return, a zero count or a null array all end the copy here with
                // nothing created. The copy button checks the list before deleting, so this
                // is reached only when the source changed in between.
                if (retValue != 0 || numberNames == 0 || caseNames == null)
                {
                    Invoke(new System.Action(() => 
                        LogMessage("No load cases found in source model.")));
                    return;
                }

                Invoke(new System.Action(() => 
                    LogMessage($"Found {numberNames} load case(s) in source model.")));
                
                // Log all load cases for debugging
                Invoke(new System.Action(() => 
                    LogMessage($"Load cases found in SOURCE: {string.Join(", ", caseNames)}")));

                // Filter out invalid cases and cases that shouldn't be copied
                List<string> casesToCopy = new List<string>();
                List<string> skippedCases = new List<string>();
                
                // The (n/m) test matches anywhere in the name: EQX (2/8) is skipped, while EQX (2)
                // and 2/8 are copied. The regex is tested first, so a name like ~A (1/2) is logged
                // as a sub-case.
                foreach (string caseName in caseNames)
                {
                    bool skip = false;
                    
                    // Skip auto-generated sub-cases like (1/8), (2/8)
                    if (System.Text.RegularExpressions.Regex.IsMatch(caseName, @"\([0-9]+/[0-9]+\)"))
                    {
                        skip = true;
                        skippedCases.Add(caseName + " (auto-generated sub-case)");
                    }
                    // Skip system-generated cases that start with ~
                    else if (caseName.StartsWith("~"))
                    {
                        skip = true;
                        skippedCases.Add(caseName + " (system case)");
                    }
                    
                    if (!skip)
                    {
                        casesToCopy.Add(caseName);
                    }
                }
                
                if (skippedCases.Count > 0)
                {
                    Invoke(new System.Action(() => 
                        LogMessage($"  ⚠ Skipping {skippedCases.Count} load case(s): {string.Join(", ", skippedCases)}")));
                }
                
                Invoke(new System.Action(() => 
                    LogMessage($"Load cases to copy: {string.Join(", ", casesToCopy)}")));

                int successCount = 0;
                int errorCount = 0;
                int skipCount = 0;

                foreach (string caseName in casesToCopy)
                {
                    try
                    {
                        int ret;
                        
                        // Get the load case type first
                        ETABSv1.eLoadCaseType loadCaseType = ETABSv1.eLoadCaseType.LinearStatic;
                        // loadCaseType starts as LinearStatic, so if the call leaves it unchanged
                        // the case goes to CopyStaticLinearCase. The call's return code and its
                        // second output are not read.
                        int dummy = 0;
                        sourceSapModel.LoadCases.GetTypeOAPI(caseName, ref loadCaseType, ref dummy);

                        // Copy based on type
                        switch (loadCaseType)
                        {
                            case ETABSv1.eLoadCaseType.LinearStatic:
                                ret = CopyStaticLinearCase(caseName);
                                break;
                            case ETABSv1.eLoadCaseType.NonlinearStatic:
                                ret = CopyStaticNonlinearCase(caseName);
                                break;
                            case ETABSv1.eLoadCaseType.Modal:
                                ret = CopyModalEigenCase(caseName);
                                break;
                            case ETABSv1.eLoadCaseType.ResponseSpectrum:
                                ret = CopyResponseSpectrumCase(caseName);
                                break;
                            // Any other type is counted as skipped. The continue jumps past the
                            // ret check below, so the case is not also counted as copied.
                            default:
                                Invoke(new System.Action(() => 
                                    LogMessage($"    Skipped: {caseName} ({loadCaseType}) not handled yet.")));
                                ret = 0;
                                skipCount++;
                                continue;
                        }

                        // ret is the helper's final API return code. 0 means success and any other
                        // value is logged as a number.
                        if (ret == 0)
                        {
                            successCount++;
                            Invoke(new System.Action(() => 
                                LogMessage($"  ✓ Copied: {caseName} ({loadCaseType})")));
                        }
                        else
                        {
                            errorCount++;
                            Invoke(new System.Action(() => 
                                LogMessage($"  ✗ Error copying {caseName}: Return code {ret}")));
                        }
                    }
                    catch (Exception ex)
                    {
                        errorCount++;
                        Invoke(new System.Action(() => 
                            LogMessage($"  ✗ Exception copying {caseName}: {ex.Message}")));
                    }
                }
                
                // With 10 names, of which 2 are filtered, 6 copied, 1 of an unhandled type and 1
                // failing, this reads 6 copied, 1 skipped, 1 errors. Filtered names are in none of
                // the three counts.
                Invoke(new System.Action(() => 
                    LogMessage($"Load Cases Summary: {successCount} copied, {skipCount} skipped, {errorCount} errors")));
            }
            catch (Exception ex)
            {
                Invoke(new System.Action(() => 
                    LogMessage($"ERROR in CopyLoadCases: {ex.Message}")));
            }
        }

        /// <summary>
        /// Removes any same-named destination case, creates it, copies the initial case when the
        /// source names one, then copies the load list. The result comes from SetCase if that
        /// fails. Otherwise it comes from GetLoads when the read fails or there are no loads, and
        /// from SetLoads when there are loads. So a case with zero loads returns 0, while a failed
        /// load read returns nonzero although the case now exists.
        /// </summary>
        private int CopyStaticLinearCase(string caseName)
        {
            // Check if case already exists and delete it first
            int numberNames = 0;
            string[] existingNames = null;
            // After DeleteAllLoadCases this normally finds nothing; it comes into play when a
            // delete there failed. Array.IndexOf matches names exactly, and the Delete result is
            // not checked.
            int retValue = destSapModel.LoadCases.GetNameList(ref numberNames, ref existingNames);
            if (retValue == 0 && existingNames != null)
            {
                if (Array.IndexOf(existingNames, caseName) >= 0)
                {
                    destSapModel.LoadCases.Delete(caseName);
                }
            }
            
            // Create the case in destination and copy properties
            int ret = destSapModel.LoadCases.StaticLinear.SetCase(caseName);
            if (ret != 0) return ret;

            // Copy initial case
            string initCase = string.Empty;
            // An empty initial case is not copied. SetInitialCase's return code is ignored, so a
            // failure there does not change the result.
            ret = sourceSapModel.LoadCases.StaticLinear.GetInitialCase(caseName, ref initCase);
            if (ret == 0 && !string.IsNullOrEmpty(initCase))
                destSapModel.LoadCases.StaticLinear.SetInitialCase(caseName, initCase);

            // Copy loads
            int numberLoads = 0;
            string[] loadNames = null;
            string[] loadTypes = null;
            double[] loadValues = null;

            // GetLoads fills the three arrays in parallel, one element per load, and they are
            // passed unchanged to SetLoads with the same count.
            ret = sourceSapModel.LoadCases.StaticLinear.GetLoads(caseName, ref numberLoads, ref loadNames, ref loadTypes, ref loadValues);
            if (ret == 0 && numberLoads > 0)
            {
                ret = destSapModel.LoadCases.StaticLinear.SetLoads(caseName, numberLoads, ref loadNames, ref loadTypes, ref loadValues);
            }

            return ret;
        }

        /// <summary>
        /// Same sequence and return rules as CopyStaticLinearCase, through the StaticNonlinear
        /// interface; only the initial case and the load list are carried over.
        /// </summary>
        private int CopyStaticNonlinearCase(string caseName)
        {
            // Check if case already exists and delete it first
            int numberNames = 0;
            string[] existingNames = null;
            int retValue = destSapModel.LoadCases.GetNameList(ref numberNames, ref existingNames);
            if (retValue == 0 && existingNames != null)
            {
                if (Array.IndexOf(existingNames, caseName) >= 0)
                {
                    destSapModel.LoadCases.Delete(caseName);
                }
            }
            
            int ret = destSapModel.LoadCases.StaticNonlinear.SetCase(caseName);
            if (ret != 0) return ret;

            // Similar to static linear
            string initCase = string.Empty;
            ret = sourceSapModel.LoadCases.StaticNonlinear.GetInitialCase(caseName, ref initCase);
            if (ret == 0 && !string.IsNullOrEmpty(initCase))
                destSapModel.LoadCases.StaticNonlinear.SetInitialCase(caseName, initCase);

            int numberLoads = 0;
            string[] loadNames = null;
            string[] loadTypes = null;
            double[] loadValues = null;

            ret = sourceSapModel.LoadCases.StaticNonlinear.GetLoads(caseName, ref numberLoads, ref loadNames, ref loadTypes, ref loadValues);
            if (ret == 0 && numberLoads > 0)
            {
                ret = destSapModel.LoadCases.StaticNonlinear.SetLoads(caseName, numberLoads, ref loadNames, ref loadTypes, ref loadValues);
            }

            return ret;
        }

        /// <summary>
        /// Creates a modal eigen case with the same name in the destination. No setting is read
        /// from the source model, so the result is SetCase's return code alone.
        /// </summary>
        private int CopyModalEigenCase(string caseName)
        {
            // Check if case already exists and delete it first
            int numberNames = 0;
            string[] existingNames = null;
            int retValue = destSapModel.LoadCases.GetNameList(ref numberNames, ref existingNames);
            if (retValue == 0 && existingNames != null)
            {
                if (Array.IndexOf(existingNames, caseName) >= 0)
                {
                    destSapModel.LoadCases.Delete(caseName);
                }
            }
            
            return destSapModel.LoadCases.ModalEigen.SetCase(caseName);
        }

        /// <summary>
        /// Creates a response spectrum case with the same name in the destination. Nothing is read
        /// from the source, so the result is SetCase's return code alone.
        /// </summary>
        private int CopyResponseSpectrumCase(string caseName)
        {
            // Check if case already exists and delete it first
            int numberNames = 0;
            string[] existingNames = null;
            int retValue = destSapModel.LoadCases.GetNameList(ref numberNames, ref existingNames);
            if (retValue == 0 && existingNames != null)
            {
                if (Array.IndexOf(existingNames, caseName) >= 0)
                {
                    destSapModel.LoadCases.Delete(caseName);
                }
            }
            
            return destSapModel.LoadCases.ResponseSpectrum.SetCase(caseName);
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it calls itself again through Invoke,
        /// which waits until the line is appended. On the UI thread it appends the line, moves the
        /// caret to the end and scrolls there.
        /// </summary>
        private void LogMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(() => LogMessage(message)));
            }
            else
            {
                txtResults.AppendText(message + Environment.NewLine);
                txtResults.SelectionStart = txtResults.Text.Length;
                txtResults.ScrollToCaret();
                // DoEvents processes pending window messages, so the text box repaints between
                // lines even while the UI thread is busy, as in the pre-copy steps. It also lets
                // other queued UI events run at this point.
                Application.DoEvents();
            }
        }
        
        /// <summary>
        /// Same Invoke pattern as LogMessage; the wait display itself is handed to WaitFormService
        /// with this form as owner.
        /// </summary>
        private void ShowProgress(string title, string message)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(() => ShowProgress(title, message)));
            }
            else
            {
                WaitFormService.Show(this, title, message);
            }
        }
        
        /// <summary>
        /// Called on each exit path of the copy; the Invoke branch lets the pool-thread code call
        /// it directly.
        /// </summary>
        private void HideProgress()
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(() => HideProgress()));
            }
            else
            {
                WaitFormService.Close();
            }
        }
        
        /// <summary>
        /// Repositions controls on every resize. It centres the overlay panel and the Copy button,
        /// with Math.Max keeping them at 0 or more when the client area is smaller, and widens each
        /// dropdown to end 10 pixels before its Refresh button.
        /// </summary>
        private void LoadCasesForm_Resize(object sender, EventArgs e)
        {
            // Center progress panel (overlay)
            pnlProgress.Location = new Point(
                Math.Max(0, (this.ClientSize.Width - pnlProgress.Width) / 2),
                Math.Max(0, (this.ClientSize.Height - pnlProgress.Height) / 2)
            );
            
            // Center copy button in its group box
            if (groupBoxCopy != null && btnCopy != null)
            {
                // Only X changes; Y keeps its designer value.
                btnCopy.Location = new Point(
                    Math.Max(0, (groupBoxCopy.ClientSize.Width - btnCopy.Width) / 2),
                    btnCopy.Location.Y
                );
            }
            
            // Stretch source combo box up to the Refresh button
            if (groupBoxSource != null && cmbSourceModel != null && btnRefreshSource != null && btnConnectSource != null)
            {
                int refreshLeft = btnRefreshSource.Left;
                int comboLeft = cmbSourceModel.Left;
                int gap = 10; // Gap between combo and refresh button
                int newComboWidth = refreshLeft - comboLeft - gap;
                // With Refresh at x=649 and the combo at x=125, the width becomes 649 - 125 - 10 =
                // 514. A result of 200 or less is not applied, so the combo keeps its previous
                // width.
                if (newComboWidth > 200) // Minimum width
                {
                    cmbSourceModel.Width = newComboWidth;
                }
            }
            
            // Stretch destination combo box up to the Refresh button
            if (groupBoxDestination != null && cmbDestinationModel != null && btnRefreshDestination != null && btnConnectDestination != null)
            {
                int refreshLeft = btnRefreshDestination.Left;
                int comboLeft = cmbDestinationModel.Left;
                int gap = 10; // Gap between combo and refresh button
                int newComboWidth = refreshLeft - comboLeft - gap;
                if (newComboWidth > 200) // Minimum width
                {
                    cmbDestinationModel.Width = newComboWidth;
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing. The COM objects in the
        /// connection fields are not released here.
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
        /// Lays out the source, destination, copy and results group boxes from top to bottom, plus
        /// the hidden pnlProgress overlay. The overlay is added to Controls first and so sits in
        /// front. Wires the Click handlers of all five buttons and the form's Resize handler.
        /// btnCopy starts disabled, and both dropdowns use DropDownList so only listed entries can
        /// be chosen.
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
            this.groupBoxResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnCopy.Text = "Copy Load Cases";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // groupBoxCopy
            // 
            this.groupBoxCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnRefreshDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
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
            this.cmbDestinationModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnConnectDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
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
            this.groupBoxDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnRefreshSource.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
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
            this.cmbSourceModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnConnectSource.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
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
            this.groupBoxSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            // LoadCasesForm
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
            this.Name = "LoadCasesForm";
            this.Text = "Load Cases";
            this.Resize += new System.EventHandler(this.LoadCasesForm_Resize);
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
    }
}
