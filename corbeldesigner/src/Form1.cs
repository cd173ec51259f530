/*
 * Collects corbel design inputs from text boxes and derives the design quantities from them. It
 * also sets the form's layout, theme, tooltips and keyboard shortcuts, and wires the mouse
 * handlers of a 3D view. Every edit to an input box calls PerformCalculation. The report button
 * builds a QuestPDF document, rasterizes its first page into a modal preview dialog, and lets the
 * user save the PDF from there. TryBuildReportData is the parsing and calculation step that turns
 * the raw text into a ReportData object, or fails as a whole.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using QuestPDF.Fluent;

namespace corbeldesigner
{
    public partial class Form1 : Form
    {
        // 3D View Variables
        private double rotationX = Math.PI / 6.0;  // 30 degrees
        /// <summary>
        /// Both view angles are held in radians and start at π/6.
        /// </summary>
        private double rotationY = Math.PI / 6.0;  // 30 degrees
        private double zoomLevel = 1.0;
        private PointF panOffset = new PointF(0, 0);
        /// <summary>
        /// Copied into trackBarTransparency in Form1_Load, so it must lie inside that track bar's
        /// Minimum..Maximum range or the assignment throws.
        /// </summary>
        private int transparencyLevel = 50;
        
        // Enhanced mouse control variables
        private bool isRotating = false;
        private bool isPanning = false;
        private Point lastMousePos;
        
        // Enhanced concrete texture variables
        private TextureBrush concreteTextureBrush;
        private Bitmap concreteTextureBitmap;
        private int concreteTextureAlpha = -1;
        
        // Calculation storage variables
        private int numBarsAn = 0;
        private int numBarsAh = 0;
        private int barSizeAn = 16;
        private int barSizeAh = 16;
        private double An = 0;
        private double Ah = 0;
        private double developmentLength = 0;

        public Form1()
        {
            InitializeComponent();            
            // The constructor also runs when the form is opened in the Visual Studio designer, so
            // theming, tooltips and the resize hook are only applied at run time.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                ApplyProfessionalTheme();
                SetupTooltips();
                // update layout when form is resized
                this.Resize += Form1_Resize;
            }
        }

        /// <summary>
        /// SetDefaultInputs runs before the TextChanged handlers are attached, so filling the
        /// eleven boxes does not trigger eleven recalculations. A single explicit
        /// PerformCalculation follows once all handlers are wired.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Initialize default values
            SetDefaultInputs();

            // Attach event handlers
            txtWidth.TextChanged += Input_TextChanged;
            txtProjection.TextChanged += Input_TextChanged;
            txtDepth.TextChanged += Input_TextChanged;
            txtBearingLength.TextChanged += Input_TextChanged;
            txtCover.TextChanged += Input_TextChanged;
            txtFc.TextChanged += Input_TextChanged;
            txtFy.TextChanged += Input_TextChanged;
            txtBarSizeAn.TextChanged += Input_TextChanged;
            txtBarSizeAh.TextChanged += Input_TextChanged;
            txtVu.TextChanged += Input_TextChanged;
            txtNuc.TextChanged += Input_TextChanged;
            
            // Enhanced mouse control setup
            panel3D.MouseDown += Panel3D_MouseDown;
            panel3D.MouseMove += Panel3D_MouseMove;
            panel3D.MouseUp += Panel3D_MouseUp;
            panel3D.MouseWheel += Panel3D_MouseWheel;
            panel3D.MouseEnter += Panel3D_MouseEnter;
            panel3D.MouseLeave += Panel3D_MouseLeave;
            panel3D.DoubleClick += Panel3D_DoubleClick;
            // The hand cursor signals that the panel can be dragged; the tooltip set in
            // SetupTooltips lists the mouse gestures.
            panel3D.Cursor = Cursors.Hand;
            
            // Form-level mouse wheel routed to the 3D view zoom
            this.MouseWheel += Form1_MouseWheel;
            
            // Initialize controls
            trackBarTransparency.Value = transparencyLevel;
            // The label must be set here because it only shows the starting value until the track
            // bar's own handler changes it.
            lblTransparency.Text = $"Opacity: {transparencyLevel}";
            // Ensure initial report numbers
            PerformCalculation();
            UpdateStatusBar("Ready - Enter corbel design parameters");
            // Ensure status/grid left edges are synchronized after initialization
            Form1_Resize(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs on every resize and once at the end of Form1_Load. Example: with client height 700
        /// and a 22 px status strip, the drawings box top is 700-10-22-200 = 468, so bottomY is
        /// 458. A 3D view whose top is at 50 then gets height 408.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            // Keep drawing panels positioned at bottom with left edge aligned under 3D view
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            // ensure the drawings grid sits under the 3D view with same left/right edges
            if (groupBoxDrawings != null && groupBoxDrawings.Visible)
            {
                groupBoxDrawings.Left = 10;
                // Keeps 10 px side margins, with a 200 px floor so the box stays usable in a very
                // narrow window.
                groupBoxDrawings.Width = Math.Max(200, this.ClientSize.Width - 20);
                groupBoxDrawings.Height = 200;
                int statusH = (statusStrip1 != null) ? statusStrip1.Height : 0;
                // The floor of 10 stops the box from moving above the client area when the window
                // is shorter than the box plus the status strip.
                groupBoxDrawings.Top = Math.Max(10, this.ClientSize.Height - 10 - statusH - groupBoxDrawings.Height);
            }
            int sbHeight = (statusStrip1 != null) ? statusStrip1.Height : 0;
            int bottomY = this.ClientSize.Height - 10 - sbHeight;
            if (groupBoxDrawings != null && groupBoxDrawings.Visible)
            {
                // When the drawings grid is shown, the upper boxes stop 10 px above it; otherwise
                // they run down to just above the status strip.
                bottomY = Math.Max(10, groupBoxDrawings.Top - 10);
            }
            // stretch 3D view and results boxes down to the bottom area
            if (groupBox3DView != null)
            {
                // The 150 and 120 px minimums keep the 3D view and results box visible even when
                // bottomY is above their top edge.
                groupBox3DView.Height = Math.Max(150, bottomY - groupBox3DView.Top);
            }
            if (groupBoxResults != null)
            {
                groupBoxResults.Height = Math.Max(120, bottomY - groupBoxResults.Top);
            }
        }
        
        /// <summary>
        /// A wheel event reaches the form when another control, such as a text box, has focus. The
        /// screen cursor position is converted to panel coordinates so zooming only happens while
        /// the pointer is over the 3D view.
        /// </summary>
        private void Form1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Route wheel events to 3D panel zoom if pointer is over the panel
            Point mousePos = Control.MousePosition;
            Point panelPos = panel3D.PointToClient(mousePos);
            if (panel3D.ClientRectangle.Contains(panelPos))
            {
                Panel3D_MouseWheel(panel3D, e);
            }
        }

        /// <summary>
        /// Shared by all eleven input boxes, so each keystroke recalculates the whole design from
        /// the current text.
        /// </summary>
        private void Input_TextChanged(object sender, EventArgs e)
        {
            PerformCalculation();
        }

        /// <summary>
        /// Only the direct children of the six group boxes are restyled. Controls nested inside a
        /// panel within a group box keep their designer colours.
        /// </summary>
        private void ApplyProfessionalTheme()
        {
            BackColor = SurfaceBg;
            GroupBox[] groupBoxes = { groupBoxGeometry, groupBoxMaterials, groupBoxLoads,
                                      groupBoxResults, groupBox3DView, groupBoxDrawings };
            foreach (var gb in groupBoxes)
            {
                gb.BackColor = CardWhite;
                gb.ForeColor = AccentBlue;
                foreach (Control child in gb.Controls)
                {
                    if (child is Label label)
                    {
                        label.ForeColor = TextDark;
                    }
                    else if (child is TextBox tb)
                    {
                        tb.BorderStyle = BorderStyle.FixedSingle;
                        tb.BackColor = Color.White;
                        tb.ForeColor = Color.FromArgb(30, 30, 30);
                    }
                }
            }
            txtResults.BackColor = Color.FromArgb(249, 250, 251);
            ApplyButtonStyle(btnDetailedReport, AccentBlue, Color.White);
            ApplyButtonStyle(btnReset, NeutralGray, Color.White);
            statusStrip1.BackColor = AccentBlue;
            statusStrip1.SizingGrip = true;
            toolStripStatusLabel1.ForeColor = Color.White;
            toolStripStatusRight.ForeColor = Color.FromArgb(191, 219, 254);
        }

        private void ApplyButtonStyle(Button btn, Color backColor, Color foreColor)
        {
            btn.FlatStyle = FlatStyle.Flat;
            btn.FlatAppearance.BorderSize = 0;
            // Hover is 15% lighter and pressed is 10% darker than the base colour, so one base
            // colour gives a consistent three-state flat button.
            btn.FlatAppearance.MouseOverBackColor = ControlPaint.Light(backColor, 0.15f);
            btn.FlatAppearance.MouseDownBackColor = ControlPaint.Dark(backColor, 0.1f);
            btn.BackColor = backColor;
            btn.ForeColor = foreColor;
            btn.Font = new Font("Segoe UI", 9.0f, FontStyle.Bold);
            btn.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Delays are in milliseconds: a tip stays up 10 s, appears after 0.4 s, and moving between
        /// tipped controls reshows after 0.1 s.
        /// </summary>
        private void SetupTooltips()
        {
            toolTip1.AutoPopDelay = 10000;
            toolTip1.InitialDelay = 400;
            toolTip1.ReshowDelay = 100;

            toolTip1.SetToolTip(txtWidth, "Corbel width b (mm), equal to the column width");
            toolTip1.SetToolTip(txtProjection, "Projection a of the corbel from the column face (mm)");
            toolTip1.SetToolTip(txtDepth, "Total depth h of the corbel at the column face (mm)");
            toolTip1.SetToolTip(txtBearingLength, "Length of the bearing plate along the projection (mm)\nThe load acts at its centre");
            toolTip1.SetToolTip(txtCover, "Distance from the top face to the centre of the primary bars (mm)");
            toolTip1.SetToolTip(txtFc, "Concrete compressive strength (MPa)\nTypical: 25, 30, 35, 40 MPa");
            toolTip1.SetToolTip(txtFy, "Steel yield strength (MPa)\nTypical: 420 MPa (Grade 60)");
            toolTip1.SetToolTip(txtBarSizeAn, "Primary tension bar diameter (mm)\nStandard: 10, 12, 16, 20, 25, 32");
            toolTip1.SetToolTip(txtBarSizeAh, "Horizontal tie bar diameter (mm)\nStandard: 10, 12, 16");
            toolTip1.SetToolTip(txtVu, "Factored vertical load (kN)");
            toolTip1.SetToolTip(txtNuc, "Factored horizontal tension (kN)\nTaken as at least 0.2 Vu");
            toolTip1.SetToolTip(panel3D, "Left-drag: rotate | Right-drag: pan | Wheel: zoom | Double-click: reset view");
            toolTip1.SetToolTip(trackBarTransparency, "Opacity of the concrete in the 3D view");
            toolTip1.SetToolTip(btnDetailedReport, "Preview and save the PDF calculation report (Ctrl+P)");
            toolTip1.SetToolTip(btnReset, "Restore the default input values (Ctrl+R)");
        }

        /// <summary>
        /// Handles the shortcuts the status bar lists before the focused control sees them, so they
        /// work while typing in a text box.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks the key as handled so a focused text box never receives it.
            // Ctrl+R and Ctrl+P go through PerformClick, so the shortcut and the button share one
            // code path.
            switch (keyData)
            {
                case Keys.F5: PerformCalculation(); return true;
                case Keys.Control | Keys.R: btnReset.PerformClick(); return true;
                case Keys.Control | Keys.P: btnDetailedReport.PerformClick(); return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void UpdateStatusBar(string message)
        {
            toolStripStatusLabel1.Text = message;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Each assignment recalculates through Input_TextChanged.
            SetDefaultInputs();
            // No explicit recalculation is needed here because the text assignments in
            // SetDefaultInputs already fired Input_TextChanged.
            UpdateStatusBar("Reset - Default values restored");
        }

        /// <summary>
        /// Values are in mm, MPa and kN, as the tooltips state. With these defaults the effective
        /// depth is 400-40 = 360 mm and the shear span is 250-200/2 = 150 mm.
        /// </summary>
        private void SetDefaultInputs()
        {
            txtWidth.Text = "400";
            txtProjection.Text = "250";
            txtDepth.Text = "400";
            txtBearingLength.Text = "200";
            txtCover.Text = "40";
            txtFc.Text = "30";
            txtFy.Text = "420";
            txtBarSizeAn.Text = "16";
            txtBarSizeAh.Text = "10";
            txtVu.Text = "300";
            txtNuc.Text = "50";
        }
        
        private void btnDetailedReport_Click(object sender, EventArgs e)
        {
            try
            {
                ReportData data;
                byte[] pdfBytes;
                var document = BuildDetailedReportDocument(out data, out pdfBytes);
                // A null document is treated as invalid input; the warning is shown and no dialog
                // opens.
                if (document == null)
                {
                    MessageBox.Show(this, "Unable to generate the report. Please verify that all inputs are valid numbers.",
                        "Report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Image previewImage = null;
                try
                {
                    var imgSettings = new QuestPDF.Infrastructure.ImageGenerationSettings
                    {
                        ImageFormat = QuestPDF.Infrastructure.ImageFormat.Png,
                        ImageCompressionQuality = QuestPDF.Infrastructure.ImageCompressionQuality.Medium,
                        RasterDpi = 144
                    };
                    // Only the first page is rasterized, at 144 dpi. A multi-page report therefore
                    // previews its first page only.
                    var previewPage = document.GenerateImages(imgSettings).FirstOrDefault();
                    if (previewPage != null && previewPage.Length > 0)
                    {
                        using (var ms = new MemoryStream(previewPage))
                        using (var tmp = Image.FromStream(ms))
                        {
                            // Image.FromStream needs its stream to stay open for the image's
                            // lifetime. Copying into a new Bitmap lets both the stream and tmp be
                            // disposed here.
                            previewImage = new Bitmap(tmp);
                        }
                    }
                }
                catch
                {
                    // A failed rasterization is not fatal: the dialog still opens with an empty
                    // picture, and saving still works.
                    previewImage = null;
                }

                // A form shown with ShowDialog is not disposed when it closes, so the using block
                // releases it and its controls.
                using (var preview = CreatePdfPreviewDialog(document, previewImage))
                {
                    preview.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Report generation failed:\r\n\r\n" + ex.Message,
                    "Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds but does not show the dialog; the caller owns it and must dispose it. The dialog
        /// takes ownership of previewImage and disposes it on close.
        /// </summary>
        private Form CreatePdfPreviewDialog(QuestPDF.Infrastructure.IDocument document, Image previewImage)
        {
            var dialog = new Form();
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Text = "Detailed Calculation Report Preview";
            dialog.Width = 980;
            dialog.Height = 760;
            dialog.MinimizeBox = false;
            dialog.MaximizeBox = true;

            var picture = new PictureBox();
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.BackColor = Color.White;
            picture.Image = previewImage;

            var bottomPanel = new Panel();
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Height = 44;

            var btnSave = new Button();
            btnSave.Text = "Save PDF...";
            btnSave.Width = 130;
            btnSave.Height = 28;
            btnSave.Left = 10;
            btnSave.Top = 8;
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSave.Click += (s, e) =>
            {
                try
                {
                    // The PDF is generated from the document again on each Save click, independent
                    // of the preview image. An empty result returns before the user is asked for a
                    // path.
                    var bytes = document.GeneratePdf();
                    if (bytes == null || bytes.Length == 0) return;

                    using (var sfd = new SaveFileDialog())
                    {
                        sfd.Filter = "PDF (*.pdf)|*.pdf";
                        sfd.FileName = "CorbelReport.pdf";
                        if (sfd.ShowDialog(dialog) != DialogResult.OK) return;
                        File.WriteAllBytes(sfd.FileName, bytes);
                        try
                        {
                            // Opens the saved file with the shell's default handler for PDF files.
                            // A failure here is ignored because the file has already been written.
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(sfd.FileName) { UseShellExecute = true });
                        }
                        catch
                        {
                            // ignore
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(dialog, "Report saving failed:\r\n\r\n" + ex.Message,
                        "Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };

            var btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.Width = 110;
            btnClose.Height = 28;
            btnClose.Top = 8;
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // At this point the panel still has its default width, not its docked width. The
            // SizeChanged handler repositions the button once docking sizes the panel.
            btnClose.Left = bottomPanel.Width - btnClose.Width - 10;
            btnClose.Click += (s, e) => dialog.Close();
            bottomPanel.SizeChanged += (s, e) =>
            {
                btnClose.Left = bottomPanel.Width - btnClose.Width - 10;
            };

            bottomPanel.Controls.Add(btnSave);
            bottomPanel.Controls.Add(btnClose);

            // WinForms lays out docked controls from the last added to the first. Adding the
            // picture first lets the bottom panel claim its strip before Fill takes the rest; the
            // reverse order would let the picture run under the buttons.
            dialog.Controls.Add(picture);
            dialog.Controls.Add(bottomPanel);

            dialog.FormClosed += (s, e) =>
            {
                try
                {
                    // The image is detached before disposal so the PictureBox never paints a
                    // disposed bitmap.
                    if (picture.Image != null)
                    {
                        var img = picture.Image;
                        picture.Image = null;
                        img.Dispose();
                    }
                }
                catch
                {
                    // ignore
                }
            };

            return dialog;
        }

        /// <summary>
        /// Tries the user's culture first, then the invariant culture. For example, where comma is
        /// the decimal separator, "2.5" fails the first parse, because Float does not allow group
        /// separators, and then parses as 2.5 invariantly. On failure the value is 0.
        /// </summary>
        private bool TryParseDoubleFlexible(string text, out double value)
        {
            if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out value)) return true;
            if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value)) return true;
            value = 0;
            return false;
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first unparsable box, and any such box makes the whole
        /// result false. Bar sizes must be plain invariant integers, so "16.0" is rejected.
        /// </summary>
        private bool TryBuildReportData(out ReportData data)
        {
            data = null;
            double v;
            if (!(TryParseDoubleFlexible(txtWidth.Text, out v) &&
                  TryParseDoubleFlexible(txtProjection.Text, out double a) &&
                  TryParseDoubleFlexible(txtDepth.Text, out double h) &&
                  TryParseDoubleFlexible(txtBearingLength.Text, out double bearingLength) &&
                  TryParseDoubleFlexible(txtCover.Text, out double cover) &&
                  TryParseDoubleFlexible(txtFc.Text, out double fc) &&
                  TryParseDoubleFlexible(txtFy.Text, out double fy) &&
                  TryParseDoubleFlexible(txtVu.Text, out double Vu) &&
                  TryParseDoubleFlexible(txtNuc.Text, out double Nuc) &&
                  int.TryParse(txtBarSizeAn.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int barSizeAn) &&
                  int.TryParse(txtBarSizeAh.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int barSizeAh)))
            {
                return false;
            }

            // Nuc is the only input not checked for sign, because it is raised to at least 0.2 Vu
            // just below.
            if (v <= 0 || a <= 0 || h <= 0 || bearingLength <= 0 || cover <= 0 || fc <= 0 || fy <= 0 || Vu <= 0 || barSizeAn <= 0 || barSizeAh <= 0)
            {
                return false;
            }

            // With the defaults, Vu 300 gives 0.2 × 300 = 60 > 50, so Nuc becomes 60 kN.
            Nuc = Math.Max(Nuc, 0.2 * Vu);

            var d = new ReportData();
            d.b = v;
            d.a = a;
            d.h = h;
            d.bearingLength = bearingLength;
            d.cover = cover;
            d.fc = fc;
            d.fy = fy;
            d.Vu = Vu;
            d.Nuc = Nuc;
            d.barSizeAn = barSizeAn;
            d.barSizeAh = barSizeAh;

            // Cover is measured to the bar centre, so d = h - cover. With the defaults, d = 400 -
            // 40 = 360 mm.
            d.d = h - cover;
            // The load acts at the bearing centre. If the bearing is longer than twice the
            // projection, the shear span would be negative, so it is clamped to 0.
            d.av = a - bearingLength / 2.0;
            if (d.av < 0) d.av = 0;
            d.aOverD = d.av / d.d;
            // Defaults give 150 / 360 ≈ 0.417, so the ratio check passes.
            d.validADRatio = d.aOverD <= 1.0;

            d.phiShear = 0.75;
            d.phiFlexure = 0.9;
            d.mu = 1.4;

            // b·d in mm² times MPa gives N, and dividing by 1000 gives kN. Defaults: V1 = 6 ×
            // 144000/1000 = 864, V2 = 5.7 × 144 = 820.8, V3 = 1584. So Vn = 820.8, φVn = 615.6 ≥
            // 300, and the shear check passes.
            double V1 = (0.2 * fc) * v * d.d / 1000.0;
            double V2 = (3.3 + 0.08 * fc) * v * d.d / 1000.0;
            double V3 = 11.0 * v * d.d / 1000.0;
            d.Vn = Math.Min(V1, Math.Min(V2, V3));
            d.phiVn = d.phiShear * d.Vn;
            d.shearOK = d.phiVn >= Vu;

            // Shear-friction steel in mm². Defaults: 300000 / (0.75 × 420 × 1.4) = 680.3 mm².
            d.Avf = Vu * 1000.0 / (d.phiShear * fy * d.mu);
            // Moment in kN·mm. Defaults: 300 × 150 + 60 × (400 - 360) = 47400 kN·mm.
            d.Mu = Vu * d.av + Nuc * (h - d.d);
            // The factor 1000 converts kN·mm to N·mm, so Rn is in MPa. Defaults: 47.4e6 / (0.9 ×
            // 400 × 360²) ≈ 1.016 MPa.
            double Rn = d.Mu * 1000.0 / (d.phiFlexure * v * d.d * d.d);
            // The Max inside the root stops an oversized Rn from producing NaN; in that case rho
            // falls to 0.85 fc / fy. Defaults: rho ≈ 0.0607 × (1 - √0.9203) ≈ 0.00247, giving Af ≈
            // 356 mm².
            d.rho = 0.85 * fc / fy * (1.0 - Math.Sqrt(Math.Max(0.0, 1.0 - (2.0 * Rn / (0.85 * fc)))));
            d.rho = Math.Max(d.rho, 0.0);
            d.Af = Math.Max(d.rho * v * d.d, 0.0);
            // Steel resisting the horizontal tension. Defaults: 60000 / (0.75 × 420) ≈ 190.5 mm².
            double Anh = Nuc * 1000.0 / (d.phiShear * fy);
            // Defaults: 0.04 × 30 × 144000 / 420 ≈ 411.4 mm².
            d.AnMin = 0.04 * fc * v * d.d / fy;
            // Defaults: max(356 + 190.5, 453.5 + 190.5, 411.4) = 644.0 mm², so the shear-friction
            // branch governs.
            d.AnReq = Math.Max(Math.Max(d.Af + Anh, (2.0 / 3.0) * d.Avf + Anh), d.AnMin);
            // Half of the primary steel above the tension part. Defaults: 0.5 × (644.0 - 190.5) ≈
            // 226.8 mm².
            d.AhReq = Math.Max(0.5 * (d.AnReq - Anh), 0.0);

            double Pmax = Vu * 1000.0;
            // The whole factored load is spread over width × bearing length. Defaults: 300000 /
            // (400 × 200) = 3.75 MPa, against a limit of 0.65 × 0.85 × 30 ≈ 16.6 MPa.
            d.bearingStress = Pmax / (v * bearingLength);
            double phiBearing = 0.65;
            d.fbrgMax = phiBearing * 0.85 * fc;
            d.bearingOK = d.bearingStress <= d.fbrgMax;

            d.AbAn = GetBarArea(barSizeAn);
            d.AbAh = GetBarArea(barSizeAh);
            // Rounding up makes the provided area at least the required area. A required area of 0
            // yields 0 bars.
            d.nAn = (int)Math.Ceiling(d.AnReq / d.AbAn);
            d.nAh = (int)Math.Ceiling(d.AhReq / d.AbAh);

            double psi_t = 1.3;
            double psi_e = 1.0;
            // The 0.8 factor applies only to primary bars of 20 mm or smaller.
            double psi_s = (barSizeAn <= 20) ? 0.8 : 1.0;
            double psi_g = 1.0;
            // The earlier fc > 0 check means the 300 mm value only acts as the lower bound through
            // Math.Max. Defaults: 420 × 1.3 × 0.8 / (1.7 × √30) × 16 ≈ 750.6 mm.
            d.ld = 300.0;
            if (fc > 0.0)
            {
                double sqrtFc = Math.Sqrt(fc);
                d.ld = (fy * psi_t * psi_e * psi_s / (1.7 * psi_g * sqrtFc)) * barSizeAn;
                d.ld = Math.Max(d.ld, 300.0);
            }

            // data is assigned only on this success path; every early return leaves it null.
            data = d;
            return true;
        }
    }
}
