using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace torteZa
{
    partial class UpdateNotificationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.lblLatestVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblCurrentVersion = new DevExpress.XtraEditors.LabelControl();
            this.memoReleaseNotes = new DevExpress.XtraEditors.MemoEdit();
            this.footerPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnSkip = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemindLater = new DevExpress.XtraEditors.SimpleButton();
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoReleaseNotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
            this.footerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel.Controls.Add(this.lblLatestVersion);
            this.headerPanel.Controls.Add(this.lblCurrentVersion);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(12, 12);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(370, 50);
            this.headerPanel.TabIndex = 0;
            // 
            // lblLatestVersion
            // 
            this.lblLatestVersion.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblLatestVersion.Appearance.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblLatestVersion.Appearance.Options.UseFont = true;
            this.lblLatestVersion.Appearance.Options.UseForeColor = true;
            this.lblLatestVersion.Location = new System.Drawing.Point(0, 27);
            this.lblLatestVersion.Name = "lblLatestVersion";
            this.lblLatestVersion.Size = new System.Drawing.Size(82, 15);
            this.lblLatestVersion.TabIndex = 1;
            this.lblLatestVersion.Text = "Latest Version:";
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblCurrentVersion.Appearance.Options.UseFont = true;
            this.lblCurrentVersion.Location = new System.Drawing.Point(0, 6);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size(85, 15);
            this.lblCurrentVersion.TabIndex = 0;
            this.lblCurrentVersion.Text = "Current Version:";
            // 
            // memoReleaseNotes
            // 
            this.memoReleaseNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoReleaseNotes.Location = new System.Drawing.Point(12, 62);
            this.memoReleaseNotes.Name = "memoReleaseNotes";
            this.memoReleaseNotes.Properties.AllowFocused = false;
            this.memoReleaseNotes.Properties.ReadOnly = true;
            this.memoReleaseNotes.Size = new System.Drawing.Size(370, 153);
            this.memoReleaseNotes.TabIndex = 1;
            this.memoReleaseNotes.TabStop = false;
            // 
            // footerPanel
            // 
            this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.footerPanel.Controls.Add(this.btnSkip);
            this.footerPanel.Controls.Add(this.btnRemindLater);
            this.footerPanel.Controls.Add(this.btnDownload);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Location = new System.Drawing.Point(12, 215);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(370, 38);
            this.footerPanel.TabIndex = 2;
            // 
            // btnSkip
            // 
            this.btnSkip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSkip.Location = new System.Drawing.Point(220, 6);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(65, 28);
            this.btnSkip.TabIndex = 2;
            this.btnSkip.Text = "Skip";
            this.btnSkip.Click += new System.EventHandler(this.BtnSkip_Click);
            // 
            // btnRemindLater
            // 
            this.btnRemindLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemindLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRemindLater.Location = new System.Drawing.Point(291, 6);
            this.btnRemindLater.Name = "btnRemindLater";
            this.btnRemindLater.Size = new System.Drawing.Size(65, 28);
            this.btnRemindLater.TabIndex = 1;
            this.btnRemindLater.Text = "Later";
            this.btnRemindLater.Click += new System.EventHandler(this.BtnRemindLater_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(0, 6);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(120, 28);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "Download";
            this.btnDownload.Click += new System.EventHandler(this.BtnDownload_Click);
            // 
            // UpdateNotificationForm
            // 
            this.AcceptButton = this.btnDownload;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnRemindLater;
            this.ClientSize = new System.Drawing.Size(394, 265);
            this.Controls.Add(this.memoReleaseNotes);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.headerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateNotificationForm";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update Available";
            this.Shown += new System.EventHandler(this.UpdateNotificationForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoReleaseNotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
            this.footerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl headerPanel;
        private DevExpress.XtraEditors.LabelControl lblCurrentVersion;
        private DevExpress.XtraEditors.LabelControl lblLatestVersion;
        private DevExpress.XtraEditors.MemoEdit memoReleaseNotes;
        private DevExpress.XtraEditors.PanelControl footerPanel;
        private DevExpress.XtraEditors.SimpleButton btnDownload;
        private DevExpress.XtraEditors.SimpleButton btnRemindLater;
        private DevExpress.XtraEditors.SimpleButton btnSkip;
    }
}
