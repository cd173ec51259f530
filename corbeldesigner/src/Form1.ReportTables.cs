/*
 * Adds rows to QuestPDF report tables: a parameter row puts label and value in one cell, a check
 * row fills four cells (check, values, verdict, reference), and a reinforcement row fills three
 * (item, required, provided). The helpers only append cells, so each table's column count must
 * match its row helper or later cells shift into the wrong columns.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QuestPDF.Fluent;

#pragma warning disable CS8618

namespace corbeldesigner
{
    public partial class Form1 : Form
    {
        private static void AddParameterRow(string label, string value, TableDescriptor table)
        {
            // Both spans share one cell, so parameter tables can use any column count and fill
            // column by column.
            table.Cell().PaddingVertical(0.8f).Text(txt =>
            {
                txt.Span(label + ": ").FontSize(7.5f).FontColor(QuestPDF.Helpers.Colors.Grey.Darken2);
                txt.Span(value).FontSize(7.5f).SemiBold();
            });
        }
        internal static QuestPDF.Infrastructure.IContainer CheckHeaderStyle(QuestPDF.Infrastructure.IContainer c) =>
            c.BorderBottom(0.5f).BorderColor(QuestPDF.Helpers.Colors.Grey.Lighten2).PaddingBottom(2).PaddingVertical(1);

        private static void AddCheckRow(string check, string values, bool pass, string aciRef, TableDescriptor table)
        {
            table.Cell().Element(CheckCellStyle).Text(check).FontSize(7.5f);
            table.Cell().Element(CheckCellStyle).Text(values).FontSize(7.5f);
            // These hex colours equal the form's SuccessGreen (22,163,74) and DangerRed
            // (220,38,38), so report verdicts match the on-screen colours.
            table.Cell().Element(CheckCellStyle).Text(pass ? "OK" : "NG").FontSize(7.5f).SemiBold().FontColor(pass ? "#16A34A" : "#DC2626");
            table.Cell().Element(CheckCellStyle).Text(aciRef).FontSize(6.8f).FontColor(QuestPDF.Helpers.Colors.Grey.Darken1);
        }

        internal static QuestPDF.Infrastructure.IContainer CheckCellStyle(QuestPDF.Infrastructure.IContainer c) =>
            c.PaddingVertical(1.2f);

        /// <summary>
        /// Same styling as CheckHeaderStyle, so both tables' header rows look alike.
        /// </summary>
        internal static QuestPDF.Infrastructure.IContainer ReinforcementHeaderStyle(QuestPDF.Infrastructure.IContainer c) =>
            c.BorderBottom(0.5f).BorderColor(QuestPDF.Helpers.Colors.Grey.Lighten2).PaddingBottom(2).PaddingVertical(1);

        private static void AddReinforcementRow(string item, string req, string prov, TableDescriptor table)
        {
            table.Cell().Element(ReinforcementCellStyle).Text(item).FontSize(7.5f);
            table.Cell().Element(ReinforcementCellStyle).Text(req).FontSize(7.5f);
            table.Cell().Element(ReinforcementCellStyle).Text(prov).FontSize(7.5f).SemiBold();
        }

        internal static QuestPDF.Infrastructure.IContainer ReinforcementCellStyle(QuestPDF.Infrastructure.IContainer c) =>
            c.PaddingVertical(1.2f);
    }
}
