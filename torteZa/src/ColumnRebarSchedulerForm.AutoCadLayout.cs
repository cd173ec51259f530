using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using corbeldesigner;

namespace torteZa
{
    public partial class ColumnRebarSchedulerForm : Form
    {
        /// <summary>
        /// The extra-width factors are keyed by column position rather than by name, so
        /// scheduleData must keep its columns in the expected order. Removing or reordering a
        /// column first would give the factors to the wrong columns. For example, the header
        /// "Rebar" at textSize 2.5 estimates 5 × 1.5 = 7.5, plus padding is 15.5, raised to the
        /// minimum of 20, then × 1.2 gives 24 for column 5.
        /// </summary>
        private double[] CalculateDynamicColumnWidths(DataTable scheduleData, double textSize)
        {
            // There is one width per column, in the same order as scheduleData.Columns. A table
            // with no columns returns an empty array.
            double[] widths = new double[scheduleData.Columns.Count];

            // Minimum column width
            double minWidth = 20.0;

            // Padding for cell content
            double padding = 8.0;

            for (int col = 0; col < scheduleData.Columns.Count; col++)
            {
                double maxContentWidth = 0;

                // Check header width
                string header = scheduleData.Columns[col].ColumnName;
                double headerWidth = CalculateTextWidth(header, textSize);
                maxContentWidth = Math.Max(maxContentWidth, headerWidth);

                // Check content width for all rows
                for (int row = 0; row < scheduleData.Rows.Count; row++)
                {
                    string content = scheduleData.Rows[row][col]?.ToString() ?? "";
                    double contentWidth = CalculateTextWidth(content, textSize);
                    maxContentWidth = Math.Max(maxContentWidth, contentWidth);
                }

                // Apply minimum width and padding
                double calculatedWidth = Math.Max(minWidth, maxContentWidth + padding);

                // Special handling for known column types to ensure minimum readable widths
                if (col == 2) // Location
                    widths[col] = calculatedWidth * 1.3; // Extra width for location names
                else if (col == 3) // Section
                    widths[col] = calculatedWidth * 1.4; // Extra width for section codes
                else if (col == 5) // Rebar
                    widths[col] = calculatedWidth * 1.2; // Extra width for rebar specifications
                else if (col == 6 || col == 7) // Stories
                    widths[col] = calculatedWidth * 1.6; // Extra width for story ranges
                else if (col == 8 || col == 9) // Elevations
                    widths[col] = calculatedWidth * 1.25; // Extra width for elevation ranges
                else
                    widths[col] = calculatedWidth;
            }

            return widths;
        }

        /// <summary>
        /// The result is in multiples of textSize. For example, "M1" gives 0.9 + 0.3 = 1.2 ×
        /// textSize. Null or empty text gives 0, so a blank cell never widens its column.
        /// </summary>
        private double CalculateTextWidth(string text, double textSize)
        {
            if (string.IsNullOrEmpty(text))
                return 0;

            // Estimate character width based on text size and font
            // This is an approximation - actual rendering may vary
            double totalWidth = 0;

            foreach (char c in text)
            {
                switch (c)
                {
                    case '1':
                    case 'I':
                    case 'i':
                    case 'l':
                    case '|':
                        totalWidth += textSize * 0.3; // Narrow characters
                        break;
                    case 'M':
                    case 'W':
                    case 'm':
                    case 'w':
                        totalWidth += textSize * 0.9; // Wide characters
                        break;
                    case '°':
                    case '±':
                    case '×':
                    case 'Ø':
                    case 'Φ':
                        totalWidth += textSize * 0.8; // Special symbols
                        break;
                    case '\t':
                    case ' ':
                        totalWidth += textSize * 0.3; // Whitespace
                        break;
                    case '#':
                    case '%':
                    case '&':
                    case '@':
                        totalWidth += textSize * 0.7;
                        break;
                    // These letters use the same 0.6 factor as the default.
                    case 'L':
                    case 'R':
                    case 'T':
                    case 'e':
                    case 's':
                    case 't':
                        totalWidth += textSize * 0.6;
                        break;
                    default:
                        totalWidth += textSize * 0.6; // Average character width
                        break;
                }
            }

            return totalWidth;
        }

        /// <summary>
        /// The three arrays are parallel and indexed by i up to layerNames.Length, so the colour
        /// and description arrays must be at least as long as the name array.
        /// </summary>
        private void CreateAutoCADLayers(dynamic acadDoc)
        {
            try
            {
                // Create specific layers for different elements
                string[] layerNames = { "REBAR_TITLE", "REBAR_TEXT", "REBAR_GRID", "REBAR_DATA", "REBAR_STATUS", "REBAR_NOTES" };
                int[] layerColors = { 1, 7, 8, 0, 3, 2 }; // Red, White, Dark Grey, ByBlock, Green, Yellow
                string[] layerDescriptions = {
                    "Title and headers",
                    "Text content",
                    "Table grid lines",
                    "Data content",
                    "Status indicators",
                    "Notes and legends"
                };

                for (int i = 0; i < layerNames.Length; i++)
                {
                    // Each layer has its own try, so a name that already exists or a failed
                    // property set skips only that layer and the loop goes on to the rest.
                    try
                    {
                        // Try to add layer - this is AutoCAD-specific
                        var newLayer = acadDoc.Layers.Add(layerNames[i]);
                        newLayer.Color = layerColors[i];
                        newLayer.Description = layerDescriptions[i];
                    }
                    catch
                    {
                        // Layer already exists or creation failed - continue
                    }
                }
            }
            catch
            {
                // Layer creation failed - objects will be created on current layer
            }
        }

        private DataTable FilterOutStatusColumns(DataTable scheduleData)
        {
            DataTable filteredData = new DataTable();

            // Add all columns except Status column
            foreach (DataColumn column in scheduleData.Columns)
            {
                // This is a case-sensitive substring match, so any column whose name contains
                // "Status" is dropped, not just one named exactly that.
                if (!column.ColumnName.Contains("Status"))
                {
                    filteredData.Columns.Add(column.ColumnName, column.DataType);
                }
            }

            // Add rows without Status column values
            foreach (DataRow originalRow in scheduleData.Rows)
            {
                DataRow newRow = filteredData.NewRow();
                foreach (DataColumn column in filteredData.Columns)
                {
                    // Values are copied by name into a new table, so scheduleData itself is left
                    // unchanged.
                    newRow[column.ColumnName] = originalRow[column.ColumnName];
                }
                filteredData.Rows.Add(newRow);
            }

            return filteredData;
        }
    }
}
