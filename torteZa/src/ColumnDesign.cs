/*
 * Runs a rectangular tied reinforced concrete column design inside a Windows Forms window. Text
 * boxes and combo boxes are read into fields and checked, then passed through a fixed chain of
 * strength calculations whose results stay in instance fields for display and drawing. Each edit
 * of an input, the Calculate button and F5 all call DynamicUpdate, which reads the inputs, runs
 * PerformAllCalculations in order, then refreshes the results text and repaints three panels. The
 * steps share state: basic properties and bar positions feed a uniaxial P-M curve and a biaxial
 * surface built by strain compatibility, and the axial, slenderness, tie and shear checks all feed
 * the final adequacy flag. Units are mm, MPa, kN and kNm, and forces computed in N or N·mm are
 * divided down.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

namespace torteZa
{
    /// <summary>
    /// Professional Reinforced Concrete Column Design Software.
    /// P-M interaction diagrams with visualization, slenderness check, ACI 318-19.
    /// </summary>
    public partial class ColumnDesign : System.Windows.Forms.Form
    {
        /// <summary>
        /// Ultimate concrete compressive strain used in every strain compatibility step. Strain is
        /// taken as positive in compression.
        /// </summary>
        private const double Ecu = 0.003;
        /// <summary>
        /// Steel modulus in MPa. Bar stress is Es times strain, clipped to ±fy wherever it is used.
        /// </summary>
        private const double Es = 200000.0;

        // ═══ Input Variables ═══
        private double b_mm, h_mm, cover_mm;
        private double fc_MPa, fy_MPa;
        /// <summary>
        /// numBars is not typed in; it is derived from the bar counts along width and height.
        /// </summary>
        private int mainBarDia, tieBarDia, numBars;
        private int barsAlongWidth, barsAlongHeight;
        private int tieLegsX, tieLegsY;
        private double tieSpacing_mm;
        /// <summary>
        /// Pu_kN may be negative, meaning tension. ReadInputs rejects negative moments, so both
        /// moments are magnitudes.
        /// </summary>
        private double Pu_kN, Mu_kNm, Muy_kNm;
        private double VuX_kN, VuY_kN;
        private double Lu_mm, kFactor;
        private bool isBraced;

        // ═══ Calculated Variables ═══
        private double Ag, Ast, rho;
        /// <summary>
        /// beta1 is the stress block depth factor, so the block depth is a = beta1·c.
        /// </summary>
        private double Ec, beta1;
        /// <summary>
        /// Distance from a face to the centre of a main bar, used to get the effective shear
        /// depths.
        /// </summary>
        private double dPrime;
        /// <summary>
        /// Capped design axial strength. It limits the uniaxial check and also flattens the top of
        /// the biaxial surface.
        /// </summary>
        private double phiPnMax;
        private double slendernessRatio;
        private bool isSlender;
        /// <summary>
        /// Mu_kNm after slenderness magnification; this is the moment the adequacy check uses.
        /// </summary>
        private double Mu_design;
        private double maxTieSpacing;
        private bool tieSpacingOK;
        private double AvX, AvY;
        private double dX, dY;
        private double VcX, VcY, VsX, VsY;
        private double phiVnX, phiVnY;
        private bool shearOKX, shearOKY;
        /// <summary>
        /// Largest interpolated design moment on the P-M curve at the load Pu. It stays 0 when Pu
        /// falls outside the curve.
        /// </summary>
        private double phiMnAtPu;
        /// <summary>
        /// Mu_design divided by phiMnAtPu. The value 99.9 is used as a sentinel for out of range or
        /// zero capacity.
        /// </summary>
        private double utilization;
        private bool isAdequate;
        private bool puWithinEnvelope;

        // ═══ Biaxial Interaction ═══
        private double Muy_design;
        private double biaxialUtilization;
        private bool biaxialAdequate;
        /// <summary>
        /// Indexed [angle, neutral axis step]. Each point holds the design moments about both axes
        /// and the capped axial strength.
        /// </summary>
        private Point3D[,] surfacePoints;
        private int numSurfAngles;
        private int numSurfCPoints;
        private double slendernessRatioY;
        private bool isSlenderY;

        // ═══ Visualization Data ═══
        private List<PointF> pmCurve = new List<PointF>();
        /// <summary>
        /// The y coordinate of each bar from the top face, in the same order as barPositions.
        /// </summary>
        private List<double> barDepths = new List<double>();
        private List<PointF> barPositions = new List<PointF>();
        /// <summary>
        /// Moment magnifier for Mu; it is 1.0 unless the column is slender.
        /// </summary>
        private double deltaNs = 1.0;
        private float rotationAzimuth = -35f;
        private float rotationElevation = 25f;
        private bool isDragging3D = false;
        private Point lastMousePos;
        private double deltaNsY = 1.0;
        /// <summary>
        /// True only when inputs parsed and the whole calculation chain finished without an
        /// exception.
        /// </summary>
        private bool calculationValid = false;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private System.Windows.Forms.Panel panelInputs;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Button btnExportPDF;
        private System.Windows.Forms.Button btnReset;

        // Geometry
        private System.Windows.Forms.GroupBox groupBoxGeometry;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.TextBox txtCover;
        private System.Windows.Forms.Label lblCover;

        // Materials
        private System.Windows.Forms.GroupBox groupBoxMaterials;
        private System.Windows.Forms.TextBox txtFc;
        private System.Windows.Forms.Label lblFc;
        private System.Windows.Forms.TextBox txtFy;
        private System.Windows.Forms.Label lblFy;

        // Reinforcement
        private System.Windows.Forms.GroupBox groupBoxReinforcement;
        private System.Windows.Forms.ComboBox cboMainBarSize;
        private System.Windows.Forms.Label lblMainBarSize;
        private System.Windows.Forms.TextBox txtBarsWidth;
        private System.Windows.Forms.Label lblBarsWidth;
        private System.Windows.Forms.TextBox txtBarsHeight;
        private System.Windows.Forms.Label lblBarsHeight;
        private System.Windows.Forms.ComboBox cboTieBarSize;
        private System.Windows.Forms.Label lblTieBarSize;
        private System.Windows.Forms.TextBox txtTieLegsX;
        private System.Windows.Forms.Label lblTieLegsX;
        private System.Windows.Forms.TextBox txtTieLegsY;
        private System.Windows.Forms.Label lblTieLegsY;
        private System.Windows.Forms.TextBox txtTieSpacing;
        private System.Windows.Forms.Label lblTieSpacing;

        // Loads
        private System.Windows.Forms.GroupBox groupBoxLoads;
        private System.Windows.Forms.TextBox txtPu;
        private System.Windows.Forms.Label lblPu;
        private System.Windows.Forms.TextBox txtMu;
        private System.Windows.Forms.Label lblMu;
        private System.Windows.Forms.TextBox txtMuy;
        private System.Windows.Forms.Label lblMuy;
        private System.Windows.Forms.TextBox txtVux;
        private System.Windows.Forms.Label lblVux;
        private System.Windows.Forms.TextBox txtVuy;
        private System.Windows.Forms.Label lblVuy;

        // Slenderness
        private System.Windows.Forms.GroupBox groupBoxSlenderness;
        private System.Windows.Forms.TextBox txtLu;
        private System.Windows.Forms.Label lblLu;
        private System.Windows.Forms.TextBox txtK;
        private System.Windows.Forms.Label lblK;
        private System.Windows.Forms.CheckBox chkBraced;

        // Visualization
        private System.Windows.Forms.TableLayoutPanel panelVisualization;
        private System.Windows.Forms.TableLayoutPanel panelDiagrams;
        private System.Windows.Forms.GroupBox groupBoxPMDiagram;
        private System.Windows.Forms.GroupBox groupBox3DSurface;
        private System.Windows.Forms.Panel pnlPMDiagram;
        private System.Windows.Forms.Panel pnl3DDiagram;
        private System.Windows.Forms.GroupBox groupBoxCrossSection;
        private System.Windows.Forms.Panel pnlCrossSection;

        // Results
        private System.Windows.Forms.GroupBox groupBoxResults;
        private System.Windows.Forms.RichTextBox txtResults;

        // Status Bar
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusRight;

        /// <summary>
        /// Designer controls must exist before the combo boxes are filled and themed. Events are
        /// wired only after InitComboBoxes, so setting the default selections does not trigger a
        /// calculation on half-built state. The final DynamicUpdate computes results from the
        /// initial text box contents.
        /// </summary>
        public ColumnDesign()
        {
            InitializeComponent();
            InitComboBoxes();
            ApplyProfessionalTheme();
            EnableDoubleBuffering(pnlPMDiagram);
            EnableDoubleBuffering(pnlCrossSection);
            EnableDoubleBuffering(pnl3DDiagram);
            WireEvents();
            DynamicUpdate();
        }

        // #####################################################################
        //  UI INITIALIZATION
        // #####################################################################
        private void InitComboBoxes()
        {
            // Bar diameters in mm. They are stored as boxed ints, and ReadInputs unboxes them with
            // an int cast, so entries must stay int.
            int[] mainSizes = { 10, 12, 16, 20, 25, 28, 32, 36 };
            int[] tieSizes = { 10, 12, 16 };
            foreach (int s in mainSizes) cboMainBarSize.Items.Add(s);
            foreach (int s in tieSizes) cboTieBarSize.Items.Add(s);
            cboMainBarSize.SelectedItem = 20;
            cboTieBarSize.SelectedItem = 10;
        }

        private void ApplyProfessionalTheme()
        {
            this.BackColor = SurfaceBg;
            
            // Apply to GroupBoxes
            var groups = new[] { groupBoxGeometry, groupBoxMaterials, groupBoxReinforcement, 
                                 groupBoxLoads, groupBoxSlenderness, groupBoxPMDiagram, 
                                 groupBox3DSurface, groupBoxCrossSection, groupBoxResults };
            // Only direct children of each group box are styled. A control placed inside another
            // container within a group keeps its designer colours.
            foreach (var gb in groups)
            {
                gb.BackColor = CardWhite;
                gb.ForeColor = AccentBlue;
                foreach (System.Windows.Forms.Control c in gb.Controls)
                {
                    if (c is System.Windows.Forms.Label lbl) 
                        lbl.ForeColor = TextDark;
                    else if (c is System.Windows.Forms.TextBox txt)
                    {
                        txt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        txt.BackColor = System.Drawing.Color.White;
                        txt.ForeColor = TextDark;
                    }
                    else if (c is System.Windows.Forms.ComboBox cb)
                    {
                        cb.BackColor = System.Drawing.Color.White;
                        cb.ForeColor = TextDark;
                    }
                    else if (c is System.Windows.Forms.CheckBox chk)
                    {
                        chk.ForeColor = TextDark;
                    }
                }
            }

            // Buttons
            ApplyButtonStyle(btnCalculate, AccentBlue, System.Drawing.Color.White);
            ApplyButtonStyle(btnExportPDF, SuccessGreen, System.Drawing.Color.White);
            ApplyButtonStyle(btnReset, NeutralGray, System.Drawing.Color.White);

            // Panels
            panelButtons.BackColor = SurfaceBg;
            panelInputs.BackColor = SurfaceBg;

            // Status Bar
            statusStrip1.BackColor = AccentBlue;
            statusStrip1.SizingGrip = false;
            toolStripStatusLabel1.ForeColor = System.Drawing.Color.White;
            toolStripStatusRight.ForeColor = System.Drawing.Color.FromArgb(191, 219, 254);
        }

        private void ApplyButtonStyle(System.Windows.Forms.Button btn, System.Drawing.Color backColor, System.Drawing.Color foreColor)
        {
            btn.BackColor = backColor;
            btn.ForeColor = foreColor;
            btn.FlatAppearance.BorderSize = 0;
            // The hover colour is the button colour lightened by 15 percent.
            btn.FlatAppearance.MouseOverBackColor = System.Windows.Forms.ControlPaint.Light(backColor, 0.15f);
            btn.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        private void EnableDoubleBuffering(System.Windows.Forms.Panel panel)
        {
            // DoubleBuffered is protected on Control, so it is set through reflection. Panels
            // repaint on every keystroke, and drawing through an off-screen buffer avoids flicker.
            typeof(System.Windows.Forms.Panel).InvokeMember("DoubleBuffered",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetProperty,
                null, panel, new object[] { true });
        }

        private void WireEvents()
        {
            var txtBoxes = new[] { txtWidth, txtHeight, txtCover, txtFc, txtFy,
                txtBarsWidth, txtBarsHeight, txtTieLegsX, txtTieLegsY, txtTieSpacing,
                txtPu, txtMu, txtMuy, txtVux, txtVuy, txtLu, txtK };
            // Every keystroke in any input reruns the whole calculation, including the surface
            // grid, so intermediate text such as "1." is parsed at once.
            foreach (var txt in txtBoxes)
                txt.TextChanged += (s, e) => DynamicUpdate();

            cboMainBarSize.SelectedIndexChanged += (s, e) => DynamicUpdate();
            cboTieBarSize.SelectedIndexChanged += (s, e) => DynamicUpdate();
            chkBraced.CheckedChanged += (s, e) => DynamicUpdate();
            btnCalculate.Click += (s, e) => DynamicUpdate();
            btnExportPDF.Click += (s, e) => ExportPDF();
            btnReset.Click += (s, e) => ResetDefaults();

            pnlPMDiagram.Paint += PnlPMDiagram_Paint;
            pnlCrossSection.Paint += PnlCrossSection_Paint;
            pnl3DDiagram.Paint += Pnl3DDiagram_Paint;
            pnl3DDiagram.MouseDown += Pnl3D_MouseDown;
            pnl3DDiagram.MouseMove += Pnl3D_MouseMove;
            pnl3DDiagram.MouseUp += Pnl3D_MouseUp;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks the key as handled, so the focused control does not also
            // receive F5, Ctrl+S or Ctrl+R.
            if (keyData == Keys.F5) { DynamicUpdate(); return true; }
            if (keyData == (Keys.S | Keys.Control)) { ExportPDF(); return true; }
            if (keyData == (Keys.R | Keys.Control)) { ResetDefaults(); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        // #####################################################################
        //  INPUT READING & VALIDATION
        // #####################################################################
        private bool ReadInputs()
        {
            // Using &= evaluates every right-hand side, so all fields are parsed even after an
            // earlier failure, and ok ends false if any one fails. Invariant culture means the
            // decimal separator must be '.'.
            bool ok = true;
            ok &= double.TryParse(txtWidth.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out b_mm) && b_mm > 0;
            ok &= double.TryParse(txtHeight.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out h_mm) && h_mm > 0;
            ok &= double.TryParse(txtCover.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out cover_mm) && cover_mm >= 0;
            ok &= double.TryParse(txtFc.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fc_MPa) && fc_MPa > 0;
            ok &= double.TryParse(txtFy.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fy_MPa) && fy_MPa > 0;
            // At least two bars per face are required so that the four corner bars exist. These
            // int parses use the current culture.
            ok &= int.TryParse(txtBarsWidth.Text, out barsAlongWidth) && barsAlongWidth >= 2;
            ok &= int.TryParse(txtBarsHeight.Text, out barsAlongHeight) && barsAlongHeight >= 2;
            // Perimeter count with shared corners: 3 bars along width and 4 along height give
            // 2·(3+4−2) = 10 bars. ComputeBarPositions recomputes this value.
            numBars = 2 * (barsAlongWidth + barsAlongHeight - 2);
            ok &= int.TryParse(txtTieLegsX.Text, out tieLegsX) && tieLegsX >= 2;
            ok &= int.TryParse(txtTieLegsY.Text, out tieLegsY) && tieLegsY >= 2;
            ok &= double.TryParse(txtTieSpacing.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out tieSpacing_mm) && tieSpacing_mm > 0;
            // Pu has no sign check, because negative values are compared against the tension end
            // of the curve.
            ok &= double.TryParse(txtPu.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Pu_kN);
            ok &= double.TryParse(txtMu.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Mu_kNm) && Mu_kNm >= 0;
            ok &= double.TryParse(txtMuy.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Muy_kNm) && Muy_kNm >= 0;
            ok &= double.TryParse(txtVux.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out VuX_kN) && VuX_kN >= 0;
            ok &= double.TryParse(txtVuy.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out VuY_kN) && VuY_kN >= 0;
            ok &= double.TryParse(txtLu.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Lu_mm) && Lu_mm > 0;
            ok &= double.TryParse(txtK.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out kFactor) && kFactor > 0;

            // The cast relies on the combo items being ints, as added by InitComboBoxes.
            if (cboMainBarSize.SelectedItem != null) mainBarDia = (int)cboMainBarSize.SelectedItem; else ok = false;
            if (cboTieBarSize.SelectedItem != null) tieBarDia = (int)cboTieBarSize.SelectedItem; else ok = false;
            isBraced = chkBraced.Checked;
            return ok;
        }

        // #####################################################################
        //  DYNAMIC UPDATE (Main Driver)
        // #####################################################################
        private void DynamicUpdate()
        {
            // When inputs fail, the previously calculated fields are left untouched. Only the flag
            // and the status text change.
            calculationValid = ReadInputs();
            if (calculationValid)
            {
                try
                {
                    PerformAllCalculations();
                    UpdateStatusBar("Calculation complete");
                }
                catch (Exception ex)
                {
                    // Any exception from the chain marks the result invalid. Fields set before the
                    // failing step keep their new values.
                    calculationValid = false;
                    UpdateStatusBar("Error: " + ex.Message);
                }
            }
            else
            {
                UpdateStatusBar("Enter valid parameters");
            }
            // This runs on success, on error and on invalid input, so the display and all three
            // panels always repaint.
            UpdateResultsDisplay();
            pnlPMDiagram.Invalidate();
            pnlCrossSection.Invalidate();
            pnl3DDiagram.Invalidate();
        }

        // #####################################################################
        //  ALL ACI 318-19 CALCULATIONS
        // #####################################################################
        private void PerformAllCalculations()
        {
            // Order matters. Basic properties give beta1, Ast and dPrime. Bar positions fill
            // barDepths for the curve and surface. phiPnMax must exist before the adequacy check
            // and before the surface caps Pn. Slenderness, tie and shear results must exist before
            // CheckLoadPointAdequacy combines them, and the surface is built before the biaxial
            // check.
            CalculateBasicProperties();
            ComputeBarPositions();
            GeneratePMInteractionDiagram();
            ComputeMaxAxialCapacity();
            CheckSlenderness();
            CheckTieSpacing();
            CheckShearCapacityFromTies();
            CheckLoadPointAdequacy();
            GenerateInteractionSurface();
            CheckBiaxialCapacity();
        }

        private void CalculateBasicProperties()
        {
            Ag = b_mm * h_mm;
            // Uses the tabulated area for listed sizes, otherwise the circle area π·d²/4.
            double aBar = BarAreas.ContainsKey(mainBarDia) ? BarAreas[mainBarDia] : Math.PI * mainBarDia * mainBarDia / 4.0;
            Ast = numBars * aBar;
            rho = Ast / Ag;
            // Ec in MPa. For example, fc = 25 gives 4700·5 = 23500 MPa.
            Ec = 4700 * Math.Sqrt(fc_MPa);
            // beta1 is 0.85 up to 28 MPa and falls 0.05 per 7 MPa, reaching a floor of 0.65 at 55
            // MPa. For example, fc = 35 gives 0.85 − 0.05·7/7 = 0.80.
            if (fc_MPa <= 28) beta1 = 0.85;
            else if (fc_MPa >= 55) beta1 = 0.65;
            else beta1 = 0.85 - 0.05 * (fc_MPa - 28) / 7.0;
            beta1 = Math.Max(0.65, Math.Min(0.85, beta1));
            // Cover plus tie plus half the bar. For example, 40 + 10 + 20/2 = 60 mm.
            dPrime = cover_mm + tieBarDia + mainBarDia / 2.0;
        }

        private void ComputeBarPositions()
        {
            barPositions.Clear();
            barDepths.Clear();

            // Standard arrangement: bars on perimeter edges
            double xLeft = cover_mm + tieBarDia + mainBarDia / 2.0;
            // Bar centres sit dPrime in from each face. x runs across the width b and y runs down
            // the height h from the top face.
            double xRight = b_mm - xLeft;
            double yTop = cover_mm + tieBarDia + mainBarDia / 2.0;
            double yBottom = h_mm - yTop;

            // Keeps at least the four corner bars and keeps numBars consistent with the positions
            // generated below.
            if (barsAlongWidth < 2) barsAlongWidth = 2;
            if (barsAlongHeight < 2) barsAlongHeight = 2;
            numBars = 2 * (barsAlongWidth + barsAlongHeight - 2);

            // Interior bars per face, with corners excluded.
            int nTop = barsAlongWidth - 2;
            int nBottom = barsAlongWidth - 2;
            int nLeft = barsAlongHeight - 2;
            int nRight = barsAlongHeight - 2;

            // Corners
            barPositions.Add(new PointF((float)xLeft, (float)yTop));
            // Corners are added first, then interior bars on the top, bottom, left and right
            // faces. barDepths follows this same order.
            barPositions.Add(new PointF((float)xRight, (float)yTop));
            barPositions.Add(new PointF((float)xLeft, (float)yBottom));
            barPositions.Add(new PointF((float)xRight, (float)yBottom));

            // Interior bars along top and bottom
            for (int i = 1; i <= nTop; i++)
            {
                // Interior bars are spaced evenly between the corners. With xLeft = 60 and xRight
                // = 340, a single interior bar lands at 60 + 280/2 = 200.
                double y = xLeft + i * (xRight - xLeft) / (nTop + 1);
                barPositions.Add(new PointF((float)y, (float)yTop));
            }
            for (int i = 1; i <= nBottom; i++)
            {
                double y = xLeft + i * (xRight - xLeft) / (nBottom + 1);
                barPositions.Add(new PointF((float)y, (float)yBottom));
            }

            // Interior bars along left and right
            for (int i = 1; i <= nLeft; i++)
            {
                // The same even spacing is applied down the height, between yTop and yBottom.
                double x = yTop + i * (yBottom - yTop) / (nLeft + 1);
                barPositions.Add(new PointF((float)xLeft, (float)x));
            }
            for (int i = 1; i <= nRight; i++)
            {
                double x = yTop + i * (yBottom - yTop) / (nRight + 1);
                barPositions.Add(new PointF((float)xRight, (float)x));
            }

            barDepths.Clear();
            // Depth is the y coordinate, so the uniaxial curve has its compression face at the top
            // (y = 0) and its depth along h.
            foreach (var pt in barPositions) barDepths.Add(pt.Y);
        }

        private void GeneratePMInteractionDiagram()
        {
            pmCurve.Clear();
            double aBar = BarAreas.ContainsKey(mainBarDia) ? BarAreas[mainBarDia] : Math.PI * mainBarDia * mainBarDia / 4.0;
            // The loop yields 151 neutral axis depths, plus one pure tension point added
            // afterwards.
            int points = 150;

            // Sweep neutral axis depth c from small to large
            double cMin = 0.01 * h_mm;
            // Small c gives tension-controlled points. Large c, up to 5h, puts the whole section
            // in compression, approaching the squash load.
            double cMax = 5.0 * h_mm;

            for (int i = 0; i <= points; i++)
            {
                double c = cMin + (cMax - cMin) * i / points;
                double a = beta1 * c;
                // The stress block cannot extend past the section depth.
                if (a > h_mm) a = h_mm;
                // Concrete compression force in N. It acts over the full width and does not
                // subtract bar areas here.
                double Cc = 0.85 * fc_MPa * a * b_mm;

                double PsForces = 0;
                double MsForces = 0;
                double minStrain = double.MaxValue;

                foreach (double di in barDepths)
                {
                    // Strain is positive in compression; bars deeper than c get negative, tensile
                    // strain.
                    double esi = Ecu * (c - di) / c;
                    double fsi = Es * esi;
                    fsi = Math.Max(-fy_MPa, Math.Min(fy_MPa, fsi));
                    double Fs = fsi * aBar;
                    // A bar inside the stress block takes the place of concrete already counted in
                    // Cc, so that concrete force is removed.
                    if (di <= a) Fs -= 0.85 * fc_MPa * aBar; // Displace concrete
                    PsForces += Fs;
                    // Moments are taken about mid-depth. Forces above the centre have a positive
                    // lever arm.
                    MsForces += Fs * (h_mm / 2.0 - di);
                    // minStrain ends as the most tensile bar strain, which sets phi.
                    if (esi < minStrain) minStrain = esi;
                }

                double Pn = (Cc + PsForces) / 1000.0;
                // The stress block resultant acts at a/2 from the top. Dividing N·mm by 1e6 gives
                // kNm.
                double Mn = (Cc * (h_mm / 2.0 - a / 2.0) + MsForces) / 1e6;

                double eps_t = -minStrain;
                double phi;
                // phi goes from 0.65 when compression-controlled to 0.90 when tension-controlled,
                // linearly in between. For example, eps_t = 0.0035 gives 0.65 + 0.25·0.0015/0.003
                // = 0.775.
                if (eps_t <= 0.002) phi = 0.65;
                else if (eps_t >= 0.005) phi = 0.90;
                else phi = 0.65 + 0.25 * (eps_t - 0.002) / 0.003;

                double phi_Pn = phi * Pn;
                double phi_Mn = phi * Mn;
                // Negative moments are clipped to zero so the curve stays on the positive moment
                // side.
                if (phi_Mn < 0) phi_Mn = 0;
                pmCurve.Add(new PointF((float)phi_Mn, (float)phi_Pn));
            }

            // Add pure tension point
            double pureTension = 0.9 * (-Ast * fy_MPa) / 1000.0;
            pmCurve.Add(new PointF(0, (float)pureTension));

            // Sort by Pn descending
            pmCurve.Sort((a2, b2) => b2.Y.CompareTo(a2.Y));
        }

        private void ComputeMaxAxialCapacity()
        {
            // Squash load in kN, with concrete acting on the net area. For example, fc = 30, Ag =
            // 160000, Ast = 3000 and fy = 420 give (25.5·157000 + 1260000)/1000 = 5263.5 kN.
            double Po = (0.85 * fc_MPa * (Ag - Ast) + fy_MPa * Ast) / 1000.0;
            // Factor 0.65 with a 0.80 cap, so 0.52·Po. The example above gives about 2737 kN.
            phiPnMax = 0.65 * 0.80 * Po;
        }

        private void CheckSlenderness()
        {
            // ACI 318-19 Section 6.2.5:
            //   Euler: Pe = pi^2 * EI / (k*Lu)^2
            //   EI = 0.4*Ec*Ig / (1 + beta_ds), beta_ds = 0.6
            //   Cm = 1.0
            //   delta_ns = Cm / (1 - Pu / (0.75 * Pe)) >= 1.0

            slendernessRatio = kFactor * Lu_mm / (0.3 * h_mm);
            // The radius of gyration is taken as 0.3h. For example, k = 1, Lu = 3000 and h = 400
            // give 3000/120 = 25, which is above 22, so the column is slender.
            isSlender = slendernessRatio > 22.0;
            deltaNs = 1.0;
            Mu_design = Mu_kNm;

            // Every slender column is magnified. For a sway frame the same expression with Cm = 1.0
            // is δs = 1 / (1 - Pu / (0.75·Pc)) for this one column. A short column keeps Mu_kNm.
            if (isSlender)
            {
                // Gross moment of inertia in mm⁴ for bending with depth h.
                double Ig = b_mm * Math.Pow(h_mm, 3) / 12.0;
                double betaDs = 0.6;  // Conservative: sustained load ratio for gravity-dominant loads
                double EI = 0.4 * Ec * Ig / (1.0 + betaDs);
                // Pe comes out in N, because Ec is in MPa and Ig in mm⁴; it is divided by 1000
                // below.
                double Pe = (Math.PI * Math.PI * EI) / Math.Pow(kFactor * Lu_mm, 2);
                double PeKN = Pe / 1000.0;

                double Cm = 1.0;
                // For example, Pu = 1000 kN and Pe = 4000 kN give denom = 1 − 1000/3000 = 0.667,
                // so deltaNs = 1.5.
                double denom = 1.0 - Pu_kN / (0.75 * PeKN);
                // A non-positive denominator means Pu has reached 0.75·Pe. The magnifier is then
                // set to the sentinel 99.9, which inflates the design moment.
                if (denom > 0) deltaNs = Math.Max(1.0, Cm / denom);
                else deltaNs = 99.9;

                Mu_design = deltaNs * Mu_kNm;
            }
            else if (!isBraced)
            {
                Mu_design = Mu_kNm;
            }

            // Y-Axis Slenderness Check (Bending about X-axis)
            slendernessRatioY = kFactor * Lu_mm / (0.3 * b_mm);
            // Repeats the check about the other axis, using b as the depth and h·b³/12 for the
            // inertia.
            isSlenderY = slendernessRatioY > 22.0;
            deltaNsY = 1.0;
            Muy_design = Muy_kNm;

            if (isSlenderY)
            {
                double IgY = h_mm * Math.Pow(b_mm, 3) / 12.0;
                double betaDsY = 0.6;  // Conservative: sustained load ratio for gravity-dominant loads
                double EIy = 0.4 * Ec * IgY / (1.0 + betaDsY);
                double PeY = (Math.PI * Math.PI * EIy) / Math.Pow(kFactor * Lu_mm, 2);
                double PeYKN = PeY / 1000.0;
                
                double CmY = 1.0;
                double denomY = 1.0 - Pu_kN / (0.75 * PeYKN);
                if (denomY > 0) deltaNsY = Math.Max(1.0, CmY / denomY);
                else deltaNsY = 99.9;

                Muy_design = deltaNsY * Muy_kNm;
            }
            else if (!isBraced)
            {
                Muy_design = Muy_kNm;
            }
        }

        private void CheckTieSpacing()
        {
            // The limit is the smallest of 16 main bar diameters, 48 tie diameters and the least
            // section dimension. For example, 20 mm bars, 10 mm ties and 400×500 give min(320,
            // 480, 400) = 320 mm.
            double s1 = 16.0 * mainBarDia;
            double s2 = 48.0 * tieBarDia;
            double s3 = Math.Min(b_mm, h_mm);
            maxTieSpacing = Math.Min(s1, Math.Min(s2, s3));
            tieSpacingOK = tieSpacing_mm <= maxTieSpacing;
        }

        private void CheckShearCapacityFromTies()
        {
            // Area of one tie leg; the leg counts multiply it into Av.
            double aTie = BarAreas.ContainsKey(tieBarDia) ? BarAreas[tieBarDia] : Math.PI * tieBarDia * tieBarDia / 4.0;
            AvX = Math.Max(0, tieLegsX) * aTie;
            AvY = Math.Max(0, tieLegsY) * aTie;

            // Effective depth is floored at 1 mm so that Vc and Vs stay positive and finite for
            // very thin sections.
            dX = Math.Max(1.0, h_mm - dPrime);
            dY = Math.Max(1.0, b_mm - dPrime);

            // Vc = 0.17·√fc·width·d, converted from N to kN. For example, fc = 25, b = 400 and dX
            // = 340 give 0.17·5·400·340/1000 = 115.6 kN.
            VcX = 0.17 * Math.Sqrt(fc_MPa) * b_mm * dX / 1000.0;
            VcY = 0.17 * Math.Sqrt(fc_MPa) * h_mm * dY / 1000.0;

            // Vs = Av·fy·d/s in kN. Spacing is floored at 1 mm to avoid dividing by zero.
            VsX = (AvX * fy_MPa * dX) / Math.Max(1.0, tieSpacing_mm) / 1000.0;
            VsY = (AvY * fy_MPa * dY) / Math.Max(1.0, tieSpacing_mm) / 1000.0;

            double maxVcVsX = VcX + VsX;
            double maxVcVsY = VcY + VsY;

            // Shear strength reduction factor of 0.75.
            phiVnX = 0.75 * maxVcVsX;
            phiVnY = 0.75 * maxVcVsY;

            // The small tolerance lets a demand equal to the capacity pass despite rounding.
            shearOKX = VuX_kN <= phiVnX + 1e-9;
            shearOKY = VuY_kN <= phiVnY + 1e-9;
        }

        private void CheckLoadPointAdequacy()
        {
            // Results are reset first, so an early return leaves zero capacity and no envelope
            // flag.
            phiMnAtPu = 0;
            puWithinEnvelope = false;

            // With fewer than two points there is no segment to interpolate.
            if (pmCurve.Count < 2)
            {
                isAdequate = false;
                return;
            }

            double Pu = Pu_kN;
            double Mu = Mu_design;

            // ACI 318-19: phi*Pn,max limits the usable portion of the axial capacity envelope.
            // Load point Pu must not exceed phiPnmax.
            float maxPn = pmCurve.Max(p => p.Y);
            float minPn = pmCurve.Min(p => p.Y);
            // The usable compression limit is the lower of the curve's top and phiPnMax. The lower
            // limit is the pure tension point.
            double effectiveMaxPn = Math.Min(maxPn, phiPnMax);

            // Accept both compression and uplifting scenarios
            if (Pu > effectiveMaxPn || Pu < minPn)
            {
                puWithinEnvelope = false;
                isAdequate = false;
                utilization = 99.9;
                return;
            }

            puWithinEnvelope = true;

            // Interpolate phiMn at Pu
            double maxM = 0;
            // Scans every consecutive pair that brackets Pu and keeps the largest interpolated
            // moment. For example, (150 kNm, 1200 kN) and (200 kNm, 1000 kN) with Pu = 1100 give
            // fraction 0.5 and 175 kNm.
            for (int i = 0; i < pmCurve.Count - 1; i++)
            {
                float p1 = pmCurve[i].Y, p2 = pmCurve[i + 1].Y;
                float m1 = pmCurve[i].X, m2 = pmCurve[i + 1].X;

                if ((p1 >= Pu && p2 <= Pu) || (p1 <= Pu && p2 >= Pu))
                {
                    // A flat segment at exactly Pu has no slope to interpolate, so the larger end
                    // moment is taken.
                    if (Math.Abs(p1 - p2) < 1e-9)
                    {
                        maxM = Math.Max(maxM, Math.Max(m1, m2));
                    }
                    else
                    {
                        double fraction = (Pu - p1) / (p2 - p1);
                        double m = m1 + fraction * (m2 - m1);
                        maxM = Math.Max(maxM, m);
                    }
                }
            }

            phiMnAtPu = maxM;
            // Near-zero capacity gives the 99.9 sentinel when there is any demand, and 0 when
            // there is none.
            if (phiMnAtPu > 1e-6)
                utilization = Mu / phiMnAtPu;
            else
                utilization = (Mu > 0) ? 99.9 : 0;

            // Reinforcement ratio must lie between 1 and 8 percent.
            bool rhoOK = rho >= 0.01 && rho <= 0.08;
            
            // Uniaxial adequacy: moment utilization, axial limit, reinforcement ratio, ties and shear
            isAdequate = utilization <= 1.0 && Pu <= phiPnMax && rhoOK && tieSpacingOK && shearOKX && shearOKY;
        }

        /// <summary>
        /// Generates the 3D interaction surface by sweeping angle & neutral axis depth.
        /// Uses discretized strain compatibility.
        /// phi is determined at each (Pn, Mn) point; axial capacity is capped at phiPn,max.
        /// </summary>
        private void GenerateInteractionSurface()
        {
            // 24 angles at 15° steps, 51 neutral axis depths per angle, and a 25×25 concrete grid
            // (625 cells).
            int arcAngles = 24;    
            int cPointsPerAngle = 50; // higher res c-sweep
            int imgRes = 25;

            numSurfAngles = arcAngles;
            numSurfCPoints = cPointsPerAngle + 1;
            surfacePoints = new Point3D[arcAngles, cPointsPerAngle + 1];

            // Each cell's area is counted in full when its centre falls inside the stress block.
            double dx = b_mm / imgRes;
            double dy = h_mm / imgRes;
            double A_Slice = dx * dy;
            double aBarGen = BarAreas.ContainsKey(mainBarDia) ? BarAreas[mainBarDia] : Math.PI * mainBarDia * mainBarDia / 4.0;

            // Pre-calculate local coordinates
            double[] localX = new double[imgRes];
            double[] localY = new double[imgRes];
            for (int i = 0; i < imgRes; i++)
            {
                // Cell centres are measured from the section centroid.
                localX[i] = -b_mm / 2.0 + (i + 0.5) * dx;
                localY[i] = -h_mm / 2.0 + (i + 0.5) * dy;
            }

            int nBars = barPositions.Count;
            double[] barLocalX = new double[nBars];
            double[] barLocalY = new double[nBars];
            for (int i = 0; i < nBars; i++)
            {
                // Bar positions are shifted from face-based coordinates to the centroid.
                barLocalX[i] = barPositions[i].X - b_mm / 2.0;
                barLocalY[i] = barPositions[i].Y - h_mm / 2.0;
            }

            double diag = Math.Sqrt(b_mm * b_mm + h_mm * h_mm);

            for (int aIdx = 0; aIdx < arcAngles; aIdx++)
            {
                // At 0 rad the compression fiber is the +x face. At π/2 it is the +y face, which
                // is the bottom face in barPositions coordinates.
                double rad = aIdx * 2.0 * Math.PI / arcAngles; // 0 to 360
                double cosTheta = Math.Cos(rad);
                double sinTheta = Math.Sin(rad);

                // The largest projection of the four corners onto the direction (cosθ, sinθ)
                // locates the extreme compression fiber.
                double maxDist = Math.Max(Math.Max(-b_mm / 2.0 * cosTheta + -h_mm / 2.0 * sinTheta,
                                                  b_mm / 2.0 * cosTheta + -h_mm / 2.0 * sinTheta),
                                          Math.Max(-b_mm / 2.0 * cosTheta + h_mm / 2.0 * sinTheta,
                                                  b_mm / 2.0 * cosTheta + h_mm / 2.0 * sinTheta));

                // Pre-calculate pixel compression distances along the rotated axis
                double[] pixX_Dist = new double[imgRes];
                for (int j = 0; j < imgRes; j++) pixX_Dist[j] = localX[j] * cosTheta;
                double[] pixY_Dist = new double[imgRes];
                for (int j = 0; j < imgRes; j++) pixY_Dist[j] = localY[j] * sinTheta;

                // Pre-calculate cover/bar distances along the rotated axis
                double[] barCompDist = new double[nBars];
                for (int i = 0; i < nBars; i++)
                {
                    // Distance of each bar below the extreme compression fiber, measured along the
                    // rotated axis.
                    barCompDist[i] = maxDist - (barLocalX[i] * cosTheta + barLocalY[i] * sinTheta);
                }

                for (int cIdx = 0; cIdx <= cPointsPerAngle; cIdx++)
                {
                    // c sweep from 0.01 to the section diagonal
                    double c = 0.01 + (diag - 0.01) * cIdx / cPointsPerAngle;
                    double a = beta1 * c;

                    double Pn = 0, MnX = 0, MnY = 0;

                    // Concrete stress block
                    double totalForceC = 0, totalMomentX = 0, totalMomentY = 0;
                    for (int ix = 0; ix < imgRes; ix++)
                    {
                        double expX = pixX_Dist[ix];
                        for (int iy = 0; iy < imgRes; iy++)
                        {
                            // A cell lies in the stress block when its distance below the extreme
                            // fiber is between 0 and a.
                            double comp = maxDist - (expX + pixY_Dist[iy]);
                            if (comp >= 0 && comp <= a)
                            {
                                double pCc = 0.85 * fc_MPa * A_Slice;
                                totalForceC += pCc;
                                // Moments are taken about the centroid axes: MnX uses the y lever
                                // arm and MnY uses the x lever arm.
                                totalMomentX += pCc * localY[iy];
                                totalMomentY += pCc * localX[ix];
                            }
                        }
                    }

                    // Rebar strain compatibility & forces
                    double forcesPs = 0, forceMsX = 0, forceMsY = 0;
                    double minStrainRebar = double.MaxValue;
                    for (int rIdx = 0; rIdx < nBars; rIdx++)
                    {
                        double comp = barCompDist[rIdx];
                        // Same sign convention as the uniaxial curve, with the distance along the
                        // rotated axis in place of depth.
                        double es = Ecu * (c - comp) / c;
                        double fs = Math.Max(-fy_MPa, Math.Min(fy_MPa, Es * es));
                        double Fs = fs * aBarGen;

                        // A bar inside the stress block removes the concrete force already counted
                        // in the grid cells it occupies.
                        if (comp >= 0 && comp <= a)
                            Fs -= 0.85 * fc_MPa * aBarGen;

                        forcesPs += Fs;
                        forceMsX += Fs * barLocalY[rIdx];
                        forceMsY += Fs * barLocalX[rIdx];

                        // Most tensile bar strain over all bars, used for phi at this point.
                        if (es < minStrainRebar)
                            minStrainRebar = es;
                    }

                    double totalP = totalForceC + forcesPs;
                    double totalMx = totalMomentX + forceMsX;
                    double totalMy = totalMomentY + forceMsY;

                    // Convert to KN and KNm
                    Pn = totalP / 1000.0;
                    MnX = totalMx / 1e6;
                    MnY = totalMy / 1e6;

                    double eps_t = -minStrainRebar;
                    double phi;
                    // Same phi rule as the uniaxial curve.
                    if (eps_t <= 0.002) phi = 0.65;
                    else if (eps_t >= 0.005) phi = 0.90;
                    else phi = 0.65 + 0.25 * (eps_t - 0.002) / 0.003;

                    // Only the axial force is capped at phiPnMax. The moments keep their
                    // phi-scaled values, so high-compression points keep their moments while the
                    // surface top is flattened.
                    surfacePoints[aIdx, cIdx] = new Point3D
                    {
                        Mnx = phi * MnX,
                        Mny = phi * MnY,
                        Pn = Math.Min(phi * Pn, phiPnMax)
                    };
                }
            }
        }
    }
}
