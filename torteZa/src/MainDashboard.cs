/*
 * Builds the tool launcher at run time from one static table. The constructor groups the table by
 * tab name, makes a tab page with a scrolling row of buttons for each group, and each button calls
 * its tool's factory. IncludedAppsText reads the same table, so a tool added there appears both as
 * a button and in the About text. Tools open as modeless windows, while About and Device Info open
 * modal dialogs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace torteZa
{
    /// <summary>
    /// The program's main window: one tab per group of tools and one button per tool, each opening
    /// a new window of that tool. About lists the same tools by tab; the update check runs once the
    /// window is shown.
    /// </summary>
    public class MainDashboard : XtraForm
    {
        /// <summary>
        /// The order of this table sets the order of the tabs and of the buttons within each tab,
        /// because GroupBy keeps keys and items in their first-seen order. A new tab name here
        /// simply makes a new tab. Each entry holds a factory rather than a form, so every click
        /// gets a fresh window.
        /// </summary>
        private static readonly (string Tab, string Title, Func<Form> Create)[] Tools =
        {
            ("Concrete Design", "Column Design", () => new ColumnDesign()),
            ("Concrete Design", "Footing Design", () => new FootingDesign()),
            ("Concrete Design", "Slab Design", () => new SlabDesign()),
            ("Concrete Design", "Beam Section Designer", () => new ConcreteBeamSectionDesigner()),
            ("Concrete Design", "Corbel Designer", () => new corbeldesigner.Form1()),
            ("Calculators", "Slab as Beam Flanges", () => new SlabAsBeamFlangesForm()),
            ("Calculators", "Reinforcement Calculator", () => new ReinforcementCalculatorForm()),
            ("Calculators", "Intermediate Height Calculator", () => new IntermediateHeightCalculatorForm()),
            ("ETABS", "Column Rebar Scheduler", () => new ColumnRebarSchedulerForm()),
            ("ETABS", "Load Patterns", () => new LoadPatternsForm()),
            ("ETABS", "Load Cases", () => new LoadCasesForm()),
            ("ETABS", "Load Combinations", () => new LoadCombinationsForm()),
            ("ETABS", "Load Combinations Envelope", () => new LoadCombinationsEnvelopeForm()),
            ("ETABS", "Material Properties", () => new MaterialPropertiesForm()),
            ("ETABS", "Pier and Spandrel Labels", () => new PierAndSpandrelLabelForm()),
            ("STAAD", "Wall Rebar Scheduler", () => new STAADWallRebarSchedulerForm()),
            ("STAAD", "Node Label Extractor", () => new STAADNodeLabelExtractorForm()),
            ("Files", "Concise Section to Drawing", () => new ConciseSectionToDwg.Form1()),
            ("Files", "Large Files Remover", () => new LargeFilesRemoverForm()),
        };

        private System.ComponentModel.IContainer components = null;

        public MainDashboard()
        {
            InitializeComponent();
            foreach (var group in Tools.GroupBy(t => t.Tab))
            {
                var page = new TabPage(group.Key);
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(10), AutoScroll = true };
                foreach (var tool in group)
                {
                    var button = new SimpleButton { Text = tool.Title, Width = 220, Height = 40, Margin = new Padding(6) };
                    // The lambda captures this iteration's tool, so each button starts its own
                    // entry.
                    button.Click += (s, e) =>
                    {
                        var form = tool.Create();
                        // The ETABS copy forms have no border of their own; as windows they need one to be moved and closed.
                        if (form.FormBorderStyle == FormBorderStyle.None) form.FormBorderStyle = FormBorderStyle.Sizable;
                        // Show rather than ShowDialog leaves the dashboard usable, and repeated
                        // clicks open further independent copies of the same tool.
                        form.Show();
                    };
                    buttons.Controls.Add(button);
                }
                page.Controls.Add(buttons);
                tabTools.TabPages.Add(page);
            }
        }

        /// <summary>
        /// The tools grouped by tab, as the About box lists them.
        /// </summary>
        internal static string IncludedAppsText()
        {
            // The About box is a TextBox, which breaks lines at "\r\n" only.
            return string.Join("\r\n\r\n", Tools.GroupBy(t => t.Tab).Select(group =>
                group.Key + "\r\n" + string.Join("\r\n", group.Select(tool => "  - " + tool.Title))));
        }

        private void BtnAbout_Click(object sender, EventArgs e)
        {
            // Modal dialogs are not disposed when they close, so using releases each About box
            // after ShowDialog returns.
            using (var about = new TorleMex.AboutForm(IncludedAppsText()))
            {
                about.ShowDialog(this);
            }
        }

        private void BtnDeviceInfo_Click(object sender, EventArgs e)
        {
            using (var info = new DeviceInfoForm())
            {
                // Device details are looked up again on every click, just before the dialog opens.
                info.SetDeviceInfo(DatabaseHelper.GetCurrentUserDevice());
                info.ShowDialog(this);
            }
        }

        private void MainDashboard_Shown(object sender, EventArgs e)
        {
            // Shown fires once, the first time the window appears, so the check runs with the
            // dashboard already visible and passed as the owner.
            UpdateChecker.CheckAndNotify(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TabControl tabTools;
        private DevExpress.XtraEditors.PanelControl footerPanel;
        private DevExpress.XtraEditors.SimpleButton btnAbout;
        private DevExpress.XtraEditors.SimpleButton btnDeviceInfo;

        /// <summary>
        /// tabTools is added before footerPanel, so docking gives the footer its bottom strip first
        /// and the Fill tab control takes only the rest. Swapping the two Add calls would let the
        /// tabs run under the footer.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabTools = new System.Windows.Forms.TabControl();
            this.footerPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnAbout = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeviceInfo = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
            this.footerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabTools
            // 
            this.tabTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTools.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.tabTools.Name = "tabTools";
            this.tabTools.TabIndex = 0;
            // 
            // footerPanel
            // 
            this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.footerPanel.Controls.Add(this.btnDeviceInfo);
            this.footerPanel.Controls.Add(this.btnAbout);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(720, 48);
            this.footerPanel.TabIndex = 1;
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(10, 10);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(110, 28);
            this.btnAbout.TabIndex = 0;
            this.btnAbout.Text = "About";
            this.btnAbout.Click += new System.EventHandler(this.BtnAbout_Click);
            // 
            // btnDeviceInfo
            // 
            this.btnDeviceInfo.Location = new System.Drawing.Point(126, 10);
            this.btnDeviceInfo.Name = "btnDeviceInfo";
            this.btnDeviceInfo.Size = new System.Drawing.Size(110, 28);
            this.btnDeviceInfo.TabIndex = 1;
            this.btnDeviceInfo.Text = "Device Info";
            this.btnDeviceInfo.Click += new System.EventHandler(this.BtnDeviceInfo_Click);
            // 
            // MainDashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 420);
            this.Controls.Add(this.tabTools);
            this.Controls.Add(this.footerPanel);
            this.Name = "MainDashboard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "torteZa";
            this.Shown += new System.EventHandler(this.MainDashboard_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
            this.footerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
