/*
 * Lists the pier and spandrel labels returned by ETABSIntegration in two multi-select list boxes,
 * and lets the user delete either the selected labels or all of them. Deleting all is followed by
 * creating a default label, P1 or S1. LoadLabels is the one refresh path: each delete handler
 * checks for input, asks Yes/No confirmation, calls the integration object, reports the counts it
 * returns, and then calls LoadLabels again. Exceptions from the integration are caught and shown
 * in error message boxes instead of being passed on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace torteZa
{
    public class ShowLabelsForm : Form
    {
        /// <summary>
        /// Supplied by the constructor and used for every read and delete this form performs.
        /// </summary>
        private ETABSIntegration etabsIntegration;
        private ListBox listBoxPierLabels;
        private ListBox listBoxSpandrelLabels;
        private Button buttonDeletePierLabels;
        private Button buttonDeleteSpandrelLabels;
        private Button buttonDeleteSelectedPierLabels;
        private Button buttonDeleteSelectedSpandrelLabels;
        private Button buttonClose;

        public ShowLabelsForm(ETABSIntegration etabsIntegration)
        {
            this.etabsIntegration = etabsIntegration;
            // Controls must exist before LoadLabels fills the list boxes.
            InitializeComponent();
            LoadLabels();
        }

        private void InitializeComponent()
        {
            this.Text = "Existing Pier and Spandrel Labels";
            this.Size = new Size(600, 500);
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // Pier Labels Section
            var groupBoxPier = new GroupBox();
            groupBoxPier.Text = "Pier Labels";
            groupBoxPier.Location = new Point(10, 10);
            groupBoxPier.Size = new Size(280, 380);
            this.Controls.Add(groupBoxPier);

            listBoxPierLabels = new ListBox();
            listBoxPierLabels.Location = new Point(10, 20);
            listBoxPierLabels.Size = new Size(260, 250);
            listBoxPierLabels.SelectionMode = SelectionMode.MultiExtended;
            groupBoxPier.Controls.Add(listBoxPierLabels);

            buttonDeleteSelectedPierLabels = new Button();
            buttonDeleteSelectedPierLabels.Text = "Delete Selected";
            buttonDeleteSelectedPierLabels.Location = new Point(10, 280);
            buttonDeleteSelectedPierLabels.Size = new Size(260, 30);
            buttonDeleteSelectedPierLabels.Click += ButtonDeleteSelectedPierLabels_Click;
            groupBoxPier.Controls.Add(buttonDeleteSelectedPierLabels);

            buttonDeletePierLabels = new Button();
            buttonDeletePierLabels.Text = "Delete All and Create P1";
            buttonDeletePierLabels.Location = new Point(10, 320);
            buttonDeletePierLabels.Size = new Size(260, 35);
            buttonDeletePierLabels.Click += ButtonDeletePierLabels_Click;
            groupBoxPier.Controls.Add(buttonDeletePierLabels);

            // Spandrel Labels Section
            var groupBoxSpandrel = new GroupBox();
            groupBoxSpandrel.Text = "Spandrel Labels";
            groupBoxSpandrel.Location = new Point(300, 10);
            groupBoxSpandrel.Size = new Size(280, 380);
            this.Controls.Add(groupBoxSpandrel);

            listBoxSpandrelLabels = new ListBox();
            listBoxSpandrelLabels.Location = new Point(10, 20);
            listBoxSpandrelLabels.Size = new Size(260, 250);
            listBoxSpandrelLabels.SelectionMode = SelectionMode.MultiExtended;
            groupBoxSpandrel.Controls.Add(listBoxSpandrelLabels);

            buttonDeleteSelectedSpandrelLabels = new Button();
            buttonDeleteSelectedSpandrelLabels.Text = "Delete Selected";
            buttonDeleteSelectedSpandrelLabels.Location = new Point(10, 280);
            buttonDeleteSelectedSpandrelLabels.Size = new Size(260, 30);
            buttonDeleteSelectedSpandrelLabels.Click += ButtonDeleteSelectedSpandrelLabels_Click;
            groupBoxSpandrel.Controls.Add(buttonDeleteSelectedSpandrelLabels);

            buttonDeleteSpandrelLabels = new Button();
            buttonDeleteSpandrelLabels.Text = "Delete All and Create S1";
            buttonDeleteSpandrelLabels.Location = new Point(10, 320);
            buttonDeleteSpandrelLabels.Size = new Size(260, 35);
            buttonDeleteSpandrelLabels.Click += ButtonDeleteSpandrelLabels_Click;
            groupBoxSpandrel.Controls.Add(buttonDeleteSpandrelLabels);

            // Close button
            buttonClose = new Button();
            buttonClose.Text = "Close";
            buttonClose.Location = new Point(250, 400);
            buttonClose.Size = new Size(100, 35);
            buttonClose.Click += (s, e) => this.Close();
            this.Controls.Add(buttonClose);
        }

        /// <summary>
        /// Called from the constructor and after every successful delete. If GetAllLabels throws,
        /// the list boxes keep their previous contents and only an error box is shown.
        /// </summary>
        private void LoadLabels()
        {
            try
            {
                // GetAllLabels returns both label sets together as a tuple, deconstructed here.
                var (pierLabels, spandrelLabels) = etabsIntegration.GetAllLabels();

                // Populate pier labels
                listBoxPierLabels.Items.Clear();
                foreach (string label in pierLabels)
                {
                    listBoxPierLabels.Items.Add(label);
                }

                // Populate spandrel labels
                listBoxSpandrelLabels.Items.Clear();
                foreach (string label in spandrelLabels)
                {
                    listBoxSpandrelLabels.Items.Add(label);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading labels: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonDeletePierLabels_Click(object sender, EventArgs e)
        {
            // The check uses the list box contents from the last load, not a fresh query of the
            // model.
            if (listBoxPierLabels.Items.Count == 0)
            {
                MessageBox.Show("No pier labels to delete.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The count in the message also comes from the list box, so it matches what the user
            // sees.
            DialogResult result = MessageBox.Show(
                $"This will delete all {listBoxPierLabels.Items.Count} pier label(s) and create a default label 'P1'.\n\n" +
                "This action cannot be undone. Continue?",
                "Confirm Delete",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                try
                {
                    // Deletion runs before creation so the new P1 label is not removed by the
                    // delete-all call.
                    int deleted = etabsIntegration.DeleteAllPierLabels();
                    int created = etabsIntegration.CreateDefaultPierLabel("P1");

                    string message = $"Deleted {deleted} pier label(s).\n";
                    // A created count of zero drops the second line, leaving only the deleted
                    // count.
                    if (created > 0)
                    {
                        message += "Created default label 'P1'.";
                    }

                    MessageBox.Show(message, "Pier Labels Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Reloads only on success; after an exception the lists are not refreshed and
                    // may be out of date.
                    LoadLabels();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error deleting pier labels: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same flow as the pier handler, using the spandrel calls and the default label S1.
        /// </summary>
        private void ButtonDeleteSpandrelLabels_Click(object sender, EventArgs e)
        {
            if (listBoxSpandrelLabels.Items.Count == 0)
            {
                MessageBox.Show("No spandrel labels to delete.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DialogResult result = MessageBox.Show(
                $"This will delete all {listBoxSpandrelLabels.Items.Count} spandrel label(s) and create a default label 'S1'.\n\n" +
                "This action cannot be undone. Continue?",
                "Confirm Delete",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                try
                {
                    int deleted = etabsIntegration.DeleteAllSpandrelLabels();
                    int created = etabsIntegration.CreateDefaultSpandrelLabel("S1");

                    string message = $"Deleted {deleted} spandrel label(s).\n";
                    if (created > 0)
                    {
                        message += "Created default label 'S1'.";
                    }

                    MessageBox.Show(message, "Spandrel Labels Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    LoadLabels();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error deleting spandrel labels: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ButtonDeleteSelectedPierLabels_Click(object sender, EventArgs e)
        {
            if (listBoxPierLabels.SelectedItems.Count == 0)
            {
                MessageBox.Show("Please select one or more pier labels to delete.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Collect selected labels
            List<string> selectedLabels = new List<string>();
            // The selection is copied into a plain list, so the labels passed on do not depend on
            // the list box, which LoadLabels clears afterwards.
            foreach (string label in listBoxPierLabels.SelectedItems)
            {
                selectedLabels.Add(label);
            }

            // Every selected name is joined into the message, so a large selection makes a long
            // dialog.
            DialogResult result = MessageBox.Show(
                $"This will delete {selectedLabels.Count} selected pier label(s):\n\n" +
                string.Join(", ", selectedLabels) + "\n\n" +
                "This action cannot be undone. Continue?",
                "Confirm Delete",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                try
                {
                    int deleted = etabsIntegration.DeletePierLabels(selectedLabels);
                    string message = $"Deleted {deleted} of {selectedLabels.Count} selected pier label(s).";
                    // For example, 5 selected and 3 deleted gives "Deleted 3 of 5" plus "2
                    // label(s) could not be deleted".
                    if (deleted < selectedLabels.Count)
                    {
                        message += $"\n\n{selectedLabels.Count - deleted} label(s) could not be deleted.";
                    }

                    MessageBox.Show(message, "Pier Labels Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    LoadLabels();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error deleting pier labels: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same flow as the selected-pier handler, calling DeleteSpandrelLabels.
        /// </summary>
        private void ButtonDeleteSelectedSpandrelLabels_Click(object sender, EventArgs e)
        {
            if (listBoxSpandrelLabels.SelectedItems.Count == 0)
            {
                MessageBox.Show("Please select one or more spandrel labels to delete.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Collect selected labels
            List<string> selectedLabels = new List<string>();
            foreach (string label in listBoxSpandrelLabels.SelectedItems)
            {
                selectedLabels.Add(label);
            }

            DialogResult result = MessageBox.Show(
                $"This will delete {selectedLabels.Count} selected spandrel label(s):\n\n" +
                string.Join(", ", selectedLabels) + "\n\n" +
                "This action cannot be undone. Continue?",
                "Confirm Delete",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                try
                {
                    // The returned count is compared with the selection size to report any labels
                    // that were not deleted.
                    int deleted = etabsIntegration.DeleteSpandrelLabels(selectedLabels);
                    string message = $"Deleted {deleted} of {selectedLabels.Count} selected spandrel label(s).";
                    if (deleted < selectedLabels.Count)
                    {
                        message += $"\n\n{selectedLabels.Count - deleted} label(s) could not be deleted.";
                    }

                    MessageBox.Show(message, "Spandrel Labels Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    LoadLabels();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error deleting spandrel labels: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
