/*
 * Drives the column designer, the beam section designer and four small calculator forms through
 * their named controls, as a user would, and checks the texts they show against numbers worked by
 * hand. The static helpers reach controls by field name through Ui.Field: Type sets box texts in
 * pairs, Text and Status read a control or a status item, Click presses a button, and Pages counts
 * the pages of an exported PDF. Reports go to fixed names in the temp folder and are deleted
 * first, so a page count belongs to this run. A Ui.DialogAnswerer is given the Yes/No answers and
 * the file name, and exposes the messages and captions of the boxes shown.
 */
using concretebeamdesigner;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Pdf.IO;
using Xunit;

namespace torteZa.Tests
{
    /// <summary>The column and beam designers and the calculators, driven through their own boxes and buttons.</summary>
    public class DesignToolsTests
    {
        // Types into the form's boxes; each change recalculates as the user's typing does.
        static void Type(Form f, params string[] pairs)
        {
            // Arguments alternate name, text, name, text. An odd count leaves the last name with
            // no text and indexes past the array. Results are read only after the last pair has
            // been typed.
            for (int i = 0; i < pairs.Length; i += 2) Ui.Field<Control>(f, pairs[i]).Text = pairs[i + 1];
        }

        static string Text(Form f, string name) => Ui.Field<Control>(f, name).Text;

        /// <summary>
        /// Defaults to the left status item. The column designer's verdict, ADEQUATE or NOT
        /// ADEQUATE, is read from toolStripStatusRight instead.
        /// </summary>
        static string Status(Form f, string name = "toolStripStatusLabel1") => Ui.Field<ToolStripItem>(f, name).Text;

        static void Click(Form f, string button) => Ui.Field<Button>(f, button).PerformClick();

        static int Pages(string path)
        {
            // Import mode is enough to count pages. The using closes the file, so the next run can
            // delete it.
            using (var pdf = PdfReader.Open(path, PdfDocumentOpenMode.Import)) return pdf.PageCount;
        }

        [Fact]
        public void Column_design_follows_typed_input_and_exports_its_report()
        {
            using var f = new ColumnDesign(); // 400 x 500, 8 Ø20, f'c 28, Pu 1500 kN, Mux 200 kN-m, braced
            f.Show();
            // The other inputs keep the form's defaults. Lu 4000 makes the strong axis slender,
            // and Muy 50 adds a weak-axis moment for the biaxial check.
            Type(f, "txtLu", "4000", "txtMuy", "50");

            string text = Text(f, "txtResults");
            // kLu/r = 4000 / (0.3 × 500); Pc = π²·0.4·Ec·Ig/1.6/(kLu)² = 15,980 kN, δns = 1 / (1 − 1500 / (0.75 Pc)).
            Assert.Contains("Strong axis (h):  r = 0.3h = 150.0 mm,  kLu/r = 26.67  [SLENDER]", text);
            // With Pc = 15,980 kN: 1500 / (0.75 × 15,980) = 0.125, δns = 1 / 0.875 = 1.143, and
            // 1.143 × 200 = 228.61 kN-m.
            Assert.Contains("Mux_design      =     228.61 kN-m  (= 1.143 x 200.00)", text);
            Assert.Contains("Muy_design      =      62.15 kN-m  (= 1.243 x 50.00)", text);
            Assert.Contains("Phi*Pn(max)       =     2993.1 kN", text); // 0.65 × 0.8 × (0.85·28·(Ag − Ast) + 420·Ast)
            Assert.Contains("Utilization       =       81.6 %     [OK]", text);
            Assert.Contains("Biaxial Util.     =       95.3 %     [OK]", text);
            // The verdict is ADEQUATE because both the axial utilization (81.6 %) and the biaxial
            // one (95.3 %) are under 100 %.
            Assert.Equal("ADEQUATE", Status(f, "toolStripStatusRight"));
            // In a sway frame the slender column is magnified too: δs = 1 / (1 − Pu / (0.75 Pc)) for this one column.
            Ui.Field<CheckBox>(f, "chkBraced").Checked = false;
            // Here δs is worked from the same Pu and Pc, so it is also 1.143 and Mux_design does
            // not change; only the frame-type line differs.
            Assert.Contains("Mux_design      =     228.61 kN-m  (= 1.143 x 200.00)", Text(f, "txtResults"));
            Assert.Contains("Frame type        = Unbraced (Sway)", Text(f, "txtResults"));

            string path = Path.Combine(Path.GetTempPath(), "torteZa_column_report.pdf");
            // The file is deleted first, so the page count below can only come from this export.
            File.Delete(path);
            // "No" answers the open-file question, and path is the name handed to the save step.
            using (var user = new Ui.DialogAnswerer("No", path))
            {
                Click(f, "btnExportPDF");
                Assert.Contains("PDF exported successfully. Open file?", user.Messages);
            }
            // The exported report has exactly two pages.
            Assert.Equal(2, Pages(path));
        }

