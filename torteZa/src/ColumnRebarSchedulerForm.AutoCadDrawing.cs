/*
 * Draws a rebar schedule as a grid of lines and single-line text in an AutoCAD model space,
 * working in millimetres from a fixed bottom-left anchor. Status and remarks columns are first
 * removed by FilterOutStatusColumns, and CalculateDynamicColumnWidths then sizes each remaining
 * column; both widths and truncation rely on CalculateTextWidth using the same text height. The
 * method draws the title and timestamp above the table, then the border, separators, header, data
 * cells and notes below it. It logs success, or logs and rethrows any exception.
 */
using ConciseSectionToDwg;
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace torteZa
{
    public partial class ColumnRebarSchedulerForm : Form
    {
        /// <summary>
        /// modelSpace is late-bound, so a missing AddText, AddLine or AddPolyline member, or a bad
        /// property, only fails at run time and lands in the catch below.
        /// </summary>
        private void DrawRebarScheduleInAutoCAD(dynamic modelSpace, DataTable scheduleData)
        {
            try
            {
                // Clean data - filter out Status/Remarks columns
                DataTable cleanData = FilterOutStatusColumns(scheduleData);

                // Table configuration (millimeters)
                double tableStartX = 50;    // mm
                // (tableStartX, tableStartY) is the table's bottom-left corner; rows stack upward
                // from it with the header as the topmost row.
                double tableStartY = 50;    // mm
                double rowHeight = 8;       // mm
                double textHeight = 2.5;
                double titleTextHeight = 6;

                // Dynamic column widths based on content
                double[] columnWidths = CalculateDynamicColumnWidths(cleanData, textHeight);

                // Table dimensions
                int totalRows = cleanData.Rows.Count + 1; // +1 for header
                int totalCols = cleanData.Columns.Count;
                double totalTableWidth = columnWidths.Sum();
                // For example, 5 data rows give totalRows 6 and a height of 48, so the top edge is
                // at y=98, the title at 118 and the timestamp at 108.
                double totalTableHeight = totalRows * rowHeight;

                // Draw title
                dynamic titleText = modelSpace.AddText("REBAR SCHEDULE - COLUMN REINFORCEMENT",
                    new double[] { tableStartX, tableStartY + totalTableHeight + 20, 0 }, titleTextHeight);
                titleText.Layer = "REBAR_TITLE";
                titleText.Color = 1;
                titleText.StyleName = "Standard";

                // Add generation info
                dynamic infoText = modelSpace.AddText($"Generated: {DateTime.Now:yyyy-MM-dd HH:mm:ss}",
                    new double[] { tableStartX, tableStartY + totalTableHeight + 10, 0 }, textHeight);
                infoText.Layer = "REBAR_TEXT";
                infoText.Color = 7;
                infoText.StyleName = "Standard";

                // Draw table outer border
                dynamic tableBorder = modelSpace.AddPolyline(new double[] {
                    tableStartX, tableStartY, 0,                                    // Bottom-left
                    tableStartX + totalTableWidth, tableStartY, 0,                  // Bottom-right
                    tableStartX + totalTableWidth, tableStartY + totalTableHeight, 0, // Top-right
                    tableStartX, tableStartY + totalTableHeight, 0,                 // Top-left
                    tableStartX, tableStartY, 0                                     // Close (back to bottom-left)
                });
                // The fifth vertex repeats the first to close the rectangle, so the loops below
                // never draw the outer edges.
                tableBorder.Layer = "REBAR_GRID";
                tableBorder.Color = 8;          // Gray
                tableBorder.LineWeight = 50;    // Bold outer border

                // Draw vertical lines (column separators)
                double currentX = tableStartX;
                // n columns get n-1 inner separators; with widths [20, 30, 25] and x starting at
                // 50, lines fall at x=70 and x=100.
                for (int c = 1; c < totalCols; c++)
                {
                    currentX += columnWidths[c - 1];

                    dynamic vLine = modelSpace.AddLine(
                        new double[] { currentX, tableStartY, 0 },
                        new double[] { currentX, tableStartY + totalTableHeight, 0 });
                    vLine.Layer = "REBAR_GRID";
                    vLine.Color = 8;          // Gray
                    vLine.LineWeight = 25;    // Standard line weight
                }

                // Draw horizontal lines (row separators)
                for (int r = 1; r < totalRows; r++)
                {
                    // r runs from 1 to totalRows-1, giving inner lines at y=58, 66 and so on, with
                    // the border supplying y=50 and the top edge.
                    double currentY = tableStartY + (r * rowHeight);

                    dynamic hLine = modelSpace.AddLine(
                        new double[] { tableStartX, currentY, 0 },
                        new double[] { tableStartX + totalTableWidth, currentY, 0 });
                    hLine.Layer = "REBAR_GRID";
                    hLine.Color = 8;          // Gray
                    hLine.LineWeight = 25;    // Standard line weight
                }

                // Add header row
                currentX = tableStartX;
                for (int c = 0; c < totalCols; c++)
                {
                    double cellCenterX = currentX + 4; // 4mm left margin
                    // The text insertion point is 4 mm right of the cell's left edge and 4 mm
                    // above the bottom of the top row, so 2.5 mm text sits inside the 8 mm row.
                    double cellBottomY = tableStartY + totalTableHeight - rowHeight + 4; // 4mm bottom margin

                    // Header text (red)
                    string headerText = cleanData.Columns[c].ColumnName;

                    // Truncate header if too long
                    double availableWidth = columnWidths[c] - 8; // Leave 4mm margin on each side
                    // If a column is narrower than 8 mm, availableWidth is negative, the loop
                    // strips every character and the header becomes just "...".
                    if (CalculateTextWidth(headerText, textHeight) > availableWidth)
                    {
                        // Drop characters until the text fits
                        string truncated = headerText;
                        // Characters are dropped one at a time from the end, measuring the width
                        // with the ellipsis appended, and the loop stops at the empty string.
                        while (CalculateTextWidth(truncated + "...", textHeight) > availableWidth && truncated.Length > 0)
                        {
                            truncated = truncated.Substring(0, truncated.Length - 1);
                        }
                        // The ellipsis is added only when at least one character was removed, so
                        // text whose ellipsis form already fits stays unchanged.
                        if (truncated.Length < headerText.Length)
                        {
                            headerText = truncated + "...";
                        }
                    }

                    dynamic headerCell = modelSpace.AddText(headerText,
                        new double[] { cellCenterX, cellBottomY, 0 }, textHeight);
                    headerCell.Layer = "REBAR_TITLE";
                    headerCell.Color = 1;          // Red
                    headerCell.StyleName = "Standard";

                    // Advancing by this column's width keeps the next column's text aligned with
                    // the separator drawn earlier.
                    currentX += columnWidths[c];
                }

                // Add data rows
                for (int r = 0; r < cleanData.Rows.Count; r++)
                {
                    // Each row restarts at the left edge, because currentX is shared with the
                    // header loop.
                    currentX = tableStartX;

                    for (int c = 0; c < totalCols; c++)
                    {
                        double cellCenterX = currentX + 4; // 4mm left margin
                        // Row r sits r+2 rows below the top edge because the header takes the
                        // first; with the top at 98, r=0 gives 98-16+4=86.
                        double cellBottomY = tableStartY + totalTableHeight - ((r + 2) * rowHeight) + 4; // Account for header row

                        // A null cell becomes an empty string, and DBNull.Value also converts to
                        // an empty string through ToString.
                        string cellText = cleanData.Rows[r][c]?.ToString() ?? "";

                        // Truncate text if too long for cell
                        double availableWidth = columnWidths[c] - 8;
                        // The same rule as the header applies: drop characters until the text plus
                        // "..." fits within the width minus 8 mm.
                        if (CalculateTextWidth(cellText, textHeight) > availableWidth)
                        {
                            string truncated = cellText;
                            while (CalculateTextWidth(truncated + "...", textHeight) > availableWidth && truncated.Length > 0)
                            {
                                truncated = truncated.Substring(0, truncated.Length - 1);
                            }
                            if (truncated.Length < cellText.Length)
                            {
                                cellText = truncated + "...";
                            }
                        }

                        // Cell text
                        dynamic cellTextEntity = modelSpace.AddText(cellText,
                            new double[] { cellCenterX, cellBottomY, 0 }, textHeight);
                        cellTextEntity.Layer = "REBAR_DATA";
                        cellTextEntity.Color = 0;          // Black
                        cellTextEntity.StyleName = "Standard";

                        // This advances to the next cell's left edge, matching the separator
                        // positions.
                        currentX += columnWidths[c];
                    }
                }

                // Add notes below table
                double notesStartY = tableStartY - 30; // Position below table

                // The notes start 30 mm below the table's bottom edge (y=20) and step down 10 mm
                // per line to y=10 and y=0. The heading is 1 mm taller than the body text.
                dynamic notesText1 = modelSpace.AddText("NOTES:",
                    new double[] { tableStartX, notesStartY, 0 }, textHeight + 1);
                notesText1.Layer = "REBAR_NOTES";
                notesText1.Color = 1;
                notesText1.StyleName = "Standard";

                dynamic notesText2 = modelSpace.AddText("L/4 ties: Critical zone spacing (L/4 from each end)",
                    new double[] { tableStartX, notesStartY - 10, 0 }, textHeight);
                notesText2.Layer = "REBAR_NOTES";
                notesText2.Color = 0;
                notesText2.StyleName = "Standard";

                dynamic notesText3 = modelSpace.AddText("Remaining ties: Standard spacing for rest of column",
                    new double[] { tableStartX, notesStartY - 20, 0 }, textHeight);
                notesText3.Layer = "REBAR_NOTES";
                notesText3.Color = 0;
                notesText3.StyleName = "Standard";

                // The success message is logged only after every entity has been added.
                LogMessage("Rebar schedule drawn successfully in AutoCAD", false);
            }
            catch (Exception ex)
            {
                // Entities added before the failure are not removed here. The bare throw keeps the
                // original stack trace for the caller.
                LogMessage($"Error drawing rebar schedule: {ex.Message}", false);
                throw;
            }
        }
    }
}
