/*
 * Tests the STAAD wall rebar scheduler and node label forms with no STAAD running. ExtractFromAnl
 * rebuilds the rows Extract would produce: it calls the form's private BuildPlateRebarMap on a
 * sample ANL file, adds one row per plate to the form's _table, then runs
 * HighlightRowsWithHighestDemand. That lets the parsing, the highlighting and the Excel export be
 * checked. The button tests run inside a forms context and pump messages until Extract has shown
 * its messages and re-enabled its button.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using Xunit;

namespace torteZa.Tests
{
    // STAAD is reached through COM, which Mono lacks: Extract ends at the STAAD step here with the form's
    // own message. The ANL steps that follow it in Extract are run through the form's own methods.
    public class StaadTests : IDisposable
    {
        /// <summary>
        /// The path is resolved against the current directory, so the data folder must sit under
        /// the test run's working directory.
        /// </summary>
        private static readonly string Anl = Path.GetFullPath(Path.Combine("data", "walls.anl"));
        private readonly STAADWallRebarSchedulerForm form = new STAADWallRebarSchedulerForm();

        public StaadTests() => form.Show();

        public void Dispose() => form.Dispose();

        private object Call(string method, params object[] args) =>
            typeof(STAADWallRebarSchedulerForm).GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).Invoke(form, args);

        private static object Get(object o, string property) => o.GetType().GetProperty(property).GetValue(o);

        private DataTable Table => Ui.Field<DataTable>(form, "_table");

        /// <summary>Extract's steps after the STAAD selection, taking every plate the ANL file holds as selected.</summary>
        private void ExtractFromAnl()
        {
            foreach (DictionaryEntry e in (IDictionary)Call("BuildPlateRebarMap", Anl))
            {
                // The values follow the table's column order because Rows.Add matches them by
                // position; a null property becomes DBNull so the cell reads as empty.
                var values = new[] { "Element", "LongTop_As", "LongBot_As", "TransTop_As", "TransBot_As", "MxTop", "MxBot", "MyTop", "MyBot" }
                    .Select(p => Get(e.Value, p) ?? DBNull.Value);
                // BuildNotes supplies the tenth column, Notes, after the nine values.
                Table.Rows.Add(values.Concat(new[] { e.Value.GetType().GetMethod("BuildNotes").Invoke(e.Value, null) }).ToArray());
            }
            Call("HighlightRowsWithHighestDemand");
        }

        [Fact]
        public void Extract_without_STAAD_shows_the_connection_message_and_leaves_the_grid_empty()
        {
            using (Ui.UseFormsContext())
            using (var answers = new Ui.DialogAnswerer("Open", Anl))
            {
                Ui.Field<Button>(form, "btnBrowseAnl").PerformClick();
                Assert.Equal(Anl, Ui.Field<TextBox>(form, "txtAnlPath").Text);

                Ui.Field<Button>(form, "btnExtract").PerformClick();
                // Extract does not finish within the click, so messages are pumped until a second
                // message has been recorded and the button is enabled again.
                Ui.PumpUntil(() => answers.Messages.Count == 2 && Ui.Field<Button>(form, "btnExtract").Enabled);
                Assert.Equal("Unable to connect to STAAD.Pro. Ensure it is running with a model open.", answers.Messages[1]);
            }
            // No row is added when STAAD cannot be reached.
            Assert.Empty(Table.Rows);
        }

        [Fact]
        public void ANL_plate_lines_become_rows_with_the_highest_demand_marked_and_the_design_parameters_read()
        {
            ExtractFromAnl();

            var rows = Table.Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { 101, 102, 103 }, rows.Select(r => (int)r["Element"]));
            Assert.Equal(0.45, rows[0]["LongTop_As_mm2mm"]);
            Assert.Equal(-10.2, rows[0]["MxBot_kNmm_per_mm"]); // an unnumbered BOTT line belongs to the element above
            Assert.Equal(0.612, rows[1]["LongBot_As_mm2mm"]);
            Assert.Equal("Min Long-Top, Min Trans-Top", rows[1]["Notes"]);
            Assert.Equal(DBNull.Value, rows[2]["LongTop_As_mm2mm"]); // 103 has only a minimum-steel message
            Assert.Equal("Min Trans-Bot", rows[2]["Notes"]);

            var grid = Ui.Field<DataGridView>(form, "dgv");
            // Only element 102's row carries the highlight colour.
            Assert.Equal(new[] { false, true, false }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor == Color.FromArgb(255, 235, 156)));

            var p = Call("ParseDesignParams", Anl);
            // ParseDesignParams reads Fy, Fc, the two covers and the thickness from the same ANL
            // file.
            Assert.Equal(new double?[] { 415, 27.6, 40, 50, 200 }, new[] { "Fy", "Fc", "CoverTop", "CoverBottom", "Thickness" }.Select(n => (double?)Get(p, n)));
        }

        [Fact]
        public void Export_writes_the_rows_to_an_xlsx()
        {
            string xlsx = Path.Combine(Path.GetTempPath(), "walls-" + Guid.NewGuid().ToString("N") + ".xlsx");
            ExtractFromAnl();
            using (var answers = new Ui.DialogAnswerer("Save", xlsx))
            {
                Ui.Field<Button>(form, "btnExport").PerformClick();
                Assert.Equal("Exported .xlsx successfully.", answers.Messages.Last());
            }

            using (var wb = new XLWorkbook(xlsx))
            {
                var ws = wb.Worksheet("WallRebar");
                Assert.Equal("Element", ws.Cell(1, 1).GetString());
                Assert.Equal(new[] { 101, 102, 103 }, Enumerable.Range(2, 3).Select(r => ws.Cell(r, 1).GetValue<int>()));
                // Row 3 is the second data row, element 102, and column 3 is LongBot, after
                // Element and LongTop, which gives 0.612.
                Assert.Equal(0.612, ws.Cell(3, 3).GetDouble());
                // Column 10 is Notes, and row 4 holds element 103.
                Assert.Equal("Min Trans-Bot", ws.Cell(4, 10).GetString());
            }
            File.Delete(xlsx);
        }

        [Fact]
        public void Without_an_ANL_file_or_rows_Extract_and_Export_say_so()
        {
            using (Ui.UseFormsContext())
            using (var answers = new Ui.DialogAnswerer())
            {
                Ui.Field<Button>(form, "btnExtract").PerformClick();
                // The first message is awaited before Export is clicked, so the two messages are
                // recorded in this order.
                Ui.PumpUntil(() => answers.Messages.Count == 1);
                Ui.Field<Button>(form, "btnExport").PerformClick();
                Assert.Equal(new[] { "No ANL path set. Click 'Browse .ANL' first.", "Nothing to export." }, answers.Messages);
            }
        }

        [Fact]
        public void Node_label_extract_without_STAAD_shows_a_message_and_copies_nothing()
        {
            using (var nodes = new STAADNodeLabelExtractorForm())
            using (var answers = new Ui.DialogAnswerer())
            {
                nodes.Show();
                Ui.Field<SimpleButton>(nodes, "btnExtractNodes").PerformClick();

                // Exactly one error message is shown, and the output memo keeps its placeholder
                // text.
                Assert.StartsWith("An error occurred:", answers.Messages.Single());
                Assert.Equal("Selected nodes will appear here.", Ui.Field<MemoEdit>(nodes, "memoOutput").Text);
            }
        }
    }
}