        [Fact]
        public void Column_fails_on_biaxial_moment_ties_or_shear_alone()
        {
            using var f = new ColumnDesign();
            // Muy 70 pushes only the biaxial check over 100 %; the axial utilization stays at 81.6
            // %, yet the verdict still turns to NOT ADEQUATE.
            Type(f, "txtLu", "4000", "txtMuy", "70");
            Assert.Contains("Utilization       =       81.6 %     [OK]", Text(f, "txtResults"));
            Assert.Contains("Biaxial Util.     =      103.0 %     [NG]", Text(f, "txtResults"));
            Assert.Equal("NOT ADEQUATE", Status(f, "toolStripStatusRight"));

            // Muy goes back to 0 so that only the tie spacing can fail.
            Type(f, "txtMuy", "0", "txtTieSpacing", "330"); // over min(16 × 20, 48 × 10, 400) = 320 mm
            Assert.Contains("[NG: exceeds maximum]", Text(f, "txtResults"));
            Assert.Equal("NOT ADEQUATE", Status(f, "toolStripStatusRight"));

            // Ties at 300 mm are within the 320 mm limit, so the only failure left is shear: 200 >
            // 191.3 kN.
            Type(f, "txtTieSpacing", "300", "txtVux", "200"); // φVn,x = 0.75 (158.3 + 96.7) = 191.3 kN
            Assert.Contains("Vux               =      200.0 kN,  φVn,x =      191.3 kN     [NG]", Text(f, "txtResults"));
            Assert.Equal("NOT ADEQUATE", Status(f, "toolStripStatusRight"));
        }

        [Fact]
        public void Column_with_a_non_numeric_entry_shows_no_results_exports_nothing_and_Reset_restores()
        {
            using var f = new ColumnDesign();
            f.Show();
            // A width that is not a number blanks the results and the status instead of raising an
            // error.
            Type(f, "txtWidth", "abc");
            Assert.Equal("  Enter valid design parameters to see results.", Text(f, "txtResults"));
            Assert.Equal("Enter valid parameters", Status(f));
            // No answers are set here; the export refuses before asking anything, and the test
            // checks that its warning is the only message.
            using (var user = new Ui.DialogAnswerer())
            {
                Click(f, "btnExportPDF");
                Assert.Equal(new[] { "Please ensure all inputs are valid before exporting." }, user.Messages);
            }
            // '.' is the decimal point: "4,00" is refused, not read as 400.
            Type(f, "txtWidth", "4,00");
            Assert.Equal("Enter valid parameters", Status(f));

            // Reset puts back the default inputs, and they pass again.
            Click(f, "btnReset");
            Assert.Equal("400", Text(f, "txtWidth"));
            Assert.Equal("Calculation complete", Status(f));
            Assert.Contains(">>> SECTION IS ADEQUATE <<<", Text(f, "txtResults"));
        }

