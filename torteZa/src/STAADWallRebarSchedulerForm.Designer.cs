namespace torteZa
{
    partial class STAADWallRebarSchedulerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTh = new System.Windows.Forms.Label();
            this.lblCovBot = new System.Windows.Forms.Label();
            this.lblCovTop = new System.Windows.Forms.Label();
            this.lblFc = new System.Windows.Forms.Label();
            this.lblFy = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnExtract = new System.Windows.Forms.Button();
            this.btnBrowseAnl = new System.Windows.Forms.Button();
            this.txtAnlPath = new System.Windows.Forms.TextBox();
            this.lblAnlPath = new System.Windows.Forms.Label();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblTh);
            this.pnlTop.Controls.Add(this.lblCovBot);
            this.pnlTop.Controls.Add(this.lblCovTop);
            this.pnlTop.Controls.Add(this.lblFc);
            this.pnlTop.Controls.Add(this.lblFy);
            this.pnlTop.Controls.Add(this.btnClear);
            this.pnlTop.Controls.Add(this.btnExport);
            this.pnlTop.Controls.Add(this.btnExtract);
            this.pnlTop.Controls.Add(this.btnBrowseAnl);
            this.pnlTop.Controls.Add(this.txtAnlPath);
            this.pnlTop.Controls.Add(this.lblAnlPath);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(8);
            this.pnlTop.Size = new System.Drawing.Size(1180, 120);
            this.pnlTop.TabIndex = 0;
            // 
            // lblTh
            // 
            this.lblTh.AutoSize = true;
            this.lblTh.Location = new System.Drawing.Point(790, 70);
            this.lblTh.Name = "lblTh";
            this.lblTh.Size = new System.Drawing.Size(90, 13);
            this.lblTh.TabIndex = 10;
            this.lblTh.Text = "Thickness (mm): -";
            // 
            // lblCovBot
            // 
            this.lblCovBot.AutoSize = true;
            this.lblCovBot.Location = new System.Drawing.Point(560, 70);
            this.lblCovBot.Name = "lblCovBot";
            this.lblCovBot.Size = new System.Drawing.Size(105, 13);
            this.lblCovBot.TabIndex = 9;
            this.lblCovBot.Text = "Cover Bottom (mm): -";
            // 
            // lblCovTop
            // 
            this.lblCovTop.AutoSize = true;
            this.lblCovTop.Location = new System.Drawing.Point(360, 70);
            this.lblCovTop.Name = "lblCovTop";
            this.lblCovTop.Size = new System.Drawing.Size(91, 13);
            this.lblCovTop.TabIndex = 8;
            this.lblCovTop.Text = "Cover Top (mm): -";
            // 
            // lblFc
            // 
            this.lblFc.AutoSize = true;
            this.lblFc.Location = new System.Drawing.Point(180, 70);
            this.lblFc.Name = "lblFc";
            this.lblFc.Size = new System.Drawing.Size(58, 13);
            this.lblFc.TabIndex = 7;
            this.lblFc.Text = "f'c (MPa): -";
            // 
            // lblFy
            // 
            this.lblFy.AutoSize = true;
            this.lblFy.Location = new System.Drawing.Point(12, 70);
            this.lblFy.Name = "lblFy";
            this.lblFy.Size = new System.Drawing.Size(58, 13);
            this.lblFy.TabIndex = 6;
            this.lblFy.Text = "Fy (MPa): -";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(1055, 5);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(95, 28);
            this.btnClear.TabIndex = 5;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(944, 6);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(105, 28);
            this.btnExport.TabIndex = 4;
            this.btnExport.Text = "Export (.xlsx)";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnExtract
            // 
            this.btnExtract.Location = new System.Drawing.Point(811, 6);
            this.btnExtract.Name = "btnExtract";
            this.btnExtract.Size = new System.Drawing.Size(127, 28);
            this.btnExtract.TabIndex = 3;
            this.btnExtract.Text = "Extract Selection";
            this.btnExtract.UseVisualStyleBackColor = true;
            this.btnExtract.Click += new System.EventHandler(this.btnExtract_Click);
            // 
            // btnBrowseAnl
            // 
            this.btnBrowseAnl.Location = new System.Drawing.Point(671, 6);
            this.btnBrowseAnl.Name = "btnBrowseAnl";
            this.btnBrowseAnl.Size = new System.Drawing.Size(130, 28);
            this.btnBrowseAnl.TabIndex = 2;
            this.btnBrowseAnl.Text = "Browse .ANL";
            this.btnBrowseAnl.UseVisualStyleBackColor = true;
            this.btnBrowseAnl.Click += new System.EventHandler(this.btnBrowseAnl_Click);
            // 
            // txtAnlPath
            // 
            this.txtAnlPath.Location = new System.Drawing.Point(80, 10);
            this.txtAnlPath.Name = "txtAnlPath";
            this.txtAnlPath.ReadOnly = true;
            this.txtAnlPath.Size = new System.Drawing.Size(585, 20);
            this.txtAnlPath.TabIndex = 1;
            // 
            // lblAnlPath
            // 
            this.lblAnlPath.AutoSize = true;
            this.lblAnlPath.Location = new System.Drawing.Point(12, 14);
            this.lblAnlPath.Name = "lblAnlPath";
            this.lblAnlPath.Size = new System.Drawing.Size(56, 13);
            this.lblAnlPath.TabIndex = 0;
            this.lblAnlPath.Text = "ANL Path:";
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.Location = new System.Drawing.Point(0, 120);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(1180, 520);
            this.dgv.TabIndex = 1;
            // 
            // STAADWallRebarSchedulerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1180, 640);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.pnlTop);
            this.MinimumSize = new System.Drawing.Size(1180, 640);
            this.Name = "STAADWallRebarSchedulerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "STAAD Plate/Shearwall Rebar Scheduler";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblTh;
        private System.Windows.Forms.Label lblCovBot;
        private System.Windows.Forms.Label lblCovTop;
        private System.Windows.Forms.Label lblFc;
        private System.Windows.Forms.Label lblFy;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnExtract;
        private System.Windows.Forms.Button btnBrowseAnl;
        private System.Windows.Forms.TextBox txtAnlPath;
        private System.Windows.Forms.Label lblAnlPath;
        private System.Windows.Forms.DataGridView dgv;
    }
}
