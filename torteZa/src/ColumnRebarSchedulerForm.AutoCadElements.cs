/*
 * Draws a schedule table into a drawing's model space through late-bound (dynamic) AddText and
 * AddLine calls. It adds a title and timestamp, then an outer border and interior grid lines sized
 * from the DataTable's row and column counts, then header names, cell values and a notes legend
 * below the table. Each section has its own try/catch, so a failure there is logged as a warning
 * and later sections still run. Only an exception outside those blocks reaches the outer catch,
 * which logs it and rethrows.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace torteZa
{
    public partial class ColumnRebarSchedulerForm : Form
    {
        /// <summary>
        /// Needs a model space object that exposes AddText(string, double[], double) and
        /// AddLine(double[], double[]). Every text and line is placed with fixed drawing-unit
        /// offsets from the origin, with the table's top edge at y = -15.
        /// </summary>
        private void CreateScheduleAsElements(dynamic modelSpace, DataTable scheduleData)
        {
            try
            {
                LogMessage("Creating schedule as individual elements...");

                // Add title
                try
                {
                    LogMessage("Adding title...");
                    // Insertion points are {x, y, z} arrays. The title sits at the origin with
                    // height 5, and every other element is placed below it at negative y.
                    dynamic titleText = modelSpace.AddText("REBAR SCHEDULE - COLUMN REINFORCEMENT", new double[] { 0, 0, 0 }, 5);
                    // Layer and color are set only when the call returned an object, so a null
                    // result skips styling instead of throwing.
                    if (titleText != null)
                    {
                        titleText.Layer = "TITLE";
                        titleText.Color = 1;
                        LogMessage("Title added successfully");
                    }
                }
                catch (Exception titleEx)
                {
                    // The exception is swallowed after logging so that a missing title does not
                    // stop the table from being drawn.
                    LogMessage($"Warning: Could not add title: {titleEx.Message}");
                }

                // Add timestamp
                try
                {
                    LogMessage("Adding timestamp...");
                    // Uses local time, placed 8 units below the title with a smaller height of
                    // 2.5.
                    dynamic timestampText = modelSpace.AddText(
                        $"Generated: {DateTime.Now:yyyy-MM-dd HH:mm:ss}", 
                        new double[] { 0, -8, 0 }, 
                        2.5
                    );
                    if (timestampText != null)
                    {
                        timestampText.Layer = "TEXT";
                        timestampText.Color = 7;
                        LogMessage("Timestamp added successfully");
                    }
                }
                catch (Exception timeEx)
                {
                    LogMessage($"Warning: Could not add timestamp: {timeEx.Message}");
                }

                // Create table lines
                int rows = scheduleData.Rows.Count + 1; // +1 for header
                // A null scheduleData throws on the Rows access just above, outside every inner
                // try, so it reaches the outer catch and is rethrown.
                int cols = scheduleData.Columns.Count;

                // These constants drive all geometry. For example, with 4 columns and 10 data
                // rows, rows is 11, the table is 60 wide and 33 high, and it spans y = -15 down to
                // -48.
                double startX = 0;
                double startY = -15;
                double colWidth = 15;
                double rowHeight = 3;

                // Draw table border
                try
                {
                    LogMessage("Drawing table border...");
                    // Each drawing block recomputes width or height locally because those
                    // variables are scoped inside its own try.
                    double tableWidth = cols * colWidth;
                    double tableHeight = rows * rowHeight;
                    
                    // Top line
                    modelSpace.AddLine(
                        new double[] { startX, startY, 0 },
                        new double[] { startX + tableWidth, startY, 0 }
                    );
                    
                    // Right line
                    modelSpace.AddLine(
                        new double[] { startX + tableWidth, startY, 0 },
                        new double[] { startX + tableWidth, startY - tableHeight, 0 }
                    );
                    
                    // Bottom line
                    modelSpace.AddLine(
                        new double[] { startX + tableWidth, startY - tableHeight, 0 },
                        new double[] { startX, startY - tableHeight, 0 }
                    );
                    
                    // Left line
                    modelSpace.AddLine(
                        new double[] { startX, startY - tableHeight, 0 },
                        new double[] { startX, startY, 0 }
                    );
                    
                    LogMessage("Table border drawn successfully");
                }
                catch (Exception borderEx)
                {
                    LogMessage($"Warning: Could not draw table border: {borderEx.Message}");
                }

                // Draw vertical separators
                try
                {
                    LogMessage("Drawing column separators...");
                    double tableHeight = rows * rowHeight;
                    // The loop starts at 1 and stops before cols, so it draws only the cols - 1
                    // interior lines; the border already covers both outer edges. With zero or one
                    // column, no separators are drawn.
                    for (int col = 1; col < cols; col++)
                    {
                        double x = startX + (col * colWidth);
                        modelSpace.AddLine(
                            new double[] { x, startY, 0 },
                            new double[] { x, startY - tableHeight, 0 }
                        );
                    }
                    LogMessage("Column separators drawn successfully");
                }
                catch (Exception separatorEx)
                {
                    LogMessage($"Warning: Could not draw column separators: {separatorEx.Message}");
                }

                // Draw horizontal separators
                try
                {
                    LogMessage("Drawing row separators...");
                    double tableWidth = cols * colWidth;
                    // Row 1 gives the line at y = -18, which divides the header band from the
                    // first data row; the last interior line is at startY - (rows - 1) * 3.
                    for (int row = 1; row < rows; row++)
                    {
                        double y = startY - (row * rowHeight);
                        modelSpace.AddLine(
                            new double[] { startX, y, 0 },
                            new double[] { startX + tableWidth, y, 0 }
                        );
                    }
                    LogMessage("Row separators drawn successfully");
                }
                catch (Exception separatorEx)
                {
                    LogMessage($"Warning: Could not draw row separators: {separatorEx.Message}");
                }

                // Add headers
                try
                {
                    LogMessage("Adding headers...");
                    for (int col = 0; col < cols; col++)
                    {
                        // The 0.5 offset keeps text off the left cell line; data cells use the
                        // same inset.
                        double x = startX + (col * colWidth) + 0.5;
                        // This places the header baseline at -16.5, the middle of the header band
                        // between -15 and -18.
                        double y = startY - 0 - 1.5;
                        
                        dynamic headerText = modelSpace.AddText(scheduleData.Columns[col].ColumnName, new double[] { x, y, 0 }, 2);
                        if (headerText != null)
                        {
                            headerText.Layer = "TITLE";
                            headerText.Color = 1;
                        }
                    }
                    LogMessage("Headers added successfully");
                }
                catch (Exception headerEx)
                {
                    LogMessage($"Warning: Could not add headers: {headerEx.Message}");
                }

                // Add data rows
                try
                {
                    LogMessage("Adding data rows...");
                    for (int row = 0; row < scheduleData.Rows.Count; row++)
                    {
                        for (int col = 0; col < cols; col++)
                        {
                            double x = startX + (col * colWidth) + 0.5;
                            // Data row r occupies the band from startY - (r + 1) * 3 down to
                            // startY - (r + 2) * 3, and adding 1.5 centers the baseline. For
                            // example, row 0 gets y = -19.5, inside the band from -18 to -21.
                            double y = startY - ((row + 2) * rowHeight) + 1.5;
                            
                            // A database null converts to an empty string and a null value falls
                            // back to "". Values longer than 20 characters are cut to their first
                            // 17 plus "...", so drawn text never exceeds 20 characters.
                            string cellValue = scheduleData.Rows[row][col]?.ToString() ?? "";
                            // Truncate long text to fit in cell
                            if (cellValue.Length > 20)
                                cellValue = cellValue.Substring(0, 17) + "...";
                            
                            // Cell text uses height 1.5, smaller than the headers' 2, to fit
                            // within the 3-unit row height.
                            dynamic cellText = modelSpace.AddText(cellValue, new double[] { x, y, 0 }, 1.5);
                            if (cellText != null)
                            {
                                cellText.Layer = "TEXT";
                                cellText.Color = 7; // White
                            }
                        }
                    }
                    LogMessage("Data rows added successfully");
                }
                catch (Exception dataEx)
                {
                    LogMessage($"Warning: Could not add data rows: {dataEx.Message}");
                }

                // Add notes below the table
                try
                {
                    LogMessage("Adding notes...");
                    double tableHeight = rows * rowHeight;
                    // The notes start 5 units below the table's bottom edge. In the 11-row
                    // example, the bottom is at -48, so "NOTES:" sits at -53 and the two legend
                    // lines at -56 and -59.
                    double notesY = startY - tableHeight - 5;
                    
                    dynamic notesTitle = modelSpace.AddText("NOTES:", new double[] { 0, notesY, 0 }, 2.5);
                    if (notesTitle != null)
                    {
                        notesTitle.Layer = "TITLE";
                        notesTitle.Color = 1;
                    }
                    
                    // Each legend line is spaced 3 units below the previous one and styled
                    // separately, with its own color.
                    dynamic note1 = modelSpace.AddText("✓ = OK (diameter as specified)", new double[] { 0, notesY - 3, 0 }, 2);
                    if (note1 != null)
                    {
                        note1.Layer = "TEXT";
                        note1.Color = 3; // Green
                    }
                    
                    dynamic note2 = modelSpace.AddText("⚠ = Modified (diameter changed or area only)", new double[] { 0, notesY - 6, 0 }, 2);
                    if (note2 != null)
                    {
                        note2.Layer = "TEXT";
                        note2.Color = 5;
                    }
                    
                    LogMessage("Notes added successfully");
                }
                catch (Exception noteEx)
                {
                    LogMessage($"Warning: Could not add notes: {noteEx.Message}");
                }

                // This is logged even when some sections failed, because their inner catches only
                // record warnings.
                LogMessage("Schedule created as individual elements successfully");
            }
            catch (Exception ex)
            {
                LogMessage($"Error creating schedule as elements: {ex.Message}");
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller still sees the failure after it is logged.
                throw;
            }
        }
    }
}
