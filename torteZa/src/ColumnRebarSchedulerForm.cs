/*
 * Attaches this window to a running ETABS instance over COM, reads the concrete column design
 * summary table into a grid, and rescales its values from metre units to millimetre units. At
 * construction, the button handlers are wired and the instance dropdown is filled from the Running
 * Object Table, with Marshal.GetActiveObject as the fallback. Connecting copies the chosen
 * instance into myETABSObject and mySapModel and sets isConnected, then checks for analysis tables
 * and may run the analysis. Extraction reads those three fields, so it only works after a
 * connection, and it enables the export and schedule buttons only once a table is bound.
 * Disconnecting releases both COM references and resets the buttons and grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using ClosedXML.Excel;
using ETABSv1;
using QuestPDF.Infrastructure;
using Image = QuestPDF.Infrastructure.Image;
using QuestPDF.Fluent;
using QuestPDF.Helpers;

namespace torteZa
{
    public partial class ColumnRebarSchedulerForm : Form
    {
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnExtractRebar;
        private System.Windows.Forms.Button btnExportData;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Label lblLog;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Button btnGenerateSchedule;
        private System.Windows.Forms.Button btnGenerateSelected;
        private System.Windows.Forms.Button btnUpdateSchedule;
        private System.Windows.Forms.Button btnExportToCAD;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblLongitudinalBars;
        private System.Windows.Forms.ComboBox cmbLongitudinalBars;
        private System.Windows.Forms.Label lblTieDiameter;
        private System.Windows.Forms.ComboBox cmbTieDiameter;
        private System.Windows.Forms.Label lblTieLegsMajor;
        private System.Windows.Forms.TextBox cmbTieLegsMajor;
        private System.Windows.Forms.Label lblTieLegsMinor;
        private System.Windows.Forms.TextBox cmbTieLegsMinor;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnRefreshInstances;
        private System.Windows.Forms.ComboBox cmbETABSInstances;
        private System.Windows.Forms.Label lblSelectModel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.DataGridView dataGridView1;

        /// <summary>
        /// Win32 entry point that returns the Running Object Table. The reserved argument must be
        /// 0, and the int result is an HRESULT where 0 means success, which is how
        /// GetRunningETABSInstances tests it.
        /// </summary>
        [DllImport("ole32.dll", EntryPoint = "GetRunningObjectTable")]
        private static extern int GetRunningObjectTable(int reserved, out IRunningObjectTable prot);

        /// <summary>
        /// Builds the bind context that IMoniker.GetDisplayName requires. GetRunningETABSInstances
        /// creates one per enumerated moniker and releases it in that iteration's finally block.
        /// </summary>
        [DllImport("ole32.dll", EntryPoint = "CreateBindCtx")]
        private static extern int CreateBindCtx(int reserved, out IBindCtx ppbc);

        /// <summary>
        /// The live COM connection shared by every handler. ConnectToETABS sets both fields
        /// together, DisconnectFromETABS releases and nulls them, and a null mySapModel blocks
        /// extraction.
        /// </summary>
        private cOAPI myETABSObject = null;
        private cSapModel mySapModel = null;
        /// <summary>
        /// Decides whether the connect button connects or disconnects. It is set true only after a
        /// model object has been obtained.
        /// </summary>
        private bool isConnected = false;

        // Rebar selection options
        private int selectedLongitudinalBarDiameter = 16;
        /// <summary>
        /// These start at 10 for the tie diameter and 2 legs in each direction, alongside the 16
        /// above for longitudinal bars.
        /// </summary>
        private int selectedTieBarDiameter = 10;
        private int selectedTieLegsMajor = 2;
        private int selectedTieLegsMinor = 2;

        // Tie spacing options for 2D schedule column heading
        private int[] tieSpacings = { 100, 150, 200, 250, 300 };

        /// <summary>
        /// Designer-owned container for components that need disposal.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the form. The order in the body is required because InitializeForm dereferences
        /// controls that exist only after InitializeComponent has run.
        /// </summary>
        public ColumnRebarSchedulerForm()
        {

            InitializeComponent();
            // Running this before InitializeComponent would throw a NullReferenceException on the
            // first control access.
            InitializeForm();
        }

        /// <summary>
        /// Subscribes each button handler exactly once. This runs only from the constructor, and
        /// calling it again would attach every handler a second time so each click fires twice.
        /// </summary>
        private void InitializeForm()
        {
            // Wire up event handlers
            this.btnConnect.Click += BtnConnect_Click;
            this.btnRefreshInstances.Click += BtnRefreshInstances_Click;
            this.btnExtractRebar.Click += BtnExtractRebar_Click;
            this.btnExportData.Click += BtnExportData_Click;
            this.btnGenerateSchedule.Click += BtnGenerateSchedule_Click;
            this.btnGenerateSelected.Click += BtnGenerateSelected_Click;
            this.btnUpdateSchedule.Click += BtnUpdateSchedule_Click;
            this.btnExportToCAD.Click += BtnExportToCAD_Click;
            // These runtime assignments override whatever text the designer gave the window and
            // the summary group box.
            this.Text = "ETABS Column Rebar Scheduler";
            this.groupBox5.Text = "Concrete Column Design Summary";
            lblStatus.Text = "Status: Not Connected";

            // Set default rebar selections
            cmbLongitudinalBars.SelectedIndex = 3;
            // Both default indices point into designer-supplied item lists. An index past the end
            // of either list throws ArgumentOutOfRangeException during construction.
            cmbTieDiameter.SelectedIndex = 1;

            lblStatus.ForeColor = System.Drawing.Color.Blue;

            // Initialize log
            ClearLog();
            // The log is cleared first, so the startup entry is the first line the user sees.
            LogMessage("Application started", false);

            // Initialize ETABS instances dropdown
            RefreshETABSInstances();
        }

        /// <summary>
        /// Table names to try, in order, when extracting the Concrete Column Design Summary.
        /// Covers ACI 318-19, 318-14, 318-22, and generic fallback.
        /// </summary>
        private string[] GetPreferredTableNames()
        {
            // Each call returns a new array, so a caller can change it without affecting later
            // calls. For each edition, the long "Design Output" title sits next to the short
            // title, and the two edition-free names come last.
            return new string[]
            {
                // ── ACI 318-19 ────────────────────────────────────────────────────────────────
                "Concrete Frame Design Output - Concrete Column Design Summary - ACI 318-19",
                "Concrete Column Design Summary - ACI 318-19",
                // ── ACI 318-14 fallback ───────────────────────────────────────────────────────
                "Concrete Frame Design Output - Concrete Column Design Summary - ACI 318-14",
                "Concrete Column Design Summary - ACI 318-14",
                // ── ACI 318-22 fallback ───────────────────────────────────────────────────────
                "Concrete Frame Design Output - Concrete Column Design Summary - ACI 318-22",
                "Concrete Column Design Summary - ACI 318-22",
                // ── Generic fallbacks ─────────────────────────────────────────────────────────
                "Concrete Frame Design Output - Concrete Column Design Summary",
                "Concrete Column Design Summary",
            };
        }

        /// <summary>
        /// Rebuilds the dropdown on demand. The previous choice is kept when a model with the same
        /// path is found again.
        /// </summary>
        private void BtnRefreshInstances_Click(object sender, EventArgs e)
        {
            RefreshETABSInstances();
        }

        /// <summary>
        /// Discovers all running ETABS instances using Running Object Table (ROT).
        /// This method finds all ETABS instances, not just the most recently opened one.
        /// </summary>
        private void RefreshETABSInstances()
        {
            // Any exception ends up in the catch, which only writes to debug output and the status
            // label.
            try
            {
                // Save current selection
                var currentSelection = cmbETABSInstances.SelectedItem as ETABSInstanceInfo;

                // Discover all running ETABS instances
                var instances = GetRunningETABSInstances();

                // Clear existing items
                cmbETABSInstances.Items.Clear();

                // With no instances found, a plain string placeholder is inserted. Because that
                // item is not an ETABSInstanceInfo, both the cast on the next refresh and the one
                // in ConnectToETABS yield null; connect is also disabled here.
                if (instances.Count == 0)
                {
                    cmbETABSInstances.Items.Add("No ETABS instances found");
                    cmbETABSInstances.SelectedIndex = 0;
                    cmbETABSInstances.Enabled = false;
                    btnConnect.Enabled = false;
                    lblStatus.Text = "Status: No ETABS instances found";
                    lblStatus.ForeColor = System.Drawing.Color.Orange;
                    return;
                }

                // Enable UI elements
                cmbETABSInstances.Enabled = true;
                // The dropdown and connect button are re-enabled because an earlier refresh that
                // found nothing may have disabled them.
                btnConnect.Enabled = true;

                // Add instances to dropdown
                foreach (var instance in instances)
                {
                    cmbETABSInstances.Items.Add(instance);
                }

                // Restore previous selection if it still exists
                if (currentSelection != null)
                {
                    // Selection is matched by ModelPath, not object identity, because every
                    // refresh creates new ETABSInstanceInfo entries. For example, if "C:\A.EDB"
                    // was selected and is now the third item, index 2 is chosen; if that model has
                    // closed, index 0 is chosen. Entries with an empty path all compare equal, so
                    // the first such entry wins.
                    int index = -1;
                    for (int i = 0; i < cmbETABSInstances.Items.Count; i++)
                    {
                        if (cmbETABSInstances.Items[i] is ETABSInstanceInfo inst &&
                            inst.ModelPath == currentSelection.ModelPath)
                        {
                            index = i;
                            break;
                        }
                    }

                    // A found match restores that item; otherwise the first item is picked so the
                    // dropdown never shows a blank selection.
                    if (index >= 0)
                    {
                        cmbETABSInstances.SelectedIndex = index;
                    }
                    else if (cmbETABSInstances.Items.Count > 0)
                    {
                        cmbETABSInstances.SelectedIndex = 0;
                    }
                }
                else if (cmbETABSInstances.Items.Count > 0)
                {
                    // Select first instance by default
                    cmbETABSInstances.SelectedIndex = 0;
                }

                // The count is the number of entries added after deduplication, not the number of
                // ROT registrations.
                lblStatus.Text = $"Status: {instances.Count} ETABS instance(s) found";
                lblStatus.ForeColor = System.Drawing.Color.Blue;
            }
            catch (Exception ex)
            {
                // Failures here go only to debug output and the status label, never to the
                // on-screen log.
                System.Diagnostics.Debug.WriteLine($"Error refreshing ETABS instances: {ex.Message}");
                lblStatus.Text = "Status: Error finding ETABS instances";
                lblStatus.ForeColor = System.Drawing.Color.Orange;
            }
        }

        /// <summary>
        /// Gets all running ETABS instances using Running Object Table (ROT).
        /// This method enumerates all COM objects registered in the ROT and filters for ETABS instances.
        /// </summary>
        private List<ETABSInstanceInfo> GetRunningETABSInstances()
        {
            // Collects one entry per open ETABS model. seenModelPaths drops a model that appears
            // under more than one ROT registration, but entries whose path is empty are never
            // deduplicated.
            var instances = new List<ETABSInstanceInfo>();
            var seenModelPaths = new HashSet<string>();

            try
            {
                // Step 1: Get the Running Object Table
                IRunningObjectTable rot = null;
                IEnumMoniker enumMoniker = null;

                // This inner try/finally releases the ROT and its enumerator on every exit path,
                // including the early returns to GetFallbackInstances.
                try
                {
                    int getROTResult = GetRunningObjectTable(0, out rot);
                    // A nonzero HRESULT or a null table means the ROT cannot be read, so discovery
                    // switches entirely to the single-instance fallback.
                    if (getROTResult != 0 || rot == null)
                    {
                        System.Diagnostics.Debug.WriteLine("Failed to get Running Object Table");
                        return GetFallbackInstances();
                    }

                    // Step 2: Enumerate all registered COM objects
                    rot.EnumRunning(out enumMoniker);
                    // Without an enumerator there is nothing to walk, and the fallback is used
                    // instead.
                    if (enumMoniker == null)
                    {
                        System.Diagnostics.Debug.WriteLine("Failed to enumerate ROT");
                        return GetFallbackInstances();
                    }

                    // Step 3: Iterate through each registered object
                    enumMoniker.Reset();
                    // A one-slot array fetches one moniker per call to Next. Passing IntPtr.Zero
                    // for the fetched count is allowed when only one element is requested. Next
                    // returns 0 while it delivers a moniker and a nonzero value at the end of the
                    // table, which ends the loop.
                    IMoniker[] moniker = new IMoniker[1];
                    IntPtr fetched = IntPtr.Zero;

                    while (enumMoniker.Next(1, moniker, fetched) == 0)
                    {
                        var currentMoniker = moniker[0];
                        // A null slot is skipped. The finally block still runs, but it has nothing
                        // to release.
                        if (currentMoniker == null) continue;

                        // Declared outside the try so the finally block can release it even when
                        // GetDisplayName throws.
                        IBindCtx bindCtx = null;
                        try
                        {
                            // Create bind context for GetDisplayName
                            CreateBindCtx(0, out bindCtx);
                            // A continue inside the try still runs the finally block, so the
                            // current moniker is released on this path too.
                            if (bindCtx == null) continue;

                            // Step 4: Get the display name of the COM object
                            currentMoniker.GetDisplayName(bindCtx, null, out string displayName);

                            // Step 5: Check if this is an ETABS instance
                            if (displayName != null && displayName.Contains("ETABS.API.ETABSObject"))
                            {
                                // The display name is tested as a substring, so any registration
                                // whose name contains the ETABS API class name qualifies. A
                                // failure to fetch or cast the object is logged and that entry is
                                // skipped.
                                try
                                {
                                    // Step 6: Get the COM object
                                    rot.GetObject(currentMoniker, out object obj);

                                    // GetObject can hand back null for a stale registration; such
                                    // entries add nothing to the list.
                                    if (obj != null)
                                    {
                                        // Step 7: Check if it's a valid ETABS object with a valid SapModel (model is open)
                                        var etabsObj = obj as cOAPI;
                                        // Only objects that cast to cOAPI and expose a non-null
                                        // SapModel are listed, so an ETABS process without an open
                                        // model contributes nothing.
                                        if (etabsObj != null && etabsObj.SapModel != null)
                                        {
                                            // Get model name
                                            string modelPath = "";
                                            // Every branch below replaces this default name,
                                            // either with the file name or with a numbered
                                            // placeholder.
                                            string modelName = "ETABS Model";

                                            try
                                            {
                                                // The returned path is both the deduplication key
                                                // and the source of the display name through
                                                // Path.GetFileName. A repeated path leaves through
                                                // the continue before anything is added.
                                                modelPath = etabsObj.SapModel.GetModelFilename(true);
                                                if (!string.IsNullOrEmpty(modelPath))
                                                {
                                                    // Skip duplicates
                                                    if (seenModelPaths.Contains(modelPath))
                                                        continue;

                                                    seenModelPaths.Add(modelPath);
                                                    modelName = Path.GetFileName(modelPath);
                                                }
                                                else
                                                {
                                                    // The number is the list size plus one at this
                                                    // moment. For example, if one named model is already
                                                    // listed, an untitled model becomes "Untitled Model
                                                    // (2)".
                                                    modelName = $"Untitled Model ({instances.Count + 1})";
                                                }
                                            }
                                            catch (Exception gnEx)
                                            {
                                                // If GetModelFilename fails, still add the instance with a generic name
                                                modelName = $"ETABS Model ({instances.Count + 1})";
                                            }

                                            // Add instance to list (even if model path is unavailable)
                                            instances.Add(new ETABSInstanceInfo
                                            {
                                                Instance = etabsObj,
                                                ModelName = modelName,
                                                ModelPath = modelPath
                                            });
                                        }
                                    }
                                }
                                catch (Exception objEx)
                                {
                                    // Failed to get COM object, skip it
                                    System.Diagnostics.Debug.WriteLine($"Error getting ETABS object: {objEx.Message}");
                                }
                            }
                        }
                        catch
                        {
                            // Failed to get display name, skip it
                            continue;
                        }
                        finally
                        {
                            // Release bind context
                            if (bindCtx != null)
                                Marshal.ReleaseComObject(bindCtx);

                            // Release moniker
                            if (currentMoniker != null)
                                Marshal.ReleaseComObject(currentMoniker);
                        }
                    }
                }
                finally
                {
                    // Release ROT objects
                    if (enumMoniker != null)
                        Marshal.ReleaseComObject(enumMoniker);
                    // The ROT is released last, after its enumerator.
                    if (rot != null)
                        Marshal.ReleaseComObject(rot);
                }

                // Step 8: If ROT enumeration found nothing, fall back to GetActiveObject
                // ROT enumeration is unreliable for finding ETABS instances in many cases
                if (instances.Count == 0)
                {
                    // This fallback runs only when ROT enumeration produced no entries. Its result
                    // has at most one element, so at most one instance is added here.
                    var fallbackInstances = GetFallbackInstances();
                    foreach (var fallback in fallbackInstances)
                    {
                        instances.Add(fallback);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the enumeration discards any partial list and returns
                // only the fallback result.
                System.Diagnostics.Debug.WriteLine($"Error enumerating ETABS instances: {ex.Message}");
                // Fall back to GetActiveObject method
                return GetFallbackInstances();
            }

            // The returned list may be empty, which RefreshETABSInstances handles as the "No ETABS
            // instances found" state.
            return instances;
        }

        /// <summary>
        /// Fallback method to get instances using GetActiveObject (for backward compatibility).
        /// </summary>
        private List<ETABSInstanceInfo> GetFallbackInstances()
        {
            // Returns zero or one entry, built from the object registered as active for the ETABS
            // API class.
            var instances = new List<ETABSInstanceInfo>();

            try
            {
                // This local variable shadows the field of the same name, so the fallback never
                // changes the connection state. GetActiveObject throws when nothing is registered
                // under that class name, and the outer catch turns that into an empty list.
                var myETABSObject = (cOAPI)Marshal.GetActiveObject("CSI.ETABS.API.ETABSObject");
                // As in the ROT path, an object without an open model is not listed.
                if (myETABSObject != null && myETABSObject.SapModel != null)
                {
                    string modelPath = "";
                    string modelName = "ETABS Model";

                    try
                    {
                        // The full path becomes ModelPath, which RefreshETABSInstances uses to
                        // restore the previous selection.
                        modelPath = myETABSObject.SapModel.GetModelFilename(true);
                        if (!string.IsNullOrEmpty(modelPath))
                        {
                            modelName = Path.GetFileName(modelPath);
                        }
                        else
                        {
                            // An empty path produces this name and leaves ModelPath empty.
                            modelName = "Untitled Model";
                        }
                    }
                    catch
                    {
                        // If the filename call throws, the instance is still listed with an empty
                        // ModelPath.
                        modelName = "ETABS Model (Active)";
                    }

                    instances.Add(new ETABSInstanceInfo
                    {
                        Instance = myETABSObject,
                        ModelName = modelName,
                        ModelPath = modelPath
                    });
                }
            }
            catch
            {
                // No fallback instance available
            }

            // An empty list here tells the caller that no ETABS instance could be reached by
            // either method.
            return instances;
        }

        /// <summary>
        /// Toggles the connection according to isConnected. Both called methods catch their own
        /// exceptions, so this handler's message box appears only for errors raised outside those
        /// blocks.
        /// </summary>
        private void BtnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!isConnected)
                {
                    ConnectToETABS();
                }
                else
                {
                    DisconnectFromETABS();
                }
            }
            catch (Exception ex)
            {
                // The failure is reported in both the status line and a dialog box.
                UpdateStatus($"Connection error: {ex.Message}");
                MessageBox.Show($"Error connecting to ETABS: {ex.Message}", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Connects in a fixed sequence: validate the dropdown choice, take its COM object and
        /// SapModel, read the file name, set the connected state, then check for analysis results
        /// and run the analysis if none are found. Each validation failure shows a dialog and
        /// returns with isConnected still false.
        /// </summary>
        private void ConnectToETABS()
        {
            try
            {
                // Check if user selected an ETABS instance from dropdown
                if (cmbETABSInstances.SelectedItem == null)
                {
                    // SelectedItem is null only when nothing is selected. The "No ETABS instances
                    // found" placeholder string passes this test and is rejected by the cast
                    // below.
                    MessageBox.Show("Please select an ETABS model from the dropdown first.\n\nIf no models are shown, click 'Refresh' or ensure ETABS is running.",
                        "No Model Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var selectedInstance = cmbETABSInstances.SelectedItem as ETABSInstanceInfo;
                // The as-cast yields null for the placeholder string, so selecting it lands in
                // this branch.
                if (selectedInstance == null || selectedInstance.Instance == null)
                {
                    MessageBox.Show("Invalid ETABS instance selected. Please click 'Refresh' and try again.",
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Use the selected instance
                myETABSObject = selectedInstance.Instance;

                if (myETABSObject == null)
                {
                    MessageBox.Show("Could not connect to ETABS. Please ensure ETABS is running with an open model.",
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The SapModel is read from the chosen instance and stored for every later API
                // call.
                mySapModel = myETABSObject.SapModel;

                if (mySapModel == null)
                {
                    MessageBox.Show("Could not get ETABS model. Please ensure a model is open in ETABS.",
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string modelPath = "";
                string modelName = "";
                // A failure to read the file name does not stop the connection; only the displayed
                // name falls back.
                try
                {
                    modelPath = mySapModel.GetModelFilename(true);
                    // For an unsaved model the path is empty, and Path.GetFileName of an empty
                    // string returns an empty string, so the status shows no name.
                    modelName = Path.GetFileName(modelPath);
                }
                catch (Exception ex)
                {
                    modelName = "Unknown Model";
                }

                // The connected state is set before the analysis check, so a failed or timed-out
                // analysis still leaves the form connected.
                isConnected = true;
                btnConnect.Text = "Disconnect from ETABS";
                UpdateStatus($"Status: Connected - {modelName}");
                lblStatus.ForeColor = System.Drawing.Color.Green;
                // Only extraction is enabled here; export and schedule buttons stay disabled until
                // a table has been bound.
                btnExtractRebar.Enabled = true;

                LogMessage($"Successfully connected to ETABS - Model: {modelName}", false);

                // Check if model has been analyzed
                LogMessage("Checking if model has been analyzed...", false);
                // Writes up to the first 20 table names before the result check, to show what the
                // API currently exposes.
                LogAvailableTables();
                // The check looks at table names only. If it throws or finds no matching table, it
                // returns false, which leads to a full analysis run.
                if (!HasAnyAnalysisResults())
                {
                    LogMessage("No analysis results found. Running analysis automatically...", false);

                    // RunAnalysis blocks the UI thread while it polls, for up to about 300
                    // seconds.
                    if (RunAnalysis())
                    {
                        LogMessage("Analysis completed successfully during connection.", false);
                        UpdateStatus($"Status: Connected & Analyzed - {modelName}");
                    }
                    else
                    {
                        LogMessage("Analysis failed during connection. You may need to run analysis manually.", true);
                        UpdateStatus($"Status: Connected (Analysis Failed) - {modelName}");
                    }
                }
                else
                {
                    LogMessage("Model already analyzed. Ready for extraction.", false);
                    UpdateStatus($"Status: Connected & Analyzed - {modelName}");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the label turns red. Fields already assigned before
                // the throw keep their values.
                LogMessage($"Error connecting to ETABS: {ex.Message}", true);
                lblStatus.Text = "Status: Connection Failed";
                lblStatus.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Releases the connection and returns every dependent control to its disconnected state.
        /// </summary>
        private void DisconnectFromETABS()
        {
            try
            {
                // COM objects are released only when one is held, but the UI below is reset in
                // either case.
                if (myETABSObject != null)
                {
                    if (mySapModel != null)
                    {
                        // The SapModel wrapper is released before the object that supplied it, and
                        // each field is nulled so later null checks see the disconnected state.
                        Marshal.ReleaseComObject(mySapModel);
                        mySapModel = null;
                    }
                    Marshal.ReleaseComObject(myETABSObject);
                    myETABSObject = null;
                    // The dropdown entries may hold the wrapper released above, so the list is
                    // rebuilt with fresh instances.
                    RefreshETABSInstances();
                }

                // The connect button switches back to its connect label and behaviour.
                isConnected = false;
                btnConnect.Text = "Connect to ETABS";
                UpdateStatus("Status: Not Connected");
                lblStatus.ForeColor = System.Drawing.Color.Blue;

                // Every action that needs a connection or an extracted table is disabled again.
                btnExtractRebar.Enabled = false;
                btnExportData.Enabled = false;
                btnGenerateSchedule.Enabled = false;
                btnGenerateSelected.Enabled = false;
                btnUpdateSchedule.Enabled = false;
                btnExportToCAD.Enabled = false;
                // Unbinding the grid removes data that came from the released model.
                dataGridView1.DataSource = null;
                LogMessage("Disconnected from ETABS.", false);
            }
            catch (Exception ex)
            {
                LogMessage($"Disconnect error: {ex.Message}", true);
            }
        }

        /// <summary>
        /// Gates extraction on the connection and on analysis results, running the analysis first
        /// if needed. When it cannot run, nothing is extracted.
        /// </summary>
        private void BtnExtractRebar_Click(object sender, EventArgs e)
        {
            try
            {
                // Both flags are checked because mySapModel can be null while isConnected is true
                // if an earlier step failed.
                if (!isConnected || mySapModel == null)
                {
                    LogMessage("Please connect to ETABS first.", true);
                    return;
                }

                LogMessage("Starting extraction of Concrete Column Design Summary...", false);

                // Check if analysis has been run by looking for available results
                if (!HasAnyAnalysisResults())
                {
                    // Same table-name test as at connect time, so a model analysed after
                    // connecting is not analysed again.
                    LogMessage("No analysis results found. Running analysis...", false);

                    // A false result, whether from a start error, a timeout or an exception, stops
                    // extraction before any table is read.
                    if (!RunAnalysis())
                    {
                        LogMessage("Failed to run analysis. Please run analysis manually in ETABS.", true);
                        return;
                    }

                    LogMessage("Analysis completed successfully.", false);
                }
                else
                {
                    // Existing results skip the analysis run and go straight to the table read.
                    LogMessage("Analysis results already exist. Proceeding with extraction...", false);
                }

                // All table work happens in the read-only method, reached through this wrapper.
                ExtractConcreteColumnDesignSummary();
            }
            catch (Exception ex)
            {
                LogMessage($"Extraction error: {ex.Message}", true);
            }
        }

        /// <summary>
        /// Extraction pipeline: ensure design results exist or try to start the design, resolve the
        /// summary table key, read it with its units, convert metre-based columns, bind the grid,
        /// label headers with units and enable the export buttons. A missing key or an unreadable
        /// table logs guidance and returns with the buttons unchanged.
        /// </summary>
        private void ExtractConcreteColumnDesignSummary_ReadOnly()
        {
            // Guards against being called without a model, because every step below uses
            // mySapModel.
            if (mySapModel == null)
            {
                LogMessage("SapModel is null. Connect to ETABS first.", true);
                return;
            }

            // Check if concrete design results exist, and if not, run concrete design
            LogMessage("Checking for concrete design results...", false);
            // When the design check reports no results, the design is started once, and the method
            // then goes on to the table lookup whatever the outcome.
            if (!HasConcreteDesignResults())
            {
                LogMessage("No concrete design results found. Attempting to run concrete design...", false);

                try
                {
                    // Try to start concrete design
                    int designStartRet = mySapModel.DesignConcrete.StartDesign();

                    // As elsewhere in this file, a return code of 0 counts as success. The wait
                    // that follows is a fixed 2 seconds with no completion check, and the UI
                    // thread is blocked during it.
                    if (designStartRet == 0)
                    {
                        LogMessage("Concrete design started successfully. Waiting for completion...", false);
                        System.Threading.Thread.Sleep(2000);
                        // Processes window messages queued during the sleep, so the log lines
                        // above are painted.
                        Application.DoEvents();
                    }
                    else
                    {
                        // A nonzero code is logged but does not stop the method; the table lookup
                        // still runs.
                        LogMessage($"Design start returned code: {designStartRet}. Design may need to be run manually in ETABS.", true);
                    }
                }
                catch (Exception designEx)
                {
                    // A thrown design call is handled the same way as a nonzero code.
                    LogMessage($"Could not start design automatically: {designEx.Message}. Please run design manually in ETABS.", true);
                }
            }
            else
            {
                LogMessage("Concrete design results already exist.", false);
            }

            LogMessage("Searching for Concrete Column Design Summary table...", false);
            // A blank or whitespace key means the summary table was not found, which the next
            // check handles by returning early.
            string tableKey = ResolveConcreteColumnSummaryTableKey_STRICT();

            if (string.IsNullOrWhiteSpace(tableKey))
            {
                // The preview passed 80 as its argument and is logged in the guidance below, so
                // the user can see which concrete and design tables the API does expose.
                string preview = DumpConcreteDesignTablesPreview(80);
                LogMessage("No 'Concrete Column Design Summary' table is exposed by ETABS right now.", true);
                LogMessage("What to check (without re-running design from code):", true);
                LogMessage(" • Open this model in ETABS and confirm: Design ▶ Concrete Frame Design ▶ Start Design/Check was run in THIS session." , true);
                LogMessage(" • Confirm the design code is concrete (e.g., ACI 318-19) and members are concrete frames.", true);
                LogMessage("Concrete/Design tables currently visible to the API:", true);
                LogMessage(preview, true);
                return;
            }

            LogMessage($"Found table: '{tableKey}'", false);
            LogMessage("Reading table data...", false);
            
            // Read with unit information
            string[] unitArray = null;
            // A null DataTable means the read failed. unitArray may come back null or with a
            // length different from the column count, and the conversion below chooses its
            // strategy from that.
            var dataTable = ReadDesignTable(tableKey, out unitArray);
            
            // Guidance is logged and the method returns, so the grid and buttons keep their
            // earlier state.
            if (dataTable == null)
            {
                string preview = DumpConcreteDesignTablesPreview(80);
                LogMessage($"'{tableKey}' returned no field names after trying all methods.", true);
                LogMessage("This is a known ETABS API issue where field keys are not properly returned.", true);
                LogMessage("", true);
                LogMessage("REQUIRED ACTION - Open the table in ETABS:", true);
                LogMessage(" 1. In ETABS, go to: Design → Concrete Frame Design → Display Design Info", true);
                LogMessage(" 2. Select the table: 'Concrete Column Design Summary'", true);
                LogMessage(" 3. Click 'OK' to view the table (this forces ETABS to load it)", true);
                LogMessage(" 4. Close the table viewer", true);
                LogMessage(" 5. Come back to this application and click 'Extract' again", true);
                LogMessage("", true);
                LogMessage("Alternative solutions:", true);
                LogMessage(" • Export from ETABS: File → Print Tables → Database Tables", true);
                LogMessage(" • Update ETABS to the latest version", true);
                LogMessage(" • In ETABS, click 'Start Design/Check' again to refresh tables", true);
                LogMessage("", true);
                LogMessage($"Technical details: Table exists but field keys could not be retrieved", true);
                return;
            }

            // Row and column counts are logged before conversion.
            LogMessage($"Table contains {dataTable.Rows.Count} records with {dataTable.Columns.Count} fields", false);

            // Apply unit conversions if unit information is available, otherwise use column name detection
            if (unitArray != null && unitArray.Length == dataTable.Columns.Count)
            {
                LogMessage("Converting units to practical engineering values (using unit array)...", false);
                // Counts converted columns, not cells.
                int conversionCount = 0;

                // Columns are matched by position, so unitArray[i] describes dataTable.Columns[i].
                for (int i = 0; i < dataTable.Columns.Count; i++)
                {
                    // The entry is overwritten after each conversion, so the header labels applied
                    // later show the new unit.
                    string units = unitArray[i];
                    string columnName = dataTable.Columns[i].ColumnName;

                    // A blank unit string leaves the column unconverted and unlabelled.
                    if (!string.IsNullOrWhiteSpace(units))
                    {
                        // Rebar areas: m²/m to mm²/m (multiply by 1,000,000)
                        if ((columnName.IndexOf("VMajRebar", StringComparison.OrdinalIgnoreCase) >= 0 ||
                            columnName.IndexOf("VMinRebar", StringComparison.OrdinalIgnoreCase) >= 0 ||
                            columnName.IndexOf("VRebar", StringComparison.OrdinalIgnoreCase) >= 0) &&
                            units.IndexOf("mm", StringComparison.OrdinalIgnoreCase) < 0)
                        {
                            // The rebar name test comes before the unit tests, so these columns
                            // are scaled by 1,000,000 unless their unit string is already
                            // millimetre-based. Columns with a blank unit string are never touched
                            // in this branch.
                            LogMessage($"  Converting {columnName}: {units} → mm²/m (×1,000,000)", false);
                            ConvertColumnUnits(dataTable, i, 1000000.0);
                            unitArray[i] = "mm²/m"; // Update unit display
                            conversionCount++;
                        }
                        // Steel areas: m² to mm²
                        else if (units.Equals("m2", StringComparison.OrdinalIgnoreCase) ||
                                 units.Equals("m^2", StringComparison.OrdinalIgnoreCase) ||
                                 units.Equals("m²", StringComparison.OrdinalIgnoreCase))
                        {
                            LogMessage($"  Converting {columnName}: {units} → mm² (×1,000,000)", false);
                            ConvertColumnUnits(dataTable, i, 1000000.0);
                            unitArray[i] = "mm²"; // Update unit display
                            conversionCount++;
                        }
                        // Length: m to mm
                        else if (units.Equals("m", StringComparison.OrdinalIgnoreCase))
                        {
                            LogMessage($"  Converting {columnName}: {units} → mm (×1,000)", false);
                            ConvertColumnUnits(dataTable, i, 1000.0);
                            unitArray[i] = "mm"; // Update unit display
                            conversionCount++;
                        }
                    }
                }

                LogMessage($"Unit conversions complete: {conversionCount} columns converted", false);
            }
            else
            {
                // Used when units are missing or their count does not match the columns;
                // conversion is then decided from column names alone.
                LogMessage("Units not available - detecting reinforcement columns by name...", false);

                int conversionCount = 0;

                // A blank array is allocated so converted columns can carry a unit label. Columns
                // that match no rule keep a null entry and get no label.
                if (unitArray == null)
                {
                    unitArray = new string[dataTable.Columns.Count];
                }

                for (int i = 0; i < dataTable.Columns.Count; i++)
                {
                    string columnName = dataTable.Columns[i].ColumnName;

                    // Column rebar areas (VMajRebar, VMinRebar, VRebar): m²/m to mm²/m (multiply by 1,000,000)
                    if (columnName.IndexOf("VMajRebar", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        columnName.IndexOf("VMinRebar", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        columnName.IndexOf("VRebar", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        columnName.Equals("VMajRebar", StringComparison.OrdinalIgnoreCase) ||
                        columnName.Equals("VMinRebar", StringComparison.OrdinalIgnoreCase))
                    {
                        LogMessage($"  Converting {columnName}: m²/m → mm²/m (×1,000,000) [by name detection]", false);
                        ConvertColumnUnits(dataTable, i, 1000000.0);
                        unitArray[i] = "mm²/m"; // Update unit display
                        conversionCount++;
                    }
                    // Steel areas: m² to mm² (multiply by 1,000,000)
                    else if (columnName.IndexOf("As", StringComparison.OrdinalIgnoreCase) >= 0 ||
                             columnName.IndexOf("Steel", StringComparison.OrdinalIgnoreCase) >= 0 ||
                             columnName.Equals("AsMin", StringComparison.OrdinalIgnoreCase) ||
                             columnName.IndexOf("BarAs", StringComparison.OrdinalIgnoreCase) >= 0 ||
                             columnName.IndexOf("CornerBarAs", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        LogMessage($"  Converting {columnName}: m² → mm² (×1,000,000) [by name detection]", false);
                        ConvertColumnUnits(dataTable, i, 1000000.0);
                        unitArray[i] = "mm²"; // Update unit display
                        conversionCount++;
                    }
                    // Length: m to mm (multiply by 1,000)
                    else if (columnName.Equals("Station", StringComparison.OrdinalIgnoreCase) ||
                             columnName.IndexOf("Length", StringComparison.OrdinalIgnoreCase) >= 0 &&
                             columnName.IndexOf("Unit", StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        LogMessage($"  Converting {columnName}: m → mm (×1,000) [by name detection]", false);
                        ConvertColumnUnits(dataTable, i, 1000.0);
                        unitArray[i] = "mm"; // Update unit display
                        conversionCount++;
                    }
                }

                // Summarises this path separately so the log shows which detection method was
                // used.
                LogMessage($"Unit conversions complete: {conversionCount} columns converted (by name detection)", false);
            }

            // Clearing columns before rebinding removes columns generated for an earlier table, so
            // the grid regenerates one column per DataTable column in the same order.
            dataGridView1.Columns.Clear();
            dataGridView1.DataSource = dataTable;

            // Standardize alignment
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // Centres every generated column. The index-based header labelling below relies on
            // grid column i matching table column i.
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            // Apply unit labels to column headers if available
            if (unitArray != null && unitArray.Length >= dataTable.Columns.Count)
            {
                // Headers are labelled by index, and the >= test above lets a longer unit array be
                // used as well.
                LogMessage("Applying unit labels to column headers...", false);
                for (int i = 0; i < dataTable.Columns.Count; i++)
                {
                    string units = unitArray[i];
                    string columnName = dataTable.Columns[i].ColumnName;

                    if (!string.IsNullOrWhiteSpace(units))
                    {
                        // Only HeaderText changes, for example to "Station [mm]", so the bound
                        // column name stays intact.
                        dataGridView1.Columns[i].HeaderText = $"{columnName} [{units}]";
                    }
                }
            }
            else if (unitArray == null)
            {
                LogMessage("Units not available (using extended API overload)", false);
            }

            // Resets the group box caption in case other code has changed it.
            groupBox5.Text = "Concrete Column Design Summary";
            // Once a table is bound, the export, schedule and CAD buttons are enabled, while the
            // update button is left disabled.
            btnExportData.Enabled = true;
            btnGenerateSchedule.Enabled = true;
            btnGenerateSelected.Enabled = true;
            btnUpdateSchedule.Enabled = false;
            btnExportToCAD.Enabled = true;

            // The same summary goes to both the status line and the log.
            string result = $"Extracted {dataTable.Rows.Count} rows from '{tableKey}'";
            UpdateStatus(result);
            LogMessage($"Extraction complete: {result}", false);
        }

        /// <summary>
        /// Entry point called by the extract button; it simply forwards to the read-only pipeline.
        /// </summary>
        private void ExtractConcreteColumnDesignSummary()
        {
            // Use the new read-only method
            ExtractConcreteColumnDesignSummary_ReadOnly();
        }

        /// <summary>
        /// Check if analysis has been run and results are available
        /// </summary>
        private bool CheckIfAnalysisRun()
        {
            // Decides whether results exist by asking for base reactions one load case at a time.
            // A failed case list, an empty case list, no reactions or any exception all give
            // false.
            try
            {
                // Try to get the load case names - if there are none, no analysis can have run
                int NumberResults = 0;
                string[] LoadCases = null;
                // A nonzero return or zero cases ends the check at once, since there is nothing to
                // query.
                int ret = mySapModel.LoadCases.GetNameList(ref NumberResults, ref LoadCases);

                if (ret != 0 || NumberResults == 0)
                {
                    return false; // No load cases, definitely no analysis
                }

                // Check if any load case has results by trying to get base reactions for each load case
                for (int i = 0; i < NumberResults; i++)
                {
                    // The API fills these ref arrays and scalars. They are reset on each pass, so
                    // one case's output is never read as another's.
                    int NumberResultsLC = 0;
                    string[] LCName = null;
                    string[] StepType = null;
                    double[] StepNum = null;
                    double[] FX = null;
                    double[] FY = null;
                    double[] FZ = null;
                    double[] MX = null;
                    double[] MY = null;
                    double[] MZ = null;
                    double GX = 0;
                    double GY = 0;
                    double GZ = 0;

                    // Deselecting first matters: without it, cases selected earlier stay selected,
                    // and BaseReact would report rows for more than the current case.
                    ret = mySapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                    ret = mySapModel.Results.Setup.SetCaseSelectedForOutput(LoadCases[i]);

                    // A nonzero return is treated the same as an empty result for this case, and
                    // the loop moves on.
                    ret = mySapModel.Results.BaseReact(ref NumberResultsLC, ref LCName, ref StepType, ref StepNum,
                                                      ref FX, ref FY, ref FZ, ref MX, ref MY, ref MZ, ref GX, ref GY, ref GZ);

                    // The first case with at least one reaction row settles the answer, so the
                    // remaining cases are not queried.
                    if (ret == 0 && NumberResultsLC > 0)
                    {
                        return true; // Found results, analysis has been run
                    }
                }

                return false; // No results found in any load case
            }
            catch
            {
                // Any API exception is taken to mean no analysis.
                return false; // Error checking, assume no analysis
            }
        }

        /// <summary>
        /// Log all available database tables for debugging purposes.
        /// </summary>
        private void LogAvailableTables()
        {
            // Purely diagnostic; a failure is logged as a normal message and never stops the
            // caller.
            try
            {
                int NumberTables = 0;
                string[] TableKey = null;
                string[] TableName = null;
                int[] ImportType = null;

                // Fills parallel arrays in which index i of TableKey, TableName and ImportType
                // describe the same table.
                int ret = mySapModel.DatabaseTables.GetAvailableTables(ref NumberTables, ref TableKey, ref TableName, ref ImportType);

                // A bad return code, a zero count or a null array logs one line and exits, so the
                // indexing below never touches a null array.
                if (ret != 0 || NumberTables == 0 || TableName == null || TableKey == null)
                {
                    LogMessage("No tables available or error retrieving tables", false);
                    return;
                }

                LogMessage($"Available tables ({NumberTables} total):", false);
                // Output is capped at 20 entries. For example, with 57 tables, entries 0 to 19 are
                // logged, followed by "... and 37 more tables".
                for (int i = 0; i < Math.Min(NumberTables, 20); i++) // Log first 20 tables
                {
                    // A null name or key is printed as empty text instead of throwing.
                    string name = TableName[i] ?? "";
                    string key = TableKey[i] ?? "";
                    LogMessage($"  [{i}] {name} (Key: {key})", false);
                }

                if (NumberTables > 20)
                {
                    LogMessage($"  ... and {NumberTables - 20} more tables", false);
                }
            }
            catch (Exception ex)
            {
                LogMessage($"Error logging available tables: {ex.Message}", false);
            }
        }

        /// <summary>
        /// Check if ANY analysis results exist (more lenient check)
        /// </summary>
        private bool HasAnyAnalysisResults()
        {
            // Scans the available database tables and returns true on the first whose name or key
            // contains one of the listed phrases. Callers run the analysis whenever this returns
            // false.
            try
            {
                int NumberTables = 0;
                string[] TableKey = null;
                string[] TableName = null;
                int[] ImportType = null;

                // This is the same query LogAvailableTables makes, run again here.
                int ret = mySapModel.DatabaseTables.GetAvailableTables(ref NumberTables, ref TableKey, ref TableName, ref ImportType);
                // Any failure to list tables counts as "not analysed", which leads callers to
                // start the analysis.
                if (ret != 0 || NumberTables == 0 || TableName == null || TableKey == null) return false;

                // Any table that looks like an analysis result counts
                for (int i = 0; i < NumberTables; i++)
                {
                    var name = TableName[i] ?? "";
                    var key = TableKey[i] ?? "";

                    // Names are checked against eleven phrases and keys against only the first
                    // three, all as case-insensitive substrings. The matching table is logged
                    // before returning.
                    if (name.IndexOf("Analysis Results", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        name.IndexOf("Modal Results", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        name.IndexOf("Story Response", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        // Additional structural analysis results
                        name.IndexOf("Base Reactions", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        name.IndexOf("Joint Reactions", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        name.IndexOf("Frame Forces", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        name.IndexOf("Frame Moments", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        name.IndexOf("Frame Stresses", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        name.IndexOf("Shell Forces", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        name.IndexOf("Shell Stresses", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        name.IndexOf("Solid Stresses", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        // Check keys as well
                        key.IndexOf("Analysis Results", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        key.IndexOf("Modal Results", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        key.IndexOf("Story Response", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        LogMessage($"Found analysis result table: {name} (Key: {key})", false);
                        return true;
                    }
                }

                // This is reached only after every table has been checked without a match.
                LogMessage("No analysis result tables found - model has not been analyzed", false);
                return false;
            }
            catch (Exception ex)
            {
                // An exception counts as no results, so callers go on to run the analysis.
                LogMessage($"Error checking analysis results: {ex.Message}", false);
                return false;
            }
        }

        /// <summary>
        /// Run ETABS analysis and wait for completion
        /// </summary>
        private bool RunAnalysis()
        {
            // Starts the analysis, then polls every 2 seconds for up to 300 seconds. It returns
            // true on the first poll that reports completion, and false on a start error, a
            // timeout or an exception.
            try
            {
                LogMessage("Starting ETABS analysis...", false);

                int analysisReturn;

                // --- 1) RUN STRUCTURAL ANALYSIS FIRST ---
                analysisReturn = mySapModel.Analyze.RunAnalysis();

                // 0 means the analysis started; any other code is logged and returns false at
                // once.
                if (analysisReturn == 0)
                {
                    LogMessage("Analysis started successfully. Waiting for completion...", false);

                    // Wait for analysis to complete
                    int maxWaitTime = 300; // 5 minutes max wait time
                    // 300 divided by 2 allows at most 150 polls before the timeout.
                    int checkInterval = 2; // Check every 2 seconds
                    int waitTime = 0;

                    // The sleep comes before the first check, so the earliest possible success is
                    // after 2 seconds, and the UI thread is blocked throughout except at the
                    // DoEvents call.
                    while (waitTime < maxWaitTime)
                    {
                        // Thread.Sleep blocks the UI thread for each interval; window messages are
                        // processed only by the DoEvents call at the end of each loop pass.
                        System.Threading.Thread.Sleep(checkInterval * 1000);
                        waitTime += checkInterval;

                        // Check if analysis is complete by trying to access a simple function
                        bool analysisComplete = IsAnalysisRunning() == false;

                        // Completion is judged entirely by IsAnalysisRunning, which checks only
                        // the model file name.
                        if (analysisComplete)
                        {
                            LogMessage("Analysis completed successfully.", false);
                            return true;
                        }

                        // Progress is logged when the elapsed time is a multiple of 10, that is
                        // after every fifth poll at 10, 20, 30 seconds and so on.
                        if (waitTime % 10 == 0) // Log progress every 10 seconds
                        {
                            LogMessage($"Analysis in progress... ({waitTime}s elapsed)", false);
                        }

                        // Allow UI to update
                        Application.DoEvents();
                    }

                    // After 300 seconds without a completion signal, the method gives up and
                    // returns false, and ETABS is left as it is.
                    LogMessage("Analysis timeout - analysis may still be running in ETABS.", true);
                    return false;
                }
                else
                {
                    // The ETABS return code is logged for diagnosis.
                    LogMessage($"Failed to start analysis. Error code: {analysisReturn}", true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the API or the wait loop give false, which the callers report as
                // a failed analysis.
                LogMessage($"Error running analysis: {ex.Message}", true);
                return false;
            }
        }

        /// <summary>
        /// Check if analysis is still running
        /// </summary>
        private bool IsAnalysisRunning()
        {
            // Reports "running" when the file name comes back empty or the call throws. Because an
            // unsaved model returns an empty name, the wait loop in RunAnalysis then continues
            // until its 300-second limit.
            try
            {
                // Try to access a simple function that would work if analysis is complete
                string modelPath = mySapModel.GetModelFilename(true);
                // A non-empty path is the only case that reports the analysis as finished.
                return string.IsNullOrEmpty(modelPath) ? true : false;
            }
            catch
            {
                // A thrown exception keeps the caller polling until the next interval or the
                // timeout.
                return true; // Assume still running if we can't access basic functions
            }
        }
    }
}
