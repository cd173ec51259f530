/*
 * Tests the corbel design form through its text boxes, reset button, Ctrl+R shortcut and report
 * preview, and reads back the results text box and the status strip label. Setting a text box's
 * Text is enough to recalculate, so the assertions follow each edit directly, and the default
 * design is already shown when the form opens. The report test answers the preview window and the
 * save dialog through a DialogAnswerer, then checks the saved file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using corbeldesigner;
using Xunit;

namespace torteZa.Tests
{
    public class CorbelTests
    {
        static Form1 Open()
        {
            var f = new Form1();
            f.Show();
            return f;
        }

        /// <summary>
        /// Find searches nested controls and takes the first match; a missing name throws.
        /// </summary>
        static T Get<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];
        static string Results(Form f) => Get<TextBox>(f, "txtResults").Text;
        static string Status(Form f) => Get<StatusStrip>(f, "statusStrip1").Items["toolStripStatusLabel1"].Text;

        [Fact]
        public void Opens_with_the_default_design_and_the_3D_corbel()
        {
            using (var f = Open())
            {
                Assert.Contains("φVn (design capacity):        615.60 kN", Results(f));
                // Because 0.2 Vu = 60 kN, the default Vu is 300 kN.
                Assert.Contains("60.0 kN (min 0.2Vu = 60.0 kN)", Results(f));   // Nuc 50 raised to 0.2 Vu
                Assert.Contains("Primary tension: 4 - D16 bars (644.0 mm²)", Results(f));
                Assert.Contains("✓ DESIGN ACCEPTABLE", Results(f));

                var panel = Get<Panel>(f, "panel3D");
                using (var bmp = new Bitmap(panel.Width, panel.Height))
                {
                    panel.DrawToBitmap(bmp, panel.ClientRectangle);
                    int bar = 0, concrete = 0;
                    // Every second pixel in each direction is sampled. Green-dominant pixels count
                    // as bar, and greys (R equal to G, between 150 and 250) count as concrete.
                    // Both counts must pass their thresholds.
                    for (int x = 0; x < bmp.Width; x += 2)
                        for (int y = 0; y < bmp.Height; y += 2)
                        {
                            var c = bmp.GetPixel(x, y);
                            if (c.G > c.R + 60 && c.G > c.B + 60) bar++;
                            else if (c.R == c.G && c.R > 150 && c.R < 250) concrete++;
                        }
                    Assert.True(bar > 100 && concrete > 1000, $"bar {bar}, concrete {concrete}");
                }
            }
        }

        [Fact]
        public void Changing_Vu_recalculates_the_design()
        {
            using (var f = Open())
            {
                // Setting Text alone triggers the recalculation, which the Live update status
                // confirms.
                Get<TextBox>(f, "txtVu").Text = "900";

                Assert.Contains("✗ φVn < Vu                    NOT OK - Increase section", Results(f));
                // At Vu = 900 the capacity stays 615.60 kN, so the check fails while the bar count
                // rises to 10.
                Assert.Contains("Primary tension bars:       10 - D16 bars", Results(f));
                Assert.StartsWith("Live update - NOT ACCEPTABLE | φVn = 615.60 kN", Status(f));
            }
        }

        [Fact]
        public void A_non_numeric_entry_clears_the_results_and_says_so()
        {
            using (var f = Open())
            {
                // A letter o in place of the zero makes the entry non-numeric.
                Get<TextBox>(f, "txtFc").Text = "3o";
                Assert.Equal("", Results(f));
                Assert.Equal("Waiting for valid inputs...", Status(f));

                Get<TextBox>(f, "txtFc").Text = "30";
                Assert.Contains("✓ DESIGN ACCEPTABLE", Results(f));
            }
        }

        [Fact]
        public void Reset_and_ctrl_R_restore_the_defaults()
        {
            using (var f = Open())
            {
                string defaults = Results(f);
                Get<TextBox>(f, "txtWidth").Text = "x";
                Get<TextBox>(f, "txtVu").Text = "900";
                // Reset restores both the invalid width and the raised Vu, so the results match
                // the opening text again.
                Get<Button>(f, "btnReset").PerformClick();
                Assert.Equal("400", Get<TextBox>(f, "txtWidth").Text);
                Assert.Equal(defaults, Results(f));
                Assert.Equal("Reset - Default values restored", Status(f));

                Get<TextBox>(f, "txtDepth").Text = "600";
                // Ctrl+R goes straight to the private ProcessCmdKey by reflection, with an empty
                // message, instead of through a key press.
                var msg = new Message();
                typeof(Form1).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(f, new object[] { msg, Keys.Control | Keys.R });
                Assert.Equal(defaults, Results(f));
            }
        }

        [Fact]
        public void Report_previews_page_one_and_saves_the_pdf()
        {
            string path = Path.Combine(Path.GetTempPath(), "corbel-" + Guid.NewGuid() + ".pdf");
            Size page = Size.Empty;
            using (var f = Open())
            using (new Ui.DialogAnswerer("Save", path)
            {
                Handle = preview =>
                {
                    // The callback receives the preview window. It records page one's image size
                    // and clicks Save PDF, whose save dialog is answered with the path. It then
                    // closes the preview in every case so that the report click returns.
                    try
                    {
                        page = Ui.All(preview).OfType<PictureBox>().Single().Image.Size;
                        Ui.All(preview).OfType<Button>().First(b => b.Text == "Save PDF...").PerformClick();
                    }
                    finally { preview.Close(); }
                }
            })
            {
                Get<Button>(f, "btnDetailedReport").PerformClick();
            }

            // A4 is 595 × 842 pt, and 144 dpi doubles that to about 1190 × 1684 px, so the width
            // exceeds 1000 and the page is portrait.
            Assert.True(page.Height > page.Width && page.Width > 1000, page.ToString());   // A4 at 144 dpi
            byte[] pdf = File.ReadAllBytes(path);
            File.Delete(path);
            // A PDF file starts with the bytes %PDF.
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));
        }
    }
}
