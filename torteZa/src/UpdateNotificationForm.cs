/*
 * Dialog announcing an available update. It shows the current and latest versions, and a read-only
 * memo with fixed download lines followed by the release notes. Its three buttons close the form
 * with OK, Cancel or Ignore, so the caller can tell Download, Later and Skip apart. Download also
 * tries to open the update's URL before closing.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace torteZa
{
    public partial class UpdateNotificationForm : XtraForm
    {
        private UpdateChecker.UpdateInfo updateInfo;

        public UpdateNotificationForm()
        {
            InitializeComponent();
            this.updateInfo = null;
        }

        /// <summary>
        /// The fields are filled only after InitializeComponent, because the labels and memo do not
        /// exist before it runs. A null info leaves the designer defaults.
        /// </summary>
        public UpdateNotificationForm(UpdateChecker.UpdateInfo info)
        {
            this.updateInfo = info;
            InitializeComponent();
            ApplyUpdateInfo(this.updateInfo);
        }

        private void ApplyUpdateInfo(UpdateChecker.UpdateInfo info)
        {
            if (info == null) return;

            // Set title
            this.Text = "Update Available";
            
            // Set version labels
            lblCurrentVersion.Text = $"Current Version: {info.CurrentVersion}";
            lblLatestVersion.Text = $"Latest Version: {info.LatestVersion}";

            // Set release notes
            string notes = string.IsNullOrEmpty(info.ReleaseNotes) 
                ? "No release notes available." 
                : info.ReleaseNotes;
            // Null or empty notes are replaced by a placeholder. The memo starts with a blank
            // line, then the two fixed link lines, another blank line and the notes.
            memoReleaseNotes.Text = 
                Environment.NewLine + 
                "Download here: https://engineering-services.example/" + Environment.NewLine + 
                "For more free webtools & blogs, visit here: https://webtools.example/" + Environment.NewLine + Environment.NewLine +
                notes;
            }

        /// <summary>
        /// Clears any selection in the memo once the form is visible, ignoring errors from that
        /// step. Focus then moves to the Later button so key presses do not land in the memo.
        /// </summary>
        private void UpdateNotificationForm_Shown(object sender, EventArgs e)
        {
            // Ensure memo doesn't focus on the URL text at the start
            try
            {
                memoReleaseNotes.SelectionStart = 0;
                memoReleaseNotes.SelectionLength = 0;
            }
            catch { }
            // Move focus away from the memo so it doesn't grab input
            btnRemindLater.Focus();
        }

        private void BtnDownload_Click(object sender, EventArgs e)
        {
            if (updateInfo != null && !string.IsNullOrEmpty(updateInfo.DownloadUrl))
            {
                try
                {
                    // If opening the URL throws, the error message repeats the URL so it can be
                    // opened by hand.
                    System.Diagnostics.Process.Start(updateInfo.DownloadUrl);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(
                        $"Unable to open download URL:\n\n{ex.Message}\n\nPlease visit: {updateInfo.DownloadUrl}",
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            else
            {
                XtraMessageBox.Show(
                    "Download URL not available. Please check the update file.",
                    "Download Unavailable",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            
            // The form closes with OK even when the URL was missing or failed to open.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnRemindLater_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void BtnSkip_Click(object sender, EventArgs e)
        {
            // Ignore is what sets Skip apart from Later, which returns Cancel and is also the
            // form's CancelButton.
            this.DialogResult = DialogResult.Ignore;
            this.Close();
        }
    }
}
