/*
 * Builds the input form for designing an isolated, combined or strap footing and keeps its results
 * current as the user types. The constructor builds and styles the controls, fills the combo
 * boxes, then wires every input so that any edit, combo change, radio toggle, Calculate click or
 * F5 press runs DynamicUpdate. DynamicUpdate parses all relevant text boxes into the input fields
 * through ReadInputs. If parsing succeeds, it runs the shared calculation and then the calculation
 * for the current footing type, which fills the result fields. It then refreshes the results text
 * and repaints the three drawing panels, which read the same fields. UpdateVisibility must set
 * footingType before ReadInputs runs, because both parsing and the choice of calculation branch on
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace torteZa
{
    public partial class FootingDesign : Form
    {
        #region Constants
        private const double Es = 200000;
        /// <summary>
        /// 0.75 and 0.90 are the strength-reduction factors commonly used for shear and flexure in
        /// reinforced concrete design.
        /// </summary>
        private const double PhiShear = 0.75;
        private const double PhiFlex = 0.90;
        #endregion

        #region Input Variables
        /// <summary>
        /// Input fields are written only by ReadInputs; a failed TryParse leaves 0 in its field,
        /// and fields for a footing type that is not selected are not read, so they keep whatever
        /// value they last held.
        /// </summary>
        private double L_mm, B_mm, h_mm, cover_mm;
        private double bc1_mm, hc1_mm, bc2_mm, hc2_mm, colSpacing_mm;
        /// <summary>
        /// The text of txtColSpacing is parsed into col2X_mm, not colSpacing_mm. colSpacing_mm is
        /// set only for a combined footing whose inputs all pass, as col2X_mm minus col1X_mm; for
        /// example, 500 and 3500 give 3000. For other footing types it keeps its previous value.
        /// </summary>
        private double col1X_mm, col2X_mm;
        /// <summary>
        /// This is the selected index of cboColPosition, in the order the items are added (0
        /// Interior, 1 Edge, 2 Corner). It is read only for isolated footings and is forced to 0
        /// for the other types.
        /// </summary>
        private int colPosition;
        private double fc_MPa, fy_MPa;
        private double Pu1_kN, Mux1_kNm, Muy1_kNm;
        private double Pu2_kN, Mux2_kNm, Muy2_kNm;
        private double qa_kPa;
        /// <summary>
        /// These hold the diameters selected in the two bar-size combo boxes, so each is one of the
        /// eight sizes listed in InitComboBoxes.
        /// </summary>
        private int longBarDia, shortBarDia;
        /// <summary>
        /// These are parsed only when the strap type is selected, and each must be greater than
        /// zero.
        /// </summary>
        private double strapBsInput_mm, strapHsInput_mm;
        #endregion

        #region Result Variables
        /// <summary>
        /// DynamicUpdate does not clear the result fields, so after an invalid input or a caught
        /// exception they still hold the last successful values; calculationValid tells whether
        /// they match the current inputs.
        /// </summary>
        private double d_mm, beta1;
        private double qu_max, qu_min;

        // One-Way Shear
        private double Vu_oneWayL, Vu_oneWayB;
        private double phiVc_oneWayL, phiVc_oneWayB;
        private bool oneWayShearOK_L, oneWayShearOK_B;

        // Two-Way Punching
        private double Vu_punch, phiVc_punch;
        private double bo_mm;
        private double vc_punch1, vc_punch2, vc_punch3, vc_govern;
        private bool punchingOK;

        // Flexure
        private double Mu_L, Mu_B;
        private double As_req_L, As_req_B;
        private double As_min_flex;
        private double As_prov_L, As_prov_B;
        private double spacing_L, spacing_B;
        private bool flexOK_L, flexOK_B;

        // Bearing / Development
        private double ld_req, ld_avail;
        private bool devLengthOK, bearingOK;

        // Eccentricity (isolated)
        private double ex_mm, ey_mm;

        // Combined Footing Results
        private double xR_mm;
        private double qu_left, qu_right;
        private int nSegments;
        private double[] combX, combV, combM;
        private double combVu_max, combMu_max, combMu_min;
        private double combPhiVc_oneWay;
        private bool combOneWayOK;
        private double combVu_punch1, combPhiVc_punch1;
        private double combVu_punch2, combPhiVc_punch2;
        private bool combPunchOK1, combPunchOK2;
        private double combAs_req, combAs_min, combAs_prov, combSpacing;
        private bool combFlexOK;
        private double combLd_req, combLd_avail;
        private bool combDevOK, combBearingOK;

        // Strap Footing Results
        private double strapL2_mm;
        private double strapR1_kN, strapR2_kN;
        private double strapQ1_kPa, strapQ2_kPa;
        private double strapE1_mm;
        private double strapD12_mm, strapBs_mm;
        private double strapTotalLength_mm;
        private bool strapBearingOK1, strapBearingOK2;
        // Strap Beam
        private double strapBeamVu_kN, strapBeamMu_kNm, strapBeamPhiVc_kN;
        private double strapBeamAs_req, strapBeamAs_prov, strapBeamSpacing;
        private bool strapBeamShearOK, strapBeamFlexOK;

        // Strap Pad 1
        private double strapPad1Vu, strapPad1PhiVc;
        private double strapPad1Mu, strapPad1As_req, strapPad1As_prov, strapPad1Spacing;
        private bool strapPad1ShearOK, strapPad1FlexOK;
        // Strap Pad 2
        private double strapPad2Vu, strapPad2PhiVc;
        private double strapPad2VuPunch, strapPad2PhiVcPunch, strapPad2Bo, strapPad2Mu;
        private double strapPad2As_req, strapPad2As_prov, strapPad2Spacing;
        private bool strapPad2ShearOK, strapPad2PunchOK, strapPad2FlexOK;
        // Punching, development
        private double strapPad1VuPunch, strapPad1PhiVcPunch, strapPad1Bo;
        private bool strapPad1PunchOK;
        private double strapLd_req, strapPad1Ld_avail, strapPad2Ld_avail;
        private bool strapPad1DevOK, strapPad2DevOK;
        private double strapSelfWeight_kNm;
        #endregion

        #region UI Controls
        // ── Layout ──
        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private System.Windows.Forms.Panel panelInputs;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Button btnExportPDF;
        private System.Windows.Forms.Button btnReset;

        // ── Group Boxes ──
        private System.Windows.Forms.GroupBox groupBoxSoil;
        private System.Windows.Forms.ComboBox cboDistBarSize;
        private System.Windows.Forms.Label lblDistBarSize;
        private System.Windows.Forms.ComboBox cboMainBarSize;
        private System.Windows.Forms.Label lblMainBarSize;
        private System.Windows.Forms.TextBox txtQa;
        private System.Windows.Forms.Label lblQa;
        private System.Windows.Forms.GroupBox groupBoxLoads2;
        private System.Windows.Forms.TextBox txtMuy2;
        private System.Windows.Forms.Label lblMuy2;
        private System.Windows.Forms.TextBox txtMux2;
        private System.Windows.Forms.Label lblMux2;
        private System.Windows.Forms.TextBox txtPu2;
        private System.Windows.Forms.Label lblPu2;
        private System.Windows.Forms.GroupBox groupBoxLoads1;
        private System.Windows.Forms.TextBox txtMuy1;
        private System.Windows.Forms.Label lblMuy1;
        private System.Windows.Forms.TextBox txtMux1;
        private System.Windows.Forms.Label lblMux1;
        private System.Windows.Forms.TextBox txtPu1;
        private System.Windows.Forms.Label lblPu1;
        private System.Windows.Forms.GroupBox groupBoxMaterials;
        private System.Windows.Forms.TextBox txtFy;
        private System.Windows.Forms.Label lblFy;
        private System.Windows.Forms.TextBox txtFc;
        private System.Windows.Forms.Label lblFc;
        private System.Windows.Forms.GroupBox groupBoxFootingGeom;
        private System.Windows.Forms.TextBox txtCover;
        private System.Windows.Forms.Label lblCover;
        private System.Windows.Forms.TextBox txtFootingH;
        private System.Windows.Forms.Label lblFootingH;
        private System.Windows.Forms.TextBox txtFootingB;
        private System.Windows.Forms.Label lblFootingB;
        private System.Windows.Forms.TextBox txtFootingL;
        private System.Windows.Forms.Label lblFootingL;
        private System.Windows.Forms.GroupBox groupBoxStrapBeam;
        private System.Windows.Forms.TextBox txtStrapBs;
        private System.Windows.Forms.Label lblStrapBs;
        private System.Windows.Forms.TextBox txtStrapHs;
        private System.Windows.Forms.Label lblStrapHs;
        private System.Windows.Forms.GroupBox groupBoxCol2;
        private System.Windows.Forms.TextBox txtColSpacing;
        private System.Windows.Forms.Label lblColSpacing;
        private System.Windows.Forms.TextBox txtHc2;
        private System.Windows.Forms.Label lblHc2;
        private System.Windows.Forms.TextBox txtBc2;
        private System.Windows.Forms.Label lblBc2;
        private System.Windows.Forms.GroupBox groupBoxCol1;
        private System.Windows.Forms.TextBox txtCol1X;
        private System.Windows.Forms.Label lblCol1X;
        private System.Windows.Forms.ComboBox cboColPosition;
        private System.Windows.Forms.Label lblColPosition;
        private System.Windows.Forms.TextBox txtHc1;
        private System.Windows.Forms.Label lblHc1;
        private System.Windows.Forms.TextBox txtBc1;
        private System.Windows.Forms.Label lblBc1;
        private System.Windows.Forms.GroupBox groupBoxFootingType;
        private System.Windows.Forms.RadioButton rdoStrap;
        private System.Windows.Forms.RadioButton rdoCombined;
        private System.Windows.Forms.RadioButton rdoIsolated;

        // ── Visualization ──
        private System.Windows.Forms.TableLayoutPanel panelVisualization;
        private System.Windows.Forms.GroupBox groupBoxPlanView;
        private System.Windows.Forms.Panel pnlPlanView;
        private System.Windows.Forms.GroupBox groupBoxPressure;
        private System.Windows.Forms.Panel pnlPressure;
        private System.Windows.Forms.GroupBox groupBoxSection;
        private System.Windows.Forms.Panel pnlSection;

        // ── Results ──
        private System.Windows.Forms.GroupBox groupBoxResults;
        private System.Windows.Forms.RichTextBox txtResults;

        // ── Status Bar ──
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusRight;
        #endregion

        /// <summary>
        /// These three properties derive from footingType, which only UpdateVisibility assigns.
        /// </summary>
        private bool IsIsolated { get { return footingType == FootingType.Isolated; } }
        private bool IsCombined { get { return footingType == FootingType.Combined; } }
        private bool IsStrap { get { return footingType == FootingType.Strap; } }

        private FootingType footingType = FootingType.Isolated;
        /// <summary>
        /// DynamicUpdate resets overallAdequate to false before each run, so it can be true only if
        /// the calculation that just ran sets it.
        /// </summary>
        private bool calculationValid = false;
        private bool overallAdequate = false;
        /// <summary>
        /// This lower-case property returns the same value as IsIsolated.
        /// </summary>
        private bool isIsolated { get { return IsIsolated; } }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitComboBoxes runs before WireEvents, so setting the default selections does not
        /// trigger DynamicUpdate while other controls are still unset. UpdateVisibility runs before
        /// the first DynamicUpdate so that footingType matches the checked radio button.
        /// </summary>
        public FootingDesign()
        {
            InitializeComponent();
            InitComboBoxes();
            ApplyProfessionalTheme();
            EnableDoubleBuffering(pnlPlanView);
            EnableDoubleBuffering(pnlPressure);
            EnableDoubleBuffering(pnlSection);
            WireEvents();
            UpdateVisibility();
            DynamicUpdate();
        }

        private void InitComboBoxes()
        {
            // The sizes are added as boxed ints. Assigning SelectedItem = 16 therefore matches an
            // item by value, and the (int) cast in ReadInputs succeeds; if 16 were not in the
            // list, SelectedItem would stay null and ReadInputs would fail.
            int[] barSizes = { 10, 12, 16, 20, 25, 28, 32, 36 };
            foreach (int d in barSizes)
            {
                cboMainBarSize.Items.Add(d);
                cboDistBarSize.Items.Add(d);
            }
            cboMainBarSize.SelectedItem = 16;
            cboDistBarSize.SelectedItem = 16;
            // The order of these items defines the colPosition values read in ReadInputs.
            cboColPosition.Items.AddRange(new object[] { "Interior", "Edge", "Corner" });
            cboColPosition.SelectedIndex = 0;
        }

        private void ApplyProfessionalTheme()
        {
            this.BackColor = SurfaceBg;

            // Only direct children of each group box are styled; a control nested inside another
            // container, such as a drawing panel, matches none of the type checks and is left as
            // it is.
            var allGroupBoxes = new GroupBox[] {
                groupBoxFootingType, groupBoxCol1, groupBoxCol2, groupBoxFootingGeom,
                groupBoxStrapBeam, groupBoxMaterials, groupBoxLoads1, groupBoxLoads2,
                groupBoxSoil, groupBoxPlanView, groupBoxPressure, groupBoxSection, groupBoxResults };
            foreach (var gb in allGroupBoxes)
            {
                gb.BackColor = CardWhite;
                gb.ForeColor = AccentBlue;
                foreach (Control c in gb.Controls)
                {
                    if (c is Label lbl) lbl.ForeColor = TextDark;
                    else if (c is TextBox txt) { txt.BorderStyle = BorderStyle.FixedSingle; txt.BackColor = Color.White; txt.ForeColor = TextDark; }
                    else if (c is ComboBox cbo) { cbo.BackColor = Color.White; cbo.ForeColor = TextDark; }
                    else if (c is RadioButton rdo) rdo.ForeColor = TextDark;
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
            toolStripStatusRight.ForeColor = Color.FromArgb(191, 219, 254);
        }

        private void ApplyButtonStyle(Button btn, Color backColor, Color foreColor)
        {
            btn.BackColor = backColor;
            btn.ForeColor = foreColor;
            btn.FlatAppearance.BorderSize = 0;
            // FlatAppearance settings take effect only when the button's FlatStyle is Flat. The
            // hover colour is the back colour lightened by 15 percent.
            btn.FlatAppearance.MouseOverBackColor = ControlPaint.Light(backColor, 0.15f);
            btn.Cursor = Cursors.Hand;
        }

        private void EnableDoubleBuffering(Panel panel)
        {
            // DoubleBuffered is a protected property, so it is set through reflection on this
            // panel instance. The panels repaint after every keystroke, and double buffering draws
            // them off-screen first to avoid flicker.
            typeof(Panel).InvokeMember("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty,
                null, panel, new object[] { true });
        }

        private void WireEvents()
        {
            // Each of these 21 boxes triggers a full recalculation on every keystroke, so a
            // partial entry such as an empty box or a lone minus sign fails to parse and the
            // status shows "Enter valid inputs" until the entry is complete.
            TextBox[] inputs = { txtBc1, txtHc1, txtCol1X, txtBc2, txtHc2, txtColSpacing,
                                  txtFootingL, txtFootingB, txtFootingH, txtCover, txtStrapBs, txtStrapHs,
                                  txtFc, txtFy, txtPu1, txtMux1, txtMuy1, txtPu2, txtMux2, txtMuy2, txtQa };
            foreach (var t in inputs) t.TextChanged += (s, e) => DynamicUpdate();

            cboMainBarSize.SelectedIndexChanged += (s, e) => DynamicUpdate();
            cboDistBarSize.SelectedIndexChanged += (s, e) => DynamicUpdate();
            cboColPosition.SelectedIndexChanged += (s, e) => DynamicUpdate();

            // CheckedChanged fires both for the button being cleared and for the one being
            // checked, so switching type runs this pair twice. Each run rereads the radio buttons,
            // so the last run reflects the final selection.
            rdoIsolated.CheckedChanged += (s, e) => { UpdateVisibility(); DynamicUpdate(); };
            rdoCombined.CheckedChanged += (s, e) => { UpdateVisibility(); DynamicUpdate(); };
            rdoStrap.CheckedChanged += (s, e) => { UpdateVisibility(); DynamicUpdate(); };

            // The Calculate button, like F5, only reruns the same update that edits already
            // trigger.
            btnCalculate.Click += (s, e) => DynamicUpdate();
            btnExportPDF.Click += (s, e) => ExportPDF();
            btnReset.Click += (s, e) => ResetDefaults();

            pnlPlanView.Paint += PnlPlanView_Paint;
            pnlPressure.Paint += PnlPressure_Paint;
            pnlSection.Paint += PnlSection_Paint;
        }

        private void UpdateVisibility()
        {
            // Strap is the fallback, chosen whenever neither of the other two buttons is checked.
            if (rdoIsolated.Checked) footingType = FootingType.Isolated;
            else if (rdoCombined.Checked) footingType = FootingType.Combined;
            else footingType = FootingType.Strap;

            groupBoxCol2.Visible = !IsIsolated;
            groupBoxLoads2.Visible = !IsIsolated;
            groupBoxStrapBeam.Visible = IsStrap;

            // A doubled ampersand shows as a single "&" because a single one would mark a mnemonic
            // key.
            groupBoxSection.Text = IsIsolated ? "Cross Section" : "Shear && Moment Diagrams";

            // The column position selector applies only to isolated footings, and the first-column
            // location box only to the other two types.
            lblColPosition.Visible = IsIsolated;
            cboColPosition.Visible = IsIsolated;
            lblCol1X.Visible = !IsIsolated;
            txtCol1X.Visible = !IsIsolated;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ProcessCmdKey sees keys before the focused control does, so these shortcuts work
            // even while a text box has focus; returning true stops the key from being handled
            // further.
            if (keyData == Keys.F5) { DynamicUpdate(); return true; }
            if (keyData == (Keys.S | Keys.Control)) { ExportPDF(); return true; }
            if (keyData == (Keys.R | Keys.Control)) { ResetDefaults(); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns true only when every field needed for the current footing type parses and passes
        /// its check. Moments may be zero or negative, cover may be zero, and the other numeric
        /// values must be greater than zero.
        /// </summary>
        private bool ReadInputs()
        {
            bool ok = true;

            // Non-short-circuit &= runs every TryParse even after an earlier failure, so every
            // field is assigned each time. A failed parse leaves 0 in its field and ok false. With
            // NumberStyles.Float and invariant culture, '.' is the decimal point and a ',' makes
            // the entry invalid, so "1,5" is refused rather than read as 15.
            ok &= double.TryParse(txtFootingL.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out L_mm) && L_mm > 0;
            ok &= double.TryParse(txtFootingB.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out B_mm) && B_mm > 0;
            ok &= double.TryParse(txtFootingH.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out h_mm) && h_mm > 0;
            ok &= double.TryParse(txtCover.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out cover_mm) && cover_mm >= 0;
            ok &= double.TryParse(txtBc1.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out bc1_mm) && bc1_mm > 0;
            ok &= double.TryParse(txtHc1.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out hc1_mm) && hc1_mm > 0;

            ok &= double.TryParse(txtFc.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fc_MPa) && fc_MPa > 0;
            ok &= double.TryParse(txtFy.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fy_MPa) && fy_MPa > 0;
            ok &= double.TryParse(txtPu1.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Pu1_kN) && Pu1_kN > 0;
            // Moments have no range check, so any finite value, including a negative one, is
            // accepted.
            ok &= double.TryParse(txtMux1.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Mux1_kNm);
            ok &= double.TryParse(txtMuy1.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Muy1_kNm);
            ok &= double.TryParse(txtQa.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out qa_kPa) && qa_kPa > 0;

            // A null selection makes the whole read fail, and the cast is valid only because the
            // items were added as ints.
            if (cboMainBarSize.SelectedItem != null) longBarDia = (int)cboMainBarSize.SelectedItem; else ok = false;
            if (cboDistBarSize.SelectedItem != null) shortBarDia = (int)cboDistBarSize.SelectedItem; else ok = false;
            if (IsIsolated)
            {
                // SelectedIndex is -1 when nothing is selected, which fails the read.
                colPosition = cboColPosition.SelectedIndex;
                if (colPosition < 0) ok = false;
            }
            else colPosition = 0;

            // Both column locations are measured from the same origin along L, and col2X_mm is the
            // second column's location rather than a gap.
            if (!IsIsolated)
            {
                ok &= double.TryParse(txtBc2.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out bc2_mm) && bc2_mm > 0;
                ok &= double.TryParse(txtHc2.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out hc2_mm) && hc2_mm > 0;
                ok &= double.TryParse(txtCol1X.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out col1X_mm) && col1X_mm > 0;
                ok &= double.TryParse(txtColSpacing.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out col2X_mm) && col2X_mm > 0;
                ok &= double.TryParse(txtPu2.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Pu2_kN) && Pu2_kN > 0;
                ok &= double.TryParse(txtMux2.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Mux2_kNm);
                ok &= double.TryParse(txtMuy2.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Muy2_kNm);

                // Location-specific validation for combined footings
                if (IsCombined && ok)
                {
                    ok &= (col2X_mm > col1X_mm);
                    ok &= (col1X_mm >= (bc1_mm / 2));
                    ok &= (col1X_mm <= (L_mm - bc1_mm / 2));
                    ok &= (col2X_mm >= (bc2_mm / 2));
                    ok &= (col2X_mm <= (L_mm - bc2_mm / 2));
                    colSpacing_mm = (col2X_mm - col1X_mm);
                }

                // ── Strap footing: columns can extend beyond strap ──
                if (IsStrap && ok)
                {
                    // For a strap footing, col1X only has to be no greater than L and col2X only
                    // positive; col2X may exceed L and is not compared with col1X.
                    ok &= (col1X_mm <= L_mm);
                    ok &= (col2X_mm > 0);
                }
            }

            // This block is outside the two-column block, but it runs only when strap is selected,
            // which is never the isolated case.
            if (IsStrap)
            {
                ok &= double.TryParse(txtStrapBs.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out strapBsInput_mm) && strapBsInput_mm > 0;
                ok &= double.TryParse(txtStrapHs.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out strapHsInput_mm) && strapHsInput_mm > 0;
            }

            return ok;
        }

        private void DynamicUpdate()
        {
            // The inputs are reread on every call, so the results always come from the current
            // text rather than from a cached state.
            calculationValid = ReadInputs();
            overallAdequate = false;
            if (calculationValid)
            {
                try
                {
                    // The shared step runs before the type-specific method for every footing type.
                    CalculateBasicProperties();
                    if (IsIsolated) CalculateIsolatedFooting();
                    else if (IsCombined) CalculateCombinedFooting();
                    else CalculateStrapFooting();
                    UpdateStatusBar("Calculation complete");
                }
                catch (Exception ex)
                {
                    // An exception from any calculation step marks the run invalid and shows its
                    // message in the status bar instead of propagating out of the event handler.
                    calculationValid = false;
                    UpdateStatusBar("Error: " + ex.Message);
                }
            }
            else
            {
                UpdateStatusBar("Enter valid inputs");
            }
            // The display refresh and the repaints run whether or not the calculation succeeded,
            // so they must rely on calculationValid. Invalidate only queues the repaint: the Paint
            // handlers run later on the UI thread and read the result fields as they are then.
            UpdateResultsDisplay();
            pnlPlanView.Invalidate();
            pnlPressure.Invalidate();
            pnlSection.Invalidate();
        }
    }
}
