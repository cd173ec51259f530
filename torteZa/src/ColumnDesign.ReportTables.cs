/*
 * Supplies the palette, the bar-area lookup and the cell-style and row-append helpers that build
 * the QuestPDF tables and step boxes of the column design report. Each Add helper receives a
 * one-field struct that wraps a QuestPDF table or column descriptor and appends content to it with
 * fixed font sizes and padding. Style functions passed to Element set padding and borders per
 * cell. QuestPDF fills table cells left to right in call order, so callers must call the helpers
 * in the same order as the table's columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using Color = System.Drawing.Color;

namespace torteZa
{
    public partial class ColumnDesign : Form
    {
        /// <summary>
        /// These are System.Drawing colors, which are separate from the QuestPDF color strings the
        /// report helpers below use.
        /// </summary>
        private static readonly Color AccentBlue = Color.FromArgb(0x25, 0x63, 0xEB);
        private static readonly Color SuccessGreen = Color.FromArgb(0x16, 0xA3, 0x4A);
        private static readonly Color DangerRed = Color.FromArgb(220, 38, 38);
        private static readonly Color NeutralGray = Color.FromArgb(0x6B, 0x72, 0x80);
        private static readonly Color TextDark = Color.FromArgb(0x37, 0x41, 0x51);
        private static readonly Color CardWhite = Color.White;
        private static readonly Color SurfaceBg = Color.FromArgb(0xF3, 0xF4, 0xF6);
        /// <summary>
        /// Each value is the area of a circle whose diameter is the key, rounded to one decimal: 16
        /// gives π·16²/4 = 201.06, stored as 201.1. Only these eight keys exist, so the indexer
        /// throws on any other diameter, and TryGetValue returns false.
        /// </summary>
        private static readonly Dictionary<int, double> BarAreas = new Dictionary<int, double>
        {
            {10, 78.5}, {12, 113.1}, {16, 201.1}, {20, 314.2},
            {25, 490.9}, {28, 615.8}, {32, 804.2}, {36, 1017.9}
        };

        /// <summary>
        /// The label and value are two spans in one cell, so each call fills exactly one cell; the
        /// grey label sets it apart from the semibold value.
        /// </summary>
        private static void AddProjectInfoRow(string label, string value, ref ProjectInfoTable c)
        {
            c.t.Cell().PaddingVertical(0.8f).Text(txt => { txt.Span(label + ": ").FontSize(7.5f).FontColor(Colors.Grey.Darken2); txt.Span(value).FontSize(7.5f).SemiBold(); });
        }

        /// <summary>
        /// Same layout as AddProjectInfoRow; only the wrapper type differs.
        /// </summary>
        private static void AddSectionInfoRow(string label, string value, ref SectionInfoTable c)
        {
            c.t.Cell().PaddingVertical(0.8f).Text(txt => { txt.Span(label + ": ").FontSize(7.5f).FontColor(Colors.Grey.Darken2); txt.Span(value).FontSize(7.5f).SemiBold(); });
        }

        internal static IContainer CheckHeaderStyle(IContainer c) =>
            c.BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten2).PaddingBottom(2).PaddingVertical(1);

        /// <summary>
        /// Each call appends three cells (check, values, verdict), so the table needs exactly three
        /// columns to keep rows aligned. The OK/NG colors are the hex forms of SuccessGreen and
        /// DangerRed.
        /// </summary>
        private static void AddCheckRow(string check, string values, bool pass, ref CheckTable c)
        {
            c.t.Cell().Element(CheckCellStyle).Text(check).FontSize(7.5f);
            c.t.Cell().Element(CheckCellStyle).Text(values).FontSize(7.5f);
            c.t.Cell().Element(CheckCellStyle).Text(pass ? "OK" : "NG").FontSize(7.5f).SemiBold().FontColor(pass ? "#16A34A" : "#DC2626");
        }
        internal static IContainer CheckCellStyle(IContainer c) => c.PaddingVertical(1.2f);

        internal static IContainer SummaryHeaderStyle(IContainer c) =>
            c.BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten2).PaddingBottom(2).PaddingVertical(1);

        /// <summary>
        /// Appends three cells per call in item, value, detail order; only the detail is bold.
        /// </summary>
        private static void AddSummaryRow(string item, string val, string detail, ref SummaryTable c)
        {
            c.t.Cell().Element(SummaryCellStyle).Text(item).FontSize(7.5f);
            c.t.Cell().Element(SummaryCellStyle).Text(val).FontSize(7.5f);
            c.t.Cell().Element(SummaryCellStyle).Text(detail).FontSize(7.5f).SemiBold();
        }
        internal static IContainer SummaryCellStyle(IContainer c) => c.PaddingVertical(1.2f);

        /// <summary>
        /// Each step becomes its own bordered box of four stacked lines under the previous one; the
        /// formula line uses a monospace font so symbols keep their spacing.
        /// </summary>
        private static void AddCalcStep(string stepTitle, string formula, string calculation, string aciRef, ref CalcColumn c)
        {
            c.calcCol.Item().PaddingTop(2).Border(0.5f).BorderColor(Colors.Grey.Lighten2).PaddingHorizontal(4).PaddingVertical(4).Column(d =>
            {
                d.Item().Text(stepTitle).FontSize(8).SemiBold();
                d.Item().PaddingTop(1).Text("Formula: " + formula).FontSize(7).FontFamily("Consolas").FontColor(Colors.Grey.Darken2);
                d.Item().PaddingTop(1).Text("Calculation: " + calculation).FontSize(7);
                d.Item().PaddingTop(1).Text("ACI 318-25: " + aciRef).FontSize(6.8f).FontColor(Colors.Blue.Medium);
            });
        }

        internal static IContainer NotationHeaderStyle(IContainer c) =>
            c.Background("#F0F4F8").PaddingHorizontal(3).PaddingVertical(1.5f);

        internal static IContainer NotationCellStyle(IContainer c) =>
            c.PaddingHorizontal(3).PaddingVertical(1.2f).BorderBottom(0.25f).BorderColor(Colors.Grey.Lighten3);

        /// <summary>
        /// Three cells per call; the unit is right-aligned.
        /// </summary>
        private static void AddNotationRow(string sym, string desc, string unit, ref NotationTable c)
        {
            c.t.Cell().Element(NotationCellStyle).Text(sym).FontSize(7).FontFamily("Consolas");
            c.t.Cell().Element(NotationCellStyle).Text(desc).FontSize(7);
            c.t.Cell().Element(NotationCellStyle).Text(unit).FontSize(7).AlignRight();
        }

        /// <summary>
        /// These wrappers let each helper's signature name the table it writes to. TableDescriptor
        /// and ColumnDescriptor are classes, so even a copied struct still appends to the same
        /// table.
        /// </summary>
        private struct ProjectInfoTable
        {
            public TableDescriptor t;
        }

        private struct SectionInfoTable
        {
            public TableDescriptor t;
        }

        private struct CheckTable
        {
            public TableDescriptor t;
        }

        private struct SummaryTable
        {
            public TableDescriptor t;
        }

        private struct CalcColumn
        {
            public ColumnDescriptor calcCol;
        }

        private struct NotationTable
        {
            public TableDescriptor t;
        }

        private struct Point3D
        {
            public double Mnx, Mny, Pn;
        }
    }
}
