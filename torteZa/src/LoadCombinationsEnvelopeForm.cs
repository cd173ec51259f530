/*
 * Lets the user pick a running ETABS instance, connect to its model, import the model's load
 * combination names, and build an envelope combination from a chosen subset. Running instances are
 * found by walking the COM Running Object Table. If that finds nothing or fails, the code falls
 * back to the single active ETABS object. The sapModel field is the shared connection state: every
 * ETABS call reads it, only ConnectToEtabs sets it, and EnsureConnected connects silently when it
 * is null. Names move between the available and selected list boxes, and the selected list becomes
 * the envelope's members when the envelope is created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ETABSv1;
using System.IO;
using System.Runtime.InteropServices.ComTypes;

namespace torteZa
{
    public partial class LoadCombinationsEnvelopeForm : Form
    {
        /// <summary>
        /// Passed as the combination type to RespCombo.Add when the envelope is created.
        /// </summary>
        private const int EnvelopeComboType = 1;

        /// <summary>
        /// Both fields are set together in ConnectToEtabs and are nulled together on any connection
        /// failure, so a non-null sapModel is the single test for being connected.
        /// </summary>
        private cOAPI etabsObject;
        private cSapModel sapModel;

        /// <summary>
        /// Instance discovery is deferred to the Load event, so the combo box is filled when the
        /// form is shown rather than during construction.
        /// </summary>
        public LoadCombinationsEnvelopeForm()
        {
            InitializeComponent();
            ConfigureLayout();
            Load += LoadCombinationsEnvelopeForm_Load;
        }

        /// <summary>
        /// Replaces the row and column styles set from resources in InitializeComponent. The header
        /// and footer rows size to content and the middle row takes the rest. In the middle row,
        /// the two lists share the width 45/45 around the auto-sized add/remove button column. In
        /// the footer, the name box stretches between the label and the buttons.
        /// </summary>
        private void ConfigureLayout()
        {
            tableLayoutMain.ColumnStyles.Clear();
            tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutMain.RowStyles.Clear();
            tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            tableLayoutContent.ColumnStyles.Clear();
            tableLayoutContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45f));
            tableLayoutContent.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45f));
            tableLayoutContent.RowStyles.Clear();
            tableLayoutContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));

            tableLayoutFooter.ColumnStyles.Clear();
            tableLayoutFooter.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutFooter.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutFooter.RowStyles.Clear();
            tableLayoutFooter.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        }

        private void LoadCombinationsEnvelopeForm_Load(object sender, EventArgs e)
        {
            listAvailableCombinations.SelectionMode = SelectionMode.MultiExtended;
            listSelectedCombinations.SelectionMode = SelectionMode.MultiExtended;
            // The combo box must be populated before Connect, Import or Create can find a selected
            // instance.
            RefreshEtabsInstances();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // When no instances were found, the combo box holds a plain string placeholder, so
            // this type test fails and the warning is shown instead of connecting.
            if (cmbEtabsModel.SelectedItem is ETABSInstanceInfo selectedInfo)
            {
                ConnectToEtabs(selectedInfo, true);
            }
            else
            {
                MessageBox.Show("Please select an ETABS model from the list.", "No Model Selected",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Captured before EnsureConnected so the code can tell whether that call made a new
            // connection and report it.
            bool wasDisconnected = (sapModel == null);

            // Ensure we are connected before continuing
            if (!EnsureConnected())
            {
                MessageBox.Show("Unable to connect to ETABS. Please ensure ETABS is running and try again.",
                    "Connection Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (wasDisconnected && sapModel != null)
            {
                MessageBox.Show("Successfully reconnected to ETABS.", "Connected", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            ImportCombinations();
        }

        private void btnRefreshModels_Click(object sender, EventArgs e)
        {
            RefreshEtabsInstances();
        }

        /// <summary>
        /// Items move rather than copy, so a name sits in only one of the two lists.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            MoveSelectedItems(listAvailableCombinations, listSelectedCombinations);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            MoveSelectedItems(listSelectedCombinations, listAvailableCombinations);
        }

        /// <summary>
        /// Empties both lists and the name but leaves the ETABS connection in place, so Import can
        /// repopulate without reconnecting.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Clear all selections and start over?", "Confirm Clear",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            listAvailableCombinations.Items.Clear();
            listSelectedCombinations.Items.Clear();
            txtEnvelopeName.Clear();
            UpdateStatus("Selections cleared", Color.DarkOrange);
        }

        /// <summary>
        /// Checks run in order: connection, non-blank trimmed name, at least one selected
        /// combination. Only then is the model touched.
        /// </summary>
        private void btnCreateEnvelope_Click(object sender, EventArgs e)
        {
            if (!EnsureConnected())
            {
                MessageBox.Show("Unable to connect to ETABS. Please ensure ETABS is running and try again.",
                    "Connection Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string envelopeName = txtEnvelopeName.Text.Trim();
            if (string.IsNullOrEmpty(envelopeName))
            {
                MessageBox.Show("Please provide a name for the new envelope combination.", "Envelope Name Required",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtEnvelopeName.Focus();
                return;
            }

            if (listSelectedCombinations.Items.Count == 0)
            {
                MessageBox.Show("Please select at least one load combination to include in the envelope.",
                    "No Combinations Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // Check if combination with this name already exists
                if (CombinationExists(envelopeName))
                {
                    DialogResult result = MessageBox.Show(
                        $"The load combination \"{envelopeName}\" already exists in the model.\n\n" +
                        $"Do you want to overwrite it?",
                        "Combination Already Exists",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                    if (result != DialogResult.Yes)
                    {
                        UpdateStatus("Envelope creation cancelled - existing combination retained.", Color.DarkOrange);
                        return;
                    }

                    // Delete the existing combination before creating a new one
                    sapModel.RespCombo.Delete(envelopeName);
                }

                // A non-zero return code is turned into an exception so the catch below reports it
                // and no members are added.
                int ret = sapModel.RespCombo.Add(envelopeName, EnvelopeComboType);
                if (ret != 0)
                {
                    throw new InvalidOperationException(string.Format("ETABS returned {0} while creating envelope {1}.", ret, envelopeName));
                }

                // Member failures are collected rather than aborting, so the envelope stays in the
                // model with whatever members succeeded. Each is listed as name plus return code,
                // for example "COMB3 (rc=1)".
                var failedAdds = new List<string>();
                foreach (var item in listSelectedCombinations.Items.Cast<object>())
                {
                    string comboName = item.ToString();
                    // Declared fresh on each pass because it is passed by ref, so every call gets
                    // LoadCombo whatever an earlier call left in it.
                    eCNameType comboType = eCNameType.LoadCombo;
                    // Each selected name is added as a load combination member with scale factor
                    // 1.0. The list items are the name strings from GetNameList, so ToString gives
                    // the combination name.
                    ret = sapModel.RespCombo.SetCaseList(envelopeName, ref comboType, comboName, 1.0);
                    if (ret != 0)
                    {
                        failedAdds.Add(string.Format("{0} (rc={1})", comboName, ret));
                    }
                }

                if (failedAdds.Count > 0)
                {
                    MessageBox.Show("Envelope created, but some items failed to add:\n" + string.Join(Environment.NewLine, failedAdds),
                        "Partial Success", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    UpdateStatus("Envelope created with warnings.", Color.DarkOrange);
                }
                else
                {
                    MessageBox.Show($"Envelope combination \"{envelopeName}\" created successfully.", "Success",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    UpdateStatus($"Envelope \"{envelopeName}\" created successfully.", Color.ForestGreen);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error creating envelope: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateStatus("Error creating envelope. See message for details.", Color.Firebrick);
            }
        }

        /// <summary>
        /// promptOnSuccess is true for the Connect button and false for the silent connect from
        /// EnsureConnected. Either way the status label shows the model name.
        /// </summary>
        private void ConnectToEtabs(ETABSInstanceInfo selectedInfo, bool promptOnSuccess)
        {
            try
            {
                if (selectedInfo?.Instance == null)
                {
                    throw new InvalidOperationException("Invalid ETABS instance selected.");
                }

                etabsObject = selectedInfo.Instance;
                // A live instance with no accessible model yields a null sapModel, which is
                // treated as a failure below.
                sapModel = etabsObject?.SapModel;

                if (sapModel == null)
                {
                    throw new InvalidOperationException("Unable to access the ETABS model. Please ensure a model is open.");
                }

                UpdateStatus($"Connected: {selectedInfo.ModelName}", Color.ForestGreen);

                if (promptOnSuccess)
                {
                    MessageBox.Show("Connected to ETABS successfully.", "Connected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (COMException)
            {
                // Clearing both fields on failure makes EnsureConnected and the Import and Create
                // handlers see the form as disconnected.
                sapModel = null;
                etabsObject = null;
                MessageBox.Show("Unable to find an active ETABS session. Please ensure ETABS is running with an open model.",
                    "Connection Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                UpdateStatus("Connection failed - ETABS not detected.", Color.Firebrick);
            }
            catch (Exception ex)
            {
                sapModel = null;
                etabsObject = null;
                MessageBox.Show($"Error connecting to ETABS: {ex.Message}", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateStatus("Connection failed due to an error.", Color.Firebrick);
            }
        }

        /// <summary>
        /// Returns at once when a connection exists. It does not recheck which instance is
        /// selected, so changing the combo box selection after connecting keeps the old model until
        /// Connect is pressed again.
        /// </summary>
        private bool EnsureConnected()
        {
            if (sapModel != null)
            {
                return true;
            }

            if (cmbEtabsModel.SelectedItem is ETABSInstanceInfo selectedInfo)
            {
                ConnectToEtabs(selectedInfo, false);
            }

            return sapModel != null;
        }

        /// <summary>
        /// Needs a non-null sapModel, which both callers guarantee through EnsureConnected. Treats
        /// a failed call, a null array or a zero count alike as nothing to import.
        /// </summary>
        private void ImportCombinations()
        {
            try
            {
                int comboCount = 0;
                string[] comboNames = null;

                int ret = sapModel.RespCombo.GetNameList(ref comboCount, ref comboNames);
                if (ret != 0 || comboNames == null || comboCount == 0)
                {
                    MessageBox.Show("No load combinations were found in the active ETABS model.",
                        "No Combinations Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    UpdateStatus("No load combinations found in ETABS.", Color.DarkOrange);
                    return;
                }

                listAvailableCombinations.BeginUpdate();
                // Replaces the available list wholesale but leaves the selected list alone, so a
                // name already selected can appear in both lists after a re-import.
                listAvailableCombinations.Items.Clear();
                foreach (var name in comboNames)
                {
                    listAvailableCombinations.Items.Add(name);
                }
                listAvailableCombinations.EndUpdate();

                // The count shown is the array length, not the count returned by the call.
                UpdateStatus($"Imported {comboNames.Length} load combination(s).", Color.ForestGreen);
                MessageBox.Show("Importing data from ETABS complete!", "Import Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error importing combinations: {ex.Message}", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateStatus("Error importing combinations. See message for details.", Color.Firebrick);
            }
        }

        /// <summary>
        /// Rebuilds the combo box from a fresh scan. It runs on load, on the Refresh button and
        /// each time the drop-down opens. It changes only the list, not the connection held in
        /// sapModel.
        /// </summary>
        private void RefreshEtabsInstances()
        {
            try
            {
                // The previous selection is kept so it can be restored by model path after the
                // items are replaced.
                var previous = cmbEtabsModel.SelectedItem as ETABSInstanceInfo;
                var instances = GetRunningETABSInstances();
                cmbEtabsModel.Items.Clear();

                if (instances.Count == 0)
                {
                    // The placeholder string keeps the box from looking empty, and disabling it
                    // stops the user from choosing it.
                    cmbEtabsModel.Items.Add("No ETABS instances found");
                    cmbEtabsModel.SelectedIndex = 0;
                    cmbEtabsModel.Enabled = false;
                    UpdateStatus("No ETABS instances detected.", Color.DarkOrange);
                    return;
                }

                cmbEtabsModel.Enabled = true;
                foreach (var info in instances)
                {
                    cmbEtabsModel.Items.Add(info);
                }

                if (previous != null)
                {
                    int matchIndex = -1;
                    for (int i = 0; i < cmbEtabsModel.Items.Count; i++)
                    {
                        // Paths compare case-insensitively. Two untitled models both have an empty
                        // path, so a previous untitled selection matches the first untitled entry
                        // found.
                        if (cmbEtabsModel.Items[i] is ETABSInstanceInfo info &&
                            string.Equals(info.ModelPath, previous.ModelPath, StringComparison.OrdinalIgnoreCase))
                        {
                            matchIndex = i;
                            break;
                        }
                    }

                    // If the previously selected model is no longer running, the selection falls
                    // back to the first instance.
                    cmbEtabsModel.SelectedIndex = matchIndex >= 0 ? matchIndex : 0;
                }
                else
                {
                    cmbEtabsModel.SelectedIndex = 0;
                }

                UpdateStatus("Select an ETABS model and click Connect.", Color.DarkOrange);
            }
            catch (Exception ex)
            {
                UpdateStatus($"Error refreshing ETABS instances: {ex.Message}", Color.Firebrick);
            }
        }

        /// <summary>
        /// Walks the Running Object Table and keeps entries whose moniker display name contains the
        /// ETABS API object name and whose object has a model. Entries are de-duplicated by model
        /// file path, ignoring case. If the walk finds nothing or throws, the result comes from
        /// GetFallbackInstances instead.
        /// </summary>
        private List<ETABSInstanceInfo> GetRunningETABSInstances()
        {
            var instances = new List<ETABSInstanceInfo>();
            var seenModelPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                // A zero HRESULT is S_OK. The table is used only on success.
                int hr = GetRunningObjectTable(0, out IRunningObjectTable rot);
                if (hr == 0 && rot != null)
                {
                    rot.EnumRunning(out IEnumMoniker enumMoniker);
                    if (enumMoniker != null)
                    {
                        enumMoniker.Reset();
                        IMoniker[] monikers = new IMoniker[1];
                        // Next returns S_OK (0) while it yields a moniker and a non-zero code at
                        // the end, so the loop fetches one entry per pass.
                        while (enumMoniker.Next(1, monikers, IntPtr.Zero) == 0)
                        {
                            IMoniker moniker = monikers[0];
                            if (moniker == null)
                            {
                                continue;
                            }

                            // The bind context is needed to ask the moniker for its display name.
                            // It is released in the finally block along with the moniker.
                            CreateBindCtx(0, out IBindCtx bindCtx);
                            try
                            {
                                moniker.GetDisplayName(bindCtx, null, out string displayName);
                                if (!string.IsNullOrEmpty(displayName) && displayName.IndexOf("ETABS.API.ETABSObject", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    rot.GetObject(moniker, out object instance);
                                    if (instance is cOAPI etabsInstance)
                                    {
                                        var sap = etabsInstance.SapModel;
                                        if (sap != null)
                                        {
                                            string modelPath = string.Empty;
                                            string modelName;
                                            try
                                            {
                                                modelPath = sap.GetModelFilename(true);
                                                // Untitled models are numbered by their position in
                                                // the result. For example, two untitled instances
                                                // become "Untitled Model (1)" and "Untitled Model
                                                // (2)".
                                                modelName = string.IsNullOrEmpty(modelPath)
                                                    ? $"Untitled Model ({instances.Count + 1})"
                                                    : Path.GetFileName(modelPath);

                                                if (!string.IsNullOrEmpty(modelPath) && seenModelPaths.Contains(modelPath))
                                                {
                                                    // A second instance with the same file open is
                                                    // skipped. The continue still runs the finally
                                                    // block, so the moniker and bind context are
                                                    // released.
                                                    continue;
                                                }

                                                if (!string.IsNullOrEmpty(modelPath)) seenModelPaths.Add(modelPath);
                                            }
                                            catch
                                            {
                                                // When the filename call throws, modelPath stays
                                                // empty, so this entry is neither de-duplicated nor
                                                // restorable by path later.
                                                modelName = $"ETABS Model ({instances.Count + 1})";
                                            }

                                            instances.Add(new ETABSInstanceInfo
                                            {
                                                Instance = etabsInstance,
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
                                if (bindCtx != null) Marshal.ReleaseComObject(bindCtx);
                                Marshal.ReleaseComObject(moniker);
                            }
                        }

                        Marshal.ReleaseComObject(enumMoniker);
                    }

                    Marshal.ReleaseComObject(rot);
                }

                if (instances.Count == 0)
                {
                    instances.AddRange(GetFallbackInstances());
                }
            }
            catch
            {
                instances.AddRange(GetFallbackInstances());
            }

            return instances;
        }

        /// <summary>
        /// Returns at most one entry, the ETABS object currently registered as active. It returns
        /// an empty list when none is running or the object has no model.
        /// </summary>
        private IEnumerable<ETABSInstanceInfo> GetFallbackInstances()
        {
            var fallbackInstances = new List<ETABSInstanceInfo>();

            try
            {
                // Throws when no such object is registered, which the catch below turns into an
                // empty result.
                var etabsApp = (cOAPI)Marshal.GetActiveObject("CSI.ETABS.API.ETABSObject");
                var sap = etabsApp?.SapModel;
                if (sap != null)
                {
                    string modelPath = string.Empty;
                    string modelName;
                    try
                    {
                        modelPath = sap.GetModelFilename(true);
                        modelName = string.IsNullOrEmpty(modelPath) ? "Untitled Model" : Path.GetFileName(modelPath);
                    }
                    catch
                    {
                        modelName = "ETABS Model (Active)";
                    }

                    fallbackInstances.Add(new ETABSInstanceInfo
                    {
                        Instance = etabsApp,
                        ModelName = modelName,
                        ModelPath = modelPath
                    });
                }
            }
            catch
            {
                // No running ETABS - handled by caller
            }

            return fallbackInstances;
        }

        /// <summary>
        /// Reserved must be 0 for both ole32 calls.
        /// </summary>
        [DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(int reserved, out IRunningObjectTable prot);

        [DllImport("ole32.dll")]
        private static extern int CreateBindCtx(int reserved, out IBindCtx ppbc);

        /// <summary>
        /// Existence is inferred from whether a type lookup for the name succeeds. A non-zero code
        /// and a thrown exception both count as not existing.
        /// </summary>
        private bool CombinationExists(string combinationName)
        {
            try
            {
                int comboType = 0;
                int ret = sapModel.RespCombo.GetTypeOAPI(combinationName, ref comboType);
                return ret == 0; // If GetType succeeds, the combination exists
            }
            catch
            {
                return false; // If it fails, the combination doesn't exist
            }
        }

        /// <summary>
        /// Copies the selected items to the destination, then removes them from the source. An item
        /// already in the destination is not added again but is still removed from the source, so
        /// it ends up once, on the destination side.
        /// </summary>
        private static void MoveSelectedItems(ListBox source, ListBox destination)
        {
            if (source.SelectedItems.Count == 0)
            {
                return;
            }

            // The selection is copied to a list first so the loop walks a fixed set of items.
            var selectedItems = source.SelectedItems.Cast<object>().ToList();
            foreach (var item in selectedItems)
            {
                if (!destination.Items.Contains(item))
                {
                    destination.Items.Add(item);
                }
            }

            // Removal runs from the last selected index down, because each removal shrinks
            // SelectedItems. With items 2 and 5 selected, item 5 goes first, and index 0 of the
            // selection still refers to item 2.
            for (int i = source.SelectedItems.Count - 1; i >= 0; i--)
            {
                source.Items.Remove(source.SelectedItems[i]);
            }
        }

        /// <summary>
        /// Every status change goes through here, pairing the text with a colour: green for
        /// success, orange for warnings or idle prompts, red for errors.
        /// </summary>
        private void UpdateStatus(string message, Color color)
        {
            lblStatus.Text = message;
            lblStatus.ForeColor = color;
        }

        private void cmbEtabsModel_DropDown(object sender, EventArgs e)
        {
            // Refresh the list of available ETABS instances when dropdown is opened
            RefreshEtabsInstances();
        }

        /// <summary>
        /// Holds one discovered ETABS instance. ModelPath is empty for an untitled model or when
        /// the filename could not be read. ToString returns ModelName, which is the text the combo
        /// box displays.
        /// </summary>
        public class ETABSInstanceInfo
        {
            public cOAPI Instance { get; set; }
            public string ModelName { get; set; }
            public string ModelPath { get; set; }
            public override string ToString() => ModelName;
        }
    }
}
