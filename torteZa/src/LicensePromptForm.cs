/*
 * A fixed-size dialog whose caption, title and message are set by SetContent after construction.
 * Close carries DialogResult.OK and also answers Enter and Escape, so ShowDialog returns OK
 * however the user leaves.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace torteZa
{
    /// <summary>
    /// Shows a licence message in a read-only memo, so the user can select and copy the device
    /// details for support; Copy puts the whole message on the clipboard.
    /// </summary>
    public class LicensePromptForm : XtraForm
    {
        private System.ComponentModel.IContainer components = null;

        public LicensePromptForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this after the constructor, because the label and memo exist only once
        /// InitializeComponent has run. The title goes to both the window caption and the bold red
        /// label.
        /// </summary>
        public void SetContent(string title, string message)
        {
            this.Text = title;
            lblTitle.Text = title;
            memoMessage.Text = message;
        }

        private void BtnCopy_Click(object sender, EventArgs e)
        {
            // Copies the memo's whole text, not only the part the user has selected.
            Clipboard.SetText(memoMessage.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.MemoEdit memoMessage;
        private DevExpress.XtraEditors.SimpleButton btnCopy;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        private void InitializeComponent()
        {
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.memoMessage = new DevExpress.XtraEditors.MemoEdit();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.memoMessage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(420, 20);
            this.lblTitle.TabIndex = 0;
            // 
            // memoMessage
            // 
            this.memoMessage.Location = new System.Drawing.Point(12, 40);
            this.memoMessage.Name = "memoMessage";
            this.memoMessage.Properties.ReadOnly = true;
            this.memoMessage.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.memoMessage.Size = new System.Drawing.Size(420, 300);
            this.memoMessage.TabIndex = 1;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(246, 350);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(90, 28);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "Copy";
            this.btnCopy.Click += new System.EventHandler(this.BtnCopy_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(342, 350);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            // 
            // LicensePromptForm
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(444, 390);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.memoMessage);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicensePromptForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.memoMessage.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
