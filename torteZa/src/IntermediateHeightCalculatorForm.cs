/*
 * Computes the height of a point lying between two known heights by linear interpolation over the
 * horizontal distances, and shows the working. Any change in the four text editors calls
 * Recalculate. Recalculate parses all four values, writes the formula with the numbers filled in
 * to the result label, and fills the six summary labels in the bottom strip. If any value fails to
 * parse, it shows an error message and blanks those labels instead.
 */
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace torteZa
{
    public class IntermediateHeightCalculatorForm : XtraForm
    {
        private LabelControl lblTitle;
        private PanelControl panelInputs;
        private TextEdit txtH1;
        private TextEdit txtH2;
        private TextEdit txtD1;
        private TextEdit txtD2;
        private LabelControl lblResult;
        private PictureEdit picture;
        private LabelControl txtHone;
        private LabelControl txtHtwo;
        private LabelControl txtDone;
        private LabelControl txtDtwo;
        private LabelControl txtLtotal;
        private LabelControl txtHmid;
        private TableLayoutPanel table;
        private LabelControl lblH1;
        private LabelControl lblm1;
        private LabelControl lblH2;
        private LabelControl lblm2;
        private LabelControl lblD1;
        private LabelControl lblm3;
        private LabelControl lblD2;
        private LabelControl lblm4;
        private PanelControl panelOverlay;
        private TableLayoutPanel overlayTable;

        private IContainer components = null;

        public IntermediateHeightCalculatorForm()
        {
            // Handlers are attached only after the designer sets the default EditValues, so those
            // assignments trigger nothing. The explicit Recalculate call then fills the labels
            // from the default inputs.
            InitializeComponent();
            HookEvents();
            Recalculate();
        }

        private void HookEvents()
        {
            txtH1.EditValueChanged += (_, __) => Recalculate();
            txtH2.EditValueChanged += (_, __) => Recalculate();
            txtD1.EditValueChanged += (_, __) => Recalculate();
            txtD2.EditValueChanged += (_, __) => Recalculate();
        }

        private void Recalculate()
        {
            // All four values must parse; one bad field sends the whole form to the invalid
            // branch.
            if (TryGetDouble(txtH1.Text, out double h1) &&
                TryGetDouble(txtH2.Text, out double h2) &&
                TryGetDouble(txtD1.Text, out double d1) &&
                TryGetDouble(txtD2.Text, out double d2))
            {
                double L = d1 + d2;
                double dH = h2 - h1;
                // With the defaults H1 11.415, H2 11.75, D1 11.545 and D2 4.30: L = 15.845 and dH
                // = 0.335. D1 / L ≈ 0.7286, so mid ≈ 11.415 + 0.2441 = 11.659. If D1 + D2 is 0,
                // the double division yields infinity or NaN rather than an exception, and that is
                // what gets displayed.
                double mid = h1 + (d1 / L) * dH;

                lblResult.Text =
                    $"Lt = L1 + L2\r\n" +
                    $"Lt = {d1:F3} + {d2:F3} = {L:F3} m\r\n" +
                    $"ΔH = H2 - H1\r\n" +
                    $"H = H1 + (D1 / Lt) * (H2 - H1)\r\n" +
                    $"H = {h1:F3} + ({d1:F3} / {L:F3}) * ({h2:F3} - {h1:F3})\r\n" +
                    $"H = {mid:F3} m";

                txtHone.Text = $"H1 = {h1:F3} m";
                txtHtwo.Text = $"H2 = {h2:F3} m";
                txtDone.Text = $"D1 = {d1:F3} m";
                txtDtwo.Text = $"D2 = {d2:F3} m";
                txtLtotal.Text = $"Lt = {L:F3} m";
                txtHmid.Text = $"H = {mid:F3} m";
            }
            else
            {
                // Clearing the summary labels keeps stale numbers from showing beside the error
                // text.
                lblResult.Text = "Invalid input.";
                txtHone.Text = "";
                txtHtwo.Text = "";
                txtDone.Text = "";
                txtDtwo.Text = "";
                txtLtotal.Text = "";
                txtHmid.Text = "";
            }
        }

        /// <summary>
        /// Invariant culture is tried first, so a dot decimal always parses. The current culture is
        /// the fallback, for example "4,3" where a comma is the local separator. Float style
        /// accepts a sign, an exponent and surrounding spaces, but not thousands separators.
        /// </summary>
        private static bool TryGetDouble(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ||
                   double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout order: the title, input table and picture stack from the top, and the summary
        /// strip docks at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.panelInputs = new DevExpress.XtraEditors.PanelControl();
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.lblH1 = new DevExpress.XtraEditors.LabelControl();
            this.lblm1 = new DevExpress.XtraEditors.LabelControl();
            this.lblH2 = new DevExpress.XtraEditors.LabelControl();
            this.lblm2 = new DevExpress.XtraEditors.LabelControl();
            this.lblD1 = new DevExpress.XtraEditors.LabelControl();
            this.lblm3 = new DevExpress.XtraEditors.LabelControl();
            this.lblD2 = new DevExpress.XtraEditors.LabelControl();
            this.lblm4 = new DevExpress.XtraEditors.LabelControl();
            this.lblResult = new DevExpress.XtraEditors.LabelControl();
            this.txtHone = new DevExpress.XtraEditors.LabelControl();
            this.txtHmid = new DevExpress.XtraEditors.LabelControl();
            this.txtHtwo = new DevExpress.XtraEditors.LabelControl();
            this.txtDone = new DevExpress.XtraEditors.LabelControl();
            this.txtDtwo = new DevExpress.XtraEditors.LabelControl();
            this.txtLtotal = new DevExpress.XtraEditors.LabelControl();
            this.panelOverlay = new DevExpress.XtraEditors.PanelControl();
            this.overlayTable = new System.Windows.Forms.TableLayoutPanel();
            this.picture = new DevExpress.XtraEditors.PictureEdit();
            this.txtH1 = new DevExpress.XtraEditors.TextEdit();
            this.txtH2 = new DevExpress.XtraEditors.TextEdit();
            this.txtD1 = new DevExpress.XtraEditors.TextEdit();
            this.txtD2 = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelInputs)).BeginInit();
            this.panelInputs.SuspendLayout();
            this.table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOverlay)).BeginInit();
            this.panelOverlay.SuspendLayout();
            this.overlayTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtH1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtH2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtD1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtD2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(12, 12, 12, 6);
            this.lblTitle.Size = new System.Drawing.Size(426, 43);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "INTERMEDIATE HEIGHT CALCULATOR";
            // 
            // panelInputs
            // 
            this.panelInputs.Controls.Add(this.table);
            this.panelInputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInputs.Location = new System.Drawing.Point(12, 55);
            this.panelInputs.Name = "panelInputs";
            this.panelInputs.Padding = new System.Windows.Forms.Padding(12);
            this.panelInputs.Size = new System.Drawing.Size(1235, 230);
            this.panelInputs.TabIndex = 2;
            // 
            // table
            // 
            this.table.ColumnCount = 6;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.table.Controls.Add(this.lblH1, 0, 0);
            this.table.Controls.Add(this.txtH1, 1, 0);
            this.table.Controls.Add(this.lblm1, 2, 0);
            this.table.Controls.Add(this.lblH2, 3, 0);
            this.table.Controls.Add(this.txtH2, 4, 0);
            this.table.Controls.Add(this.lblm2, 5, 0);
            this.table.Controls.Add(this.lblD1, 0, 1);
            this.table.Controls.Add(this.txtD1, 1, 1);
            this.table.Controls.Add(this.lblm3, 2, 1);
            this.table.Controls.Add(this.lblD2, 3, 1);
            this.table.Controls.Add(this.txtD2, 4, 1);
            this.table.Controls.Add(this.lblm4, 5, 1);
            this.table.Controls.Add(this.lblResult, 0, 2);
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.Location = new System.Drawing.Point(14, 14);
            this.table.Name = "table";
            this.table.RowCount = 3;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.table.Size = new System.Drawing.Size(1207, 202);
            this.table.TabIndex = 0;
            // 
            // lblH1
            // 
            this.lblH1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblH1.Appearance.Options.UseFont = true;
            this.lblH1.Location = new System.Drawing.Point(3, 3);
            this.lblH1.Name = "lblH1";
            this.lblH1.Size = new System.Drawing.Size(34, 18);
            this.lblH1.TabIndex = 0;
            this.lblH1.Text = "H1 =";
            // 
            // lblm1
            // 
            this.lblm1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblm1.Appearance.Options.UseFont = true;
            this.lblm1.Location = new System.Drawing.Point(133, 3);
            this.lblm1.Name = "lblm1";
            this.lblm1.Size = new System.Drawing.Size(13, 18);
            this.lblm1.TabIndex = 2;
            this.lblm1.Text = "m";
            // 
            // lblH2
            // 
            this.lblH2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblH2.Appearance.Options.UseFont = true;
            this.lblH2.Location = new System.Drawing.Point(153, 3);
            this.lblH2.Name = "lblH2";
            this.lblH2.Size = new System.Drawing.Size(34, 18);
            this.lblH2.TabIndex = 3;
            this.lblH2.Text = "H2 =";
            // 
            // lblm2
            // 
            this.lblm2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblm2.Appearance.Options.UseFont = true;
            this.lblm2.Location = new System.Drawing.Point(1187, 3);
            this.lblm2.Name = "lblm2";
            this.lblm2.Size = new System.Drawing.Size(13, 18);
            this.lblm2.TabIndex = 5;
            this.lblm2.Text = "m";
            // 
            // lblD1
            // 
            this.lblD1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblD1.Appearance.Options.UseFont = true;
            this.lblD1.Location = new System.Drawing.Point(3, 39);
            this.lblD1.Name = "lblD1";
            this.lblD1.Size = new System.Drawing.Size(34, 18);
            this.lblD1.TabIndex = 6;
            this.lblD1.Text = "D1 =";
            // 
            // lblm3
            // 
            this.lblm3.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblm3.Appearance.Options.UseFont = true;
            this.lblm3.Location = new System.Drawing.Point(133, 39);
            this.lblm3.Name = "lblm3";
            this.lblm3.Size = new System.Drawing.Size(13, 18);
            this.lblm3.TabIndex = 8;
            this.lblm3.Text = "m";
            // 
            // lblD2
            // 
            this.lblD2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblD2.Appearance.Options.UseFont = true;
            this.lblD2.Location = new System.Drawing.Point(153, 39);
            this.lblD2.Name = "lblD2";
            this.lblD2.Size = new System.Drawing.Size(34, 18);
            this.lblD2.TabIndex = 9;
            this.lblD2.Text = "D2 =";
            // 
            // lblm4
            // 
            this.lblm4.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblm4.Appearance.Options.UseFont = true;
            this.lblm4.Location = new System.Drawing.Point(1187, 39);
            this.lblm4.Name = "lblm4";
            this.lblm4.Size = new System.Drawing.Size(13, 18);
            this.lblm4.TabIndex = 11;
            this.lblm4.Text = "m";
            // 
            // lblResult
            // 
            this.lblResult.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F);
            this.lblResult.Appearance.Options.UseFont = true;
            this.lblResult.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.table.SetColumnSpan(this.lblResult, 6);
            this.lblResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResult.Location = new System.Drawing.Point(3, 75);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(1201, 124);
            this.lblResult.TabIndex = 12;
            this.lblResult.Text = "Lt = L1 + L2\r\nLt = 11.545 + 4.300 = 15.845 m\r\nΔH = H2 - H1\r\nH = H1 + (D1 / Lt) * (" +
    "H2 - H1)\r\nH = 11.415 + (11.545 / 15.845) * (11.750 - 11.415)\r\nH = 11.659 m";
            // 
            // txtHone
            // 
            this.txtHone.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F);
            this.txtHone.Appearance.Options.UseFont = true;
            this.txtHone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHone.Location = new System.Drawing.Point(3, 3);
            this.txtHone.Name = "txtHone";
            this.txtHone.Size = new System.Drawing.Size(195, 26);
            this.txtHone.TabIndex = 0;
            this.txtHone.Text = "H1 = 11.415 m";
            // 
            // txtHmid
            // 
            this.txtHmid.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold);
            this.txtHmid.Appearance.ForeColor = System.Drawing.Color.Green;
            this.txtHmid.Appearance.Options.UseFont = true;
            this.txtHmid.Appearance.Options.UseForeColor = true;
            this.txtHmid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHmid.Location = new System.Drawing.Point(204, 3);
            this.txtHmid.Name = "txtHmid";
            this.txtHmid.Size = new System.Drawing.Size(195, 26);
            this.txtHmid.TabIndex = 1;
            this.txtHmid.Text = "H = 11.659 m";
            // 
            // txtHtwo
            // 
            this.txtHtwo.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F);
            this.txtHtwo.Appearance.Options.UseFont = true;
            this.txtHtwo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHtwo.Location = new System.Drawing.Point(405, 3);
            this.txtHtwo.Name = "txtHtwo";
            this.txtHtwo.Size = new System.Drawing.Size(195, 26);
            this.txtHtwo.TabIndex = 2;
            this.txtHtwo.Text = "H2 = 11.750 m";
            // 
            // txtDone
            // 
            this.txtDone.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F);
            this.txtDone.Appearance.Options.UseFont = true;
            this.txtDone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDone.Location = new System.Drawing.Point(606, 3);
            this.txtDone.Name = "txtDone";
            this.txtDone.Size = new System.Drawing.Size(195, 26);
            this.txtDone.TabIndex = 3;
            this.txtDone.Text = "D1 = 11.545 m";
            // 
            // txtDtwo
            // 
            this.txtDtwo.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F);
            this.txtDtwo.Appearance.Options.UseFont = true;
            this.txtDtwo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDtwo.Location = new System.Drawing.Point(807, 3);
            this.txtDtwo.Name = "txtDtwo";
            this.txtDtwo.Size = new System.Drawing.Size(195, 26);
            this.txtDtwo.TabIndex = 4;
            this.txtDtwo.Text = "D2 = 4.300 m";
            // 
            // txtLtotal
            // 
            this.txtLtotal.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F);
            this.txtLtotal.Appearance.Options.UseFont = true;
            this.txtLtotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLtotal.Location = new System.Drawing.Point(1008, 3);
            this.txtLtotal.Name = "txtLtotal";
            this.txtLtotal.Size = new System.Drawing.Size(200, 26);
            this.txtLtotal.TabIndex = 5;
            this.txtLtotal.Text = "Lt = 15.845 m";
            // 
            // panelOverlay
            // 
            this.panelOverlay.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelOverlay.Controls.Add(this.overlayTable);
            this.panelOverlay.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelOverlay.Location = new System.Drawing.Point(12, 540);
            this.panelOverlay.Name = "panelOverlay";
            this.panelOverlay.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.panelOverlay.Size = new System.Drawing.Size(1235, 48);
            this.panelOverlay.TabIndex = 1;
            // 
            // overlayTable
            // 
            this.overlayTable.ColumnCount = 6;
            this.overlayTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6F));
            this.overlayTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6F));
            this.overlayTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6F));
            this.overlayTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6F));
            this.overlayTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6F));
            this.overlayTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6F));
            this.overlayTable.Controls.Add(this.txtHone, 0, 0);
            this.overlayTable.Controls.Add(this.txtHmid, 1, 0);
            this.overlayTable.Controls.Add(this.txtHtwo, 2, 0);
            this.overlayTable.Controls.Add(this.txtDone, 3, 0);
            this.overlayTable.Controls.Add(this.txtDtwo, 4, 0);
            this.overlayTable.Controls.Add(this.txtLtotal, 5, 0);
            this.overlayTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overlayTable.Location = new System.Drawing.Point(12, 8);
            this.overlayTable.Name = "overlayTable";
            this.overlayTable.RowCount = 1;
            this.overlayTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.overlayTable.Size = new System.Drawing.Size(1211, 32);
            this.overlayTable.TabIndex = 0;
            // 
            // picture
            // 
            this.picture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picture.EditValue = global::torteZa.Properties.Resources.MiddleHeightCalculatorPicture;
            this.picture.Location = new System.Drawing.Point(12, 285);
            this.picture.Name = "picture";
            this.picture.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picture.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.picture.Size = new System.Drawing.Size(1235, 255);
            this.picture.TabIndex = 0;
            // 
            // txtH1
            // 
            this.txtH1.EditValue = "11.415";
            this.txtH1.Location = new System.Drawing.Point(43, 3);
            this.txtH1.Name = "txtH1";
            this.txtH1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.txtH1.Properties.Appearance.Options.UseFont = true;
            this.txtH1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtH1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtH1.Size = new System.Drawing.Size(84, 24);
            this.txtH1.TabIndex = 1;
            // 
            // txtH2
            // 
            this.txtH2.EditValue = "11.75";
            this.txtH2.Location = new System.Drawing.Point(1097, 3);
            this.txtH2.Name = "txtH2";
            this.txtH2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.txtH2.Properties.Appearance.Options.UseFont = true;
            this.txtH2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtH2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtH2.Size = new System.Drawing.Size(84, 24);
            this.txtH2.TabIndex = 4;
            // 
            // txtD1
            // 
            this.txtD1.EditValue = "11.545";
            this.txtD1.Location = new System.Drawing.Point(43, 39);
            this.txtD1.Name = "txtD1";
            this.txtD1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.txtD1.Properties.Appearance.Options.UseFont = true;
            this.txtD1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtD1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtD1.Size = new System.Drawing.Size(84, 24);
            this.txtD1.TabIndex = 7;
            // 
            // txtD2
            // 
            this.txtD2.EditValue = "4.30";
            this.txtD2.Location = new System.Drawing.Point(1097, 39);
            this.txtD2.Name = "txtD2";
            this.txtD2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.txtD2.Properties.Appearance.Options.UseFont = true;
            this.txtD2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtD2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtD2.Size = new System.Drawing.Size(84, 24);
            this.txtD2.TabIndex = 10;
            // 
            // IntermediateHeightCalculatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1259, 600);
            this.Controls.Add(this.picture);
            this.Controls.Add(this.panelOverlay);
            this.Controls.Add(this.panelInputs);
            this.Controls.Add(this.lblTitle);
            this.IconOptions.Image = global::torteZa.Properties.Resources.MiddleHeightCalculator;
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "IntermediateHeightCalculatorForm";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.Text = "Intermediate Height Calculator";
            ((System.ComponentModel.ISupportInitialize)(this.panelInputs)).EndInit();
            this.panelInputs.ResumeLayout(false);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOverlay)).EndInit();
            this.panelOverlay.ResumeLayout(false);
            this.overlayTable.ResumeLayout(false);
            this.overlayTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtH1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtH2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtD1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtD2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
