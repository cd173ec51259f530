/*
 * Lets the user pick a STAAD .ANL output file, reads which plates are selected in a running
 * STAAD.Pro session over COM, and shows one grid row per selected plate with required steel areas,
 * moments and minimum-steel notes parsed from that file. ExtractSelectionAsync drives the work:
 * the COM lookup and two separate passes over the file run on Task.Run, and after each await the
 * table, the highlight and the header labels are updated on the UI thread. The DataTable _table is
 * the shared state: the grid is bound to it, Clear empties it, and export copies it to .xlsx
 * through ClosedXML after blanking NaN and Infinity. A file must be chosen with Browse before
 * Extract; otherwise an error message is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace torteZa
{
    public partial class STAADWallRebarSchedulerForm : XtraForm
    {
        /// <summary>
        /// Backing store for the grid, with one row per selected plate. Its column names are fixed
        /// in ConfigureGridAndDataSource and are looked up by string in
        /// HighlightRowsWithHighestDemand and, as header text, in ApplyNumberFormat.
        /// </summary>
        private DataTable _table;
        /// <summary>
        /// Set only by BrowseAnl. It stays empty until a file is picked, and ExtractSelectionAsync
        /// rejects an empty path before doing any work.
        /// </summary>
        private string _anlPath = string.Empty;

        /// <summary>
        /// Static, so every instance of the form shares it and registration is attempted at most
        /// once per process. It is set even when registration threw, so a failed attempt is not
        /// retried.
        /// </summary>
        private static bool encodingsRegistered = false;
        /// <summary>
        /// Guards the second check of encodingsRegistered so two threads cannot both register the
        /// provider.
        /// </summary>
        private static readonly object encodingLock = new object();

        /// <summary>
        /// InitializeComponent must come before ConfigureGridAndDataSource, because the grid setup
        /// uses dgv, which the designer code creates.
        /// </summary>
        public STAADWallRebarSchedulerForm()
        {
            // register encoding provider to avoid codepage exception
            EnsureEncodingsRegistered();

            InitializeComponent();
            ConfigureGridAndDataSource();
        }

        /// <summary>
        /// Finds CodePagesEncodingProvider by assembly-qualified name at run time and registers its
        /// static Instance. If the type or the property is absent nothing is registered, and any
        /// exception is swallowed.
        /// </summary>
        private static void EnsureEncodingsRegistered()
        {
            // Fast path without the lock once an attempt has been made.
            if (encodingsRegistered) return;

            lock (encodingLock)
            {
                // Checked again inside the lock, because another thread may have finished
                // registering between the first check and taking the lock.
                if (encodingsRegistered) return;

                try
                {
                    // Use reflection to find and register the CodePagesEncodingProvider if available.
                    // This avoids a compile-time dependency on System.Text.Encoding.CodePages.
                    var t = Type.GetType("System.Text.CodePagesEncodingProvider, System.Text.Encoding.CodePages");
                    // Type.GetType returns null here rather than throwing when the assembly cannot
                    // be resolved, so a missing assembly ends up in this branch.
                    if (t != null)
                    {
                        // Get static Instance property
                        var instanceProp = t.GetProperty("Instance");
                        // Instance is a static property, so null is passed as the target object.
                        var instanceObj = instanceProp?.GetValue(null);

                        if (instanceObj != null)
                        {
                            // Register the provider (signature accepts EncodingProvider)
                            System.Text.Encoding.RegisterProvider((System.Text.EncodingProvider)instanceObj);
                        }
                    }
                    // If the provider isn't present, nothing to do.
                }
                catch
                {
                    // intentionally silent
                }

                // Reached whether the provider was registered, was not found, or registration
                // threw.
                encodingsRegistered = true;
            }
        }


        /* ────────────────────────── Grid & Table Setup ────────────────────────── */
        private void ConfigureGridAndDataSource()
        {
            // Grid basics
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            // Reordering by the user changes only the display order. Export writes the table's own
            // column order.
            dgv.AllowUserToOrderColumns = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.MultiSelect = true;
            // With auto-generation off, only the columns added below appear. Otherwise binding to
            // _table would add a second set of columns taken from the schema.
            dgv.AutoGenerateColumns = false;
            dgv.RowHeadersVisible = false;
            // Read-only, so rows change only through extraction and Clear.
            dgv.ReadOnly = true;

            // Data table schema
            _table = new DataTable("PlateRebar");
            // The column names must match the DataPropertyName values below, the names scanned by
            // HighlightRowsWithHighestDemand, and the headers that ApplyNumberFormat searches for
            // in the exported sheet.
            _table.Columns.Add("Element", typeof(int));
            // The area columns are double so that DBNull can mark a value that was not found for a
            // plate, which leaves the cell blank.
            _table.Columns.Add("LongTop_As_mm2mm", typeof(double));
            _table.Columns.Add("LongBot_As_mm2mm", typeof(double));
            _table.Columns.Add("TransTop_As_mm2mm", typeof(double));
            _table.Columns.Add("TransBot_As_mm2mm", typeof(double));
            // Moment columns hold the signed values exactly as parsed from the design lines.
            _table.Columns.Add("MxTop_kNmm_per_mm", typeof(double));
            _table.Columns.Add("MxBot_kNmm_per_mm", typeof(double));
            _table.Columns.Add("MyTop_kNmm_per_mm", typeof(double));
            _table.Columns.Add("MyBot_kNmm_per_mm", typeof(double));
            // Holds the text from PlateRebar.BuildNotes, or a placeholder for a plate with no
            // design lines.
            _table.Columns.Add("Notes", typeof(string));

            // Columns (custom order)
            AddTextCol("Element", "Element", 90, DataGridViewContentAlignment.MiddleRight);
            // "N3" shows three decimals with the current culture's separators, e.g. 0.4567 shows
            // as 0.457 and 1234.5 as 1,234.500 under an English culture.
            AddNumberCol("LongTop_As_mm2mm", "Long Top As (mm²/mm)", 140);
            AddNumberCol("LongBot_As_mm2mm", "Long Bot As (mm²/mm)", 140);
            AddNumberCol("TransTop_As_mm2mm", "Trans Top As (mm²/mm)", 150);
            AddNumberCol("TransBot_As_mm2mm", "Trans Bot As (mm²/mm)", 150);
            AddNumberCol("MxTop_kNmm_per_mm", "Mx Top (kN·mm/mm)", 140);
            AddNumberCol("MxBot_kNmm_per_mm", "Mx Bot (kN·mm/mm)", 140);
            AddNumberCol("MyTop_kNmm_per_mm", "My Top (kN·mm/mm)", 140);
            AddNumberCol("MyBot_kNmm_per_mm", "My Bot (kN·mm/mm)", 140);
            // No width is set because this last column fills the remaining grid width.
            dgv.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Notes",
                HeaderText = "Notes",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            });

            // Bind
            dgv.DataSource = _table;
        }

        /// <summary>
        /// Adds an unbound-style text column bound by DataPropertyName, used here only for Element
        /// with right alignment.
        /// </summary>
        private void AddTextCol(string prop, string header, int width, DataGridViewContentAlignment align)
        {
            dgv.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = prop,
                HeaderText = header,
                Width = width,
                DefaultCellStyle = new DataGridViewCellStyle { Alignment = align }
            });
        }

        /// <summary>
        /// Adds a right-aligned, three-decimal column bound to one of the double columns of _table.
        /// </summary>
        private void AddNumberCol(string prop, string header, int width)
        {
            dgv.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = prop,
                HeaderText = header,
                Width = width,
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Format = "N3"
                }
            });
        }

        /* ────────────────────────── UI Actions ────────────────────────── */
        private void ResetRowStyles()
        {
            // Undoes the highlight from HighlightRowsWithHighestDemand on every grid row. Extract
            // and Clear call it after emptying the table.
            foreach (DataGridViewRow row in dgv.Rows)
            {
                row.DefaultCellStyle.BackColor = Color.White;
                // Allocates a new Font for each row.
                row.DefaultCellStyle.Font = new Font(dgv.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Stores the chosen path in both _anlPath and the read-only text box. On cancel both keep
        /// their previous values.
        /// </summary>
        private void BrowseAnl()
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Title = "Select STAAD .ANL file";
                // Both upper- and lower-case extensions are listed.
                ofd.Filter = "STAAD ANL (*.ANL;*.anl)|*.ANL;*.anl";
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    _anlPath = ofd.FileName;
                    txtAnlPath.Text = _anlPath;
                }
            }
        }

        // make it async so COM + parsing don't block the UI
        private async Task ExtractSelectionAsync()
        {
            // Every failure, including the path checks and the empty-selection check, is thrown
            // into the catch below and shown as a message box, so no exception leaves this method.
            // The finally block closes the wait form and re-enables the buttons on every path.
            try
            {
                // These checks run before the wait form is shown and before the table is cleared,
                // so a missing path leaves the previous results in place.
                if (string.IsNullOrWhiteSpace(_anlPath))
                    throw new InvalidOperationException("No ANL path set. Click 'Browse .ANL' first.");
                if (!File.Exists(_anlPath))
                    throw new FileNotFoundException("ANL file not found.", _anlPath);

                // show UI before heavy work
                WaitFormService.Show(this, "Processing", "Extracting selected plates...");

                // disable UI controls while extraction runs
                btnBrowseAnl.Enabled = btnExtract.Enabled = btnClear.Enabled = false;
                // Disabling all four buttons prevents a second extraction, a Clear or an export
                // from running during the awaits below.
                btnExport.Enabled = false; // disable export while running
                // Cleared before contacting STAAD, so a failure after this point leaves the grid
                // empty.
                _table.Clear();
                ResetRowStyles();

                // get selected plates from STAAD in background
                var selectedPlates = await Task.Run(() => GetSelectedPlatesFromStaad());
                // GetSelectedPlatesFromStaad returns an empty list both when nothing is selected
                // and when no selection method worked, and both cases give this message.
                if (selectedPlates.Count == 0)
                    throw new InvalidOperationException("No plates are selected in STAAD.");

                // parse .ANL in background
                var map = await Task.Run(() => BuildPlateRebarMap(_anlPath));

                // fill grid: only selected plates, with blanks for missing ones
                foreach (int el in selectedPlates)
                {
                    // The whole file is parsed into map, and here it is filtered by the selection.
                    // Rows follow the order of the list returned by STAAD, and selected plates
                    // absent from the file still get a row.
                    if (!map.TryGetValue(el, out var pr))
                    {
                        // no design lines found for this plate
                        _table.Rows.Add(
                            el,
                            DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value,
                            DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value,
                            "(no design lines found)"
                        );
                        // Skips the normal row for this plate.
                        continue;
                    }

                    // The cast to object is needed so each conditional has one type, with either a
                    // boxed double or DBNull.Value. A face never seen in the file therefore leaves
                    // its cells blank.
                    _table.Rows.Add(
                        pr.Element,
                        pr.LongTop_As.HasValue ? (object)pr.LongTop_As.Value : DBNull.Value,
                        pr.LongBot_As.HasValue ? (object)pr.LongBot_As.Value : DBNull.Value,
                        pr.TransTop_As.HasValue ? (object)pr.TransTop_As.Value : DBNull.Value,
                        pr.TransBot_As.HasValue ? (object)pr.TransBot_As.Value : DBNull.Value,
                        pr.MxTop.HasValue ? (object)pr.MxTop.Value : DBNull.Value,
                        pr.MxBot.HasValue ? (object)pr.MxBot.Value : DBNull.Value,
                        pr.MyTop.HasValue ? (object)pr.MyTop.Value : DBNull.Value,
                        pr.MyBot.HasValue ? (object)pr.MyBot.Value : DBNull.Value,
                        pr.BuildNotes()
                    );
                }

                // Runs after all rows are added, because it styles the grid rows bound to them.
                HighlightRowsWithHighestDemand();

                // Parse STAAD design parameters (header fields)
                var p = await Task.Run(() => ParseDesignParams(_anlPath));
                if (p != null)
                {
                    // "0.###" drops trailing zeros, e.g. 415 shows "415", 27.5 shows "27.5" and
                    // 0.12345 shows "0.123". A parameter not found shows "-".
                    if (p.Fy.HasValue) lblFy.Text = $"Fy (MPa): {p.Fy:0.###}"; else lblFy.Text = "Fy (MPa): -";
                    if (p.Fc.HasValue) lblFc.Text = $"f'c (MPa): {p.Fc:0.###}"; else lblFc.Text = "f'c (MPa): -";
                    if (p.CoverTop.HasValue) lblCovTop.Text = $"Cover Top (mm): {p.CoverTop:0.###}"; else lblCovTop.Text = "Cover Top (mm): -";
                    if (p.CoverBottom.HasValue) lblCovBot.Text = $"Cover Bottom (mm): {p.CoverBottom:0.###}"; else lblCovBot.Text = "Cover Bottom (mm): -";
                    if (p.Thickness.HasValue) lblTh.Text = $"Thickness (mm): {p.Thickness:0.###}"; else lblTh.Text = "Thickness (mm): -";
                }

                MessageBox.Show(this, "Extraction complete.", "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Only the message is shown. The exception type and stack are not.
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after success and failure alike, so the buttons are re-enabled even when
                // extraction failed.
                WaitFormService.Close();
                // re-enable UI
                btnBrowseAnl.Enabled = btnExtract.Enabled = btnClear.Enabled = btnExport.Enabled = true;
            }
        }

        /// <summary>
        /// Takes two passes. The first finds the largest value across the four steel-area columns
        /// of every row, and the second bolds and colours each grid row holding that value in any
        /// of those columns. Moments are not considered.
        /// </summary>
        private void HighlightRowsWithHighestDemand()
        {
            // With no rows there is nothing to compare.
            if (_table.Rows.Count == 0) return;

            // compute global max across all four rebar columns (ignore nulls)
            double? maxVal = null;
            foreach (DataRow row in _table.Rows)
            {
                // Only the four required-area columns take part. Blank cells are skipped.
                foreach (var col in new[] { "LongTop_As_mm2mm", "LongBot_As_mm2mm", "TransTop_As_mm2mm", "TransBot_As_mm2mm" })
                {
                    var v = row[col];
                    if (v == DBNull.Value) continue;
                    // Each value is turned into text and parsed back with the current culture
                    // before comparing.
                    if (double.TryParse(Convert.ToString(v), out double d) && !double.IsNaN(d))
                    {
                        maxVal = maxVal.HasValue ? Math.Max(maxVal.Value, d) : d;
                    }
                }
            }

            // Every area cell is blank, so no row is highlighted.
            if (!maxVal.HasValue) return;
            // Values within 1e-6 of the maximum count as equal. With a maximum of 1.25, a cell of
            // 1.2500004 also matches, and every row that reaches the maximum is highlighted, not
            // only the first.
            double eps = 1e-6;

            // apply highlight to rows which contain a value equal to maxVal
            foreach (DataGridViewRow gridRow in dgv.Rows)
            {
                // Only rows bound to a DataRowView carry data to test.
                if (!(gridRow.DataBoundItem is DataRowView drv))
                    continue;

                bool matched = false;
                foreach (var col in new[] { "LongTop_As_mm2mm", "LongBot_As_mm2mm", "TransTop_As_mm2mm", "TransBot_As_mm2mm" })
                {
                    var cell = drv.Row[col];
                    if (cell == DBNull.Value) continue;
                    if (!double.TryParse(Convert.ToString(cell), out double val)) continue;
                    if (double.IsNaN(val)) continue;

                    if (Math.Abs(val - maxVal.Value) < eps)
                    {
                        matched = true;
                        break;
                    }
                }

                if (matched)
                {
                    // Pale yellow background plus bold text. ResetRowStyles restores white and
                    // regular.
                    gridRow.DefaultCellStyle.BackColor = Color.FromArgb(255, 235, 156);
                    gridRow.DefaultCellStyle.Font = new Font(dgv.Font, FontStyle.Bold);
                }
            }
        }

        // ---------- Export to .xlsx (ClosedXML) ----------
        private void ExportToExcelClosedXml()
        {
            // An empty table ends here before any dialog opens.
            if (_table == null || _table.Rows.Count == 0)
            {
                MessageBox.Show(this, "Nothing to export.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Clone & clean
            DataTable exportTable = _table.Copy();

            // File dialog
            using (var sfd = new SaveFileDialog
            {
                Title = "Export to Excel (.xlsx)",
                Filter = "Excel Workbook (*.xlsx)|*.xlsx",
                FileName = $"STAAD_Walls_{DateTime.Now:yyyyMMdd_HHmm}.xlsx"
            })
            {
                // Cancelling returns before ClosedXML is touched.
                if (sfd.ShowDialog(this) != DialogResult.OK) return;

                try
                {
                    // Initialize ClosedXML up front so missing dependencies surface with a clear message
                    try
                    {
                        // Creating and disposing an empty workbook runs ClosedXML's type
                        // initialisers. A load failure therefore surfaces here as a
                        // TypeInitializationException and is rethrown with guidance, while other
                        // exceptions reach the outer catch unchanged.
                        using (var tmp = new ClosedXML.Excel.XLWorkbook()) { } // Forces the static initializer to run
                    }
                    catch (TypeInitializationException tie)
                    {
                        throw new Exception("ClosedXML initialization failed. This usually indicates missing dependencies. Please ensure all DLLs (ClosedXML, DocumentFormat.OpenXml, SixLabors.Fonts, System.*) are in the same folder as the executable.", tie);
                    }

                    // Works on a copy of _table, so the grid's data is left untouched.
                    var cleanedTable = CleanDataTableForExport(exportTable);

                    using (var wb = new ClosedXML.Excel.XLWorkbook())
                    {
                        // --- WorkSheet 1: Results ---
                        var ws = wb.Worksheets.Add(cleanedTable, "WallRebar");

                        // Keeps the header row visible while scrolling.
                        ws.SheetView.FreezeRows(1);
                        // RangeUsed returns null for an empty sheet, hence the check.
                        var allCells = ws.RangeUsed();
                        if (allCells != null)
                        {
                            allCells.Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Center;
                            allCells.Style.Alignment.Vertical = ClosedXML.Excel.XLAlignmentVerticalValues.Center;
                        }

                        ws.Row(1).Style.Font.Bold = true;
                        ws.Row(1).Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Center;

                        // Columns are found by their header text, which comes from the DataTable
                        // column names and not from the grid's HeaderText.
                        ApplyNumberFormat(ws, "LongTop_As_mm2mm", "#,##0.000");
                        ApplyNumberFormat(ws, "LongBot_As_mm2mm", "#,##0.000");
                        ApplyNumberFormat(ws, "TransTop_As_mm2mm", "#,##0.000");
                        ApplyNumberFormat(ws, "TransBot_As_mm2mm", "#,##0.000");
                        ApplyNumberFormat(ws, "MxTop_kNmm_per_mm", "#,##0.000");
                        ApplyNumberFormat(ws, "MxBot_kNmm_per_mm", "#,##0.000");
                        ApplyNumberFormat(ws, "MyTop_kNmm_per_mm", "#,##0.000");
                        ApplyNumberFormat(ws, "MyBot_kNmm_per_mm", "#,##0.000");

                        // Column widths are set from the content after the number formats are
                        // applied.
                        ws.Columns().AdjustToContents();
                        

                        // The sheet tab is colored blue.
                        wb.Worksheets.First().TabColor = ClosedXML.Excel.XLColor.FromArgb(79, 129, 189);
                        wb.Author = "northwinddesign"; 

                        

                        wb.SaveAs(sfd.FileName);
                    }

                    MessageBox.Show(this, "Exported .xlsx successfully.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // Show detailed error message when export fails
                    string errorMsg = ex.Message;
                    // The message includes up to two levels of inner exception plus the stack
                    // trace. For the initialisation failure above, it shows the guidance text,
                    // then the TypeInitializationException message, then its cause.
                    if (ex.InnerException != null)
                    {
                        errorMsg += Environment.NewLine + Environment.NewLine + "Inner Exception: " + ex.InnerException.Message;
                        if (ex.InnerException.InnerException != null)
                        {
                            errorMsg += Environment.NewLine + "Inner Exception 2: " + ex.InnerException.InnerException.Message;
                        }
                    }
                    errorMsg += Environment.NewLine + Environment.NewLine + "Stack Trace:" + Environment.NewLine + ex.StackTrace;

                    MessageBox.Show(this, errorMsg, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }



        // Helper: number formats by header name
        private static void ApplyNumberFormat(ClosedXML.Excel.IXLWorksheet ws, string columnHeader, string format)
        {
            // Header text is matched case-insensitively, and the first match in row 1 wins. An
            // unknown header leaves the sheet unchanged.
            var headerCell = ws.Row(1).Cells().FirstOrDefault(c => string.Equals(c.GetString(), columnHeader, StringComparison.OrdinalIgnoreCase));
            if (headerCell == null) return;

            int col = headerCell.Address.ColumnNumber;
            // LastRowUsed is null for an empty sheet, which is treated as row 1.
            int lastRow = ws.LastRowUsed()?.RowNumber() ?? 1;
            // A sheet with only the header row has no data cells to format.
            if (lastRow <= 1) return;
            // Formats from row 2 through the last used row in that column. With 12 data rows, rows
            // 2 to 13 are formatted.
            ws.Range(2, col, lastRow, col).Style.NumberFormat.Format = format;
        }


        // Helper to clean NaN and Infinity values from DataTable before export
        private static DataTable CleanDataTableForExport(DataTable sourceTable)
        {
            // Clone copies only the schema, and each row is then rebuilt value by value.
            DataTable cleanedTable = sourceTable.Clone();

            foreach (DataRow sourceRow in sourceTable.Rows)
            {
                DataRow newRow = cleanedTable.NewRow();

                foreach (DataColumn column in sourceTable.Columns)
                {
                    object value = sourceRow[column];

                    // Check for double/float columns
                    if (column.DataType == typeof(double) || column.DataType == typeof(float))
                    {
                        // For floating-point columns, NaN and either Infinity are replaced by
                        // DBNull so the sheet gets a blank cell.
                        if (value != null && value != DBNull.Value)
                        {
                            double dblValue = Convert.ToDouble(value);
                            // Replace NaN and Infinity with DBNull
                            if (double.IsNaN(dblValue) || double.IsInfinity(dblValue))
                            {
                                value = DBNull.Value;
                            }
                        }
                    }
                    // Check for integer columns (also check for invalid values)
                    else if (column.DataType == typeof(int) || column.DataType == typeof(long) ||
                             column.DataType == typeof(decimal) || column.DataType == typeof(short))
                    {
                        // Integer and decimal values are also converted to double for the same
                        // test, and any conversion exception blanks the cell.
                        if (value != null && value != DBNull.Value)
                        {
                            // Check if value is NaN, Infinity, or otherwise invalid
                            try
                            {
                                double dblValue = Convert.ToDouble(value);
                                if (double.IsNaN(dblValue) || double.IsInfinity(dblValue))
                                {
                                    value = DBNull.Value;
                                }
                            }
                            catch
                            {
                                // If conversion fails, set to DBNull
                                value = DBNull.Value;
                            }
                        }
                    }

                    // Values of other types, such as the Notes string, are copied unchanged.
                    newRow[column.ColumnName] = value;
                }

                cleanedTable.Rows.Add(newRow);
            }

            return cleanedTable;
        }

        /* ---------- STAAD COM Access ---------- */
        private static List<int> GetSelectedPlatesFromStaad()
        {
            // Returned empty when nothing is selected or no selection call succeeds. The caller
            // treats both cases as "no plates selected".
            var selected = new List<int>();
            object staad = null;
            try
            {
                // Attaches to an already running instance registered under this ProgID. Any
                // failure is replaced by a message the user can act on.
                staad = Marshal.GetActiveObject("StaadPro.OpenSTAAD");
            }
            catch
            {
                throw new InvalidOperationException("Unable to connect to STAAD.Pro. Ensure it is running with a model open.");
            }

            // Get the Geometry object from OpenSTAAD
            dynamic dStaad = staad;
            // The dynamic binding resolves member names at run time, so a method the running
            // version lacks throws, and the try blocks below catch it.
            dynamic geometry = dStaad.Geometry;

            // Try multiple methods to get selected plates (different STAAD versions support different methods)
            int noOfSelectedPlates = 0;

            // Method 1: GetNoOfSelectedPlates
            try
            {
                // First gets the count, trying two method names in turn. A failure or a
                // non-positive result from the first moves on to the second.
                noOfSelectedPlates = (int)geometry.GetNoOfSelectedPlates();
            }
            catch
            {
                // fall through to the next method
            }

            // Method 2: GetNoOfSelectedPlateElements
            if (noOfSelectedPlates <= 0)
            {
                try
                {
                    noOfSelectedPlates = (int)geometry.GetNoOfSelectedPlateElements();
                }
                catch
                {
                    // No selection support or no plates selected
                }
            }

            // A count of zero ends here without asking for plate numbers.
            if (noOfSelectedPlates <= 0)
            {
                return selected; // No plates selected
            }

            // Now get the actual selected plate numbers
            object selectedPlates = new int[noOfSelectedPlates];
            // The buffer is typed object and passed by ref, so the COM call can fill it or replace
            // it with its own array. It is sized from the count.
            bool success = false;

            // Method 1: GetSelectedPlates with sorting flag
            try
            {
                // Three call forms are tried in order, and the first that does not throw is taken
                // as the result.
                geometry.GetSelectedPlates(ref selectedPlates, 1);
                success = true;
            }
            catch { }

            // Method 2: GetSelectedPlates with a single argument
            if (!success)
            {
                try
                {
                    geometry.GetSelectedPlates(ref selectedPlates);
                    success = true;
                }
                catch { }
            }

            // Method 3: GetSelectedPlateElements
            if (!success)
            {
                try
                {
                    geometry.GetSelectedPlateElements(ref selectedPlates);
                    success = true;
                }
                catch { }
            }

            // When all three forms throw, an empty list is returned.
            if (!success)
            {
                return selected; // Unable to get selection
            }

            // Convert to List<int>
            if (selectedPlates is Array arr)
            {
                // Each element is converted through text, so any numeric element type is accepted.
                // Entries that do not parse as int are dropped.
                foreach (var item in arr)
                {
                    if (item != null)
                    {
                        if (int.TryParse(Convert.ToString(item), out int val))
                            selected.Add(val);
                    }
                }
            }

            return selected;
        }

        /* ---------- ANL Parsing ---------- */
        // Regex patterns for robustness
        private static readonly Regex ReNumeric = new Regex(
            @"^\s*(?:(?<el>\d+)\s+)?(?<face>TOP|BOTT)\s*:?\s*(?<asL>[0-9]+(?:\.[0-9]+)?)\s+(?<mx>[+\-]?[0-9]+(?:\.[0-9]+)?)\s*/\s*(?<lcx>[+\-]?[0-9]+)\s+(?<asT>[0-9]+(?:\.[0-9]+)?)\s+(?<my>[+\-]?[0-9]+(?:\.[0-9]+)?)\s*/\s*(?<lcy>[+\-]?[0-9]+)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Matches minimum-steel notices such as "12 TOP: Longitudinal direction - Only minimum
        /// steel required.", case-insensitively. The element number and the colon are optional, and
        /// the final period is required.
        /// </summary>
        private static readonly Regex ReMsg = new Regex(
            @"^\s*(?:(?<el>\d+)\s+)?(?<face>TOP|BOTT)\s*:?\s*(?<dir>Longitudinal|Transverse)\s+direction\s*-\s*Only\s+minimum\s+steel\s+required\.",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// These header patterns each capture the number before its unit, so "FY: 415 MPA" yields
        /// 415. They search anywhere in the line, not only at its start.
        /// </summary>
        private static readonly Regex ReFy = new Regex(@"FY:\s*(?<v>[-+]?[0-9]+(?:\.[0-9]+)?)\s*MPA", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex ReFc = new Regex(@"FC:\s*(?<v>[-+]?[0-9]+(?:\.[0-9]+)?)\s*MPA", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex ReCovTop = new Regex(@"COVER\s*\(TOP\)\s*:\s*(?<v>[-+]?[0-9]+(?:\.[0-9]+)?)\s*MM", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex ReCovBot = new Regex(@"COVER\s*\(BOTTOM\)\s*:\s*(?<v>[-+]?[0-9]+(?:\.[0-9]+)?)\s*MM", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex ReTh = new Regex(@"TH\s*:\s*(?<v>[-+]?[0-9]+(?:\.[0-9]+)?)\s*MM", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Collects the results for one plate while the file is read. The numeric fields are
        /// nullable, so a face that never appears stays null and becomes a blank cell.
        /// </summary>
        private class PlateRebar
        {
            public int Element { get; set; }

            // Required area (mm²/mm) from the numeric design result lines
            public double? LongTop_As { get; set; } // Asl (TOP)
            public double? LongBot_As { get; set; } // Asl (BOTT)
            public double? TransTop_As { get; set; } // Ast (TOP)
            public double? TransBot_As { get; set; } // Ast (BOTT)

            // Moments from the same lines
            public double? MxTop { get; set; }
            public double? MxBot { get; set; }
            public double? MyTop { get; set; }
            public double? MyBot { get; set; }

            // Notes flags
            public bool Min_Long_Top { get; set; }
            public bool Min_Long_Bot { get; set; }
            public bool Min_Trans_Top { get; set; }
            public bool Min_Trans_Bot { get; set; }

            /// <summary>
            /// Joins the set flags in a fixed order. Min_Long_Bot plus Min_Trans_Top gives "Min
            /// Long-Bot, Min Trans-Top", and no flags gives an empty string.
            /// </summary>
            public string BuildNotes()
            {
                var parts = new List<string>();
                if (Min_Long_Top) parts.Add("Min Long-Top");
                if (Min_Long_Bot) parts.Add("Min Long-Bot");
                if (Min_Trans_Top) parts.Add("Min Trans-Top");
                if (Min_Trans_Bot) parts.Add("Min Trans-Bot");
                return string.Join(", ", parts);
            }
        }

        /// <summary>
        /// Reads the file line by line and tests each line against the ReNumeric pattern, then
        /// ReMsg, then a bare element header, stopping at the first match. For example, "101 TOP :
        /// 0.750 12.50 / 3 0.500 -4.20 / 5" gives plate 101's top area 0.750, Mx 12.50, transverse
        /// area 0.500 and My -4.20. A later line for the same plate and face overwrites the earlier
        /// values.
        /// </summary>
        private static Dictionary<int, PlateRebar> BuildPlateRebarMap(string anlPath)
        {
            var map = new Dictionary<int, PlateRebar>();
            // Lets lines without their own element number attach to the most recently seen one.
            int? currentEl = null; // carry element number from preceding lines

            using (var sr = new StreamReader(anlPath))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    Match m;

                    // 1) Numeric result rows
                    m = ReNumeric.Match(line);
                    if (m.Success)
                    {
                        int el;
                        // When the optional element group did not match its value is empty, so
                        // TryParse fails and the carried number is used instead.
                        if (!int.TryParse(m.Groups["el"].Value, out el))
                        {
                            // if no explicit element in the line, use the last carried one
                            if (currentEl == null) continue; // nothing to attach to
                            el = currentEl.Value;
                        }
                        // Becomes the carried element even when it was read from this line.
                        currentEl = el; // keep it for following lines

                        // An entry is created the first time a plate appears in either kind of
                        // line.
                        if (!map.TryGetValue(el, out var pr))
                        {
                            pr = new PlateRebar { Element = el };
                            map[el] = pr;
                        }

                        // The pattern allows only TOP or BOTT, so anything other than TOP is the
                        // bottom face.
                        bool isTop = m.Groups["face"].Value.Equals("TOP", StringComparison.OrdinalIgnoreCase);

                        // Parsed with the invariant culture so '.' is the decimal point on any
                        // machine. The pattern has already limited the text to digits, a sign and
                        // one point.
                        double asL = double.Parse(m.Groups["asL"].Value, CultureInfo.InvariantCulture); // Asl
                        double asT = double.Parse(m.Groups["asT"].Value, CultureInfo.InvariantCulture); // Ast

                        double mx = double.Parse(m.Groups["mx"].Value, CultureInfo.InvariantCulture); // Mx
                        double my = double.Parse(m.Groups["my"].Value, CultureInfo.InvariantCulture); // My

                        if (isTop)
                        {
                            pr.LongTop_As = asL;
                            pr.TransTop_As = asT;
                            pr.MxTop = mx;
                            pr.MyTop = my;
                        }
                        else
                        {
                            pr.LongBot_As = asL;
                            pr.TransBot_As = asT;
                            pr.MxBot = mx;
                            pr.MyBot = my;
                        }

                        // Skipping ahead keeps a numeric line from also being tested as a message
                        // or header line.
                        continue;
                    }

                    // 2) Minimum steel messages
                    Match m2 = ReMsg.Match(line);
                    if (m2.Success)
                    {
                        int el;
                        if (!int.TryParse(m2.Groups["el"].Value, out el))
                        {
                            if (currentEl == null) continue;
                            el = currentEl.Value;
                        }
                        currentEl = el;

                        if (!map.TryGetValue(el, out var pr))
                        {
                            pr = new PlateRebar { Element = el };
                            map[el] = pr;
                        }

                        bool isTop = m2.Groups["face"].Value.Equals("TOP", StringComparison.OrdinalIgnoreCase);
                        // The direction group is Longitudinal or Transverse, so not-long means
                        // transverse, and the four branches below cover the four face and
                        // direction pairs.
                        bool isLong = m2.Groups["dir"].Value.StartsWith("Long", StringComparison.OrdinalIgnoreCase);

                        if (isTop && isLong) pr.Min_Long_Top = true;
                        else if (!isTop && isLong) pr.Min_Long_Bot = true;
                        else if (isTop && !isLong) pr.Min_Trans_Top = true;
                        else pr.Min_Trans_Bot = true;

                        continue;
                    }

                    // 3) Fallback: carry the element from other lines starting with "<element> TOP:" or "<element> BOTT:"
                    var mHeader = Regex.Match(line, @"^\s*(?<el>\d+)\s+(?:TOP|BOTT)\s*:", RegexOptions.IgnoreCase);
                    // Lines that start with an element number and a face but fit neither pattern
                    // above still update the carried element, so the element-less lines after them
                    // attach to that plate.
                    if (mHeader.Success)
                    {
                        currentEl = int.Parse(mHeader.Groups["el"].Value);
                    }
                }
            }
            // Holds every plate found in the file, not just the selected ones.
            return map;
        }


        /// <summary>
        /// Holds the header values. Null means the value was not found and is shown as "-".
        /// </summary>
        private class DesignParams
        {
            public double? Fy { get; set; }
            public double? Fc { get; set; }
            public double? CoverTop { get; set; }
            public double? CoverBottom { get; set; }
            public double? Thickness { get; set; }
        }

        /// <summary>
        /// Reads the file from its start, independently of BuildPlateRebarMap. For each field the
        /// first matching line wins, one line may fill several fields, and reading stops once all
        /// five are set; otherwise it continues to the end and leaves the missing fields null.
        /// </summary>
        private static DesignParams ParseDesignParams(string anlPath)
        {
            var p = new DesignParams();
            using (var sr = new StreamReader(anlPath))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (p.Fy == null)
                    {
                        var m = ReFy.Match(line);
                        if (m.Success) p.Fy = double.Parse(m.Groups["v"].Value, CultureInfo.InvariantCulture);
                    }
                    if (p.Fc == null)
                    {
                        var m = ReFc.Match(line);
                        if (m.Success) p.Fc = double.Parse(m.Groups["v"].Value, CultureInfo.InvariantCulture);
                    }
                    if (p.CoverTop == null)
                    {
                        var m = ReCovTop.Match(line);
                        if (m.Success) p.CoverTop = double.Parse(m.Groups["v"].Value, CultureInfo.InvariantCulture);
                    }
                    if (p.CoverBottom == null)
                    {
                        var m = ReCovBot.Match(line);
                        if (m.Success) p.CoverBottom = double.Parse(m.Groups["v"].Value, CultureInfo.InvariantCulture);
                    }
                    if (p.Thickness == null)
                    {
                        var m = ReTh.Match(line);
                        if (m.Success) p.Thickness = double.Parse(m.Groups["v"].Value, CultureInfo.InvariantCulture);
                    }

                    // The early exit avoids reading the rest of the file once every header value
                    // is known.
                    if (p.Fy.HasValue && p.Fc.HasValue && p.CoverTop.HasValue && p.CoverBottom.HasValue && p.Thickness.HasValue)
                    {
                        break;
                    }
                }
            }
            return p;
        }

        /* ---------- Button Handlers ---------- */
        private void btnBrowseAnl_Click(object sender, EventArgs e) => BrowseAnl();
        /// <summary>
        /// This handler is async void. ExtractSelectionAsync catches its own exceptions, so none
        /// reach the message loop.
        /// </summary>
        private async void btnExtract_Click(object sender, EventArgs e) => await ExtractSelectionAsync();
        /// <summary>
        /// Empties the table and its highlight. The chosen path and the parameter labels keep their
        /// current values.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            _table.Clear();
            ResetRowStyles();
        }
        /// <summary>
        /// Exports whatever the table currently holds, including blank rows for plates without
        /// design lines.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e) => ExportToExcelClosedXml();
    }
}
