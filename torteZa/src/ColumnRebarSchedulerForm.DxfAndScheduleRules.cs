/*
 * Builds a column rebar schedule from per-station design results, sizes longitudinal bars and ties
 * from them, colours the status cells in the grid, and writes the schedule to an ASCII DXF
 * drawing. GenerateRebarSchedule groups source rows by element. It sizes longitudinal bars once
 * per element from the largest As, then sizes major and minor ties for every station. When a
 * station reports no shear rebar, it falls back to a minimum-tie spacing rule. Bar diameters, tie
 * legs and candidate tie spacings come from form fields that all the sizing methods read. Source
 * columns are looked up by name through tolerant helpers that return -1, empty text or zero
 * instead of throwing, so missing data becomes N/A or zero values rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ETABSv1;
using DevExpress.Skins;
using DevExpress.UserSkins;
using MySql.Data.MySqlClient;

namespace torteZa
{
    public partial class ColumnRebarSchedulerForm : Form
    {
        /// <summary>
        /// Writes the schedule as a minimal DXF with a header, a layer table and an entities
        /// section holding text and line entities. The table is laid out with Y growing upward from
        /// startY, so later rows sit at larger Y. Column positions 6 to 10 are tested against the
        /// layout built by GenerateRebarSchedule, so the column order of scheduleData matters here.
        /// </summary>
        private void ExportRebarScheduleToDXF(DataTable scheduleData, string fileName)
        {
            try
            {
                // Every DXF item is a pair of lines: a group code, then its value. Code 0 opens a
                // section or entity, and code 2 names it. The StreamWriter replaces any existing
                // file and writes UTF-8, which is how the ✓ and ⚠ characters below reach the file.
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    // DXF Header
                    writer.WriteLine("0");
                    writer.WriteLine("SECTION");
                    writer.WriteLine("2");
                    writer.WriteLine("HEADER");
                    writer.WriteLine("9");
                    writer.WriteLine("$ACADVER");
                    writer.WriteLine("1");
                    writer.WriteLine("AC1015"); // AutoCAD 2000 format
                    writer.WriteLine("0");
                    writer.WriteLine("ENDSEC");

                    // Tables Section for styling
                    writer.WriteLine("0");
                    writer.WriteLine("SECTION");
                    writer.WriteLine("2");
                    writer.WriteLine("TABLES");
                    writer.WriteLine("0");
                    writer.WriteLine("TABLE");
                    writer.WriteLine("2");
                    writer.WriteLine("LAYER");
                    writer.WriteLine("70");
                    writer.WriteLine("1");
                    writer.WriteLine("0");
                    // Each layer entry gives its name (code 2), flags (code 70) and colour number
                    // (code 62). The entities below refer to these layers by name through code 8.
                    writer.WriteLine("LAYER");
                    writer.WriteLine("2");
                    writer.WriteLine("TEXT");
                    writer.WriteLine("70");
                    writer.WriteLine("0");
                    writer.WriteLine("62");
                    writer.WriteLine("7"); // White color
                    writer.WriteLine("0");
                    writer.WriteLine("LAYER");
                    writer.WriteLine("2");
                    writer.WriteLine("TITLE");
                    writer.WriteLine("70");
                    writer.WriteLine("0");
                    writer.WriteLine("62");
                    writer.WriteLine("1"); // Red color
                    writer.WriteLine("0");
                    writer.WriteLine("LAYER");
                    writer.WriteLine("2");
                    writer.WriteLine("BORDER");
                    writer.WriteLine("70");
                    writer.WriteLine("0");
                    writer.WriteLine("62");
                    writer.WriteLine("2"); // Yellow color
                    writer.WriteLine("0");
                    writer.WriteLine("ENDTAB");
                    writer.WriteLine("0");
                    writer.WriteLine("ENDSEC");

                    // Entities Section
                    writer.WriteLine("0");
                    writer.WriteLine("SECTION");
                    writer.WriteLine("2");
                    writer.WriteLine("ENTITIES");

                    // Title
                    writer.WriteLine("0");
                    // In a TEXT entity, code 8 is the layer, 10 and 20 are the insertion X and Y,
                    // 40 is the height and 1 is the string.
                    writer.WriteLine("TEXT");
                    writer.WriteLine("8");
                    writer.WriteLine("TITLE");
                    writer.WriteLine("10");
                    writer.WriteLine("100.0"); // X coordinate
                    writer.WriteLine("20");
                    writer.WriteLine("50.0");  // Y coordinate
                    writer.WriteLine("40");
                    writer.WriteLine("8.0");   // Text height
                    writer.WriteLine("1");
                    writer.WriteLine("REBAR SCHEDULE - COLUMN REINFORCEMENT");

                    // Subtitle
                    writer.WriteLine("0");
                    writer.WriteLine("TEXT");
                    writer.WriteLine("8");
                    writer.WriteLine("TITLE");
                    writer.WriteLine("10");
                    writer.WriteLine("100.0");
                    writer.WriteLine("20");
                    writer.WriteLine("40.0");
                    writer.WriteLine("40");
                    writer.WriteLine("6.0");
                    writer.WriteLine("1");
                    // Uses the local clock of the machine running the export, not UTC.
                    writer.WriteLine($"Generated: {DateTime.Now:yyyy-MM-dd HH:mm:ss}");

                    // Table parameters
                    double startX = 50.0;
                    double startY = 20.0;
                    double rowHeight = 4.0;
                    double colWidth = 25.0;

                    // Calculate table dimensions
                    int totalCols = scheduleData.Columns.Count;
                    // The frame height is (rows + 2) × rowHeight. For example, 10 data rows give
                    // 12 × 4 = 48, so the frame spans Y 20 to 68. The band from 20 to 24 stays
                    // empty, the headers occupy 24 to 28, and data starts at 28.
                    int totalRows = scheduleData.Rows.Count + 2; // +2 for title and header

                    // Draw table border
                    DrawRectangle(writer, startX, startY, totalCols * colWidth, totalRows * rowHeight, "BORDER");

                    // Headers
                    double currentX = startX;
                    double currentY = startY + rowHeight;
                    // Each pass draws the left separator of one column across the full frame
                    // height, then centres the header name in the 24–28 band. With 12 columns, the
                    // separators fall at X 50, 75, …, 325 and the frame closes at 350.
                    for (int col = 0; col < scheduleData.Columns.Count; col++)
                    {
                        // Column separator
                        DrawLine(writer, currentX, startY, currentX, startY + totalRows * rowHeight, "BORDER");

                        // Header text (truncate very long names to prevent overlap)
                        string headerText = scheduleData.Columns[col].ColumnName;
                        // Header names longer than 15 characters are cut to their first 15, for
                        // example "Longitudinal Reinforcement" becomes "Longitudinal Re".
                        if (headerText.Length > 15) // Truncate very long headers
                            headerText = headerText.Substring(0, 15);
                            
                        writer.WriteLine("0");
                        writer.WriteLine("TEXT");
                        writer.WriteLine("8");
                        writer.WriteLine("TITLE");
                        writer.WriteLine("10");
                        // X is the column centre, for example 50 + 12.5 = 62.5 for the first
                        // column. F1 with the invariant culture always writes a dot as the decimal
                        // mark, whatever the machine's locale, which the DXF reader expects.
                        writer.WriteLine((currentX + colWidth / 2).ToString("F1", CultureInfo.InvariantCulture));
                        writer.WriteLine("20");
                        writer.WriteLine((currentY + rowHeight / 2).ToString("F1", CultureInfo.InvariantCulture));
                        writer.WriteLine("40");
                        writer.WriteLine("3.0");
                        writer.WriteLine("1");
                        writer.WriteLine(headerText);

                        // Moves to the next column; after the loop currentX is no longer used
                        // until the data rows reset it.
                        currentX += colWidth;
                    }

                    // Data rows
                    currentY += rowHeight;
                    // One band per DataRow, in table order. A row separator is drawn at the bottom
                    // of each band, and the cells are written left to right inside it.
                    for (int row = 0; row < scheduleData.Rows.Count; row++)
                    {
                        // Resets X for each row so that every row starts again at the table's left
                        // edge.
                        currentX = startX;

                        // Row separator
                        DrawLine(writer, startX, currentY, startX + totalCols * colWidth, currentY, "BORDER");

                        // Visits every column of the row; the text layer normally stays TEXT.
                        for (int col = 0; col < scheduleData.Columns.Count; col++)
                        {
                            // Cell text (truncate long values to prevent overlap)
                            string cellText = scheduleData.Rows[row][col].ToString();
                            // Cell values longer than 12 characters are cut, for example "L/4:
                            // 2L-TØ10 @200mm | Rest: @250mm" becomes "L/4: 2L-TØ1". This keeps the
                            // text inside a 25-unit column at height 2.5.
                            if (cellText.Length > 12) // Truncate long cell text
                                cellText = cellText.Substring(0, 12);

                            // Color coding for status columns
                            string textLayer = "TEXT";
                            if (col >= 6 && col <= 10) // Status columns
                            {
                                if (cellText.StartsWith("✓"))
                                    textLayer = "TEXT"; // Green equivalent
                                else if (cellText.StartsWith("⚠"))
                                    textLayer = "TEXT"; // Warning color
                            }

                            // Cell text sits 1 unit right of the column's left edge and at the
                            // band's mid-height. For the first data row that is Y = 28 + 2 = 30.
                            writer.WriteLine("0");
                            writer.WriteLine("TEXT");
                            writer.WriteLine("8");
                            writer.WriteLine(textLayer);
                            writer.WriteLine("10");
                            // The left inset keeps the text off the column separator line.
                            writer.WriteLine((currentX + 1.0).ToString("F1", CultureInfo.InvariantCulture));
                            writer.WriteLine("20");
                            writer.WriteLine((currentY + rowHeight / 2).ToString("F1", CultureInfo.InvariantCulture));
                            writer.WriteLine("40");
                            writer.WriteLine("2.5"); // Smaller font size for data
                            writer.WriteLine("1");
                            writer.WriteLine(cellText);

                            currentX += colWidth;
                        }
                        // Moves up one band. After the last row, currentY equals the frame's top
                        // edge.
                        currentY += rowHeight;
                    }

                    // Add notes section
                    currentY += rowHeight * 2;
                    // The notes start two row heights beyond the table's top edge and use a fixed
                    // X of 50, aligned with the table's left side.
                    writer.WriteLine("0");
                    writer.WriteLine("TEXT");
                    writer.WriteLine("8");
                    writer.WriteLine("TEXT");
                    writer.WriteLine("10");
                    writer.WriteLine("50.0");
                    writer.WriteLine("20");
                    writer.WriteLine(currentY.ToString("F1", CultureInfo.InvariantCulture));
                    writer.WriteLine("40");
                    writer.WriteLine("4.0");
                    writer.WriteLine("1");
                    writer.WriteLine("NOTES:");

                    // The first legend line is 6 units past the NOTES heading, and each later line
                    // is 4 units past the one before.
                    currentY += 6.0;
                    writer.WriteLine("0");
                    writer.WriteLine("TEXT");
                    writer.WriteLine("8");
                    writer.WriteLine("TEXT");
                    writer.WriteLine("10");
                    writer.WriteLine("50.0");
                    writer.WriteLine("20");
                    writer.WriteLine(currentY.ToString("F1", CultureInfo.InvariantCulture));
                    writer.WriteLine("40");
                    writer.WriteLine("3.0");
                    writer.WriteLine("1");
                    writer.WriteLine("✓ OK = Settings work perfectly");

                    // This legend line explains the ⚠ prefix that several sizing methods put on
                    // their status strings.
                    currentY += 4.0;
                    writer.WriteLine("0");
                    writer.WriteLine("TEXT");
                    writer.WriteLine("8");
                    writer.WriteLine("TEXT");
                    writer.WriteLine("10");
                    writer.WriteLine("50.0");
                    writer.WriteLine("20");
                    writer.WriteLine(currentY.ToString("F1", CultureInfo.InvariantCulture));
                    writer.WriteLine("40");
                    writer.WriteLine("3.0");
                    writer.WriteLine("1");
                    writer.WriteLine("⚠ = Settings modified or area only");

                    // Closes the ENTITIES section, and EOF must be the final pair for the file to
                    // be complete.
                    writer.WriteLine("0");
                    writer.WriteLine("ENDSEC");

                    // The using block flushes and closes the file after this line, including when
                    // an exception is thrown.
                    writer.WriteLine("0");
                    writer.WriteLine("EOF");
                }
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception whose message prefixes the original message.
                // File errors and data errors both surface here.
                throw new Exception($"Error creating DXF file: {ex.Message}");
            }
        }

        /// <summary>
        /// Emits one DXF LINE entity. Codes 10 and 20 are the start point, and 11 and 21 are the
        /// end point, each written to one decimal place.
        /// </summary>
        private void DrawLine(StreamWriter writer, double x1, double y1, double x2, double y2, string layer)
        {
            writer.WriteLine("0");
            writer.WriteLine("LINE");
            writer.WriteLine("8");
            writer.WriteLine(layer);
            writer.WriteLine("10");
            // The invariant culture keeps a dot as the decimal mark regardless of the machine's
            // locale.
            writer.WriteLine(x1.ToString("F1", CultureInfo.InvariantCulture));
            writer.WriteLine("20");
            writer.WriteLine(y1.ToString("F1", CultureInfo.InvariantCulture));
            writer.WriteLine("11");
            writer.WriteLine(x2.ToString("F1", CultureInfo.InvariantCulture));
            writer.WriteLine("21");
            writer.WriteLine(y2.ToString("F1", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes the rectangle as four separate LINE entities rather than one closed polyline.
        /// Their corners are (x, y) and (x + width, y + height), and they are drawn
        /// counter-clockwise from the bottom edge.
        /// </summary>
        private void DrawRectangle(StreamWriter writer, double x, double y, double width, double height, string layer)
        {
            // Draw four lines to form rectangle
            DrawLine(writer, x, y, x + width, y, layer);                    // Bottom
            // Each edge starts where the previous one ended, so the four lines meet exactly at the
            // corners.
            DrawLine(writer, x + width, y, x + width, y + height, layer);   // Right
            DrawLine(writer, x + width, y + height, x, y + height, layer);  // Top
            DrawLine(writer, x, y + height, x, y, layer);                   // Left
        }

        /// <summary>
        /// Turns raw design rows into schedule rows, one output row per input station, grouped by
        /// element and ordered by station within each group. Returns an empty table with all
        /// columns when sourceData has no rows.
        /// </summary>
        private DataTable GenerateRebarSchedule(DataTable sourceData)
        {
            // Create output DataTable with rebar schedule columns
            DataTable scheduleData = new DataTable();
            // The order of these columns fixes their indices. ExportRebarScheduleToDXF relies on
            // indices 6 to 10 being the status and tie columns, so inserting a column earlier
            // shifts that range.
            scheduleData.Columns.Add("Story", typeof(string));
            scheduleData.Columns.Add("Label", typeof(string));
            scheduleData.Columns.Add("UniqueName", typeof(string));
            scheduleData.Columns.Add("DesignSect", typeof(string));
            scheduleData.Columns.Add("Station (mm)", typeof(double));
            scheduleData.Columns.Add("Longitudinal Reinforcement", typeof(string));
            scheduleData.Columns.Add("Long. Status", typeof(string));
            scheduleData.Columns.Add("Ties - Major Direction", typeof(string));
            scheduleData.Columns.Add("Major Tie Status", typeof(string));
            scheduleData.Columns.Add("Ties - Minor Direction", typeof(string));
            scheduleData.Columns.Add("Minor Tie Status", typeof(string));
            scheduleData.Columns.Add("Rebar Ratio (%)", typeof(double));

            // Get column indices from source data
            int storyCol = GetColumnIndex(sourceData, "Story");
            // A -1 result for any name is allowed: the Get helpers then yield "" or 0 for every
            // row.
            int labelCol = GetColumnIndex(sourceData, "Label");
            // Passing two names accepts either spelling; the first column, left to right, that
            // matches either one wins.
            int uniqueNameCol = GetColumnIndex(sourceData, "UniqueName", "Unique Name");
            int sectionCol = GetColumnIndex(sourceData, "DesignSect");
            int stationCol = GetColumnIndex(sourceData, "Station");
            int asMinCol = GetColumnIndex(sourceData, "AsMin");
            // Matching also accepts containment, so for "As" the first column whose name contains
            // "as" in any case is returned.
            int asCol = GetColumnIndex(sourceData, "As");
            int cornerBarAsCol = GetColumnIndex(sourceData, "CornerBarAs");
            int midBarAsCol = GetColumnIndex(sourceData, "Mid Bar As", "MidBarAs");
            int vMajorCol = GetColumnIndex(sourceData, "VMajRebar");
            int vMinorCol = GetColumnIndex(sourceData, "VMinRebar");

            // Group rows by UniqueName to process element groups
            var groupedRows = sourceData.AsEnumerable()
                .GroupBy(row => GetCellValue(row, uniqueNameCol))
                .OrderBy(g => g.Key);

            // Rows are grouped by the UniqueName text and the groups are sorted by that text. If
            // the UniqueName column is missing, every row has the key "" and the whole table
            // becomes one group.
            foreach (var group in groupedRows)
            {
                // Used only for the group's label and the warning message, since those values are
                // read from the first row.
                var firstRow = group.First();
                
                // Use the TOP station (MAXIMUM station value) to capture maximum rebar requirements
                var topStation = group.Max(row => GetDoubleValue(row, stationCol));
                // The largest station in the group is later treated as the column length for the
                // L/4 tie zone. For example, stations 0, 1500 and 3000 give a length of 3000.
                var topStationAs = topStation;
                
                List<double> AllAs = group.Select(row => GetDoubleValue(row, asCol)).ToList();
                // Groups are never empty, so Max always has values. A missing As column makes
                // every entry 0, which later yields "N/A" bars.
                double maxTotalAs = AllAs.Max();

                // Evaluates to 0 when no CornerBarAs column exists, because GetDoubleValue returns
                // 0 for an index of -1.
                double maxCornerBarAs = group.Max(row => GetDoubleValue(row, cornerBarAsCol));

                // Warning if As column not found
                if (asCol < 0)
                {
                    // Logs once per group, not once per row. The second argument is passed as true
                    // here and false for the C11 trace below.
                    LogMessage($"Warning: As column not found for element {GetCellValue(firstRow, uniqueNameCol)}", true);
                }

                // Debug logging for C11
                string labelValue = GetCellValue(firstRow, labelCol);
                // Contains also matches labels such as "C110" or "C11A". The first comparison is
                // already covered by Contains.
                if (labelValue == "C11" || labelValue.Contains("C11"))
                {
                    LogMessage($"DEBUG C11: All As values = [{string.Join(", ", AllAs)}], maxTotalAs = {maxTotalAs} mm²", false);
                }

                // Calculate longitudinal reinforcement based on user-selected bar diameter
                string stationLongReinf = CalculateLongitudinalBars(maxTotalAs, maxCornerBarAs, out string longStatus);

                // Process ALL stations in this element group
                var allStationsOrderedByValue = group.OrderBy(row => GetDoubleValue(row, stationCol)).ToList();
                
                // Longitudinal text and status are computed once per group, so every station row
                // of an element repeats the same values. Ties and the rebar ratio are then
                // computed from each row's own values.
                foreach (var dataRow in allStationsOrderedByValue)
                {
                    // A missing or non-numeric VMajRebar or VMinRebar value becomes 0, which sends
                    // tie sizing down the minimum-tie path.
                    double stationVMajor = GetDoubleValue(dataRow, vMajorCol);
                    double stationVMinor = GetDoubleValue(dataRow, vMinorCol);

                    // Top station of the element is used as the column length; section name gives the dimensions
                    double columnLength = topStationAs;
                    // The dimensions come from the section name text, for example "C400X500" gives
                    // 400 and 500. They are null when the name holds no such pattern.
                    string sectionName = GetCellValue(dataRow, sectionCol);
                    double[] sectionDims = ExtractSectionDimensions(sectionName);
                    
                    // Calculate ties spacing based on user-selected bar diameter
                    string tiesMajor = FormatTiesScheduleWithL4(
                        stationVMajor, selectedTieLegsMajor, columnLength,
                        sectionDims,
                        out string majorStatus);
                        
                    // The minor direction uses its own leg count but the same column length and
                    // section dimensions as the major direction.
                    string tiesMinor = FormatTiesScheduleWithL4(
                        stationVMinor, selectedTieLegsMinor, columnLength, 
                        sectionDims,
                        out string minorStatus);

                    // Calculate rebar ratio
                    double currentAs = GetDoubleValue(dataRow, asCol);
                    // The ratio uses this station's As, not the group maximum, so the ratio can
                    // differ between the stations of one element.
                    double stationRebarRatio = CalculateRebarRatio(currentAs, dataRow, sectionCol);

                    // Add row to schedule
                    DataRow newRow = scheduleData.NewRow();
                    // Text values are copied as shown in the source, and missing columns give
                    // empty strings.
                    newRow["Story"] = GetCellValue(dataRow, storyCol);
                    newRow["Label"] = GetCellValue(dataRow, labelCol);
                    newRow["UniqueName"] = GetCellValue(dataRow, uniqueNameCol);
                    newRow["DesignSect"] = GetCellValue(dataRow, sectionCol);
                    // The station is rounded to a whole number, for example 1499.6 becomes 1500.
                    newRow["Station (mm)"] = Math.Round(GetDoubleValue(dataRow, stationCol), 0);
                    newRow["Longitudinal Reinforcement"] = stationLongReinf;
                    newRow["Long. Status"] = longStatus;
                    newRow["Ties - Major Direction"] = tiesMajor;
                    newRow["Major Tie Status"] = majorStatus;
                    newRow["Ties - Minor Direction"] = tiesMinor;
                    newRow["Minor Tie Status"] = minorStatus;
                    newRow["Rebar Ratio (%)"] = Math.Round(stationRebarRatio, 3);

                    // The row is added only after every field is set.
                    scheduleData.Rows.Add(newRow);
                }
            }

            // The caller owns the returned table; nothing here keeps a reference to it.
            return scheduleData;
        }

        /// <summary>
        /// Chooses a bar count for the longitudinal steel at the form's selected diameter, within 4
        /// to 50 bars. When more than 50 bars would be needed, it tries the neighbouring size in
        /// the fixed size list. The status string starts with ✓ when the selected size is kept and
        /// ⚠ otherwise.
        /// </summary>
        private string CalculateLongitudinalBars(double totalAs, double cornerBarAs, out string status)
        {
            // Zero or negative As, including the case of a missing column, gives "N/A" for both
            // the text and the status.
            if (totalAs <= 0)
            {
                status = "N/A";
                return "N/A";
            }

            int verificationBarDia = selectedLongitudinalBarDiameter;
            // Circle area πd²/4. For a 16 mm bar that is π × 8² ≈ 201.06 mm².
            double verificationBarArea = Math.PI * Math.Pow(verificationBarDia / 2.0, 2);

            // Calculate required number of bars based on total As
            double calculatedBars = totalAs / verificationBarArea;
            // Rounding up ensures the provided area is never below the requirement. For example,
            // 2500 / 201.06 = 12.43 gives 13 bars, shown as "13Ø16".
            int numBars = (int)Math.Ceiling(calculatedBars);
            
            // Debug output for large values
            if (totalAs > 1000)
            {
                // Writes to the debugger output only and does not reach the form's log.
                System.Diagnostics.Debug.WriteLine($"CalculateLongitudinalBars: totalAs={totalAs} mm², barDia={verificationBarDia}mm, barArea={verificationBarArea:F2} mm², calculatedBars={calculatedBars:F2}, numBars={numBars}");
            }

            // Requirement: Minimum 4 bars
            bool appliedMinimum = false;
            // For example, 500 mm² with Ø16 needs 2.49 bars, which rounds up to 3 and is raised to
            // 4, with the status "✓ OK (Min 4 bars)".
            if (numBars < 4)
            {
                numBars = 4;
                appliedMinimum = true;
            }

            // Allow up to 50 bars before requesting a bar size change
            if (numBars <= 50)
            {
                // Output format is count, Ø, diameter, for example "13Ø16".
                string result = $"{numBars}Ø{verificationBarDia}";
                
                if (appliedMinimum)
                    status = "✓ OK (Min 4 bars)";
                else
                    status = "✓ OK";
                return result;
            }
            else if (numBars > 50)
            {
                // Find next bar size up
                int[] barSizes = { 8, 10, 12, 16, 20, 25, 32, 36 };
                // IndexOf returns -1 when the selected diameter is not in this list. Both
                // fallbacks are then skipped and only the area is returned.
                int currentIndex = Array.IndexOf(barSizes, verificationBarDia);

                // The largest size, 36, has no next size, so this branch is skipped for it.
                if (currentIndex >= 0 && currentIndex < barSizes.Length - 1)
                {
                    // Try next larger bar size
                    int nextBarDia = barSizes[currentIndex + 1];
                    double nextBarArea = Math.PI * Math.Pow(nextBarDia / 2.0, 2);
                    // For example, 6000 mm² with Ø12 (113.1 mm²) needs 54 bars. Ø16 needs 6000 /
                    // 201.06 = 29.8, which rounds up to 30, so the result is "30Ø16" with "⚠
                    // Increase to Ø16".
                    int nextBars = (int)Math.Ceiling(totalAs / nextBarArea);

                    // Check if this gives reasonable result (≤50 bars)
                    if (nextBars <= 50 && nextBars >= 4)
                    {
                        // The ⚠ prefix puts this status in the blue colour in the grid.
                        status = $"⚠ Increase to Ø{nextBarDia}";
                        return $"{nextBars}Ø{nextBarDia}";
                    }
                }

                // Try smaller bar size
                if (currentIndex > 0)
                {
                    // Uses the same 4-to-50 bar limit as the larger size.
                    int prevBarDia = barSizes[currentIndex - 1];
                    double prevBarArea = Math.PI * Math.Pow(prevBarDia / 2.0, 2);
                    int prevBars = (int)Math.Ceiling(totalAs / prevBarArea);

                    // Both limits must hold before this size is accepted.
                    if (prevBars <= 50 && prevBars >= 4)
                    {
                        status = $"⚠ Decrease to Ø{prevBarDia}";
                        return $"{prevBars}Ø{prevBarDia}";
                    }
                }

                // No suitable bar size found
                status = "⚠ Increase bar size (> 50 bars)";
                // The result is then the rounded required area alone, with no bar count or
                // diameter.
                return $"{Math.Round(totalAs, 0)}";
            }
            else
            {
                status = "⚠ Area Only";
                return $"{Math.Round(totalAs, 0)}";
            }
        }

        /// <summary>
        /// Finds the first entry of tieSpacings at which the selected tie diameter and leg count
        /// supply at least 95% of the required tie area per metre. If none works, it repeats the
        /// search with the next larger size from the list.
        /// </summary>
        private string FormatTiesSchedule(double vRebar, int numberOfLegs, out string status)
        {
            if (vRebar <= 0)
            {
                status = "N/A";
                return "N/A";
            }

            int tieBarDia = selectedTieBarDiameter;
            double tieBarArea = Math.PI * Math.Pow(tieBarDia / 2.0, 2);

            // Find the first spacing that works
            foreach (int spacing in tieSpacings)
            {
                // Area per metre = legs × bar area × 1000 / spacing. For example, 2 legs of Ø10
                // (78.54 mm²) at 150 mm give 1047.2 mm²/m. That passes a requirement of 1100,
                // because 0.95 × 1100 = 1045.
                double tiesPerMeter = (numberOfLegs * tieBarArea * 1000.0) / spacing;

                // Use 95% tolerance instead of exact match
                if (tiesPerMeter >= vRebar * 0.95)
                {
                    status = "✓ OK";
                    return $"{numberOfLegs}L-TØ{tieBarDia} @{spacing}mm C/C";
                }
            }

            // If the selected bar doesn't work, use bump up logic
            int[] barSizes = { 8, 10, 12, 16, 20, 25, 32, 36 };
            // The fallback runs only when the selected diameter is in this list and is not its
            // last entry.
            int currentIndex = Array.IndexOf(barSizes, tieBarDia);

            if (currentIndex >= 0 && currentIndex < barSizes.Length - 1)
            {
                // Try next larger bar size
                int nextBarDia = barSizes[currentIndex + 1];
                double nextBarArea = Math.PI * Math.Pow(nextBarDia / 2.0, 2);

                foreach (int spacing in tieSpacings)
                {
                    double tiesPerMeter = (numberOfLegs * nextBarArea * 1000.0) / spacing;
                    if (tiesPerMeter >= vRebar * 0.95)
                    {
                        // The status shows the change of diameter, for example "⚠ Ø10 → Ø12".
                        status = $"⚠ Ø{tieBarDia} → Ø{nextBarDia}";
                        return $"{numberOfLegs}L-TØ{nextBarDia} @{spacing}mm C/C";
                    }
                }
            }

            // No suitable spacing found
            status = "⚠ Area Only";
            // When no spacing works, only the required area per metre is reported, for example
            // "1234 mm²/m required".
            return $"{Math.Round(vRebar, 0)} mm²/m required";
        }

        /// <summary>
        /// Uses one spacing for the L/4 end zones and another for the rest of the column. The
        /// end-zone spacing depends only on the column length; the required area decides whether
        /// the selected bar, or the next larger one, is accepted. The rest spacing is the first
        /// entry in tieSpacings, larger than the end-zone spacing, that still meets 95% of the
        /// requirement.
        /// </summary>
        private string FormatTiesScheduleWithL4(
            double vRebar, 
            int numberOfLegs, 
            double columnLength, 
            double[] sectionDims,
            out string status)
        {
            // If vRebar is zero, still show structural ties based on ACI minimum
            if (vRebar <= 0)
            {
                // Zero or missing shear rebar never yields "N/A" here; it produces the minimum-tie
                // schedule instead.
                return FormatACIMinimumTies(numberOfLegs, columnLength, sectionDims, out status);
            }
            
            int tieBarDia = selectedTieBarDiameter;
            // Circle area of one tie leg, in mm².
            double tieBarArea = Math.PI * Math.Pow(tieBarDia / 2.0, 2);

            // Calculate L4 = column length / 4 (zone where closer ties are needed)
            double L4 = columnLength / 4.0;
            // Rounds L/4 to a multiple of 50 and clamps it to 100–200. For example, a length of
            // 3000 gives 750, which clamps to 200. A length of 500 gives 125, and Math.Round(2.5)
            // rounds to even, giving 2 × 50 = 100, which is kept at 100.
            int closerSpacing = (int)Math.Round(L4 / 50.0) * 50; // Round to nearest 50mm
            if (closerSpacing < 100) closerSpacing = 100;
            if (closerSpacing > 200) closerSpacing = 200;
            
            // Calculate ties per meter for selected tie bar
            double tiesPerMeter = (numberOfLegs * tieBarArea * 1000.0) / closerSpacing;
            // The same 95% tolerance as FormatTiesSchedule is applied, here only at the end-zone
            // spacing.
            bool closerWorks = tiesPerMeter >= vRebar * 0.95;
            
            if (closerWorks)
            {
                // Find the larger spacing for regions outside closer spacing
                int largerSpacing = closerSpacing;
                // When no larger spacing passes, largerSpacing keeps the end-zone value, so both
                // zones show the same spacing.
                foreach (int spacing in tieSpacings)
                {
                    if (spacing > closerSpacing)
                    {
                        double tiesPerMeterLarger = (numberOfLegs * tieBarArea * 1000.0) / spacing;
                        if (tiesPerMeterLarger >= vRebar * 0.95)
                        {
                            largerSpacing = spacing;
                            break;
                        }
                    }
                }
                
                status = $"✓ OK";
                // The leg count and diameter appear only in the L/4 part; the rest zone reuses
                // them and shows only its spacing.
                return $"L/4: {numberOfLegs}L-TØ{tieBarDia} @{closerSpacing}mm | Rest: @{largerSpacing}mm";
            }
            
            // If selected bar doesn't work, bump up to the next bar size
            int[] barSizes = { 8, 10, 12, 16, 20, 25, 32, 36 };
            // Diameters that are not in the list, or the largest entry, skip the larger-bar
            // attempt and fall through to the area-only result.
            int currentIndex = Array.IndexOf(barSizes, tieBarDia);

            if (currentIndex >= 0 && currentIndex < barSizes.Length - 1)
            {
                int nextBarDia = barSizes[currentIndex + 1];
                double barArea = Math.PI * Math.Pow(nextBarDia / 2.0, 2);
                // The next bar size is tested only at the end-zone spacing. If it fails there, the
                // larger spacings are not tried.
                double testTiesPerMeter = (numberOfLegs * barArea * 1000.0) / closerSpacing;
                
                if (testTiesPerMeter >= vRebar * 0.95)
                {
                    // Find larger spacing for this bar size
                    int largerSpacing = closerSpacing;
                    foreach (int spacing in tieSpacings)
                    {
                        if (spacing > closerSpacing)
                        {
                            double largerTiesPerMeter = (numberOfLegs * barArea * 1000.0) / spacing;
                            if (largerTiesPerMeter >= vRebar * 0.95)
                            {
                                largerSpacing = spacing;
                                break;
                            }
                        }
                    }
                    
                    status = $"⚠ Ø{tieBarDia} → Ø{nextBarDia}";
                    // Same output format as the success case above, but with the larger diameter.
                    return $"L/4: {numberOfLegs}L-TØ{nextBarDia} @{closerSpacing}mm | Rest: @{largerSpacing}mm";
                }
            }

            // No suitable spacing found
            status = "⚠ Area Only";
            // Same area-only fallback text as FormatTiesSchedule.
            return $"{Math.Round(vRebar, 0)} mm²/m required";
        }
        
        /// <summary>
        /// Calculate ACI 318-14 minimum ties (Section 25.7.2.3)
        /// L/4 zone: closer spacing
        /// Rest of the column: ACI minimum spacing
        /// </summary>
        private string FormatACIMinimumTies(int numberOfLegs, double columnLength, double[] sectionDims, out string status)
        {
            // ACI 318-14 minimum tie spacing calculations
            int tieBarDia = Math.Max(selectedTieBarDiameter, 10); // Minimum 10mm
            // The rest-zone spacing is the smallest of 16 × long-bar diameter, 48 × tie diameter,
            // the smaller section side (300 when unknown) and 300. It is then rounded to a
            // multiple of 50, with a floor of 100. For example, Ø16 bars, Ø10 ties and a 400x500
            // section give min(256, 480, 400, 300) = 256, which rounds to 250.
            int longitudinalBarDia = selectedLongitudinalBarDiameter;
            
            // ACI 318-14 Section 25.7.2.3: Minimum required values
            double minFromLongBar = 16.0 * longitudinalBarDia;           // 16 times longitudinal bar diameter
            double minFromTieBar = 48.0 * tieBarDia;                     // 48 times tie bar diameter
            // Null or too-short dimensions, from a section name without an NxN pattern, use 300,
            // which leaves the limit to the other three terms.
            double minFromSectionSmall = sectionDims != null && sectionDims.Length >= 2 ? 
                Math.Min(sectionDims[0], sectionDims[1]) : 300.0;        // Smaller column dimension
            // With this 300 cap, the rest-zone spacing is at most 300 after rounding, for example
            // 280 rounds to 300.
            double absoluteMin = 300.0;                                   // Upper limit 300mm
            
            // ACI minimum ties spacing (smallest of the limits)
            int aciTiesSpacing = (int)Math.Min(Math.Min(Math.Min(minFromLongBar, minFromTieBar), minFromSectionSmall), absoluteMin);

            // Ensure minimum 100mm and round to nearest 50mm (industry standard)
            aciTiesSpacing = Math.Max(100, (int)(Math.Round(aciTiesSpacing / 50.0) * 50));
            
            // Calculate L4 = column length / 4 (zone where closer ties are needed)
            double L4 = columnLength / 4.0;
            // This uses the same L/4 rounding and 100–200 clamp as FormatTiesScheduleWithL4.
            int closerSpacing = (int)Math.Round(L4 / 50.0) * 50; // Round to nearest 50mm
            if (closerSpacing < 100) closerSpacing = 100;
            if (closerSpacing > 200) closerSpacing = 200;
            
            // Ensure closer spacing respects minimum requirements
            closerSpacing = Math.Min(closerSpacing, aciTiesSpacing);
            
            // Ensure larger spacing is at least minimum
            int largerSpacing = Math.Max(aciTiesSpacing, 100); // At least 100mm for regions outside
            
            // Format result: shows L/4 zone spacing and rest of spacing
            status = $"✓ Min (ACI)";
            // Continuing the example, a 3000 length gives an end zone of min(200, 250) = 200. The
            // result is "L/4: 2L-TØ10 @200mm | Rest: @250mm" for 2 legs. The status is always "✓
            // Min (ACI)".
            return $"L/4: {numberOfLegs}L-TØ{tieBarDia} @{closerSpacing}mm | Rest: @{largerSpacing}mm";
        }

        /// <summary>
        /// Reads the first "digits x digits" pair anywhere in the name, with x in either case.
        /// Returns the first number as the width and the second as the height, or null when there
        /// is no such pair.
        /// </summary>
        private double[] ExtractSectionDimensions(string sectionName)
        {
            try
            {
                // Try to extract dimensions from section name like "600x600" or "400x500"
                if (string.IsNullOrEmpty(sectionName)) return null;

                // Regex for format NNNxNNN
                var match = Regex.Match(sectionName, @"(\d+)[xX](\d+)", RegexOptions.IgnoreCase);
                // Only the first match is used, so "C400X500-600X600" gives 400 and 500.
                if (match.Success)
                {
                    if (double.TryParse(match.Groups[1].Value, out double width) &&
                        double.TryParse(match.Groups[2].Value, out double height))
                    {
                        // Values are in whatever units the name uses; the callers treat them as
                        // millimetres.
                        return new double[] { width, height };
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the steel percentage of the gross section when the section name gives
        /// dimensions. Otherwise it returns a fixed estimate from EstimateRebarRatio. Any exception
        /// yields 0.
        /// </summary>
        private double CalculateRebarRatio(double totalAs, DataRow row, int sectionCol)
        {
            try
            {
                if (totalAs <= 0) return 0;

                // Method 1: Calculate from section dimensions if available
                string sectionName = GetCellValue(row, sectionCol);
                // Returns 0 when the name has no NxN pattern, which selects the estimate below.
                double concreteArea = ExtractConcreteAreaFromSection(sectionName);

                if (concreteArea > 0)
                {
                    // Calculate ratio as percentage
                    double ratio = (totalAs / concreteArea) * 100.0;
                    // For example, As 3200 mm² in "400x400" (160000 mm²) gives 2.0%.
                    return ratio;
                }

                // Method 2: Estimate from total As
                // This is a rough estimate - typical rebar ratios are 1-2%
                double estimatedRatio = EstimateRebarRatio(totalAs);
                // With no dimensions, 3200 mm² falls in the 2000–4000 band and returns 1.2. This
                // value is a fixed band, not a computed ratio.
                return estimatedRatio;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the same pattern as ExtractSectionDimensions but returns width × height. It returns
        /// 0 instead of null when there is no match or on any error.
        /// </summary>
        private double ExtractConcreteAreaFromSection(string sectionName)
        {
            try
            {
                if (string.IsNullOrEmpty(sectionName)) return 0;

                // Try to extract dimensions from section name like "600x600" or "400x500"
                var match = Regex.Match(sectionName, @"(\d+)[xX](\d+)", RegexOptions.IgnoreCase);
                if (match.Success)
                {
                    if (double.TryParse(match.Groups[1].Value, out double width) &&
                        double.TryParse(match.Groups[2].Value, out double height))
                    {
                        // For example, "600x600" gives 360000, the unit that CalculateRebarRatio
                        // divides by.
                        double area = width * height; // Keep in mm² for ratio calculation
                        return area;
                    }
                }

                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Maps As to fixed percentages by inclusive upper bounds. For example, exactly 1000
        /// returns 0.5 and 1000.1 returns 0.8.
        /// </summary>
        private double EstimateRebarRatio(double totalAs)
        {
            // Estimate ratio based on total As ranges
            if (totalAs <= 1000) return 0.5;    // Light reinforcement
            if (totalAs <= 2000) return 0.8;    // Medium reinforcement  
            if (totalAs <= 4000) return 1.2;    // Heavy reinforcement
            return 1.5;                         // Very heavy reinforcement
        }

        // Helper method to find column index by possible names
        private int GetColumnIndex(DataTable dt, params string[] possibleNames)
        {
            // Columns are scanned left to right and, for each column, every candidate name is
            // tested. The earliest matching column wins, regardless of which candidate matched.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                foreach (string name in possibleNames)
                {
                    // Besides an exact case-insensitive match, a column is accepted when its name
                    // contains the candidate. For example, "Station" matches a column named
                    // "Station (m)".
                    if (dt.Columns[i].ColumnName.Equals(name, StringComparison.OrdinalIgnoreCase) ||
                        dt.Columns[i].ColumnName.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return i;
                    }
                }
            }
            // Callers pass -1 straight to the Get helpers, which treat it as an absent column.
            return -1; // Column not found
        }

        // Safe method to get cell value
        private string GetCellValue(DataRow row, int columnIndex)
        {
            // Out-of-range indices, including -1 from GetColumnIndex, give an empty string instead
            // of throwing.
            if (columnIndex < 0 || columnIndex >= row.Table.Columns.Count)
                return "";
            // A database null converts to an empty string through ToString, so missing cells and
            // missing columns look the same to callers.
            return row[columnIndex]?.ToString() ?? "";
        }

        // Safe method to get double value
        private double GetDoubleValue(DataRow row, int columnIndex)
        {
            // An absent column reads as 0, which downstream sizing treats as "no requirement".
            if (columnIndex < 0 || columnIndex >= row.Table.Columns.Count)
                return 0;

            // Common boxed numeric types are unboxed directly; other types such as long fall
            // through to text parsing.
            object value = row[columnIndex];
            if (value is double)
                return (double)value;
            if (value is float)
                return (float)value;
            if (value is int)
                return (int)value;
            if (value is decimal)
                return (double)(decimal)value;

            // Try to parse string
            string strValue = value?.ToString() ?? "";
            // Parsing uses the invariant culture with NumberStyles.Any, so "1,500.5" reads as
            // 1500.5 and a comma alone is never taken as the decimal mark.
            if (double.TryParse(strValue, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                return result;

            // Empty, null or non-numeric text gives 0.
            return 0;
        }

        /// <summary>
        /// Locates the three status columns in the grid by their exact names and attaches a
        /// colouring handler to each one it finds. These names must match the column names created
        /// in GenerateRebarSchedule.
        /// </summary>
        private void ApplyStatusColumnColors()
        {
            // Find column indices dynamically
            int longStatusCol = -1;
            int majorStatusCol = -1;
            int minorStatusCol = -1;

            // Names are compared exactly and case-sensitively, unlike GetColumnIndex.
            for (int i = 0; i < dataGridView2.Columns.Count; i++)
            {
                string colName = dataGridView2.Columns[i].Name;
                if (colName == "Long. Status")
                    longStatusCol = i;
                else if (colName == "Major Tie Status")
                    majorStatusCol = i;
                else if (colName == "Minor Tie Status")
                    minorStatusCol = i;
            }

            // Apply colors for Long. Status column
            ApplyColorToStatusColumn(longStatusCol);
            // Apply colors for Major Tie Status column
            ApplyColorToStatusColumn(majorStatusCol);
            // Apply colors for Minor Tie Status column
            ApplyColorToStatusColumn(minorStatusCol);
        }

        /// <summary>
        /// Colours one status column through the grid's CellFormatting event, so the colour is
        /// decided each time a cell is formatted from the value it holds at that moment.
        /// </summary>
        private void ApplyColorToStatusColumn(int columnIndex)
        {
            // A column that was not found (-1) gets no handler.
            if (columnIndex < 0) return;

            // Apply color event once for all rows
            dataGridView2.CellFormatting += (sender, e) =>
            {
                // The captured columnIndex limits the handler to its own column, and header cells
                // (row -1) are skipped.
                if (e.ColumnIndex == columnIndex && e.RowIndex >= 0)
                {
                    string statusText = e.Value?.ToString() ?? "";
                    // The prefixes follow the status strings built above: ✓ is green, ⚠ is blue,
                    // and anything else, such as "N/A", is grey.
                    if (statusText.StartsWith("✓"))
                    {
                        e.CellStyle.ForeColor = Color.Green;
                    }
                    else if (statusText.StartsWith("⚠"))
                    {
                        e.CellStyle.ForeColor = Color.Blue;
                    }
                    else
                    {
                        e.CellStyle.ForeColor = Color.Gray;
                    }
                }
            };
        }

        /// <summary>
        /// Disconnects before the base closing logic runs, and only when the connection flag is
        /// set.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The flag check avoids calling the disconnect routine on a form that never connected.
            if (isConnected)
            {
                DisconnectFromETABS();
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Clean up resources when the form is disposed
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false (finalizer path), only the base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
