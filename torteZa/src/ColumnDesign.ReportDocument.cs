/*
 * Builds a two-page A4 PDF report for a rectangular concrete column and writes it to the given
 * path. GenerateReport first turns the P-M diagram, the 3D surface and the cross-section panel
 * into image bytes. It then recomputes a few intermediate quantities only so they can be printed.
 * Capacities, utilizations and pass/fail flags are read from form fields, so those fields must
 * already hold current results when this runs. Page one sets inputs, loads, checks and a capacity
 * summary beside the three images, and page two lists numbered calculation steps next to a
 * variables legend.
 */
using System;
using System.Windows.Forms;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace torteZa
{
    public partial class ColumnDesign : Form
    {
        /// <summary>
        /// Composes both pages and writes the PDF to filePath in one call chain. Nothing here
        /// changes form state; every value comes from fields or from the locals computed just
        /// below.
        /// </summary>
        private void GenerateReport(string filePath)
        {
            // QuestPDF expects a license type to be set before a document is generated, so this
            // assignment has to come before Document.Create.
            QuestPDF.Settings.License = LicenseType.Community;

            // The two diagrams are rendered at a fixed 1000×650 pixel size, which is independent
            // of their on-screen size. The layout later scales each image into a 120-point-high
            // box, so this size only affects sharpness.
            byte[] pmImageBytes = RenderPMDiagramHighRes(1000, 650);
            byte[] surfImageBytes = Render3DDiagramHighRes(1000, 650);
            // The cross-section is captured from the live panel, so it shows whatever the panel
            // currently draws.
            byte[] csImageBytes = CapturePanel(pnlCrossSection);

            // The header badge combines only the uniaxial and biaxial results. Tie-spacing and
            // shear results appear in their own table rows but do not change the badge.
            bool overallOK = isAdequate && biaxialAdequate;
            // The date is formatted once so the header and footer of both pages print the same
            // string.
            string dateStr = DateTime.Now.ToString("MMMM dd, yyyy");

            // ── Compute local values for calculation display ──
            double Ab_main = BarAreas.ContainsKey(mainBarDia) ? BarAreas[mainBarDia] : Math.PI * mainBarDia * mainBarDia / 4.0;
            // The tie-bar area follows the same rule as the main-bar area above: a table entry
            // wins, otherwise it is πd²/4. For example, a 10 mm bar missing from BarAreas gives
            // 78.5 mm².
            double Ab_tie = BarAreas.ContainsKey(tieBarDia) ? BarAreas[tieBarDia] : Math.PI * tieBarDia * tieBarDia / 4.0;
            double rX = 0.3 * h_mm;              // r = sqrt(I/A) = sqrt(bh³/12/bh) = h/√12 ≈ 0.289h; simplified 0.3h
            // Uses the same 0.3 simplification as rX, but about the other axis, so it is based on
            // the width b.
            double rY = 0.3 * b_mm;
            // These are gross inertias of the rectangle about each axis, in mm⁴. For b=300 and
            // h=400, IgX = 300×400³/12 = 1.6E+9 and IgY = 400×300³/12 = 9E+8.
            double IgX = b_mm * Math.Pow(h_mm, 3) / 12.0;
            double IgY = h_mm * Math.Pow(b_mm, 3) / 12.0;
            // This reproduces the EI expression printed in steps 7 and 8, so the displayed Pc and
            // denominator stay consistent with the formula text. EI is in N·mm².
            double EIx = 0.4 * Ec * IgX / (1 + 0.6);
            double EIy = 0.4 * Ec * IgY / (1 + 0.6);
            // N·mm² divided by mm² gives N, and dividing by 1000 converts to kN. If k×Lu is zero,
            // double arithmetic yields an infinite Pc, and the denominator below becomes exactly
            // 1.
            double PcX_kN = Math.PI * Math.PI * EIx / Math.Pow(kFactor * Lu_mm, 2) / 1000.0;
            double PcY_kN = Math.PI * Math.PI * EIy / Math.Pow(kFactor * Lu_mm, 2) / 1000.0;
            // These denominators are only printed. The δns values shown beside them come from the
            // deltaNs and deltaNsY fields, not from these locals.
            double denomX = 1.0 - Pu_kN / (0.75 * PcX_kN);
            double denomY = 1.0 - Pu_kN / (0.75 * PcY_kN);
            // MPa×mm² gives N, so dividing by 1000 gives kN. For example, f'c=28, Ag=120000,
            // Ast=2000 and fy=420 give (0.85×28×118000 + 420×2000)/1000 = 3648.4 kN.
            double Pn0_kN = (0.85 * fc_MPa * (Ag - Ast) + fy_MPa * Ast) / 1000.0;
            // These are the three candidate tie spacings, shown separately in step 9. For a 20 mm
            // main bar, a 10 mm tie and a 300×400 section they are 320, 480 and 300 mm. The
            // printed smax is the maxTieSpacing field, not a minimum taken here.
            double s1 = 16 * mainBarDia;
            double s2 = 48 * tieBarDia;
            double s3 = Math.Min(b_mm, h_mm);

            // ── Shared color constants ──
            string headerHex = "#1B3A5C";   // dark navy header band
            // Both colours are used for the header band and the section title strips on both
            // pages.
            string accentHex = "#2563EB";   // blue accent for section titles

            // The page lambdas are stored by Document.Create and run when GeneratePdf is called at
            // the end. The image bytes and locals above are captured by these closures.
            Document.Create(container =>
            {
                // Page one holds the summary. Its size, margins, font and footer are repeated for
                // page two, so a change to one page must be made to both.
                container.Page(page =>
                {
                    // Margins are in QuestPDF's default unit, points, and they are kept small so
                    // the two-column grids fit on one A4 sheet.
                    page.Size(PageSizes.A4);
                    page.MarginHorizontal(14);
                    page.MarginVertical(10);
                    // This default style applies to every text element on the page unless a call
                    // overrides size, weight or colour.
                    page.DefaultTextStyle(x => x.FontFamily("Segoe UI").FontSize(8));
                    page.PageColor(Colors.White);

                    // ── Footer ──
                    page.Footer().Height(16).AlignCenter().Text(txt =>
                    {
                        // The footer is a fixed 16-point band built from three spans, so the date,
                        // the name and the trailing label can each be styled on its own.
                        txt.Span(dateStr + "  |  ").FontSize(7).FontColor(Colors.Grey.Darken1);
                        txt.Span("Northfield Structural Consultants").FontSize(7).FontColor(Colors.Grey.Darken1).SemiBold();
                        txt.Span("  |  Generated by Column Designer").FontSize(7).FontColor(Colors.Grey.Darken1);
                    });

                    // All page-one content stacks vertically in this column: the header band, then
                    // three two-column rows separated by 6-point spacers.
                    page.Content().Column(col =>
                    {
                        // ════════════════════════════════════════════════
                        // HEADER — branded band
                        // ════════════════════════════════════════════════
                        col.Item().Background(headerHex).Padding(10).Row(row =>
                        {
                            // The title block takes whatever width is left after the fixed
                            // 130-point block on the right.
                            row.RelativeItem().Column(left =>
                            {
                                left.Item().Text("COLUMN DESIGN REPORT").FontSize(16).Bold().FontColor(Colors.White);
                                left.Item().Text("ACI 318-25  |  Concrete Columns").FontSize(8).FontColor("#B0C4DE");
                            });
                            // The right block holds the date and a coloured status badge, aligned
                            // to the right and vertically centred in the band.
                            row.ConstantItem(130).AlignRight().AlignMiddle().Column(right =>
                            {
                                right.Item().AlignRight().Text(dateStr).FontSize(7.5f).FontColor("#B0C4DE");
                                // The badge is green with "ADEQUATE" when overallOK is true, and
                                // red with "NOT ADEQUATE" otherwise.
                                right.Item().PaddingTop(4).AlignRight().Background(overallOK ? "#16A34A" : "#DC2626")
                                    .PaddingHorizontal(10).PaddingVertical(3)
                                    .Text(overallOK ? "ADEQUATE" : "NOT ADEQUATE").FontSize(8).Bold().FontColor(Colors.White);
                            });
                        });

                        // An empty item of fixed height is used as the vertical gap between grid
                        // rows.
                        col.Item().Height(6);

                        // ════════════════════════════════════════════════
                        // MAIN GRID — two columns
                        // ════════════════════════════════════════════════
                        col.Item().Row(row =>
                        {
                            // ── LEFT COLUMN ──
                            row.RelativeItem(55).PaddingRight(4).Column(left =>
                            {
                                // Design Parameters
                                left.Item().Background(accentHex).PaddingHorizontal(6).PaddingVertical(2.5f).Text("DESIGN PARAMETERS").FontSize(7.5f).Bold().FontColor(Colors.White).LetterSpacing(0.5f);
                                // The 55/45 relative widths split each grid row, and the left side
                                // also gives up 4 points of padding as a gutter.
                                left.Item().PaddingTop(2).PaddingRight(8).Table(t =>
                                {
                                    // The static local function holds the shared cell styling, so
                                    // each cell only needs Element(Cell). Each table block
                                    // declares its own copy.
                                    static IContainer Cell(IContainer x) => x.BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten3).PaddingVertical(1.5f).PaddingHorizontal(2);

                                    // With two equal columns, each AddParam call fills exactly one
                                    // table row. The paired calls on one source line therefore
                                    // produce two consecutive rows, not side-by-side pairs.
                                    t.ColumnsDefinition(c => { c.RelativeColumn(1); c.RelativeColumn(1); });
                                    // Cells fill left to right and wrap at the column count. Each
                                    // helper must add exactly as many cells as its table has
                                    // columns, or every later row shifts.
                                    void AddParam(string label, string value)
                                    {
                                        t.Cell().Element(Cell).Text(label);
                                        t.Cell().Element(Cell).Text(value);
                                    }
                                    // Dimensions and strengths use fixed-point formats. ρ is
                                    // stored as a fraction and multiplied by 100 for display, so
                                    // 0.0167 prints as 1.67%.
                                    AddParam("Width (b)", $"{b_mm:F0} mm"); AddParam("f'c", $"{fc_MPa:F1} MPa");
                                    AddParam("Depth (h)", $"{h_mm:F0} mm"); AddParam("fy", $"{fy_MPa:F0} MPa");
                                    AddParam("Cover", $"{cover_mm:F0} mm"); AddParam("Ec", $"{Ec:F0} MPa");
                                    AddParam("Ag", $"{Ag:F0} mm²"); AddParam("β1", $"{beta1:F3}");
                                    AddParam("Main bar", $"Ø{mainBarDia} mm"); AddParam("nb (width)", $"{barsAlongWidth}");
                                    AddParam("nh (height)", $"{barsAlongHeight}"); AddParam("Total bars", $"{numBars}");
                                    AddParam("Ast", $"{Ast:F0} mm²"); AddParam("ρ", $"{rho * 100:F2}%");
                                    AddParam("Tie bar", $"Ø{tieBarDia} mm"); AddParam("Legs (width)", $"{tieLegsX}");
                                    AddParam("Legs (height)", $"{tieLegsY}"); AddParam("Frame", isBraced ? "Nonsway" : "Sway");
                                });
                            });

                            // ── RIGHT COLUMN ──
                            row.RelativeItem(45).Column(right =>
                            {
                                // Cross Section
                                right.Item().Background(accentHex).PaddingHorizontal(6).PaddingVertical(2.5f).Text("CROSS SECTION").FontSize(7.5f).Bold().FontColor(Colors.White).LetterSpacing(0.5f);
                                // Each image sits in a bordered white frame padded by 3 points.
                                // The same frame is repeated for all three images.
                                right.Item().PaddingTop(2).Border(0.5f).BorderColor(Colors.Grey.Lighten2).Background(Colors.White).Padding(3).Column(img =>
                                {
                                    // FitArea scales the image to the 120-point-high box while
                                    // keeping its aspect ratio, so a wide render leaves blank
                                    // space above and below.
                                    img.Item().Height(120).Image(csImageBytes).FitArea();
                                });
                            });
                        });

                        col.Item().Height(6);

                        // ════════════════════════════════════════════════
                        // ROW 2 GRID — two columns
                        // ════════════════════════════════════════════════
                        col.Item().Row(row =>
                        {
                            // ── LEFT COLUMN ──
                            row.RelativeItem(55).PaddingRight(4).Column(left =>
                            {
                                // Design Loads
                                left.Item().Background(accentHex).PaddingHorizontal(6).PaddingVertical(2.5f).Text("DESIGN LOADS").FontSize(7.5f).Bold().FontColor(Colors.White).LetterSpacing(0.5f);
                                // The loads table uses the same two-column, one-pair-per-row
                                // scheme as the design parameters table.
                                left.Item().PaddingTop(2).PaddingRight(8).Table(t =>
                                {
                                    static IContainer Cell(IContainer x) => x.BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten3).PaddingVertical(1.5f).PaddingHorizontal(2);

                                    t.ColumnsDefinition(c => { c.RelativeColumn(1); c.RelativeColumn(1); });
                                    void AddLoad(string label, string value)
                                    {
                                        t.Cell().Element(Cell).Text(label);
                                        t.Cell().Element(Cell).Text(value);
                                    }
                                    AddLoad("Pu", $"{Pu_kN:F1} kN"); AddLoad("Lu", $"{Lu_mm:F0} mm");
                                    AddLoad("Mux", $"{Mu_kNm:F2} kN-m"); AddLoad("k", $"{kFactor:F2}");
                                    AddLoad("Muy", $"{Muy_kNm:F2} kN-m"); AddLoad("Vux", $"{VuX_kN:F1} kN");
                                    AddLoad("Vuy", $"{VuY_kN:F1} kN");
                                });

                                left.Item().Height(6);

                                // Design Checks
                                left.Item().Background(accentHex).PaddingHorizontal(6).PaddingVertical(2.5f).Text("DESIGN CHECKS").FontSize(7.5f).Bold().FontColor(Colors.White).LetterSpacing(0.5f);
                                // The checks table has three columns: fixed widths for the label
                                // and status, with the values column taking the rest.
                                left.Item().PaddingTop(2).PaddingRight(8).Table(t =>
                                {
                                    // These header cells are ordinary first-row cells, not a table
                                    // Header, so they are not repeated if the table breaks across
                                    // pages.
                                    static IContainer Hdr(IContainer x) => x.Background(Colors.Grey.Lighten4).BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten1).PaddingVertical(2).PaddingHorizontal(2);
                                    static IContainer Cell(IContainer x) => x.BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten3).PaddingVertical(1.5f).PaddingHorizontal(2);

                                    t.ColumnsDefinition(c => { c.ConstantColumn(95); c.RelativeColumn(1); c.ConstantColumn(30); });
                                    t.Cell().Element(Hdr).Text("Check").SemiBold().FontSize(7).FontColor(Colors.Grey.Darken2);
                                    t.Cell().Element(Hdr).Text("Values").SemiBold().FontSize(7).FontColor(Colors.Grey.Darken2);
                                    t.Cell().Element(Hdr).Text("Status").SemiBold().FontSize(7).FontColor(Colors.Grey.Darken2);
                                    // The ok flag sets both the value colour and the OK/NG text,
                                    // so a failing check shows in red in two cells.
                                    void AddCheck(string label, string val, bool ok)
                                    {
                                        t.Cell().Element(Cell).Text(label).FontSize(7.5f).FontColor(Colors.Grey.Darken3);
                                        t.Cell().Element(Cell).Text(val).FontSize(7.5f).FontColor(ok ? Colors.Green.Darken2 : Colors.Red.Darken2);
                                        t.Cell().Element(Cell).Text(ok ? "OK" : "NG").FontSize(8f).Bold().FontColor(ok ? Colors.Green.Darken2 : Colors.Red.Darken2);
                                    }
                                    // Both slenderness rows pass true, so they always show OK in
                                    // green. Only the Slender/Short text changes with the flags.
                                    AddCheck("Slenderness (X)", $"kLu/r = {slendernessRatio:F2} → {(isSlender ? "Slender" : "Short")}", true);
                                    AddCheck("Slenderness (Y)", $"kLu/r = {slendernessRatioY:F2} → {(isSlenderY ? "Slender" : "Short")}", true);
                                    // The ≤ sign is part of the text and is printed whether or not
                                    // the condition holds. Only the colour and the status cell
                                    // follow tieSpacingOK.
                                    AddCheck("Tie Spacing", $"s = {tieSpacing_mm:F0} mm ≤ {maxTieSpacing:F0} mm", tieSpacingOK);
                                    AddCheck("Shear (X)", $"φVn={phiVnX:F1} ≥ Vu={VuX_kN:F1} kN", shearOKX);
                                    AddCheck("Shear (Y)", $"φVn={phiVnY:F1} ≥ Vu={VuY_kN:F1} kN", shearOKY);
                                    // Utilizations are stored as fractions and shown as
                                    // percentages, so 0.85 prints as 85.0%.
                                    AddCheck("Uniaxial", $"Util. = {utilization * 100:F1}%", isAdequate);
                                    AddCheck("Biaxial", $"Util. = {biaxialUtilization * 100:F1}%", biaxialAdequate);
                                });
                            });

                            // ── RIGHT COLUMN ──
                            row.RelativeItem(45).Column(right =>
                            {
                                // P-M Interaction
                                right.Item().Background(accentHex).PaddingHorizontal(6).PaddingVertical(2.5f).Text("P-M INTERACTION").FontSize(7.5f).Bold().FontColor(Colors.White).LetterSpacing(0.5f);
                                right.Item().PaddingTop(2).Border(0.5f).BorderColor(Colors.Grey.Lighten2).Background(Colors.White).Padding(3).Column(img =>
                                {
                                    img.Item().Height(120).Image(pmImageBytes).FitArea();
                                });
                            });
                        });

                        col.Item().Height(6);

                        // ════════════════════════════════════════════════
                        // ROW 3 GRID — two columns
                        // ════════════════════════════════════════════════
                        col.Item().Row(row =>
                        {
                            // ── LEFT COLUMN ──
                            row.RelativeItem(55).PaddingRight(4).Column(left =>
                            {
                                // Capacity Summary
                                left.Item().Background(accentHex).PaddingHorizontal(6).PaddingVertical(2.5f).Text("CAPACITY SUMMARY").FontSize(7.5f).Bold().FontColor(Colors.White).LetterSpacing(0.5f);
                                // The summary table repeats some check results as plain text, in
                                // its Detail column, without colour coding.
                                left.Item().PaddingTop(2).PaddingRight(8).Table(t =>
                                {
                                    static IContainer Hdr(IContainer x) => x.Background(Colors.Grey.Lighten4).BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten1).PaddingVertical(2).PaddingHorizontal(2);
                                    static IContainer Cell(IContainer x) => x.BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten3).PaddingVertical(1.5f).PaddingHorizontal(2);

                                    // Relative widths of 3:2:3 divide the available width, so the
                                    // Value column gets a quarter of it.
                                    t.ColumnsDefinition(c => { c.RelativeColumn(3); c.RelativeColumn(2); c.RelativeColumn(3); });
                                    t.Cell().Element(Hdr).Text("Item").SemiBold().FontSize(7).FontColor(Colors.Grey.Darken2);
                                    t.Cell().Element(Hdr).Text("Value").SemiBold().FontSize(7).FontColor(Colors.Grey.Darken2);
                                    t.Cell().Element(Hdr).Text("Detail").SemiBold().FontSize(7).FontColor(Colors.Grey.Darken2);
                                    // Values are bold, while details are smaller and lighter. An
                                    // empty detail string still adds a cell, which keeps the
                                    // three-cell row complete.
                                    void AddSummary(string item, string value, string detail)
                                    {
                                        t.Cell().Element(Cell).Text(item).FontSize(7.5f).FontColor(Colors.Grey.Darken3);
                                        t.Cell().Element(Cell).Text(value).Bold().FontSize(7.5f).FontColor(Colors.Grey.Darken3);
                                        t.Cell().Element(Cell).Text(detail).FontSize(7).FontColor(Colors.Grey.Darken1);
                                    }
                                    // These two rows pass empty details, so only their item and
                                    // value cells show text.
                                    AddSummary("φPn(max)", $"{phiPnMax:F1} kN", "");
                                    AddSummary("φMnx at Pu", $"{phiMnAtPu:F2} kN-m", "");
                                    // This row adds the provided spacing as its detail, while the
                                    // next row shows the limit with the OK/NG result.
                                    AddSummary("Tie Bar", $"Ø{tieBarDia} mm", $"s = {tieSpacing_mm:F0} mm");
                                    AddSummary("Max Tie Spacing", $"{maxTieSpacing:F0} mm", tieSpacingOK ? "OK" : "NG");
                                    AddSummary("Shear (X)", $"φVn={phiVnX:F1} kN", shearOKX ? "OK" : "NG");
                                    AddSummary("Shear (Y)", $"φVn={phiVnY:F1} kN", shearOKY ? "OK" : "NG");
                                });
                            });

                            // ── RIGHT COLUMN ──
                            row.RelativeItem(45).Column(right =>
                            {
                                // 3D P-M
                                right.Item().Background(accentHex).PaddingHorizontal(6).PaddingVertical(2.5f).Text("3D P-M (INTERACTION SURFACE)").FontSize(7.5f).Bold().FontColor(Colors.White).LetterSpacing(0.5f);
                                right.Item().PaddingTop(2).Border(0.5f).BorderColor(Colors.Grey.Lighten2).Background(Colors.White).Padding(3).Column(img =>
                                {
                                    img.Item().Height(120).Image(surfImageBytes).FitArea();
                                });
                            });
                        });
                    });
                });

                // ═══════════════ PAGE 2 — DETAILED CALCULATIONS ═══════════════
                container.Page(page =>
                {
                    // This repeats page one's setup so the two pages look alike.
                    page.Size(PageSizes.A4);
                    page.MarginHorizontal(14);
                    page.MarginVertical(10);
                    page.DefaultTextStyle(x => x.FontFamily("Segoe UI").FontSize(8));
                    page.PageColor(Colors.White);

                    // ── Footer ──
                    page.Footer().Height(16).AlignCenter().Text(txt =>
                    {
                        // This footer matches page one's span for span.
                        txt.Span(dateStr + "  |  ").FontSize(7).FontColor(Colors.Grey.Darken1);
                        txt.Span("Northfield Structural Consultants").FontSize(7).FontColor(Colors.Grey.Darken1).SemiBold();
                        txt.Span("  |  Generated by Column Designer").FontSize(7).FontColor(Colors.Grey.Darken1);
                    });

                    // Page two's header differs from page one only in its subtitle. The status
                    // badge and date are the same.
                    page.Content().Column(col =>
                    {
                        // ── Page 2 Header ──
                        col.Item().Background(headerHex).Padding(10).Row(row =>
                        {
                            row.RelativeItem().Column(left =>
                            {
                                left.Item().Text("COLUMN DESIGN REPORT").FontSize(16).Bold().FontColor(Colors.White);
                                left.Item().Text("DETAILED CALCULATIONS (Page 2)").FontSize(8).FontColor("#B0C4DE");
                            });
                            // The badge uses the same overallOK test as page one.
                            row.ConstantItem(130).AlignRight().AlignMiddle().Column(right =>
                            {
                                right.Item().AlignRight().Text(dateStr).FontSize(7.5f).FontColor("#B0C4DE");
                                right.Item().PaddingTop(4).AlignRight().Background(overallOK ? "#16A34A" : "#DC2626")
                                    .PaddingHorizontal(10).PaddingVertical(3)
                                    .Text(overallOK ? "ADEQUATE" : "NOT ADEQUATE").FontSize(8).Bold().FontColor(Colors.White);
                            });
                        });

                        // Below the header, one row splits the width 62/38 between the calculation
                        // blocks and the legend.
                        col.Item().Height(6);

                        // ════════════════════════════════════════════════
                        // TWO COLUMN LAYOUT — Calculations Left, Legend Right
                        // ════════════════════════════════════════════════
                        col.Item().Row(mainRow =>
                        {
                            // ── COLUMN 1 — DETAILED CALCULATIONS ──
                            mainRow.RelativeItem(62).PaddingRight(4).Column(calcCol =>
                            {
                                // This cell style is shared by every AddCalc block. It uses
                                // slightly more vertical padding than the page-one tables.
                                static IContainer Cell(IContainer x) => x.BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten3).PaddingVertical(2).PaddingHorizontal(2);

                                calcCol.Item().Background(accentHex).PaddingHorizontal(6).PaddingVertical(2.5f).Text("DETAILED CALCULATIONS").FontSize(7.5f).Bold().FontColor(Colors.White).LetterSpacing(0.5f);

                                // Each call appends a self-contained block to calcCol, in the
                                // order of the calls. The printed order is therefore the source
                                // order, and the step numbers are fixed text inside the titles.
                                void AddCalc(string title, string formula, string values, string clause)
                                {
                                    // The title row keeps the clause reference at its natural
                                    // width on the right. The title takes the remaining space and
                                    // wraps if needed.
                                    calcCol.Item().Element(Cell).Column(block =>
                                    {
                                        block.Item().Row(r =>
                                        {
                                            r.RelativeItem().Text(title).FontSize(7.5f).SemiBold().FontColor(Colors.Grey.Darken4);
                                            r.AutoItem().Text(clause).FontSize(6.5f).FontColor(Colors.Blue.Darken2).SemiBold();
                                        });
                                        // The formula line uses a monospaced font to set it apart
                                        // from the substituted-values line below it.
                                        block.Item().Text(formula).FontSize(7f).FontFamily("Courier New").FontColor(Colors.Grey.Darken4);
                                        block.Item().Text(values).FontSize(7f).FontColor(Colors.Grey.Darken3);
                                    });
                                }

                                // ── Section Properties ──
                                AddCalc("1) Concrete modulus (Ec)", "Ec = 4700√f'c", $"Ec = 4700 × √{fc_MPa:F1} = {Ec:F0} MPa", "§19.2.2");
                                // The Ab and Ast values are interpolated from Ab_main, computed
                                // above. The "numBars×Ab" text is printed whether or not the Ast
                                // field was derived exactly that way.
                                AddCalc("2) Section properties", "Ag = b×h,  Ab = πdb²/4,  Ast = nbars×Ab,  ρ = Ast/Ag", $"Ag = {b_mm:F0}×{h_mm:F0} = {Ag:F0} mm²;  Ab(Ø{mainBarDia}) = {Ab_main:F1} mm²;  Ast = {numBars}×{Ab_main:F1} = {Ast:F0} mm²;  ρ = {rho * 100:F2}%", "§22.4");
                                // Only the final β1 value is shown, and the rule is given as text,
                                // so no intermediate interpolation appears.
                                AddCalc("3) Stress block factor (β1)", "β1 = 0.85 (fc'≤28), 0.65 (fc'≥55), else linear", $"β1 = {beta1:F3}", "§22.2.2.4.3");

                                // ── Axial Capacity ──
                                AddCalc("4) Max axial strength (φPn,max)", "Pn0 = 0.85f'c(Ag-Ast)+fyAst;  φPn,max = 0.65×0.80×Pn0", $"Pn0 = 0.85×{fc_MPa:F1}×({Ag:F0}-{Ast:F0}) + {fy_MPa:F0}×{Ast:F0} = {Pn0_kN:F1} kN;  φPn,max = 0.65×0.80×{Pn0_kN:F1} = {phiPnMax:F1} kN", "§22.4.2.1");

                                // ── Slenderness ──
                                AddCalc("5) Slenderness ratio (X-axis)", "r = 0.3h;  kLu/r = k×Lu/r", $"r = 0.3×{h_mm:F0} = {rX:F1} mm;  kLu/r = {kFactor:F2}×{Lu_mm:F0}/{rX:F1} = {slendernessRatio:F2} → {(isSlender ? "Slender" : "Short")}", "§6.2.5");
                                // This mirrors step 5 with the width b, and it always prints
                                // regardless of whether either axis is slender.
                                AddCalc("6) Slenderness ratio (Y-axis)", "ry = 0.3b;  kLu/ry = k×Lu/ry", $"ry = 0.3×{b_mm:F0} = {rY:F1} mm;  kLu/ry = {kFactor:F2}×{Lu_mm:F0}/{rY:F1} = {slendernessRatioY:F2} → {(isSlenderY ? "Slender" : "Short")}", "§6.2.5");

                                // ── Moment Magnification ──
                                if (isSlender)
                                {
                                    // This block prints only for a column that is slender about
                                    // X, braced or sway. A short column gets no block, and the
                                    // fixed "7)" and "8)" in the titles then leave a gap in the
                                    // numbering. Cm is printed as the literal 1.00 and is not
                                    // read from a computed value.
                                    AddCalc("7) Moment magnification (δns, X)",
                                        "Cm = max(0.4, 0.6 - 0.4(M1/M2));  Ig = bh³/12; EI = 0.4EcIg/(1+0.6); Pc = π²EI/(kLu)²; δns = max(1, Cm/(1-Pu/(0.75Pc)))",
                                        $"Ig = {b_mm:F0}×{h_mm:F0}³/12 = {IgX:0.###E+0} mm⁴; Pc = {PcX_kN:F1} kN; denom = 1 - {Pu_kN:F1}/(0.75×{PcX_kN:F1}) = {denomX:F3}; Cm = 1.00 (conservative); δns = max(1, 1.00/{denomX:F3}) = {deltaNs:F3};  Mux,design = δns×Mux = {Mu_design:F2} kN-m",
                                        "§6.6.4");
                                }
                                // The Y block appears only when isSlenderY is set and is
                                // independent of the X block, so either, both or neither can
                                // print.
                                if (isSlenderY)
                                {
                                    // IgY, PcY_kN and denomY come from the locals above. deltaNsY
                                    // and Muy_design are fields computed elsewhere.
                                    AddCalc("8) Moment magnification (δns, Y)",
                                        "Cm = max(0.4, 0.6 - 0.4(M1/M2));  Igy = hb³/12; EI = 0.4EcIgy/(1+0.6); Pc = π²EI/(kLu)²; δns = max(1, Cm/(1-Pu/(0.75Pc)))",
                                        $"Igy = {h_mm:F0}×{b_mm:F0}³/12 = {IgY:0.###E+0} mm⁴; Pc = {PcY_kN:F1} kN; denom = 1 - {Pu_kN:F1}/(0.75×{PcY_kN:F1}) = {denomY:F3}; Cm = 1.00 (conservative); δns = max(1, 1.00/{denomY:F3}) = {deltaNsY:F3};  Muy,design = δns×Muy = {Muy_design:F2} kN-m",
                                        "§6.6.4");
                                }

                                // ── Tie Spacing ──
                                AddCalc("9) Tie spacing limit (smax)", "smax = min(16db, 48dt, min(b,h))", $"16db = 16×{mainBarDia} = {s1:F0} mm; 48dt = 48×{tieBarDia} = {s2:F0} mm; min(b,h) = {s3:F0} mm; smax = {maxTieSpacing:F0} mm; s = {tieSpacing_mm:F0} mm", "§25.7.2.1");

                                // ── Shear ──
                                AddCalc("10) Shear strength from ties (X)", "Ab_tie = πdt²/4; Avx = nlegs×Ab_tie; Vc = 0.17√f'c·bw·d; Vs = Avfy·d/s; φVn=0.75(Vc+Vs)", $"Ab_tie(Ø{tieBarDia})={Ab_tie:F1} mm²; Avx={tieLegsX}×{Ab_tie:F1}={AvX:F0} mm²; d={dX:F1} mm; Vc={VcX:F1} kN; Vs={VsX:F1} kN; φVn={phiVnX:F1} kN; Vu={VuX_kN:F1} kN → {(shearOKX ? "OK" : "NG")}", "ACI beam shear expression (conservative)");
                                // Both shear blocks share the single Ab_tie value and differ only
                                // in leg count, d and results. The clause column holds a
                                // descriptive phrase instead of a section number.
                                AddCalc("11) Shear strength from ties (Y)", "Ab_tie = πdt²/4; Avy = nlegs×Ab_tie; Vc = 0.17√f'c·bw·d; Vs = Avfy·d/s; φVn=0.75(Vc+Vs)", $"Ab_tie(Ø{tieBarDia})={Ab_tie:F1} mm²; Avy={tieLegsY}×{Ab_tie:F1}={AvY:F0} mm²; d={dY:F1} mm; Vc={VcY:F1} kN; Vs={VsY:F1} kN; φVn={phiVnY:F1} kN; Vu={VuY_kN:F1} kN → {(shearOKY ? "OK" : "NG")}", "ACI beam shear expression (conservative)");

                                // ── Adequacy Check ──
                                AddCalc("12) Uniaxial utilization (Mux)", "Utilization = Mux,design / φMnx(Pu)", $"Utilization = {Mu_design:F2} / {phiMnAtPu:F2} = {utilization * 100:F1}%", "§22.4");
                                // No formula values are substituted here; only the stored
                                // biaxialUtilization is printed as a percentage.
                                AddCalc("13) Biaxial utilization (Mux & Muy)", "Utilization = d(load) / d(capacity contour at Pu)", $"Utilization = {biaxialUtilization * 100:F1}% (from interaction surface contour at Pu)", "§22.4");
                            });

                            // ── COLUMN 2 — VARIABLES LEGEND ──
                            mainRow.RelativeItem(38).Column(legCol =>
                            {
                                // The legend is static text. It does not depend on any computed
                                // value and lists symbols whether or not they appear in the
                                // printed steps.
                                legCol.Item().Background(accentHex).PaddingHorizontal(6).PaddingVertical(2.5f).Text("VARIABLES LEGEND").FontSize(7.5f).Bold().FontColor(Colors.White).LetterSpacing(0.5f);
                                // This table uses Header, so if it breaks across pages the
                                // Symbol/Description/Units row is repeated.
                                legCol.Item().PaddingTop(3).Table(t =>
                                {
                                    static IContainer HC(IContainer x) => x.Background(Colors.Grey.Lighten3).PaddingVertical(2).PaddingHorizontal(2);
                                    static IContainer Cell(IContainer x) => x.BorderBottom(0.5f).BorderColor(Colors.Grey.Lighten3).PaddingVertical(1).PaddingHorizontal(2);

                                    // The symbol and unit columns have fixed point widths, and the
                                    // description column takes the rest of the 38% share.
                                    t.ColumnsDefinition(c => { c.ConstantColumn(62); c.RelativeColumn(4); c.ConstantColumn(48); });

                                    t.Header(h =>
                                    {
                                        h.Cell().Element(HC).Text("Symbol").SemiBold().FontSize(7);
                                        h.Cell().Element(HC).Text("Description").SemiBold().FontSize(7);
                                        h.Cell().Element(HC).Text("Units").SemiBold().FontSize(7);
                                    });

                                    // Each call adds one three-cell row: the symbol, a grey
                                    // description and italic units.
                                    void AddLegend(string sym, string desc, string unit)
                                    {
                                        t.Cell().Element(Cell).Text(sym).FontSize(7);
                                        t.Cell().Element(Cell).Text(desc).FontSize(7).FontColor(Colors.Grey.Darken3);
                                        t.Cell().Element(Cell).Text(unit).FontSize(7).Italic().FontColor(Colors.Grey.Darken1);
                                    }

                                    // The rows follow a set grouping: geometry, materials,
                                    // section, loads, slenderness, magnification, ties, shear and
                                    // capacities.
                                    AddLegend("b", "Section width", "mm");
                                    AddLegend("h", "Section depth (overall)", "mm");
                                    AddLegend("cc", "Clear cover", "mm");
                                    AddLegend("f'c", "Concrete compressive strength", "MPa");
                                    AddLegend("fy", "Steel yield strength", "MPa");
                                    AddLegend("Ec", "Concrete modulus of elasticity", "MPa");
                                    AddLegend("Es", "Steel modulus of elasticity", "MPa");
                                    AddLegend("εcu", "Ultimate concrete strain", "-");
                                    AddLegend("Ag", "Gross concrete area", "mm²");
                                    AddLegend("Ab", "Area of one main bar", "mm²");
                                    AddLegend("Ab_tie", "Area of one tie bar leg", "mm²");
                                    AddLegend("Ast", "Total longitudinal steel area", "mm²");
                                    AddLegend("ρ", "Longitudinal reinforcement ratio (Ast/Ag)", "%");
                                    AddLegend("β1", "Equivalent stress block factor", "-");
                                    AddLegend("Pu", "Factored axial load", "kN");
                                    AddLegend("Mux", "Factored moment about X", "kN-m");
                                    AddLegend("Muy", "Factored moment about Y", "kN-m");
                                    AddLegend("Vux", "Factored shear along width direction", "kN");
                                    AddLegend("Vuy", "Factored shear along height direction", "kN");
                                    AddLegend("Lu", "Unsupported length", "mm");
                                    AddLegend("k", "Effective length factor", "-");
                                    AddLegend("r, ry", "Radius of gyration (approx.)", "mm");
                                    AddLegend("Ig", "Gross moment of inertia", "mm⁴");
                                    AddLegend("EI", "Effective flexural rigidity", "N·mm²");
                                    AddLegend("Pc", "Euler critical load (approx.)", "kN");
                                    AddLegend("δns", "Nonsway moment magnification", "-");
                                    AddLegend("Cm", "Moment gradient factor", "-");
                                    AddLegend("Mux,design", "Magnified design moment (X)", "kN-m");
                                    AddLegend("Muy,design", "Magnified design moment (Y)", "kN-m");
                                    AddLegend("dt", "Tie bar diameter", "mm");
                                    AddLegend("db", "Main bar diameter", "mm");
                                    AddLegend("s", "Provided tie spacing", "mm");
                                    AddLegend("smax", "Maximum allowed tie spacing", "mm");
                                    AddLegend("Avx, Avy", "Tie steel area per spacing (by legs)", "mm²");
                                    AddLegend("d", "Effective depth used in shear check", "mm");
                                    AddLegend("Vc", "Concrete shear contribution", "kN");
                                    AddLegend("Vs", "Tie shear contribution", "kN");
                                    AddLegend("φVn", "Design shear strength", "kN");
                                    AddLegend("φ", "Strength reduction factor", "-");
                                    AddLegend("φPn,max", "Max design axial strength", "kN");
                                    // This is the last legend row, and it closes the table. The
                                    // closing GeneratePdf then runs both page lambdas and writes
                                    // the file to filePath.
                                    AddLegend("φMnx(Pu)", "Design moment capacity at Pu", "kN-m");
                                });
                            });
                        });
                    });
                });
            }).GeneratePdf(filePath);
        }
    }
}
