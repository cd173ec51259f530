/*
 * Opens the main dashboard in-process and drives it as a user would: every tool button on every
 * tab is clicked in turn, the About and device-info dialogs are read through Ui.DialogAnswerer,
 * and the update check runs against manifests written into a temporary folder. The constructor
 * points XDG_DATA_HOME and TORTEZA_UPDATE_MANIFEST at that folder before any test creates the
 * dashboard. Dispose clears both variables and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace torteZa.Tests
{
    /// <summary>
    /// The dashboard as the program opens it once the licence check passes, created directly here.
    /// The update manifest and the per-user folder are pointed at temporary files.
    /// </summary>
    public class DashboardTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder named with
        /// a fresh GUID.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), "dash-" + Guid.NewGuid().ToString("N"));

        public DashboardTests()
        {
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            // Nothing writes none.json, so by default the update check finds no manifest file;
            // only the update test points the variable at a file it writes.
            Environment.SetEnvironmentVariable("TORTEZA_UPDATE_MANIFEST", Path.Combine(home, "none.json"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            Environment.SetEnvironmentVariable("TORTEZA_UPDATE_MANIFEST", null);
            Directory.Delete(home, true);
        }

        [Fact]
        public void Each_tool_button_opens_its_tool_and_About_lists_them_by_tab()
        {
            using (var dashboard = new MainDashboard())
            using (var user = new Ui.DialogAnswerer())
            {
                dashboard.Show();
                var tabs = Ui.Field<TabControl>(dashboard, "tabTools");
                var opened = new List<string>();
                var borders = new Dictionary<string, FormBorderStyle>();
                foreach (TabPage page in tabs.TabPages)
                {
                    tabs.SelectedTab = page;
                    foreach (var button in Ui.All(page).OfType<IButtonControl>().Cast<Control>())
                    {
                        // The set difference between the open forms before and after the click
                        // finds the window the button opened, and Single fails the test if a
                        // button opens none or more than one.
                        var before = Application.OpenForms.Cast<Form>().ToList();
                        ((IButtonControl)button).PerformClick();
                        var tool = Application.OpenForms.Cast<Form>().Except(before).Single();
                        // Only the short type name is recorded, so two different tools can both
                        // appear as Form1; for a repeated name, the borders entry keeps the last
                        // one seen.
                        opened.Add(tool.GetType().Name);
                        borders[tool.GetType().Name] = tool.FormBorderStyle;
                        // Each tool is closed before the next click, so the following difference
                        // again holds just one form.
                        tool.Close();
                    }
                }
                Assert.Equal(new[] { "Concrete Design", "Calculators", "ETABS", "STAAD", "Files" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal(new[]
                {
                    "ColumnDesign", "FootingDesign", "SlabDesign", "ConcreteBeamSectionDesigner", "Form1",
                    "SlabAsBeamFlangesForm", "ReinforcementCalculatorForm", "IntermediateHeightCalculatorForm",
                    "ColumnRebarSchedulerForm", "LoadPatternsForm", "LoadCasesForm", "LoadCombinationsForm",
                    "LoadCombinationsEnvelopeForm", "MaterialPropertiesForm", "PierAndSpandrelLabelForm",
                    "STAADWallRebarSchedulerForm", "STAADNodeLabelExtractorForm", "Form1", "LargeFilesRemoverForm"
                }, opened);
                // The ETABS copy forms have no border of their own; the dashboard opens them in a sizable window.
                Assert.All(new[] { "LoadPatternsForm", "LoadCasesForm", "LoadCombinationsForm", "MaterialPropertiesForm" },
                    name => Assert.Equal(FormBorderStyle.Sizable, borders[name]));

                string about = null;
                // The About dialog is expected to hold exactly one TextBox, and its text is
                // captured when the dialog is passed to Inspect.
                user.Inspect = dialog => about = Ui.All(dialog).OfType<TextBox>().Single().Text;
                Ui.Field<IButtonControl>(dashboard, "btnAbout").PerformClick();
                // The blank lines on both sides check that the STAAD tab forms a section of its
                // own with exactly these two entries.
                Assert.Contains("\r\n\r\nSTAAD\r\n  - Wall Rebar Scheduler\r\n  - Node Label Extractor\r\n\r\n", about);
            }
        }

        [Fact]
        public void Device_info_shows_no_record_when_the_database_is_out_of_reach()
        {
            using (var dashboard = new MainDashboard())
            using (var user = new Ui.DialogAnswerer())
            {
                dashboard.Show();
                string number = null;
                user.Inspect = dialog => number = Ui.Field<Control>(dialog, "lblPCNumberValue").Text;

                Ui.Field<IButtonControl>(dashboard, "btnDeviceInfo").PerformClick();

                Assert.Equal("Not Registered", number);
            }
        }

        [Fact]
        public void Newer_version_is_offered_until_skipped()
        {
            string manifest = Path.Combine(home, "update.json");
            Environment.SetEnvironmentVariable("TORTEZA_UPDATE_MANIFEST", manifest);
            var offered = new List<string>();

            // Version 0.9 must not be offered: no dialog shows, Inspect never runs and offered
            // stays empty.
            File.WriteAllText(manifest, "{ \"LatestVersion\": \"0.9\" }");
            Offer(offered, "Skip");
            Assert.Empty(offered);

            File.WriteAllText(manifest, "{ \"LatestVersion\": \"1.2.0\", \"ReleaseNotes\": \"Faster reports\", \"DownloadUrl\": \"http://localhost/\" }");
            // Later leaves 1.2.0 to be offered again. The first Skip is still shown and recorded,
            // and only the check after it stays silent, which gives two entries.
            Offer(offered, "Later");
            Offer(offered, "Skip");
            Offer(offered, "Skip");
            Assert.Equal(new[] { "Latest Version: 1.2.0", "Latest Version: 1.2.0" }, offered);
        }

        /// <summary>Runs the check; when it offers an update, notes the version shown and presses the button.</summary>
        private static void Offer(List<string> offered, string button)
        {
            // The answerer presses the named button on the update dialog, and Inspect records the
            // text of its version label.
            using (var user = new Ui.DialogAnswerer(button))
            {
                user.Inspect = dialog => offered.Add(Ui.Field<Control>(dialog, "lblLatestVersion").Text);
                UpdateChecker.CheckAndNotify(null);
            }
        }
    }
}