        [Fact]
        public void Beam_designer_designs_live_and_writes_its_report()
        {
            using var f = new ConcreteBeamSectionDesigner(); // 300 x 600, 4 Ø20 bottom, 2 Ø16 top, Vu 200 kN
            f.Show();
            // 250 kN-m is more than φMn = 236.84 kN-m, so the design is rejected.
            Type(f, "txtMu", "250");
            // d = 600 − 40 − 10 − 10 = 540, a = 1257·420 / (0.85·25·300) = 82.8: φMn = 0.9·1257·420·(540 − 41.4) = 236.84 kN-m.
            Assert.Equal("236.84 kN-m", Text(f, "lblPhiMn"));
            Assert.Equal("✗ DESIGN NOT ACCEPTABLE", Text(f, "lblDesignStatus"));

            // Nine bars do not fit 300 mm with 25 mm clear: the box is cut to (300 − 80 + 25) / 45 = 5.
            Type(f, "txtBottomBarQty", "9");
            // The box is rewritten to 5 as soon as 9 is typed, before any Calculate.
            Assert.Equal("5", Text(f, "txtBottomBarQty"));
            Click(f, "btnCalculate");
            // Five Ø20 bars (about 1571 mm²) lift φMn to 289.91 kN-m, which is at least 250, so
            // the design is accepted.
            Assert.Equal("Calculated - DESIGN ACCEPTABLE | φMn = 289.91 kN-m | As,req = 1333 mm²", Status(f));
            Assert.Equal("Ø10 mm @ 270 mm c/c (Av = 157 mm², 2 legs, Vs = 128.97 kN)", Text(f, "lblShearReinforcement"));
            // Tension-controlled limit, εt = 0.005: c = 0.003 / (0.003 + 0.005) · d = 0.375 d, ρmax = 0.85 · 25 · 0.85 · 0.375 / 420.
            Assert.Equal(0.016127, Ui.Field<BeamDesign>(f, "beamDesign").RhoMax, 6);

            string path = Path.Combine(Path.GetTempPath(), "torteZa_beam_report.pdf");
            File.Delete(path);
            // The previews already in the temp folder are listed first, so that files left by
            // earlier runs do not count.
            var previews = Directory.GetFiles(Path.GetTempPath(), "BeamDesign_Preview_*.pdf");
            // Only a file name is given; the report is saved to path.
            using (var user = new Ui.DialogAnswerer(fileName: path))
            {
                Click(f, "btnGenerateReport");
                Assert.Contains("PDF report generated successfully!\n\nSaved to: " + path, user.Messages);
                // Preview writes a temporary report, then asks the desktop to open it (here nothing can).
                Click(f, "btnPreviewReport");
            }
            // The saved report has more than one page.
            Assert.True(Pages(path) > 1);
            Assert.Single(Directory.GetFiles(Path.GetTempPath(), "BeamDesign_Preview_*.pdf").Except(previews));
        }

        [Fact]
        public void Beam_design_takes_beta1_from_fc_and_sizes_bars_and_stirrups_past_the_tables()
        {
            using var f = new ConcreteBeamSectionDesigner();
            f.Show();
            // beamDesign holds the computed values after each Calculate; the assertions read them
            // from there rather than from labels.
            var design = Ui.Field<BeamDesign>(f, "beamDesign");
            Click(f, "btnCalculate");
            // The form's default inputs pass.
            Assert.True(design.IsDesignOK);
            // No bottom bars after a passing run: nothing carries the moment.
            Type(f, "txtBottomBarQty", "0");
            Click(f, "btnCalculate");
            Assert.False(design.IsDesignOK);

            // β1 = 0.85 − 0.05 · (40 − 28) / 7 above 28 MPa: ρmax = 0.85 · 40 · β1 · 0.375 / 420.
            Type(f, "txtFc", "40");
            Click(f, "btnCalculate");
            // β1 = 0.85 − 0.05 × 12 / 7 = 0.7643, and ρmax = 0.85 × 40 × 0.7643 × 0.375 / 420 =
            // 0.02320.
            Assert.Equal(0.85 * 40 * (0.85 - 0.05 * 12 / 7.0) * 0.375 / 420, design.RhoMax, 9);

            // 1000 x 1500 with no bars given: As,req is over 8 Ø32, and Vu needs stirrups closer than 50 mm.
            Type(f, "txtFc", "25", "txtB", "1000", "txtH", "1500", "txtMu", "3600", "txtVu", "6000",
                    "txtTopBarQty", "0", "txtShearBarDia", "0");
            Click(f, "btnCalculate");
            // The bar size chosen for the large As,req is 32.
            Assert.Equal(32, design.BarDiameter);
            Assert.True(design.AsDesign >= design.AsRequired);
            // Although the stirrup diameter is typed as 0, the reported stirrups are still Ø10.
            Assert.Equal("Ø10", Text(f, "lblShearReinforcement").Substring(0, 3));
            Assert.True(design.StirrupSpacing < 50);
            // The check compares Av·fy·d/s, which is in N, with VsRequired, which is in kN, so
            // VsRequired is multiplied by 1000.
            Assert.True(design.AvProvided * design.Fy * design.D / design.StirrupSpacing >= design.VsRequired * 1000);
        }

