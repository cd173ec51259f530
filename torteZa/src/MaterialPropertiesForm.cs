/*
 * Lets the user pick two running ETABS instances, a source and a destination, and copies material
 * definitions from the first into the second. Instances are found by walking the COM Running
 * Object Table for entries whose display name contains the ETABS API object name; if that finds
 * none, the single active object is tried instead. Each instance is wrapped in an
 * ETABSInstanceInfo that fills a dropdown. Connecting stores the chosen instance and its cSapModel
 * in the form's fields, and the copy button is enabled only once both models are set. The copy
 * runs on a pool thread, and every control update is sent back to the UI thread through Invoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ETABSv1;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;

namespace torteZa
{
    public partial class MaterialPropertiesForm : XtraForm
    {
        /// <summary>
        /// The four connection fields stay null until a connect handler runs. The copy path reads
        /// only the two cSapModel fields, and UpdateCopyButtonState enables btnCopy only while both
        /// are non-null.
        /// </summary>
        private cOAPI sourceETABSObject = null;
        private cSapModel sourceSapModel = null;
        private cOAPI destETABSObject = null;
        private cSapModel destSapModel = null;

        public MaterialPropertiesForm()
        {
            // InitializeComponent has to run first, because the refresh calls and
            // UpdateCopyButtonState use the combo boxes and btnCopy that it creates.
            InitializeComponent();
            RefreshETABSInstances(cmbSourceModel);
            RefreshETABSInstances(cmbDestinationModel);
            // No model is connected yet at this point, so this call leaves btnCopy disabled.
            UpdateCopyButtonState();
        }

        /// <summary>
        /// The checks run in this order: nothing selected, then an item that is not an
        /// ETABSInstanceInfo, then an instance with no SapModel. Each check shows a message and
        /// returns without touching the status label.
        /// </summary>
        private void btnConnectSource_Click(object sender, EventArgs e)
        {
            try
            {
                // Get selected model from dropdown
                if (cmbSourceModel.SelectedItem == null)
                {
                    MessageBox.Show("Please select a source ETABS model from the dropdown first.\n\nIf no models are shown, click 'Refresh' or ensure ETABS is running.",
                        "No Model Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // When no instance was found, RefreshETABSInstances puts the plain string "No
                // ETABS instances found" in the list. The as-cast turns that string into null, so
                // it is rejected here.
                ETABSInstanceInfo selectedInfo = cmbSourceModel.SelectedItem as ETABSInstanceInfo;
                if (selectedInfo == null || selectedInfo.Instance == null)
                {
                    MessageBox.Show("Invalid ETABS instance selected. Please click 'Refresh' and try again.",
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The fields are assigned before the SapModel check. If SapModel is null,
                // sourceSapModel ends up null and the copy stays unavailable.
                sourceETABSObject = selectedInfo.Instance;
                sourceSapModel = sourceETABSObject?.SapModel;

                if (sourceSapModel == null)
                {
                    MessageBox.Show("Could not get ETABS model. Please ensure a model is open in ETABS.",
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                lblSourceStatus.Text = $"Status: Connected";
                lblSourceStatus.ForeColor = System.Drawing.Color.Green;
                LogMessage("Source Model Connected: " + selectedInfo.ModelName);
                // The copy button only becomes enabled on whichever connect succeeds second.
                UpdateCopyButtonState();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error connecting to source ETABS: {ex.Message}", 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblSourceStatus.Text = "Status: Connection Failed";
                lblSourceStatus.ForeColor = System.Drawing.Color.Orange;
            }
        }

        /// <summary>
        /// Works the same way as the source handler, but fills the destination fields and updates
        /// the destination controls.
        /// </summary>
        private void btnConnectDestination_Click(object sender, EventArgs e)
        {
            try
            {
                // Get selected model from dropdown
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

                destETABSObject = selectedInfo.Instance;
                destSapModel = destETABSObject?.SapModel;

                if (destSapModel == null)
                {
                    MessageBox.Show("Could not get ETABS model. Please ensure a model is open in ETABS.",
                        "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                lblDestinationStatus.Text = $"Status: Connected";
                lblDestinationStatus.ForeColor = System.Drawing.Color.Green;
                LogMessage("Destination Model Connected: " + selectedInfo.ModelName);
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

        private void btnRefreshSource_Click(object sender, EventArgs e)
        {
            RefreshETABSInstances(cmbSourceModel);
        }

        private void btnRefreshDestination_Click(object sender, EventArgs e)
        {
            RefreshETABSInstances(cmbDestinationModel);
        }

        /// <summary>
        /// Rebuilds a dropdown from a new scan and tries to keep the earlier choice by matching
        /// ModelPath. For example, if the previous pick is now third in the list, index 2 is
        /// selected; if it has gone, index 0 is selected. The empty catch means any failure leaves
        /// the combo box in whatever state it had reached.
        /// </summary>
        private void RefreshETABSInstances(ComboBox comboBox)
        {
            try
            {
                // The selection is captured before Items.Clear, because clearing the list drops
                // it.
                ETABSInstanceInfo currentSelection = comboBox.SelectedItem as ETABSInstanceInfo;
                List<ETABSInstanceInfo> instances = GetRunningETABSInstances();
                comboBox.Items.Clear();

                if (instances.Count == 0)
                {
                    // The placeholder is a string rather than an ETABSInstanceInfo, so the connect
                    // handlers refuse it. Disabling the combo box keeps it from being picked as a
                    // model.
                    comboBox.Items.Add("No ETABS instances found");
                    comboBox.SelectedIndex = 0;
                    comboBox.Enabled = false;
                    return;
                }

                comboBox.Enabled = true;
                foreach (ETABSInstanceInfo instance in instances)
                {
                    comboBox.Items.Add(instance);
                }

                if (currentSelection != null)
                {
                    int matchedIndex = -1;
                    for (int i = 0; i < comboBox.Items.Count; i++)
                    {
                        ETABSInstanceInfo info = comboBox.Items[i] as ETABSInstanceInfo;
                        // The string == here is an ordinal, case-sensitive match. An earlier
                        // untitled model has an empty ModelPath, so it matches the first entry
                        // that also has an empty path.
                        if (info != null && info.ModelPath == currentSelection.ModelPath)
                        {
                            matchedIndex = i;
                            break;
                        }
                    }
                    comboBox.SelectedIndex = (matchedIndex >= 0) ? matchedIndex : 0;
                }
                else
                {
                    comboBox.SelectedIndex = 0;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Never throws. An entry that fails is skipped; any other failure during the scan or the
        /// fallback yields whatever was collected so far, possibly an empty list.
        /// </summary>
        private List<ETABSInstanceInfo> GetRunningETABSInstances()
        {
            List<ETABSInstanceInfo> instances = new List<ETABSInstanceInfo>();
            // Paths are compared without regard to case, so two ROT entries for the same file in
            // different casing are listed once. Empty paths are never added, so every untitled
            // model gets its own entry.
            HashSet<string> seenModels = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                // A return value of 0 is S_OK. Any other value skips the table walk and goes
                // straight to the fallback below.
                int hr = GetRunningObjectTable(0, out System.Runtime.InteropServices.ComTypes.IRunningObjectTable rot);
                if (hr == 0 && rot != null)
                {
                    System.Runtime.InteropServices.ComTypes.IEnumMoniker enumMoniker;
                    rot.EnumRunning(out enumMoniker);

                    if (enumMoniker != null)
                    {
                        enumMoniker.Reset();
                        // The walk fetches one moniker at a time into this single-slot array. The
                        // loop ends as soon as Next returns anything other than 0.
                        System.Runtime.InteropServices.ComTypes.IMoniker[] rgMoniker = new System.Runtime.InteropServices.ComTypes.IMoniker[1];
                        
                        while (enumMoniker.Next(1, rgMoniker, System.IntPtr.Zero) == 0)
                        {
                            System.Runtime.InteropServices.ComTypes.IMoniker moniker = rgMoniker[0];
                            if (moniker == null) continue;

                            // A fresh bind context is made for each moniker, and the finally block
                            // releases it.
                            CreateBindCtx(0, out System.Runtime.InteropServices.ComTypes.IBindCtx bindCtx);
                            try
                            {
                                moniker.GetDisplayName(bindCtx, null, out string displayName);
                                // Entries are kept by a case-insensitive substring search of the
                                // display name. Every other registered COM object is skipped here.
                                if (!string.IsNullOrEmpty(displayName) && displayName.IndexOf("ETABS.API.ETABSObject", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    rot.GetObject(moniker, out object comObject);
                                    ETABSv1.cOAPI etabsObject = comObject as ETABSv1.cOAPI;
                                    ETABSv1.cSapModel sapModel = etabsObject?.SapModel;
                                    
                                    if (sapModel != null)
                                    {
                                        string modelPath = string.Empty;
                                        string modelName;
                                        
                                        try
                                        {
                                            modelPath = sapModel.GetModelFilename(true);
                                            // Untitled entries are numbered from the current
                                            // count. For example, one named model followed by two
                                            // untitled ones gives "Untitled Model (2)" and
                                            // "Untitled Model (3)".
                                            modelName = string.IsNullOrEmpty(modelPath) ? $"Untitled Model ({instances.Count + 1})" : System.IO.Path.GetFileName(modelPath);
                                            
                                            if (!string.IsNullOrEmpty(modelPath) && seenModels.Contains(modelPath))
                                            {
                                                // This continue leaves from inside the try, so the
                                                // finally block still releases the bind context and
                                                // the moniker of the duplicate entry.
                                                continue;
                                            }
                                            if (!string.IsNullOrEmpty(modelPath)) seenModels.Add(modelPath);
                                        }
                                        catch
                                        {
                                            // If reading the filename throws, the entry is still
                                            // added under a numbered generic name. Its ModelPath
                                            // keeps whatever value it had, usually empty.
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
                                // This release runs on every path: after an added entry, after a
                                // skipped duplicate, and after a swallowed exception.
                                if (bindCtx != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(bindCtx);
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(moniker);
                            }
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(enumMoniker);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(rot);
                }

                // The fallback runs only when the table walk produced nothing. GetActiveObject
                // returns at most one registered instance, so this path can add one entry at most.
                if (instances.Count == 0)
                {
                    try
                    {
                        ETABSv1.cOAPI etabsObject = (ETABSv1.cOAPI)System.Runtime.InteropServices.Marshal.GetActiveObject("CSI.ETABS.API.ETABSObject");
                        ETABSv1.cSapModel sapModel = etabsObject?.SapModel;

                        if (sapModel != null)
                        {
                            string modelPath = string.Empty;
                            string modelName;

                            try
                            {
                                modelPath = sapModel.GetModelFilename(true);
                                // Duplicate checks are not needed on this path, because it adds a
                                // single entry.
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
                    }
                }
            }
            catch
            {
            }

            return instances;
        }

        /// <summary>
        /// Both imports come from ole32 and pass 0 for the reserved argument. Their HRESULT is
        /// returned as an int.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(int reserved, out System.Runtime.InteropServices.ComTypes.IRunningObjectTable prot);

        [System.Runtime.InteropServices.DllImport("ole32.dll")]
        private static extern int CreateBindCtx(int reserved, out System.Runtime.InteropServices.ComTypes.IBindCtx ppbc);

        /// <summary>
        /// ToString returns ModelName, which is the text the combo boxes show for each item.
        /// Instance holds the live COM reference that the connect handlers copy into the form's
        /// fields.
        /// </summary>
        public class ETABSInstanceInfo
        {
            public ETABSv1.cOAPI Instance { get; set; }
            public string ModelName { get; set; }
            public string ModelPath { get; set; }

            public override string ToString()
            {
                return ModelName;
            }
        }

        private void UpdateCopyButtonState()
        {
            // This is the only place btnCopy is enabled. The designer starts it disabled.
            btnCopy.Enabled = (sourceSapModel != null && destSapModel != null);
        }

        /// <summary>
        /// Checks the connections again, asks for confirmation, logs both file names, then runs
        /// CopyMaterialProperties on a pool thread. The outer catch only sees failures from the
        /// synchronous part, because the worker lambda catches its own exceptions and reports them
        /// through Invoke.
        /// </summary>
        private async void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (sourceSapModel == null || destSapModel == null)
                {
                    MessageBox.Show("Please connect to both source and destination ETABS models first.", "Connection Required",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult result = MessageBox.Show($"This will update/add material properties from the source model to the destination model.\n\nExisting materials with the same name will be updated with source properties.\nNew materials will be added to the destination model.\n\nDo you want to continue?",
                    "Confirm Material Update/Add Operation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                    return;

                // The log is cleared before the first new line, so each run's output stands alone.
                txtResults.Clear();
                LogMessage("=== Starting Material Properties Update/Add Operation ===");
                
                string sourceFile = "";
                string destFile = "";
                try
                {
                    sourceFile = sourceSapModel.GetModelFilename(true);
                    destFile = destSapModel.GetModelFilename(true);
                    LogMessage($"Source Model File: {sourceFile}");
                    LogMessage($"Destination Model File: {destFile}");
                }
                catch
                {
                    // If either filename call throws, destFile stays empty. In both cases the
                    // same-file check below is skipped.
                    LogMessage("Source Model: " + (cmbSourceModel.SelectedItem as ETABSInstanceInfo)?.ModelName);
                    LogMessage("Destination Model: " + (cmbDestinationModel.SelectedItem as ETABSInstanceInfo)?.ModelName);
                }
                
                // The paths are compared without regard to case. A match only shows a warning; the
                // copy still goes ahead after OK.
                if (!string.IsNullOrEmpty(sourceFile) && !string.IsNullOrEmpty(destFile) && 
                    sourceFile.Equals(destFile, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("WARNING: Source and Destination models appear to be the same file!\n\nThis could cause unexpected behavior.",
                        "Model Verification Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
                LogMessage("");

                // The wait form is shown on the UI thread before the await, and it is closed
                // inside the worker's Invoke blocks on both success and failure.
                ShowProgress("Updating/Adding...", "Please wait while updating/adding material properties...");

                // The COM calls run off the UI thread. Every control update inside goes through
                // Invoke, which blocks the worker until the UI thread has run the delegate.
                await Task.Run(() =>
                {
                    try
                    {
                        this.Invoke(new Action(() =>
                        {
                            LogMessage("--- Updating/Adding Material Properties ---");
                        }));
                        CopyMaterialProperties();

                        // The completion message appears whenever CopyMaterialProperties returns.
                        // Failures for individual materials show up only as log lines and in the
                        // summary count.
                        this.Invoke(new Action(() =>
                        {
                            HideProgress();
                            LogMessage("");
                            LogMessage("=== Update/Add Operation Completed ===");
                            MessageBox.Show("Material properties update/add operation completed successfully!", 
                                "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }));
                    }
                    catch (Exception innerEx)
                    {
                        this.Invoke(new Action(() =>
                        {
                            HideProgress();
                            LogMessage("ERROR: " + innerEx.Message);
                            MessageBox.Show($"Error during copy operation: {innerEx.Message}", 
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                HideProgress();
                MessageBox.Show($"Error: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CopyMaterialProperties()
        {
            try
            {
                // Runs on the worker thread, so each log call is wrapped in Invoke. Any exception
                // outside the per-material loop is logged, and the method then returns normally.
                int numMaterials = 0;
                string[] materialNames = null;

                int ret = sourceSapModel.PropMaterial.GetNameList(ref numMaterials, ref materialNames, default(eMatType));

                // A nonzero return, a count of zero or a null array all end the run with only a
                // log line.
                if (ret != 0 || numMaterials == 0 || materialNames == null)
                {
                    this.Invoke(new Action(() =>
                    {
                        LogMessage("No materials found in source model.");
                    }));
                    return;
                }

                int numDestMaterials = 0;
                string[] destMaterialNames = null;
                // The return code of the destination lookup is ignored. A null array becomes an
                // empty set, and then every source material is treated as new.
                destSapModel.PropMaterial.GetNameList(ref numDestMaterials, ref destMaterialNames, default(eMatType));
                // The lookup ignores case. For example, source "Steel" counts as existing when the
                // destination has "STEEL". The update calls that follow then use the source
                // spelling as the destination name.
                HashSet<string> destMaterialSet = new HashSet<string>(destMaterialNames ?? Array.Empty<string>(), StringComparer.OrdinalIgnoreCase);

                this.Invoke(new Action(() =>
                {
                    LogMessage($"Found {numMaterials} material(s) in source model.");
                    LogMessage($"Destination model has {numDestMaterials} existing material(s).");
                    LogMessage("Materials found in SOURCE: " + string.Join(", ", materialNames));
                    LogMessage("--- Updating/Adding Materials ---");
                    LogMessage("");
                }));

                int successCount = 0;
                int errorCount = 0;

                // The loop trusts numMaterials as the count of valid entries in materialNames.
                for (int i = 0; i < numMaterials; i++)
                {
                    string materialName = materialNames[i];

                    try
                    {
                        bool materialExists = destMaterialSet.Contains(materialName);
                        // The result counts as a success or an error. An exception thrown from
                        // inside the call is caught just below and counted as an error.
                        bool success = CopyOrUpdateMaterial(sourceSapModel, destSapModel, materialName, materialExists);

                        if (success)
                        {
                            successCount++;
                            // The type is read a second time only for the log line. If the read
                            // fails, the initial Steel value is what gets printed.
                            eMatType matType = eMatType.Steel;
                            int color = 0;
                            string guid = "";
                            string notes = "";
                            sourceSapModel.PropMaterial.GetMaterial(materialName, ref matType, ref color, ref guid, ref notes);
                            string action = materialExists ? "Updated" : "Added";
                            // action, materialName and matType are declared inside the loop body,
                            // so each iteration's lambda sees its own values.
                            this.Invoke(new Action(() =>
                            {
                                LogMessage($"  {action}: {materialName} ({matType})");
                            }));
                        }
                        else
                        {
                            errorCount++;
                            this.Invoke(new Action(() =>
                            {
                                LogMessage($"  Error processing {materialName}");
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        errorCount++;
                        this.Invoke(new Action(() =>
                        {
                            LogMessage($"  Exception copying {materialName}: {ex.Message}");
                        }));
                    }
                }

                this.Invoke(new Action(() =>
                {
                    LogMessage($"Material Properties Summary: {successCount} processed (updated/added), {errorCount} errors");
                }));
            }
            catch (Exception ex)
            {
                this.Invoke(new Action(() =>
                {
                    LogMessage("ERROR in CopyMaterialProperties: " + ex.Message);
                }));
            }
        }

        /// <summary>
        /// Reads the source header first, then either adds the material or confirms it can be read
        /// in the destination. Next it copies isotropic values, then Concrete or Steel values, then
        /// the header. It returns false only if the header read or the add/verify step fails, or an
        /// exception escapes. Return codes from the later Set calls are ignored.
        /// </summary>
        private bool CopyOrUpdateMaterial(cSapModel src, cSapModel dst, string srcName, bool materialExists)
        {
            cPropMaterial sPM = src.PropMaterial;
            cPropMaterial dPM = dst.PropMaterial;

            try
            {
                eMatType matType = eMatType.Steel;
                int color = 0;
                string guid = "";
                string notes = "";

                // In this code, a nonzero return from the API means failure.
                int ret = sPM.GetMaterial(srcName, ref matType, ref color, ref guid, ref notes);
                if (ret != 0) return false;

                // dstName starts equal to srcName but is passed by ref to AddMaterial. Every later
                // destination call uses whatever name comes back.
                string dstName = srcName;

                if (!materialExists)
                {
                    ret = dPM.AddMaterial(ref dstName, matType, "", "", "", srcName);
                    if (ret != 0) return false;
                }
                else
                {
                    eMatType dstMatType = eMatType.Steel;
                    int dstColor = 0;
                    string dstGuid = "";
                    string dstNotes = "";

                    // The values read here are thrown away. The call only proves the destination
                    // material can be read before it is overwritten.
                    ret = dPM.GetMaterial(dstName, ref dstMatType, ref dstColor, ref dstGuid, ref dstNotes);
                    if (ret != 0)
                    {
                        return false;
                    }
                }

                try
                {
                    double ebase = 0, u = 0, thermCoef = 0, G = 0;
                    // G is read but not passed to SetMPIsotropic. If the read fails or anything
                    // throws, the step is skipped and the copy goes on.
                    int iRetval = sPM.GetMPIsotropic(srcName, ref ebase, ref u, ref thermCoef, ref G, 0);
                    if (iRetval == 0)
                    {
                        dPM.SetMPIsotropic(dstName, ebase, u, thermCoef, 0);
                    }
                }
                catch { }

                // Only Concrete and Steel get type-specific data. Every other type receives just
                // the isotropic values and the header.
                switch (matType)
                {
                    case eMatType.Concrete:
                        double fc = 0; double strainAtFC = 0, strainUltimate = 0;
                        double unconfinedStress = 0, unconfinedStrain = 0, strainRemaining = 0, residualStrength = 0;
                        bool isLightweight = false;
                        int tensile = 0, shear = 0;
                        double fcMultiplier = 1.0;
                        // fcMultiplier goes in at 1.0 and is passed unchanged to the setter, so
                        // both calls use the same value.
                        if (sPM.GetOConcrete_1(srcName, ref fc, ref isLightweight, ref strainAtFC,
                                              ref tensile, ref shear, ref unconfinedStress,
                                              ref unconfinedStrain, ref strainUltimate, ref strainRemaining, ref residualStrength, fcMultiplier) == 0)
                        {
                            dPM.SetOConcrete_1(dstName, fc, isLightweight, strainAtFC, tensile, shear,
                                              unconfinedStress, unconfinedStrain, strainUltimate, strainRemaining, residualStrength, fcMultiplier);
                        }
                        break;

                    case eMatType.Steel:
                        double fy = 0, fu = 0, eFy = 0, eFu = 0, effRed = 0, steelTemp = 0;
                        int strainAtHardening = 0, uncondition = 0;
                        double strainAtHardeningPercent = 0, maxStrainPercent = 0, finalRuptureStrainPercent = 0;
                        // steelTemp is passed as 0 to both the getter and the setter.
                        if (sPM.GetOSteel_1(srcName, ref fy, ref fu, ref eFy, ref eFu,
                                               ref strainAtHardening, ref uncondition,
                                               ref strainAtHardeningPercent, ref maxStrainPercent, ref finalRuptureStrainPercent, ref effRed, steelTemp) == 0)
                        {
                            dPM.SetOSteel_1(dstName, fy, fu, eFy, eFu, strainAtHardening, uncondition,
                                              strainAtHardeningPercent, maxStrainPercent, finalRuptureStrainPercent, effRed, steelTemp);
                        }
                        break;
                }

                try
                {
                    // Writes the source type, color and GUID. The notes argument is always an
                    // empty string, so the source notes read earlier are not carried over.
                    dPM.SetMaterial(dstName, matType, color, guid, "");
                }
                catch { }

                // true is reached even if the isotropic, type-specific or header writes failed,
                // because their return codes are not checked.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Can be called from any thread: off the UI thread it re-enters itself through Invoke.
        /// After appending, it moves the caret to the end and scrolls there. DoEvents then pumps
        /// pending messages so the text paints while the UI thread is still busy.
        /// </summary>
        private void LogMessage(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => LogMessage(message)));
            }
            else
            {
                txtResults.AppendText(message + Environment.NewLine);
                txtResults.SelectionStart = txtResults.Text.Length;
                txtResults.ScrollToCaret();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Like LogMessage, it marshals itself onto the UI thread before calling WaitFormService.
        /// </summary>
        private void ShowProgress(string title, string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => ShowProgress(title, message)));
            }
            else
                WaitFormService.Show(this, title, message);
        }

        /// <summary>
        /// Called from inside the worker's Invoke blocks and from the outer catch. Either way it
        /// ends up closing the wait form on the UI thread.
        /// </summary>
        private void HideProgress()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => HideProgress()));
            }
            else
                WaitFormService.Close();
        }

        /// <summary>
        /// Centers pnlProgress, keeping it at or above 0. For example, a 985×500 client with a
        /// 400×100 panel gives (292, 200). It also centers btnCopy horizontally in its group box.
        /// </summary>
        private void MaterialPropertiesForm_Resize(object sender, EventArgs e)
        {
            pnlProgress.Location = new Point(Math.Max(0, (this.ClientSize.Width - pnlProgress.Width) / 2),
                                             Math.Max(0, (this.ClientSize.Height - pnlProgress.Height) / 2));

            if (groupBoxCopy != null && btnCopy != null)
            {
                btnCopy.Location = new Point(Math.Max(0, (groupBoxCopy.ClientSize.Width - btnCopy.Width) / 2), btnCopy.Location.Y);
            }

            if (groupBoxSource != null && cmbSourceModel != null && btnRefreshSource != null && btnConnectSource != null)
            {
                // Each dropdown is widened to fill the space before its Refresh button, less a
                // 10-pixel gap, but only when that space is over 200. For example, at design size,
                // 649 − 125 − 10 gives the source box 514.
                int availableWidth = btnRefreshSource.Left - cmbSourceModel.Left - 10;
                if (availableWidth > 200)
                {
                    cmbSourceModel.Width = availableWidth;
                }
            }

            if (groupBoxDestination != null && cmbDestinationModel != null && btnRefreshDestination != null && btnConnectDestination != null)
            {
                int availableWidth = btnRefreshDestination.Left - cmbDestinationModel.Left - 10;
                if (availableWidth > 200)
                {
                    cmbDestinationModel.Width = availableWidth;
                }
            }
        }
    }
}
