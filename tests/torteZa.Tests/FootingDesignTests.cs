using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PdfSharp.Pdf.IO;
using Xunit;

namespace torteZa.Tests
{
    public class FootingDesignTests
    {
        const BindingFlags Priv = BindingFlags.Instance | BindingFlags.NonPublic;

        static T Get<T>(FootingDesign f, string name) => (T)typeof(FootingDesign).GetField(name, Priv).GetValue(f);

        // Types into the form's boxes; each change recalculates as the user's typing does.
        static void Type(FootingDesign f, params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2) Get<TextBox>(f, pairs[i]).Text = pairs[i + 1];
        }

        static FootingDesign Combined()
        {
            var f = new FootingDesign();
            Get<RadioButton>(f, "rdoCombined").Checked = true;
            Type(f, "txtFootingL", "5400", "txtFootingH", "700", "txtCol1X", "500", "txtColSpacing", "4500",
                    "txtPu1", "800", "txtPu2", "1200");
            return f;
        }

        static FootingDesign Strap()
        {
            var f = new FootingDesign();
            Get<RadioButton>(f, "rdoStrap").Checked = true;
            Type(f, "txtFootingH", "600", "txtCol1X", "300", "txtColSpacing", "5000", "txtPu1", "800", "txtPu2", "1200",
                    "txtStrapBs", "400", "txtStrapHs", "800");
            return f;
        }

        [Fact]
        public void Isolated_footing_bearing_is_checked_against_one_point_four_qa()
        {
            using var f = new FootingDesign();
            Type(f, "txtPu1", "1000");
            // 1000 kN on 2 m x 2 m is 250 kPa, over 1.4 x 150 = 210 kPa.
            Assert.True(Get<bool>(f, "calculationValid"));
            Assert.Equal(250, Get<double>(f, "qu_max"), 6);
            Assert.False(Get<bool>(f, "bearingOK"));
            Assert.Contains("NOT ADEQUATE", Get<RichTextBox>(f, "txtResults").Text);

            Type(f, "txtPu1", "800");
            Assert.True(Get<bool>(f, "bearingOK"));
        }

        [Fact]
        public void Isolated_footing_takes_bc1_from_its_own_box_beside_the_column_position()
        {
            using var f = new FootingDesign();
            f.Show();
            var bc1 = Get<TextBox>(f, "txtBc1");
            Assert.False(bc1.Bounds.IntersectsWith(Get<ComboBox>(f, "cboColPosition").Bounds));
            double bo = Get<double>(f, "bo_mm");
            // Interior column: bo = 2(hc1 + d) + 2(bc1 + d) grows by twice the 50 mm added.
            Type(f, "txtBc1", "450");
            Assert.Equal(bo + 100, Get<double>(f, "bo_mm"), 6);
        }

        [Fact]
        public void Edge_column_punches_on_three_sides_and_a_moment_past_the_section_fails_flexure()
        {
            using var f = new FootingDesign();
            Type(f, "txtBc1", "450");
            Get<ComboBox>(f, "cboColPosition").SelectedIndex = 1;
            double d = Get<double>(f, "d_mm");
            // Two sides run from the face at the edge, c1 + d/2 each, and one lies parallel to it, c2 + d.
            Assert.Equal(2 * (450 + d / 2) + (400 + d), Get<double>(f, "bo_mm"), 6);

            // 2000 kN on 2 m x 2 m, h = 200: Mu = 500 x 0.8² / 2 = 160 kN-m/m, past what d = 117 mm can carry.
            Type(f, "txtFootingH", "200", "txtPu1", "2000");
            Assert.False(Get<bool>(f, "flexOK_L"));
            Assert.EndsWith("[NG]", Get<RichTextBox>(f, "txtResults").Lines.First(l => l.Contains("L-direction:")));
        }

        [Fact]
        public void Combined_footing_pressure_varies_from_the_resultant()
        {
            using var f = Combined();
            // xR = (800 x 500 + 1200 x 4500) / 2000 = 2900 mm, e = 200 mm: q = 185.19 -/+ 41.15 kPa.
            Assert.Equal(2900, Get<double>(f, "xR_mm"), 6);
            Assert.Equal(144.03, Get<double>(f, "qu_left"), 2);
            Assert.Equal(226.34, Get<double>(f, "qu_right"), 2);
            Assert.Equal(201, Get<double[]>(f, "combM").Length);
        }

        [Fact]
        public void Strap_footing_reactions_carry_the_loads_and_the_strap_weight()
        {
            using var f = Strap();
            Assert.Equal("Calculation complete", Get<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);
            // The strap (0.4 x 0.8 m at 24 kN/m3) spans the 2000 mm gap: 15.36 kN.
            Assert.Equal(2015.36, Get<double>(f, "strapR1_kN") + Get<double>(f, "strapR2_kN"), 6);
            Assert.Equal(0, Get<double>(f, "strapL2_mm") % 50);
            Assert.True(Get<double>(f, "strapR1_kN") > 800);
        }

        [Fact]
        public void Export_writes_a_two_page_report()
        {
            using var f = Strap();
            string path = Path.Combine(Path.GetTempPath(), "torteZa_footing_report.pdf");
            File.Delete(path);

            // The Export button's handler asks for the path in a SaveFileDialog, then calls this.
            typeof(FootingDesign).GetMethod("GenerateReport", Priv).Invoke(f, new object[] { path });

            using (var pdf = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                Assert.Equal(2, pdf.PageCount);
        }

        [Fact]
        public void Bad_input_clears_the_results_and_a_comma_is_refused()
        {
            using var f = new FootingDesign();
            Type(f, "txtFootingL", "abc");
            Assert.False(Get<bool>(f, "calculationValid"));
            Assert.Equal("Enter valid inputs", Get<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);
            Assert.Contains("Enter valid inputs to see results.", Get<RichTextBox>(f, "txtResults").Text);

            // '.' is the decimal point: "2,5" is neither 2.5 nor 25.
            Type(f, "txtFootingL", "2,5");
            Assert.False(Get<bool>(f, "calculationValid"));
            Type(f, "txtFootingL", "2500.0");
            Assert.True(Get<bool>(f, "calculationValid"));
        }

        [Fact]
        public void Geometry_errors_invalidate_the_design()
        {
            // Combined: column 2 must lie right of column 1.
            using var c = Combined();
            Type(c, "txtColSpacing", "400");
            Assert.False(Get<bool>(c, "calculationValid"));

            // Strap: column 2 too close for a positive lever arm about it.
            using var s = Strap();
            Type(s, "txtColSpacing", "500");
            Assert.False(Get<bool>(s, "calculationValid"));
            Assert.Equal("Error: Column spacing too small for strap footing geometry",
                Get<ToolStripStatusLabel>(s, "toolStripStatusLabel1").Text);
        }
    }
}
