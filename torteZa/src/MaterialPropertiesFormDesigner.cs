/*
 * Designer half of the form. It builds the source and destination group boxes, each with a
 * dropdown, Refresh and Connect buttons and a status label, plus the copy button, a read-only
 * results log and a hidden progress panel. It wires the Click and Resize events to handlers in the
 * other half. pnlProgress is never made visible in either half; progress is shown through
 * WaitFormService.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace torteZa
{
    public partial class MaterialPropertiesForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components is only disposed when disposing is true. Child controls are disposed by the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must run before any handler touches a control. btnCopy starts disabled and both status
        /// labels start blue and reading "Not Connected".
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.lblProgress = new System.Windows.Forms.Label();
            this.txtResults = new System.Windows.Forms.TextBox();
            this.groupBoxResults = new System.Windows.Forms.GroupBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.groupBoxCopy = new System.Windows.Forms.GroupBox();
            this.btnRefreshDestination = new System.Windows.Forms.Button();
            this.cmbDestinationModel = new System.Windows.Forms.ComboBox();
            this.lblDestinationModel = new System.Windows.Forms.Label();
            this.lblDestinationStatus = new System.Windows.Forms.Label();
            this.btnConnectDestination = new System.Windows.Forms.Button();
            this.groupBoxDestination = new System.Windows.Forms.GroupBox();
            this.btnRefreshSource = new System.Windows.Forms.Button();
            this.cmbSourceModel = new System.Windows.Forms.ComboBox();
            this.lblSourceModel = new System.Windows.Forms.Label();
            this.lblSourceStatus = new System.Windows.Forms.Label();
            this.btnConnectSource = new System.Windows.Forms.Button();
            this.groupBoxSource = new System.Windows.Forms.GroupBox();
            this.pnlProgress.SuspendLayout();
            this.groupBoxResults.SuspendLayout();
            this.groupBoxCopy.SuspendLayout();
            this.groupBoxDestination.SuspendLayout();
            this.groupBoxSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 73);
            this.progressBar.MarqueeAnimationSpeed = 30;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(398, 25);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 1;
            // 
            // pnlProgress
            // 
            this.pnlProgress.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlProgress.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.pnlProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProgress.Controls.Add(this.lblProgress);
            this.pnlProgress.Controls.Add(this.progressBar);
            this.pnlProgress.Location = new System.Drawing.Point(400, 171);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(400, 100);
            this.pnlProgress.TabIndex = 11;
            this.pnlProgress.Visible = false;
            // 
            // lblProgress
            // 
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProgress.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.ForeColor = System.Drawing.Color.White;
            this.lblProgress.Location = new System.Drawing.Point(0, 0);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Padding = new System.Windows.Forms.Padding(0, 15, 0, 10);
            this.lblProgress.Size = new System.Drawing.Size(398, 73);
            this.lblProgress.TabIndex = 0;
            this.lblProgress.Text = "Processing - Please Wait...";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtResults
            // 
            this.txtResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResults.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtResults.Location = new System.Drawing.Point(3, 16);
            this.txtResults.Multiline = true;
            this.txtResults.Name = "txtResults";
            this.txtResults.ReadOnly = true;
            this.txtResults.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtResults.Size = new System.Drawing.Size(955, 209);
            this.txtResults.TabIndex = 0;
            // 
            // groupBoxResults
            // 
            this.groupBoxResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxResults.Controls.Add(this.txtResults);
            this.groupBoxResults.Location = new System.Drawing.Point(12, 260);
            this.groupBoxResults.Name = "groupBoxResults";
            this.groupBoxResults.Size = new System.Drawing.Size(961, 228);
            this.groupBoxResults.TabIndex = 10;
            this.groupBoxResults.TabStop = false;
            this.groupBoxResults.Text = "Results";
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCopy.Enabled = false;
            this.btnCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopy.Location = new System.Drawing.Point(380, 20);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(200, 35);
            this.btnCopy.TabIndex = 0;
            this.btnCopy.Text = "Update/Add Material Properties";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // groupBoxCopy
            // 
            this.groupBoxCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCopy.Controls.Add(this.btnCopy);
            this.groupBoxCopy.Location = new System.Drawing.Point(12, 180);
            this.groupBoxCopy.Name = "groupBoxCopy";
            this.groupBoxCopy.Size = new System.Drawing.Size(961, 65);
            this.groupBoxCopy.TabIndex = 9;
            this.groupBoxCopy.TabStop = false;
            this.groupBoxCopy.Text = "Copy Operations";
            // 
            // btnRefreshDestination
            // 
            this.btnRefreshDestination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshDestination.Location = new System.Drawing.Point(649, 27);
            this.btnRefreshDestination.Name = "btnRefreshDestination";
            this.btnRefreshDestination.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshDestination.TabIndex = 4;
            this.btnRefreshDestination.Text = "Refresh";
            this.btnRefreshDestination.UseVisualStyleBackColor = true;
            this.btnRefreshDestination.Click += new System.EventHandler(this.btnRefreshDestination_Click);
            // 
            // cmbDestinationModel
            // 
            this.cmbDestinationModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDestinationModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDestinationModel.FormattingEnabled = true;
            this.cmbDestinationModel.Location = new System.Drawing.Point(155, 27);
            this.cmbDestinationModel.Name = "cmbDestinationModel";
            this.cmbDestinationModel.Size = new System.Drawing.Size(464, 21);
            this.cmbDestinationModel.TabIndex = 3;
            // 
            // lblDestinationModel
            // 
            this.lblDestinationModel.AutoSize = true;
            this.lblDestinationModel.Location = new System.Drawing.Point(15, 30);
            this.lblDestinationModel.Name = "lblDestinationModel";
            this.lblDestinationModel.Size = new System.Drawing.Size(128, 13);
            this.lblDestinationModel.TabIndex = 2;
            this.lblDestinationModel.Text = "Select Destination Model:";
            // 
            // lblDestinationStatus
            // 
            this.lblDestinationStatus.AutoSize = true;
            this.lblDestinationStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDestinationStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblDestinationStatus.Location = new System.Drawing.Point(15, 62);
            this.lblDestinationStatus.Name = "lblDestinationStatus";
            this.lblDestinationStatus.Size = new System.Drawing.Size(149, 15);
            this.lblDestinationStatus.TabIndex = 1;
            this.lblDestinationStatus.Text = "Status: Not Connected";
            // 
            // btnConnectDestination
            // 
            this.btnConnectDestination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnectDestination.Location = new System.Drawing.Point(730, 27);
            this.btnConnectDestination.Name = "btnConnectDestination";
            this.btnConnectDestination.Size = new System.Drawing.Size(200, 28);
            this.btnConnectDestination.TabIndex = 0;
            this.btnConnectDestination.Text = "Connect to Destination Model";
            this.btnConnectDestination.UseVisualStyleBackColor = true;
            this.btnConnectDestination.Click += new System.EventHandler(this.btnConnectDestination_Click);
            // 
            // groupBoxDestination
            // 
            this.groupBoxDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDestination.Controls.Add(this.btnRefreshDestination);
            this.groupBoxDestination.Controls.Add(this.cmbDestinationModel);
            this.groupBoxDestination.Controls.Add(this.lblDestinationModel);
            this.groupBoxDestination.Controls.Add(this.lblDestinationStatus);
            this.groupBoxDestination.Controls.Add(this.btnConnectDestination);
            this.groupBoxDestination.Location = new System.Drawing.Point(12, 93);
            this.groupBoxDestination.Name = "groupBoxDestination";
            this.groupBoxDestination.Size = new System.Drawing.Size(961, 95);
            this.groupBoxDestination.TabIndex = 7;
            this.groupBoxDestination.TabStop = false;
            this.groupBoxDestination.Text = "Destination ETABS Model (Copy To)";
            // 
            // btnRefreshSource
            // 
            this.btnRefreshSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshSource.Location = new System.Drawing.Point(649, 25);
            this.btnRefreshSource.Name = "btnRefreshSource";
            this.btnRefreshSource.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshSource.TabIndex = 4;
            this.btnRefreshSource.Text = "Refresh";
            this.btnRefreshSource.UseVisualStyleBackColor = true;
            this.btnRefreshSource.Click += new System.EventHandler(this.btnRefreshSource_Click);
            // 
            // cmbSourceModel
            // 
            this.cmbSourceModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSourceModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceModel.FormattingEnabled = true;
            this.cmbSourceModel.Location = new System.Drawing.Point(125, 27);
            this.cmbSourceModel.Name = "cmbSourceModel";
            this.cmbSourceModel.Size = new System.Drawing.Size(494, 21);
            this.cmbSourceModel.TabIndex = 3;
            // 
            // lblSourceModel
            // 
            this.lblSourceModel.AutoSize = true;
            this.lblSourceModel.Location = new System.Drawing.Point(15, 30);
            this.lblSourceModel.Name = "lblSourceModel";
            this.lblSourceModel.Size = new System.Drawing.Size(109, 13);
            this.lblSourceModel.TabIndex = 2;
            this.lblSourceModel.Text = "Select Source Model:";
            // 
            // lblSourceStatus
            // 
            this.lblSourceStatus.AutoSize = true;
            this.lblSourceStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSourceStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblSourceStatus.Location = new System.Drawing.Point(15, 62);
            this.lblSourceStatus.Name = "lblSourceStatus";
            this.lblSourceStatus.Size = new System.Drawing.Size(149, 15);
            this.lblSourceStatus.TabIndex = 1;
            this.lblSourceStatus.Text = "Status: Not Connected";
            // 
            // btnConnectSource
            // 
            this.btnConnectSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnectSource.Location = new System.Drawing.Point(730, 22);
            this.btnConnectSource.Name = "btnConnectSource";
            this.btnConnectSource.Size = new System.Drawing.Size(200, 28);
            this.btnConnectSource.TabIndex = 0;
            this.btnConnectSource.Text = "Connect to Source Model";
            this.btnConnectSource.UseVisualStyleBackColor = true;
            this.btnConnectSource.Click += new System.EventHandler(this.btnConnectSource_Click);
            // 
            // groupBoxSource
            // 
            this.groupBoxSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSource.Controls.Add(this.btnRefreshSource);
            this.groupBoxSource.Controls.Add(this.cmbSourceModel);
            this.groupBoxSource.Controls.Add(this.lblSourceModel);
            this.groupBoxSource.Controls.Add(this.lblSourceStatus);
            this.groupBoxSource.Controls.Add(this.btnConnectSource);
            this.groupBoxSource.Location = new System.Drawing.Point(12, 12);
            this.groupBoxSource.Name = "groupBoxSource";
            this.groupBoxSource.Size = new System.Drawing.Size(961, 95);
            this.groupBoxSource.TabIndex = 6;
            this.groupBoxSource.TabStop = false;
            this.groupBoxSource.Text = "Source ETABS Model (Copy From)";
            // 
            // MaterialPropertiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(985, 500);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.groupBoxResults);
            this.Controls.Add(this.groupBoxCopy);
            this.Controls.Add(this.groupBoxDestination);
            this.Controls.Add(this.groupBoxSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "MaterialPropertiesForm";
            this.Text = "Material Properties";
            this.Resize += new System.EventHandler(this.MaterialPropertiesForm_Resize);
            this.pnlProgress.ResumeLayout(false);
            this.groupBoxResults.ResumeLayout(false);
            this.groupBoxResults.PerformLayout();
            this.groupBoxCopy.ResumeLayout(false);
            this.groupBoxDestination.ResumeLayout(false);
            this.groupBoxDestination.PerformLayout();
            this.groupBoxSource.ResumeLayout(false);
            this.groupBoxSource.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These fields are the controls created in InitializeComponent. They stay null until the
        /// constructor has called it.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.TextBox txtResults;
        private System.Windows.Forms.GroupBox groupBoxResults;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.GroupBox groupBoxCopy;
        private System.Windows.Forms.Button btnRefreshDestination;
        private System.Windows.Forms.ComboBox cmbDestinationModel;
        private System.Windows.Forms.Label lblDestinationModel;
        private System.Windows.Forms.Label lblDestinationStatus;
        private System.Windows.Forms.Button btnConnectDestination;
        private System.Windows.Forms.GroupBox groupBoxDestination;
        private System.Windows.Forms.Button btnRefreshSource;
        private System.Windows.Forms.ComboBox cmbSourceModel;
        private System.Windows.Forms.Label lblSourceModel;
        private System.Windows.Forms.Label lblSourceStatus;
        private System.Windows.Forms.Button btnConnectSource;
        private System.Windows.Forms.GroupBox groupBoxSource;
    }
}
