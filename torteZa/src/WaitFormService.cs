using System.Drawing;
using System.Windows.Forms;

namespace torteZa
{
    /// <summary>
    /// One small wait window at a time, centred over its owner while a long job runs. Show and
    /// Close are called on the UI thread; a second Show replaces the first window.
    /// </summary>
    public static class WaitFormService
    {
        private static Form waitForm;

        public static void Show(Form owner, string title, string message)
        {
            Close();
            waitForm = new Form
            {
                Text = title,
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ControlBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent,
                ClientSize = new Size(320, 80)
            };
            waitForm.Controls.Add(new Label
            {
                Text = message,
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Segoe UI", 10F)
            });
            if (owner != null)
            {
                waitForm.StartPosition = FormStartPosition.Manual;
                waitForm.Location = new Point(
                    owner.Left + (owner.Width - waitForm.Width) / 2,
                    owner.Top + (owner.Height - waitForm.Height) / 2);
            }
            waitForm.Show(owner);
            waitForm.Update();
        }

        public static void Close()
        {
            if (waitForm == null) return;
            waitForm.Close();
            waitForm.Dispose();
            waitForm = null;
        }
    }
}
