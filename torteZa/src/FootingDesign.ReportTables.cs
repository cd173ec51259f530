/*
 * Holds the shared colours, a table of bar areas and static helpers that add styled cells to
 * QuestPDF tables for the footing report. The bar areas match π·d²/4 in mm² for the listed
 * diameters, so 16 gives about 201.1. The label/value helpers each add one cell with a grey label
 * followed by a semibold value. The check helper adds a row of three cells and colours the
 * verdict.
 */
#pragma warning disable 168, 219, 414, 649, 693, 1591
#pragma warning disable 0108
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;
using IContainer = QuestPDF.Infrastructure.IContainer;

namespace torteZa
{
    public partial class FootingDesign : Form
    {
        // ── COLOUR PALETTE ──────────────────────────────────────────────────────
        private static readonly System.Drawing.Color AccentBlue = System.Drawing.Color.FromArgb(37, 99, 235);
        /// <summary>
        /// SuccessGreen (22,163,74) and DangerRed (220,38,38) are the same colours as the hex
        /// strings "#16A34A" and "#DC2626" used in AddCheckRow.
        /// </summary>
        private static readonly System.Drawing.Color SuccessGreen = System.Drawing.Color.FromArgb(22, 163, 74);
        private static readonly System.Drawing.Color DangerRed = System.Drawing.Color.FromArgb(220, 38, 38);
        private static readonly System.Drawing.Color NeutralGray = System.Drawing.Color.FromArgb(107, 114, 128);
        private static readonly System.Drawing.Color TextDark = System.Drawing.Color.FromArgb(55, 65, 81);
        private static readonly System.Drawing.Color CardWhite = System.Drawing.Color.White;
        private static readonly System.Drawing.Color SurfaceBg = System.Drawing.Color.FromArgb(243, 244, 246);

        // ── BAR TABLE ───────────────────────────────────────────────────────────
        private static readonly Dictionary<int, double> BarAreas = new Dictionary<int, double>
        {
            { 10,   78.5 }, { 12,  113.1 }, { 16,  201.1 }, { 20,  314.2 },
            { 25,  490.9 }, { 28,  615.8 }, { 32,  804.2 }, { 36, 1017.9 }
        };

        // PDF PARAM HELPERS
        private static void AddParamRow(string label, string value, ref TableDescriptor t)
        {
            // Each call adds exactly one cell, so the table's column count decides how many
            // label/value pairs share a row.
            t.Cell().PaddingVertical(0.8f).Text(txt =>
            {
                // The label gets ": " appended, so label "Depth" and value "600" render as "Depth:
                // 600".
                txt.Span(label + ": ").FontSize(7.5f).FontColor(Colors.Grey.Darken2);
                txt.Span(value).FontSize(7.5f).SemiBold();
            });
        }

        /// <summary>
        /// Takes the descriptor without ref, but produces the same cell as AddParamRow.
        /// </summary>
        private static void AddSectionParamRow(string label, string value, TableDescriptor t)
        {
            t.Cell().PaddingVertical(0.8f).Text(txt =>
            {
                txt.Span(label + ": ").FontSize(7.5f).FontColor(Colors.Grey.Darken2);
                txt.Span(value).FontSize(7.5f).SemiBold();
            });
        }

        // Separator cell style: bottom border
        internal static IContainer SeparatorCellStyle(IContainer c) =>
            c.BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten2).PaddingBottom(2f).PaddingVertical(1f);

        // Check table 3-value row
        private static void AddCheckRow(string check, string values, bool pass, ref TableDescriptor t)
        {
            // Adds three cells in a row, so the table needs three columns or later rows shift out
            // of line.
            t.Cell().Element(CheckCellStyle).Text(check).FontSize(7.5f);
            t.Cell().Element(CheckCellStyle).Text(values).FontSize(7.5f);
            // A passing check shows "OK" in green, and a failing one shows "NG" in red.
            t.Cell().Element(CheckCellStyle).Text(pass ? "OK" : "NG").FontSize(7.5f).SemiBold()
                .FontColor(pass ? "#16A34A" : "#DC2626");
        }

        internal static IContainer CheckCellStyle(IContainer c) => c.PaddingVertical(1.2f);

        // Stress row
        private static void AddStressRow(string label, string value, TableDescriptor t)
        {
            // Produces the same grey label and semibold value cell as the param helpers.
            t.Cell().PaddingVertical(0.8f).Text(txt =>
            {
                txt.Span(label + ": ").FontSize(7.5f).FontColor(Colors.Grey.Darken2);
                txt.Span(value).FontSize(7.5f).SemiBold();
            });
        }

        /// <summary>
        /// The values are explicit, so casting 0, 1 or 2 maps to these members, while other
        /// integers give an unnamed value.
        /// </summary>
        private enum FootingType
        {
            Isolated = 0,
            Combined = 1,
            Strap = 2,
        }
    }
}
