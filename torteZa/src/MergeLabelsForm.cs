/*
 * Shows a fixed-size dialog with two drop-down lists, one of pier labels and one of spandrel
 * labels, each led by a "None" entry, and reports the user's picks through SelectedPierLabel and
 * SelectedSpandrelLabel. The caller passes both label lists to the constructor and reads the two
 * properties after the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace torteZa
{
    public class MergeLabelsForm : Form
    {
        private ComboBox comboBoxPierLabels;
        private ComboBox comboBoxSpandrelLabels;
        private Label labelPierInfo;
        private Label labelSpandrelInfo;
        private Button buttonOK;
        private Button buttonCancel;

        public string SelectedPierLabel { get; private set; }
        public string SelectedSpandrelLabel { get; private set; }

        public MergeLabelsForm(List<string> pierLabels, List<string> spandrelLabels)
        {
            // InitializeComponent must run first because PopulateLabels writes into the combo
            // boxes it creates.
            InitializeComponent();
            PopulateLabels(pierLabels, spandrelLabels);
        }

        private void InitializeComponent()
        {
            this.Text = "Merge/Combine Labels";
            this.Size = new Size(400, 250);
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // Pier Label Section
            var labelPier = new Label();
            labelPier.Text = "Pier Label:";
            labelPier.Location = new Point(20, 20);
            labelPier.Size = new Size(100, 20);
            this.Controls.Add(labelPier);

            comboBoxPierLabels = new ComboBox();
            comboBoxPierLabels.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPierLabels.Location = new Point(130, 18);
            comboBoxPierLabels.Size = new Size(230, 21);
            this.Controls.Add(comboBoxPierLabels);

            labelPierInfo = new Label();
            labelPierInfo.Location = new Point(130, 45);
            labelPierInfo.Size = new Size(230, 20);
            labelPierInfo.ForeColor = Color.Gray;
            this.Controls.Add(labelPierInfo);

            // Spandrel Label Section
            var labelSpandrel = new Label();
            labelSpandrel.Text = "Spandrel Label:";
            labelSpandrel.Location = new Point(20, 85);
            labelSpandrel.Size = new Size(100, 20);
            this.Controls.Add(labelSpandrel);

            comboBoxSpandrelLabels = new ComboBox();
            comboBoxSpandrelLabels.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSpandrelLabels.Location = new Point(130, 83);
            comboBoxSpandrelLabels.Size = new Size(230, 21);
            this.Controls.Add(comboBoxSpandrelLabels);

            labelSpandrelInfo = new Label();
            labelSpandrelInfo.Location = new Point(130, 110);
            labelSpandrelInfo.Size = new Size(230, 20);
            labelSpandrelInfo.ForeColor = Color.Gray;
            this.Controls.Add(labelSpandrelInfo);

            // Buttons
            buttonOK = new Button();
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(200, 150);
            buttonOK.Size = new Size(75, 30);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Click += ButtonOK_Click;
            this.Controls.Add(buttonOK);

            buttonCancel = new Button();
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new Point(285, 150);
            buttonCancel.Size = new Size(75, 30);
            buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(buttonCancel);

            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
        }

        private void PopulateLabels(List<string> pierLabels, List<string> spandrelLabels)
        {
            // Populate pier labels ComboBox
            comboBoxPierLabels.Items.Add("None");
            // A null or empty list leaves "None" as the only item.
            if (pierLabels != null && pierLabels.Count > 0)
            {
                foreach (string label in pierLabels)
                {
                    // Blank entries and the literal "None" are skipped so the sentinel appears
                    // once, at index 0; repeated labels are not removed.
                    if (!string.IsNullOrWhiteSpace(label) && label != "None")
                        comboBoxPierLabels.Items.Add(label);
                }
            }

            // Populate spandrel labels ComboBox
            comboBoxSpandrelLabels.Items.Add("None");
            if (spandrelLabels != null && spandrelLabels.Count > 0)
            {
                foreach (string label in spandrelLabels)
                {
                    if (!string.IsNullOrWhiteSpace(label) && label != "None")
                        comboBoxSpandrelLabels.Items.Add(label);
                }
            }

            // Select first item and update info
            if (comboBoxPierLabels.Items.Count > 0)
                comboBoxPierLabels.SelectedIndex = 0;
            // "None" is always added, so this check always passes and index 0 selects "None" by
            // default.
            if (comboBoxSpandrelLabels.Items.Count > 0)
                comboBoxSpandrelLabels.SelectedIndex = 0;

            UpdateInfoLabels();
        }

        private void UpdateInfoLabels()
        {
            // For example, pier labels {"P1","P2"} give three items, so pierCount is 2; with only
            // "None" present it is 0 and the "No pier labels found" text is shown.
            int pierCount = comboBoxPierLabels.Items.Count - 1; // Subtract 1 for "None"
            if (pierCount > 0)
                labelPierInfo.Text = string.Format("{0} unique pier label(s) found", pierCount);
            else
                labelPierInfo.Text = "No pier labels found";

            int spandrelCount = comboBoxSpandrelLabels.Items.Count - 1; // Subtract 1 for "None"
            if (spandrelCount > 0)
                labelSpandrelInfo.Text = string.Format("{0} unique spandrel label(s) found", spandrelCount);
            else
                labelSpandrelInfo.Text = "No spandrel labels found";
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Runs before the form closes with the OK result set on buttonOK; on Cancel both
            // properties stay null. "None" is the fallback if nothing is selected.
            SelectedPierLabel = comboBoxPierLabels.SelectedItem?.ToString() ?? "None";
            SelectedSpandrelLabel = comboBoxSpandrelLabels.SelectedItem?.ToString() ?? "None";
        }
    }
}
