/*
 * Tests the section converter: the parser on a sample text file, the form's round trip from text
 * to drawing and back, its preview drawing, and how it handles a malformed file. The form tests
 * open a shown Form1 and click controls found by name. A DialogAnswerer gives each file dialog the
 * path set just before the click and records the captions of the message boxes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ConciseSectionToDwg;
using Xunit;

namespace torteZa.Tests
{
    public class ConciseSectionTests
    {
        [Fact]
        public void Parse_reads_header_polygons_and_instances()
        {
            var s = ConciseSectionParser.Parse(Path.Combine("data", "beam.txt"));

            Assert.Equal("T Beam", s.SectionName);
            Assert.Equal("mm", s.UnitLabel);
            Assert.Equal(180000, s.Area);
            Assert.Equal(2, s.Polygons.Count);
            Assert.Equal(4, s.Polygons[0].Nodes.Count);
            Assert.Equal(1, s.Polygons[1].PolygonType);
            Assert.Equal(45, s.Polygons[1].Instances[1].Rotation);
        }

        [Fact]
        public void Section_file_exports_to_a_drawing_that_converts_back_to_text()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string dwg = Path.Combine(dir, "beam.dwg"), txt = Path.Combine(dir, "beam.txt");
            using (var form = Open())
            using (var user = new Ui.DialogAnswerer())
            {
                // The order matters: loading the text file enables the export, the radio button
                // switches the form to drawing-to-text, and the drawing is then loaded back before
                // the second action.
                Click(user, form, "btnBrowseInput", Path.GetFullPath(Path.Combine("data", "beam.txt")));
                Click(user, form, "btnAction", dwg);
                Click(user, form, "rbDwgToTxt");
                Click(user, form, "btnBrowseInput", dwg);
                // The drawing yields three polygons, not two, because each placement of the second
                // polygon comes back as a polygon of its own.
                Assert.StartsWith("Section: T Beam  |  Polygons: 3  |  Units: mm", form.Controls.Find("lblSectionInfo", true)[0].Text);
                Click(user, form, "btnAction", txt);
                // The captions of the message boxes, in the order they were shown.
                Assert.Equal(new[] { "Export Complete", "Conversion Complete" }, user.Captions);
            }

            // Each placed polygon comes back as its own form with one unrotated instance at the origin.
            var s = ConciseSectionParser.Parse(txt);
            Assert.Equal("T Beam", s.SectionName);
            Assert.Equal(new[] { 0, 1, 1 }, s.Polygons.Select(p => p.PolygonType));
            Assert.All(s.Polygons, p => Assert.Equal("0 0 0", string.Join(";", p.Instances.Select(i => $"{i.X} {i.Y} {i.Rotation}"))));
            Assert.Equal(new[] { new PointF(0, 0), new PointF(300, 0), new PointF(300, 600), new PointF(0, 600) }, s.Polygons[0].Nodes);
            Assert.Equal(new[] { new PointF(100, 100), new PointF(140, 100), new PointF(100, 140) }, s.Polygons[1].Nodes);
            var rotated = s.Polygons[2].Nodes;
            // This is the 45° placement at (200, 300): a leg of 40 becomes 40·cos 45° = 28.28 on
            // each axis, so the other corners lie at 200 ± 28.28 and 300 + 28.28.
            Assert.Equal(new[] { 200, 300, 228.28, 328.28, 171.72, 328.28 },
                rotated.SelectMany(p => new[] { Math.Round(p.X, 2), Math.Round(p.Y, 2) }));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Preview_draws_the_solid_and_the_voids()
        {
            using (var form = Open())
            using (var user = new Ui.DialogAnswerer())
            {
                Click(user, form, "btnBrowseInput", Path.GetFullPath(Path.Combine("data", "beam.txt")));
                Control panel = form.Controls.Find("panelPreview", true)[0];
                using (var bmp = new Bitmap(panel.Width, panel.Height))
                {
                    panel.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                    // Pixel index i is read row after row, with x = i % width and y = i / width.
                    var pixels = Enumerable.Range(0, bmp.Width * bmp.Height).Select(i => bmp.GetPixel(i % bmp.Width, i / bmp.Width)).ToList();
                    Assert.Contains(Color.FromArgb(230, 230, 240), pixels);                   // concrete fill
                    // A pixel counts as green here when its G exceeds both R and B by more than
                    // 60.
                    Assert.Contains(pixels, c => c.G > c.R + 60 && c.G > c.B + 60);           // void outline
                }
            }
        }

        [Fact]
        public void Malformed_section_file_shows_the_load_error()
        {
            using (var form = Open())
            using (var user = new Ui.DialogAnswerer())
            {
                Click(user, form, "btnBrowseInput", Path.GetFullPath(Path.Combine("data", "malformed.txt")));

                // A malformed file gives one dialog only, and the action button stays disabled, so
                // nothing can be converted.
                Assert.Equal(new[] { "Load Error" }, user.Captions);
                Assert.Equal("Error loading file.", form.Controls.Find("lblStatus", true)[0].Text);
                Assert.False(form.Controls.Find("btnAction", true)[0].Enabled);
            }
        }

        private static Form1 Open()
        {
            var form = new Form1();
            form.Show();
            // Lets queued window messages run so that the shown form is ready before the first
            // click.
            Application.DoEvents();
            return form;
        }

        /// <summary>Clicks the button or radio button; a file dialog it opens is given the path.</summary>
        private static void Click(Ui.DialogAnswerer user, Form form, string button, string path = null)
        {
            // This is set before every click and is null for clicks that open no file dialog.
            user.FileName = path;
            Control control = form.Controls.Find(button, true)[0];
            // Find searches nested controls, and a missing name throws on [0]; any control that is
            // not a radio button is cast to Button.
            if (control is RadioButton radio) radio.PerformClick(); else ((Button)control).PerformClick();
        }
    }
}
