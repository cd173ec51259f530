using System;
using System.Collections.Generic;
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
            using (var user = new DialogAnswerer())
            {
                user.Click(form, "btnBrowseInput", Path.GetFullPath(Path.Combine("data", "beam.txt")));
                user.Click(form, "btnAction", dwg);
                user.Click(form, "rbDwgToTxt");
                user.Click(form, "btnBrowseInput", dwg);
                Assert.StartsWith("Section: T Beam  |  Polygons: 3  |  Units: mm", form.Controls.Find("lblSectionInfo", true)[0].Text);
                user.Click(form, "btnAction", txt);
                Assert.Equal(new[] { "Export Complete", "Conversion Complete" }, user.MessageCaptions);
            }

            // Each placed polygon comes back as its own form with one unrotated instance at the origin.
            var s = ConciseSectionParser.Parse(txt);
            Assert.Equal("T Beam", s.SectionName);
            Assert.Equal(new[] { 0, 1, 1 }, s.Polygons.Select(p => p.PolygonType));
            Assert.All(s.Polygons, p => Assert.Equal("0 0 0", string.Join(";", p.Instances.Select(i => $"{i.X} {i.Y} {i.Rotation}"))));
            Assert.Equal(new[] { new PointF(0, 0), new PointF(300, 0), new PointF(300, 600), new PointF(0, 600) }, s.Polygons[0].Nodes);
            Assert.Equal(new[] { new PointF(100, 100), new PointF(140, 100), new PointF(100, 140) }, s.Polygons[1].Nodes);
            var rotated = s.Polygons[2].Nodes;
            Assert.Equal(new[] { 200, 300, 228.28, 328.28, 171.72, 328.28 },
                rotated.SelectMany(p => new[] { Math.Round(p.X, 2), Math.Round(p.Y, 2) }));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Preview_draws_the_solid_and_the_voids()
        {
            using (var form = Open())
            using (var user = new DialogAnswerer())
            {
                user.Click(form, "btnBrowseInput", Path.GetFullPath(Path.Combine("data", "beam.txt")));
                Control panel = form.Controls.Find("panelPreview", true)[0];
                using (var bmp = new Bitmap(panel.Width, panel.Height))
                {
                    panel.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                    var pixels = Enumerable.Range(0, bmp.Width * bmp.Height).Select(i => bmp.GetPixel(i % bmp.Width, i / bmp.Width)).ToList();
                    Assert.Contains(Color.FromArgb(230, 230, 240), pixels);                   // concrete fill
                    Assert.Contains(pixels, c => c.G > c.R + 60 && c.G > c.B + 60);           // void outline
                }
            }
        }

        [Fact]
        public void Malformed_section_file_shows_the_load_error()
        {
            using (var form = Open())
            using (var user = new DialogAnswerer())
            {
                user.Click(form, "btnBrowseInput", Path.GetFullPath(Path.Combine("data", "malformed.txt")));

                Assert.Equal(new[] { "Load Error" }, user.MessageCaptions);
                Assert.Equal("Error loading file.", form.Controls.Find("lblStatus", true)[0].Text);
                Assert.False(form.Controls.Find("btnAction", true)[0].Enabled);
            }
        }

        private static Form1 Open()
        {
            var form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Answers the modal dialogs a click opens, as a user would: a file dialog gets the given path
        /// typed in and is accepted; a message box has its caption noted and is OKed.
        /// </summary>
        private sealed class DialogAnswerer : IDisposable
        {
            private readonly Timer timer = new Timer { Interval = 50 };
            private string path;
            public readonly List<string> MessageCaptions = new List<string>();

            public DialogAnswerer()
            {
                timer.Tick += (s, e) => Answer();
                timer.Start();
            }

            public void Click(Form form, string button, string path = null)
            {
                this.path = path;
                Control control = form.Controls.Find(button, true)[0];
                if (control is RadioButton radio) radio.PerformClick(); else ((Button)control).PerformClick();
            }

            private void Answer()
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    var controls = All(dialog).ToList();
                    var fileName = controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
                    if (fileName != null)
                        fileName.Text = path;
                    else
                        MessageCaptions.Add(dialog.Text);
                    controls.OfType<Button>().First(b => b.Text == "OK" || b.Text == "Open" || b.Text == "Save").PerformClick();
                }
            }

            private static IEnumerable<Control> All(Control c) =>
                new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

            public void Dispose() => timer.Dispose();
        }
    }
}
