using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace torteZa
{
    public class STAADNodeLabelExtractorForm : XtraForm
    {
        private LabelControl lblTitle;
        private SimpleButton btnExtractNodes;
        private LabelControl lblNote;
        private MemoEdit memoOutput;

        public STAADNodeLabelExtractorForm()
        {
            Text = "STAAD Node Label Extractor";
            IconOptions.Image = torteZa.Properties.Resources.Node;  // for the title bar
            InitializeUi();
        }

        private void InitializeUi()
        {
            SuspendLayout();

            // ---------- Title label: center (multi-line) ----------
            lblTitle = new LabelControl();
            lblTitle.Appearance.Font = new Font("Tahoma", 16, FontStyle.Bold);
            lblTitle.Appearance.Options.UseFont = true;
            lblTitle.AutoSizeMode = LabelAutoSizeMode.Vertical;   // grow if text wraps
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Padding = new Padding(12, 12, 12, 6);
            lblTitle.Text = "EXTRACT AND AUTOMATIC COPY\r\nTHE SELECTED STAAD NODE LABELS";

            // ---------- Button ----------
            btnExtractNodes = new SimpleButton();
            btnExtractNodes.Text = "Extract";
            btnExtractNodes.ImageOptions.Image = torteZa.Properties.Resources.Node;
            btnExtractNodes.Anchor = AnchorStyles.None;
            btnExtractNodes.Dock = DockStyle.Top;
            btnExtractNodes.Height = 44;
            btnExtractNodes.Click += BtnExtractNodes_Click;

            // ---------- Note label (the “paste directly” line) ----------
            lblNote = new LabelControl();
            lblNote.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Italic);
            lblNote.Appearance.Options.UseFont = true;
            lblNote.AutoSizeMode = LabelAutoSizeMode.Vertical;    // grow if wraps
            lblNote.Dock = DockStyle.Top;
            lblNote.Padding = new Padding(12, 8, 12, 8);
            lblNote.Text = "Note: You can paste directly the node labels after clicking this button.";

            // ---------- Output memo (readonly, fills the rest) ----------
            memoOutput = new MemoEdit();
            memoOutput.Dock = DockStyle.Fill;
            memoOutput.Properties.ReadOnly = true;
            memoOutput.Properties.ScrollBars = ScrollBars.Vertical;
            memoOutput.Text = "Selected nodes will appear here.";

            // ---------- Add in order ----------
            Controls.Add(memoOutput);  // Fill first
            Controls.Add(lblNote);     // then note (top)
            Controls.Add(btnExtractNodes); // then button (top)
            Controls.Add(lblTitle);    // then title (top)
            Padding = new Padding(12);

            ResumeLayout(true);
        }


        private void BtnExtractNodes_Click(object sender, EventArgs e)
        {
            try
            {
                Type staadType = Type.GetTypeFromProgID("StaadPro.OpenSTAAD");
                if (staadType == null)
                {
                    XtraMessageBox.Show(this, "STAAD.Pro is not registered properly.",
                                        "STAAD", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                dynamic staadApp = Marshal.GetActiveObject("StaadPro.OpenSTAAD");

                // total nodes selected
                int nodeCount = staadApp.Geometry.GetNoOfSelectedNodes();
                if (nodeCount == 0)
                {
                    XtraMessageBox.Show(this, "No node selected in STAAD model!",
                                        "STAAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                var nodeList = Array.CreateInstance(typeof(int), nodeCount);
                staadApp.Geometry.GetSelectedNodes(ref nodeList);

                string selectedNodes = string.Join(" ", nodeList.Cast<int>());

                // copy to clipboard
                Clipboard.SetText(selectedNodes);

                // show in UI
                memoOutput.Text = "Selected nodes:\r\n" + selectedNodes;
            }
            catch (COMException)
            {
                XtraMessageBox.Show(this,
                    "Unable to connect to STAAD.Pro. Make sure it is running.",
                    "STAAD", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this,
                    "An error occurred:\r\n" + ex.Message,
                    "STAAD", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
