/*
 * Talks to the ETABS model through the shared mySapModel field to find the concrete column design
 * tables, read them, and export what the form shows. Selected frame names (unique names plus
 * labels) are collected into a set, and FilterToSelection later matches table rows against that
 * set. Table lookup starts from GetAvailableTables, which lists keys and display names, and picks
 * a key by exact match, substring match or keyword scoring. GetTableForDisplayArray returns a flat
 * row-major string array, and BuildDataTable turns it into a DataTable of string columns for the
 * grid. The export handler writes whatever DataTable is bound to dataGridView1 to a CSV file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Text;
using ClosedXML.Excel;
using ETABSv1;
using System.Net.Http;
namespace torteZa
{
    /// <summary>
    /// Form for scheduling RC column rebar information from ETABS
    /// </summary>
    public partial class ColumnRebarSchedulerForm : Form
    {
        /// <summary>
        /// Returns the unique names and labels of the currently selected frame objects, so a row
        /// can match the selection by either identifier.
        /// </summary>
        private HashSet<string> GetSelectedFrameNames()
        {
            // The set ignores case, so a later Contains call matches "c1" against "C1", and adding
            // a label equal to a unique name keeps a single entry.
            var selected = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            int numberNames = 0;
            int[] objectTypes = null;
            string[] names = null;

            // GetSelected fills parallel arrays: names[i] is an object of type objectTypes[i], and
            // non-frame selections such as points or areas are skipped below.
            int ret = mySapModel.SelectObj.GetSelected(ref numberNames, ref objectTypes, ref names);
            // object type 2 = frame

            if (ret == 0 && numberNames > 0 && names != null)
            {
                for (int i = 0; i < numberNames; i++)
                {
                    if (objectTypes[i] == 2)
                    {
                        var uniq = names[i];
                        // Blank names are dropped so an empty string can never match a blank cell
                        // during filtering.
                        if (!string.IsNullOrWhiteSpace(uniq)) selected.Add(uniq);
                        
                        // Also capture the label if possible
                        string pid = "", storey = "";
                        // The label comes back in pid and the story in storey, and only the label
                        // is kept. If the lookup returns nonzero, only the unique name is added.
                        if (mySapModel.FrameObj.GetLabelFromName(uniq, ref pid, ref storey) == 0)
                        {
                            if (!string.IsNullOrWhiteSpace(pid)) selected.Add(pid);
                            
                        }
                    }
                }
            }
            // The set is empty when the API call fails, nothing is selected, or no selected object
            // is a frame.
            return selected;
        }

        /// <summary>
        /// Runs concrete frame design only when HasConcreteDesignResults finds no populated design
        /// table, then polls until results appear or the wait runs out. All outcomes, failures
        /// included, are reported through UpdateStatus, and the method does not throw.
        /// </summary>
        private void EnsureConcreteDesignIfMissing()
        {
            try
            {
                // The check reads real table data, so a model that already has design output skips
                // StartDesign entirely.
                if (HasConcreteDesignResults())
                {
                    UpdateStatus("Concrete Frame Design results already present - skipping design run.");
                    return;
                }
                
                UpdateStatus("Concrete Frame Design results not found - starting design...");
                
                // Start design via API
                int startRet = mySapModel.DesignConcrete.StartDesign();
                // Only a zero return starts the wait loop. Any other code is shown to the user,
                // and extraction goes on without waiting.
                if (startRet == 0)
                {
                    UpdateStatus("Concrete Frame Design started - waiting for results...");
                    
                    // Poll up to 16 times at half-second intervals with user feedback
                    const int maxWaitTime = 16;
                    for (int sec = 0; sec < maxWaitTime; sec++)
                    {
                        // Sleep blocks the UI thread. DoEvents then pumps pending window messages
                        // so the status text repaints, which also lets other handlers on this form
                        // run while the method is still in its loop.
                        System.Threading.Thread.Sleep(500);
                        Application.DoEvents();
                        
                        // Each poll lists the tables again and may read several of them, so each
                        // iteration costs more than the half-second sleep.
                        if (HasConcreteDesignResults()) 
                        {
                            UpdateStatus("Concrete Frame Design completed successfully.");
                            return;
                        }
                        
                        // Progressive status updates
                        int progress = (int)((double)(sec + 1) / maxWaitTime * 100);
                        // Progress counts finished polls out of 16. After the first poll (sec = 0)
                        // it is (1/16)*100 = 6.25, shown as 6%, and after the last poll it reads
                        // 100%.
                        UpdateStatus($"Waiting for design results... ({sec + 1}/{maxWaitTime}) - {progress}%");
                    }
                    
                    // After all 16 polls, about eight seconds of sleep, the method returns without
                    // an error so the caller can still try to read whatever tables exist.
                    UpdateStatus("Design started but results not yet available - proceeding with extraction.");
                }
                else
                {
                    // A nonzero start code is only reported. Nothing is retried.
                    UpdateStatus($"Concrete Frame Design start returned code: {startRet} (may require manual start from UI).");
                }
            }
            catch (Exception e)
            {
                // Exceptions from StartDesign or from the repeated result checks end up here, so
                // the caller sees only a status message.
                UpdateStatus("Could not start Concrete Frame Design automatically: " + e.Message);
                System.Diagnostics.Debug.WriteLine("EnsureConcreteDesignIfMissing error: " + e.Message);
            }
        }

        /// <summary>
        /// Finds a column design summary table key from a fixed list of exact names, then by
        /// keyword score. Returns an empty string when the table list cannot be read or nothing
        /// qualifies.
        /// </summary>
        private string ResolveConcreteColumnSummaryTableKey_STRICT()
        {
            int n = 0;
            string[] keys = null, names = null;
            int[] impTypes = null;
            int ret = mySapModel.DatabaseTables.GetAvailableTables(ref n, ref keys, ref names, ref impTypes);
            // An empty string is the "not found" result here, unlike the non-strict resolver,
            // which throws on this failure.
            if (ret != 0 || n <= 0) return string.Empty;

            // Exact matches first (most specific)
            var targets = new[]
            {
                "Concrete Column Design Summary - ACI 318-22",
                "Concrete Column Design Summary - ACI 318-19", 
                "Concrete Column Design Summary - ACI 318-14",
                "Concrete Column Design Summary - ACI 318-11",
                "Concrete Column Design Summary"
            };
            // Targets form the outer loop, so the newest code edition in the list wins even if an
            // older edition's table appears earlier in the ETABS list. The plain name without an
            // edition is tried last.
            for (int k = 0; k < targets.Length; k++)
                for (int i = 0; i < n; i++)
                    if (string.Equals(names[i], targets[k], StringComparison.OrdinalIgnoreCase))
                        return keys[i];

            // Scoring fallback - look for any concrete design tables
            var candidates = new List<(int idx, int score)>();
            for (int i = 0; i < n; i++)
            {
                // Scores are Concrete 1, Column 2, Design 1, Summary 2, ACI 1, so 7 at most.
                // "Concrete Column Design Summary - EC2" scores 6 and qualifies, while "Column
                // Summary" scores 4 and does not.
                var nm = names[i] ?? string.Empty;
                int score = 0;
                if (nm.IndexOf("Concrete", StringComparison.OrdinalIgnoreCase) >= 0) score += 1;
                if (nm.IndexOf("Column", StringComparison.OrdinalIgnoreCase) >= 0) score += 2;
                if (nm.IndexOf("Design", StringComparison.OrdinalIgnoreCase) >= 0) score += 1;
                if (nm.IndexOf("Summary", StringComparison.OrdinalIgnoreCase) >= 0) score += 2;
                if (nm.IndexOf("ACI", StringComparison.OrdinalIgnoreCase) >= 0) score += 1;
                
                // A threshold of 5 cannot be reached without at least one of Column or Summary,
                // because the other three keywords together give only 3.
                if (score >= 5) candidates.Add((i, score));
            }
            // LINQ ordering is stable, so among equal scores the table listed first by ETABS is
            // returned.
            if (candidates.Count > 0)
                return keys[candidates.OrderByDescending(c => c.score).First().idx];

            return string.Empty;
        }

        /// <summary>
        /// Picks a design table key in five stages: exact key, exact name, name substring, keyword
        /// score, then a phrase search. Earlier stages win, and within a stage the order of
        /// preferredNamesOrKeys takes priority.
        /// </summary>
        private string ResolveConcreteColumnSummaryTableKey(string[] preferredNamesOrKeys)
        {
            // Get all available tables
            int n = 0;
            string[] tableKeys = null, tableNames = null;
            int[] importTypes = null;
            int ret = mySapModel.DatabaseTables.GetAvailableTables(ref n, ref tableKeys, ref tableNames, ref importTypes);
            
            // A failed listing throws instead of returning empty, so the caller tells a connection
            // problem apart from a missing table.
            if (ret != 0 || n <= 0 || tableKeys == null || tableNames == null)
            {
                throw new InvalidOperationException("Failed to retrieve available tables from ETABS. Check connection.");
            }

            // 1) Exact key match first (case-insensitive)
            foreach (var key in preferredNamesOrKeys)
            {
                // Every preferred entry is tried as a key before any entry is tried as a display
                // name, so a key match on the last entry beats a name match on the first.
                int idx = Array.FindIndex(tableKeys, x => x.Equals(key, StringComparison.OrdinalIgnoreCase));
                if (idx >= 0)
                    return tableKeys[idx];
            }

            // 2) Exact name match (case-insensitive)
            foreach (var name in preferredNamesOrKeys)
            {
                // A name match returns the matching key, not the name, because later API calls
                // take table keys.
                int idx = Array.FindIndex(tableNames, x => x.Equals(name, StringComparison.OrdinalIgnoreCase));
                if (idx >= 0)
                    return tableKeys[idx];
            }

            // 3) Contains matching on the table name
            foreach (var searchTerm in preferredNamesOrKeys)
            {
                // For each search term, the first table in ETABS order whose name contains it
                // wins. A short term such as "Concrete" can therefore pick an unrelated concrete
                // table listed early.
                for (int i = 0; i < n; i++)
                {
                    string name = tableNames[i] ?? "";
                    
                    if (name.IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return tableKeys[i];
                    }
                }
            }

            // 4) Smart scoring system - prioritize design output over template tables
            var candidates = new List<(string key, string name, int score)>();
            
            for (int i = 0; i < n; i++)
            {
                string key  = tableKeys[i]  ?? "";
                string name = tableNames[i] ?? "";
                int score = 0;
                
                // Base keywords
                if (name.IndexOf("Concrete", StringComparison.OrdinalIgnoreCase) >= 0) score += 10;
                // Example: "Concrete Column Design Summary" scores 10+10+20+20 = 60. "Concrete
                // Frame Design Output" scores 10+10+10+10 plus the 15 bonus = 55. "Frame Design"
                // scores 20 and is dropped by the 30 threshold.
                if (name.IndexOf("Frame", StringComparison.OrdinalIgnoreCase) >= 0)    score += 10;
                if (name.IndexOf("Design", StringComparison.OrdinalIgnoreCase) >= 0)   score += 10;
                if (name.IndexOf("Output", StringComparison.OrdinalIgnoreCase) >= 0)   score += 10;
                if (name.IndexOf("Column", StringComparison.OrdinalIgnoreCase) >= 0)   score += 20;
                if (name.IndexOf("Summary", StringComparison.OrdinalIgnoreCase) >= 0)  score += 20;
                
                // Bonus for design output tables
                if (name.IndexOf("Concrete Frame Design Output", StringComparison.OrdinalIgnoreCase) >= 0) score += 15;
                
                // Only consider if it has minimum concrete/design keywords
                if (score >= 30) // Ensure it's at least concrete/design related
                {
                    // Only names scoring 30 or more become candidates, which needs at least three
                    // base keywords or one 20-point keyword with one other.
                    candidates.Add((key, name, score));
                }
            }

            if (candidates.Count > 0)
            {
                // If we have multiple high-scoring candidates, let user choose
                if (candidates.Count > 1 && candidates.Any(c => c.score >= 50))
                {
                    // Only candidates at 50 or above go to the dialog. With the example scores, a
                    // model holding both tables (60 and 55) prompts the user.
                    var choices = candidates.Where(c => c.score >= 50).ToList();
                    if (choices.Count > 1)
                    {
                        // The dialog's result is returned as is, without the key checks applied to
                        // the other stages.
                        return ShowTableSelectionDialog(choices);
                    }
                }
                
                // Return highest scoring candidate
                var best = candidates.OrderByDescending(c => c.score).First();
                // With one strong candidate, or none at 50 or above, the highest score wins, and
                // ties keep the earlier ETABS order.
                return best.key;
            }

            // 5) FALLBACK: If no candidates found, explicitly look for "Concrete Frame Design Output"
            for (int i = 0; i < n; i++)
            {
                string name = tableNames[i] ?? "";
                if (name.IndexOf("Concrete Frame Design Output", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return tableKeys[i];
                }
            }
            
            // If no candidates and no explicit fallback, return empty to trigger error
            return string.Empty;
        }

        /// <summary>
        /// Checks whether a key is listed, ignoring case. A failed listing counts as absent. The
        /// table's data is not read, so a listed but empty table still returns true.
        /// </summary>
        private bool HasDisplayTable(string tableKey)
        {
            int n = 0;
            string[] keys = null, names = null;
            int[] types = null;
            int ret = mySapModel.DatabaseTables.GetAvailableTables(ref n, ref keys, ref names, ref types);
            if (ret != 0 || n <= 0 || keys == null) return false;
            return keys.Any(k => string.Equals(k, tableKey, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Check if concrete frame design tables are available
        /// </summary>
        private bool HasConcreteFrameDesignTables()
        {
            // Same listing call as the other helpers. An API failure or missing array makes the
            // answer false rather than throwing.
            int n = 0;
            string[] keys = null, names = null;
            int[] types = null;
            int ret = mySapModel.DatabaseTables.GetAvailableTables(ref n, ref keys, ref names, ref types);
            if (ret != 0 || n <= 0 || keys == null || names == null) return false;
            
            // Look for any table that might be concrete design related
            for (int i = 0; i < n; i++)
            {
                string name = names[i] ?? "";
                bool hasConcrete = name.IndexOf("Concrete", StringComparison.OrdinalIgnoreCase) >= 0;
                bool hasDesign = name.IndexOf("Design", StringComparison.OrdinalIgnoreCase) >= 0;
                bool hasColumnOrBeam = name.IndexOf("Column", StringComparison.OrdinalIgnoreCase) >= 0 || 
                                      name.IndexOf("Beam", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                      name.IndexOf("Summary", StringComparison.OrdinalIgnoreCase) >= 0;
                
                // A name must contain Concrete and Design plus one of Column, Beam or Summary.
                // "Concrete Beam Design Summary" passes, but "Concrete Frame Design Output" fails
                // for lack of the third keyword.
                if (hasConcrete && hasDesign && hasColumnOrBeam)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same name filter as HasConcreteFrameDesignTables, but also reads each matching
        /// table and returns true only once one has records. It is polled repeatedly by
        /// EnsureConcreteDesignIfMissing.
        /// </summary>
        private bool HasConcreteDesignResults()
        {
            int n = 0;
            string[] keys = null, names = null;
            int[] types = null;
            int ret = mySapModel.DatabaseTables.GetAvailableTables(ref n, ref keys, ref names, ref types);
            if (ret != 0 || n <= 0 || keys == null || names == null) return false;
            
            // Look for any table that might be concrete design related and test if it has data
            for (int i = 0; i < n; i++)
            {
                string name = names[i] ?? "";
                string key = keys[i] ?? "";
                bool hasConcrete = name.IndexOf("Concrete", StringComparison.OrdinalIgnoreCase) >= 0;
                bool hasDesign = name.IndexOf("Design", StringComparison.OrdinalIgnoreCase) >= 0;
                bool hasColumnOrBeam = name.IndexOf("Column", StringComparison.OrdinalIgnoreCase) >= 0 || 
                                      name.IndexOf("Beam", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                      name.IndexOf("Summary", StringComparison.OrdinalIgnoreCase) >= 0;
                
                // Tables are read in ETABS order, and scanning stops at the first one holding
                // data, so later tables are not read once one qualifies.
                if (hasConcrete && hasDesign && hasColumnOrBeam)
                {
                    // Found a potential concrete design table, test if it has data
                    try
                    {
                        string[] fieldKeys = null;
                        string[] fieldsIncluded = null;
                        string[] data = null;
                        int tableVersion = 0;
                        int numberRecords = 0;
                        
                        // The table version comes back as an int, then the fields included, the
                        // record count and the data. Only an exception leads to the retry below.
                        // A nonzero return just moves on to the next table.
                        int result = mySapModel.DatabaseTables.GetTableForDisplayArray(
                            key,                      // TableKey
                            ref fieldKeys,            // ref FieldKeyList
                            "",                       // GroupName
                            ref tableVersion,         // ref TableVersion
                            ref fieldsIncluded,       // ref FieldsIncluded (for extended API)
                            ref numberRecords,        // ref NumberRecords
                            ref data                  // ref TableData
                        );
                        
                        // If we successfully get any data, this table has design results
                        if (result == 0 && ((fieldsIncluded != null && fieldsIncluded.Length > 0 && numberRecords > 0) ||
                                           (fieldKeys != null && fieldKeys.Length > 0 && numberRecords > 0)))
                        {
                            // A table counts as having results only with a zero return, at least
                            // one field key in either array, and a positive record count. A listed
                            // but unpopulated table does not count.
                            return true;
                        }
                    }
                    catch
                    {
                        // Retry the call once
                        try
                        {
                            int numberRecords = 0;
                            int tableVersion = 0;
                            string[] fieldKeyList = null;
                            string[] fieldKeys = null;
                            string[] tableData = null;
                            
                            // The call is made once more, with the included field keys read into
                            // fieldKeys. A failure here skips only this table, and the scan
                            // continues.
                            int result = mySapModel.DatabaseTables.GetTableForDisplayArray(
                                key,
                                ref fieldKeyList,
                                "",
                                ref tableVersion,
                                ref fieldKeys,
                                ref numberRecords,
                                ref tableData
                            );
                            
                            if (result == 0 && fieldKeys != null && fieldKeys.Length > 0 && numberRecords > 0)
                            {
                                return true;
                            }
                        }
                        catch
                        {
                            // A second exception skips only this table. The scan goes on, and
                            // false is returned if no table qualifies.
                            continue;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns all table keys in ETABS order, or an empty list when the listing fails. Entries
        /// are copied as received, nulls included.
        /// </summary>
        private List<string> GetAllDisplayTableKeys()
        {
            var result = new List<string>();
            int n = 0;
            string[] keys = null, names = null;
            int[] impTypes = null;
            int ret = mySapModel.DatabaseTables.GetAvailableTables(ref n, ref keys, ref names, ref impTypes);
            if (ret == 0 && n > 0 && keys != null) result.AddRange(keys);
            return result;
        }

        /// <summary>
        /// Reads ETABS display table and returns raw data.
        /// </summary>
        private (int fieldCount, string[] fieldKeys, int numRecords, string[] flatData) ReadEtabsDisplayTable(string tableKey)
        {
            // Reads one display table and returns its raw flat data, throwing
            // InvalidOperationException with a user-facing explanation when the call fails, no
            // fields come back, or no records come back.
            int fieldCount = 0, numRecords = 0, tableVersion = 0;
            string[] fieldKeys = null, fieldNames = null, flatData = null;

            // The table version is received and discarded. Only keys, record
            // count, flat data and field count are used.
            int ret = mySapModel.DatabaseTables.GetTableForDisplayArray(
                tableKey,            // TableKey
                ref fieldNames,      // FieldKeyList (null requests all fields)
                "",                  // GroupName
                ref tableVersion,    // TableVersion (returns) unused
                ref fieldKeys,       // FieldsKeysIncluded (returns)
                ref numRecords,      // NumberRecords (returns)
                ref flatData         // TableData (returns)  <-- flat string[]
            );
            // fieldCount is taken from the returned field keys, so it is the row stride of
            // flatData.
            fieldCount = fieldKeys?.Length ?? 0;

            // Debug: Check what we got back
            System.Diagnostics.Debug.WriteLine($"GetTableForDisplayArray result: ret={ret}, fieldCount={fieldCount}, numberRecords={numRecords}");
            System.Diagnostics.Debug.WriteLine($"fieldKeys: {(fieldKeys == null ? "null" : $"length={fieldKeys.Length}")}");
            System.Diagnostics.Debug.WriteLine($"tableData: {(flatData == null ? "null" : $"length={flatData.Length}")}");

            // Checks run in order: API failure first, then missing fields (with a table list),
            // then missing records (with a setup checklist), so each message points at a different
            // cause.
            if (ret != 0) throw new InvalidOperationException($"GetTableForDisplayArray failed for '{tableKey}' (ret={ret}).");
            if (fieldKeys == null || fieldKeys.Length == 0)
            {
                // The preview lists the first 20 tables in ETABS order so the user can see which
                // keys exist when the chosen key returned nothing.
                var prevEmpty = DumpAvailableTablesPreview(20);
                throw new InvalidOperationException(
                    $"'{tableKey}' returned no field names. " +
                    $"That means wrong key or design results are not present.\n\nAvailable tables (first 20):\n{prevEmpty}");
            }
            
            // Check for empty results and provide detailed error with solution
            if (flatData == null || flatData.Length == 0 || numRecords == 0)
            {
                // An empty flat array and a zero record count both lead to this error, even when
                // field keys were returned.
                var guidance = GetEmptyTableGuidance(tableKey);
                throw new InvalidOperationException($"'{tableKey}' returned no records.\n\n{guidance}");
            }

            // flatData holds numRecords rows of fieldCount values each. Record r, field c sits at
            // index r*fieldCount + c.
            return (fieldCount, fieldKeys, numRecords, flatData);
        }

        /// <summary>
        /// Builds a DataTable from flat string array using extended API parameters.
        /// </summary>
        private System.Data.DataTable ReadDesignTable(string tableKey, out string[] units)
        {
            // The out parameter is set before the first return so it is definitely assigned on
            // every path, including when both attempts fail.
            units = null;
            
            // Try extended API first
            try
            {
                string[] fieldKeys = null;
                string[] fieldsIncluded = null;
                string[] data = null;
                int tableVersion = 0;
                int numberRecords = 0;

                LogMessage("Trying extended API overload (7 parameters)...", false);
                int result = mySapModel.DatabaseTables.GetTableForDisplayArray(
                    tableKey,
                    ref fieldKeys,
                    "",
                    ref tableVersion,
                    ref fieldsIncluded,
                    ref numberRecords,
                    ref data
                );

                LogMessage($"Extended API result: ret={result}, fieldKeys={(fieldKeys == null ? "null" : fieldKeys.Length.ToString())}, fieldsIncluded={(fieldsIncluded == null ? "null" : fieldsIncluded.Length.ToString())}, nRec={numberRecords}, tableVersion={tableVersion}", false);
                
                // Success needs a zero return, a non-empty fieldsIncluded array and at least one
                // record. Otherwise, or on an exception, the second attempt runs.
                if (result == 0 && fieldsIncluded != null && fieldsIncluded.Length > 0 && numberRecords > 0)
                {
                    LogMessage($"Success with extended overload! Using fieldsIncluded with {fieldsIncluded.Length} fields", false);
                    // The length of fieldsIncluded is passed as the row stride, so each record
                    // takes exactly that many values from the flat array.
                    return BuildDataTable(fieldsIncluded, data, fieldsIncluded.Length);
                }
            }
            catch (Exception ex)
            {
                LogMessage($"Extended overload failed: {ex.Message}. Trying standard overload...", false);
            }

            // Fall back to standard API
            int fieldCount = 0;
            int numberRecordsFallback = 0;
            string[] fieldKeysFallback = null;
            string[] dataFallback = null;
            string[] fieldKeyListFallback = null;
            int tableVersionFallback = 0;
            
            try
            {
                LogMessage("Trying standard API overload (8 parameters)...", false);
                int result = mySapModel.DatabaseTables.GetTableForDisplayArray(
                    tableKey,
                    ref fieldKeyListFallback,
                    "",
                    ref tableVersionFallback,
                    ref fieldKeysFallback,
                    ref numberRecordsFallback,
                    ref dataFallback
                );

                LogMessage($"Standard API result: ret={result}, fieldKeys={(fieldKeysFallback == null ? "null" : fieldKeysFallback.Length.ToString())}, nRec={numberRecordsFallback}, fieldCount={fieldCount}, units={(units == null ? "null" : units.Length.ToString())}", false);
                
                // The same three conditions as the first attempt, applied to the second call's
                // returned field keys.
                if (result == 0 && fieldKeysFallback != null && fieldKeysFallback.Length > 0 && numberRecordsFallback > 0)
                {
                    LogMessage($"Success with standard overload! Using fieldKeys with {fieldKeysFallback.Length} fields", false);
                    if (units != null && units.Length > 0)
                    {
                        LogMessage($"Units available: {units.Length} unit definitions", false);
                    }
                    // Here fieldCount stays 0, so
                    // BuildDataTable falls back to the number of field keys.
                    return BuildDataTable(fieldKeysFallback, dataFallback, fieldCount);
                }
            }
            catch (Exception ex)
            {
                LogMessage($"Standard overload also failed: {ex.Message}", true);
            }

            LogMessage("Both API methods failed to return valid field keys", true);
            // null, not an exception, signals that neither attempt produced usable data. Callers
            // must check for it before using the table.
            return null;
        }

        /// <summary>
        /// Turns a flat row-major string array into a DataTable with one string column per field
        /// name. Throws ArgumentNullException or ArgumentException when there are no names, and
        /// returns just the schema when there is no data.
        /// </summary>
        private System.Data.DataTable BuildDataTable(string[] fieldNames, string[] flatData, int fieldCount)
        {
            var dt = new System.Data.DataTable();
            
            // First, add columns with proper names
            if (fieldNames == null)
                throw new ArgumentNullException(nameof(fieldNames), "Field names array cannot be null.");
            
            if (fieldNames.Length == 0)
                throw new ArgumentException("Field names array cannot be empty.", nameof(fieldNames));
                
            // A blank name becomes "Column_" plus the current column count, so an empty third
            // field is named "Column_2". A repeated non-blank name makes Columns.Add throw
            // DuplicateNameException.
            foreach (var name in fieldNames)
            {
                if (string.IsNullOrEmpty(name))
                    dt.Columns.Add("Column_" + dt.Columns.Count); // Add a unique name for empty columns
                else
                    dt.Columns.Add(name);
            }

            // Handle empty data
            if (flatData == null || flatData.Length == 0)
            {
                // Even with no data, return the DataTable with proper columns
                return dt;
            }

            // Ensure fieldCount is valid
            if (fieldCount <= 0)
                fieldCount = fieldNames.Length;

            // Handle the flattened data properly
            int totalRows = flatData.Length / fieldCount;
            
            // The row count uses integer division, so a short final record is dropped. With 10
            // values and 4 fields, 2 rows are built and the last 2 values are ignored.
            for (int r = 0; r < totalRows; r++)
            {
                var row = dt.NewRow();
                
                // If the stride is larger than the number of names, the extra values of each
                // record are skipped, but the stride still advances by fieldCount.
                for (int c = 0; c < fieldCount && c < fieldNames.Length; c++)
                {
                    int dataIndex = r * fieldCount + c;
                    if (dataIndex < flatData.Length)
                    {
                        // Null cells become empty strings, so rows built here carry text rather
                        // than DBNull wherever a value was supplied.
                        row[c] = flatData[dataIndex] ?? "";
                    }
                }
                
                dt.Rows.Add(row);
            }

            return dt;
        }

        /// <summary>
        /// Multiplies every numeric cell in one column by a factor in place. Blank cells are left
        /// alone, and text that does not parse is counted as skipped and kept unchanged.
        /// </summary>
        private void ConvertColumnUnits(System.Data.DataTable dt, int columnIndex, double conversionFactor)
        {
            int convertedCount = 0;
            int skippedCount = 0;
            
            foreach (System.Data.DataRow row in dt.Rows)
            {
                // DBNull is not null, but its ToString is empty, so DBNull cells fall into the
                // blank case and are counted neither as converted nor as skipped.
                if (row[columnIndex] != null && !string.IsNullOrWhiteSpace(row[columnIndex].ToString()))
                {
                    string valueStr = row[columnIndex].ToString();
                    // Parsing uses the invariant culture with NumberStyles.Any, so "1,200" reads
                    // as 1200 and "3.5" with a factor of 25.4 becomes 88.9, whatever the machine
                    // locale.
                    if (double.TryParse(valueStr, NumberStyles.Any, CultureInfo.InvariantCulture, out double value))
                    {
                        double convertedValue = value * conversionFactor;
                        // The double is written back through the column's type, so for the string
                        // columns made by BuildDataTable the cell ends up holding text again.
                        row[columnIndex] = convertedValue;
                        convertedCount++;
                    }
                    else
                    {
                        skippedCount++;
                    }
                }
            }
            System.Diagnostics.Debug.WriteLine($"ConvertColumnUnits: Converted {convertedCount} values, skipped {skippedCount} non-numeric values");
        }


        /// <summary>
        /// Filter rows to selected frame objects (matches by UniqueName, falls back to Label).
        /// </summary>
        private DataTable FilterToSelection(DataTable dt, HashSet<string> selected)
        {
            // An empty table is returned as the same instance, not a copy, so callers may get back
            // the object they passed in.
            if (dt.Rows.Count == 0) return dt;
            
            // Find any source column we can use
            string labelCol = dt.Columns.Cast<DataColumn>()
                .FirstOrDefault(c => c.ColumnName.Equals("Label", StringComparison.OrdinalIgnoreCase))?.ColumnName;

            // Both the spaced and unspaced spellings are accepted, ignoring case, and the first
            // matching column is used.
            string uniqCol = dt.Columns.Cast<DataColumn>()
                .FirstOrDefault(c => c.ColumnName.Equals("Unique Name", StringComparison.OrdinalIgnoreCase) ||
                                     c.ColumnName.Equals("UniqueName", StringComparison.OrdinalIgnoreCase))?.ColumnName;
            
            // If no columns available, return original data
            if (labelCol == null && uniqCol == null)
            {
                LogMessage("Warning: No Label or UniqueName column found for filtering. Cannot filter to selection.", false);
                // Without either identifier column the original table comes back unfiltered, and
                // only a log line records that the selection was ignored.
                return dt;
            }
            
            // Clone copies the schema only, so filtered starts with the same columns and no rows.
            var filtered = dt.Clone();
            int matchedRows = 0;
            
            foreach (System.Data.DataRow r in dt.Rows)
            {
                bool match = false;
                
                // Check unique name first (more reliable)
                if (uniqCol != null)
                {
                    // The unique-name column is used whenever it exists, and labels are never
                    // checked as a second try in that case. Because the selection set holds both
                    // unique names and labels, a unique-name cell can still match a label.
                    string u = Convert.ToString(r[uniqCol]);
                    if (!string.IsNullOrWhiteSpace(u) && selected.Contains(u))
                    {
                        match = true;
                        matchedRows++;
                    }
                }
                // Fall back to label matching when there is no unique name column
                else if (labelCol != null)
                {
                    string l = System.Convert.ToString(r[labelCol]);
                    if (!string.IsNullOrWhiteSpace(l) && selected.Contains(l))
                    {
                        match = true;
                        matchedRows++;
                    }
                }
                
                // ImportRow copies the row's values into the filtered table, leaving the source
                // table unchanged.
                if (match) filtered.ImportRow(r);
            }
            
            LogMessage($"Filtered to {matchedRows} rows matching {selected.Count} selected columns", false);
            
            // If no rows matched, provide debug info
            if (filtered.Rows.Count == 0)
            {
                LogMessage($"No data found for selected columns. Debug info:", false);
                LogMessage($"Selected columns: {string.Join(", ", selected.Take(5))}...", false);
                
                if (uniqCol != null)
                {
                    // Samples come from the first five rows and blanks are then removed, so fewer
                    // than five names may appear in the log.
                    var sampleUniqueNames = dt.Rows.Cast<System.Data.DataRow>().Take(5)
                        .Select(r => System.Convert.ToString(r[uniqCol]))
                        .Where(s => !string.IsNullOrWhiteSpace(s));
                    LogMessage($"Available unique names (primary): {string.Join(", ", sampleUniqueNames)}", false);
                }
                else if (labelCol != null)
                {
                    var sampleLabels = dt.Rows.Cast<System.Data.DataRow>().Take(5)
                        .Select(r => System.Convert.ToString(r[labelCol]))
                        .Where(s => !string.IsNullOrWhiteSpace(s));
                    LogMessage($"Available labels (fallback): {string.Join(", ", sampleLabels)}", false);
                }
            }
            
            return filtered;
        }
        
        /// <summary>
        /// Get guidance when a table is empty
        /// </summary>
        private string GetEmptyTableGuidance(string tableKey)
        {
            // Builds the fixed checklist text that ReadEtabsDisplayTable adds to its "no records"
            // error. The returned text is the same for every table key.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("STEP-BY-STEP CHECKLIST TO ENABLE DESIGN TABLES:");
            sb.AppendLine("================================================");
            sb.AppendLine();
            sb.AppendLine("1. RUN ANALYSIS FIRST:");
            sb.AppendLine("   • Go to ETABS → Analyze → Run Analysis");
            sb.AppendLine("   • Wait for analysis to complete successfully");
            sb.AppendLine("   • Check for any analysis errors or warnings");
            sb.AppendLine();
            sb.AppendLine("2. RUN CONCRETE FRAME DESIGN:");
            sb.AppendLine("   • Go to ETABS → Design → Concrete Frame Design");
            sb.AppendLine("   • Click 'Start Design/Check' to run concrete design");
            sb.AppendLine("   • Wait for design to complete (may take several minutes)");
            sb.AppendLine("   • Check for design errors or warnings");
            sb.AppendLine();
            sb.AppendLine("3. VERIFY CONCRETE ELEMENTS:");
            sb.AppendLine("   • Ensure your model has concrete frame elements (columns/beams)");
            sb.AppendLine("   • Check that frame elements are assigned concrete materials");
            sb.AppendLine("   • Verify frame elements have concrete frame sections");
            sb.AppendLine("   • Confirm elements are assigned to design groups");
            sb.AppendLine();
            sb.AppendLine("4. CHECK DESIGN CODE SETTINGS:");
            sb.AppendLine("   • Verify the design code matches your selection (ACI 318-14/19/22)");
            sb.AppendLine("   • Go to Design → Concrete Frame Design → Design Options");
            sb.AppendLine("   • Ensure load combinations are properly defined");
            sb.AppendLine();
            sb.AppendLine("5. REFRESH AND RETRY:");
            sb.AppendLine("   • Close and reopen ETABS if needed");
            sb.AppendLine("   • Click 'Refresh' in this application");
            sb.AppendLine("   • Try extracting data again");
            sb.AppendLine();
            sb.AppendLine("NOTE: This application only extracts existing design data.");
            sb.AppendLine("It does not run concrete design - you must run it manually in ETABS first.");
            return sb.ToString();
        }

        /// <summary>
        /// Lists the first max tables in ETABS order as index, name and key. Returns an empty
        /// string when the listing fails or is empty.
        /// </summary>
        private string DumpAvailableTablesPreview(int max = 40)
        {
            int n = 0;
            string[] keys = null, names = null;
            int[] impTypes = null;
            var sb = new System.Text.StringBuilder();
            if (mySapModel.DatabaseTables.GetAvailableTables(ref n, ref keys, ref names, ref impTypes) == 0 && n > 0)
            {
                for (int i = 0; i < Math.Min(n, max); i++)
                    sb.AppendLine($"[{i}] Name: {names[i]}  |  Key: {keys[i]}");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Lists up to max tables whose display name mentions Concrete, Design or Frame, numbered
        /// from 1 in the order shown, with a message when none match or the listing fails.
        /// </summary>
        private string DumpDesignTablesPreview(int max = 20)
        {
            int n = 0;
            string[] keys = null, names = null;
            int[] impTypes = null;
            var sb = new System.Text.StringBuilder();
            
            if (mySapModel.DatabaseTables.GetAvailableTables(ref n, ref keys, ref names, ref impTypes) == 0 && n > 0)
            {
                sb.AppendLine("Available Concrete/Design Tables:");
                sb.AppendLine("=================================");
                
                int shown = 0;
                // The loop stops once max entries have been written, so later matching tables are
                // left out of the text.
                for (int i = 0; i < n && shown < max; i++)
                {
                    string name = names[i] ?? "";
                    string key = keys[i] ?? "";
                    
                    // Only show tables that might be concrete/design related
                    if (name.IndexOf("Concrete", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        name.IndexOf("Design", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        name.IndexOf("Frame", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        sb.AppendLine($"[{shown + 1}] Name: {name}");
                        sb.AppendLine($"     Key: {key}");
                        sb.AppendLine();
                        shown++;
                    }
                }
                
                if (shown == 0)
                {
                    sb.AppendLine("No Concrete/Design tables found in ETABS.");
                    sb.AppendLine("This indicates that Concrete Frame Design has not been run.");
                }
            }
            else
            {
                sb.AppendLine("Failed to retrieve table information from ETABS.");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Lists up to max tables whose name or key mentions Concrete, Design or ACI, each labelled
        /// with its position in the full ETABS list rather than a running count.
        /// </summary>
        private string DumpConcreteDesignTablesPreview(int max = 80)
        {
            int n = 0;
            string[] keys = null, names = null;
            int[] impTypes = null;
            var sb = new System.Text.StringBuilder();
            if (mySapModel.DatabaseTables.GetAvailableTables(ref n, ref keys, ref names, ref impTypes) == 0 && n > 0)
            {
                int shown = 0;
                for (int i = 0; i < n && shown < max; i++)
                {
                    string nm = (names[i] ?? string.Empty);
                    // Name and key are joined with a space, so a table matches if either part
                    // contains a keyword, and a null name still lets the key be checked.
                    string combined = nm + " " + keys[i];
                    // Match on name and key together
                    if (combined.IndexOf("Concrete", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        combined.IndexOf("Design", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        combined.IndexOf("ACI", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        sb.AppendLine($"[{i}] Name: {names[i]}\n    Key: {keys[i]}");
                        shown++;
                    }
                }
            }
            // An empty builder, whether from no matches or a failed listing, is replaced by a
            // fixed placeholder so the caller never gets an empty string.
            return sb.Length > 0 ? sb.ToString() : "(No Concrete/Design tables visible in this session)";
        }
        
        /// <summary>
        /// Exports the grid's bound DataTable to a CSV file the user chooses. Every failure,
        /// including file write errors, is logged as an error instead of being thrown.
        /// </summary>
        private void BtnExportData_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.DataSource == null)
                {
                    LogMessage("No data to export. Please extract data first.", true);
                    return;
                }

                // Get the DataTable from the grid
                DataTable dt = dataGridView1.DataSource as DataTable;
                // The "as" cast also yields null when the grid is bound to something other than a
                // DataTable, such as a DataView, and that case is reported as no data.
                if (dt == null || dt.Rows.Count == 0)
                {
                    LogMessage("No data to export.", true);
                    return;
                }

                // Create save file dialog
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = true;
                // The suggested name adds the local time as year-month-day_hour-minute-second, so
                // repeated exports made at different seconds get distinct names.
                saveFileDialog.FileName = $"ETABS_Column_Design_Summary_{DateTime.Now:yyyyMMdd_HHmmss}.csv";

                // Nothing is written if the user cancels the dialog.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Export to CSV format
                    ExportToCSV(dt, saveFileDialog.FileName);
                    LogMessage($"Data exported successfully to: {saveFileDialog.FileName}", false);
                }
            }
            catch (Exception ex)
            {
                LogMessage($"Error exporting data: {ex.Message}", true);
            }
        }
                
        /// <summary>
        /// Writes a header line of column names, then one comma-separated line per row.
        /// StreamWriter(string) overwrites an existing file and writes UTF-8 by default.
        /// </summary>
        private void ExportToCSV(DataTable dt, string fileName)
        {
            using (var writer = new StreamWriter(fileName))
            {
                // Write headers
                var headers = dt.Columns.Cast<DataColumn>().Select(column => column.ColumnName);
                writer.WriteLine(string.Join(",", headers));

                // Write data
                foreach (DataRow row in dt.Rows)
                {
                    // Each cell is turned into text with ToString, and null becomes an empty
                    // field.
                    var fields = row.ItemArray.Select(@field =>
                    {
                        string str = @field?.ToString() ?? "";
                        // Handle values that might contain commas or quotes
                        if (str.Contains(",") || str.Contains("\"") || str.Contains("\n"))
                        {
                            // A value holding a comma, quote or newline is wrapped in quotes with
                            // its inner quotes doubled, so 5",x becomes "5"",x" and stays one
                            // field.
                            str = "\"" + str.Replace("\"", "\"\"") + "\"";
                        }
                        return str;
                    });
                    writer.WriteLine(string.Join(",", fields));
                }
            }
        }
    }
}
