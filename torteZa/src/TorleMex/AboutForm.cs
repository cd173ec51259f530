using System.Drawing;
using System.Windows.Forms;

namespace TorleMex
{
    public class AboutForm : Form
    {
        private readonly string _includedAppsText;

        public AboutForm(string includedAppsText)
        {
            // Null, empty or whitespace-only input is replaced with a placeholder so the text box
            // is never blank; any other text is shown unchanged.
            _includedAppsText = string.IsNullOrWhiteSpace(includedAppsText) ? "(none)" : includedAppsText;

            this.Text = "About";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            // With GrowAndShrink the form's size follows its content, so the fixed-width text box
            // and the label width caps decide the dialog's width.
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var lblTitle = new Label
            {
                AutoSize = true,
                Font = new Font(SystemFonts.DefaultFont.FontFamily, 12, FontStyle.Bold),
                Text = "GALRILIA Tools",
                Padding = new Padding(0, 0, 0, 8)
            };

            var lblIncludedAppsHeader = new Label
            {
                AutoSize = true,
                Text = "Included Applications / Modules (grouped by tab):",
                Padding = new Padding(0, 8, 0, 4)
            };

            // The text box keeps a fixed 420 by 260 size and scrolls vertically, so a long list
            // does not enlarge the dialog. TabStop false keeps Tab navigation off it.
            var txtIncludedApps = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Width = 420,
                Height = 260,
                Font = new Font("Consolas", 9),
                TabStop = false,
                Text = _includedAppsText
            };

            var lblProprietorHeader = new Label
            {
                AutoSize = true,
                Text = "Developer / Proprietor:",
                Padding = new Padding(0, 10, 0, 2)
            };

            // A MaximumSize height of 0 leaves the height unbounded while capping the width at
            // 420, so long lines wrap to the text box width instead of widening the form.
            var lblProprietor = new Label
            {
                AutoSize = true,
                MaximumSize = new Size(420, 0),
                Text =
                    "Engr. Alex Morgan" + "\r\n" +
                    "Northwind Structural Consultancy",
                Padding = new Padding(0, 0, 0, 2)
            };

            var lblCopyright = new Label
            {
                AutoSize = true,
                MaximumSize = new Size(420, 0),
                Text =
                    "© 2025 Northwind Structural Consultancy. All rights reserved." + "\r\n" +
                    "This application, including its components and source code, is proprietary and owned by Northwind Structural Consultancy.",
                Padding = new Padding(0, 6, 0, 0)
            };

            var btnClose = new Button
            {
                Text = "Close",
                DialogResult = DialogResult.OK,
                Anchor = AnchorStyles.Right
            };

            // Using the same button for accept and cancel lets both Enter and Escape close the
            // dialog with DialogResult.OK.
            this.AcceptButton = btnClose;
            this.CancelButton = btnClose;

            // RowCount 7 matches the seven rows filled below, indices 0 to 6 in top-to-bottom
            // order.
            var root = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(12),
                ColumnCount = 1,
                RowCount = 7
            };

            root.Controls.Add(lblTitle, 0, 0);
            root.Controls.Add(lblIncludedAppsHeader, 0, 1);
            root.Controls.Add(txtIncludedApps, 0, 2);
            root.Controls.Add(lblProprietorHeader, 0, 3);
            root.Controls.Add(lblProprietor, 0, 4);
            root.Controls.Add(lblCopyright, 0, 5);

            // Right-to-left flow places the Close button at the right edge of the last row.
            var buttons = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.RightToLeft,
                AutoSize = true
            };
            buttons.Controls.Add(btnClose);

            root.Controls.Add(buttons, 0, 6);

            this.Controls.Add(root);

            // On first display, focus moves to Close and the text box caret is placed at the start
            // with nothing selected.
            Shown += (s, e) =>
            {
                btnClose.Focus();
                txtIncludedApps.SelectionStart = 0;
                txtIncludedApps.SelectionLength = 0;
            };
        }
    }
}