        [Fact]
        public void Beam_designer_reports_bad_input_asks_for_top_bars_and_after_Reset_wants_a_calculation()
        {
            using var f = new ConcreteBeamSectionDesigner();
            f.Show();
            using var user = new Ui.DialogAnswerer();
            Type(f, "txtMu", "250");
            Type(f, "txtMu", "x"); // live update keeps the last results
            Assert.Equal("236.84 kN-m", Text(f, "lblPhiMn"));
            // Calculate with the unreadable Mu shows a box captioned Calculation Error.
            Click(f, "btnCalculate");
            Assert.Equal("Calculation Error", user.Captions.Last());

            // ρ needed for 600 kN-m passes ρmax, and no top bars are given.
            Type(f, "txtMu", "600", "txtTopBarQty", "0");
            Click(f, "btnCalculate");
            Assert.Equal("Top Reinforcement Required", user.Captions.Last());
            // The flexure label says why the design needs top bars, as well as the box.
            Assert.StartsWith("Top reinforcement is REQUIRED", Text(f, "lblFlexuralReinforcement"));

            Click(f, "btnReset");
            // Reset clears the results, so φMn shows "--".
            Assert.Equal("--", Text(f, "lblPhiMn"));
            // After Reset no report is written until Calculate is run again.
            Click(f, "btnGenerateReport");
            Assert.Equal("Please calculate the design first before generating a report.", user.Messages.Last());
        }

        [Fact]
        public void Reinforcement_calculators_recompute_as_values_are_typed()
        {
            using var f = new ReinforcementCalculatorForm();
            f.Show();
            // Each pair feeds one calculator. All of them are typed before any label is read.
            Type(f, "txtFlexureArea", "1000",
                    "txtRebarLength", "6000", "txtRebarSpacing", "200",
                    "txtShearAreaPerMeter", "500", "txtShearLegs", "4",
                    "txtSpacingArea", "0.5", "txtSpacingDiameter", "12",
                    "txtAreaSingle", "201.1", "txtAreaSpacing", "0.15",
                    "txtAreaDiameter", "25", "txtAreaQuantity", "3",
                    "txtUnitWeightDiameter", "20");
            // Picking mm²/mm makes 0.5 read as 500 mm²/m, which gives the 226 mm spacing asserted
            // below.
            Ui.Field<ComboBox>(f, "cmbSpacingAreaUnit").SelectedIndex = 1; // mm²/mm

            // Four T16 bars give 4 × 201.06 = 804.2 mm², which is short of 1000, so five are
            // needed: 5 × 201.06 = 1005.3 mm².
            Assert.Equal("5T16 (Provided Av = 1005.3 mm²)", Text(f, "lblFlexureResult"));
            // 6000 / 200 = 30 spaces, and 30 + 1 = 31 bars.
            Assert.Equal("31 pcs along 6000 mm", Text(f, "lblRebarQuantityResult"));
            Assert.Equal("4L-T10/628 (Av/s = 500.3 mm²/m)", Text(f, "lblShearResult")); // 4 × 78.54 × 1000 / 500
            Assert.Equal("Spacing = 226 mm", Text(f, "lblSpacingResult"));                 // 113.1 × 1000 / 500
            // 201.1 / 0.15 = 1340.7 mm²/m.
            Assert.Equal("1340.7 mm²/m", Text(f, "lblAreaPerMeterResult"));
            // 3 × π × 25² / 4 = 3 × 490.87 = 1472.6 mm².
            Assert.Equal("1472.6 mm²", Text(f, "lblAreaFromQuantityResult"));
            Assert.Equal("2.466 kg/m", Text(f, "lblUnitWeightResult"));                    // 20² / 162.2
            // The status shows the last change made, which was the spacing unit.
            Assert.Equal("Rebar spacing updated", Status(f));
        }

