/*
 * Drives the pier and spandrel label form against an ETABS model object, built in the test, that
 * holds four selected walls, W1 to W4. Each test connects by putting that model into the instance
 * list and clicking Connect. It then clicks the form's buttons while Ui.DialogAnswerer answers the
 * message boxes, and finally reads back the pier or spandrel each wall carries and the model's
 * pier-label list. Dialogs the form opens, such as the label list and the merge chooser, are
 * worked through the answerer's Handle callback.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ETABSv1;
using Xunit;

namespace torteZa.Tests
{
    // The running-object table is absent here, so the form finds no ETABS: each test puts a stand-in
    // instance in the model list, as RefreshETABSInstances does with what it finds, and clicks Connect.
    public class PierLabelTests : IDisposable
    {
        /// <summary>
        /// Piers() reports walls in this order, so W1 to W4 line up with the expected arrays.
        /// </summary>
        private static readonly string[] Walls = { "W1", "W2", "W3", "W4" };
        private readonly cOAPI etabs = new cOAPI(@"C:\models\Tower.EDB");
        private readonly PierAndSpandrelLabelForm form = new PierAndSpandrelLabelForm();

        public PierLabelTests()
        {
            foreach (string wall in Walls)
            {
                // Every wall is added and selected before the form opens, so the selection read on
                // connecting lists all four.
                etabs.SapModel.AreaObj.Add(wall);
                etabs.SapModel.AreaObj.SetSelected(wall, true);
            }
            form.Show();
        }

        public void Dispose() => form.Dispose();

        private T Field<T>(string name) => Ui.Field<T>(form, name);

        private void Click(string button) => Field<Button>(button).PerformClick();

        private void Connect(cOAPI instance)
        {
            var models = Field<ComboBox>("comboBoxETABSInstances");
            models.Items.Clear();
            // ModelPath is read from the model itself, so an instance built with an empty filename
            // carries that empty path into the connection attempt.
            models.Items.Add(new ETABSIntegration.ETABSInstanceInfo { Instance = instance, ModelName = "Tower.EDB", ModelPath = instance.SapModel.GetModelFilename(true) });
            models.SelectedIndex = 0;
            // Button.PerformClick has no effect on a disabled button, so the list and the connect
            // button are both enabled before the click.
            models.Enabled = Field<Button>("buttonConnectETABS").Enabled = true;
            // Yes answers any confirmation that connecting raises.
            using (new Ui.DialogAnswerer("Yes"))
                Click("buttonConnectETABS");
        }

        /// <summary>
        /// Each wall's pier is read by ref in Walls order; an unlabelled wall reads as None in the
        /// expected arrays.
        /// </summary>
        private string[] Piers() => Walls.Select(w => { string p = null; etabs.SapModel.AreaObj.GetPier(w, ref p); return p; }).ToArray();

        private string[] PierLabels()
        {
            int n = 0; string[] names = null;
            etabs.SapModel.PierLabel.GetNameList(ref n, ref names);
            return names;
        }

        /// <summary>Generates P1..P4 and exports them: W1..W4 carry them.</summary>
        private void LabelWallsP1toP4()
        {
            Field<TextBox>("textBoxPrefix").Text = "P";
            Field<NumericUpDown>("numericUpDownCount").Value = 4;
            using (new Ui.DialogAnswerer("Yes"))
            {
                Click("buttonGenerateLabels");
                Click("buttonExportToETABS");
            }
        }

        [Fact]
        public void Generating_P_from_1_by_1_and_exporting_labels_the_four_selected_walls_P1_to_P4()
        {
            Connect(etabs);
            Assert.Equal("Status: Connected - Tower.EDB", Field<Label>("labelETABSStatus").Text);
            // Newlines are normalised so the comparison holds whatever Environment.NewLine is on
            // the running platform.
            Assert.StartsWith("W1\r\nW2\r\nW3\r\nW4", Field<TextBox>("textBoxSelectedWalls").Text.Replace(Environment.NewLine, "\r\n"));

            LabelWallsP1toP4();

            // With prefix P and count 4, generation numbers the labels from 1, and export hands
            // them to the selected walls in the same order.
            Assert.Equal(new[] { "P1", "P2", "P3", "P4" }, Field<ListBox>("listBoxLabels").Items.Cast<string>());
            Assert.Equal(new[] { "P1", "P2", "P3", "P4" }, Piers());
        }

        [Fact]
        public void Spandrels_generated_from_the_selection_are_one_per_wall()
        {
            Connect(etabs);
            Field<RadioButton>("radioButtonSpandrel").Checked = true;
            Field<TextBox>("textBoxSpandrelPrefix").Text = "S";
            using (new Ui.DialogAnswerer("Yes"))
            {
                Click("buttonGenerateSpandrelFromSelection");
                Click("buttonExportToETABS");
            }

            string s3 = null;
            etabs.SapModel.AreaObj.GetSpandrel("W3", ref s3);
            Assert.Equal(4, Field<ListBox>("listBoxSpandrelLabels").Items.Count);
            Assert.Equal("S3", s3);
        }

        [Fact]
        public void Show_labels_lists_them_and_deleting_P2_clears_it_from_its_wall()
        {
            Connect(etabs);
            LabelWallsP1toP4();
            string[] listed = null;

            using (new Ui.DialogAnswerer("Yes") { Handle = shown =>
            {
                var piers = Ui.Field<ListBox>(shown, "listBoxPierLabels");
                listed = piers.Items.Cast<string>().ToArray();
                piers.SelectedItem = "P2";
                Ui.Field<Button>(shown, "buttonDeleteSelectedPierLabels").PerformClick();
                shown.Close();
            } })
                Click("buttonShowExistingLabels");

            Assert.Equal(new[] { "P1", "P2", "P3", "P4" }, listed);
            // Deleting P2 clears W2's pier and removes P2 from the model's label list, while the
            // other walls keep their labels.
            Assert.Equal(new[] { "P1", "None", "P3", "P4" }, Piers());
            Assert.Equal(new[] { "P1", "P3", "P4" }, PierLabels());
        }

        [Fact]
        public void Delete_all_pier_labels_clears_every_wall_and_leaves_P1()
        {
            Connect(etabs);
            LabelWallsP1toP4();

            using (new Ui.DialogAnswerer("Yes") { Handle = shown =>
            {
                Ui.Field<Button>(shown, "buttonDeletePierLabels").PerformClick();
                shown.Close();
            } })
                Click("buttonShowExistingLabels");

            Assert.Equal(new[] { "None", "None", "None", "None" }, Piers());
            // Every wall ends at None, yet the model's label list still holds P1.
            Assert.Equal(new[] { "P1" }, PierLabels());
        }

        [Fact]
        public void Merge_assigns_the_chosen_label_to_the_selected_walls()
        {
            Connect(etabs);
            LabelWallsP1toP4();
            object[] offered = null;

            using (new Ui.DialogAnswerer("Yes") { Handle = merge =>
            {
                var piers = Ui.Field<ComboBox>(merge, "comboBoxPierLabels");
                offered = piers.Items.Cast<object>().ToArray();
                piers.SelectedItem = "P3";
                Ui.Field<Button>(merge, "buttonOK").PerformClick();
            } })
                Click("buttonMergeLabels");

            // The merge chooser offers None ahead of the existing labels; P3 then goes to all four
            // walls because all of them are still selected.
            Assert.Equal(new object[] { "None", "P1", "P2", "P3", "P4" }, offered);
            Assert.Equal(new[] { "P3", "P3", "P3", "P3" }, Piers());
        }

        [Fact]
        public void Removing_clears_the_labels_of_the_selected_walls_only()
        {
            Connect(etabs);
            LabelWallsP1toP4();
            // W4 is deselected only in the model. Refresh selection is clicked so the form picks
            // up the change before Remove runs.
            etabs.SapModel.AreaObj.SetSelected("W4", false);

            using (var answers = new Ui.DialogAnswerer("Yes"))
            {
                Click("buttonRefreshSelection");
                Click("buttonRemoveLabels");
                // Three walls lose their labels, one for each wall still selected, and W4 keeps
                // P4.
                Assert.Contains("Total labels removed: 3", answers.Messages.Last());
            }
            Assert.Equal(new[] { "None", "None", "None", "P4" }, Piers());
        }

        [Fact]
        public void More_walls_than_labels_asks_first_and_labels_only_as_many_walls()
        {
            Connect(etabs);
            Field<TextBox>("textBoxPrefix").Text = "P";
            Field<NumericUpDown>("numericUpDownCount").Value = 2;

            // With 4 walls and 2 labels the export asks first, and answering No leaves every wall
            // unlabelled.
            using (var answers = new Ui.DialogAnswerer("No"))
            {
                Click("buttonGenerateLabels");
                Click("buttonExportToETABS");
                Assert.StartsWith("You have 4 selected walls but only 2 labels.", answers.Messages.Last());
            }
            Assert.Equal(new[] { "None", "None", "None", "None" }, Piers());

            using (new Ui.DialogAnswerer("Yes"))
                Click("buttonExportToETABS");
            Assert.Equal(new[] { "P1", "P2", "None", "None" }, Piers());
        }

        [Fact]
        public void An_unsaved_model_is_not_connected_and_nothing_can_be_exported()
        {
            // A model with an empty filename ends the connect attempt as failed. That keeps export
            // disabled and makes generation from the selection refuse with a single message.
            Connect(new cOAPI(""));

            Assert.Equal("Status: Connection Failed", Field<Label>("labelETABSStatus").Text);
            Assert.False(Field<Button>("buttonExportToETABS").Enabled);
            using (var answers = new Ui.DialogAnswerer("Yes"))
            {
                Click("buttonGenerateFromSelection");
                Assert.Equal(new[] { "Please connect to ETABS first." }, answers.Messages);
            }
        }
    }
}
