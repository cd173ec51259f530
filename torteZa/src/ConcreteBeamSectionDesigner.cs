/*
 * Runs a reinforced-concrete beam section design from one form. An edit in any text box, or a
 * Calculate click, flows through ClampBarQtyToAci, then ReadInputs, then BeamDesign.PerformDesign,
 * then UpdateResults and a redraw of the section panel. Every step works on one shared BeamDesign
 * that the panel also reads, so replacing it means updating both references, as Reset does.
 * Calculate adds a warning shown once when the required ratio calls for top bars that are not
 * entered. The report buttons write a PDF from whatever results the shared object holds, and
 * keyboard shortcuts go through the same button handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using concretebeamdesigner;

namespace torteZa
{
    /// <summary>
    /// Main form of the beam designer. It reads the text boxes into one shared BeamDesign, runs the
    /// design, fills the result labels and redraws the section panel. It also limits each layer's
    /// bar count so the bars fit across the width.
    /// </summary>
    public class ConcreteBeamSectionDesigner : Form
    {
        /// <summary>
        /// Created in the constructor and replaced only in btnReset_Click. Everywhere else it is
        /// filled in place by ReadInputs and PerformDesign, then read by UpdateResults, the prompt
        /// check, the report buttons and the section panel.
        /// </summary>
        private BeamDesign beamDesign;
        /// <summary>
        /// Built once and added inside pnlSection. After that it is only invalidated, never
        /// rebuilt, so its Beam property must follow any replacement of beamDesign.
        /// </summary>
        private BeamSectionPanel sectionPanel;
        /// <summary>
        /// Minimum clear spacing between bars never goes below this value, in mm.
        /// GetMinClearSpacing raises it to the bar diameter for larger bars.
        /// </summary>
        private const double AciMinClearSpacingMm = 25;

        // Professional Theme Colors
        private static readonly Color AccentBlue = Color.FromArgb(37, 99, 235);
        /// <summary>
        /// Used as the preview button colour and, in UpdateResults, to mark a doubly reinforced
        /// section type.
        /// </summary>
        private static readonly Color LightBlue = Color.FromArgb(59, 130, 246);
        /// <summary>
        /// Used for the export button and for the acceptable design status.
        /// </summary>
        private static readonly Color SuccessGreen = Color.FromArgb(22, 163, 74);
        /// <summary>
        /// Used only for the not-acceptable design status label.
        /// </summary>
        private static readonly Color DangerRed = Color.FromArgb(220, 38, 38);
        /// <summary>
        /// Used for the reset button background.
        /// </summary>
        private static readonly Color NeutralGray = Color.FromArgb(107, 114, 128);
        /// <summary>
        /// The default colour for labels in every group box. It is also the colour Reset and the
        /// prompt's else branch restore after a status or warning colour.
        /// </summary>
        private static readonly Color TextDark = Color.FromArgb(55, 65, 81);
        private static readonly Color TextMuted = Color.FromArgb(107, 114, 128);
        /// <summary>
        /// Fills every group box, so the inputs and results sit on white cards.
        /// </summary>
        private static readonly Color CardWhite = Color.White;
        /// <summary>
        /// Fills the form and the button panel around the cards.
        /// </summary>
        private static readonly Color SurfaceBg = Color.FromArgb(243, 244, 246);
        /// <summary>
        /// Keeps the top-bar warning dialog to one showing per episode. PromptForTopBarsIfNeeded
        /// clears it once top bars are given or the condition goes away, and Reset clears it too.
        /// </summary>
        private bool _topBarPromptShown = false;

        /// <summary>
        /// The order matters: the controls must exist before they are styled, and the text boxes
        /// must already hold their designer texts before the live-update handler is attached.
        /// </summary>
        public ConcreteBeamSectionDesigner()
        {
            // Every control field used below, including pnlSection, stays null until this call
            // creates it.
            InitializeComponent();
            // Starts with no design run on it. The first live update or Calculate fills it in
            // place.
            beamDesign = new BeamDesign();
            // The panel holds a reference to beamDesign, not a copy. Any code that replaces
            // beamDesign must also reassign sectionPanel.Beam, or the drawing keeps showing the
            // old object.
            sectionPanel = new BeamSectionPanel
            {
                Beam = beamDesign,
                Dock = DockStyle.Fill
            };
            // Dock Fill, set just above, makes the panel resize with pnlSection and its group box.
            pnlSection.Controls.Add(sectionPanel);

            // The results labels get their neutral colours here. UpdateResults later gives the
            // status and section-type labels their own colours.
            ApplyProfessionalTheme();
            // Called after InitializeComponent, because it attaches tips to the text boxes created
            // there.
            SetupTooltips();
            // Runs after InitializeComponent, so the designer's initial Text assignments do not
            // trigger live updates. Only text boxes that exist at this point get the handler.
            WireDynamicEvents();
            // Writes to the left status label. The right label keeps its fixed shortcut text from
            // InitializeComponent.
            UpdateStatusBar("Ready - Enter design parameters");
        }

        /// <summary>
        /// Controls created and laid out in InitializeComponent. The txt boxes are the inputs read
        /// by ReadInputs and checked by ClampBarQtyToAci, and the lbl fields in the results box are
        /// written by UpdateResults and cleared by Reset.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel mainTableLayout;
        private System.Windows.Forms.TableLayoutPanel panelButtons;
        private System.Windows.Forms.GroupBox groupBoxMaterial;
        private System.Windows.Forms.TextBox txtFc;
        private System.Windows.Forms.TextBox txtFy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBoxGeometry;
        private System.Windows.Forms.TextBox txtB;
        private System.Windows.Forms.TextBox txtH;
        private System.Windows.Forms.TextBox txtCover;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBoxLoading;
        private System.Windows.Forms.TextBox txtMu;
        private System.Windows.Forms.TextBox txtVu;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBoxSteel;
        private System.Windows.Forms.Label lblTopBarsHeader;
        private System.Windows.Forms.Label lblBottomBarsHeader;
        private System.Windows.Forms.Label labelTopDia;
        private System.Windows.Forms.TextBox txtTopBarDia;
        private System.Windows.Forms.Label labelTopQty;
        private System.Windows.Forms.TextBox txtTopBarQty;
        private System.Windows.Forms.Label labelTopDia2;
        private System.Windows.Forms.TextBox txtTopBarDia2;
        private System.Windows.Forms.Label labelTopQty2;
        private System.Windows.Forms.TextBox txtTopBarQty2;
        private System.Windows.Forms.Label labelTopDia3;
        private System.Windows.Forms.TextBox txtTopBarDia3;
        private System.Windows.Forms.Label labelTopQty3;
        private System.Windows.Forms.TextBox txtTopBarQty3;
        private System.Windows.Forms.Label labelBottomDia;
        private System.Windows.Forms.TextBox txtBottomBarDia;
        private System.Windows.Forms.Label labelBottomQty;
        private System.Windows.Forms.TextBox txtBottomBarQty;
        private System.Windows.Forms.Label labelBottomDia2;
        private System.Windows.Forms.TextBox txtBottomBarDia2;
        private System.Windows.Forms.Label labelBottomQty2;
        private System.Windows.Forms.TextBox txtBottomBarQty2;
        private System.Windows.Forms.Label labelBottomDia3;
        private System.Windows.Forms.TextBox txtBottomBarDia3;
        private System.Windows.Forms.Label labelBottomQty3;
        private System.Windows.Forms.TextBox txtBottomBarQty3;
        private System.Windows.Forms.GroupBox groupBoxShear;
        private System.Windows.Forms.Label labelShearDia;
        private System.Windows.Forms.TextBox txtShearBarDia;
        private System.Windows.Forms.Label labelShearLegs;
        private System.Windows.Forms.TextBox txtShearLegs;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Button btnGenerateReport;
        private System.Windows.Forms.Button btnPreviewReport;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.GroupBox groupBoxResults;
        private System.Windows.Forms.Label lblAsRequired;
        private System.Windows.Forms.Label lblRho;
        private System.Windows.Forms.Label lblPhiMn;
        private System.Windows.Forms.Label lblDesignStatus;
        private System.Windows.Forms.Label lblPhiVc;
        private System.Windows.Forms.Label lblFlexuralReinforcement;
        private System.Windows.Forms.Label lblShearReinforcement;
        private System.Windows.Forms.Label lblSectionType;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBoxSection;
        private System.Windows.Forms.Panel pnlSection;
        /// <summary>
        /// Set up in InitializeComponent with a pdf default extension and filter. Only the export
        /// handler opens it.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        /// <summary>
        /// Shows the too-many-bars icon beside a quantity box. ClampBarQtyToAci sets and clears it,
        /// and Reset clears it for all six quantity boxes.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Springs to fill the rest of the strip with right-aligned shortcut help. No code here
        /// changes its text at run time.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusRight;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Owns the ErrorProvider and ToolTip passed to it in InitializeComponent. Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs once from the constructor. StyleGroupBoxes must run before StyleResultsSection,
        /// because the second pass overrides colours the first one sets.
        /// </summary>
        private void ApplyProfessionalTheme()
        {
            BackColor = SurfaceBg;
            StyleGroupBoxes();
            ApplyButtonStyle(btnCalculate, AccentBlue, Color.White);
            ApplyButtonStyle(btnPreviewReport, LightBlue, Color.White);
            ApplyButtonStyle(btnGenerateReport, SuccessGreen, Color.White);
            ApplyButtonStyle(btnReset, NeutralGray, Color.White);
            panelButtons.BackColor = SurfaceBg;
            statusStrip1.BackColor = AccentBlue;
            statusStrip1.SizingGrip = true;
            toolStripStatusLabel1.ForeColor = Color.White;
            toolStripStatusRight.ForeColor = Color.FromArgb(191, 219, 254);
            StyleResultsSection();
        }

        /// <summary>
        /// Setting a group box ForeColor colours its caption, but child controls inherit that
        /// colour. Each child label is therefore set back to TextDark right after. Only the direct
        /// children of each box are visited, so a control nested one level deeper keeps its
        /// designer colours.
        /// </summary>
        private void StyleGroupBoxes()
        {
            GroupBox[] groupBoxes = { groupBoxMaterial, groupBoxGeometry, groupBoxLoading, 
                                      groupBoxSteel, groupBoxShear, groupBoxResults, groupBoxSection };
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
                        // A fixed single border with white fill keeps the input boxes visible
                        // against the white card background.
                        tb.BorderStyle = BorderStyle.FixedSingle;
                        tb.BackColor = Color.White;
                        tb.ForeColor = Color.FromArgb(30, 30, 30);
                    }
                }
            }
        }

        /// <summary>
        /// StyleGroupBoxes has just set every label in the results box to TextDark. This pass turns
        /// the eight caption labels back to the accent colour. Called in the reverse order, the
        /// captions would end up dark.
        /// </summary>
        private void StyleResultsSection()
        {
            Label[] resultHeaders = { label9, label10, label11, label12, label13, label14, label15, label16 };
            foreach (var lbl in resultHeaders)
            {
                lbl.ForeColor = AccentBlue;
            }

            // Result values start dark. UpdateResults later recolours the status and section-type
            // labels, and Reset brings them back to TextDark.
            Label[] resultValues = { lblPhiMn, lblPhiVc, lblAsRequired, lblRho,
                                     lblFlexuralReinforcement, lblShearReinforcement, 
                                     lblSectionType, lblDesignStatus };
            foreach (var lbl in resultValues)
            {
                lbl.ForeColor = TextDark;
            }
        }

        /// <summary>
        /// The hover and pressed colours come from the base colour through ControlPaint.Light and
        /// Dark, so each button keeps its own hue in every state. Flat style with a zero border
        /// lets BackColor show fully. Each call creates its own bold Segoe UI font.
        /// </summary>
        private void ApplyButtonStyle(Button btn, Color backColor, Color foreColor)
        {
            btn.FlatStyle = FlatStyle.Flat;
            btn.FlatAppearance.BorderSize = 0;
            btn.FlatAppearance.MouseOverBackColor = ControlPaint.Light(backColor, 0.15f);
            btn.FlatAppearance.MouseDownBackColor = ControlPaint.Dark(backColor, 0.1f);
            btn.BackColor = backColor;
            btn.ForeColor = foreColor;
            btn.Font = new Font("Segoe UI", 9.0f, FontStyle.Bold);
            btn.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Tips stay up for 10 seconds, appear after 0.4 seconds, and reappear 0.1 seconds after
        /// moving to another control. The units in the texts (MPa, mm, kN, kN-m) are the units
        /// ReadInputs passes to BeamDesign without conversion, and each "\n" splits a tip into two
        /// lines.
        /// </summary>
        private void SetupTooltips()
        {
            toolTip1.AutoPopDelay = 10000;
            toolTip1.InitialDelay = 400;
            toolTip1.ReshowDelay = 100;
            toolTip1.BackColor = Color.FromArgb(30, 41, 59);
            toolTip1.ForeColor = Color.White;

            toolTip1.SetToolTip(txtFc, "Concrete compressive strength (MPa)\nTypical: 20, 25, 30, 35, 40 MPa");
            toolTip1.SetToolTip(txtFy, "Steel yield strength (MPa)\nTypical: 420 MPa (Grade 60)");
            toolTip1.SetToolTip(txtB, "Beam width in millimeters");
            toolTip1.SetToolTip(txtH, "Total beam depth/height in millimeters");
            toolTip1.SetToolTip(txtCover, "Clear cover to reinforcement (mm)\nInterior: 40 mm | Exterior: 50 mm");
            toolTip1.SetToolTip(txtMu, "Factored bending moment (kN-m)\nUltimate demand from load combinations");
            toolTip1.SetToolTip(txtVu, "Factored shear force (kN)\nUltimate demand from load combinations");
            toolTip1.SetToolTip(txtTopBarDia, "Top Layer 1 bar diameter (mm)\nStandard: 10, 12, 16, 20, 25, 32");
            toolTip1.SetToolTip(txtTopBarQty, "Number of top Layer 1 bars");
            toolTip1.SetToolTip(txtTopBarDia2, "Top Layer 2 bar diameter (mm)\nSet to 0 if unused");
            toolTip1.SetToolTip(txtTopBarQty2, "Number of top Layer 2 bars\nSet to 0 if unused");
            toolTip1.SetToolTip(txtTopBarDia3, "Top Layer 3 bar diameter (mm)\nSet to 0 if unused");
            toolTip1.SetToolTip(txtTopBarQty3, "Number of top Layer 3 bars\nSet to 0 if unused");
            toolTip1.SetToolTip(txtBottomBarDia, "Bottom Layer 1 bar diameter (mm)\nStandard: 10, 12, 16, 20, 25, 32");
            toolTip1.SetToolTip(txtBottomBarQty, "Number of bottom Layer 1 bars");
            toolTip1.SetToolTip(txtBottomBarDia2, "Bottom Layer 2 bar diameter (mm)\nSet to 0 if unused");
            toolTip1.SetToolTip(txtBottomBarQty2, "Number of bottom Layer 2 bars\nSet to 0 if unused");
            toolTip1.SetToolTip(txtBottomBarDia3, "Bottom Layer 3 bar diameter (mm)\nSet to 0 if unused");
            toolTip1.SetToolTip(txtBottomBarQty3, "Number of bottom Layer 3 bars\nSet to 0 if unused");
            toolTip1.SetToolTip(txtShearBarDia, "Stirrup bar diameter (mm)\nStandard: 8, 10, 12");
            toolTip1.SetToolTip(txtShearLegs, "Number of stirrup legs (2, 3, or 4)");
        }

        /// <summary>
        /// Handles shortcuts before the focused control sees them, so F5 and the Ctrl keys work
        /// even while typing in a text box. Ctrl+Q is not acted on here and falls through to the
        /// base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks a key as handled, so the focused text box never receives it.
            // keyData includes every held modifier, so Ctrl+Shift+S, for example, matches no case
            // and goes to the base handler. PerformClick runs the same handler as a mouse click,
            // including its dialogs.
            switch (keyData)
            {
                case Keys.F5: btnCalculate.PerformClick(); return true;
                case Keys.Control | Keys.P: btnPreviewReport.PerformClick(); return true;
                case Keys.Control | Keys.S: btnGenerateReport.PerformClick(); return true;
                case (Keys.Control | Keys.R): btnReset.PerformClick(); return true;
                case (Keys.Control | Keys.Q): break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Only the left status label changes. Every handler that finishes, fails or resets reports
        /// through here.
        /// </summary>
        private void UpdateStatusBar(string message)
        {
            toolStripStatusLabel1.Text = message;
        }

        /// <summary>
        /// Restores the same values InitializeComponent puts in the boxes. The design object is
        /// then replaced, so earlier results are discarded.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Reset to default metric values
            txtFc.Text = "25";
            // Each assignment in this block triggers a full live update on a mix of old and new
            // values, for example the new fy with the old width. The quantity boxes are set after
            // their diameters, so each clamp check for a default quantity uses the default
            // diameter and width.
            txtFy.Text = "420";
            txtB.Text = "300";
            txtH.Text = "600";
            txtCover.Text = "40";
            txtMu.Text = "150";
            txtVu.Text = "200";
            txtTopBarDia.Text = "16";
            txtTopBarQty.Text = "2";
            txtTopBarDia2.Text = "0";
            txtTopBarQty2.Text = "0";
            txtTopBarDia3.Text = "0";
            txtTopBarQty3.Text = "0";
            txtBottomBarDia.Text = "20";
            txtBottomBarQty.Text = "4";
            txtBottomBarDia2.Text = "0";
            txtBottomBarQty2.Text = "0";
            txtBottomBarDia3.Text = "0";
            txtBottomBarQty3.Text = "0";
            txtShearBarDia.Text = "10";
            txtShearLegs.Text = "2";

            // Reset results
            lblAsRequired.Text = "--";
            lblRho.Text = "--";
            lblPhiMn.Text = "--";
            lblPhiVc.Text = "--";
            lblDesignStatus.Text = "--";
            // The status and section-type colours were set by UpdateResults, and the flexural
            // label may hold the prompt's orange. Each is reset so "--" appears in the neutral
            // colour.
            lblDesignStatus.ForeColor = TextDark;
            lblFlexuralReinforcement.Text = "--";
            lblFlexuralReinforcement.ForeColor = TextDark;
            lblShearReinforcement.Text = "--";
            lblSectionType.Text = "--";
            lblSectionType.ForeColor = TextDark;

            // Blank text removes the error icon. The diameter boxes never get an error, so only
            // the quantity boxes are cleared.
            errorProvider1.SetError(txtBottomBarQty, "");
            errorProvider1.SetError(txtBottomBarQty2, "");
            errorProvider1.SetError(txtBottomBarQty3, "");
            errorProvider1.SetError(txtTopBarQty, "");
            errorProvider1.SetError(txtTopBarQty2, "");
            errorProvider1.SetError(txtTopBarQty3, "");

            // This must run after the Text assignments above. Each assignment fires DynamicUpdate,
            // which runs the design on the old object. A fresh BeamDesign then drops those
            // results, so the report buttons once again ask for a calculation.
            beamDesign = new BeamDesign();
            // Keeps the drawing and the form on the same object. Without this the panel would keep
            // drawing the discarded design.
            sectionPanel.Beam = beamDesign;
            // Forces a repaint from the fresh object rather than the last live result.
            sectionPanel.Invalidate();

            // Lets the top-bar warning show again after a reset.
            _topBarPromptShown = false;

            // Written last, so it replaces the live-update status messages produced by the
            // assignments above.
            UpdateStatusBar("Reset - Default values restored");
        }

        /// <summary>
        /// When both culture tries fail, double.Parse runs on the same text in the current culture
        /// and usually throws, so ReadInputs aborts instead of storing a silent 0. double.Parse
        /// also accepts the current culture's group separators, so some text both tries reject
        /// still parses here.
        /// </summary>
        private double ParseDouble(TextBox tb) =>
            TryParseDouble(tb, out double v) ? v : double.Parse(tb.Text);

        /// <summary>
        /// Reads decimals the same way as the clamp check; empty or non-numeric text throws here. Both
        /// callers catch the exception. A throw partway through leaves the earlier fields already
        /// written into beamDesign.
        /// </summary>
        private void ReadInputs()
        {
            beamDesign.Fc = ParseDouble(txtFc);
            beamDesign.Fy = ParseDouble(txtFy);
            beamDesign.B = ParseDouble(txtB);
            beamDesign.H = ParseDouble(txtH);
            beamDesign.Cover = ParseDouble(txtCover);
            beamDesign.Mu = ParseDouble(txtMu);
            beamDesign.Vu = ParseDouble(txtVu);

            beamDesign.TopBarDiameter = ParseDouble(txtTopBarDia);
            // Quantities and the leg count use plain int.Parse in the current culture, not the
            // two-culture helper. Text like "2.0" throws here, although the clamp check simply
            // counts it as 1 and moves on.
            beamDesign.TopBarQuantity = int.Parse(txtTopBarQty.Text);
            beamDesign.TopBarDiameter2 = ParseDouble(txtTopBarDia2);
            beamDesign.TopBarQuantity2 = int.Parse(txtTopBarQty2.Text);
            beamDesign.TopBarDiameter3 = ParseDouble(txtTopBarDia3);
            beamDesign.TopBarQuantity3 = int.Parse(txtTopBarQty3.Text);

            beamDesign.BottomBarDiameter = ParseDouble(txtBottomBarDia);
            beamDesign.BottomBarQuantity = int.Parse(txtBottomBarQty.Text);
            beamDesign.BottomBarDiameter2 = ParseDouble(txtBottomBarDia2);
            beamDesign.BottomBarQuantity2 = int.Parse(txtBottomBarQty2.Text);
            beamDesign.BottomBarDiameter3 = ParseDouble(txtBottomBarDia3);
            beamDesign.BottomBarQuantity3 = int.Parse(txtBottomBarQty3.Text);

            beamDesign.ShearBarDiameter = ParseDouble(txtShearBarDia);
            // No range check is applied. Zero or negative legs and diameters reach BeamDesign as
            // typed.
            beamDesign.ShearNumberOfLegs = int.Parse(txtShearLegs.Text);
        }

        // Helper methods for spacing calculations
        private double GetMinClearSpacing(double dbMm) => Math.Max(AciMinClearSpacingMm, dbMm);
        
        /// <summary>
        /// This is n·db + (n−1)·s ≤ B − 2·cover solved for n. Adding one spacing to the width
        /// covers the fact that n bars have only n−1 gaps. For example, B=300, cover=40, Ø20, s=25:
        /// (300−80+25)/(20+25) = 245/45 → 5 bars. The cover is used exactly as entered.
        /// </summary>
        private int GetMaxBarsThatFit(double B, double coverToBar, double db, double sMinClear)
        {
            double usableWidth = B - 2.0 * coverToBar + sMinClear;
            double perBarEnvelope = db + sMinClear;
            // Guards the division below. With db > 0 from the caller, this only fires on a
            // negative spacing.
            if (perBarEnvelope <= 0.0) return 0;
            // Floor rounds down, so room for 4.9 envelopes gives 4 bars. A negative usable width,
            // such as B=100 with cover=60, gives a negative count that the next line raises to 1.
            int maxCount = (int)Math.Floor(usableWidth / perBarEnvelope);
            // Never returns less than 1, even when the width cannot hold one bar. A single bar is
            // therefore never flagged.
            return Math.Max(1, maxCount);
        }

        /// <summary>
        /// Tries the invariant culture first, so "2.5" is read the same on any machine, then falls
        /// back to the user's culture.
        /// </summary>
        private bool TryParseDouble(TextBox tb, out double v) =>
            double.TryParse(tb.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ||
            double.TryParse(tb.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out v);

        /// <summary>
        /// Integer style allows only whitespace and a leading sign, so "4.0" or "1,000" fail in
        /// both cultures. The clamp then treats the quantity as 1.
        /// </summary>
        private bool TryParseInt(TextBox tb, out int v) =>
            int.TryParse(tb.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out v) ||
            int.TryParse(tb.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out v);

        /// <summary>
        /// Lowers a layer's quantity to what fits and shows an error icon when it had to be
        /// lowered. It does nothing when width, cover or diameter do not parse, or when the
        /// diameter is 0 or less. An unused layer (Ø0) is therefore neither clamped nor has its
        /// error cleared.
        /// </summary>
        private void ClampBarQtyToAci(TextBox qtyBox, TextBox diaBox, bool isTopLayer)
        {
            // Width and cover are re-read from their boxes on every call rather than from
            // beamDesign. The check therefore follows the visible text even when ReadInputs later
            // fails on some other box.
            if (!TryParseDouble(txtB, out double B)) return;
            if (!TryParseDouble(txtCover, out double coverToBar)) return;
            if (!TryParseDouble(diaBox, out double db) || db <= 0.0) return;

            // The spacing is the larger of 25 mm and the bar size. For example, Ø20 keeps 25 mm
            // and Ø32 raises it to 32 mm.
            double sMinClear = GetMinClearSpacing(db);
            // Example with B=300, cover=40, Ø32 and s=32: (300−80+32)/(32+32) = 252/64 = 3.94,
            // giving 3 bars. A quantity of 4 would be rewritten to 3.
            int maxAllowed = GetMaxBarsThatFit(B, coverToBar, db, sMinClear);
            // An unparsable or zero quantity counts as 1 only for this comparison. The box text is
            // left as typed.
            if (!TryParseInt(qtyBox, out int qty) || qty < 1) qty = 1;

            // Equality passes: with maxAllowed 5, a quantity of 5 keeps its text and has its icon
            // cleared.
            if (qty > maxAllowed)
            {
                // Detaching the handler stops the Text change below from re-entering DynamicUpdate
                // while the clamp is still running.
                qtyBox.TextChanged -= DynamicUpdate;
                // Only a value above the limit is rewritten. A quantity of 0 or blank text stays
                // as typed because it was compared as 1.
                qtyBox.Text = maxAllowed.ToString();
                // Keeps the caret at the end of the rewritten number, so typing continues
                // naturally.
                qtyBox.SelectionStart = qtyBox.Text.Length;
                qtyBox.TextChanged += DynamicUpdate;
                errorProvider1.SetError(qtyBox,
                    $"Too many bars for ACI min clear spacing.\nMax allowed = {maxAllowed} (s_clear >= {sMinClear:0.#} mm).");
            }
            else
            {
                // Also runs when the quantity text does not parse, so a half-typed box never keeps
                // a stale icon.
                errorProvider1.SetError(qtyBox, "");
            }
        }

        /// <summary>
        /// Only the children of each top-level control are examined. A text box placed directly on
        /// the form would not be wired. Here the top-level controls are the main layout and the
        /// status strip.
        /// </summary>
        private void WireDynamicEvents()
        {
            foreach (Control child in Controls)
            {
                WireControlEvents(child);
            }
        }

        /// <summary>
        /// Recurses into group boxes and layout panels, because the text boxes sit inside them and
        /// not directly on the form.
        /// </summary>
        private void WireControlEvents(Control parent)
        {
            // A TextBox is not searched further; any other control with children is. This runs
            // once at construction, so a box added later gets no live updates, and running it
            // again would attach the handler a second time.
            foreach (Control child in parent.Controls)
            {
                if (child is TextBox tb)
                {
                    tb.TextChanged += DynamicUpdate;
                }
                else if (child.HasChildren)
                {
                    WireControlEvents(child);
                }
            }
        }

        /// <summary>
        /// Runs on every keystroke in any text box. Half-typed input such as "" or "-" makes
        /// ReadInputs throw, so errors are swallowed and the labels keep the last good results.
        /// Unlike Calculate, this never opens the top-bar dialog.
        /// </summary>
        private void DynamicUpdate(object sender, EventArgs e)
        {
            try
            {
                // Clamping comes before ReadInputs, so the design always sees the lowered
                // quantities.
                ClampBarQtyToAci(txtBottomBarQty, txtBottomBarDia, false);
                ClampBarQtyToAci(txtBottomBarQty2, txtBottomBarDia2, false);
                ClampBarQtyToAci(txtBottomBarQty3, txtBottomBarDia3, false);
                ClampBarQtyToAci(txtTopBarQty, txtTopBarDia, true);
                ClampBarQtyToAci(txtTopBarQty2, txtTopBarDia2, true);
                ClampBarQtyToAci(txtTopBarQty3, txtTopBarDia3, true);
                ReadInputs();
                // Runs on the object ReadInputs has just filled. If either throws, the catch below
                // leaves the labels, the panel and the status bar on the previous good result.
                beamDesign.PerformDesign();
                UpdateResults();
                sectionPanel.Invalidate();

                // The live status shows φVc, while Calculate's status shows As,req. Both read the
                // same fields written by PerformDesign.
                string status = beamDesign.IsDesignOK ? "ACCEPTABLE" : "NOT ACCEPTABLE";
                UpdateStatusBar($"Live update - {status} | φMn = {beamDesign.PhiMn:F2} kN-m | φVc = {beamDesign.PhiVc:F2} kN");
            }
            catch { }
        }

        /// <summary>
        /// Same pipeline as DynamicUpdate, but failures are shown in a dialog and the top-bar check
        /// runs. An exception from ReadInputs or PerformDesign skips UpdateResults, so the labels
        /// keep the previous results, while beamDesign may already hold some newly read inputs.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                ClampBarQtyToAci(txtBottomBarQty, txtBottomBarDia, false);
                ClampBarQtyToAci(txtBottomBarQty2, txtBottomBarDia2, false);
                ClampBarQtyToAci(txtBottomBarQty3, txtBottomBarDia3, false);
                ClampBarQtyToAci(txtTopBarQty, txtTopBarDia, true);
                ClampBarQtyToAci(txtTopBarQty2, txtTopBarDia2, true);
                ClampBarQtyToAci(txtTopBarQty3, txtTopBarDia3, true);
                ReadInputs();
                beamDesign.PerformDesign();
                UpdateResults();
                // Runs after UpdateResults so its warning text replaces the bar list that
                // UpdateResults just wrote.
                PromptForTopBarsIfNeeded();
                sectionPanel.Invalidate();

                string status = beamDesign.IsDesignOK ? "DESIGN ACCEPTABLE" : "DESIGN NOT ACCEPTABLE";
                // As,req is rounded to whole mm², so 1256.6 is shown as 1257.
                UpdateStatusBar($"Calculated - {status} | φMn = {beamDesign.PhiMn:F2} kN-m | As,req = {beamDesign.AsRequired:F0} mm²");
            }
            catch (Exception ex)
            {
                UpdateStatusBar("Error in calculation");
                MessageBox.Show("Error in calculation: " + ex.Message, "Calculation Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads only beamDesign, never the text boxes. It shows what the last successful
        /// ReadInputs and PerformDesign left behind.
        /// </summary>
        private void UpdateResults()
        {
            // The same rounding to whole mm² as the status bar, so the two always agree.
            lblAsRequired.Text = $"{beamDesign.AsRequired:F0} mm²";

            // Ratios are stored as fractions and shown as percent. For example, 0.00745 is shown
            // as 0.745%.
            string rhoText = $"Bottom:\n  Required: {beamDesign.Rho * 100:F3}%\n  Provided: {beamDesign.RhoProvided * 100:F3}%";

            // Stays 0 when there is no top steel or the section size is zero, and the Top block is
            // then left out.
            double rhoProvidedCompression = 0;
            if (beamDesign.AsTop > 0 && beamDesign.B > 0 && beamDesign.D > 0)
            {
                // Example: AsTop = 402, B = 300 and D = 540 give 402 / 162000 = 0.00248, shown as
                // 0.248%.
                rhoProvidedCompression = beamDesign.AsTop / (beamDesign.B * beamDesign.D);
                rhoText += $"\n\nTop:\n  Required: N/A (compression)\n  Provided: {rhoProvidedCompression * 100:F3}%";
            }

            double rhoProvidedTotal, rhoRequiredTotal;
            // The Total block needs the same positive B and D as the Top block. When either is
            // zero or negative, the label ends after the Bottom block.
            if (beamDesign.B > 0 && beamDesign.D > 0)
            {
                // Top steel is added to the provided total, but the required total is the bottom
                // ratio alone, because no compression steel requirement is computed here.
                rhoProvidedTotal = beamDesign.RhoProvided + rhoProvidedCompression;
                rhoRequiredTotal = beamDesign.Rho;
                rhoText += $"\n\nTotal:\n  Required: {rhoRequiredTotal * 100:F3}%\n  Provided: {rhoProvidedTotal * 100:F3}%";
            }
            lblRho.Text = rhoText;

            lblPhiMn.Text = $"{beamDesign.PhiMn:F2} kN-m";
            lblPhiVc.Text = $"{beamDesign.PhiVc:F2} kN";

            // The label text and its colour both follow IsDoublyReinforced, so the colour alone
            // also shows the section type.
            lblSectionType.Text = beamDesign.IsDoublyReinforced ? "Doubly Reinforced" : "Singly Reinforced";
            lblSectionType.ForeColor = beamDesign.IsDoublyReinforced ? LightBlue : TextDark;

            string flexText = "";
            // The bar list always puts bottom layers first, then top layers, each in layer order 1
            // to 3.
            if (beamDesign.BottomBarDiameter > 0 && beamDesign.BottomBarQuantity > 0)
            {
                // Area is the number of bars times π·(d/2)². For example, 4 × Ø20 = 4 · π · 100 ≈
                // 1257 mm².
                double areaBottom1 = Math.PI * Math.Pow(beamDesign.BottomBarDiameter / 2, 2) * beamDesign.BottomBarQuantity;
                flexText += $"Bottom L1: {beamDesign.BottomBarQuantity} - Ø{beamDesign.BottomBarDiameter:F0} mm (As = {areaBottom1:F0} mm²)";
            }
            if (beamDesign.BottomBarDiameter2 > 0 && beamDesign.BottomBarQuantity2 > 0)
            {
                double areaBottom2 = Math.PI * Math.Pow(beamDesign.BottomBarDiameter2 / 2, 2) * beamDesign.BottomBarQuantity2;
                // A newline is added only when an earlier layer has already written a line, so the
                // text never starts with a blank line.
                if (flexText.Length > 0) flexText += "\n";
                flexText += $"Bottom L2: {beamDesign.BottomBarQuantity2} - Ø{beamDesign.BottomBarDiameter2:F0} mm (As = {areaBottom2:F0} mm²)";
            }
            if (beamDesign.BottomBarDiameter3 > 0 && beamDesign.BottomBarQuantity3 > 0)
            {
                double areaBottom3 = Math.PI * Math.Pow(beamDesign.BottomBarDiameter3 / 2, 2) * beamDesign.BottomBarQuantity3;
                if (flexText.Length > 0) flexText += "\n";
                flexText += $"Bottom L3: {beamDesign.BottomBarQuantity3} - Ø{beamDesign.BottomBarDiameter3:F0} mm (As = {areaBottom3:F0} mm²)";
            }
            if (beamDesign.TopBarDiameter > 0 && beamDesign.TopBarQuantity > 0)
            {
                double areaTop1 = Math.PI * Math.Pow(beamDesign.TopBarDiameter / 2, 2) * beamDesign.TopBarQuantity;
                if (flexText.Length > 0) flexText += "\n";
                flexText += $"Top L1: {beamDesign.TopBarQuantity} - Ø{beamDesign.TopBarDiameter:F0} mm (As = {areaTop1:F0} mm²)";
            }
            if (beamDesign.TopBarDiameter2 > 0 && beamDesign.TopBarQuantity2 > 0)
            {
                double areaTop2 = Math.PI * Math.Pow(beamDesign.TopBarDiameter2 / 2, 2) * beamDesign.TopBarQuantity2;
                if (flexText.Length > 0) flexText += "\n";
                flexText += $"Top L2: {beamDesign.TopBarQuantity2} - Ø{beamDesign.TopBarDiameter2:F0} mm (As = {areaTop2:F0} mm²)";
            }
            if (beamDesign.TopBarDiameter3 > 0 && beamDesign.TopBarQuantity3 > 0)
            {
                double areaTop3 = Math.PI * Math.Pow(beamDesign.TopBarDiameter3 / 2, 2) * beamDesign.TopBarQuantity3;
                if (flexText.Length > 0) flexText += "\n";
                flexText += $"Top L3: {beamDesign.TopBarQuantity3} - Ø{beamDesign.TopBarDiameter3:F0} mm (As = {areaTop3:F0} mm²)";
            }
            // A layer counts only when both its diameter and quantity are positive. If none
            // qualifies, the text from BeamDesign is shown instead.
            lblFlexuralReinforcement.Text = flexText.Length > 0 ? flexText : beamDesign.FlexuralReinforcement;

            // Three outcomes: reinforcement sized for a computed Vs, minimum reinforcement when
            // VsRequired is zero or less, or not required at all. Spacing and areas are rounded to
            // whole millimetres.
            if (beamDesign.ShearReinforcementRequired)
            {
                if (beamDesign.VsRequired > 0)
                {
                    lblShearReinforcement.Text = $"Ø{beamDesign.StirrupDiameter} mm @ {beamDesign.StirrupSpacing:F0} mm c/c " +
                                                  $"(Av = {beamDesign.AvProvided:F0} mm², {beamDesign.NumberOfLegs} legs, Vs = {beamDesign.VsRequired:F2} kN)";
                }
                else
                {
                    lblShearReinforcement.Text = $"Ø{beamDesign.StirrupDiameter} mm @ {beamDesign.StirrupSpacing:F0} mm c/c " +
                                                  $"(Minimum reinforcement, Av = {beamDesign.AvProvided:F0} mm², {beamDesign.NumberOfLegs} legs)";
                }
            }
            else
            {
                // The bracketed condition is fixed display text. The branch is chosen only by
                // ShearReinforcementRequired from BeamDesign.
                lblShearReinforcement.Text = "Not required (Vu ≤ 0.5×φVc)";
            }

            // The status colour here is what Reset later sets back to TextDark.
            if (beamDesign.IsDesignOK)
            {
                lblDesignStatus.Text = "✓ DESIGN ACCEPTABLE";
                lblDesignStatus.ForeColor = SuccessGreen;
            }
            else
            {
                lblDesignStatus.Text = "✗ DESIGN NOT ACCEPTABLE";
                lblDesignStatus.ForeColor = DangerRed;
            }
        }

        // Prompt user to provide top bars for doubly reinforced designs
        private void PromptForTopBarsIfNeeded()
        {
            // Either condition asks for top bars. The first is the required ratio above the
            // maximum. The second applies to a failing design already past 85% of the maximum. For
            // example, with RhoMax = 0.02, a failing design with Rho above 0.017 triggers it.
            bool isDoublyByProps = beamDesign.RhoMax > 0 && beamDesign.Rho > beamDesign.RhoMax;
            bool isDoublyByDesign = !beamDesign.IsDesignOK && beamDesign.RhoMax > 0 && beamDesign.Rho > beamDesign.RhoMax * 0.85;

            // Only top layer 1 is checked. Bars entered only in layers 2 or 3 still count as
            // unprovided and can raise the warning.
            bool topUnprovided = beamDesign.TopBarQuantity <= 0 || beamDesign.TopBarDiameter <= 0;

            if ((isDoublyByProps || isDoublyByDesign) && topUnprovided)
            {
                // Returns before the label is rewritten, so repeated Calculates after the first
                // warning keep the bar list from UpdateResults.
                if (_topBarPromptShown) return;
                _topBarPromptShown = true;

                MessageBox.Show(
                    "This beam is DOUBLY REINFORCED based on Mu.\n\n" +
                    "Please provide TOP (compression) reinforcement to complete the design.\n" +
                    "Enter Top Bar Diameter and Top Bar Quantity.",
                    "Top Reinforcement Required",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                // Moving focus and selecting the text lets the user type the top diameter straight
                // away, replacing the old value.
                txtTopBarDia.Focus();
                txtTopBarDia.SelectAll();

                // This text overrides the label that UpdateResults just filled.
                lblFlexuralReinforcement.Text = "Top reinforcement is REQUIRED (doubly reinforced), but not provided.\n" +
                                                "Please enter Top Bar Diameter and Quantity.";
                // The else branch below uses this exact orange to tell that the label is showing
                // the warning. Change both places together.
                lblFlexuralReinforcement.ForeColor = Color.FromArgb(234, 88, 12);
            }
            else
            {
                // Clearing the flag here lets the dialog return the next time the condition
                // reappears after being resolved.
                _topBarPromptShown = false;
                if (lblFlexuralReinforcement.ForeColor == Color.FromArgb(234, 88, 12))
                {
                    lblFlexuralReinforcement.ForeColor = TextDark;
                }
            }
        }

        /// <summary>
        /// Export goes through a save dialog. The shown guard and ReportGenerator both work on the
        /// shared beamDesign, not on the text boxes.
        /// </summary>
        private void btnGenerateReport_Click(object sender, EventArgs e)
        {
            try
            {
                // An AsRequired of exactly 0 is taken to mean no design has been run yet. Live
                // updates also run the design, so typing alone can pass this check.
                if (beamDesign.AsRequired == 0)
                {
                    MessageBox.Show("Please calculate the design first before generating a report.",
                                  "No Calculation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Cancelling the dialog does nothing: no file is written and the status is
                // unchanged.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    var reportGenerator = new ReportGenerator(beamDesign);
                    // Writes the report from the current beamDesign, which may hold live-update
                    // results that were never confirmed with Calculate.
                    reportGenerator.GenerateReport(saveFileDialog.FileName);
                    // The status bar shows only the file name, while the dialog below shows the
                    // full path.
                    UpdateStatusBar($"PDF exported to {Path.GetFileName(saveFileDialog.FileName)}");
                    MessageBox.Show("PDF report generated successfully!\n\nSaved to: " + saveFileDialog.FileName,
                                  "Report Generated", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                UpdateStatusBar("Error generating report");
                MessageBox.Show("Error generating report: " + ex.Message, "Report Error",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the same report as export, but into the temp folder, and opens it with the
        /// system's PDF handler instead of asking for a path.
        /// </summary>
        private void btnPreviewReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (beamDesign.AsRequired == 0)
                {
                    MessageBox.Show("Please calculate the design first before previewing a report.",
                                  "No Calculation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The name is unique only to the second, so two previews in the same second write
                // to the same file.
                string tempPath = Path.Combine(Path.GetTempPath(), $"BeamDesign_Preview_{DateTime.Now:yyyyMMdd_HHmmss}.pdf");

                var reportGenerator = new ReportGenerator(beamDesign);
                reportGenerator.GenerateReport(tempPath);

                // Opens a viewer only if the generator actually produced the file.
                if (File.Exists(tempPath))
                {
                    // UseShellExecute makes the operating system open the file with the
                    // application registered for PDF. Without it, Process.Start would try to run
                    // the PDF as a program.
                    var psi = new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = tempPath,
                        UseShellExecute = true
                    };
                    // The viewer process is started and not waited on. The temp file is not
                    // deleted afterwards.
                    System.Diagnostics.Process.Start(psi);
                    UpdateStatusBar("Preview opened in default PDF viewer");
                }
                else
                {
                    MessageBox.Show("Failed to generate preview file.", "Preview Error",
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                UpdateStatusBar("Error previewing report");
                MessageBox.Show("Error previewing report: " + ex.Message, "Preview Error",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the ErrorProvider and the ToolTip created in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-by-three grid: material, geometry and loads in a 115-pixel row; steel,
        /// shear and buttons in a 290-pixel row; results spanning two columns beside the section
        /// group in the remaining height. The starting texts match the Reset defaults. Button Click
        /// handlers are wired here, but text box handlers are attached later by WireDynamicEvents,
        /// so filling these texts runs no design.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxMaterial = new System.Windows.Forms.GroupBox();
            this.txtFy = new System.Windows.Forms.TextBox();
            this.txtFc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxGeometry = new System.Windows.Forms.GroupBox();
            this.txtCover = new System.Windows.Forms.TextBox();
            this.txtH = new System.Windows.Forms.TextBox();
            this.txtB = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxLoading = new System.Windows.Forms.GroupBox();
            this.txtVu = new System.Windows.Forms.TextBox();
            this.txtMu = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxSteel = new System.Windows.Forms.GroupBox();
            this.lblTopBarsHeader = new System.Windows.Forms.Label();
            this.lblBottomBarsHeader = new System.Windows.Forms.Label();
            this.txtBottomBarQty = new System.Windows.Forms.TextBox();
            this.labelBottomQty = new System.Windows.Forms.Label();
            this.txtBottomBarDia = new System.Windows.Forms.TextBox();
            this.labelBottomDia = new System.Windows.Forms.Label();
            this.txtTopBarQty = new System.Windows.Forms.TextBox();
            this.labelTopQty = new System.Windows.Forms.Label();
            this.txtTopBarDia = new System.Windows.Forms.TextBox();
            this.labelTopDia = new System.Windows.Forms.Label();
            this.labelTopDia2 = new System.Windows.Forms.Label();
            this.txtTopBarDia2 = new System.Windows.Forms.TextBox();
            this.labelTopQty2 = new System.Windows.Forms.Label();
            this.txtTopBarQty2 = new System.Windows.Forms.TextBox();
            this.labelTopDia3 = new System.Windows.Forms.Label();
            this.txtTopBarDia3 = new System.Windows.Forms.TextBox();
            this.labelTopQty3 = new System.Windows.Forms.Label();
            this.txtTopBarQty3 = new System.Windows.Forms.TextBox();
            this.labelBottomDia2 = new System.Windows.Forms.Label();
            this.txtBottomBarDia2 = new System.Windows.Forms.TextBox();
            this.labelBottomQty2 = new System.Windows.Forms.Label();
            this.txtBottomBarQty2 = new System.Windows.Forms.TextBox();
            this.labelBottomDia3 = new System.Windows.Forms.Label();
            this.txtBottomBarDia3 = new System.Windows.Forms.TextBox();
            this.labelBottomQty3 = new System.Windows.Forms.Label();
            this.txtBottomBarQty3 = new System.Windows.Forms.TextBox();
            this.groupBoxShear = new System.Windows.Forms.GroupBox();
            this.txtShearBarDia = new System.Windows.Forms.TextBox();
            this.labelShearDia = new System.Windows.Forms.Label();
            this.txtShearLegs = new System.Windows.Forms.TextBox();
            this.labelShearLegs = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.btnPreviewReport = new System.Windows.Forms.Button();
            this.btnGenerateReport = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.groupBoxResults = new System.Windows.Forms.GroupBox();
            this.lblSectionType = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblShearReinforcement = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblFlexuralReinforcement = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblPhiVc = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblDesignStatus = new System.Windows.Forms.Label();
            this.lblPhiMn = new System.Windows.Forms.Label();
            this.lblRho = new System.Windows.Forms.Label();
            this.lblAsRequired = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBoxSection = new System.Windows.Forms.GroupBox();
            this.pnlSection = new System.Windows.Forms.Panel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusRight = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mainTableLayout.SuspendLayout();
            this.groupBoxMaterial.SuspendLayout();
            this.groupBoxGeometry.SuspendLayout();
            this.groupBoxLoading.SuspendLayout();
            this.groupBoxSteel.SuspendLayout();
            this.groupBoxShear.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.groupBoxResults.SuspendLayout();
            this.groupBoxSection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            this.mainTableLayout.ColumnCount = 3;
            this.mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.mainTableLayout.Controls.Add(this.groupBoxMaterial, 0, 0);
            this.mainTableLayout.Controls.Add(this.groupBoxGeometry, 1, 0);
            this.mainTableLayout.Controls.Add(this.groupBoxLoading, 2, 0);
            this.mainTableLayout.Controls.Add(this.groupBoxSteel, 0, 1);
            this.mainTableLayout.Controls.Add(this.groupBoxShear, 1, 1);
            this.mainTableLayout.Controls.Add(this.panelButtons, 2, 1);
            this.mainTableLayout.Controls.Add(this.groupBoxResults, 0, 2);
            this.mainTableLayout.Controls.Add(this.groupBoxSection, 2, 2);
            this.mainTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayout.Location = new System.Drawing.Point(0, 0);
            this.mainTableLayout.Name = "mainTableLayout";
            this.mainTableLayout.Padding = new System.Windows.Forms.Padding(6);
            this.mainTableLayout.RowCount = 3;
            this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 290F));
            this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayout.Size = new System.Drawing.Size(1100, 728);
            this.mainTableLayout.TabIndex = 0;
            this.groupBoxMaterial.Controls.Add(this.txtFy);
            this.groupBoxMaterial.Controls.Add(this.txtFc);
            this.groupBoxMaterial.Controls.Add(this.label2);
            this.groupBoxMaterial.Controls.Add(this.label1);
            this.groupBoxMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMaterial.Location = new System.Drawing.Point(10, 10);
            this.groupBoxMaterial.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxMaterial.Name = "groupBoxMaterial";
            this.groupBoxMaterial.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxMaterial.Size = new System.Drawing.Size(318, 107);
            this.groupBoxMaterial.TabIndex = 0;
            this.groupBoxMaterial.TabStop = false;
            this.groupBoxMaterial.Text = "Material Properties";
            this.txtFy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFy.Location = new System.Drawing.Point(135, 60);
            this.txtFy.Name = "txtFy";
            this.txtFy.Size = new System.Drawing.Size(140, 23);
            this.txtFy.TabIndex = 2;
            this.txtFy.Text = "420";
            this.txtFc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFc.Location = new System.Drawing.Point(135, 30);
            this.txtFc.Name = "txtFc";
            this.txtFc.Size = new System.Drawing.Size(140, 23);
            this.txtFc.TabIndex = 1;
            this.txtFc.Text = "25";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "fy (MPa):";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "fc' (MPa):";
            this.groupBoxGeometry.Controls.Add(this.txtCover);
            this.groupBoxGeometry.Controls.Add(this.txtH);
            this.groupBoxGeometry.Controls.Add(this.txtB);
            this.groupBoxGeometry.Controls.Add(this.label5);
            this.groupBoxGeometry.Controls.Add(this.label4);
            this.groupBoxGeometry.Controls.Add(this.label3);
            this.groupBoxGeometry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxGeometry.Location = new System.Drawing.Point(336, 10);
            this.groupBoxGeometry.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxGeometry.Name = "groupBoxGeometry";
            this.groupBoxGeometry.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxGeometry.Size = new System.Drawing.Size(318, 107);
            this.groupBoxGeometry.TabIndex = 1;
            this.groupBoxGeometry.TabStop = false;
            this.groupBoxGeometry.Text = "Geometric Properties";
            this.txtCover.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCover.Location = new System.Drawing.Point(115, 79);
            this.txtCover.Name = "txtCover";
            this.txtCover.Size = new System.Drawing.Size(140, 23);
            this.txtCover.TabIndex = 5;
            this.txtCover.Text = "40";
            this.txtH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtH.Location = new System.Drawing.Point(115, 52);
            this.txtH.Name = "txtH";
            this.txtH.Size = new System.Drawing.Size(140, 23);
            this.txtH.TabIndex = 4;
            this.txtH.Text = "600";
            this.txtB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtB.Location = new System.Drawing.Point(115, 25);
            this.txtB.Name = "txtB";
            this.txtB.Size = new System.Drawing.Size(140, 23);
            this.txtB.TabIndex = 3;
            this.txtB.Text = "300";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 15);
            this.label5.TabIndex = 2;
            this.label5.Text = "Cover (mm):";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 15);
            this.label4.TabIndex = 1;
            this.label4.Text = "Height, h (mm):";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "Width, b (mm):";
            this.groupBoxLoading.Controls.Add(this.txtVu);
            this.groupBoxLoading.Controls.Add(this.txtMu);
            this.groupBoxLoading.Controls.Add(this.label7);
            this.groupBoxLoading.Controls.Add(this.label6);
            this.groupBoxLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLoading.Location = new System.Drawing.Point(662, 10);
            this.groupBoxLoading.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxLoading.Name = "groupBoxLoading";
            this.groupBoxLoading.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxLoading.Size = new System.Drawing.Size(428, 107);
            this.groupBoxLoading.TabIndex = 2;
            this.groupBoxLoading.TabStop = false;
            this.groupBoxLoading.Text = "Design Loads";
            this.txtVu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVu.Location = new System.Drawing.Point(110, 57);
            this.txtVu.Name = "txtVu";
            this.txtVu.Size = new System.Drawing.Size(140, 23);
            this.txtVu.TabIndex = 7;
            this.txtVu.Text = "200";
            this.txtMu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMu.Location = new System.Drawing.Point(110, 27);
            this.txtMu.Name = "txtMu";
            this.txtMu.Size = new System.Drawing.Size(140, 23);
            this.txtMu.TabIndex = 6;
            this.txtMu.Text = "150";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 15);
            this.label7.TabIndex = 1;
            this.label7.Text = "Vu (kN):";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 15);
            this.label6.TabIndex = 0;
            this.label6.Text = "Mu (kN-m):";
            this.groupBoxSteel.Controls.Add(this.lblTopBarsHeader);
            this.groupBoxSteel.Controls.Add(this.labelTopDia);
            this.groupBoxSteel.Controls.Add(this.txtTopBarDia);
            this.groupBoxSteel.Controls.Add(this.labelTopQty);
            this.groupBoxSteel.Controls.Add(this.txtTopBarQty);
            this.groupBoxSteel.Controls.Add(this.labelTopDia2);
            this.groupBoxSteel.Controls.Add(this.txtTopBarDia2);
            this.groupBoxSteel.Controls.Add(this.labelTopQty2);
            this.groupBoxSteel.Controls.Add(this.txtTopBarQty2);
            this.groupBoxSteel.Controls.Add(this.labelTopDia3);
            this.groupBoxSteel.Controls.Add(this.txtTopBarDia3);
            this.groupBoxSteel.Controls.Add(this.labelTopQty3);
            this.groupBoxSteel.Controls.Add(this.txtTopBarQty3);
            this.groupBoxSteel.Controls.Add(this.lblBottomBarsHeader);
            this.groupBoxSteel.Controls.Add(this.labelBottomDia);
            this.groupBoxSteel.Controls.Add(this.txtBottomBarDia);
            this.groupBoxSteel.Controls.Add(this.labelBottomQty);
            this.groupBoxSteel.Controls.Add(this.txtBottomBarQty);
            this.groupBoxSteel.Controls.Add(this.labelBottomDia2);
            this.groupBoxSteel.Controls.Add(this.txtBottomBarDia2);
            this.groupBoxSteel.Controls.Add(this.labelBottomQty2);
            this.groupBoxSteel.Controls.Add(this.txtBottomBarQty2);
            this.groupBoxSteel.Controls.Add(this.labelBottomDia3);
            this.groupBoxSteel.Controls.Add(this.txtBottomBarDia3);
            this.groupBoxSteel.Controls.Add(this.labelBottomQty3);
            this.groupBoxSteel.Controls.Add(this.txtBottomBarQty3);
            this.groupBoxSteel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSteel.Location = new System.Drawing.Point(10, 125);
            this.groupBoxSteel.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxSteel.Name = "groupBoxSteel";
            this.groupBoxSteel.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxSteel.Size = new System.Drawing.Size(318, 282);
            this.groupBoxSteel.TabIndex = 3;
            this.groupBoxSteel.TabStop = false;
            this.groupBoxSteel.Text = "Flexural Reinforcement";
            this.lblTopBarsHeader.AutoSize = true;
            this.lblTopBarsHeader.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblTopBarsHeader.Location = new System.Drawing.Point(12, 22);
            this.lblTopBarsHeader.Name = "lblTopBarsHeader";
            this.lblTopBarsHeader.Size = new System.Drawing.Size(55, 15);
            this.lblTopBarsHeader.TabIndex = 100;
            this.lblTopBarsHeader.Text = "Top Bars";
            this.labelTopDia.AutoSize = true;
            this.labelTopDia.Location = new System.Drawing.Point(12, 43);
            this.labelTopDia.Name = "labelTopDia";
            this.labelTopDia.Size = new System.Drawing.Size(65, 15);
            this.labelTopDia.TabIndex = 0;
            this.labelTopDia.Text = "L1 Ø (mm):";
            this.txtTopBarDia.Location = new System.Drawing.Point(80, 40);
            this.txtTopBarDia.Name = "txtTopBarDia";
            this.txtTopBarDia.Size = new System.Drawing.Size(70, 23);
            this.txtTopBarDia.TabIndex = 8;
            this.txtTopBarDia.Text = "16";
            this.labelTopQty.AutoSize = true;
            this.labelTopQty.Location = new System.Drawing.Point(158, 43);
            this.labelTopQty.Name = "labelTopQty";
            this.labelTopQty.Size = new System.Drawing.Size(27, 15);
            this.labelTopQty.TabIndex = 2;
            this.labelTopQty.Text = "Qty:";
            this.txtTopBarQty.Location = new System.Drawing.Point(190, 40);
            this.txtTopBarQty.Name = "txtTopBarQty";
            this.txtTopBarQty.Size = new System.Drawing.Size(60, 23);
            this.txtTopBarQty.TabIndex = 9;
            this.txtTopBarQty.Text = "2";
            this.labelTopDia2.AutoSize = true;
            this.labelTopDia2.Location = new System.Drawing.Point(12, 69);
            this.labelTopDia2.Name = "labelTopDia2";
            this.labelTopDia2.Size = new System.Drawing.Size(65, 15);
            this.labelTopDia2.TabIndex = 101;
            this.labelTopDia2.Text = "L2 Ø (mm):";
            this.txtTopBarDia2.Location = new System.Drawing.Point(80, 66);
            this.txtTopBarDia2.Name = "txtTopBarDia2";
            this.txtTopBarDia2.Size = new System.Drawing.Size(70, 23);
            this.txtTopBarDia2.TabIndex = 18;
            this.txtTopBarDia2.Text = "0";
            this.labelTopQty2.AutoSize = true;
            this.labelTopQty2.Location = new System.Drawing.Point(158, 69);
            this.labelTopQty2.Name = "labelTopQty2";
            this.labelTopQty2.Size = new System.Drawing.Size(27, 15);
            this.labelTopQty2.TabIndex = 102;
            this.labelTopQty2.Text = "Qty:";
            this.txtTopBarQty2.Location = new System.Drawing.Point(190, 66);
            this.txtTopBarQty2.Name = "txtTopBarQty2";
            this.txtTopBarQty2.Size = new System.Drawing.Size(60, 23);
            this.txtTopBarQty2.TabIndex = 19;
            this.txtTopBarQty2.Text = "0";
            this.labelTopDia3.AutoSize = true;
            this.labelTopDia3.Location = new System.Drawing.Point(12, 95);
            this.labelTopDia3.Name = "labelTopDia3";
            this.labelTopDia3.Size = new System.Drawing.Size(65, 15);
            this.labelTopDia3.TabIndex = 103;
            this.labelTopDia3.Text = "L3 Ø (mm):";
            this.txtTopBarDia3.Location = new System.Drawing.Point(80, 92);
            this.txtTopBarDia3.Name = "txtTopBarDia3";
            this.txtTopBarDia3.Size = new System.Drawing.Size(70, 23);
            this.txtTopBarDia3.TabIndex = 20;
            this.txtTopBarDia3.Text = "0";
            this.labelTopQty3.AutoSize = true;
            this.labelTopQty3.Location = new System.Drawing.Point(158, 95);
            this.labelTopQty3.Name = "labelTopQty3";
            this.labelTopQty3.Size = new System.Drawing.Size(27, 15);
            this.labelTopQty3.TabIndex = 104;
            this.labelTopQty3.Text = "Qty:";
            this.txtTopBarQty3.Location = new System.Drawing.Point(190, 92);
            this.txtTopBarQty3.Name = "txtTopBarQty3";
            this.txtTopBarQty3.Size = new System.Drawing.Size(60, 23);
            this.txtTopBarQty3.TabIndex = 21;
            this.txtTopBarQty3.Text = "0";
            this.lblBottomBarsHeader.AutoSize = true;
            this.lblBottomBarsHeader.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblBottomBarsHeader.Location = new System.Drawing.Point(12, 120);
            this.lblBottomBarsHeader.Name = "lblBottomBarsHeader";
            this.lblBottomBarsHeader.Size = new System.Drawing.Size(74, 15);
            this.lblBottomBarsHeader.TabIndex = 105;
            this.lblBottomBarsHeader.Text = "Bottom Bars";
            this.labelBottomDia.AutoSize = true;
            this.labelBottomDia.Location = new System.Drawing.Point(12, 141);
            this.labelBottomDia.Name = "labelBottomDia";
            this.labelBottomDia.Size = new System.Drawing.Size(65, 15);
            this.labelBottomDia.TabIndex = 4;
            this.labelBottomDia.Text = "L1 Ø (mm):";
            this.txtBottomBarDia.Location = new System.Drawing.Point(80, 138);
            this.txtBottomBarDia.Name = "txtBottomBarDia";
            this.txtBottomBarDia.Size = new System.Drawing.Size(70, 23);
            this.txtBottomBarDia.TabIndex = 10;
            this.txtBottomBarDia.Text = "20";
            this.labelBottomQty.AutoSize = true;
            this.labelBottomQty.Location = new System.Drawing.Point(158, 141);
            this.labelBottomQty.Name = "labelBottomQty";
            this.labelBottomQty.Size = new System.Drawing.Size(27, 15);
            this.labelBottomQty.TabIndex = 6;
            this.labelBottomQty.Text = "Qty:";
            this.txtBottomBarQty.Location = new System.Drawing.Point(190, 138);
            this.txtBottomBarQty.Name = "txtBottomBarQty";
            this.txtBottomBarQty.Size = new System.Drawing.Size(60, 23);
            this.txtBottomBarQty.TabIndex = 11;
            this.txtBottomBarQty.Text = "4";
            this.labelBottomDia2.AutoSize = true;
            this.labelBottomDia2.Location = new System.Drawing.Point(12, 167);
            this.labelBottomDia2.Name = "labelBottomDia2";
            this.labelBottomDia2.Size = new System.Drawing.Size(65, 15);
            this.labelBottomDia2.TabIndex = 106;
            this.labelBottomDia2.Text = "L2 Ø (mm):";
            this.txtBottomBarDia2.Location = new System.Drawing.Point(80, 164);
            this.txtBottomBarDia2.Name = "txtBottomBarDia2";
            this.txtBottomBarDia2.Size = new System.Drawing.Size(70, 23);
            this.txtBottomBarDia2.TabIndex = 22;
            this.txtBottomBarDia2.Text = "0";
            this.labelBottomQty2.AutoSize = true;
            this.labelBottomQty2.Location = new System.Drawing.Point(158, 167);
            this.labelBottomQty2.Name = "labelBottomQty2";
            this.labelBottomQty2.Size = new System.Drawing.Size(27, 15);
            this.labelBottomQty2.TabIndex = 107;
            this.labelBottomQty2.Text = "Qty:";
            this.txtBottomBarQty2.Location = new System.Drawing.Point(190, 164);
            this.txtBottomBarQty2.Name = "txtBottomBarQty2";
            this.txtBottomBarQty2.Size = new System.Drawing.Size(60, 23);
            this.txtBottomBarQty2.TabIndex = 23;
            this.txtBottomBarQty2.Text = "0";
            this.labelBottomDia3.AutoSize = true;
            this.labelBottomDia3.Location = new System.Drawing.Point(12, 193);
            this.labelBottomDia3.Name = "labelBottomDia3";
            this.labelBottomDia3.Size = new System.Drawing.Size(65, 15);
            this.labelBottomDia3.TabIndex = 108;
            this.labelBottomDia3.Text = "L3 Ø (mm):";
            this.txtBottomBarDia3.Location = new System.Drawing.Point(80, 190);
            this.txtBottomBarDia3.Name = "txtBottomBarDia3";
            this.txtBottomBarDia3.Size = new System.Drawing.Size(70, 23);
            this.txtBottomBarDia3.TabIndex = 24;
            this.txtBottomBarDia3.Text = "0";
            this.labelBottomQty3.AutoSize = true;
            this.labelBottomQty3.Location = new System.Drawing.Point(158, 193);
            this.labelBottomQty3.Name = "labelBottomQty3";
            this.labelBottomQty3.Size = new System.Drawing.Size(27, 15);
            this.labelBottomQty3.TabIndex = 109;
            this.labelBottomQty3.Text = "Qty:";
            this.txtBottomBarQty3.Location = new System.Drawing.Point(190, 190);
            this.txtBottomBarQty3.Name = "txtBottomBarQty3";
            this.txtBottomBarQty3.Size = new System.Drawing.Size(60, 23);
            this.txtBottomBarQty3.TabIndex = 25;
            this.txtBottomBarQty3.Text = "0";
            this.groupBoxShear.Controls.Add(this.txtShearBarDia);
            this.groupBoxShear.Controls.Add(this.labelShearDia);
            this.groupBoxShear.Controls.Add(this.txtShearLegs);
            this.groupBoxShear.Controls.Add(this.labelShearLegs);
            this.groupBoxShear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxShear.Location = new System.Drawing.Point(336, 125);
            this.groupBoxShear.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxShear.Name = "groupBoxShear";
            this.groupBoxShear.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxShear.Size = new System.Drawing.Size(318, 147);
            this.groupBoxShear.TabIndex = 4;
            this.groupBoxShear.TabStop = false;
            this.groupBoxShear.Text = "Shear Reinforcement";
            this.txtShearBarDia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtShearBarDia.Location = new System.Drawing.Point(115, 27);
            this.txtShearBarDia.Name = "txtShearBarDia";
            this.txtShearBarDia.Size = new System.Drawing.Size(140, 23);
            this.txtShearBarDia.TabIndex = 12;
            this.txtShearBarDia.Text = "10";
            this.labelShearDia.AutoSize = true;
            this.labelShearDia.Location = new System.Drawing.Point(12, 30);
            this.labelShearDia.Name = "labelShearDia";
            this.labelShearDia.Size = new System.Drawing.Size(90, 15);
            this.labelShearDia.TabIndex = 0;
            this.labelShearDia.Text = "Stirrup Ø (mm):";
            this.txtShearLegs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtShearLegs.Location = new System.Drawing.Point(115, 57);
            this.txtShearLegs.Name = "txtShearLegs";
            this.txtShearLegs.Size = new System.Drawing.Size(140, 23);
            this.txtShearLegs.TabIndex = 13;
            this.txtShearLegs.Text = "2";
            this.labelShearLegs.AutoSize = true;
            this.labelShearLegs.Location = new System.Drawing.Point(12, 60);
            this.labelShearLegs.Name = "labelShearLegs";
            this.labelShearLegs.Size = new System.Drawing.Size(81, 15);
            this.labelShearLegs.TabIndex = 2;
            this.labelShearLegs.Text = "Number Legs:";
            this.panelButtons.ColumnCount = 1;
            this.panelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelButtons.Controls.Add(this.btnCalculate, 0, 0);
            this.panelButtons.Controls.Add(this.btnPreviewReport, 0, 1);
            this.panelButtons.Controls.Add(this.btnGenerateReport, 0, 2);
            this.panelButtons.Controls.Add(this.btnReset, 0, 3);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtons.Location = new System.Drawing.Point(662, 125);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(4);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(2, 4, 2, 0);
            this.panelButtons.RowCount = 5;
            this.panelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.panelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.panelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.panelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.panelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelButtons.Size = new System.Drawing.Size(428, 147);
            this.panelButtons.TabIndex = 5;
            this.btnCalculate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCalculate.Location = new System.Drawing.Point(4, 6);
            this.btnCalculate.Margin = new System.Windows.Forms.Padding(2);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(420, 34);
            this.btnCalculate.TabIndex = 14;
            this.btnCalculate.Text = "Calculate  [F5]";
            this.btnCalculate.UseVisualStyleBackColor = false;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            this.btnPreviewReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPreviewReport.Location = new System.Drawing.Point(4, 44);
            this.btnPreviewReport.Margin = new System.Windows.Forms.Padding(2);
            this.btnPreviewReport.Name = "btnPreviewReport";
            this.btnPreviewReport.Size = new System.Drawing.Size(420, 34);
            this.btnPreviewReport.TabIndex = 15;
            this.btnPreviewReport.Text = "Preview Report  [Ctrl+P]";
            this.btnPreviewReport.UseVisualStyleBackColor = false;
            this.btnPreviewReport.Click += new System.EventHandler(this.btnPreviewReport_Click);
            this.btnGenerateReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGenerateReport.Location = new System.Drawing.Point(4, 82);
            this.btnGenerateReport.Margin = new System.Windows.Forms.Padding(2);
            this.btnGenerateReport.Name = "btnGenerateReport";
            this.btnGenerateReport.Size = new System.Drawing.Size(420, 34);
            this.btnGenerateReport.TabIndex = 16;
            this.btnGenerateReport.Text = "Export PDF  [Ctrl+S]";
            this.btnGenerateReport.UseVisualStyleBackColor = false;
            this.btnGenerateReport.Click += new System.EventHandler(this.btnGenerateReport_Click);
            this.btnReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnReset.Location = new System.Drawing.Point(4, 120);
            this.btnReset.Margin = new System.Windows.Forms.Padding(2);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(420, 34);
            this.btnReset.TabIndex = 17;
            this.btnReset.Text = "Reset  [Ctrl+R]";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            this.mainTableLayout.SetColumnSpan(this.groupBoxResults, 2);
            this.groupBoxResults.Controls.Add(this.lblSectionType);
            this.groupBoxResults.Controls.Add(this.label16);
            this.groupBoxResults.Controls.Add(this.lblShearReinforcement);
            this.groupBoxResults.Controls.Add(this.label15);
            this.groupBoxResults.Controls.Add(this.lblFlexuralReinforcement);
            this.groupBoxResults.Controls.Add(this.label14);
            this.groupBoxResults.Controls.Add(this.lblPhiVc);
            this.groupBoxResults.Controls.Add(this.label13);
            this.groupBoxResults.Controls.Add(this.lblDesignStatus);
            this.groupBoxResults.Controls.Add(this.lblPhiMn);
            this.groupBoxResults.Controls.Add(this.lblRho);
            this.groupBoxResults.Controls.Add(this.lblAsRequired);
            this.groupBoxResults.Controls.Add(this.label12);
            this.groupBoxResults.Controls.Add(this.label11);
            this.groupBoxResults.Controls.Add(this.label10);
            this.groupBoxResults.Controls.Add(this.label9);
            this.groupBoxResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxResults.Location = new System.Drawing.Point(10, 280);
            this.groupBoxResults.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxResults.Name = "groupBoxResults";
            this.groupBoxResults.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxResults.Size = new System.Drawing.Size(644, 438);
            this.groupBoxResults.TabIndex = 6;
            this.groupBoxResults.TabStop = false;
            this.groupBoxResults.Text = "Design Results";
            this.lblSectionType.AutoSize = true;
            this.lblSectionType.Location = new System.Drawing.Point(36, 120);
            this.lblSectionType.Name = "lblSectionType";
            this.lblSectionType.Size = new System.Drawing.Size(17, 15);
            this.lblSectionType.TabIndex = 0;
            this.lblSectionType.Text = "--";
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(20, 102);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(81, 15);
            this.label16.TabIndex = 1;
            this.label16.Text = "Section Type:";
            this.lblShearReinforcement.AutoSize = true;
            this.lblShearReinforcement.Location = new System.Drawing.Point(36, 366);
            this.lblShearReinforcement.Name = "lblShearReinforcement";
            this.lblShearReinforcement.Size = new System.Drawing.Size(17, 15);
            this.lblShearReinforcement.TabIndex = 13;
            this.lblShearReinforcement.Text = "--";
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(20, 348);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(130, 15);
            this.label15.TabIndex = 12;
            this.label15.Text = "Shear Reinforcement:";
            this.lblFlexuralReinforcement.AutoSize = true;
            this.lblFlexuralReinforcement.Location = new System.Drawing.Point(36, 246);
            this.lblFlexuralReinforcement.Name = "lblFlexuralReinforcement";
            this.lblFlexuralReinforcement.Size = new System.Drawing.Size(17, 15);
            this.lblFlexuralReinforcement.TabIndex = 11;
            this.lblFlexuralReinforcement.Text = "--";
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(20, 228);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(142, 15);
            this.label14.TabIndex = 10;
            this.label14.Text = "Flexural Reinforcement:";
            this.lblPhiVc.AutoSize = true;
            this.lblPhiVc.Location = new System.Drawing.Point(36, 80);
            this.lblPhiVc.Name = "lblPhiVc";
            this.lblPhiVc.Size = new System.Drawing.Size(17, 15);
            this.lblPhiVc.TabIndex = 8;
            this.lblPhiVc.Text = "--";
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label13.Location = new System.Drawing.Point(20, 62);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(143, 15);
            this.label13.TabIndex = 9;
            this.label13.Text = "Shear Capacity φVc (kN):";
            this.lblDesignStatus.AutoSize = true;
            this.lblDesignStatus.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblDesignStatus.Location = new System.Drawing.Point(36, 200);
            this.lblDesignStatus.Name = "lblDesignStatus";
            this.lblDesignStatus.Size = new System.Drawing.Size(21, 19);
            this.lblDesignStatus.TabIndex = 3;
            this.lblDesignStatus.Text = "--";
            this.lblPhiMn.AutoSize = true;
            this.lblPhiMn.Location = new System.Drawing.Point(36, 40);
            this.lblPhiMn.Name = "lblPhiMn";
            this.lblPhiMn.Size = new System.Drawing.Size(17, 15);
            this.lblPhiMn.TabIndex = 2;
            this.lblPhiMn.Text = "--";
            this.lblRho.AutoSize = true;
            this.lblRho.Location = new System.Drawing.Point(356, 40);
            this.lblRho.Name = "lblRho";
            this.lblRho.Size = new System.Drawing.Size(17, 15);
            this.lblRho.TabIndex = 1;
            this.lblRho.Text = "--";
            this.lblAsRequired.AutoSize = true;
            this.lblAsRequired.Location = new System.Drawing.Point(36, 160);
            this.lblAsRequired.Name = "lblAsRequired";
            this.lblAsRequired.Size = new System.Drawing.Size(17, 15);
            this.lblAsRequired.TabIndex = 0;
            this.lblAsRequired.Text = "--";
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(20, 182);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(86, 15);
            this.label12.TabIndex = 7;
            this.label12.Text = "Design Status:";
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(20, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(170, 15);
            this.label11.TabIndex = 6;
            this.label11.Text = "Design Capacity φMn (kN-m):";
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(340, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(127, 15);
            this.label10.TabIndex = 5;
            this.label10.Text = "Reinforcement Ratio:";
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(20, 142);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(115, 15);
            this.label9.TabIndex = 4;
            this.label9.Text = "Required As (mm²):";
            this.groupBoxSection.Controls.Add(this.pnlSection);
            this.groupBoxSection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSection.Location = new System.Drawing.Point(662, 280);
            this.groupBoxSection.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxSection.Name = "groupBoxSection";
            this.groupBoxSection.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxSection.Size = new System.Drawing.Size(428, 438);
            this.groupBoxSection.TabIndex = 8;
            this.groupBoxSection.TabStop = false;
            this.groupBoxSection.Text = "Beam Cross-Section";
            this.pnlSection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSection.Location = new System.Drawing.Point(4, 20);
            this.pnlSection.Name = "pnlSection";
            this.pnlSection.Size = new System.Drawing.Size(420, 414);
            this.pnlSection.TabIndex = 0;
            this.saveFileDialog.DefaultExt = "pdf";
            this.saveFileDialog.Filter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";
            this.saveFileDialog.Title = "Save PDF Report";
            this.errorProvider1.ContainerControl = this;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripStatusRight });
            this.statusStrip1.Location = new System.Drawing.Point(0, 728);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1100, 22);
            this.statusStrip1.TabIndex = 1;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel1.Text = "Ready";
            this.toolStripStatusRight.Name = "toolStripStatusRight";
            this.toolStripStatusRight.Size = new System.Drawing.Size(1046, 17);
            this.toolStripStatusRight.Spring = true;
            this.toolStripStatusRight.Text = "ACI 318-25 (Metric)  |  F5: Calculate  |  Ctrl+P: Preview  |  Ctrl+S: Export  |  Ctrl+R: Reset";
            this.toolStripStatusRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 750);
            this.Controls.Add(this.mainTableLayout);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.MinimumSize = new System.Drawing.Size(950, 700);
            this.Name = "ConcreteBeamSectionDesigner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ACI 318-25M Concrete Beam Section Designer  |  GALRILIA";
            this.mainTableLayout.ResumeLayout(false);
            this.groupBoxMaterial.ResumeLayout(false);
            this.groupBoxMaterial.PerformLayout();
            this.groupBoxGeometry.ResumeLayout(false);
            this.groupBoxGeometry.PerformLayout();
            this.groupBoxLoading.ResumeLayout(false);
            this.groupBoxLoading.PerformLayout();
            this.groupBoxSteel.ResumeLayout(false);
            this.groupBoxSteel.PerformLayout();
            this.groupBoxShear.ResumeLayout(false);
            this.groupBoxShear.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.groupBoxResults.ResumeLayout(false);
            this.groupBoxResults.PerformLayout();
            this.groupBoxSection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
