namespace torteZa
{
    partial class LargeFilesRemoverForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.txtFolderPath = new System.Windows.Forms.TextBox();
            this.lblFolderPath = new System.Windows.Forms.Label();
            this.lblSizeThreshold = new System.Windows.Forms.Label();
            this.numSizeThreshold = new System.Windows.Forms.NumericUpDown();
            this.lblSizeUnit = new System.Windows.Forms.Label();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnFindDuplicates = new System.Windows.Forms.Button();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.colFilePath = new System.Windows.Forms.ColumnHeader();
            this.colFileSize = new System.Windows.Forms.ColumnHeader();
            this.contextMenuFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemOpenLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDeleteSelected = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.lblFileCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numSizeThreshold)).BeginInit();
            this.contextMenuFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBrowseFolder
            // 
            this.btnBrowseFolder.Location = new System.Drawing.Point(12, 35);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(100, 23);
            this.btnBrowseFolder.TabIndex = 0;
            this.btnBrowseFolder.Text = "Browse Folder";
            this.btnBrowseFolder.UseVisualStyleBackColor = true;
            this.btnBrowseFolder.Click += new System.EventHandler(this.btnBrowseFolder_Click);
            // 
            // txtFolderPath
            // 
            this.txtFolderPath.Location = new System.Drawing.Point(118, 37);
            this.txtFolderPath.Name = "txtFolderPath";
            this.txtFolderPath.ReadOnly = true;
            this.txtFolderPath.Size = new System.Drawing.Size(660, 20);
            this.txtFolderPath.TabIndex = 1;
            // 
            // lblFolderPath
            // 
            this.lblFolderPath.AutoSize = true;
            this.lblFolderPath.Location = new System.Drawing.Point(12, 9);
            this.lblFolderPath.Name = "lblFolderPath";
            this.lblFolderPath.Size = new System.Drawing.Size(64, 13);
            this.lblFolderPath.TabIndex = 2;
            this.lblFolderPath.Text = "Folder Path:";
            // 
            // lblSizeThreshold
            // 
            this.lblSizeThreshold.AutoSize = true;
            this.lblSizeThreshold.Location = new System.Drawing.Point(12, 70);
            this.lblSizeThreshold.Name = "lblSizeThreshold";
            this.lblSizeThreshold.Size = new System.Drawing.Size(136, 13);
            this.lblSizeThreshold.TabIndex = 3;
            this.lblSizeThreshold.Text = "Show files larger than (MB):";
            // 
            // numSizeThreshold
            // 
            this.numSizeThreshold.Location = new System.Drawing.Point(148, 68);
            this.numSizeThreshold.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numSizeThreshold.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSizeThreshold.Name = "numSizeThreshold";
            this.numSizeThreshold.Size = new System.Drawing.Size(120, 20);
            this.numSizeThreshold.TabIndex = 4;
            this.numSizeThreshold.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lblSizeUnit
            // 
            this.lblSizeUnit.AutoSize = true;
            this.lblSizeUnit.Location = new System.Drawing.Point(274, 70);
            this.lblSizeUnit.Name = "lblSizeUnit";
            this.lblSizeUnit.Size = new System.Drawing.Size(23, 13);
            this.lblSizeUnit.TabIndex = 5;
            this.lblSizeUnit.Text = "MB";
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(303, 66);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(100, 23);
            this.btnScan.TabIndex = 6;
            this.btnScan.Text = "Scan Files";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnFindDuplicates
            // 
            this.btnFindDuplicates.Location = new System.Drawing.Point(409, 66);
            this.btnFindDuplicates.Name = "btnFindDuplicates";
            this.btnFindDuplicates.Size = new System.Drawing.Size(120, 23);
            this.btnFindDuplicates.TabIndex = 13;
            this.btnFindDuplicates.Text = "Find Duplicates";
            this.btnFindDuplicates.UseVisualStyleBackColor = true;
            this.btnFindDuplicates.Click += new System.EventHandler(this.btnFindDuplicates_Click);
            // 
            // listViewFiles
            // 
            this.listViewFiles.CheckBoxes = true;
            this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFileName,
            this.colFilePath,
            this.colFileSize});
            this.listViewFiles.ContextMenuStrip = this.contextMenuFiles;
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.GridLines = true;
            this.listViewFiles.HideSelection = false;
            this.listViewFiles.Location = new System.Drawing.Point(12, 120);
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new System.Drawing.Size(766, 400);
            this.listViewFiles.TabIndex = 7;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            this.listViewFiles.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewFiles_ItemChecked);
            this.listViewFiles.DoubleClick += new System.EventHandler(this.listViewFiles_DoubleClick);
            // 
            // colFileName
            // 
            this.colFileName.Text = "File Name";
            this.colFileName.Width = 200;
            // 
            // colFilePath
            // 
            this.colFilePath.Text = "Full Path";
            this.colFilePath.Width = 400;
            // 
            // colFileSize
            // 
            this.colFileSize.Text = "Size";
            this.colFileSize.Width = 120;
            // 
            // contextMenuFiles
            // 
            this.contextMenuFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpenLocation});
            this.contextMenuFiles.Name = "contextMenuFiles";
            this.contextMenuFiles.Size = new System.Drawing.Size(174, 26);
            // 
            // menuItemOpenLocation
            // 
            this.menuItemOpenLocation.Name = "menuItemOpenLocation";
            this.menuItemOpenLocation.Size = new System.Drawing.Size(173, 22);
            this.menuItemOpenLocation.Text = "Open File Location";
            this.menuItemOpenLocation.Click += new System.EventHandler(this.menuItemOpenLocation_Click);
            // 
            // btnDeleteSelected
            // 
            this.btnDeleteSelected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(53)))), ((int)(((byte)(69)))));
            this.btnDeleteSelected.ForeColor = System.Drawing.Color.White;
            this.btnDeleteSelected.Location = new System.Drawing.Point(678, 526);
            this.btnDeleteSelected.Name = "btnDeleteSelected";
            this.btnDeleteSelected.Size = new System.Drawing.Size(100, 30);
            this.btnDeleteSelected.TabIndex = 8;
            this.btnDeleteSelected.Text = "Delete Selected";
            this.btnDeleteSelected.UseVisualStyleBackColor = false;
            this.btnDeleteSelected.Click += new System.EventHandler(this.btnDeleteSelected_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 533);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(38, 13);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.Text = "Ready";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 95);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(766, 19);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 10;
            this.progressBar.Visible = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(12, 97);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(70, 17);
            this.chkSelectAll.TabIndex = 11;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // lblFileCount
            // 
            this.lblFileCount.AutoSize = true;
            this.lblFileCount.Location = new System.Drawing.Point(500, 533);
            this.lblFileCount.Name = "lblFileCount";
            this.lblFileCount.Size = new System.Drawing.Size(0, 13);
            this.lblFileCount.TabIndex = 12;
            // 
            // LargeFilesRemoverForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 568);
            this.Controls.Add(this.lblFileCount);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnDeleteSelected);
            this.Controls.Add(this.listViewFiles);
            this.Controls.Add(this.btnFindDuplicates);
            this.Controls.Add(this.btnScan);
            this.Controls.Add(this.lblSizeUnit);
            this.Controls.Add(this.numSizeThreshold);
            this.Controls.Add(this.lblSizeThreshold);
            this.Controls.Add(this.lblFolderPath);
            this.Controls.Add(this.txtFolderPath);
            this.Controls.Add(this.btnBrowseFolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "LargeFilesRemoverForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Large File Deletion Tool";
            ((System.ComponentModel.ISupportInitialize)(this.numSizeThreshold)).EndInit();
            this.contextMenuFiles.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnBrowseFolder;
        private System.Windows.Forms.TextBox txtFolderPath;
        private System.Windows.Forms.Label lblFolderPath;
        private System.Windows.Forms.Label lblSizeThreshold;
        private System.Windows.Forms.NumericUpDown numSizeThreshold;
        private System.Windows.Forms.Label lblSizeUnit;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.ListView listViewFiles;
        private System.Windows.Forms.ColumnHeader colFileName;
        private System.Windows.Forms.ColumnHeader colFilePath;
        private System.Windows.Forms.ColumnHeader colFileSize;
        private System.Windows.Forms.Button btnDeleteSelected;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Label lblFileCount;
        private System.Windows.Forms.ContextMenuStrip contextMenuFiles;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpenLocation;
        private System.Windows.Forms.Button btnFindDuplicates;
    }
}