        [Fact]
        public void Combined_stirrups_are_checked_against_the_target_and_bad_entries_blank_a_result()
        {
            using var f = new ReinforcementCalculatorForm();
            f.Show();
            // Main 2 Ø12 @ 150 and additional 1 Ø10 @ 300 give 1769.8 mm²/m; as 3 Ø12 legs that is @ 192.
            Assert.StartsWith("Target: 3L-T12/192", Text(f, "lblCombineResult"));
            // 3 × 113.1 × 1000 / 192 = 1767.1. The spacing of 191.7 is shown rounded to 192, so
            // this is just under 1769.8.
            Assert.Contains("Provided Av/s = 1767.1 mm²/m", Text(f, "lblCombineResult"));
            Assert.Contains("Required Av/s = 1508.0 mm²/m", Text(f, "lblCombineResult"));
            // 1767.1 / 1508.0 = 1.17. The required value equals the main set alone: 2 × 113.1 ×
            // 1000 / 150 = 1508.0.
            Assert.Contains("Ratio = 1.17 (OK)", Text(f, "lblCombineResult"));
            Type(f, "txtTargetDiameter", "16"); // 2 Ø16 @ 150 = 2680.8 mm²/m
            Assert.Contains("Ratio = 0.66 (INSUFFICIENT)", Text(f, "lblCombineResult"));

            // A fractional leg count, a non-number and a zero diameter each blank only their own
            // result.
            Type(f, "txtMainLegs", "2.5", "txtFlexureArea", "abc", "txtUnitWeightDiameter", "0");
            Assert.Equal("", Text(f, "lblCombineResult"));
            Assert.Equal("", Text(f, "lblFlexureResult"));
            Assert.Equal("", Text(f, "lblUnitWeightResult"));
        }

        [Fact]
        public void Slab_flange_width_follows_bw_hb_hf_and_clears_on_bad_input()
        {
            using var f = new SlabAsBeamFlangesForm();
            f.Show();
            Type(f, "txtBw", "300", "txtHb", "500", "txtHf", "120");
            // min(300 + 1000, 300 + 960) = 1260; the label shows it with a thousands separator.
            Assert.Equal("bf = 1,260 mm", Text(f, "lblResultBf"));  // min(300 + 2·500, 300 + 8·120)
            Assert.Equal("bf = 780 mm", Text(f, "lblResultBf2"));   // 300 + min(500, 4·120)
            Assert.EndsWith("bf = min[(bw+2hb),(bw+8hf)]\r\nbf = 1,260 mm", Text(f, "memoResult1"));

            // A "-" cannot be read as a number: the label keeps "-" in place of the width, and the
            // memo is cleared.
            Type(f, "txtHf", "-");
            Assert.Equal("bf = - mm", Text(f, "lblResultBf"));
            Assert.Equal("", Text(f, "memoResult2"));
        }

        [Fact]
        public void Intermediate_height_is_interpolated_between_H1_and_H2_and_bad_input_is_refused()
        {
            using var f = new IntermediateHeightCalculatorForm();
            f.Show();
            Type(f, "txtH1", "10", "txtH2", "12", "txtD1", "3", "txtD2", "1");
            // 10 + 3 / 4 × 2 = 11.5 m.
            Assert.Equal("H = 11.500 m", Text(f, "txtHmid")); // 10 + 3 / (3 + 1) × (12 − 10)
            // 3 + 1 = 4 m.
            Assert.Equal("Lt = 4.000 m", Text(f, "txtLtotal"));

            Type(f, "txtD2", "one");
            // After an unreadable entry the height box is left empty.
            Assert.Equal("Invalid input.", Text(f, "lblResult"));
            Assert.Equal("", Text(f, "txtHmid"));
        }
    }
}
