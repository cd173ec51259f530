/*
 * Shows one registered device's details in a fixed, centered dialog of caption and value label
 * pairs. The constructor builds every control through InitializeComponent, so the value labels
 * exist before SetDeviceInfo fills them; until then each shows "-". SetDeviceInfo writes every
 * field, using placeholders for a null device or missing values, and then FormatLicenseStatus
 * colors the status label from its status string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace torteZa
{
    public class DeviceInfoForm : XtraForm
    {
        private System.ComponentModel.IContainer components = null;

        public DeviceInfoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null device, which GetCurrentUserDeviceAsync returns both for a missing row and for an
        /// error, shows "Not Registered" with dash and N/A placeholders.
        /// </summary>
        public void SetDeviceInfo(RegisteredDeviceInfo device)
        {
            if (device == null)
            {
                lblPCNumberValue.Text = "Not Registered";
                lblPCIdValue.Text = "-";
                lblPCNameValue.Text = "-";
                lblEmailValue.Text = "-";
                lblLicenseStatusValue.Text = "Not Registered";
                lblDaysRemainingValue.Text = "-";
                lblRegistrationDateValue.Text = "N/A";
                lblExpirationDateValue.Text = "N/A";
                lblLastAccessValue.Text = "N/A";
                FormatLicenseStatus("Not Registered", 0);
            }
            else
            {
                lblPCNumberValue.Text = $"#{device.PCNumber}";
                lblPCIdValue.Text = device.PCId;
                lblPCNameValue.Text = device.PCName ?? "Unknown";
                lblEmailValue.Text = string.IsNullOrEmpty(device.Email) ? "Not provided" : device.Email;
                lblLicenseStatusValue.Text = device.LicenseStatus;
                // Printed as is, so an expired license can show a negative count such as -3.
                lblDaysRemainingValue.Text = device.DaysRemaining.ToString();
                // DateTime.MinValue is the no-date marker set by the database lookup, so it shows
                // as N/A instead of a year-one timestamp.
                lblRegistrationDateValue.Text = device.RegistrationDate != DateTime.MinValue 
                    ? device.RegistrationDate.ToString("yyyy-MM-dd HH:mm:ss") : "N/A";
                lblExpirationDateValue.Text = device.ExpirationDate.HasValue 
                    ? device.ExpirationDate.Value.ToString("yyyy-MM-dd HH:mm:ss") : "N/A";
                lblLastAccessValue.Text = device.LastAccess.HasValue 
                    ? device.LastAccess.Value.ToString("yyyy-MM-dd HH:mm:ss") : "Never";
                
                FormatLicenseStatus(device.LicenseStatus, device.DaysRemaining);
            }
        }

        /// <summary>
        /// Compares status strings exactly and case-sensitively. ACTIVE or VALID turn the label
        /// green, EXPIRED red and PAUSED orange. Anything else, including "Not Registered" and
        /// "INACTIVE", gets the normal text color. Each branch sets the Use flags so these
        /// Appearance values replace the label's defaults, and builds a new Font from the label's
        /// current font.
        /// </summary>
        private void FormatLicenseStatus(string status, int daysRemaining)
        {
            if (status == "ACTIVE" || status == "VALID")
            {
                lblLicenseStatusValue.Appearance.ForeColor = Color.Green;
                lblLicenseStatusValue.Appearance.Options.UseForeColor = true;
                lblLicenseStatusValue.Appearance.Font = new Font(lblLicenseStatusValue.Font, FontStyle.Bold);
                lblLicenseStatusValue.Appearance.Options.UseFont = true;
            }
            else if (status == "EXPIRED")
            {
                lblLicenseStatusValue.Appearance.ForeColor = Color.Red;
                lblLicenseStatusValue.Appearance.Options.UseForeColor = true;
                lblLicenseStatusValue.Appearance.Font = new Font(lblLicenseStatusValue.Font, FontStyle.Bold);
                lblLicenseStatusValue.Appearance.Options.UseFont = true;
            }
            else if (status == "PAUSED")
            {
                lblLicenseStatusValue.Appearance.ForeColor = Color.Orange;
                lblLicenseStatusValue.Appearance.Options.UseForeColor = true;
                lblLicenseStatusValue.Appearance.Font = new Font(lblLicenseStatusValue.Font, FontStyle.Bold);
                lblLicenseStatusValue.Appearance.Options.UseFont = true;
            }
            else
            {
                lblLicenseStatusValue.Appearance.ForeColor = SystemColors.ControlText;
                lblLicenseStatusValue.Appearance.Options.UseForeColor = true;
                lblLicenseStatusValue.Appearance.Font = new Font(lblLicenseStatusValue.Font, FontStyle.Regular);
                lblLicenseStatusValue.Appearance.Options.UseFont = true;
            }
        }

        /// <summary>
        /// Disposes the components container when it exists, then lets the base form release its
        /// controls.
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
        /// Frame that holds all the label pairs, docked to fill the form inside its 12-pixel
        /// padding.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupControl1;
        /// <summary>
        /// Each caption label pairs with a ...Value label that SetDeviceInfo rewrites; the captions
        /// keep the text set in InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblPCNumber;
        private DevExpress.XtraEditors.LabelControl lblPCNumberValue;
        private DevExpress.XtraEditors.LabelControl lblPCId;
        private DevExpress.XtraEditors.LabelControl lblPCIdValue;
        private DevExpress.XtraEditors.LabelControl lblPCName;
        private DevExpress.XtraEditors.LabelControl lblPCNameValue;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.LabelControl lblEmailValue;
        private DevExpress.XtraEditors.LabelControl lblLicenseStatus;
        private DevExpress.XtraEditors.LabelControl lblLicenseStatusValue;
        private DevExpress.XtraEditors.LabelControl lblDaysRemaining;
        private DevExpress.XtraEditors.LabelControl lblDaysRemainingValue;
        private DevExpress.XtraEditors.LabelControl lblRegistrationDate;
        private DevExpress.XtraEditors.LabelControl lblRegistrationDateValue;
        private DevExpress.XtraEditors.LabelControl lblExpirationDate;
        private DevExpress.XtraEditors.LabelControl lblExpirationDateValue;
        private DevExpress.XtraEditors.LabelControl lblLastAccess;
        private DevExpress.XtraEditors.LabelControl lblLastAccessValue;

        /// <summary>
        /// Creates and places every control between BeginInit/SuspendLayout and
        /// EndInit/ResumeLayout, so layout runs once at the end. Captions sit at x 20 and values at
        /// x 130, with rows 21 pixels apart (33, 54, 75, 96). An extra gap comes before the bold
        /// License Status row at 124.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.lblPCNumber = new DevExpress.XtraEditors.LabelControl();
            this.lblPCId = new DevExpress.XtraEditors.LabelControl();
            this.lblPCName = new DevExpress.XtraEditors.LabelControl();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.lblLicenseStatus = new DevExpress.XtraEditors.LabelControl();
            this.lblDaysRemaining = new DevExpress.XtraEditors.LabelControl();
            this.lblRegistrationDate = new DevExpress.XtraEditors.LabelControl();
            this.lblExpirationDate = new DevExpress.XtraEditors.LabelControl();
            this.lblLastAccess = new DevExpress.XtraEditors.LabelControl();
            this.lblPCNumberValue = new DevExpress.XtraEditors.LabelControl();
            this.lblPCIdValue = new DevExpress.XtraEditors.LabelControl();
            this.lblPCNameValue = new DevExpress.XtraEditors.LabelControl();
            this.lblEmailValue = new DevExpress.XtraEditors.LabelControl();
            this.lblLicenseStatusValue = new DevExpress.XtraEditors.LabelControl();
            this.lblDaysRemainingValue = new DevExpress.XtraEditors.LabelControl();
            this.lblRegistrationDateValue = new DevExpress.XtraEditors.LabelControl();
            this.lblExpirationDateValue = new DevExpress.XtraEditors.LabelControl();
            this.lblLastAccessValue = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.lblLastAccessValue);
            this.groupControl1.Controls.Add(this.lblLastAccess);
            this.groupControl1.Controls.Add(this.lblExpirationDateValue);
            this.groupControl1.Controls.Add(this.lblExpirationDate);
            this.groupControl1.Controls.Add(this.lblRegistrationDateValue);
            this.groupControl1.Controls.Add(this.lblRegistrationDate);
            this.groupControl1.Controls.Add(this.lblDaysRemainingValue);
            this.groupControl1.Controls.Add(this.lblDaysRemaining);
            this.groupControl1.Controls.Add(this.lblLicenseStatusValue);
            this.groupControl1.Controls.Add(this.lblLicenseStatus);
            this.groupControl1.Controls.Add(this.lblEmailValue);
            this.groupControl1.Controls.Add(this.lblEmail);
            this.groupControl1.Controls.Add(this.lblPCNameValue);
            this.groupControl1.Controls.Add(this.lblPCName);
            this.groupControl1.Controls.Add(this.lblPCIdValue);
            this.groupControl1.Controls.Add(this.lblPCId);
            this.groupControl1.Controls.Add(this.lblPCNumberValue);
            this.groupControl1.Controls.Add(this.lblPCNumber);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(341, 235);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Device Information";
            // 
            // lblPCNumber
            // 
            this.lblPCNumber.Location = new System.Drawing.Point(20, 33);
            this.lblPCNumber.Name = "lblPCNumber";
            this.lblPCNumber.Size = new System.Drawing.Size(61, 13);
            this.lblPCNumber.TabIndex = 0;
            this.lblPCNumber.Text = "PC Number:";
            // 
            // lblPCId
            // 
            this.lblPCId.Location = new System.Drawing.Point(20, 54);
            this.lblPCId.Name = "lblPCId";
            this.lblPCId.Size = new System.Drawing.Size(33, 13);
            this.lblPCId.TabIndex = 2;
            this.lblPCId.Text = "PC ID:";
            // 
            // lblPCName
            // 
            this.lblPCName.Location = new System.Drawing.Point(20, 75);
            this.lblPCName.Name = "lblPCName";
            this.lblPCName.Size = new System.Drawing.Size(52, 13);
            this.lblPCName.TabIndex = 4;
            this.lblPCName.Text = "PC Name:";
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(20, 96);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(31, 13);
            this.lblEmail.TabIndex = 6;
            this.lblEmail.Text = "Email:";
            // 
            // lblLicenseStatus
            // 
            this.lblLicenseStatus.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblLicenseStatus.Appearance.Options.UseFont = true;
            this.lblLicenseStatus.Location = new System.Drawing.Point(20, 124);
            this.lblLicenseStatus.Name = "lblLicenseStatus";
            this.lblLicenseStatus.Size = new System.Drawing.Size(84, 13);
            this.lblLicenseStatus.TabIndex = 8;
            this.lblLicenseStatus.Text = "License Status:";
            // 
            // lblDaysRemaining
            // 
            this.lblDaysRemaining.Location = new System.Drawing.Point(20, 145);
            this.lblDaysRemaining.Name = "lblDaysRemaining";
            this.lblDaysRemaining.Size = new System.Drawing.Size(84, 13);
            this.lblDaysRemaining.TabIndex = 10;
            this.lblDaysRemaining.Text = "Days Remaining:";
            // 
            // lblRegistrationDate
            // 
            this.lblRegistrationDate.Location = new System.Drawing.Point(20, 166);
            this.lblRegistrationDate.Name = "lblRegistrationDate";
            this.lblRegistrationDate.Size = new System.Drawing.Size(88, 13);
            this.lblRegistrationDate.TabIndex = 12;
            this.lblRegistrationDate.Text = "Registration Date:";
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.Location = new System.Drawing.Point(20, 187);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Size = new System.Drawing.Size(79, 13);
            this.lblExpirationDate.TabIndex = 14;
            this.lblExpirationDate.Text = "Expiration Date:";
            // 
            // lblLastAccess
            // 
            this.lblLastAccess.Location = new System.Drawing.Point(20, 208);
            this.lblLastAccess.Name = "lblLastAccess";
            this.lblLastAccess.Size = new System.Drawing.Size(64, 13);
            this.lblLastAccess.TabIndex = 16;
            this.lblLastAccess.Text = "Last Access:";
            // 
            // lblPCNumberValue
            // 
            this.lblPCNumberValue.Location = new System.Drawing.Point(130, 33);
            this.lblPCNumberValue.Name = "lblPCNumberValue";
            this.lblPCNumberValue.Size = new System.Drawing.Size(6, 13);
            this.lblPCNumberValue.TabIndex = 1;
            this.lblPCNumberValue.Text = "-";
            // 
            // lblPCIdValue
            // 
            this.lblPCIdValue.Location = new System.Drawing.Point(130, 54);
            this.lblPCIdValue.Name = "lblPCIdValue";
            this.lblPCIdValue.Size = new System.Drawing.Size(6, 13);
            this.lblPCIdValue.TabIndex = 3;
            this.lblPCIdValue.Text = "-";
            // 
            // lblPCNameValue
            // 
            this.lblPCNameValue.Location = new System.Drawing.Point(130, 75);
            this.lblPCNameValue.Name = "lblPCNameValue";
            this.lblPCNameValue.Size = new System.Drawing.Size(6, 13);
            this.lblPCNameValue.TabIndex = 5;
            this.lblPCNameValue.Text = "-";
            // 
            // lblEmailValue
            // 
            this.lblEmailValue.Location = new System.Drawing.Point(130, 96);
            this.lblEmailValue.Name = "lblEmailValue";
            this.lblEmailValue.Size = new System.Drawing.Size(6, 13);
            this.lblEmailValue.TabIndex = 7;
            this.lblEmailValue.Text = "-";
            // 
            // lblLicenseStatusValue
            // 
            this.lblLicenseStatusValue.Location = new System.Drawing.Point(130, 124);
            this.lblLicenseStatusValue.Name = "lblLicenseStatusValue";
            this.lblLicenseStatusValue.Size = new System.Drawing.Size(6, 13);
            this.lblLicenseStatusValue.TabIndex = 9;
            this.lblLicenseStatusValue.Text = "-";
            // 
            // lblDaysRemainingValue
            // 
            this.lblDaysRemainingValue.Location = new System.Drawing.Point(130, 145);
            this.lblDaysRemainingValue.Name = "lblDaysRemainingValue";
            this.lblDaysRemainingValue.Size = new System.Drawing.Size(6, 13);
            this.lblDaysRemainingValue.TabIndex = 11;
            this.lblDaysRemainingValue.Text = "-";
            // 
            // lblRegistrationDateValue
            // 
            this.lblRegistrationDateValue.Location = new System.Drawing.Point(130, 166);
            this.lblRegistrationDateValue.Name = "lblRegistrationDateValue";
            this.lblRegistrationDateValue.Size = new System.Drawing.Size(6, 13);
            this.lblRegistrationDateValue.TabIndex = 13;
            this.lblRegistrationDateValue.Text = "-";
            // 
            // lblExpirationDateValue
            // 
            this.lblExpirationDateValue.Location = new System.Drawing.Point(130, 187);
            this.lblExpirationDateValue.Name = "lblExpirationDateValue";
            this.lblExpirationDateValue.Size = new System.Drawing.Size(6, 13);
            this.lblExpirationDateValue.TabIndex = 15;
            this.lblExpirationDateValue.Text = "-";
            // 
            // lblLastAccessValue
            // 
            this.lblLastAccessValue.Location = new System.Drawing.Point(130, 208);
            this.lblLastAccessValue.Name = "lblLastAccessValue";
            this.lblLastAccessValue.Size = new System.Drawing.Size(6, 13);
            this.lblLastAccessValue.TabIndex = 17;
            this.lblLastAccessValue.Text = "-";
            // 
            // DeviceInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 259);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceInfoForm";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Info";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
