/*
 * Checks the slab design form's text results, its two painted panels and its PDF export. Setting
 * an input makes the form recalculate, so each test sets a field and reads txtResults straight
 * after. Shows renders a panel to a bitmap to prove a colour was drawn, and the export test reads
 * the PDF's raw bytes for page and image objects.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace torteZa.Tests
{
    public class SlabDesignTests
    {
        static T Get<T>(SlabDesign f, string name) => Ui.Field<T>(f, name);

        static string Results(SlabDesign f) => Get<RichTextBox>(f, "txtResults").Text;

        // Paints the panel through its Paint handler and tells whether a colour close to c shows.
        static bool Shows(SlabDesign f, string panel, Color c)
        {
            var p = Get<Panel>(f, panel);
            using var bmp = new Bitmap(p.Width, p.Height);
            // DrawToBitmap renders the panel, Paint handler included, into the bitmap so its
            // pixels can be read back.
            p.DrawToBitmap(bmp, new Rectangle(0, 0, p.Width, p.Height));
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                {
                    Color px = bmp.GetPixel(x, y);
                    // A pixel matches when its channel differences add up to under 12: (66, 62,
                    // 60) against (60, 60, 60) differs by 6 + 2 + 0 = 8 and counts.
                    if (System.Math.Abs(px.R - c.R) + System.Math.Abs(px.G - c.G) + System.Math.Abs(px.B - c.B) < 12) return true;
                }
            return false;
        }

        [Fact]
        public void One_way_slab_shows_results_section_and_moment_diagram()
        {
            using var f = new SlabDesign(); // opens as a 200 mm one-way slab, 5 m span, both ends continuous
            f.Show();

            string text = Results(f);
            Assert.Contains("One-Way Slab", text);
            Assert.Contains("Bottom (+)  Mu =    15.38 kN-m/m", text); // wu L²/16 = 9.84 × 5² / 16
            Assert.Contains("Top (-)     Mu =    22.36 kN-m/m", text); // wu L²/11
            Assert.Contains(">>> SLAB IS ADEQUATE <<<", text);
            Assert.True(Shows(f, "pnlCrossSection", Color.FromArgb(60, 60, 60)));   // bars
            Assert.True(Shows(f, "pnlMomentDiagram", Color.FromArgb(37, 99, 235))); // moment curve
        }

        [Fact]
        public void Two_way_slab_shows_strip_design_punching_and_panel_layout()
        {
            using var f = new SlabDesign();
            f.Show();
            // Switching to two-way and setting L2 each trigger a recalculation, so the results
            // below are for a 5 m by 6 m panel.
            Get<RadioButton>(f, "rdoTwoWay").Checked = true;
            Get<TextBox>(f, "txtSpanL2").Text = "6000";

            string text = Results(f);
            Assert.Contains("Two-Way Slab", text);
            Assert.Contains("Mo (L1 / L2)      =     156.16 / 192.86 kN-m", text); // 9.84 × 6 × 4.6² / 8, 9.84 × 5 × 5.6² / 8
            Assert.Contains("L2   Int. Negative   CS           37.61             636  Ø12@175  [OK]", text);
            Assert.Contains("Vu =   292.09 kN      φVc =   476.94 kN      [OK]", text);
            Assert.True(Shows(f, "pnlCrossSection", Color.FromArgb(168, 85, 247)));  // L2 bar layer
            Assert.True(Shows(f, "pnlMomentDiagram", Color.FromArgb(180, 180, 180))); // columns of the panel plan
        }

        [Fact]
        public void Export_writes_a_two_page_report_with_both_drawings()
        {
            using var f = new SlabDesign();
            f.Show();
            string path = Path.Combine(Path.GetTempPath(), "SlabDesignTests_report.pdf");
            File.Delete(path);

            // The file dialog gets the path and is accepted; "Open file?" is answered No.
            using (var boxes = new Ui.DialogAnswerer("No", path))
            {
                Get<Button>(f, "btnExportPDF").PerformClick();
                // Skip(1) passes over the first recorded entry; after it, the only message is the
                // open-file question.
                Assert.Equal(new[] { "PDF exported successfully. Open file?" }, boxes.Messages.Skip(1));
            }

            string pdf = Encoding.ASCII.GetString(File.ReadAllBytes(path));
            Assert.StartsWith("%PDF", pdf);
            // There is no word boundary between "Page" and "s", so /Type /Pages, the page-tree
            // node, stays out of the count and only the two page objects are found.
            Assert.Equal(2, Regex.Matches(pdf, @"/Type\s*/Page\b").Count);
            // At least two image objects show that the panel drawings were embedded.
            Assert.True(Regex.Matches(pdf, @"/Subtype\s*/Image").Count >= 2);
        }

        [Fact]
        public void Failed_checks_and_invalid_input_are_reported()
        {
            using var f = new SlabDesign();
            f.Show();
            // With the cantilever option, the 200 mm slab falls short of h_min = 5000 / 10 = 500
            // mm.
            Get<ComboBox>(f, "cboSupportCondition").SelectedIndex = 3; // cantilever: h_min = L/10 = 500 mm

            Assert.Contains("h_min             =      500.0 mm     [NG: h below h_min]", Results(f));
            Assert.DoesNotContain("Bottom (+)", Results(f)); // a cantilever has no positive moment
            Assert.Contains(">>> SLAB IS NOT ADEQUATE <<<", Results(f));

            Get<TextBox>(f, "txtThickness").Text = "abc";
            // An unparseable thickness replaces the whole results text with the prompt, leading
            // spaces included.
            Assert.Equal("  Enter valid design parameters to see results.", Results(f));
            Assert.Equal("Enter valid parameters", Get<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);

            using var boxes = new Ui.DialogAnswerer();
            Get<Button>(f, "btnExportPDF").PerformClick();
            // Export is refused up front with this one message.
            Assert.Equal(new[] { "Please ensure all inputs are valid before exporting." }, boxes.Messages);
        }
    }
}
