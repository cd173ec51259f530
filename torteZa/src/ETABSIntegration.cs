/*
 * Wraps the ETABS COM API so the program can find running ETABS instances, attach to one, and read
 * or change the pier and spandrel labels on area objects. GetRunningETABSInstances walks the
 * Windows Running Object Table, falling back to the single active object, and returns
 * ETABSInstanceInfo entries. Either ConnectToETABS overload then stores a cOAPI and its cSapModel
 * in fields that every label method reads. Each label method calls EnsureConnected first, treats
 * an ETABS return of 0 as success, and mostly logs per-wall or per-label failures to debug output
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ETABSv1;

namespace torteZa
{
    /// <summary>
    /// Holds at most one ETABS connection at a time. A connection counts only when a model file
    /// path is attached, and Disconnect is the single place that releases and clears the COM
    /// references.
    /// </summary>
    public class ETABSIntegration
    {
        /// <summary>
        /// Application object for the current connection; set by either ConnectToETABS overload,
        /// released and set to null by Disconnect.
        /// </summary>
        private cOAPI _etabsObject;
        /// <summary>
        /// Model handle taken from _etabsObject.SapModel; every label query and edit goes through
        /// it, and while it is null the class counts as not connected.
        /// </summary>
        private cSapModel _sapModel;
        /// <summary>
        /// Set true only after SapModel came back non-null; a connect attempt that finds no model
        /// path resets it through Disconnect.
        /// </summary>
        private bool _isConnected = false;

        // ETABS instance information for selection dialog
        public class ETABSInstanceInfo
        {
            /// <summary>
            /// Live COM proxy for the instance; ConnectToETABS(ETABSInstanceInfo) stores this same
            /// reference as the connection rather than creating a new one.
            /// </summary>
            public cOAPI Instance { get; set; }
            public string ModelName { get; set; }
            /// <summary>
            /// Full path returned by GetModelFilename(true), or null or empty when the model is
            /// unsaved or that call threw.
            /// </summary>
            public string ModelPath { get; set; }
            /// <summary>
            /// List controls that display items through ToString show only the model name.
            /// </summary>
            public override string ToString() => ModelName;
        }

        // COM helper methods for proper multi-instance detection
        [DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(int reserved, out System.Runtime.InteropServices.ComTypes.IRunningObjectTable prot);

        /// <summary>
        /// Supplies the bind context that IMoniker.GetDisplayName needs; GetRunningETABSInstances
        /// creates one per moniker and releases it in that moniker's finally block.
        /// </summary>
        [DllImport("ole32.dll")]
        private static extern int CreateBindCtx(int reserved, out System.Runtime.InteropServices.ComTypes.IBindCtx ppbc);

        /// <summary>
        /// Uses the same two-part test as EnsureConnected, so a true value means label methods will
        /// not throw for lack of a connection.
        /// </summary>
        public bool IsConnected 
        { 
            get 
            { 
                return _isConnected && _sapModel != null;
            } 
        }

        // Get all running ETABS instances with their model information
        public List<ETABSInstanceInfo> GetRunningETABSInstances()
        {
            // Builds one entry per distinct model by reading every Running Object Table entry
            // whose display name mentions the ETABS API object. Whenever the table cannot be read
            // or yields no usable instance, the result comes from GetFallbackInstances instead.
            List<ETABSInstanceInfo> instances = new List<ETABSInstanceInfo>();
            // Paths compare case-insensitively, so two table entries whose model paths differ only
            // in letter case produce a single list entry.
            HashSet<string> seenModelPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Any exception escaping the enumeration, including a failing EnumRunning or Next,
            // lands in the outer catch and switches to the fallback.
            try
            {
                // Use COM interop to enumerate all registered ETABS instances
                System.Runtime.InteropServices.ComTypes.IRunningObjectTable ROT = null;
                // Declared outside the inner try so the inner finally can release both objects
                // however the loop ends.
                System.Runtime.InteropServices.ComTypes.IEnumMoniker monikerEnumerator = null;
                
                try
                {
                    // A nonzero HRESULT or a null table means the table cannot be read, so only
                    // the single active object is tried.
                    int rotResult = GetRunningObjectTable(0, out ROT);
                    if (rotResult != 0 || ROT == null)
                    {
                        return GetFallbackInstances();
                    }
                    
                    // The enumerator reflects the table as it is now; instances that start or exit
                    // during the loop may or may not appear.
                    ROT.EnumRunning(out monikerEnumerator);
                    if (monikerEnumerator == null)
                    {
                        return GetFallbackInstances();
                    }

                    // Reset the enumerator
                    monikerEnumerator.Reset();
                    // One-element buffer: each Next call asks for a single moniker, and the
                    // fetched-count pointer is passed as zero, which COM permits when only one
                    // element is requested.
                    System.Runtime.InteropServices.ComTypes.IMoniker[] monikerArray = new System.Runtime.InteropServices.ComTypes.IMoniker[1];
                    IntPtr fetchedPtr = IntPtr.Zero;

                    // Enumerate registered ETABS objects
                    while (monikerEnumerator.Next(1, monikerArray, fetchedPtr) == 0)
                    {
                        // Next returns 0 while it filled the buffer, so this is the moniker
                        // fetched in this pass.
                        System.Runtime.InteropServices.ComTypes.IMoniker moniker = monikerArray[0];
                        
                        if (moniker == null)
                            continue;

                        // Declared outside the try so the finally can release whatever
                        // CreateBindCtx produced, even when a later step throws.
                        System.Runtime.InteropServices.ComTypes.IBindCtx bindCtx = null;
                        try
                        {
                            // The HRESULT is not read; a null context is the only failure checked,
                            // and the continue still runs the finally and releases the moniker.
                            CreateBindCtx(0, out bindCtx);
                            if (bindCtx == null)
                                continue;

                            string displayName;
                            // The name is matched by substring in the next check, so any entry
                            // containing the API object name becomes a candidate. The cast and
                            // SapModel checks below discard candidates that are not usable.
                            moniker.GetDisplayName(bindCtx, null, out displayName);

                            // Check if this is an ETABS instance
                            if (displayName != null && displayName.Contains("ETABS.API.ETABSObject"))
                            {
                                // This inner catch keeps a failure on one instance, such as an
                                // exited process, from stopping the scan of later entries.
                                try
                                {
                                    object obj;
                                    // Returns the object registered under this moniker, which for
                                    // a matching entry should be the running application object.
                                    ROT.GetObject(moniker, out obj);
                                    
                                    if (obj != null)
                                    {
                                        // A failed cast yields null, and such entries are silently
                                        // dropped.
                                        cOAPI apiInstance = obj as cOAPI;
                                        
                                        if (apiInstance != null)
                                        {
                                            // An instance without a model handle is not listed at
                                            // all.
                                            cSapModel testSap = apiInstance.SapModel;
                                            if (testSap != null)
                                            {
                                                // Get model information
                                                string modelPath = "";
                                                // Fallback names are numbered from instances.Count +
                                                // 1, so with two instances already listed an unsaved
                                                // model becomes "Untitled Model (3)". The number
                                                // reflects list position only, not how many unsaved
                                                // models exist.
                                                string modelName = "ETABS Model";
                                                
                                                try
                                                {
                                                    // Get the actual model file path
                                                    modelPath = testSap.GetModelFilename(true);
                                                    
                                                    // The continue for an already seen path skips to the
                                                    // next moniker, and the outer finally still releases
                                                    // it and its bind context. Only instances with a
                                                    // path take part in duplicate checking, so several
                                                    // unsaved models are all listed.
                                                    if (!string.IsNullOrEmpty(modelPath))
                                                    {
                                                        // For .e2k files or any model with a path, check for duplicates
                                                        if (seenModelPaths.Contains(modelPath))
                                                        {
                                                            // Skip this duplicate instance
                                                            continue;
                                                        }
                                                        
                                                        // The path is recorded before the entry is added, so
                                                        // the first instance found for a path is the one
                                                        // kept.
                                                        seenModelPaths.Add(modelPath);
                                                        // Keeps only the file name, so a path ending in
                                                        // \Tower.EDB shows as Tower.EDB.
                                                        modelName = System.IO.Path.GetFileName(modelPath);
                                                    }
                                                    else
                                                    {
                                                        // Try to get a more descriptive name for unsaved models
                                                        modelName = $"Untitled Model ({instances.Count + 1})";
                                                    }
                                                }
                                                catch
                                                {
                                                    // Use default name if we can't get specific info
                                                    modelName = $"ETABS Model ({instances.Count + 1})";
                                                }

                                                // Entries are added in table order; when
                                                // GetModelFilename threw, ModelPath is left empty
                                                // and the entry skips the duplicate check.
                                                instances.Add(new ETABSInstanceInfo
                                                {
                                                    Instance = apiInstance,
                                                    ModelName = modelName,
                                                    ModelPath = modelPath
                                                });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Skip instances that can't be accessed
                                    System.Diagnostics.Debug.WriteLine($"Error getting ETABS object: {ex.Message}");
                                }
                            }
                        }
                        catch
                        {
                            // Skip if we can't get the moniker name
                        }
                        finally
                        {
                            // Released on every path out of the body, including the continue
                            // statements, so no bind context outlives its pass.
                            if (bindCtx != null)
                                Marshal.ReleaseComObject(bindCtx);
                            
                            // Each fetched moniker is released here whether or not it matched; the
                            // instance proxy itself is not released because the returned list
                            // keeps it.
                            Marshal.ReleaseComObject(moniker);
                        }
                    }
                }
                finally
                {
                    // Runs before the instance count check below, so the enumerator and table are
                    // already released whenever the fallback is taken.
                    if (monikerEnumerator != null)
                        Marshal.ReleaseComObject(monikerEnumerator);
                    
                    // Releasing the table proxy does not affect the instance objects already
                    // obtained from it.
                    if (ROT != null)
                        Marshal.ReleaseComObject(ROT);
                }

                // If COM enumeration didn't find anything, use fallback
                if (instances.Count == 0)
                {
                    // The fallback can itself return an empty list, which is what callers see when
                    // no ETABS is running.
                    return GetFallbackInstances();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error enumerating ETABS instances: {ex.Message}");
                // Enumeration errors are only written to debug output; the caller receives
                // whatever the fallback finds.
                return GetFallbackInstances();
            }

            // Holds at least one entry here, because an empty scan has already returned through
            // the fallback.
            return instances;
        }

        // Fallback method for basic instance detection
        private List<ETABSInstanceInfo> GetFallbackInstances()
        {
            // Looks up only the single object registered as active under the ProgID, so this path
            // yields at most one entry and performs no duplicate check.
            List<ETABSInstanceInfo> instances = new List<ETABSInstanceInfo>();
            
            try
            {
                // Try to get the default active instance
                cOAPI defaultInstance = (cOAPI)Marshal.GetActiveObject("CSI.ETABS.API.ETABSObject");
                // GetActiveObject throws when no such object is registered; the outer catch turns
                // that, or a failing SapModel read, into an empty list.
                if (defaultInstance != null && defaultInstance.SapModel != null)
                {
                    string modelPath = "";
                    string modelName = "ETABS Model";
                    
                    try
                    {
                        // Reads SapModel again rather than reusing the checked value; a throw here
                        // keeps the instance but labels it "ETABS Model (Active)".
                        modelPath = defaultInstance.SapModel.GetModelFilename(true);
                        if (!string.IsNullOrEmpty(modelPath))
                        {
                            modelName = System.IO.Path.GetFileName(modelPath);
                        }
                        else
                        {
                            modelName = "Untitled Model";
                        }
                    }
                    catch
                    {
                        // This name differs from the unsaved-model name, so a user can tell a
                        // failed path lookup from a model that has simply never been saved.
                        modelName = "ETABS Model (Active)";
                    }

                    instances.Add(new ETABSInstanceInfo
                    {
                        Instance = defaultInstance,
                        ModelName = modelName,
                        ModelPath = modelPath
                    });
                }
            }
            catch
            {
                // No active instances available
            }

            // Empty or one entry, never more.
            return instances;
        }

        /// <summary>
        /// Attaches to the active ETABS object with no selection step. It succeeds only when a
        /// model handle exists and GetModelFilename returns a non-blank path; every other outcome
        /// ends in Disconnect and false.
        /// </summary>
        public bool ConnectToETABS()
        {
            try
            {
                // Try to attach to an existing instance of the program
                _etabsObject = (cOAPI)Marshal.GetActiveObject("CSI.ETABS.API.ETABSObject");
                // Fields are assigned before validation, so a failed check relies on Disconnect to
                // release and clear them again.
                _sapModel = _etabsObject.SapModel;
                _isConnected = (_sapModel != null);

                if (_isConnected)
                {
                    // IMPORTANT: If there's no model file attached, treat as not connected.
                    // ETABS keeps one process open even after closing the app, so an "instance"
                    // may exist but not have a model yet. In that case, the modal logic should
                    // wait until the user opens/creates a model and then refresh to connect.
                    string path = string.Empty;
                    try
                    {
                        // A throw from GetModelFilename is treated the same as an empty path,
                        // which leads to a disconnect below.
                        path = _sapModel.GetModelFilename(true);
                    }
                    catch
                    {
                        path = string.Empty;
                    }

                    if (string.IsNullOrWhiteSpace(path))
                    {
                        Disconnect();
                        return false;
                    }
                }

                // Reached with true only after a non-blank path was found, or with false when
                // SapModel was null.
                return _isConnected;
            }
            catch (Exception)
            {
                // Covers GetActiveObject failing because no ETABS is registered, as well as a COM
                // error while reading SapModel.
                Disconnect();
                return false;
            }
        }

        // Connect to a specific instance
        public bool ConnectToETABS(ETABSInstanceInfo instanceInfo)
        {
            // Connects to an entry from GetRunningETABSInstances with the same model-path check as
            // the parameterless overload.
            try
            {
                // A null entry or proxy still runs Disconnect, so any earlier connection is
                // dropped rather than kept.
                if (instanceInfo == null || instanceInfo.Instance == null)
                {
                    Disconnect();
                    return false;
                }

                // Stores the caller's proxy reference directly, so a later Disconnect releases the
                // same proxy that the ETABSInstanceInfo entry holds.
                _etabsObject = instanceInfo.Instance;
                _sapModel = _etabsObject.SapModel;
                _isConnected = (_sapModel != null);

                if (_isConnected)
                {
                    // Validate that the connected instance actually has a model loaded.
                    string path = string.Empty;
                    try
                    {
                        path = _sapModel.GetModelFilename(true);
                    }
                    catch
                    {
                        path = string.Empty;
                    }

                    // An instance found in the list can still fail here if its model path is
                    // blank, which is the case for an unsaved model.
                    if (string.IsNullOrWhiteSpace(path))
                    {
                        Disconnect();
                        return false;
                    }
                }

                return _isConnected;
            }
            catch (Exception)
            {
                // Any exception leaves all three fields cleared.
                Disconnect();
                return false;
            }
        }
        /// <summary>
        /// Fully releases the COM proxies and clears all fields; safe to call repeatedly because
        /// each release is guarded by a null check and a catch. An ETABSInstanceInfo whose proxy
        /// was passed to ConnectToETABS holds a released proxy afterwards, so a fresh list is
        /// needed before reconnecting to it.
        /// </summary>
        public void Disconnect()
        {
            if (_sapModel != null)
            {
                try
                {
                    // FinalReleaseComObject drops every reference count this process holds on the
                    // proxy, not just one.
                    Marshal.FinalReleaseComObject(_sapModel);
                }
                catch
                {
                    // Ignore release errors
                }
            }

            if (_etabsObject != null)
            {
                try
                {
                    Marshal.FinalReleaseComObject(_etabsObject);
                }
                catch
                {
                    // Ignore release errors
                }
            }

            // Cleared after the releases so IsConnected and EnsureConnected report disconnected
            // from here on.
            _sapModel = null;
            _etabsObject = null;
            _isConnected = false;
        }

        /// <summary>
        /// Called first by every label method and before each method's try block, so a missing
        /// connection surfaces as InvalidOperationException and not as an empty result.
        /// </summary>
        private void EnsureConnected()
        {
            if (!_isConnected || _sapModel == null)
                throw new InvalidOperationException("Not connected to ETABS.");
        }

        // Get selected wall elements (Area objects)
        public List<string> GetSelectedWallElements()
        {
            // Not wrapped in try, so a COM exception from GetSelected reaches the caller.
            EnsureConnected();

            int numberItems = 0;
            int[] objectType = null;
            string[] objectName = null;

            List<string> wallNames = new List<string>();

            // GetSelected fills parallel arrays: objectType[i] and objectName[i] describe the same
            // selected item, and the loop below reads numberItems entries from both.
            int result = _sapModel.SelectObj.GetSelected(ref numberItems, ref objectType, ref objectName);
            
            // A nonzero return, an empty selection or a missing array all yield an empty list.
            if (result == 0 && numberItems > 0 && objectType != null && objectName != null)
            {
                for (int i = 0; i < numberItems; i++)
                {
                    // ObjectType 5 is AREA object type in ETABS API
                    if (objectType[i] == 5)
                    {
                        wallNames.Add(objectName[i]);
                    }
                }
            }

            // Names keep the order ETABS returned them in; anything selected that is not of that
            // type, such as points or frames, is left out.
            return wallNames;
        }

        // Remove labels from selected walls
        // Returns: tuple (totalRemoved, pierRemoved, spandrelRemoved)
        public (int totalRemoved, int pierRemoved, int spandrelRemoved) RemoveLabelsFromWalls(List<string> wallNames)
        {
            // Clears both the pier and the spandrel label on each named wall and counts successful
            // clears per kind; a wall can add to both counts.
            EnsureConnected();

            // Null or empty input returns zeros without refreshing the view.
            if (wallNames == null || wallNames.Count == 0)
                return (0, 0, 0);

            int pierRemoved = 0;
            int spandrelRemoved = 0;

            // Duplicate names are processed again, but after the first pass GetPier reports "None"
            // or blank, so they normally add nothing to the counts.
            foreach (string wallName in wallNames)
            {
                if (string.IsNullOrWhiteSpace(wallName))
                    continue;

                try
                {
                    // Remove pier label if present
                    string pierName = string.Empty;
                    // The pier name comes back through the ref argument; a nonzero return leaves
                    // the wall's pier untouched.
                    int pierRet = _sapModel.AreaObj.GetPier(wallName, ref pierName);
                    System.Diagnostics.Debug.WriteLine($"Wall '{wallName}': GetPier ret={pierRet}, pierName='{pierName}'");
                    
                    // A blank name or the literal "None" is treated as no label, so such walls are
                    // skipped and not counted.
                    if (pierRet == 0 && !string.IsNullOrWhiteSpace(pierName) && pierName != "None")
                    {
                        // Try to remove by setting to "None" first
                        System.Diagnostics.Debug.WriteLine($"Removing pier label '{pierName}' from wall '{wallName}'");
                        // The item type is passed as a cast from 0, as in the other per-wall label
                        // calls outside the Export methods.
                        int clearRet = _sapModel.AreaObj.SetPier(wallName, "None", (ETABSv1.eItemType)0);
                        System.Diagnostics.Debug.WriteLine($"SetPier('None') ret={clearRet}");
                        if (clearRet == 0)
                        {
                            pierRemoved++;
                            System.Diagnostics.Debug.WriteLine($"Successfully removed pier label from '{wallName}'");
                        }
                        else
                        {
                            // Some API wrappers may accept empty string
                            clearRet = _sapModel.AreaObj.SetPier(wallName, "", (ETABSv1.eItemType)0);
                            // The empty-string attempt runs only after the "None" attempt returned
                            // nonzero, and a wall is counted at most once for its pier whichever
                            // call succeeded.
                            if (clearRet == 0)
                            {
                                pierRemoved++;
                                System.Diagnostics.Debug.WriteLine($"Successfully removed pier label from '{wallName}' (using empty string)");
                            }
                        }
                    }

                    // Remove spandrel label if present
                    string spandrelName = string.Empty;
                    // The spandrel step runs even when the pier step failed by return code; only
                    // an exception skips it.
                    int spanRet = _sapModel.AreaObj.GetSpandrel(wallName, ref spandrelName);
                    System.Diagnostics.Debug.WriteLine($"Wall '{wallName}': GetSpandrel ret={spanRet}, spandrelName='{spandrelName}'");
                    
                    if (spanRet == 0 && !string.IsNullOrWhiteSpace(spandrelName) && spandrelName != "None")
                    {
                        // Try to remove by setting to "None" first
                        System.Diagnostics.Debug.WriteLine($"Removing spandrel label '{spandrelName}' from wall '{wallName}'");
                        int clearRet = _sapModel.AreaObj.SetSpandrel(wallName, "None", (ETABSv1.eItemType)0);
                        System.Diagnostics.Debug.WriteLine($"SetSpandrel('None') ret={clearRet}");
                        if (clearRet == 0)
                        {
                            spandrelRemoved++;
                            System.Diagnostics.Debug.WriteLine($"Successfully removed spandrel label from '{wallName}'");
                        }
                        else
                        {
                            // Try with empty string
                            clearRet = _sapModel.AreaObj.SetSpandrel(wallName, "", (ETABSv1.eItemType)0);
                            if (clearRet == 0)
                            {
                                spandrelRemoved++;
                                System.Diagnostics.Debug.WriteLine($"Successfully removed spandrel label from '{wallName}' (using empty string)");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception abandons the rest of that wall only; a pier removal already
                    // counted for it stays counted.
                    System.Diagnostics.Debug.WriteLine($"Exception processing wall '{wallName}': {ex.Message}");
                }
            }
            
            // Refresh errors are swallowed so they cannot hide the counts already gathered.
            try { _sapModel.View.RefreshView(); } catch { }

            // For example, three walls where two had piers and one had a spandrel, all cleared,
            // return (3, 2, 1).
            return (pierRemoved + spandrelRemoved, pierRemoved, spandrelRemoved);
        }

        // Get unique labels used on the given walls
        // Returns: tuple (pierLabels, spandrelLabels) with unique non-"None" labels
        public (List<string> pierLabels, List<string> spandrelLabels) GetUniqueLabelsFromWalls(List<string> wallNames)
        {
            // Reads the labels on the given walls without changing them, merging repeats into
            // sorted lists.
            EnsureConnected();

            // Default string equality is case-sensitive, so "P1" and "p1" are kept as separate
            // labels.
            HashSet<string> uniquePierLabels = new HashSet<string>();
            HashSet<string> uniqueSpandrelLabels = new HashSet<string>();

            // Connection is checked before input, so a null list still throws when disconnected.
            if (wallNames == null || wallNames.Count == 0)
                return (new List<string>(), new List<string>());

            foreach (string wallName in wallNames)
            {
                if (string.IsNullOrWhiteSpace(wallName))
                    continue;

                try
                {
                    // Get pier label
                    string pierName = string.Empty;
                    // A failed lookup on one wall only means that wall contributes no label.
                    int pierRet = _sapModel.AreaObj.GetPier(wallName, ref pierName);
                    if (pierRet == 0 && !string.IsNullOrWhiteSpace(pierName) && pierName != "None")
                    {
                        uniquePierLabels.Add(pierName);
                    }

                    // Get spandrel label
                    string spandrelName = string.Empty;
                    int spanRet = _sapModel.AreaObj.GetSpandrel(wallName, ref spandrelName);
                    if (spanRet == 0 && !string.IsNullOrWhiteSpace(spandrelName) && spandrelName != "None")
                    {
                        uniqueSpandrelLabels.Add(spandrelName);
                    }
                }
                catch (Exception ex)
                {
                    // An exception drops that wall's remaining lookup, and the loop moves on to
                    // the next wall.
                    System.Diagnostics.Debug.WriteLine($"Error getting labels from wall '{wallName}': {ex.Message}");
                }
            }

            // OrderBy uses the default string comparer, so numbers sort as text: "P10" comes
            // before "P2".
            return (
                uniquePierLabels.OrderBy(x => x).ToList(),
                uniqueSpandrelLabels.OrderBy(x => x).ToList()
            );
        }

        // Assign labels to selected walls
        // Returns: number of walls successfully labeled
        public int AssignLabelsToWalls(List<string> wallNames, string pierLabel, string spandrelLabel)
        {
            // Applies the given pier and spandrel labels to every listed wall. A blank label
            // leaves that kind untouched, the literal "None" clears it, and any other value is
            // first ensured as a definition and then assigned.
            EnsureConnected();

            // Null or empty input returns 0 without refreshing the view.
            if (wallNames == null || wallNames.Count == 0)
                return 0;

            int successCount = 0;

            foreach (string wallName in wallNames)
            {
                if (string.IsNullOrWhiteSpace(wallName))
                    continue;

                try
                {
                    bool pierAssigned = false;
                    bool spandrelAssigned = false;

                    // Assign pier label if specified
                    if (!string.IsNullOrWhiteSpace(pierLabel))
                    {
                        // "None" is compared case-sensitively, so "none" would be created as an
                        // ordinary label named "none".
                        if (pierLabel != "None")
                        {
                            // Ensure the label exists - create it if it doesn't
                            _sapModel.PierLabel.SetPier(pierLabel);
                            
                            // Assign the label to the wall
                            int clearRet = _sapModel.AreaObj.SetPier(wallName, pierLabel, (ETABSv1.eItemType)0);
                            // The result of PierLabel.SetPier above is not read; only the
                            // AreaObj.SetPier return decides pierAssigned, so a failed definition
                            // shows up as a failed assignment.
                            if (clearRet == 0)
                            {
                                pierAssigned = true;
                                System.Diagnostics.Debug.WriteLine($"Successfully assigned pier label '{pierLabel}' to wall '{wallName}'");
                            }
                            else
                            {
                                System.Diagnostics.Debug.WriteLine($"Failed to assign pier label '{pierLabel}' to wall '{wallName}': ret={clearRet}");
                            }
                        }
                        else
                        {
                            // Clear pier label
                            int clearRet = _sapModel.AreaObj.SetPier(wallName, "None", (ETABSv1.eItemType)0);
                            if (clearRet == 0)
                            {
                                pierAssigned = true;
                                System.Diagnostics.Debug.WriteLine($"Successfully set pier label to 'None' for wall '{wallName}'");
                            }
                            else
                            {
                                System.Diagnostics.Debug.WriteLine($"Failed to set pier label to 'None' for wall '{wallName}': ret={clearRet}");
                            }
                        }
                    }

                    // Assign spandrel label if specified
                    if (!string.IsNullOrWhiteSpace(spandrelLabel))
                    {
                        // Same split as for piers: "None" clears, any other value ensures the
                        // definition exists and then assigns it.
                        if (spandrelLabel != "None")
                        {
                            // Ensure the label exists - create it if it doesn't
                            _sapModel.SpandrelLabel.SetSpandrel(spandrelLabel, false);
                            
                            // Assign the label to the wall
                            int clearRet = _sapModel.AreaObj.SetSpandrel(wallName, spandrelLabel, (ETABSv1.eItemType)0);
                            // The spandrel definition call passes false and its return is not
                            // read; success rests on AreaObj.SetSpandrel alone.
                            if (clearRet == 0)
                            {
                                spandrelAssigned = true;
                                System.Diagnostics.Debug.WriteLine($"Successfully assigned spandrel label '{spandrelLabel}' to wall '{wallName}'");
                            }
                            else
                            {
                                System.Diagnostics.Debug.WriteLine($"Failed to assign spandrel label '{spandrelLabel}' to wall '{wallName}': ret={clearRet}");
                            }
                        }
                        else
                        {
                            // Clear spandrel label
                            int clearRet = _sapModel.AreaObj.SetSpandrel(wallName, "None", (ETABSv1.eItemType)0);
                            if (clearRet == 0)
                            {
                                spandrelAssigned = true;
                                System.Diagnostics.Debug.WriteLine($"Successfully set spandrel label to 'None' for wall '{wallName}'");
                            }
                            else
                            {
                                System.Diagnostics.Debug.WriteLine($"Failed to set spandrel label to 'None' for wall '{wallName}': ret={clearRet}");
                            }
                        }
                    }

                    // Count as successful if we assigned what was requested
                    bool pierRequested = !string.IsNullOrWhiteSpace(pierLabel);
                    bool spandrelRequested = !string.IsNullOrWhiteSpace(spandrelLabel);
                    
                    // A wall counts when either requested label succeeded, or when neither was
                    // requested. For example, pier "P1" failing while spandrel "S1" succeeds still
                    // counts the wall, and two blank labels count every non-blank wall name
                    // without calling ETABS.
                    if ((pierRequested && pierAssigned) || (spandrelRequested && spandrelAssigned) || (!pierRequested && !spandrelRequested))
                    {
                        successCount++;
                    }
                }
                catch (Exception ex)
                {
                    // An exception, for instance from the definition call, skips the rest of that
                    // wall, and the wall is not counted.
                    System.Diagnostics.Debug.WriteLine($"Error assigning labels to wall '{wallName}': {ex.Message}");
                }
            }
            
            try { _sapModel.View.RefreshView(); } catch { }
            
            // Counts walls, not labels, so a wall that got both a pier and a spandrel adds one.
            return successCount;
        }

        // Export pier labels to the first N walls; pairs walls and labels by index
        public int ExportLabelsToWalls(List<string> wallNames, List<string> labels, bool deleteExisting)
        {
            // Pairs wallNames[i] with labels[i] and sets each pair's pier label, returning how
            // many assignments ETABS accepted.
            EnsureConnected();

            if (wallNames == null || wallNames.Count == 0 || labels == null || labels.Count == 0)
                return 0;

            // Only the shorter length is processed: 5 walls and 3 labels label the first 3 walls
            // and leave the last 2 untouched.
            int count = Math.Min(wallNames.Count, labels.Count);
            if (deleteExisting)
            {
                // Remove existing labels on the processed walls
                List<string> process = wallNames.GetRange(0, count);
                // RemoveLabelsFromWalls clears both pier and spandrel labels on those walls and
                // refreshes the view, and its counts are discarded.
                RemoveLabelsFromWalls(process);
            }

            int assigned = 0;
            for (int i = 0; i < count; i++)
            {
                string wall = wallNames[i];
                string label = labels[i];
                // A blank wall or label skips that index only; later pairs keep their original
                // positions.
                if (string.IsNullOrWhiteSpace(wall) || string.IsNullOrWhiteSpace(label))
                    continue;

                // Ensure the pier label definition exists; create if missing
                int pierDef = _sapModel.PierLabel.SetPier(label);
                // A nonzero return from the definition call skips this pair without touching the
                // wall.
                if (pierDef != 0)
                {
                    // Could not create/ensure definition; skip this assignment
                    System.Diagnostics.Debug.WriteLine($"Failed to create pier label '{label}': ret={pierDef}");
                    continue;
                }

                // Assign pier label
                int ret = _sapModel.AreaObj.SetPier(wall, label, eItemType.Objects);
                // Unlike the other per-wall label calls, this one names the item type through the
                // enum member.
                if (ret == 0) assigned++;
                else
                {
                    System.Diagnostics.Debug.WriteLine($"Failed to assign pier label '{label}' to wall '{wall}': ret={ret}");
                }
            }

            // Nothing here catches COM exceptions, so one throwing call ends the whole export with
            // an exception and no count. The view is refreshed only when deleteExisting ran the
            // removal.
            return assigned;
        }

        // Export spandrel labels to the first N walls
        public int ExportSpandrelLabelsToWalls(List<string> wallNames, List<string> labels, bool deleteExisting)
        {
            // Spandrel counterpart of ExportLabelsToWalls, with the same index pairing,
            // shorter-length limit and skipping rules.
            EnsureConnected();

            if (wallNames == null || wallNames.Count == 0 || labels == null || labels.Count == 0)
                return 0;

            // For example, 2 walls and 4 labels process only indexes 0 and 1.
            int count = Math.Min(wallNames.Count, labels.Count);
            if (deleteExisting)
            {
                // Remove existing labels on the processed walls
                List<string> process = wallNames.GetRange(0, count);
                // Here too the removal clears pier labels as well as spandrel labels on the
                // processed walls.
                RemoveLabelsFromWalls(process);
            }

            int assigned = 0;
            for (int i = 0; i < count; i++)
            {
                string wall = wallNames[i];
                string label = labels[i];
                // Skipped pairs are not counted and do not shift later pairs.
                if (string.IsNullOrWhiteSpace(wall) || string.IsNullOrWhiteSpace(label))
                    continue;

                // Ensure the spandrel label definition exists; create if missing
                int spandrelDef = _sapModel.SpandrelLabel.SetSpandrel(label, false);
                // The definition is ensured with the false argument used throughout this class; a
                // nonzero return skips only this pair.
                if (spandrelDef != 0)
                {
                    // Could not create/ensure definition; skip this assignment
                    System.Diagnostics.Debug.WriteLine($"Failed to create spandrel label '{label}': ret={spandrelDef}");
                    continue;
                }

                // Assign spandrel label
                int ret = _sapModel.AreaObj.SetSpandrel(wall, label, eItemType.Objects);
                // Only a return of 0 counts; other codes are logged and the loop continues.
                if (ret == 0) assigned++;
                else
                {
                    System.Diagnostics.Debug.WriteLine($"Failed to assign spandrel label '{label}' to wall '{wall}': ret={ret}");
                }
            }
            // No refresh happens here unless deleteExisting triggered one inside
            // RemoveLabelsFromWalls.
            return assigned;
        }

        // Get all current pier and spandrel labels from the ETABS model
        public (List<string> pierLabels, List<string> spandrelLabels) GetAllLabels()
        {
            // Returns every pier and spandrel label defined in the model, whether or not any wall
            // uses it.
            EnsureConnected();
            
            List<string> pierLabels = new List<string>();
            List<string> spandrelLabels = new List<string>();

            try
            {
                // Get all pier labels
                int numPiers = 0;
                string[] pierNames = null;
                // ETABS allocates and fills the array through the ref arguments, so they start as
                // 0 and null.
                int pierRet = _sapModel.PierLabel.GetNameList(ref numPiers, ref pierNames);
                if (pierRet == 0 && numPiers > 0 && pierNames != null)
                {
                    // The names are added in the order ETABS returned them, unsorted.
                    pierLabels.AddRange(pierNames);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error getting pier labels: {ex.Message}");
            }

            // A separate try, so a failure reading piers does not stop the spandrel read.
            try
            {
                // Get all spandrel labels
                int numSpandrels = 0;
                string[] spandrelNames = null;
                bool[] isMultiStory = null;
                // The multi-story flags are returned by ETABS but not used here.
                int spandrelRet = _sapModel.SpandrelLabel.GetNameList(ref numSpandrels, ref spandrelNames, ref isMultiStory);
                if (spandrelRet == 0 && numSpandrels > 0 && spandrelNames != null)
                {
                    spandrelLabels.AddRange(spandrelNames);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error getting spandrel labels: {ex.Message}");
            }

            // An empty list can mean no labels or a failed read; callers cannot tell the two
            // apart.
            return (pierLabels, spandrelLabels);
        }

        // Delete all pier labels from the ETABS model
        public int DeleteAllPierLabels()
        {
            // Clears every pier assignment in the model and then removes each pier label
            // definition, returning how many definitions were removed.
            EnsureConnected();

            // Reuses GetAllLabels, so a failed pier read looks like no labels and the method
            // returns 0 without touching any wall.
            var (pierLabels, _) = GetAllLabels();
            
            if (pierLabels.Count == 0)
                return 0;

            // First, clear pier assignments from all walls
            try
            {
                int numAreas = 0;
                string[] areaNames = null;
                // Walks every area object in the model, not just the selection. SetPier results
                // are ignored, and an exception anywhere stops the walk while the definition
                // deletion below still runs.
                int areaResult = _sapModel.AreaObj.GetNameList(ref numAreas, ref areaNames);
                if (areaResult == 0 && numAreas > 0 && areaNames != null)
                {
                    foreach (string areaName in areaNames)
                    {
                        string pierName = string.Empty;
                        int pierRet = _sapModel.AreaObj.GetPier(areaName, ref pierName);
                        if (pierRet == 0 && !string.IsNullOrWhiteSpace(pierName) && pierName != "None")
                        {
                            _sapModel.AreaObj.SetPier(areaName, "None", (ETABSv1.eItemType)0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error clearing pier assignments: {ex.Message}");
            }

            // Now delete the pier label definitions
            int deletedCount = 0;
            // Definitions are deleted only after assignments were cleared, so a label still
            // assigned to a wall at this point comes from a failed clear above.
            foreach (string label in pierLabels)
            {
                try
                {
                    // Stays -1 when both calls throw, so such a label is logged as failed.
                    int result = -1;
                    
                    // Approach 1: Try PierLabel.Delete if it exists
                    try
                    {
                        // A nonzero return from Delete does not trigger the ChangeName attempt;
                        // only an exception does.
                        result = _sapModel.PierLabel.Delete(label);
                    }
                    catch
                    {
                        // Approach 2: Try ChangeName to empty string (some APIs allow this as removal)
                        try
                        {
                            // Renaming to an empty string is the second attempt, and its return is
                            // judged the same way as Delete's.
                            result = _sapModel.PierLabel.ChangeName(label, "");
                        }
                        catch
                        {
                            System.Diagnostics.Debug.WriteLine($"Both Delete and ChangeName failed for pier label '{label}'");
                        }
                    }

                    if (result == 0)
                    {
                        deletedCount++;
                        System.Diagnostics.Debug.WriteLine($"Successfully deleted pier label '{label}'");
                    }
                    else
                    {
                        System.Diagnostics.Debug.WriteLine($"Failed to delete pier label '{label}': ret={result}");
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine($"Error deleting pier label '{label}': {ex.Message}");
                }
            }

            // Refresh view to ensure changes are visible
            try { _sapModel.View.RefreshView(); } catch { }

            // Counts definitions removed, not walls cleared.
            return deletedCount;
        }

        // Delete all spandrel labels from the ETABS model
        public int DeleteAllSpandrelLabels()
        {
            // Spandrel counterpart of DeleteAllPierLabels: clear every spandrel assignment, then
            // delete each spandrel label definition.
            EnsureConnected();

            // A failed spandrel read returns an empty list here and the method returns 0.
            var (_, spandrelLabels) = GetAllLabels();
            
            if (spandrelLabels.Count == 0)
                return 0;

            // First, clear spandrel assignments from all walls
            try
            {
                int numAreas = 0;
                string[] areaNames = null;
                // Covers every area object in the model; a failing clear on one wall is not
                // reported, but an exception ends the walk.
                int areaResult = _sapModel.AreaObj.GetNameList(ref numAreas, ref areaNames);
                if (areaResult == 0 && numAreas > 0 && areaNames != null)
                {
                    foreach (string areaName in areaNames)
                    {
                        string spandrelName = string.Empty;
                        int spandrelRet = _sapModel.AreaObj.GetSpandrel(areaName, ref spandrelName);
                        if (spandrelRet == 0 && !string.IsNullOrWhiteSpace(spandrelName) && spandrelName != "None")
                        {
                            _sapModel.AreaObj.SetSpandrel(areaName, "None", (ETABSv1.eItemType)0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error clearing spandrel assignments: {ex.Message}");
            }

            // Now delete the spandrel label definitions
            int deletedCount = 0;
            foreach (string label in spandrelLabels)
            {
                try
                {
                    // Remains -1 when both Delete and ChangeName throw.
                    int result = -1;
                    
                    // Approach 1: Try SpandrelLabel.Delete if it exists
                    try
                    {
                        // Only an exception here moves on to the ChangeName attempt; a nonzero
                        // return is simply counted as a failure.
                        result = _sapModel.SpandrelLabel.Delete(label);
                    }
                    catch
                    {
                        // Approach 2: Try ChangeName to empty string (some APIs allow this as removal)
                        try
                        {
                            result = _sapModel.SpandrelLabel.ChangeName(label, "");
                        }
                        catch
                        {
                            System.Diagnostics.Debug.WriteLine($"Both Delete and ChangeName failed for spandrel label '{label}'");
                        }
                    }

                    if (result == 0)
                    {
                        deletedCount++;
                        System.Diagnostics.Debug.WriteLine($"Successfully deleted spandrel label '{label}'");
                    }
                    else
                    {
                        System.Diagnostics.Debug.WriteLine($"Failed to delete spandrel label '{label}': ret={result}");
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine($"Error deleting spandrel label '{label}': {ex.Message}");
                }
            }

            // Refresh view to ensure changes are visible
            try { _sapModel.View.RefreshView(); } catch { }

            // Number of spandrel definitions removed; cleared walls are not counted.
            return deletedCount;
        }

        // Create a default pier label with the specified name
        public int CreateDefaultPierLabel(string labelName)
        {
            // Ensures a pier label definition exists and maps the ETABS result to 1 or 0 so
            // callers can add it to a count.
            EnsureConnected();
            
            try
            {
                int result = _sapModel.PierLabel.SetPier(labelName);
                return result == 0 ? 1 : 0; // Return 1 if created successfully, 0 if failed
            }
            catch
            {
                // Only exceptions from the SetPier call become 0; EnsureConnected runs before the
                // try, so a missing connection still throws.
                return 0;
            }
        }

        // Create a default spandrel label with the specified name
        public int CreateDefaultSpandrelLabel(string labelName)
        {
            // Spandrel counterpart of CreateDefaultPierLabel, with the same 1 or 0 result.
            EnsureConnected();
            
            try
            {
                // Passes false as the second argument, the same value used wherever this class
                // creates spandrel definitions.
                int result = _sapModel.SpandrelLabel.SetSpandrel(labelName, false);
                return result == 0 ? 1 : 0; // Return 1 if created successfully, 0 if failed
            }
            catch
            {
                return 0;
            }
        }

        // Delete specific pier labels by name
        public int DeletePierLabels(List<string> labelNames)
        {
            // Removes only the named pier labels: first clears them from walls, then deletes their
            // definitions, returning how many definitions were removed.
            EnsureConnected();

            // Null or empty input returns 0 before any wall is read.
            if (labelNames == null || labelNames.Count == 0)
                return 0;

            // First, clear assignments to any wall that uses these labels
            try
            {
                int numAreas = 0;
                string[] areaNames = null;
                // Every area object in the model is checked, so walls outside the current
                // selection lose these labels too.
                int areaResult = _sapModel.AreaObj.GetNameList(ref numAreas, ref areaNames);
                if (areaResult == 0 && numAreas > 0 && areaNames != null)
                {
                    foreach (string areaName in areaNames)
                    {
                        string pierName = string.Empty;
                        int pierRet = _sapModel.AreaObj.GetPier(areaName, ref pierName);
                        if (pierRet == 0 && !string.IsNullOrWhiteSpace(pierName) && pierName != "None")
                        {
                            // Check if this pier name is in our list to delete
                            if (labelNames.Contains(pierName, StringComparer.OrdinalIgnoreCase))
                            {
                                // The match above ignores case, so a wall labelled "p1" is cleared
                                // when "P1" is listed, while Delete below receives the listed
                                // spelling unchanged.
                                _sapModel.AreaObj.SetPier(areaName, "None", (ETABSv1.eItemType)0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error clearing pier assignments: {ex.Message}");
            }

            // Now delete the pier label definitions
            int deletedCount = 0;
            foreach (string label in labelNames)
            {
                // Blank names were never matched against walls and are skipped here as well.
                if (string.IsNullOrWhiteSpace(label))
                    continue;

                try
                {
                    int result = -1;
                    
                    // Approach 1: Try PierLabel.Delete if it exists
                    try
                    {
                        // Only an exception from Delete leads to the ChangeName attempt; a nonzero
                        // return is just logged.
                        result = _sapModel.PierLabel.Delete(label);
                    }
                    catch
                    {
                        // Approach 2: Try ChangeName to empty string (some APIs allow this as removal)
                        try
                        {
                            result = _sapModel.PierLabel.ChangeName(label, "");
                        }
                        catch
                        {
                            System.Diagnostics.Debug.WriteLine($"Both Delete and ChangeName failed for pier label '{label}'");
                        }
                    }

                    // A name that is not defined in the model is logged as a failure and not
                    // counted.
                    if (result == 0)
                    {
                        deletedCount++;
                        System.Diagnostics.Debug.WriteLine($"Successfully deleted pier label '{label}'");
                    }
                    else
                    {
                        System.Diagnostics.Debug.WriteLine($"Failed to delete pier label '{label}': ret={result}");
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine($"Error deleting pier label '{label}': {ex.Message}");
                }
            }

            // Refresh view to ensure changes are visible
            try { _sapModel.View.RefreshView(); } catch { }

            // Counts definitions deleted; a name listed twice is attempted twice.
            return deletedCount;
        }

        // Delete specific spandrel labels by name
        public int DeleteSpandrelLabels(List<string> labelNames)
        {
            // Spandrel counterpart of DeletePierLabels, with the same clear-then-delete order.
            EnsureConnected();

            if (labelNames == null || labelNames.Count == 0)
                return 0;

            // First, clear assignments to any wall that uses these labels
            try
            {
                int numAreas = 0;
                string[] areaNames = null;
                int areaResult = _sapModel.AreaObj.GetNameList(ref numAreas, ref areaNames);
                if (areaResult == 0 && numAreas > 0 && areaNames != null)
                {
                    foreach (string areaName in areaNames)
                    {
                        string spandrelName = string.Empty;
                        int spandrelRet = _sapModel.AreaObj.GetSpandrel(areaName, ref spandrelName);
                        if (spandrelRet == 0 && !string.IsNullOrWhiteSpace(spandrelName) && spandrelName != "None")
                        {
                            // Check if this spandrel name is in our list to delete
                            if (labelNames.Contains(spandrelName, StringComparer.OrdinalIgnoreCase))
                            {
                                // Cleared when the wall's spandrel matches a listed name ignoring
                                // case; SetSpandrel's return is not checked.
                                _sapModel.AreaObj.SetSpandrel(areaName, "None", (ETABSv1.eItemType)0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error clearing spandrel assignments: {ex.Message}");
            }

            // Now delete the spandrel label definitions
            int deletedCount = 0;
            foreach (string label in labelNames)
            {
                // Blank entries are skipped before any ETABS call.
                if (string.IsNullOrWhiteSpace(label))
                    continue;

                try
                {
                    int result = -1;
                    
                    // Approach 1: Try SpandrelLabel.Delete if it exists
                    try
                    {
                        // As with piers, ChangeName runs only when Delete throws.
                        result = _sapModel.SpandrelLabel.Delete(label);
                    }
                    catch
                    {
                        // Approach 2: Try ChangeName to empty string (some APIs allow this as removal)
                        try
                        {
                            result = _sapModel.SpandrelLabel.ChangeName(label, "");
                        }
                        catch
                        {
                            System.Diagnostics.Debug.WriteLine($"Both Delete and ChangeName failed for spandrel label '{label}'");
                        }
                    }

                    if (result == 0)
                    {
                        deletedCount++;
                        System.Diagnostics.Debug.WriteLine($"Successfully deleted spandrel label '{label}'");
                    }
                    else
                    {
                        System.Diagnostics.Debug.WriteLine($"Failed to delete spandrel label '{label}': ret={result}");
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine($"Error deleting spandrel label '{label}': {ex.Message}");
                }
            }

            // Refresh view to ensure changes are visible
            try { _sapModel.View.RefreshView(); } catch { }

            // Number of spandrel definitions removed, after a view refresh whose errors are
            // ignored.
            return deletedCount;
        }
    }
}
