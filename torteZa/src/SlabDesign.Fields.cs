/*
 * Holds the shared colours, bar-area table and QuestPDF layout helpers that SlabDesign uses to
 * build its PDF calculation report. BarAreas maps a bar diameter in millimetres to its area, for
 * example 16 gives π·16²/4 ≈ 201.1 mm². The container functions are passed to Element to style
 * cells. The row helpers append a fixed number of cells to the caller's table, so each must go to
 * a table whose column count matches. SDSlStep instead appends one bordered block to a column.
 */
using torteZa.Properties;
using GardaNia;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows.Forms;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using Color = System.Drawing.Color;

namespace torteZa
{
    public partial class SlabDesign : Form
    {
        // ── colour palette ───────────────────────────────────────────────
        static readonly Color AccentBlue = Color.FromArgb(37, 99, 235);
        /// <summary>
        /// SuccessGreen and DangerRed hold the same RGB values as the hex strings used for the
        /// OK/NG text in the PDF; for example 22,163,74 is #16A34A.
        /// </summary>
        static readonly Color SuccessGreen = Color.FromArgb(22, 163, 74);
        static readonly Color DangerRed = Color.FromArgb(220, 38, 38);
        static readonly Color NeutralGray = Color.FromArgb(107, 114, 128);
        static readonly Color TextDark = Color.FromArgb(55, 65, 81);
        static readonly Color CardWhite = Color.White;
        static readonly Color SurfaceBg = Color.FromArgb(243, 244, 246);

        // strip colours
        static readonly Color ColStripColor = Color.FromArgb(37, 99, 235);
        /// <summary>
        /// ColStripColor repeats AccentBlue's RGB value, and the middle strip gets purple so the
        /// two strip kinds stay distinct.
        /// </summary>
        static readonly Color MidStripColor = Color.FromArgb(168, 85, 247);
        // standard bar areas (mm²)
        static readonly Dictionary<int, double> BarAreas = new Dictionary<int, double>
{
    { 10,  78.5  }, { 12, 113.1 }, { 16, 201.1 }, { 20, 314.2 },
    { 25,  490.9 }, { 28, 615.8 }, { 32, 804.2 }, { 36, 1017.9 }
};
        // ── helper: label + value cell for a report grid ────────────────────────
        static void SCalcRow1(string label, string value, ref TableDescriptor t)
        {
            // Emits exactly one cell, with the label and value as two spans on one text line, so
            // filling a row of a multi-column grid takes one call per column.
            t.Cell().PaddingVertical(0.8f).Text(txt =>
            { txt.Span(label + ": ").FontSize(7.5f).FontColor(Colors.Grey.Darken2); txt.Span(value).FontSize(7.5f).SemiBold(); });
        }
        /// <summary>
        /// Produces the same cell as SCalcRow1: a grey label followed by a semibold value.
        /// </summary>
        static void SCalcRow2(string label, string value, ref TableDescriptor t)
        {
            t.Cell().PaddingVertical(0.8f).Text(txt =>
            { txt.Span(label + ": ").FontSize(7.5f).FontColor(Colors.Grey.Darken2); txt.Span(value).FontSize(7.5f).SemiBold(); });
        }


        // ── shared cell styles ────────────────────────────────────────────
        static IContainer CS(IContainer c) => c.PaddingVertical(1.2f);
        /// <summary>
        /// Grey-filled variant with horizontal padding, using the same fill and padding as SDSlHdr
        /// and SDSlSecHdr.
        /// </summary>
        static IContainer CSG(IContainer c) => c.Background("#F0F4F8").PaddingHorizontal(3).PaddingVertical(1.5f);

        // ── report row helpers ────────────────────────────────────────────
        static IContainer SRep(IContainer c) =>
            c.BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten2)
             .PaddingBottom(2).PaddingVertical(1f);

        /// <summary>
        /// Adds three cells in the order check, values, status. QuestPDF places cells left to
        /// right, so the table needs three columns or every later row shifts.
        /// </summary>
        static void SRepRow(string check, string values, bool pass, ref TableDescriptor t)
        {
            t.Cell().Element(CS).Text(check).FontSize(7.5f);
            t.Cell().Element(CS).Text(values).FontSize(7.5f);
            // A true pass prints a green OK and a false one prints a red NG.
            t.Cell().Element(CS).Text(pass ? "OK" : "NG").FontSize(7.5f).SemiBold()
                  .FontColor(pass ? "#16A34A" : "#DC2626");
        }

