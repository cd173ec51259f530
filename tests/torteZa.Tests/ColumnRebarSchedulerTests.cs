/*
 * Drives ColumnRebarSchedulerForm as a user would, through button clicks, and reaches its controls
 * and private methods by name through reflection and the Ui helper. Each test gets a new form,
 * shown in the constructor and disposed afterwards, and one model object. Most tests start with
 * Extract, which writes tables into the model, puts that model in the instance list, connects and
 * extracts, so that later clicks such as Generate, Update or Export have rows to work on. Results
 * are read back from the two grids' DataTables, the status label, the log box and the dialog
 * messages.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoCAD;
using ETABSv1;
using Xunit;

namespace torteZa.Tests
{
    // The running-object table is absent here, so the form finds no ETABS: each test puts a stand-in
    // instance in the model list, as RefreshETABSInstances does with what it finds, and clicks Connect.
    // data/column_design_summary.csv is the design summary of three columns in the model's units
    // (m, m², m²/m); it goes into the model through the table-editing members.
    public class ColumnRebarSchedulerTests : IDisposable
    {
        /// <summary>
        /// The status text asserted after extraction names this same key, so the form reports this
        /// table as the one it read.
        /// </summary>
        private const string Summary = "Concrete Column Design Summary - ACI 318-19";
        /// <summary>
        /// One model is shared by a test's helpers: Extract writes into it, Connect hands it to the
        /// form, and the selection test adds a frame to it later.
        /// </summary>
        private readonly cOAPI etabs = new cOAPI(@"C:\models\Tower.EDB");
        private readonly ColumnRebarSchedulerForm form = new ColumnRebarSchedulerForm();

        /// <summary>
        /// The form is shown so its controls exist and are visible; Button.PerformClick raises
        /// Click only when the button can be selected, which needs it visible and enabled.
        /// </summary>
        public ColumnRebarSchedulerTests() => form.Show();

        public void Dispose() => form.Dispose();

        private T Field<T>(string name) => Ui.Field<T>(form, name);

        private void Click(string button) => Field<Button>(button).PerformClick();

        private string Log => Field<TextBox>("txtLog").Text;

        /// <summary>
        /// Null until an extraction has bound a table to the first grid, as the unanalysed-model
        /// test checks.
        /// </summary>
        private DataTable Extracted => (DataTable)Field<DataGridView>("dataGridView1").DataSource;

        /// <summary>
        /// Null until a schedule is generated, as the selection test checks before any frame is
        /// selected.
        /// </summary>
        private DataTable Schedule => (DataTable)Field<DataGridView>("dataGridView2").DataSource;

        /// <summary>
        /// The data is flat, row after row, so its length divided by the field count gives the row
        /// count: two fields and two values give one row. The table is set for editing first and
        /// only then applied, and both calls must return 0.
        /// </summary>
        private static void PutTable(cSapModel model, string key, string[] fields, string[] data)
        {
            int version = 1, fatal = 0, errors = 0, warnings = 0, info = 0;
            string log = null;
            Assert.Equal(0, model.DatabaseTables.SetTableForEditingArray(key, ref version, ref fields, data.Length / fields.Length, ref data));
            Assert.Equal(0, model.DatabaseTables.ApplyEditedTables(false, ref fatal, ref errors, ref warnings, ref info, ref log));
        }

        /// <summary>A model holding the design summary and a base-reactions table (so it counts as analysed), connected and extracted.</summary>
        private void Extract()
        {
            // The first line is the header, and every later line is split on each comma and
            // appended, so each line must hold as many plain values as the header has fields.
            var lines = File.ReadAllLines(Path.Combine("data", "column_design_summary.csv"));
            PutTable(etabs.SapModel, Summary, lines[0].Split(','), lines.Skip(1).SelectMany(l => l.Split(',')).ToArray());
            PutTable(etabs.SapModel, "Base Reactions", new[] { "OutputCase", "FZ" }, new[] { "Dead", "1200" });
            Connect(etabs);
            Click("btnExtractRebar");
        }

        private void Connect(cOAPI instance)
        {
            var models = Field<ComboBox>("cmbETABSInstances");
            models.Items.Clear();
            models.Items.Add(new ETABSInstanceInfo { Instance = instance, ModelName = "Tower.EDB", ModelPath = instance.SapModel.GetModelFilename(true) });
            models.SelectedIndex = 0;
            // Both controls are enabled because PerformClick does nothing on a disabled Connect
            // button.
            models.Enabled = Field<Button>("btnConnect").Enabled = true;
            Click("btnConnect");
        }

        /// <summary>
        /// Looks up a private instance method by name; an unknown name leaves GetMethod null, and
        /// exceptions thrown inside the method arrive wrapped in TargetInvocationException.
        /// </summary>
        private void Call(string method, params object[] args) =>
            typeof(ColumnRebarSchedulerForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        private string[] ScheduleColumn(string name) => Schedule.Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();

        [Fact]
        public void Extract_fills_the_grid_with_the_design_summary_in_mm()
        {
            Extract();

            Assert.Equal("Extracted 7 rows from '" + Summary + "'", Field<Label>("lblStatus").Text);
            Assert.Equal(7, Extracted.Rows.Count);
            // The summary is in metres, so lengths come back scaled by 1000 (1.5 m gives 1500) and
            // areas by 10^6 (2500 mm² stands for 0.0025 m²).
            Assert.Equal(new double[] { 0, 1500, 3000, 0, 3000, 0, 3200 }, Extracted.Rows.Cast<DataRow>().Select(r => double.Parse((string)r["Station"])));
            Assert.Equal(2500, double.Parse((string)Extracted.Rows[0]["As"]), 6);
            Assert.Equal(500, double.Parse((string)Extracted.Rows[0]["VMajRebar"]), 6);
            var grid = Field<DataGridView>("dataGridView1");
            Assert.Equal("Station [mm]", grid.Columns["Station"].HeaderText);
            Assert.Equal("As [mm²]", grid.Columns["As"].HeaderText);
        }

        [Fact]
        public void Generate_gives_one_schedule_row_per_station_with_bars_and_ties()
        {
            Extract();
            Click("btnGenerateSchedule");

            Assert.Equal(new[] { "C1", "C1", "C1", "C2", "C2", "C3", "C3" }, ScheduleColumn("Label"));
            Assert.Equal(new[] { "0", "1500", "3000", "0", "3000", "0", "3200" }, ScheduleColumn("Station (mm)"));
            // This matches As over one bar's area, rounded up: 2500 / 201.06 mm² for Ø16 is 12.43,
            // which gives 13 bars.
            Assert.Equal("13Ø16", Schedule.Rows[0]["Longitudinal Reinforcement"]);
            Assert.Equal("L/4: 2L-TØ10 @200mm | Rest: @250mm", Schedule.Rows[0]["Ties - Major Direction"]);
            Assert.Equal("✓ OK", Schedule.Rows[0]["Major Tie Status"]);
            Assert.Equal("✓ Min (ACI)", Schedule.Rows[1]["Major Tie Status"]);
            // C3 needs 60 bars of Ø16: more than 50, so the next size up is taken.
            Assert.Equal("39Ø20", Schedule.Rows[5]["Longitudinal Reinforcement"]);
            Assert.Equal("⚠ Increase to Ø20", Schedule.Rows[5]["Long. Status"]);
        }

        [Fact]
        public void Export_to_CSV_writes_the_extracted_rows()
        {
            // A fresh file name per run keeps runs apart; the file is deleted once it has been
            // read.
            string csv = Path.Combine(Path.GetTempPath(), "summary-" + Guid.NewGuid().ToString("N") + ".csv");
            Extract();

            // The save dialog opened by the export click is answered with the temporary path.
            using (new Ui.DialogAnswerer("Save", csv))
                Click("btnExportData");

            var lines = File.ReadAllLines(csv);
            File.Delete(csv);
            Assert.Equal("Story,Label,UniqueName,DesignSect,Station,As,CornerBarAs,VMajRebar,VMinRebar", lines[0]);
            Assert.Equal(8, lines.Length);
            Assert.StartsWith("Story1,C1,1,C400x400,1500,", lines[2]);
        }

        [Fact]
        public void Update_schedule_takes_the_new_bar_size_and_tie_legs()
        {
            Extract();
            Click("btnGenerateSchedule");

            Field<ComboBox>("cmbLongitudinalBars").SelectedItem = "20";
            Field<TextBox>("cmbTieLegsMajor").Text = "4";
            Click("btnUpdateSchedule");

            // With Ø20 the same 2500 mm² needs 2500 / 314.16 = 7.96 bars, so 8, and C3's row,
            // which asked for Ø20 before, now passes.
            Assert.Equal("8Ø20", Schedule.Rows[0]["Longitudinal Reinforcement"]);
            Assert.Equal("L/4: 4L-TØ10 @200mm | Rest: @250mm", Schedule.Rows[0]["Ties - Major Direction"]);
            Assert.Equal("✓ OK", Schedule.Rows[5]["Long. Status"]);
        }

        [Fact]
        public void Generate_selected_schedules_only_the_columns_selected_in_ETABS()
        {
            Extract();
            // With nothing selected in the model, the click only logs and leaves the schedule grid
            // unbound.
            Click("btnGenerateSelected");
            Assert.Contains("No columns selected in ETABS. Please select columns in ETABS first.", Log);
            Assert.Null(Schedule);

            // Once this frame is added and selected, the schedule holds only the two C2 stations.
            etabs.SapModel.FrameObj.Add("2", "C2", "Story1");
            etabs.SapModel.FrameObj.SetSelected("2", true);
            Click("btnGenerateSelected");

            Assert.Equal(new[] { "C2", "C2" }, ScheduleColumn("Label"));
        }

        [Fact]
        public void The_drawing_code_draws_title_borders_and_one_text_per_cell()
        {
            Extract();
            Click("btnGenerateSchedule");
            var drawing = new AcadDocument();
            // Layers are made before drawing because the texts are then told apart by the
            // REBAR_TITLE and REBAR_DATA layers.
            Call("CreateAutoCADLayers", drawing);
            Call("DrawRebarScheduleInAutoCAD", drawing.ModelSpace, Schedule);

            var entities = drawing.ModelSpace.Entities;
            var texts = entities.OfType<AcadText>().ToList();
            Assert.Contains("REBAR_GRID", drawing.Layers.Items.Select(l => l.Name));
            Assert.Equal("REBAR SCHEDULE - COLUMN REINFORCEMENT", texts[0].TextString);
            // The outer border is one closed polyline; 9 columns (the status columns left out) and 8 rows inside it.
            var border = entities.OfType<AcadPolyline>().Single().Coordinates;
            // The coordinates are x, y, z triples: five points close the rectangle, and the fifth
            // (values 12 to 14) repeats the first.
            Assert.Equal(border.Take(3), border.Skip(12));
            // The inner lines are 8 vertical ones between the 9 columns and 7 horizontal ones
            // between the 8 rows, the header row included.
            Assert.Equal(8 + 7, entities.OfType<AcadLine>().Count());
            // Skip(1) drops the title, the first text on the title layer, which leaves the headers
            // in drawing order.
            var headers = texts.Where(t => t.Layer == "REBAR_TITLE").Skip(1).Select(t => t.TextString);
            Assert.Equal(new[] { "Story", "Label", "UniqueName", "DesignSect", "Station (mm)", "Longitudinal Reinforcement", "Ties - Major Direction", "Ties - Minor Direction", "Rebar Ratio (%)" }, headers);
            // The expected cell texts go row by row, each row in header order, and must match the
            // data texts' drawing order.
            var cells = Schedule.Rows.Cast<DataRow>().SelectMany(r => headers.Select(h => r[h].ToString()));
            Assert.Equal(cells, texts.Where(t => t.Layer == "REBAR_DATA").Select(t => t.TextString));
        }

        [Fact]
        public void Export_to_CAD_without_AutoCAD_reports_that_it_could_not_start()
        {
            Extract();
            Click("btnGenerateSchedule");

            // "Yes" answers the confirmation, which is the first message; the second message is
            // the error shown when AutoCAD cannot start.
            using (var answers = new Ui.DialogAnswerer("Yes"))
            {
                Click("btnExportToCAD");
                Assert.Contains("Target Model: Current AutoCAD Model", answers.Messages[0]);
                Assert.Equal("Error exporting to AutoCAD: Failed to export to AutoCAD: Could not start AutoCAD. Please make sure AutoCAD is installed.", answers.Messages[1]);
            }
        }

        [Fact]
        public void Extract_on_an_unanalysed_model_runs_analysis_and_design_then_reports_no_summary_table()
        {
            // No tables are written here, so the model has no base reactions: extraction first
            // runs analysis and design, then finds no summary table to bind.
            Connect(etabs);
            Click("btnExtractRebar");

            Assert.Contains("No analysis results found. Running analysis...", Log);
            Assert.Contains("Concrete design started successfully.", Log);
            Assert.Contains("No 'Concrete Column Design Summary' table is exposed by ETABS right now.", Log);
            Assert.Null(Extracted);
        }
    }
}
