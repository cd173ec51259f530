/*
 * Drives the large-file removal form end to end against a throwaway folder tree: each test makes
 * files of exact sizes, sets the folder and threshold through the form's private fields, clicks
 * buttons and pumps the message loop until the status label reports the outcome. Size scans,
 * duplicate grouping and deletion are checked through the list view's rows and columns, and the
 * answer given to each confirmation box decides whether files survive. The folder and the shown
 * form belong to one test instance and are removed in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace torteZa.Tests
{
    public class LargeFilesRemoverTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID-named folder per instance; xunit makes a new instance for each test, so no
        /// two tests share a tree.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "lfr-" + Guid.NewGuid().ToString("N"));
        private readonly LargeFilesRemoverForm form = new LargeFilesRemoverForm();

        public LargeFilesRemoverTests()
        {
            Directory.CreateDirectory(root);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(root, true);
        }

        private string MakeFile(string relativePath, long length)
        {
            string path = Path.Combine(root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // SetLength gives the file its exact size without writing any data; 2 << 20, for
            // example, is 2,097,152 bytes, or 2 MB.
            using (var fs = File.Create(path)) fs.SetLength(length);
            return path;
        }

        /// <summary>
        /// Both properties read the field each time, so they show the form's state after every
        /// pump.
        /// </summary>
        private ListView List => Ui.Field<ListView>(form, "listViewFiles");
        private string Status => Ui.Field<Label>(form, "lblStatus").Text;

        [Fact]
        public void Scan_lists_files_over_the_threshold_largest_first()
        {
            using var context = Ui.UseFormsContext();
            MakeFile("two.bin", 2 << 20);
            MakeFile("sub/three.bin", 3 << 20);
            MakeFile("sub/deep/one.bin", 1 << 20);
            // With a threshold of 1, one.bin at exactly 1 << 20 bytes must be listed, while this
            // 100-byte file must not.
            MakeFile("small.txt", 100);
            Ui.Field<TextBox>(form, "txtFolderPath").Text = root;
            Ui.Field<NumericUpDown>(form, "numSizeThreshold").Value = 1;

            // While the scan runs, a duplicate search cannot start on the same list.
            var findDuplicates = Ui.Field<Button>(form, "btnFindDuplicates");
            var enabledStates = new System.Collections.Generic.List<bool>();
            // Records every change, so false then true means the button was disabled once when the
            // scan started and enabled once when it ended.
            findDuplicates.EnabledChanged += (s, e) => enabledStates.Add(findDuplicates.Enabled);

            Ui.Field<Button>(form, "btnScan").PerformClick();
            Ui.PumpUntil(() => Status.StartsWith("Scan complete"));

            Assert.Equal(new[] { false, true }, enabledStates);
            Assert.Equal(new[] { "three.bin", "two.bin", "one.bin" }, List.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal("3 MB", List.Items[0].SubItems[2].Text);
        }

        [Fact]
        public void Duplicates_are_listed_by_name_and_size_a_checked_copy_is_deleted_and_a_new_scan_drops_them()
        {
            using var context = Ui.UseFormsContext();
            // The three 5000-byte report.pdf files differ only in case and form one group; the
            // 4999-byte copy differs in size and notes.txt differs in name, so neither joins it.
            string first = MakeFile("a/report.pdf", 5000);
            string second = MakeFile("b/REPORT.pdf", 5000);
            string third = MakeFile("d/report.pdf", 5000);
            MakeFile("c/report.pdf", 4999);
            MakeFile("notes.txt", 5000);
            Ui.Field<TextBox>(form, "txtFolderPath").Text = root;

            Ui.Field<Button>(form, "btnFindDuplicates").PerformClick();
            Ui.PumpUntil(() => Status.StartsWith("Found"));

            Assert.Equal("Found 1 duplicate group(s) with 3 total file(s).", Status);
            // Sorted, so the test does not depend on the list's row order.
            Assert.Equal(new[] { first, second, third }, List.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).OrderBy(p => p));
            Assert.All(List.Items.Cast<ListViewItem>(), i => Assert.Equal("(3 copies)", i.SubItems[3].Text));

            var copy = List.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == second);
            copy.Checked = true;
            using (var answers = new Ui.DialogAnswerer("Yes"))
            {
                Ui.Field<Button>(form, "btnDeleteSelected").PerformClick();
                // Deleting from the duplicate view reruns the analysis, so the surviving two rows
                // then read "(2 copies)".
                Ui.PumpUntil(() => Status.EndsWith("Duplicate analysis refreshed."));
                Assert.StartsWith("Are you sure you want to delete 1 selected file(s)?", answers.Messages.Single());
            }

            Assert.False(File.Exists(second));
            Assert.True(File.Exists(first));
            Assert.All(List.Items.Cast<ListViewItem>(), i => Assert.Equal("(2 copies)", i.SubItems[3].Text));

            // A size scan after that starts without the duplicate groups, so a delete leaves the rest listed.
            MakeFile("big1.bin", 3 << 20);
            MakeFile("big2.bin", 2 << 20);
            MakeFile("big3.bin", 1 << 20);
            Ui.Field<NumericUpDown>(form, "numSizeThreshold").Value = 1;
            Ui.Field<Button>(form, "btnScan").PerformClick();
            Ui.PumpUntil(() => Status.StartsWith("Scan complete"));
            // The duplicate view keeps copies in a fourth column, so three columns show the list
            // was rebuilt for a size scan; the 5000-byte files fall under the 1 MB threshold.
            Assert.Equal(3, List.Columns.Count);
            // Rows run largest first, so row 0 is big1.bin.
            List.Items[0].Checked = true;
            using (new Ui.DialogAnswerer("Yes"))
                Ui.Field<Button>(form, "btnDeleteSelected").PerformClick();
            // Read without pumping, since this status is expected as soon as the click returns.
            Assert.Equal("Deleted 1 file(s).", Status);
            Assert.Equal(new[] { "big2.bin", "big3.bin" }, List.Items.Cast<ListViewItem>().Select(i => i.Text));
        }

        [Fact]
        public void Without_a_folder_or_a_checked_file_or_a_yes_nothing_happens()
        {
            using var context = Ui.UseFormsContext();
            string file = MakeFile("big.bin", 1 << 20);
            // The first two boxes have no "No" button, so the answerer falls back to their accept
            // or first button.
            using (var answers = new Ui.DialogAnswerer("No"))
            {
                Ui.Field<Button>(form, "btnScan").PerformClick();
                Ui.Field<Button>(form, "btnDeleteSelected").PerformClick();

                Ui.Field<TextBox>(form, "txtFolderPath").Text = root;
                Ui.Field<NumericUpDown>(form, "numSizeThreshold").Value = 1;
                Ui.Field<Button>(form, "btnScan").PerformClick();
                Ui.PumpUntil(() => Status.StartsWith("Scan complete"));
                // Select all checks the one listed file, which is why the prompt counts 1.
                Ui.Field<CheckBox>(form, "chkSelectAll").Checked = true;
                Ui.Field<Button>(form, "btnDeleteSelected").PerformClick();

                Assert.Equal(new[] { "Please select a valid folder first.", "No files selected for deletion." }, answers.Messages.Take(2));
                Assert.StartsWith("Are you sure you want to delete 1 selected file(s)?", answers.Messages[2]);
            }
            Assert.True(File.Exists(file));
            Assert.Single(List.Items);
        }
    }
}
