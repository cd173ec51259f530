/*
 * Designs a reinforced concrete slab on a Windows Forms screen: either a one-metre strip of a
 * one-way slab or a flat-plate panel of a two-way slab, with reinforcement, spacing, thickness and
 * shear checks. The constructor fills the combo boxes, styles the controls and wires every input
 * so that each change calls DynamicUpdate. DynamicUpdate reads the controls into fields through
 * ReadInputs, then runs CalculateBasicProperties before the one-way or two-way routine, because
 * both consume d_mm and wu_kPa. The results land in shared fields, and the results text and both
 * drawing panels read those fields when they are refreshed at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace torteZa
{
    public partial class SlabDesign : Form
    {
        // ====================================================================
        // CONSTANTS
        // ====================================================================
        private const double Ecu = 0.003;        // Ultimate compression strain (ACI 318M-25)
        private const double Es = 200000;        // Steel modulus MPa
        /// <summary>
        /// Used as the section width b in CalculateRequiredAs, CalculateAsMin and the one-way shear
        /// capacities, so areas come out in mm² per metre and shears in kN per metre.
        /// </summary>
        private const double STRIP_WIDTH = 1000; // 1 m design strip

        // ====================================================================
        // DESIGN VARIABLES — ONE-WAY
        // ====================================================================
        private bool isOneWay = true;

        // ====================================================================
        // DESIGN VARIABLES — TWO-WAY
        // ====================================================================
        private double[] Mo = new double[2];          // Mo per direction
        /// <summary>
        /// Filled by CalculateTwoWaySlab, and both directions get the same width, 2 × min(L1,
        /// L2)/4. For example, L1 = 6000 and L2 = 5000 give 2500 mm.
        /// </summary>
        private double[] csWidth = new double[2];     // Column strip width per direction
        /// <summary>
        /// The remainder of the transverse span. Direction 0 subtracts from L2 and direction 1 from
        /// L1, so the example above gives 2500 mm and 3500 mm.
        /// </summary>
        private double[] msWidth = new double[2];     // Middle strip width per direction

        // Per direction [0=Ln1, 1=Ln2],
        // per location along span [0=negative, 1=positive, 2=negative],
        // per strip [0=column strip, 1=middle strip]
        private double[,,] Mu_strip = new double[2, 3, 2];     // Total Mu per strip
        /// <summary>
        /// The strip's total moment divided by its width in metres, in kN·m per metre; this is the
        /// value passed to CalculateRequiredAs.
        /// </summary>
        private double[,,] Mu_strip_pm = new double[2, 3, 2];  // Mu per meter width for design
        /// <summary>
        /// Holds the design area after it has been raised to As_min_2w, not the bare strength
        /// requirement.
        /// </summary>
        private double[,,] As_strip_req = new double[2, 3, 2]; // Required As (mm²/m)
        /// <summary>
        /// Back-calculated from the rounded spacing. A zero in this array and in spacing_strip
        /// marks a location that carries no moment.
        /// </summary>
        private double[,,] As_strip_prov = new double[2, 3, 2]; // Provided As (mm²/m)
        private double[,,] spacing_strip = new double[2, 3, 2]; // Bar spacing (mm)
        /// <summary>
        /// Replaced wholesale by SetMomentCoefficients. Its index order matches the middle
        /// dimension of the strip arrays.
        /// </summary>
        private double[] momentFractions = new double[3];  // -, +, - as fraction of Mo
        /// <summary>
        /// The share of each location's moment that goes to the column strip; the middle strip
        /// takes the rest.
        /// </summary>
        private double[] csFractions = new double[3];      // Column strip fractions

        // ====================================================================
        // MATERIAL PROPERTIES & GEOMETRY
        // ====================================================================
        private double h_mm;
        /// <summary>
        /// Read in both modes, but the one-way calculation takes its span from L1 only.
        /// </summary>
        private double L1_mm;
        private double L2_mm;
        private double cover_mm;
        private double fc_MPa;
        private double fy_MPa;
        private double wD_kPa;
        private double wL_kPa;
        /// <summary>
        /// Set by CalculateBasicProperties as 1.2D + 1.6L. For example, 5 kPa dead and 2 kPa live
        /// give 9.2 kPa.
        /// </summary>
        private double wu_kPa;
        private int mainBarDia;
        private int distBarDia;
        private int supportCondition; // 0=Simply Supported, 1=One End Cont, 2=Both Ends, 3=Cantilever
        /// <summary>
        /// Also picks the row of the two-way thickness table and the alpha_s value for punching
        /// shear.
        /// </summary>
        private int panelType;        // 0=Interior, 1=End No Edge Beam, 2=End With Edge Beam
        private bool hasDropPanel;
        /// <summary>
        /// Read only in two-way mode. It reduces the clear span and sizes the punching perimeter.
        /// </summary>
        private double c1_mm;
        private double c2_mm;

        // Calculated values
        private double d_mm;
        private double Ec;
        private double beta1;
        /// <summary>
        /// Shared by both modes; it holds whichever minimum thickness was computed last.
        /// </summary>
        private double hMin;

        // One-way results
        private double Mu_pos_1w, Mu_neg_1w;
        private double As_req_pos, As_req_neg;
        private double As_min_flex;
        private double As_ts;
        private double As_prov_pos, As_prov_neg, As_prov_ts;
        /// <summary>
        /// spacing_neg stays 0 when there is no negative moment, and As_prov_neg follows it.
        /// </summary>
        private double spacing_pos, spacing_neg, spacing_ts;
        private double maxSpacing_flex, maxSpacing_ts;
        /// <summary>
        /// Vu_1w is in kN per metre of strip and phiVc_1w in kN for the 1000 mm width.
        /// </summary>
        private double Vu_1w, phiVc_1w;
        private bool shearOK_1w;
        private bool flexPosOK, flexNegOK;
        private bool thicknessOK;
        private bool spacingPosOK, spacingNegOK, spacingTsOK;
        private bool minReinfPosOK, minReinfNegOK;

        // Two-way results
        private double Ln1, Ln2;
        private double d_L1, d_L2;
        /// <summary>
        /// Both are in kN. bo_punch is in mm and vc_punch is a stress in MPa.
        /// </summary>
        private double Vu_punch, phiVc_punch;
        private double bo_punch, vc_punch;
        private bool punchingOK;
        private double Vu_2w, phiVc_2w;
        private bool shearOK_2w;
        private double As_min_2w;
        private double maxSpacing_2w;

        /// <summary>
        /// False when parsing fails or the calculation throws. overallAdequate is reset at the
        /// start of every update, so it is true only after a successful run.
        /// </summary>
        private bool calculationValid = false;
        private bool overallAdequate = false;

        // ====================================================================
        // CONTROLS
        // ====================================================================
        private TableLayoutPanel tableLayoutMain;
        private Panel panelInputs;
        private FlowLayoutPanel panelButtons;
        private Button btnCalculate;
        private Button btnExportPDF;
        private Button btnReset;
        private GroupBox groupBoxColumn;
        private TextBox txtColC2;
        private Label lblColC2;
        private TextBox txtColC1;
        private Label lblColC1;
        private GroupBox groupBoxReinforcement;
        private ComboBox cboDistBarSize;
        private Label lblDistBarSize;
        private ComboBox cboMainBarSize;
        private Label lblMainBarSize;
        private GroupBox groupBoxLoading;
        private TextBox txtLiveLoad;
        private Label lblLiveLoad;
        private TextBox txtDeadLoad;
        private Label lblDeadLoad;
        private GroupBox groupBoxSupport;
        private CheckBox chkDropPanel;
        private ComboBox cboPanelType;
        private Label lblPanelType;
        private ComboBox cboSupportCondition;
        private Label lblSupportCondition;
        private GroupBox groupBoxMaterials;
        private TextBox txtFy;
        private Label lblFy;
        private TextBox txtFc;
        private Label lblFc;
        private GroupBox groupBoxGeometry;
        private TextBox txtCover;
        private Label lblCover;
        private TextBox txtSpanL2;
        private Label lblSpanL2;
        private TextBox txtSpanL1;
        private Label lblSpanL1;
        private TextBox txtThickness;
        private Label lblThickness;
        private GroupBox groupBoxSlabType;
        private RadioButton rdoTwoWay;
        private RadioButton rdoOneWay;
        private TableLayoutPanel panelVisualization;
        private GroupBox groupBoxCrossSection;
        private Panel pnlCrossSection;
        private GroupBox groupBoxMomentDiagram;
        private Panel pnlMomentDiagram;
        private GroupBox groupBoxResults;
        private RichTextBox txtResults;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusRight;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The combos are filled and their selections set before WireEvents, so those selections do
        /// not trigger calculations on half-built state.
        /// </summary>
        public SlabDesign()
        {
            InitializeComponent();
            InitComboBoxes();
            ApplyProfessionalTheme();
            EnableDoubleBuffering(pnlCrossSection);
            EnableDoubleBuffering(pnlMomentDiagram);
            WireEvents();
            // In one-way mode this writes "1000" into txtSpanL2 after the events are wired, which
            // can already raise TextChanged and run a calculation before the explicit
            // DynamicUpdate.
            UpdateVisibility();
            DynamicUpdate();
        }

        private void InitComboBoxes()
        {
            // Diameters in mm. They are stored as boxed ints, which is why ReadInputs casts
            // SelectedItem back to int.
            int[] mainBars = { 10, 12, 16, 20, 25, 28, 32, 36 };
            int[] distBars = { 10, 12, 16, 20 };
            foreach (int d in mainBars) cboMainBarSize.Items.Add(d);
            foreach (int d in distBars) cboDistBarSize.Items.Add(d);
            // SelectedItem matches the boxed value by equality, so 12 mm and 10 mm become the
            // starting sizes.
            cboMainBarSize.SelectedItem = 12;
            cboDistBarSize.SelectedItem = 10;

            // One-way support conditions
            cboSupportCondition.Items.AddRange(new object[]
            {
                "Simply Supported",
                "One End Continuous",
                "Both Ends Continuous",
                "Cantilever"
            });
            // Index 2 is "Both Ends Continuous"; the list order must stay in step with the
            // supportCondition cases 0–3.
            cboSupportCondition.SelectedIndex = 2;

            // Two-way panel types
            cboPanelType.Items.AddRange(new object[]
            {
                "Interior Panel",
                "End Span - No Edge Beam",
                "End Span - With Edge Beam"
            });
            // The list order must stay in step with panelType 0–2, which is used by
            // SetMomentCoefficients, the thickness table and punching shear.
            cboPanelType.SelectedIndex = 0;
        }

        // ========================================================================
        // PROFESSIONAL THEMING
        // ========================================================================
        private void ApplyProfessionalTheme()
        {
            this.BackColor = SurfaceBg;
            // Only the direct children of each group box are restyled; controls nested inside
            // other containers keep their own colours.
            GroupBox[] groupBoxes = { groupBoxSlabType, groupBoxGeometry, groupBoxMaterials, groupBoxSupport,
                                      groupBoxLoading, groupBoxReinforcement, groupBoxColumn,
                                      groupBoxCrossSection, groupBoxMomentDiagram, groupBoxResults };
            foreach (var gb in groupBoxes)
            {
                gb.BackColor = CardWhite;
                gb.ForeColor = AccentBlue;
                foreach (Control c in gb.Controls)
                {
                    if (c is Label lbl)
                        lbl.ForeColor = TextDark;
                    else if (c is TextBox txt)
                    {
                        txt.BorderStyle = BorderStyle.FixedSingle;
                        txt.BackColor = Color.White;
                        txt.ForeColor = TextDark;
                    }
                    else if (c is ComboBox cb)
                    {
                        cb.BackColor = Color.White;
                        cb.ForeColor = TextDark;
                    }
                    else if (c is CheckBox chk)
                        chk.ForeColor = TextDark;
                    else if (c is RadioButton rdo)
                        rdo.ForeColor = TextDark;
                }
            }

            ApplyButtonStyle(btnCalculate, AccentBlue, Color.White);
            ApplyButtonStyle(btnExportPDF, SuccessGreen, Color.White);
            ApplyButtonStyle(btnReset, NeutralGray, Color.White);

            panelButtons.BackColor = SurfaceBg;
            panelInputs.BackColor = SurfaceBg;

            statusStrip1.BackColor = AccentBlue;
            statusStrip1.SizingGrip = false;
            toolStripStatusLabel1.ForeColor = Color.White;
            // A pale blue so the right-hand status text reads as secondary against the blue strip.
            toolStripStatusRight.ForeColor = Color.FromArgb(191, 219, 254);
        }

        private void ApplyButtonStyle(Button btn, Color backColor, Color foreColor)
        {
            btn.BackColor = backColor;
            btn.ForeColor = foreColor;
            btn.FlatAppearance.BorderSize = 0;
            // ControlPaint.Light lightens the base colour by 15% for the hover state.
            btn.FlatAppearance.MouseOverBackColor = ControlPaint.Light(backColor, 0.15f);
            btn.Cursor = Cursors.Hand;
        }

        private void EnableDoubleBuffering(Panel panel)
        {
            // DoubleBuffered is a protected property, so it is set through reflection with
            // NonPublic and SetProperty. This reduces flicker, since the panels are invalidated on
            // every keystroke.
            typeof(Panel).InvokeMember("DoubleBuffered",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.SetProperty, null, panel, new object[] { true });
        }

        private void WireEvents()
        {
            TextBox[] inputs = { txtThickness, txtSpanL1, txtSpanL2, txtCover, txtFc, txtFy,
                                 txtDeadLoad, txtLiveLoad, txtColC1, txtColC2 };
            // Each keystroke in any of these boxes recalculates everything, so there is no
            // separate "dirty" state to track.
            foreach (var t in inputs) t.TextChanged += (s, e) => DynamicUpdate();

            cboMainBarSize.SelectedIndexChanged += (s, e) => DynamicUpdate();
            cboDistBarSize.SelectedIndexChanged += (s, e) => DynamicUpdate();
            cboSupportCondition.SelectedIndexChanged += (s, e) => DynamicUpdate();
            cboPanelType.SelectedIndexChanged += (s, e) => DynamicUpdate();
            chkDropPanel.CheckedChanged += (s, e) => DynamicUpdate();

            // Switching modes raises CheckedChanged on both buttons, so visibility and
            // recalculation run twice per switch.
            rdoOneWay.CheckedChanged += (s, e) => { UpdateVisibility(); DynamicUpdate(); };
            rdoTwoWay.CheckedChanged += (s, e) => { UpdateVisibility(); DynamicUpdate(); };

            // The Calculate button does the same work that typing already triggers.
            btnCalculate.Click += (s, e) => DynamicUpdate();
            btnExportPDF.Click += (s, e) => ExportPDF();
            btnReset.Click += (s, e) => ResetDefaults();

            pnlCrossSection.Paint += PnlCrossSection_Paint;
            pnlMomentDiagram.Paint += PnlMomentDiagram_Paint;
        }

        private void UpdateVisibility()
        {
            // Also updates isOneWay, so the mode flag is right even before ReadInputs runs.
            isOneWay = rdoOneWay.Checked;
            lblSupportCondition.Visible = isOneWay;
            cboSupportCondition.Visible = isOneWay;
            lblPanelType.Visible = !isOneWay;
            cboPanelType.Visible = !isOneWay;
            chkDropPanel.Visible = !isOneWay;
            groupBoxColumn.Visible = !isOneWay;
            lblSpanL2.Text = isOneWay ? "Slab Width (mm):" : "Span L2 (mm):";
            txtSpanL2.Enabled = !isOneWay;
            // L2 only needs to parse as positive for ReadInputs in one-way mode. Writing the text
            // here raises TextChanged and therefore a recalculation.
            if (isOneWay) txtSpanL2.Text = "1000";
            groupBoxMomentDiagram.Text = isOneWay ? "Moment Diagram" : "Panel Layout & Moments";
        }

        /// <summary>
        /// Handles F5, Ctrl+S and Ctrl+R. Returning true stops the key from reaching the focused
        /// control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F5)
            {
                DynamicUpdate();
                return true;
            }
            if (keyData == (Keys.S | Keys.Control))
            {
                ExportPDF();
                return true;
            }
            if (keyData == (Keys.R | Keys.Control))
            {
                ResetDefaults();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Reads all input values from UI controls.
        /// </summary>
        private bool ReadInputs()
        {
            // Because &= is used instead of returning early, every field is still parsed and
            // assigned after a failure; a failed TryParse writes 0 into its field.
            bool ok = true;
            // The invariant culture means the decimal separator must be '.'. A text such as "1,5"
            // fails, because NumberStyles.Float does not allow thousands separators.
            ok &= double.TryParse(txtThickness.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out h_mm) && h_mm > 0;
            ok &= double.TryParse(txtSpanL1.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out L1_mm) && L1_mm > 0;
            ok &= double.TryParse(txtSpanL2.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out L2_mm) && L2_mm > 0;
            // Cover and both loads may be zero; every other numeric input must be strictly
            // positive.
            ok &= double.TryParse(txtCover.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out cover_mm) && cover_mm >= 0;
            ok &= double.TryParse(txtFc.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fc_MPa) && fc_MPa > 0;
            ok &= double.TryParse(txtFy.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fy_MPa) && fy_MPa > 0;
            ok &= double.TryParse(txtDeadLoad.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out wD_kPa) && wD_kPa >= 0;
            ok &= double.TryParse(txtLiveLoad.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out wL_kPa) && wL_kPa >= 0;

            // SelectedItem is null when nothing is chosen, which marks the input set invalid.
            if (cboMainBarSize.SelectedItem != null)
                mainBarDia = (int)cboMainBarSize.SelectedItem;
            else
                ok = false;

            if (cboDistBarSize.SelectedItem != null)
                distBarDia = (int)cboDistBarSize.SelectedItem;
            else
                ok = false;

            // Only the active mode's extra inputs are validated, so invalid column sizes do not
            // block a one-way calculation.
            isOneWay = rdoOneWay.Checked;
            if (isOneWay)
            {
                supportCondition = cboSupportCondition.SelectedIndex;
                if (supportCondition < 0) ok = false;
            }
            else
            {
                panelType = cboPanelType.SelectedIndex;
                if (panelType < 0) ok = false;
                hasDropPanel = chkDropPanel.Checked;
                ok &= double.TryParse(txtColC1.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out c1_mm) && c1_mm > 0;
                ok &= double.TryParse(txtColC2.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out c2_mm) && c2_mm > 0;
            }

            return ok;
        }

        /// <summary>
        /// Main dynamic recalculation.
        /// </summary>
        private void DynamicUpdate()
        {
            // When the inputs are invalid, the result fields keep their previous values; only
            // calculationValid marks them as stale.
            calculationValid = ReadInputs();
            overallAdequate = false;

            if (calculationValid)
            {
                // Any exception from the calculation is shown in the status bar and clears
                // calculationValid instead of propagating to the UI.
                try
                {
                    CalculateBasicProperties();
                    if (isOneWay)
                        CalculateOneWaySlab();
                    else
                        CalculateTwoWaySlab();
                    UpdateStatusBar("Calculation complete");
                }
                catch (Exception ex)
                {
                    calculationValid = false;
                    UpdateStatusBar("Error: " + ex.Message);
                }
            }
            else
            {
                UpdateStatusBar("Enter valid parameters");
            }

            // The display and both panels are refreshed on every path, including failure, so they
            // can show the invalid state.
            UpdateResultsDisplay();
            pnlCrossSection.Invalidate();
            pnlMomentDiagram.Invalidate();
        }

        /// <summary>
        /// Calculates properties used by both one-way and two-way:
        /// effective depth, Ec, beta1 and factored load.
        /// </summary>
        private void CalculateBasicProperties()
        {
            // d = h − cover − db/2. For example, 150 − 20 − 12/2 = 124 mm. The 10 mm floor keeps
            // later divisions by d and lever arms positive.
            d_mm = h_mm - cover_mm - mainBarDia / 2.0;
            if (d_mm < 10) d_mm = 10; // Safety: prevent negative / near-zero effective depth
            // For example, fc = 25 MPa gives 4700 × 5 = 23500 MPa.
            Ec = 4700 * Math.Sqrt(fc_MPa);

            // beta1 is 0.85 up to 28 MPa, falls 0.05 per 7 MPa, and bottoms at 0.65 from 55 MPa.
            // For example, 35 MPa gives 0.80.
            if (fc_MPa <= 28) beta1 = 0.85;
            else if (fc_MPa >= 55) beta1 = 0.65;
            else beta1 = 0.85 - 0.05 * (fc_MPa - 28) / 7.0;
            beta1 = Math.Max(0.65, Math.Min(0.85, beta1));

            wu_kPa = 1.2 * wD_kPa + 1.6 * wL_kPa;
        }

        // ========================================================================
        // ONE-WAY SLAB CALCULATION
        // ========================================================================
        private void CalculateOneWaySlab()
        {
            // The span is converted to metres so that kPa × m² gives moments in kN·m per metre of
            // strip.
            double L_m = L1_mm / 1000.0;
            double wu = wu_kPa; // kN/m²

            // --- Minimum thickness (ACI 7.3.1.1) ---
            double fyFactor = (fy_MPa != 420) ? 0.4 + fy_MPa / 700.0 : 1.0;
            // Divisors per support case. For example, a 4000 mm span continuous at both ends with
            // fy = 420 needs 142.9 mm.
            switch (supportCondition)
            {
                case 0: hMin = (L1_mm / 20.0) * fyFactor; break;
                case 1: hMin = (L1_mm / 24.0) * fyFactor; break;
                case 2: hMin = (L1_mm / 28.0) * fyFactor; break;
                case 3: hMin = (L1_mm / 10.0) * fyFactor; break;
                default: hMin = (L1_mm / 20.0) * fyFactor; break;
            }
            thicknessOK = h_mm >= hMin;

            // --- Design Moments per 1m STRIP WIDTH (ACI 6.5.2.1) ---
            switch (supportCondition)
            {
                // This switch has no default. ReadInputs rejects negative indices and the combo
                // holds only four items, so only cases 0–3 arise. For example, wu = 9.2 kPa over 4
                // m simply supported gives 18.4 kN·m/m.
                case 0: // Simply Supported
                    Mu_pos_1w = wu * L_m * L_m / 8.0;
                    Mu_neg_1w = 0;
                    break;
                case 1: // One End Continuous
                    Mu_pos_1w = wu * L_m * L_m / 11.0;
                    Mu_neg_1w = wu * L_m * L_m / 10.0;
                    break;
                // The same load gives 9.2 kN·m/m positive and 13.38 kN·m/m negative.
                case 2: // Both Ends Continuous
                    Mu_pos_1w = wu * L_m * L_m / 16.0;
                    Mu_neg_1w = wu * L_m * L_m / 11.0;
                    break;
                case 3: // Cantilever
                    Mu_pos_1w = 0;
                    Mu_neg_1w = wu * L_m * L_m / 2.0;
                    break;
            }

            // --- Steel Areas per 1m STRIP WIDTH ---
            As_min_flex = CalculateAsMin(h_mm, fy_MPa);
            // The temperature and shrinkage area uses the same formula as the flexural minimum.
            As_ts = CalculateAsMin(h_mm, fy_MPa); // Temperature/shrinkage

            double barArea = GetBarArea(mainBarDia);
            double tsBarArea = GetBarArea(distBarDia);

            // Positive moment steel
            As_req_pos = Mu_pos_1w > 0 ? CalculateRequiredAs(Mu_pos_1w, d_mm) : 0;
            // The design area never drops below the flexural minimum, even when the required area
            // is small.
            double As_design_pos = Math.Max(As_req_pos, As_min_flex);
            // Spacing is bar area / design area × 1000. For example, a 113 mm² bar at 300 mm²/m
            // gives 377 mm, which the next line rounds down to 375 mm.
            spacing_pos = As_design_pos > 0 ? (barArea / As_design_pos) * 1000.0 : 999;
            spacing_pos = Math.Floor(spacing_pos / 5.0) * 5.0; // Round down to nearest 5mm
            // Rounding down raises the provided area. When the raw spacing is below 50 mm,
            // however, forcing 50 mm gives less than the design area, and flexPosOK then fails.
            if (spacing_pos < 50) spacing_pos = 50;
            // The provided area is recomputed from the rounded spacing.
            As_prov_pos = (barArea / spacing_pos) * 1000.0;

            // Negative moment steel
            As_req_neg = Mu_neg_1w > 0 ? CalculateRequiredAs(Mu_neg_1w, d_mm) : 0;
            double As_design_neg = Math.Max(As_req_neg, As_min_flex);
            // Without a negative moment, the minimum is not imposed, so both spacing_neg and
            // As_prov_neg end at 0.
            if (Mu_neg_1w <= 0) As_design_neg = 0;
            spacing_neg = As_design_neg > 0 ? (barArea / As_design_neg) * 1000.0 : 0;
            if (spacing_neg > 0) // Only round down calculated spacing, not the 0 sentinel
            {
                spacing_neg = Math.Floor(spacing_neg / 5.0) * 5.0;
                if (spacing_neg < 50) spacing_neg = 50;
            }
            As_prov_neg = spacing_neg > 0 ? (barArea / spacing_neg) * 1000.0 : 0;

            // Temperature/shrinkage steel (Distribution bars)
            double As_design_ts = As_ts;
            // As_ts is positive because h > 0 is enforced, so this division has a nonzero divisor.
            spacing_ts = (tsBarArea / As_design_ts) * 1000.0;
            spacing_ts = Math.Floor(spacing_ts / 5.0) * 5.0;
            if (spacing_ts < 50) spacing_ts = 50;
            As_prov_ts = (tsBarArea / spacing_ts) * 1000.0;

            // Max spacing (ACI 7.6.5 / 7.6.1)
            maxSpacing_flex = Math.Min(3.0 * h_mm, 450);
            maxSpacing_ts = Math.Min(5.0 * h_mm, 450);

            // --- Check A_s,provided >= A_s,required (ACI 7.6.1.1) ---
            flexPosOK = Mu_pos_1w <= 0 || As_prov_pos >= As_design_pos;
            flexNegOK = Mu_neg_1w <= 0 || As_prov_neg >= As_design_neg;

            // --- Check minimum A_s,min (ACI 7.6.1.1) ---
            minReinfPosOK = Mu_pos_1w <= 0 || As_prov_pos >= As_min_flex;
            minReinfNegOK = Mu_neg_1w <= 0 || As_prov_neg >= As_min_flex;
            spacingPosOK = Mu_pos_1w <= 0 || spacing_pos <= maxSpacing_flex;
            spacingNegOK = Mu_neg_1w <= 0 || spacing_neg <= maxSpacing_flex;
            // Distribution bar spacing is checked in every support case.
            spacingTsOK = spacing_ts <= maxSpacing_ts;

            // --- Shear: critical section at d from face of support; full length for cantilever ---
            double L1_eff = L_m / 2.0 - d_mm / 1000.0;
            if (supportCondition == 3) L1_eff = L_m;
            if (L1_eff < 0) L1_eff = 0;
            Vu_1w = wu * L1_eff;
            // The 1000 factor converts N to kN. For example, fc = 25 and d = 124 give 0.75 × 0.17
            // × 5 × 1000 × 124 / 1000 = 79.05 kN.
            phiVc_1w = 0.75 * (0.17 * Math.Sqrt(fc_MPa) * STRIP_WIDTH * d_mm / 1000.0);
            shearOK_1w = Vu_1w <= phiVc_1w + 1e-9; // Allow equality at exact boundary

            // Final check
            overallAdequate = thicknessOK && flexPosOK && flexNegOK &&
                              spacingPosOK && spacingNegOK && spacingTsOK && shearOK_1w &&
                              minReinfPosOK && minReinfNegOK;
        }

        // ========================================================================
        // TWO-WAY SLAB CALCULATION
        // ========================================================================
        private void CalculateTwoWaySlab()
        {
            // The clear span is never taken below 0.65 of the centre span. For example, 6000 − 400
            // = 5600 mm, which exceeds 3900 mm.
            Ln1 = Math.Max(L1_mm - c1_mm, 0.65 * L1_mm);
            Ln2 = Math.Max(L2_mm - c2_mm, 0.65 * L2_mm);

            // Per-direction effective depths: Ln1 uses outer layer (larger d), Ln2 uses inner layer (smaller d)
            d_L1 = h_mm - cover_mm - mainBarDia / 2.0;
            // For example, h = 200, cover = 20 and a 12 mm bar give d_L1 = 174 mm and d_L2 = 162
            // mm. The inner layer is assumed to be the same bar size.
            d_L2 = h_mm - cover_mm - mainBarDia - mainBarDia / 2.0;
            if (d_L1 < 10) d_L1 = 10;
            if (d_L2 < 10) d_L2 = 10;
            // d_mm used for display
            d_mm = d_L1;

            // --- Minimum thickness (Table 9.3.1.1a + hard surface check) ---
            double Ln_max = Math.Max(Ln1, Ln2);
            // The longer clear span governs the thickness check.
            hMin = CalculateMinThickness2Way(Ln_max, fy_MPa, panelType, hasDropPanel);
            thicknessOK = h_mm >= hMin;

            // Moment coefficients based on panel type
            SetMomentCoefficients(panelType);

            // Strip widths
            double halfMin = Math.Min(L1_mm / 4.0, L2_mm / 4.0);
            // The column strip spans a quarter of the shorter span on each side of the column
            // line.
            csWidth[0] = 2.0 * halfMin; msWidth[0] = L2_mm - csWidth[0];
            csWidth[1] = 2.0 * halfMin; msWidth[1] = L1_mm - csWidth[1];

            // Steel limits (ACI 8.6.1, 8.7.2.2)
            As_min_2w = CalculateAsMin(h_mm, fy_MPa);
            // For example, h = 200 gives 400 mm.
            maxSpacing_2w = Math.Min(2.0 * h_mm, 450);

            double barArea = GetBarArea(mainBarDia);

            // Direction 0 = Ln1, uses d_L1
            Mo[0] = wu_kPa * (L2_mm / 1000.0) * Math.Pow(Ln1 / 1000.0, 2) / 8.0;
            DesignDirection(0, Mo[0], d_L1, barArea);

            // Direction 1 = Ln2, uses d_L2
            Mo[1] = wu_kPa * (L1_mm / 1000.0) * Math.Pow(Ln2 / 1000.0, 2) / 8.0;
            DesignDirection(1, Mo[1], d_L2, barArea);

            // --- Shear (One-way + Punching) ---
            // One-way: critical section at d from support over the longer clear span
            double d_avg = Math.Min(d_L1, d_L2); // conservative for one-way shear
            // Evaluated per metre width over the longer clear span. For example, 9.2 × (2.8 −
            // 0.162) = 24.27 kN.
            Vu_2w = wu_kPa * (Math.Max(Ln1, Ln2) / 2000.0 - d_avg / 1000.0);
            if (Vu_2w < 0) Vu_2w = 0;
            phiVc_2w = 0.75 * (0.17 * Math.Sqrt(fc_MPa) * STRIP_WIDTH * d_avg / 1000.0);
            shearOK_2w = Vu_2w <= phiVc_2w + 1e-9;

            // Punching shear at column (ACI 22.6.5.2 / 22.6.5.3)
            // ACI 22.6: Use minimum d for conservative punching shear design.
            CalculatePunchingShear(d_avg); // Use conservative d for punching shear

            // Thickness, punching and one-way shear start the verdict. The loops then reject any
            // loaded location whose provided area falls more than 1 mm² short or whose spacing
            // exceeds the limit by more than 1 mm.
            overallAdequate = thicknessOK && punchingOK && shearOK_2w;
            for (int k = 0; k < 2; k++)
                for (int s = 0; s < 3; s++)
                    for (int g = 0; g < 2; g++)
                    {
                        if (Mu_strip[k, s, g] > 1e-6 && As_strip_prov[k, s, g] < As_strip_req[k, s, g] - 1)
                            overallAdequate = false;
                        if (Mu_strip[k, s, g] > 1e-6 && spacing_strip[k, s, g] > maxSpacing_2w + 1)
                            overallAdequate = false;
                    }
        }

        /// <summary>
        /// An unknown type leaves the previous arrays in place. For example, with an end span
        /// without an edge beam and Mo = 180.3, the exterior negative moment is 0.26 × 180.3 = 46.9
        /// kN·m, all of it in the column strip. For an interior panel, location 0 has fraction 0,
        /// so DesignDirection zeroes it.
        /// </summary>
        private void SetMomentCoefficients(int pType)
        {
            switch (pType)
            {
                case 0: // Interior panel
                    momentFractions = new double[] { 0, 0.35, 0.65 };
                    csFractions = new double[] { 0.00, 0.60, 0.75 };
                    break;
                case 1: // End span - no edge beam (ACI Table 8.10.4.2)
                    momentFractions = new double[] { 0.26, 0.52, 0.70 };
                    csFractions = new double[] { 1.00, 0.60, 0.75 };
                    break;
                case 2: // End span - with edge beam (ACI Table 8.10.4.2)
                    momentFractions = new double[] { 0.30, 0.50, 0.70 };
                    csFractions = new double[] { 0.75, 0.60, 0.75 };
                    break;
            }
        }

        /// <summary>
        /// Designs one direction of a two-way slab.
        /// </summary>
        private void DesignDirection(int dir, double Mo_dir, double d_dir, double Ab)
        {
            double csw = csWidth[dir];
            double msw = msWidth[dir];
            if (msw < 1) msw = 1; // Safety: prevent zero-width middle strip

            for (int s = 0; s < 3; s++) // 0=negative, 1=positive, 2=negative
            {
                double Munit = momentFractions[s] * Mo_dir; // Total moment across the panel width

                // All five arrays are zeroed here so that values from an earlier run do not
                // linger. The adequacy loop and the display read 0 as "no steel".
                if (Munit < 1e-9)
                {
                    Mu_strip[dir, s, 0] = 0; // CS
                    Mu_strip[dir, s, 1] = 0; // MS
                    Mu_strip_pm[dir, s, 0] = 0;
                    Mu_strip_pm[dir, s, 1] = 0;
                    As_strip_req[dir, s, 0] = 0;
                    As_strip_req[dir, s, 1] = 0;
                    As_strip_prov[dir, s, 0] = 0;
                    As_strip_prov[dir, s, 1] = 0;
                    spacing_strip[dir, s, 0] = 0;
                    spacing_strip[dir, s, 1] = 0;
                    continue;
                }

                // For example, the end-span positive moment is 0.52 × 180.3 = 93.8 kN·m, of which
                // 0.60 gives 56.3 kN·m to the column strip and 37.5 kN·m to the middle strip. Over
                // 2500 mm each, these become 22.5 and 15.0 kN·m/m.
                double Mu_cs_total = csFractions[s] * Munit;
                double Mu_ms_total = Munit - Mu_cs_total;

                Mu_strip[dir, s, 0] = Mu_cs_total;
                Mu_strip[dir, s, 1] = Mu_ms_total;
                Mu_strip_pm[dir, s, 0] = Mu_cs_total / (csw / 1000.0);
                Mu_strip_pm[dir, s, 1] = Mu_ms_total / (msw / 1000.0);

                for (int g = 0; g < 2; g++) // 0=CS, 1=MS
                {
                    double Mp = Mu_strip_pm[dir, s, g];
                    if (Mp < 1e-6)
                    {
                        As_strip_req[dir, s, g] = 0;
                        As_strip_prov[dir, s, g] = 0;
                        spacing_strip[dir, s, g] = 0;
                    }
                    else
                    {
                        // Each strip is designed per metre with this direction's depth, then
                        // raised to the two-way minimum.
                        double As_req = CalculateRequiredAs(Mp, d_dir);
                        double As_design = Math.Max(As_req, As_min_2w);
                        As_strip_req[dir, s, g] = As_design;

                        // Spacing: smallest of 2h or 450mm per ACI 8.7.2.2
                        double sp = (Ab / As_design) * 1000.0;
                        sp = Math.Floor(sp / 5.0) * 5.0;
                        if (sp < 50) sp = 50;
                        // The spacing is capped at maxSpacing_2w. The provided area is computed
                        // after the cap, so it rises with it.
                        if (sp > maxSpacing_2w) sp = maxSpacing_2w;
                        spacing_strip[dir, s, g] = sp;
                        As_strip_prov[dir, s, g] = (Ab / sp) * 1000.0;
                    }
                }
            }
        }

        /// <summary>
        /// Punching shear per ACI 318M-25 Clause 22.6.5.2 / 22.6.5.3.
        /// </summary>
        private void CalculatePunchingShear(double d_avg)
        {
            // Critical perimeter at d/2 from column face (22.6.4.1)
            bo_punch = 2.0 * (c1_mm + d_avg) + 2.0 * (c2_mm + d_avg);

            // Vu: tributary area = L1 x L2 minus area within critical perimeter
            double Atrib = (L1_mm / 1000.0) * (L2_mm / 1000.0);
            // The full L1 × L2 panel minus the area inside the perimeter. For example, 30 − 0.562²
            // = 29.68 m², so Vu = 9.2 × 29.68 = 273.1 kN.
            double Ainterior = ((c1_mm + d_avg) / 1000.0) * ((c2_mm + d_avg) / 1000.0);
            Vu_punch = wu_kPa * (Atrib - Ainterior);

            // Shear stress capacity per ACI 22.6.5.2
            double beta_ratio = Math.Max(c1_mm, c2_mm) / Math.Min(c1_mm, c2_mm);
            // Capped at 1.0, so the factor reduces capacity only when d exceeds 250 mm. For
            // example, d = 162 gives 1.10 before the cap.
            double lambda_s = Math.Min(1.0, Math.Sqrt(2.0 / (1.0 + 0.004 * d_avg))); // Size effect factor Eq. 22.6.5.2a
            double lambda_fc = 1.0; // Normalweight concrete factor

            // For SI (d in mm), alpha_s is 40 for interior columns
            double alpha_s = 40.0;
            if (panelType == 1 || panelType == 2) alpha_s = 30.0; // Edge/End = 30

            // Constraint check: vc is the minimum of three limits:
            double limit1 = 0.33 * lambda_s * lambda_fc * Math.Sqrt(fc_MPa);
            double limit2 = (0.17 + 0.33 / beta_ratio) * lambda_s * lambda_fc * Math.Sqrt(fc_MPa); // beta_ratio is long side / short side of column
            // With the example values, limit3 is (40 × 162/2248 + 2) × 0.083 = 0.405√fc against
            // limit1's 0.33√fc and limit2's 0.50√fc. Limit1 therefore governs at 1.65 MPa for fc =
            // 25.
            double limit3 = (alpha_s * d_avg / bo_punch + 2.0) * 0.083 * lambda_s * lambda_fc * Math.Sqrt(fc_MPa);

            vc_punch = Math.Min(limit1, Math.Min(limit2, limit3));

            // MPa × mm × mm gives N, and dividing by 1000 gives kN. The example gives 0.75 × 1.65
            // × 2248 × 162 / 1000 = 450.7 kN.
            phiVc_punch = 0.75 * vc_punch * bo_punch * d_avg / 1000.0;
            punchingOK = Vu_punch <= phiVc_punch + 1e-9;
        }

        // ========================================================================
        // HELPER METHODS
        // ========================================================================

        private double GetBarArea(int barDia)
        {
            // A diameter missing from BarAreas falls back to the circle area. For example, 12 mm
            // gives 113.1 mm².
            return BarAreas.ContainsKey(barDia) ? BarAreas[barDia] : Math.PI * barDia * barDia / 4.0;
        }

        /// <summary>
        /// Returns mm² per metre. For h = 150: below 420 MPa it gives 300; within 1 MPa of 420 (for
        /// example, 420.5) it gives 270; at 500 MPa it gives max(210, 226.8) = 226.8. A value of
        /// 419.5 takes the first branch.
        /// </summary>
        private double CalculateAsMin(double h, double fy)
        {
            if (fy < 420) return 0.0020 * STRIP_WIDTH * h;
            if (Math.Abs(fy - 420) < 1) return 0.0018 * STRIP_WIDTH * h;
            return Math.Max(0.0014 * STRIP_WIDTH * h, 0.756 / fy * STRIP_WIDTH * h);
        }

        /// <summary>
        /// Calculates required steel area iteratively using Whitney rectangular stress block.
        /// </summary>
        private double CalculateRequiredAs(double Mu_kNm_per_m, double d)
        {
            // The strength reduction factor is fixed at 0.90 here; no strain check is made in this
            // method.
            double phi = 0.90;
            if (Mu_kNm_per_m <= 0) return 0;

            // Initial estimate with lever arm j=0.9
            double As = Mu_kNm_per_m * 1e6 / (phi * fy_MPa * d * 0.9);

            // A fixed-point loop: the stress block depth comes from As, the lever arm is d − a/2,
            // and As is recomputed from that lever arm. The example settles near 199.6 mm² after a
            // = 4.31 mm. The loop stops when the change is under 0.01 mm² or after 30 passes.
            for (int iter = 0; iter < 30; iter++)
            {
                double a = As * fy_MPa / (0.85 * fc_MPa * STRIP_WIDTH);
                double lever = d - a / 2.0;
                // The 0.1d floor keeps the lever arm positive, so the division stays finite when
                // the stress block would be very deep.
                if (lever < 0.1 * d) lever = 0.1 * d;
                double As_new = Mu_kNm_per_m * 1e6 / (phi * fy_MPa * lever);
                if (Math.Abs(As_new - As) < 0.01) break;
                As = As_new;
            }
            return Math.Max(0, As);
        }

        /// <summary>
        /// Calculates minimum thickness per ACI Table 9.3.1.1a (Two-way slabs) including hard-surface rule.
        /// </summary>
        private double CalculateMinThickness2Way(double Ln_mm, double fy, int pType, bool dropPanel)
        {
            // Ln / h divisors: rows by panel type, columns for fy = 280, 420, 550 MPa
            double[,] ht = new double[,]
            {
                { 33, 30, 28 }, // Exterior, no edge beam
                { 33, 30, 28 }, // Exterior, no edge beam
                { 36, 33, 31 }  // Exterior with edge beam / interior
            };
            // The drop panel divisors are larger, so a panel with drop panels is allowed a thinner
            // slab.
            double[,] htDrop = new double[,]
            {
                { 36, 33, 31 },
                { 36, 33, 31 },
                { 40, 36, 34 }
            };

            // Interior panels and end spans with an edge beam share row 2; end spans without a
            // beam and any other value use row 1.
            int typeIdx;
            switch (pType)
            {
                case 0: typeIdx = 2; break; // Interior
                case 1: typeIdx = 1; break; // End no beam
                case 2: typeIdx = 2; break; // End with beam
                default: typeIdx = 1; break;
            }

            double[,] target = dropPanel ? htDrop : ht;

            // Interpolates linearly between the 280, 420 and 550 MPa columns. For example, fy =
            // 500 on row 2 without drop panels gives 33 + (31 − 33) × 80/130 = 31.77.
            double denom;
            if (fy <= 280) denom = target[typeIdx, 0];
            else if (fy >= 550) denom = target[typeIdx, 2];
            else if (fy <= 420) denom = target[typeIdx, 0] + (target[typeIdx, 1] - target[typeIdx, 0]) * (fy - 280) / 140.0;
            else denom = target[typeIdx, 1] + (target[typeIdx, 2] - target[typeIdx, 1]) * (fy - 420) / 130.0;

            // For example, Ln = 5600 / 31.77 gives 176.3 mm. The result is then raised to at least
            // 125 mm.
            double calc_hMin = Ln_mm / denom;

            // Absolute minimum thickness of 125 mm
            return Math.Max(calc_hMin, 125.0);
        }
    }
}