        // Reinforcement row: location, As required, As provided, spacing, max spacing, status
        static void SRebarRow(string loc, string asReq, string asProv, string barSp,
                              string maxSp, bool ok, ref TableDescriptor t)
        {
            // Adds six cells per call in the order listed above. The table must define six columns
            // to keep the rows aligned.
            t.Cell().Element(SDSlContent).Text(loc).FontSize(7.5f);
            t.Cell().Element(SDSlContent).Text(asReq).FontSize(7.5f);
            t.Cell().Element(SDSlContent).Text(asProv).FontSize(7.5f);
            t.Cell().Element(SDSlContent).Text(barSp).FontSize(7.5f);
            t.Cell().Element(SDSlContent).Text(maxSp).FontSize(7.5f);
            // Uses the same green OK and red NG colouring as SRepRow.
            t.Cell().Element(SDSlContent).Text(ok ? "OK" : "NG").FontSize(7.5f).SemiBold()
                  .FontColor(ok ? "#16A34A" : "#DC2626");
        }

        // ════════════════════════════════════════════════════════════════════
        // SHEAR DESIGN row helpers
        // ════════════════════════════════════════════════════════════════════

        // Header cell: light fill, row-height padding
        static IContainer SDSlHdr(IContainer c) =>
            c.Background("#F0F4F8")
             .PaddingHorizontal(3).PaddingVertical(1.5f);

        // Content cell: tight vertical padding, bottom separator line
        static IContainer SDSlContent(IContainer c) =>
            c.PaddingVertical(1.2f).PaddingHorizontal(3)
             .BorderBottom(0.25f).BorderColor(Colors.Grey.Lighten3);

        // Content cell with thinner vertical padding, bottom separator line
        static IContainer SDSlContentWide(IContainer c) =>
            c.PaddingVertical(1.0f).PaddingHorizontal(3)
             .BorderBottom(0.25f).BorderColor(Colors.Grey.Lighten3);

        // Step title + formula + calculation + ACI ref block
        static void SDSlStep(string stepTitle, string formula,
                             string calculation, string aciRef,
                             ref ColumnDescriptor calcCol)
        {
            // Each call appends its own bordered box to calcCol with a 2 pt gap above it, so the
            // steps stack in the order they are called.
            calcCol.Item()
                .PaddingTop(2)
                .Border(0.5f).BorderColor(Colors.Grey.Lighten2)
                .PaddingVertical(4).PaddingHorizontal(4)
                .Column(d =>
                {
                    d.Item().Text(stepTitle).FontSize(8f).SemiBold();
                    // The formula is set in the monospaced Consolas font so symbolic expressions
                    // keep their character alignment.
                    d.Item().PaddingTop(1)
                       .Text("Formula: " + formula)
                       .FontSize(7f).FontFamily("Consolas").FontColor(Colors.Grey.Darken2);
                    d.Item().PaddingTop(1)
                       .Text("Calculation: " + calculation)
                       .FontSize(7f);
                    // A fixed code label is put in front of aciRef, so callers pass only the
                    // clause text.
                    d.Item().PaddingTop(1)
                       .Text("ACI 318-25: " + aciRef)
                       .FontSize(6.8f).FontColor(Colors.Blue.Medium);
                });
        }

        // Section header
        static IContainer SDSlSecHdr(IContainer c) =>
            c.Background("#F0F4F8")
             .PaddingHorizontal(3).PaddingVertical(1.5f);

        /// <summary>
        /// Uses the same padding and thin bottom rule as SDSlContent, and serves the legend rows
        /// built by SDSlVar.
        /// </summary>
        static IContainer SDSlSsTcHdr(IContainer c) =>
            c.PaddingHorizontal(3).PaddingVertical(1.2f)
             .BorderBottom(0.25f).BorderColor(Colors.Grey.Lighten3);

        // Symbol legend row
        static void SDSlVar(string sym, string desc, string unit,
                             ref TableDescriptor t)
        {
            // Adds three cells per call: symbol, description and a right-aligned unit. The legend
            // table therefore needs three columns.
            t.Cell().Element(SDSlSsTcHdr)
               .Text(sym)
               .FontSize(7f).FontFamily("Consolas");
            t.Cell().Element(SDSlSsTcHdr)
               .Text(desc).FontSize(7f);
            t.Cell().Element(SDSlSsTcHdr)
               .Text(unit).FontSize(7f).AlignRight();
        }

    }
}
