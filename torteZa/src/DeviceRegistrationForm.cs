/*
 * A dialog that shows the PC id given to SetPCId and asks for an email. Clicking Register with an
 * empty email only sets a status message. Otherwise the button is disabled while
 * RegisterDeviceAsync runs with the id, the machine name and the email. Success sets DialogResult
 * to OK and closes the form; failure writes the error to the status label. btnCancel ends the
 * dialog with DialogResult.Cancel and is also the CancelButton, so Escape cancels, while Enter
 * clicks Register as the AcceptButton.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace torteZa
{
    /// <summary>
    /// Registers this PC with the email the user gives. The form ends with OK only after
    /// DatabaseHelper.RegisterDeviceAsync succeeds; a refusal is shown on the form and the user may
    /// try again or cancel.
    /// </summary>
    public class DeviceRegistrationForm : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private string pcId = string.Empty;

        public DeviceRegistrationForm()
        {
            InitializeComponent();
        }

        public void SetPCId(string pcId)
        {
            // A null id is stored as empty, so both the label and the later registration call
            // receive a string.
            this.pcId = pcId ?? string.Empty;
            lblPCIdValue.Text = this.pcId;
        }

        private async void BtnRegister_Click(object sender, EventArgs e)
        {
            // Trimming makes an email made only of spaces count as empty.
            string email = txtEmail.Text.Trim();
            if (email.Length == 0)
            {
                ShowStatus("Please enter your email address.");
                txtEmail.Focus();
                return;
            }

            // The button stays disabled during the await, so a second click cannot start another
            // registration; it is enabled again before either outcome is handled.
            btnRegister.Enabled = false;
            ShowStatus("Registering device...");
            var result = await DatabaseHelper.RegisterDeviceAsync(pcId, Environment.MachineName, email);
            btnRegister.Enabled = true;

            if (result.Success)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                ShowStatus($"Registration failed: {result.ErrorMessage}");
            }
        }

        private void ShowStatus(string text)
        {
            lblStatus.Text = text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DevExpress.XtraEditors.LabelControl lblInfo;
        private DevExpress.XtraEditors.LabelControl lblPCId;
        private DevExpress.XtraEditors.LabelControl lblPCIdValue;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.SimpleButton btnRegister;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        private void InitializeComponent()
        {
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.lblPCId = new DevExpress.XtraEditors.LabelControl();
            this.lblPCIdValue = new DevExpress.XtraEditors.LabelControl();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.btnRegister = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblInfo.Appearance.Options.UseFont = true;
            this.lblInfo.Location = new System.Drawing.Point(20, 20);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(380, 15);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "This device is not registered. Register it to start your trial.";
            // 
            // lblPCId
            // 
            this.lblPCId.Location = new System.Drawing.Point(20, 54);
            this.lblPCId.Name = "lblPCId";
            this.lblPCId.Size = new System.Drawing.Size(33, 13);
            this.lblPCId.TabIndex = 1;
            this.lblPCId.Text = "PC ID:";
            // 
            // lblPCIdValue
            // 
            this.lblPCIdValue.Location = new System.Drawing.Point(100, 54);
            this.lblPCIdValue.Name = "lblPCIdValue";
            this.lblPCIdValue.Size = new System.Drawing.Size(300, 13);
            this.lblPCIdValue.TabIndex = 2;
            this.lblPCIdValue.Text = "-";
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(20, 84);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(31, 13);
            this.lblEmail.TabIndex = 3;
            this.lblEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(100, 81);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(300, 20);
            this.txtEmail.TabIndex = 4;
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.lblStatus.Appearance.Options.UseForeColor = true;
            this.lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblStatus.Location = new System.Drawing.Point(20, 114);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(380, 40);
            this.lblStatus.TabIndex = 5;
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(214, 164);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(90, 28);
            this.btnRegister.TabIndex = 6;
            this.btnRegister.Text = "Register";
            this.btnRegister.Click += new System.EventHandler(this.BtnRegister_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(310, 164);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // DeviceRegistrationForm
            // 
            this.AcceptButton = this.btnRegister;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 206);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblPCIdValue);
            this.Controls.Add(this.lblPCId);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceRegistrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Device Registration";
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
