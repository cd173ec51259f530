using System.Drawing;
using System.Windows.Forms;

namespace torteZa
{
    partial class ColumnRebarSchedulerForm
    {
        private void InitializeComponent()
        {
            groupBox5 = new GroupBox();
            dataGridView1 = new DataGridView();
            btnExportData = new Button();
            btnExtractRebar = new Button();
            txtLog = new TextBox();
            lblLog = new Label();
            groupBox2 = new GroupBox();
            dataGridView2 = new DataGridView();
            btnUpdateSchedule = new Button();
            btnExportToCAD = new Button();
            btnGenerateSelected = new Button();
            btnGenerateSchedule = new Button();
            groupBox3 = new GroupBox();
            cmbTieLegsMinor = new TextBox();
            lblTieLegsMinor = new Label();
            cmbTieLegsMajor = new TextBox();
            lblTieLegsMajor = new Label();
            cmbTieDiameter = new ComboBox();
            lblTieDiameter = new Label();
            cmbLongitudinalBars = new ComboBox();
            lblLongitudinalBars = new Label();
            groupBox1 = new GroupBox();
            btnRefreshInstances = new Button();
            cmbETABSInstances = new ComboBox();
            lblSelectModel = new Label();
            lblStatus = new Label();
            btnConnect = new Button();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView2).BeginInit();
            groupBox3.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox5 - Results Panel
            // 
            groupBox5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox5.Controls.Add(dataGridView1);
            groupBox5.Controls.Add(btnExportData);
            groupBox5.Controls.Add(btnExtractRebar);
            groupBox5.Controls.Add(txtLog);
            groupBox5.Controls.Add(lblLog);
            groupBox5.Location = new Point(12, 113);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(1024, 380);
            groupBox5.TabIndex = 6;
            groupBox5.TabStop = false;
            groupBox5.Text = "Concrete Column Design Summary - ACI 318-19";
            // 
            // dataGridView1
            // 
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Location = new Point(18, 145);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(994, 218);
            dataGridView1.TabIndex = 2;
            // 
            // btnExportData
            // 
            btnExportData.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnExportData.Enabled = false;
            btnExportData.Location = new Point(806, 19);
            btnExportData.Name = "btnExportData";
            btnExportData.Size = new Size(200, 28);
            btnExportData.TabIndex = 3;
            btnExportData.Text = "Export to CSV";
            btnExportData.UseVisualStyleBackColor = true;
            // 
            // btnExtractRebar
            // 
            btnExtractRebar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnExtractRebar.Location = new Point(594, 19);
            btnExtractRebar.Name = "btnExtractRebar";
            btnExtractRebar.Size = new Size(200, 28);
            btnExtractRebar.TabIndex = 1;
            btnExtractRebar.Text = "Extract Column Design Summary";
            btnExtractRebar.UseVisualStyleBackColor = true;
            // 
            // txtLog
            // 
            txtLog.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtLog.Location = new Point(18, 61);
            txtLog.Multiline = true;
            txtLog.Name = "txtLog";
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Vertical;
            txtLog.Size = new Size(994, 78);
            txtLog.TabIndex = 7;
            // 
            // lblLog
            // 
            lblLog.AutoSize = true;
            lblLog.Location = new Point(15, 45);
            lblLog.Name = "lblLog";
            lblLog.Size = new Size(28, 13);
            lblLog.TabIndex = 8;
            lblLog.Text = "Log:";
            // 
            // groupBox2 - Rebar Schedule Panel
            // 
            groupBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(dataGridView2);
            groupBox2.Controls.Add(btnUpdateSchedule);
            groupBox2.Controls.Add(btnExportToCAD);
            groupBox2.Controls.Add(btnGenerateSelected);
            groupBox2.Controls.Add(btnGenerateSchedule);
            groupBox2.Location = new Point(12, 499);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(1024, 350);
            groupBox2.TabIndex = 7;
            groupBox2.TabStop = false;
            groupBox2.Text = "Rebar Schedule - Grouped by Unique Element";
            // 
            // dataGridView2
            // 
            dataGridView2.AllowUserToAddRows = false;
            dataGridView2.AllowUserToDeleteRows = false;
            dataGridView2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView2.Location = new Point(18, 60);
            dataGridView2.Name = "dataGridView2";
            dataGridView2.ReadOnly = true;
            dataGridView2.Size = new Size(994, 280);
            dataGridView2.TabIndex = 1;
            // 
            // btnUpdateSchedule
            // 
            btnUpdateSchedule.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnUpdateSchedule.Enabled = false;
            btnUpdateSchedule.Location = new Point(189, 19);
            btnUpdateSchedule.Name = "btnUpdateSchedule";
            btnUpdateSchedule.Size = new Size(200, 28);
            btnUpdateSchedule.TabIndex = 4;
            btnUpdateSchedule.Text = "Update Schedule";
            btnUpdateSchedule.UseVisualStyleBackColor = true;
            // 
            // btnExportToCAD
            // 
            btnExportToCAD.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnExportToCAD.Enabled = false;
            btnExportToCAD.Location = new Point(807, 19);
            btnExportToCAD.Name = "btnExportToCAD";
            btnExportToCAD.Size = new Size(200, 28);
            btnExportToCAD.TabIndex = 3;
            btnExportToCAD.Text = "Export to CAD Drawing";
            btnExportToCAD.UseVisualStyleBackColor = true;
            // 
            // btnGenerateSelected
            // 
            btnGenerateSelected.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnGenerateSelected.Enabled = false;
            btnGenerateSelected.Location = new Point(395, 19);
            btnGenerateSelected.Name = "btnGenerateSelected";
            btnGenerateSelected.Size = new Size(200, 28);
            btnGenerateSelected.TabIndex = 2;
            btnGenerateSelected.Text = "Generate Selected Columns";
            btnGenerateSelected.UseVisualStyleBackColor = true;
            // 
            // btnGenerateSchedule
            // 
            btnGenerateSchedule.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnGenerateSchedule.Enabled = false;
            btnGenerateSchedule.Location = new Point(601, 19);
            btnGenerateSchedule.Name = "btnGenerateSchedule";
            btnGenerateSchedule.Size = new Size(200, 28);
            btnGenerateSchedule.TabIndex = 0;
            btnGenerateSchedule.Text = "Generate All Columns";
            btnGenerateSchedule.UseVisualStyleBackColor = true;
            // 
            // groupBox3 - Rebar Settings Panel
            // 
            groupBox3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox3.Controls.Add(cmbTieLegsMinor);
            groupBox3.Controls.Add(lblTieLegsMinor);
            groupBox3.Controls.Add(cmbTieLegsMajor);
            groupBox3.Controls.Add(lblTieLegsMajor);
            groupBox3.Controls.Add(cmbTieDiameter);
            groupBox3.Controls.Add(lblTieDiameter);
            groupBox3.Controls.Add(cmbLongitudinalBars);
            groupBox3.Controls.Add(lblLongitudinalBars);
            groupBox3.Location = new Point(12, 855);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(1024, 80);
            groupBox3.TabIndex = 8;
            groupBox3.TabStop = false;
            groupBox3.Text = "Rebar Schedule Settings";
            // 
            // cmbTieLegsMinor
            // 
            cmbTieLegsMinor.Location = new Point(360, 41);
            cmbTieLegsMinor.Name = "cmbTieLegsMinor";
            cmbTieLegsMinor.Size = new Size(60, 20);
            cmbTieLegsMinor.TabIndex = 7;
            cmbTieLegsMinor.Text = "2";
            // 
            // lblTieLegsMinor
            // 
            lblTieLegsMinor.AutoSize = true;
            lblTieLegsMinor.Location = new Point(360, 25);
            lblTieLegsMinor.Name = "lblTieLegsMinor";
            lblTieLegsMinor.Size = new Size(86, 13);
            lblTieLegsMinor.TabIndex = 6;
            lblTieLegsMinor.Text = "Tie Legs (Minor):";
            // 
            // cmbTieLegsMajor
            // 
            cmbTieLegsMajor.Location = new Point(245, 41);
            cmbTieLegsMajor.Name = "cmbTieLegsMajor";
            cmbTieLegsMajor.Size = new Size(60, 20);
            cmbTieLegsMajor.TabIndex = 5;
            cmbTieLegsMajor.Text = "2";
            // 
            // lblTieLegsMajor
            // 
            lblTieLegsMajor.AutoSize = true;
            lblTieLegsMajor.Location = new Point(245, 25);
            lblTieLegsMajor.Name = "lblTieLegsMajor";
            lblTieLegsMajor.Size = new Size(86, 13);
            lblTieLegsMajor.TabIndex = 4;
            lblTieLegsMajor.Text = "Tie Legs (Major):";
            // 
            // cmbTieDiameter
            // 
            cmbTieDiameter.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTieDiameter.FormattingEnabled = true;
            cmbTieDiameter.Items.AddRange(new object[] { "8", "10", "12", "16", "20", "25", "32", "36" });
            cmbTieDiameter.Location = new Point(130, 41);
            cmbTieDiameter.Name = "cmbTieDiameter";
            cmbTieDiameter.Size = new Size(100, 21);
            cmbTieDiameter.TabIndex = 3;
            // 
            // lblTieDiameter
            // 
            lblTieDiameter.AutoSize = true;
            lblTieDiameter.Location = new Point(130, 25);
            lblTieDiameter.Name = "lblTieDiameter";
            lblTieDiameter.Size = new Size(75, 13);
            lblTieDiameter.TabIndex = 2;
            lblTieDiameter.Text = "Tie Diameters:";
            // 
            // cmbLongitudinalBars
            // 
            cmbLongitudinalBars.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLongitudinalBars.FormattingEnabled = true;
            cmbLongitudinalBars.Items.AddRange(new object[] { "8", "10", "12", "16", "20", "25", "32", "36" });
            cmbLongitudinalBars.Location = new Point(15, 41);
            cmbLongitudinalBars.Name = "cmbLongitudinalBars";
            cmbLongitudinalBars.Size = new Size(100, 21);
            cmbLongitudinalBars.TabIndex = 1;
            // 
            // lblLongitudinalBars
            // 
            lblLongitudinalBars.AutoSize = true;
            lblLongitudinalBars.Location = new Point(15, 25);
            lblLongitudinalBars.Name = "lblLongitudinalBars";
            lblLongitudinalBars.Size = new Size(108, 13);
            lblLongitudinalBars.TabIndex = 0;
            lblLongitudinalBars.Text = "Longitudinal Bars (Ø):";
            // 
            // groupBox1 - ETABS Connection Panel
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(btnRefreshInstances);
            groupBox1.Controls.Add(cmbETABSInstances);
            groupBox1.Controls.Add(lblSelectModel);
            groupBox1.Controls.Add(lblStatus);
            groupBox1.Controls.Add(btnConnect);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(1024, 95);
            groupBox1.TabIndex = 5;
            groupBox1.TabStop = false;
            groupBox1.Text = "ETABS Connection";
            // 
            // btnRefreshInstances
            // 
            btnRefreshInstances.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRefreshInstances.Location = new Point(714, 26);
            btnRefreshInstances.Name = "btnRefreshInstances";
            btnRefreshInstances.Size = new Size(80, 23);
            btnRefreshInstances.TabIndex = 5;
            btnRefreshInstances.Text = "Refresh";
            btnRefreshInstances.UseVisualStyleBackColor = true;
            // 
            // cmbETABSInstances
            // 
            cmbETABSInstances.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbETABSInstances.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbETABSInstances.FormattingEnabled = true;
            cmbETABSInstances.Location = new Point(125, 27);
            cmbETABSInstances.Name = "cmbETABSInstances";
            cmbETABSInstances.Size = new Size(400, 21);
            cmbETABSInstances.TabIndex = 4;
            // 
            // lblSelectModel
            // 
            lblSelectModel.AutoSize = true;
            lblSelectModel.Location = new Point(15, 30);
            lblSelectModel.Name = "lblSelectModel";
            lblSelectModel.Size = new Size(110, 13);
            lblSelectModel.TabIndex = 3;
            lblSelectModel.Text = "Select ETABS Model:";
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblStatus.ForeColor = Color.Blue;
            lblStatus.Location = new Point(15, 62);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(149, 15);
            lblStatus.TabIndex = 2;
            lblStatus.Text = "Status: Not Connected";
            // 
            // btnConnect
            // 
            btnConnect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnConnect.Location = new Point(806, 24);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new Size(200, 28);
            btnConnect.TabIndex = 0;
            btnConnect.Text = "Connect to ETABS";
            btnConnect.UseVisualStyleBackColor = true;
            // 
            // ColumnRebarSchedulerForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1048, 961);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox5);
            Controls.Add(groupBox1);
            MinimumSize = new Size(1064, 1000);
            Name = "ColumnRebarSchedulerForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Column Rebar Scheduler";
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView2).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
