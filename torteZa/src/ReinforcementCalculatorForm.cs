/*
 * Runs eight reinforcement calculators on one form and rescales the layout as the window resizes.
 * The constructor styles the designer controls, sets tooltips, wires each input to the Recalculate
 * method of its own card, and fills the section selector. OnLoad then selects a default unit,
 * captures base fonts and absolute row and column sizes, and computes every card once. Each
 * Recalculate method parses its inputs with the TryGetPositive helpers, derives bar areas through
 * GetBarArea, and writes its result label and the status strip. Form and parent resize events go
 * through ApplyResponsiveScale, which merges bursts through BeginInvoke before rebuilding fonts
 * and sizes. The selector moves cards between the grid and panelContent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace torteZa
{
    /// <summary>
    /// Eight calculator cards in a 2×4 grid. Each recalculates as its inputs change. The header
    /// selector shows one card or all of them, and fonts and fixed sizes scale with the window from
    /// the size captured at load.
    /// </summary>
    public class ReinforcementCalculatorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// AccentBlue and HeaderBg hold the same colour value, so card titles, result labels and
        /// the header strip all share one blue.
        /// </summary>
        private static readonly Color AccentBlue = Color.FromArgb(37, 99, 235);
        private static readonly Color TextDark = Color.FromArgb(55, 65, 81);
        /// <summary>
        /// Painted behind the white cards. ApplyProfessionalTheme is the only place that assigns
        /// it, as the form's BackColor.
        /// </summary>
        private static readonly Color SurfaceBg = Color.FromArgb(243, 244, 246);
        private static readonly Color HeaderBg = Color.FromArgb(37, 99, 235);
        private static readonly Color HeaderFg = Color.White;

        /// <summary>
        /// Card titles are the keys and are compared ignoring case, matching the text shown in the
        /// selector.
        /// </summary>
        private readonly Dictionary<string, GroupBox> groupMap = new Dictionary<string, GroupBox>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// AddGroupToSelector fills these three maps while every card is still in tableLayout, and
        /// RestoreAllGroups reads them. They are keyed by card, not by title, so each card gets its
        /// own entry even when two titles match.
        /// </summary>
        private readonly Dictionary<GroupBox, TableLayoutPanelCellPosition> originalPositions = new Dictionary<GroupBox, TableLayoutPanelCellPosition>();
        private readonly Dictionary<GroupBox, int> originalColumnSpans = new Dictionary<GroupBox, int>();
        private readonly Dictionary<GroupBox, int> originalRowSpans = new Dictionary<GroupBox, int>();
        /// <summary>
        /// Guards against re-entering ApplySelectedGroup while the selector list or the layout is
        /// being rebuilt.
        /// </summary>
        private bool isSwitchingGroup;
        /// <summary>
        /// Client size at the first InitializeResponsiveScaling call that sees a non-empty client
        /// area. Every later scale is the current size divided by this.
        /// </summary>
        private Size baseClientSize;
        /// <summary>
        /// Zero when there is no header panel. ApplyResponsiveScaleInternal then leaves the header
        /// height alone.
        /// </summary>
        private int baseHeaderHeight;
        /// <summary>
        /// Starts at 1, so a window still at its base size falls inside the 0.02 threshold and is
        /// not rescaled.
        /// </summary>
        private float currentScale = 1f;
        /// <summary>
        /// Set once. Until it is true, both ApplyResponsiveScale and ApplyResponsiveScaleInternal
        /// return without doing anything.
        /// </summary>
        private bool scalingInitialized;
        /// <summary>
        /// The font each control had when it was captured. It is never updated, so every rescale
        /// multiplies these values rather than the last scaled font.
        /// </summary>
        private readonly Dictionary<Control, Font> baseFonts = new Dictionary<Control, Font>();
        /// <summary>
        /// The font that ApplyScaledFonts last assigned to each control. It is compared against the
        /// new target size so an unchanged size does not build a new font.
        /// </summary>
        private readonly Dictionary<Control, Font> scaledFonts = new Dictionary<Control, Font>();
        /// <summary>
        /// Every font this class created. FormClosed disposes all of them.
        /// </summary>
        private readonly HashSet<Font> createdFonts = new HashSet<Font>();
        /// <summary>
        /// One entry per TableLayoutPanel, holding the base pixel size of each absolute row or
        /// column and -1 for percent or auto-sized entries.
        /// </summary>
        private readonly Dictionary<TableLayoutPanel, float[]> baseAbsoluteRowHeights = new Dictionary<TableLayoutPanel, float[]>();
        private readonly Dictionary<TableLayoutPanel, float[]> baseAbsoluteColumnWidths = new Dictionary<TableLayoutPanel, float[]>();
        /// <summary>
        /// The parent whose SizeChanged is subscribed, kept so it can be unsubscribed when the
        /// parent changes or the form closes.
        /// </summary>
        private Control currentHostControl;
        /// <summary>
        /// True while a BeginInvoke for a rescale is pending. queuedScale holds the value that
        /// pending call will apply.
        /// </summary>
        private bool scaleApplyQueued;
        private float queuedScale;

        /// <summary>
        /// panelContainer holds panelHeader docked to the top and panelContent filling the rest.
        /// panelContent holds either tableLayout with all eight cards or one card on its own.
        /// </summary>
        private Panel panelContainer;
        private Panel panelHeader;
        private TableLayoutPanel headerLayout;
        private Label lblCalculatorGroup;
        private Panel panelContent;
        private ComboBox cmbCalculatorGroup;
        /// <summary>
        /// The grid's rows and columns are all percent-sized, so scaling finds no absolute sizes in
        /// it. Only the layouts inside the cards and the header have fixed sizes to scale.
        /// </summary>
        private TableLayoutPanel tableLayout;
        private GroupBox groupFlexure;
        private TableLayoutPanel flexureLayout;
        private Label lblFlexureArea;
        private TextBox txtFlexureArea;
        private Label lblFlexureDiameter;
        private TextBox txtFlexureDiameter;
        private Label lblFlexureResult;
        private GroupBox groupQuantity;
        private TableLayoutPanel quantityLayout;
        private Label lblRebarLength;
        private TextBox txtRebarLength;
        private Label lblRebarSpacing;
        private TextBox txtRebarSpacing;
        private Label lblRebarQuantityResult;
        private GroupBox groupShear;
        private TableLayoutPanel shearLayout;
        private Label lblShearAreaPerMeter;
        private TextBox txtShearAreaPerMeter;
        private Label lblShearDiameter;
        private TextBox txtShearDiameter;
        private Label lblShearLegs;
        private TextBox txtShearLegs;
        private Label lblShearResult;
        private GroupBox groupSpacing;
        private TableLayoutPanel spacingLayout;
        private Label lblSpacingArea;
        private TextBox txtSpacingArea;
        private ComboBox cmbSpacingAreaUnit;
        private Label lblSpacingDiameter;
        private TextBox txtSpacingDiameter;
        private Label lblSpacingResult;
        private GroupBox groupAreaPerMeter;
        private TableLayoutPanel areaPerMeterLayout;
        private Label lblAreaSingle;
        private TextBox txtAreaSingle;
        private Label lblAreaSpacing;
        private TextBox txtAreaSpacing;
        private Label lblAreaPerMeterResult;
        private GroupBox groupAreaFromQuantity;
        private TableLayoutPanel areaFromQuantityLayout;
        private Label lblAreaDiameter;
        private TextBox txtAreaDiameter;
        private Label lblAreaQuantity;
        private TextBox txtAreaQuantity;
        private Label lblAreaFromQuantityResult;
        private GroupBox groupUnitWeight;
        private TableLayoutPanel unitWeightLayout;
        private Label lblUnitWeightDiameter;
        private TextBox txtUnitWeightDiameter;
        private Label lblUnitWeightResult;
        private GroupBox groupCombineShear;
        private TableLayoutPanel combineLayout;
        private Label lblMainSpacing;
        private TextBox txtMainSpacing;
        private Label lblMainDiameter;
        private TextBox txtMainDiameter;
        private Label lblMainLegs;
        private TextBox txtMainLegs;
        private Label lblAddSpacing;
        private TextBox txtAddSpacing;
        private Label lblAddDiameter;
        private TextBox txtAddDiameter;
        private Label lblAddLegs;
        private TextBox txtAddLegs;
        private Label lblTargetDiameter;
        private TextBox txtTargetDiameter;
        private Label lblTargetSpacing;
        private TextBox txtTargetSpacing;
        private Label lblCombineResult;

        /// <summary>
        /// Holds toolTip1, which is created with this container. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The left status label shows the latest "updated" message. The right label keeps its
        /// designer text.
        /// </summary>
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusRight;
        private ToolTip toolTip1;

        /// <summary>
        /// InitializeComponent must run first because every following method dereferences designer
        /// fields. The TextChanged handlers are attached after the designer has set its default
        /// texts, so nothing is calculated in the constructor.
        /// </summary>
        public ReinforcementCalculatorForm()
        {
            InitializeComponent();

            // These styles apply to the form itself. Together with DoubleBuffered they request
            // buffered painting, which limits flicker while the window is resized.
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer,
                true);
            DoubleBuffered = true;

            // Apply professional styling
            ApplyProfessionalTheme();
            // The grid is built after styling and wiring. Its "All" selection calls
            // RestoreAllGroups, which leaves every card in its recorded cell before OnLoad
            // captures sizes.
            SetupTooltips();
            EnableAutoCalculation();
            InitializeGroupSelector();
        }

        /// <summary>
        /// Replaces the designer colours. Only colours and combo styles change here, so fonts
        /// captured later by scaling are unaffected.
        /// </summary>
        private void ApplyProfessionalTheme()
        {
            // Form background - light gray for subtle contrast
            BackColor = SurfaceBg;
            
            // Each calculator is a white "card" with an accent-coloured title
            GroupBox[] cards = new[] { groupFlexure, groupQuantity, groupShear, groupSpacing, 
                                      groupAreaPerMeter, groupAreaFromQuantity, groupUnitWeight, groupCombineShear };
            // Setting ForeColor on a GroupBox colours its title. StyleChildControls then gives the
            // inner labels and inputs their own colours, so the blue does not reach them.
            foreach (var card in cards)
            {
                card.BackColor = Color.White;
                card.ForeColor = AccentBlue;
                StyleChildControls(card);
            }
            
            // Style result labels with accent color
            Label[] resultLabels = new[] { lblFlexureResult, lblRebarQuantityResult, lblShearResult, lblSpacingResult,
                                          lblAreaPerMeterResult, lblAreaFromQuantityResult, lblUnitWeightResult, lblCombineResult };
            // This replaces the ForestGreen set in the designer for all eight result labels.
            foreach (var lbl in resultLabels)
            {
                lbl.ForeColor = AccentBlue;
            }

            // Style header panel
            panelHeader.BackColor = HeaderBg;
            lblCalculatorGroup.ForeColor = HeaderFg;
            // The header combo lies outside the cards, so StyleChildControls never reaches it and
            // it is styled here.
            cmbCalculatorGroup.FlatStyle = FlatStyle.Flat;

            // Status strip styling
            statusStrip1.BackColor = Color.FromArgb(31, 41, 55);
            // The status strip text is dark-on-light in the designer. These lines turn it into
            // light text on a dark strip, with the left label brighter than the right.
            statusStrip1.ForeColor = Color.White;
            toolStripStatusLabel1.ForeColor = Color.FromArgb(209, 213, 219);
            toolStripStatusRight.ForeColor = Color.FromArgb(156, 163, 175);
        }

        /// <summary>
        /// Walks the whole subtree depth first, so it reaches labels and inputs nested inside each
        /// card's TableLayoutPanel. Panels and layouts match none of the three cases and keep their
        /// inherited colours.
        /// </summary>
        private void StyleChildControls(Control parent)
        {
            foreach (Control ctrl in parent.Controls)
            {
                if (ctrl is Label)
                {
                    // Result labels are skipped here. ApplyProfessionalTheme recolours them
                    // afterwards, which replaces their designer colour.
                    if (!ctrl.Name.Contains("Result"))
                        ctrl.ForeColor = TextDark;
                }
                else if (ctrl is TextBox txt)
                {
                    txt.BorderStyle = BorderStyle.FixedSingle;
                    txt.BackColor = Color.White;
                    txt.ForeColor = Color.FromArgb(30, 30, 30);
                }
                else if (ctrl is ComboBox cmb)
                {
                    cmb.FlatStyle = FlatStyle.Flat;
                    cmb.BackColor = Color.White;
                    cmb.ForeColor = Color.FromArgb(30, 30, 30);
                }
                
                // The TableLayoutPanel inside each card is itself unstyled, but its children are
                // reached through this recursion.
                if (ctrl.HasChildren)
                {
                    StyleChildControls(ctrl);
                }
            }
        }

        /// <summary>
        /// Delays are in milliseconds. A tip appears after 0.4 s of hovering, stays for 10 s, and
        /// reappears after 0.1 s when the pointer moves to another input.
        /// </summary>
        private void SetupTooltips()
        {
            toolTip1.AutoPopDelay = 10000;
            toolTip1.InitialDelay = 400;
            toolTip1.ReshowDelay = 100;
            toolTip1.BackColor = Color.FromArgb(30, 41, 59);
            toolTip1.ForeColor = Color.White;

            // Flexure tooltips
            toolTip1.SetToolTip(txtFlexureArea, "Required rebar area in mm²\nFrom structural analysis output");
            // The \n splits each tip into two lines.
            toolTip1.SetToolTip(txtFlexureDiameter, "Bar diameter in mm\nStandard: 10, 12, 16, 20, 25, 32");

            // Quantity tooltips
            toolTip1.SetToolTip(txtRebarLength, "Total length to distribute rebars along (mm)");
            toolTip1.SetToolTip(txtRebarSpacing, "Centre-to-centre spacing between bars (mm)");

            // Shear tooltips
            toolTip1.SetToolTip(txtShearAreaPerMeter, "Required shear area per metre (mm²/m)\nFrom structural analysis output");
            toolTip1.SetToolTip(txtShearDiameter, "Stirrup bar diameter in mm\nStandard: 8, 10, 12");
            toolTip1.SetToolTip(txtShearLegs, "Number of stirrup legs (2, 3, or 4)");

            // Spacing tooltips
            toolTip1.SetToolTip(txtSpacingArea, "Rebar area value — select unit below");
            toolTip1.SetToolTip(txtSpacingDiameter, "Bar diameter in mm");
            toolTip1.SetToolTip(cmbSpacingAreaUnit, "Unit for the rebar area input\nmm²/m or mm²/mm");

            // Area from Area per Meter tooltips
            toolTip1.SetToolTip(txtAreaSingle, "Single bar area in mm²");
            // Spacing in this card is in metres, unlike the millimetre spacing used in the other
            // cards. RecalculateAreaPerMeter divides by it directly.
            toolTip1.SetToolTip(txtAreaSpacing, "Bar spacing in metres");

            // Area from Quantity tooltips
            toolTip1.SetToolTip(txtAreaDiameter, "Bar diameter in mm");
            toolTip1.SetToolTip(txtAreaQuantity, "Number of bars");

            // Unit Weight tooltips
            toolTip1.SetToolTip(txtUnitWeightDiameter, "Bar diameter in mm\nResult: kg per linear metre");

            // Combine Shear tooltips
            toolTip1.SetToolTip(txtMainSpacing, "Main stirrup spacing (mm)");
            toolTip1.SetToolTip(txtMainDiameter, "Main stirrup diameter (mm)");
            toolTip1.SetToolTip(txtMainLegs, "Number of main stirrup legs");
            toolTip1.SetToolTip(txtAddSpacing, "Additional stirrup spacing (mm)");
            toolTip1.SetToolTip(txtAddDiameter, "Additional stirrup diameter (mm)");
            toolTip1.SetToolTip(txtAddLegs, "Number of additional stirrup legs");
            toolTip1.SetToolTip(txtTargetDiameter, "Target combined stirrup diameter (mm)");
            toolTip1.SetToolTip(txtTargetSpacing, "Target combined stirrup spacing (mm)");
        }

        /// <summary>
        /// base.OnLoad runs first so Load handlers see the form before scaling is captured. The
        /// three steps below depend on this order.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // With no unit selected, RecalculateSpacing would take its ×1000 branch. Selecting
            // index 0 (mm²/m) also fires that handler.
            if (cmbSpacingAreaUnit.SelectedIndex < 0)
                cmbSpacingAreaUnit.SelectedIndex = 0;

            // At load the client area is non-empty and every card is attached through the "All"
            // view, so this captures all fonts and absolute sizes.
            InitializeResponsiveScaling();
            // The designer sets the default texts before EnableAutoCalculation attaches the
            // TextChanged handlers, so the defaults are computed here.
            RecalculateAll();
        }

        /// <summary>
        /// Fills the selector and records the grid position of every card. It returns quietly if
        /// any of the three designer controls is missing.
        /// </summary>
        private void InitializeGroupSelector()
        {
            if (cmbCalculatorGroup == null || tableLayout == null || panelContent == null)
                return;

            // Collect the eight calculator cards and map each one by its card title (GroupBox.Text)
            groupMap.Clear();
            // Clearing first lets the method be called again without leaving stale keys or
            // duplicate position entries.
            originalPositions.Clear();
            originalColumnSpans.Clear();
            originalRowSpans.Clear();

            AddGroupToSelector(groupFlexure);
            AddGroupToSelector(groupQuantity);
            AddGroupToSelector(groupShear);
            AddGroupToSelector(groupSpacing);
            AddGroupToSelector(groupAreaPerMeter);
            AddGroupToSelector(groupAreaFromQuantity);
            AddGroupToSelector(groupUnitWeight);
            AddGroupToSelector(groupCombineShear);

            // While this flag is set, the SelectedIndexChanged events raised by clearing and
            // re-adding items reach ApplySelectedGroup and return at once, so the layout is not
            // rebuilt in the middle of filling.
            isSwitchingGroup = true;
            try
            {
                cmbCalculatorGroup.Items.Clear();
                cmbCalculatorGroup.Items.Add("All");
                foreach (string key in GetGroupDisplayOrder())
                    cmbCalculatorGroup.Items.Add(key);

                // Removing before adding means a second call leaves only one subscription.
                cmbCalculatorGroup.SelectedIndexChanged -= CmbCalculatorGroup_SelectedIndexChanged;
                cmbCalculatorGroup.SelectedIndexChanged += CmbCalculatorGroup_SelectedIndexChanged;

                // The form opens on "All", so every card is still attached to the form when
                // scaling captures its fonts and row sizes at load.
                cmbCalculatorGroup.SelectedIndex = 0; // 'All'
            }
            finally
            {
                isSwitchingGroup = false;
            }

            // The handler was suppressed during the fill, so the "All" layout is applied
            // explicitly here through RestoreAllGroups.
            ApplySelectedGroup();
        }

        /// <summary>
        /// Called from OnLoad. It records the base size and header height, snapshots fonts and
        /// absolute sizes, and subscribes to the resize sources.
        /// </summary>
        private void InitializeResponsiveScaling()
        {
            if (scalingInitialized)
                return;

            // Returns without setting scalingInitialized, so the base size is never taken from an
            // empty client area.
            if (ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return;

            scalingInitialized = true;
            // All scaling is relative to this size and to the captured base fonts and row heights,
            // not to the previous scale. Repeated resizes therefore never compound rounding.
            baseClientSize = ClientSize;
            baseHeaderHeight = panelHeader != null ? panelHeader.Height : 0;

            // Clearing the snapshots keeps base values from an earlier capture from mixing with
            // this one.
            baseFonts.Clear();
            scaledFonts.Clear();
            createdFonts.Clear();
            baseAbsoluteRowHeights.Clear();
            baseAbsoluteColumnWidths.Clear();

            // Base fonts and absolute sizes are captured once, from the controls present now.
            // Controls added later are not scaled.
            CaptureBaseFonts(this);
            CaptureBaseTableLayoutSizes(this);

            // Each handler is removed before it is added, so it is attached at most once.
            SizeChanged -= ReinforcementCalculatorForm_SizeChanged;
            SizeChanged += ReinforcementCalculatorForm_SizeChanged;
            FormClosed -= ReinforcementCalculatorForm_FormClosed;
            FormClosed += ReinforcementCalculatorForm_FormClosed;
            ParentChanged -= ReinforcementCalculatorForm_ParentChanged;
            ParentChanged += ReinforcementCalculatorForm_ParentChanged;

            // When the form has a Parent, resizing that parent also triggers a rescale. The scale
            // itself is always computed from this form's own ClientSize.
            AttachToHostResize();
            // ClientSize equals baseClientSize at this point, so the scale is exactly 1 and the
            // 0.02 check returns with nothing changed.
            ApplyResponsiveScale();
        }

        /// <summary>
        /// Undoes what InitializeResponsiveScaling set up. Only fonts in createdFonts are disposed,
        /// so the designer fonts held in baseFonts are left alone.
        /// </summary>
        private void ReinforcementCalculatorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (currentHostControl != null)
            {
                currentHostControl.SizeChanged -= HostControl_SizeChanged;
                currentHostControl = null;
            }

            foreach (var f in createdFonts)
            {
                // An exception from one Dispose is swallowed so the remaining fonts are still
                // disposed.
                try { f?.Dispose(); } catch { }
            }
            createdFonts.Clear();
            scaledFonts.Clear();
        }

        /// <summary>
        /// Runs whenever the form is moved to a different container, so the host subscription
        /// always follows the current Parent.
        /// </summary>
        private void ReinforcementCalculatorForm_ParentChanged(object sender, EventArgs e)
        {
            AttachToHostResize();
        }

        /// <summary>
        /// Detaches from the previous host before looking at the new Parent, so an old container
        /// never keeps calling into this form.
        /// </summary>
        private void AttachToHostResize()
        {
            if (currentHostControl != null)
                currentHostControl.SizeChanged -= HostControl_SizeChanged;

            // Parent is null for a top-level form. In that case only the form's own SizeChanged
            // drives scaling.
            currentHostControl = Parent;
            if (currentHostControl != null)
            {
                // Removing before adding means the same parent reported twice gives only one
                // subscription.
                currentHostControl.SizeChanged -= HostControl_SizeChanged;
                currentHostControl.SizeChanged += HostControl_SizeChanged;
            }
        }

        /// <summary>
        /// Host and form resizes share one path, so the threshold and the queueing apply to both.
        /// </summary>
        private void HostControl_SizeChanged(object sender, EventArgs e)
        {
            ApplyResponsiveScale();
        }

        private void ReinforcementCalculatorForm_SizeChanged(object sender, EventArgs e)
        {
            ApplyResponsiveScale();
        }

        /// <summary>
        /// Example: the base 984×611 client area resized to 738×611 gives scaleX 0.75 and scaleY 1,
        /// so the scale is 0.75. At 600×611 the ratio is about 0.61, which the clamp raises to
        /// 0.70.
        /// </summary>
        private void ApplyResponsiveScale()
        {
            // Guards against division by zero and against resizes that arrive before the base size
            // is captured.
            if (!scalingInitialized || baseClientSize.Width <= 0 || baseClientSize.Height <= 0)
                return;

            // Base scale uses the full client area so smaller windows shrink more predictably
            float scaleX = (float)ClientSize.Width / baseClientSize.Width;
            float scaleY = (float)ClientSize.Height / baseClientSize.Height;

            // Use the direction that more strongly constrains the layout.
            // min() keeps width and height in sync and avoids one dimension matching while the other shrinks far below it.
            float scale = Math.Min(scaleX, scaleY);

            if (float.IsNaN(scale) || float.IsInfinity(scale))
                return;

            // Keep a bit of safety margin so controls do not get tiny in extreme host sizes.
            scale = Math.Max(0.70f, Math.Min(2.50f, scale));

            if (scale <= 0)
                return;

            // Changes under 0.02 are ignored so that small resizes do not rebuild every font. The
            // value is compared with the last applied scale, not with a queued one.
            if (Math.Abs(scale - currentScale) < 0.02f)
                return;

            // Only the latest scale is kept. While one update is queued, later size events just
            // overwrite queuedScale, so a drag applies one rescale per message-loop pass instead
            // of one per event.
            queuedScale = scale;
            // A pending call is already queued and will read queuedScale when it runs, so this
            // event only updates the value.
            if (scaleApplyQueued)
                return;

            scaleApplyQueued = true;
            // BeginInvoke needs a window handle. Before the handle exists, the scale is applied at
            // once on the calling thread.
            if (IsHandleCreated)
            {
                // The posted delegate reads queuedScale when it executes, not when it is posted,
                // so it applies whatever the most recent size event stored.
                BeginInvoke((MethodInvoker)(() =>
                {
                    // The flag is cleared before applying, so size events raised during or after
                    // this pass can queue another one.
                    scaleApplyQueued = false;
                    ApplyResponsiveScaleInternal(queuedScale);
                }));
            }
            else
            {
                scaleApplyQueued = false;
                ApplyResponsiveScaleInternal(queuedScale);
            }
        }

        /// <summary>
        /// Applies fonts first, then absolute row and column sizes, then the header height. Each
        /// one is computed from its captured base value.
        /// </summary>
        private void ApplyResponsiveScaleInternal(float scale)
        {
            if (!scalingInitialized)
                return;

            if (float.IsNaN(scale) || float.IsInfinity(scale) || scale <= 0)
                return;

            // currentScale is updated only when a scale is actually applied. That is the value the
            // 0.02 threshold in ApplyResponsiveScale measures against.
            currentScale = scale;

            ApplyScaledFonts(scale);
            ApplyScaledTableLayoutSizes(scale);

            // Keep header readable on very small windows.
            if (panelHeader != null && baseHeaderHeight > 0)
            {
                // Example: the 32 px header at 0.75 is 24 px, which is also the floor.
                panelHeader.Height = Math.Max(24, (int)Math.Round(baseHeaderHeight * scale));
            }
        }

        /// <summary>
        /// Depth first from the form. A control without its own font reports its parent's font, so
        /// this captures the inherited font too. Scaling then assigns an explicit font to every
        /// captured control.
        /// </summary>
        private void CaptureBaseFonts(Control root)
        {
            if (root == null) return;
            // Keeps the first captured font if a control is reached again.
            if (!baseFonts.ContainsKey(root))
                baseFonts.Add(root, root.Font);

            foreach (Control child in root.Controls)
                CaptureBaseFonts(child);
        }

        /// <summary>
        /// Builds one new font per captured control whose target size changed, with the same family
        /// and style as its base font.
        /// </summary>
        private void ApplyScaledFonts(float scale)
        {
            foreach (var kv in baseFonts)
            {
                Control ctrl = kv.Key;
                Font bf = kv.Value;

                // Controls disposed since capture are skipped. Their entries stay in baseFonts.
                if (ctrl == null || ctrl.IsDisposed || bf == null) continue;

                float newSize = bf.Size * scale;
                // Fonts never drop below 6 pt. Example: the 12 pt form font at 0.75 becomes 9 pt,
                // and the 25 pt result font at 0.70 becomes 17.5 pt.
                if (newSize < 6f) newSize = 6f;

                // A control whose current scaled font is within 0.1 pt of the target and has the
                // same style keeps its font.
                if (scaledFonts.TryGetValue(ctrl, out Font cur) && cur != null)
                {
                    if (Math.Abs(cur.Size - newSize) < 0.1f && cur.Style == bf.Style)
                        continue;
                }

                Font newFont;
                try
                {
                    // If the font cannot be built with this family and style, the control keeps
                    // its current font.
                    newFont = new Font(bf.FontFamily, newSize, bf.Style);
                }
                catch
                {
                    continue;
                }

                // The replaced font stays in createdFonts and is disposed only in FormClosed.
                // Designer fonts are never put in that set, so they are not disposed here.
                ctrl.Font = newFont;
                scaledFonts[ctrl] = newFont;
                createdFonts.Add(newFont);
            }
        }

        /// <summary>
        /// Records the absolute row heights and column widths of every TableLayoutPanel present at
        /// load, including those inside each card and in the header.
        /// </summary>
        private void CaptureBaseTableLayoutSizes(Control root)
        {
            if (root == null) return;

            if (root is TableLayoutPanel tlp)
            {
                if (!baseAbsoluteRowHeights.ContainsKey(tlp))
                {
                    // One slot per RowStyle, so indexes line up with RowStyles when the sizes are
                    // applied later.
                    var rows = new float[tlp.RowStyles.Count];
                    for (int i = 0; i < tlp.RowStyles.Count; i++)
                        rows[i] = tlp.RowStyles[i].SizeType == SizeType.Absolute ? tlp.RowStyles[i].Height : -1f;
                    baseAbsoluteRowHeights.Add(tlp, rows);
                }

                if (!baseAbsoluteColumnWidths.ContainsKey(tlp))
                {
                    var cols = new float[tlp.ColumnStyles.Count];
                    for (int i = 0; i < tlp.ColumnStyles.Count; i++)
                        cols[i] = tlp.ColumnStyles[i].SizeType == SizeType.Absolute ? tlp.ColumnStyles[i].Width : -1f;
                    baseAbsoluteColumnWidths.Add(tlp, cols);
                }
            }

            foreach (Control child in root.Controls)
                CaptureBaseTableLayoutSizes(child);
        }

        /// <summary>
        /// Rows never go below 18 px and columns never below 40 px. Example: a 30 px card row is 21
        /// px at 0.70 and 75 px at 2.50, and the header's 80 px label column is 56 px at 0.70.
        /// </summary>
        private void ApplyScaledTableLayoutSizes(float scale)
        {
            foreach (var kv in baseAbsoluteRowHeights)
            {
                TableLayoutPanel tlp = kv.Key;
                float[] bases = kv.Value;
                if (tlp == null || tlp.IsDisposed) continue;

                // The loop is bounded by both the current style count and the captured array, so
                // rows added or removed after capture cause no index errors.
                for (int i = 0; i < tlp.RowStyles.Count && i < bases.Length; i++)
                {
                    // Only entries that were absolute at capture and are still absolute now are
                    // resized. Percent rows keep sharing the remaining space.
                    if (bases[i] > 0 && tlp.RowStyles[i].SizeType == SizeType.Absolute)
                        tlp.RowStyles[i].Height = Math.Max(18f, bases[i] * scale);
                }
            }

            foreach (var kv in baseAbsoluteColumnWidths)
            {
                TableLayoutPanel tlp = kv.Key;
                float[] bases = kv.Value;
                if (tlp == null || tlp.IsDisposed) continue;

                for (int i = 0; i < tlp.ColumnStyles.Count && i < bases.Length; i++)
                {
                    if (bases[i] > 0 && tlp.ColumnStyles[i].SizeType == SizeType.Absolute)
                        tlp.ColumnStyles[i].Width = Math.Max(40f, bases[i] * scale);
                }
            }
        }

        /// <summary>
        /// Yields card titles in a fixed grid order, skipping blank keys and any key not in
        /// groupMap. This is an iterator, so it runs while the selector is being filled.
        /// </summary>
        private IEnumerable<string> GetGroupDisplayOrder()
        {
            var order = new List<string>
            {
                GetGroupKey(groupFlexure),
                GetGroupKey(groupQuantity),
                GetGroupKey(groupShear),
                GetGroupKey(groupSpacing),
                GetGroupKey(groupAreaPerMeter),
                GetGroupKey(groupAreaFromQuantity),
                GetGroupKey(groupUnitWeight),
                GetGroupKey(groupCombineShear)
            };

            // If two cards share a title, both keys pass this check. The title then appears twice
            // in the selector, and both entries select the first card.
            foreach (string key in order)
            {
                if (!string.IsNullOrWhiteSpace(key) && groupMap.ContainsKey(key))
                    yield return key;
            }
        }

        private static string GetGroupKey(GroupBox group)
        {
            if (group == null)
                return string.Empty;

            // The card title is the selector key and display text. The control name is used only
            // when the title is blank.
            return string.IsNullOrWhiteSpace(group.Text) ? group.Name : group.Text;
        }

        /// <summary>
        /// The key goes into groupMap once. Position and spans go into the three original* maps
        /// once per card.
        /// </summary>
        private void AddGroupToSelector(GroupBox group)
        {
            if (group == null || tableLayout == null)
                return;

            string key = GetGroupKey(group);
            // If two cards share a title (compared ignoring case), only the first can be selected.
            // The position of each card is still recorded, so "All" restores both.
            if (!groupMap.ContainsKey(key))
                groupMap.Add(key, group);

            if (!originalPositions.ContainsKey(group))
            {
                // Cell position and spans are recorded while every card still sits in tableLayout.
                // RestoreAllGroups relies on these after ShowSingleGroup has moved a card out of
                // the grid.
                originalPositions.Add(group, tableLayout.GetPositionFromControl(group));
                originalColumnSpans.Add(group, tableLayout.GetColumnSpan(group));
                originalRowSpans.Add(group, tableLayout.GetRowSpan(group));
            }
        }

        private void CmbCalculatorGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplySelectedGroup();
        }

        /// <summary>
        /// Runs on every selection change. It reads the selected item as text, so it depends on the
        /// selector holding strings.
        /// </summary>
        private void ApplySelectedGroup()
        {
            if (isSwitchingGroup || cmbCalculatorGroup == null)
                return;

            // A null selection or a non-string item gives an empty value and the layout is left as
            // it is.
            string selectedGroup = cmbCalculatorGroup.SelectedItem as string;
            if (string.IsNullOrWhiteSpace(selectedGroup))
                return;

            isSwitchingGroup = true;
            try
            {
                // "All" is matched before the card map, so a card titled "All" could not be
                // selected on its own.
                if (selectedGroup.Equals("All", StringComparison.OrdinalIgnoreCase))
                {
                    RestoreAllGroups();
                    return;
                }

                // A title missing from the map changes nothing.
                if (groupMap.TryGetValue(selectedGroup, out GroupBox targetGroup))
                {
                    ShowSingleGroup(targetGroup);
                }
            }
            finally
            {
                isSwitchingGroup = false;
            }
        }

        /// <summary>
        /// Puts every recorded card back into its original cell and shows the grid again.
        /// </summary>
        private void RestoreAllGroups()
        {
            if (panelContent == null || tableLayout == null)
                return;

            panelContent.SuspendLayout();
            tableLayout.SuspendLayout();
            try
            {
                // This only detaches whatever panelContent holds, whether the grid or a single
                // card. No control is disposed.
                panelContent.Controls.Clear();
                panelContent.AutoScroll = true;

                foreach (var kv in originalPositions)
                {
                    GroupBox group = kv.Key;
                    TableLayoutPanelCellPosition pos = kv.Value;

                    // A card can belong to only one parent. It is detached from panelContent, or
                    // from wherever it is, before it goes back into its original cell.
                    if (group.Parent != null)
                        group.Parent.Controls.Remove(group);

                    // Uses the cell captured at startup, so a card returns to the same place
                    // whichever single card was shown before.
                    tableLayout.Controls.Add(group, pos.Column, pos.Row);
                    tableLayout.SetColumnSpan(group, originalColumnSpans[group]);
                    tableLayout.SetRowSpan(group, originalRowSpans[group]);

                    group.Dock = DockStyle.Fill;
                    group.Visible = true;
                }

                // The grid is docked to the top and auto-sized, so it keeps its natural height.
                // With AutoScroll on, panelContent scrolls when the grid is taller than the
                // window.
                tableLayout.Dock = DockStyle.Top;
                panelContent.Controls.Add(tableLayout);
            }
            finally
            {
                // ResumeLayout(true) runs layout at once, inner grid first, so the rebuilt grid is
                // measured before its container.
                tableLayout.ResumeLayout(true);
                panelContent.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Moves one card out of the grid into panelContent. When switching from one single card to
        /// another, the previous card is detached by the Clear and has no parent until "All"
        /// restores it.
        /// </summary>
        private void ShowSingleGroup(GroupBox group)
        {
            if (panelContent == null || tableLayout == null || group == null)
                return;

            panelContent.SuspendLayout();
            tableLayout.SuspendLayout();
            try
            {
                // The chosen card is taken out of tableLayout first. The Clear below then only
                // detaches the grid, which keeps the other cards as its children for a later
                // "All".
                if (group.Parent != null)
                    group.Parent.Controls.Remove(group);

                // Detaches the grid and any previously shown card. Both keep their own children.
                panelContent.Controls.Clear();
                // A single card fills the panel, so no scrolling is needed.
                panelContent.AutoScroll = false;
                // Fill docking makes the card take the whole content area, so its percent-sized
                // result row grows with the window.
                group.Dock = DockStyle.Fill;
                group.Visible = true;
                panelContent.Controls.Add(group);
            }
            finally
            {
                tableLayout.ResumeLayout(true);
                panelContent.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Each input triggers only its own card's calculation. The handlers are lambdas and cannot
        /// be removed, so this must run only once, as it does in the constructor.
        /// </summary>
        private void EnableAutoCalculation()
        {
            // Trigger recalculation on text change for number inputs
            txtFlexureArea.TextChanged += (s, e) => RecalculateFlexure();
            txtFlexureDiameter.TextChanged += (s, e) => RecalculateFlexure();

            txtRebarLength.TextChanged += (s, e) => RecalculateRebarQuantity();
            txtRebarSpacing.TextChanged += (s, e) => RecalculateRebarQuantity();

            txtShearAreaPerMeter.TextChanged += (s, e) => RecalculateShear();
            txtShearDiameter.TextChanged += (s, e) => RecalculateShear();
            txtShearLegs.TextChanged += (s, e) => RecalculateShear();

            txtSpacingArea.TextChanged += (s, e) => RecalculateSpacing();
            txtSpacingDiameter.TextChanged += (s, e) => RecalculateSpacing();
            // The unit combo uses SelectedIndexChanged, so the index set in OnLoad also computes
            // this card.
            cmbSpacingAreaUnit.SelectedIndexChanged += (s, e) => RecalculateSpacing();

            txtAreaSingle.TextChanged += (s, e) => RecalculateAreaPerMeter();
            txtAreaSpacing.TextChanged += (s, e) => RecalculateAreaPerMeter();

            txtAreaDiameter.TextChanged += (s, e) => RecalculateAreaFromQuantity();
            txtAreaQuantity.TextChanged += (s, e) => RecalculateAreaFromQuantity();

            txtUnitWeightDiameter.TextChanged += (s, e) => RecalculateUnitWeight();

            txtMainSpacing.TextChanged += (s, e) => RecalculateCombineShear();
            txtMainDiameter.TextChanged += (s, e) => RecalculateCombineShear();
            txtMainLegs.TextChanged += (s, e) => RecalculateCombineShear();
            txtAddSpacing.TextChanged += (s, e) => RecalculateCombineShear();
            txtAddDiameter.TextChanged += (s, e) => RecalculateCombineShear();
            txtAddLegs.TextChanged += (s, e) => RecalculateCombineShear();
            txtTargetDiameter.TextChanged += (s, e) => RecalculateCombineShear();
            txtTargetSpacing.TextChanged += (s, e) => RecalculateCombineShear();
        }

        /// <summary>
        /// The last calculation to run decides the message. The label is checked for null so the
        /// method also works if the status strip is absent.
        /// </summary>
        private void UpdateStatusStrip(string section)
        {
            if (toolStripStatusLabel1 != null)
                toolStripStatusLabel1.Text = $"{section} updated";
        }

        /// <summary>
        /// The eight calculations are independent of each other, so the order only affects which
        /// per-section message is briefly written.
        /// </summary>
        private void RecalculateAll()
        {
            RecalculateFlexure();
            RecalculateRebarQuantity();
            RecalculateShear();
            RecalculateSpacing();
            RecalculateAreaPerMeter();
            RecalculateAreaFromQuantity();
            RecalculateUnitWeight();
            RecalculateCombineShear();
            // This overwrites the per-section messages the recalculations above just wrote.
            if (toolStripStatusLabel1 != null)
                toolStripStatusLabel1.Text = "All sections calculated";
        }

        private void RecalculateFlexure()
        {
            if (!TryGetPositiveValueSilent(txtFlexureArea, out double requiredArea) ||
                !TryGetPositiveValueSilent(txtFlexureDiameter, out double diameter))
            {
                // Any missing or invalid input blanks the result and leaves the status text
                // unchanged. The same rule holds in every Recalculate method.
                lblFlexureResult.Text = string.Empty;
                return;
            }

            // A 16 mm bar gives 201.06 mm² from GetBarArea.
            double barArea = GetBarArea(diameter);
            // Rounds up so the bars provided cover the required area. Example: 800 mm² with 16 mm
            // bars (201.06 mm² each) gives 3.98, so 4T16 with 804.2 mm² provided.
            int quantity = Math.Max(1, (int)Math.Ceiling(requiredArea / barArea));
            double provided = quantity * barArea;

            // Example output: "4T16 (Provided Av = 804.2 mm²)". FormatDiameter drops the decimals
            // of a whole diameter.
            lblFlexureResult.Text = $"{quantity}T{FormatDiameter(diameter)} (Provided Av = {provided:F1} mm²)";
            UpdateStatusStrip("Flexure reinforcement");
        }

        private void RecalculateRebarQuantity()
        {
            if (!TryGetPositiveValueSilent(txtRebarLength, out double length) ||
                !TryGetPositiveValueSilent(txtRebarSpacing, out double spacing))
            {
                lblRebarQuantityResult.Text = string.Empty;
                return;
            }

            // Bars sit at both ends of the length. Example: 3000 mm at 150 mm gives 20 gaps, so 21
            // pcs.
            int quantity = Math.Max(1, (int)Math.Floor(length / spacing) + 1);

            // F0 rounds the length for display only. The count above uses the exact parsed value.
            lblRebarQuantityResult.Text = $"{quantity} pcs along {length:F0} mm";
            UpdateStatusStrip("Rebar quantity");
        }

        private void RecalculateShear()
        {
            if (!TryGetPositiveValueSilent(txtShearAreaPerMeter, out double requiredArea) ||
                !TryGetPositiveValueSilent(txtShearDiameter, out double diameter) ||
                !TryGetPositiveIntSilent(txtShearLegs, out int legs))
            {
                lblShearResult.Text = string.Empty;
                return;
            }

            // Spacing in mm at which legs × bar area per stirrup delivers the required area per
            // metre. Example: 350 mm²/m with 2 legs of 10 mm (78.54 mm² each) gives 157.08 × 1000
            // / 350 = 448.8 mm.
            double spacingPerLeg = GetBarArea(diameter) * legs * 1000.0 / requiredArea;
            if (spacingPerLeg <= 0)
            {
                lblShearResult.Text = string.Empty;
                return;
            }

            // The spacing is rounded to the nearest millimetre, with a floor of 25 mm. Av/s is
            // recomputed from the rounded value: 449 mm gives 349.8 mm²/m.
            int roundedSpacing = Math.Max(25, (int)Math.Round(spacingPerLeg));
            double provided = GetBarArea(diameter) * legs * 1000.0 / roundedSpacing;
            // Example output: "2L-T10/449 (Av/s = 349.8 mm²/m)".
            lblShearResult.Text = $"{legs}L-T{FormatDiameter(diameter)}/{roundedSpacing} (Av/s = {provided:F1} mm²/m)";
            UpdateStatusStrip("Shear reinforcement");
        }

        private void RecalculateSpacing()
        {
            if (!TryGetPositiveValueSilent(txtSpacingArea, out double areaValue) ||
                !TryGetPositiveValueSilent(txtSpacingDiameter, out double diameter))
            {
                lblSpacingResult.Text = string.Empty;
                return;
            }

            // Index 0 is mm²/m. Any other index is taken as mm²/mm and converted, e.g. 0.35 mm²/mm
            // becomes 350 mm²/m.
            double areaPerMeter = cmbSpacingAreaUnit.SelectedIndex == 0
                ? areaValue
                : areaValue * 1000.0;

            // Example: a 16 mm bar at 350 mm²/m gives 201.06 × 1000 / 350 = 574.5, shown as "575
            // mm".
            double spacing = GetBarArea(diameter) * 1000.0 / areaPerMeter;
            if (spacing <= 0)
            {
                lblSpacingResult.Text = string.Empty;
                return;
            }

            // F0 rounds the spacing to a whole millimetre for display only.
            lblSpacingResult.Text = $"Spacing = {spacing:F0} mm";
            UpdateStatusStrip("Rebar spacing");
        }

        private void RecalculateAreaPerMeter()
        {
            if (!TryGetPositiveValueSilent(txtAreaSingle, out double singleArea) ||
                !TryGetPositiveValueSilent(txtAreaSpacing, out double spacing))
            {
                lblAreaPerMeterResult.Text = string.Empty;
                return;
            }

            // Spacing is in metres. Example: 350 mm² at 0.2 m gives 1750.0 mm²/m.
            double areaPerMeter = singleArea / spacing;
            // F1 shows one decimal, e.g. 1750.0 mm²/m.
            lblAreaPerMeterResult.Text = $"{areaPerMeter:F1} mm²/m";
            UpdateStatusStrip("Area per metre");
        }

        private void RecalculateAreaFromQuantity()
        {
            if (!TryGetPositiveValueSilent(txtAreaDiameter, out double diameter) ||
                !TryGetPositiveIntSilent(txtAreaQuantity, out int quantity))
            {
                lblAreaFromQuantityResult.Text = string.Empty;
                return;
            }

            // Example: 2 bars of 16 mm give 402.1 mm².
            double totalArea = GetBarArea(diameter) * quantity;
            // One decimal, e.g. "402.1 mm²" for two 16 mm bars.
            lblAreaFromQuantityResult.Text = $"{totalArea:F1} mm²";
            UpdateStatusStrip("Area from quantity");
        }

        private void RecalculateUnitWeight()
        {
            if (!TryGetPositiveValueSilent(txtUnitWeightDiameter, out double diameter))
            {
                lblUnitWeightResult.Text = string.Empty;
                return;
            }

            // Example: 16 mm gives 256 / 162.2 = 1.578 kg/m.
            double unitWeight = diameter * diameter / 162.2;
            // Three decimals, e.g. "1.578 kg/m".
            lblUnitWeightResult.Text = $"{unitWeight:F3} kg/m";
            UpdateStatusStrip("Unit weight");
        }

        /// <summary>
        /// Adds the Av/s of a main and an additional stirrup set, converts the total into one
        /// stirrup of the larger diameter with the combined legs, and compares that with a required
        /// Av/s built from the target inputs.
        /// </summary>
        private void RecalculateCombineShear()
        {
            if (!TryGetPositiveValueSilent(txtMainSpacing, out double mainSpacing) ||
                !TryGetPositiveValueSilent(txtMainDiameter, out double mainDiameter) ||
                !TryGetPositiveIntSilent(txtMainLegs, out int mainLegs) ||
                !TryGetPositiveValueSilent(txtAddSpacing, out double addSpacing) ||
                !TryGetPositiveValueSilent(txtAddDiameter, out double addDiameter) ||
                !TryGetPositiveIntSilent(txtAddLegs, out int addLegs) ||
                !TryGetPositiveValueSilent(txtTargetDiameter, out double targetDiameter) ||
                !TryGetPositiveValueSilent(txtTargetSpacing, out double targetSpacing))
            {
                lblCombineResult.Text = string.Empty;
                return;
            }

            // Example with the designer defaults: main 2 legs of 12 mm at 150 gives 1508.0 mm²/m,
            // and additional 1 leg of 10 mm at 300 gives 261.8. The total is 1769.8 mm²/m.
            double mainAvs = CalculateShearAreaPerMeter(mainSpacing, mainDiameter, mainLegs);
            double addAvs = CalculateShearAreaPerMeter(addSpacing, addDiameter, addLegs);
            // Both parts use CalculateShearAreaPerMeter, so each spacing is floored at 1 mm before
            // division.
            double totalProvidedAvs = mainAvs + addAvs;

            if (totalProvidedAvs <= 0)
            {
                lblCombineResult.Text = string.Empty;
                return;
            }

            // The required value always assumes 2 legs. The target diameter and spacing feed only
            // this figure. Example: 12 mm at 150 gives 1508.0 mm²/m.
            double requiredAvs = CalculateShearAreaPerMeter(targetSpacing, targetDiameter, 2);

            if (requiredAvs <= 0)
            {
                lblCombineResult.Text = string.Empty;
                return;
            }

            // The combined stirrup uses all legs together and the larger of the two diameters.
            // Example: 3 legs of 12 mm.
            int targetLegs = mainLegs + addLegs;
            // When the two diameters are equal, either one is used.
            double equivalentDiameter = Math.Max(mainDiameter, addDiameter);
            // The spacing is solved so the combined stirrup matches the total provided Av/s, not
            // the required one. Example: 113.10 × 3 × 1000 / 1769.8 = 191.7, rounded to 192 with
            // the same 25 mm floor as the shear section.
            double targetSpacingCalc = GetBarArea(equivalentDiameter) * targetLegs * 1000.0 / totalProvidedAvs;
            int roundedTargetSpacing = Math.Max(25, (int)Math.Round(targetSpacingCalc));
            // Av/s is recomputed from the rounded spacing, as in the shear card. Example: 113.10 ×
            // 3 × 1000 / 192 = 1767.2 mm²/m.
            double finalProvidedAvs = GetBarArea(equivalentDiameter) * targetLegs * 1000.0 / roundedTargetSpacing;

            // AppendLine breaks the result into five lines, and the last line uses Append so there
            // is no trailing newline.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine($"Target: {targetLegs}L-T{FormatDiameter(equivalentDiameter)}/{roundedTargetSpacing}");
            sb.AppendLine($"Provided Av/s = {finalProvidedAvs:F1} mm²/m");
            // The required line echoes the target inputs, with the spacing rounded to a whole
            // millimetre.
            sb.AppendLine($"Required Av/s = {requiredAvs:F1} mm²/m (from {FormatDiameter(targetDiameter)}@{targetSpacing:F0}mm)");

            // Example: 1767.2 / 1508.0 = 1.17, so OK. A ratio of exactly 1.0 also counts as OK.
            double ratio = finalProvidedAvs / requiredAvs;
            string status = ratio >= 1.0 ? "OK" : "INSUFFICIENT";
            sb.AppendLine($"Ratio = {ratio:F2} ({status})");
            sb.Append($"Main Av/s = {mainAvs:F1}, Additional Av/s = {addAvs:F1}");

            lblCombineResult.Text = sb.ToString();
            UpdateStatusStrip("Combine shear");
        }

        /// <summary>
        /// Av/s in mm²/m for a spacing in mm. Example: 1 leg of 10 mm at 300 mm gives 78.54 × 1 ×
        /// 1000 / 300 = 261.8.
        /// </summary>
        private static double CalculateShearAreaPerMeter(double spacingMm, double diameterMm, int legs)
        {
            // Spacing is floored at 1 mm before dividing, so a value such as 0.5 mm is computed as
            // 1 mm.
            double safeSpacing = Math.Max(spacingMm, 1.0);
            return GetBarArea(diameterMm) * legs * 1000.0 / safeSpacing;
        }

        /// <summary>
        /// Cross-section area of a round bar in mm². Every area and Av/s figure in the form goes
        /// through this. Example: 10 mm gives 78.54 and 12 mm gives 113.10.
        /// </summary>
        private static double GetBarArea(double diameterMm)
        {
            // Example: 16 mm gives π × 256 / 4 = 201.06 mm².
            return Math.PI * Math.Pow(diameterMm, 2.0) / 4.0;
        }

        /// <summary>
        /// Shows no message on failure, and a null text box simply returns false. double.TryParse
        /// without a style also accepts the culture's thousands separators, so "1,000" reads as
        /// 1000 under an English culture.
        /// </summary>
        private bool TryGetPositiveValueSilent(TextBox textBox, out double value)
        {
            if (textBox == null)
            {
                value = 0;
                return false;
            }

            // Parsing uses the current culture's number format. Empty text, text that is not a
            // number, zero and negative values all return false, and the caller blanks its result.
            if (!double.TryParse(textBox.Text, out value) || value <= 0)
            {
                value = 0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// int.TryParse accepts leading and trailing spaces and a sign, so " 2 " reads as 2. A
        /// value of zero or less is rejected after parsing.
        /// </summary>
        private bool TryGetPositiveIntSilent(TextBox textBox, out int value)
        {
            if (textBox == null)
            {
                value = 0;
                return false;
            }

            // Only whole numbers parse. "2.0" or values beyond int range return false.
            if (!int.TryParse(textBox.Text, out value) || value <= 0)
            {
                value = 0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Used wherever a diameter appears after "T" or before "@" in a result.
        /// </summary>
        private static string FormatDiameter(double diameter)
        {
            double rounded = Math.Round(diameter);
            // Near-whole diameters print without decimals ("16"). Others keep up to two decimals:
            // 12.5 prints as "12.5" and 12.345 as "12.35".
            return Math.Abs(diameter - rounded) < 0.0001 ? rounded.ToString("0") : diameter.ToString("0.##");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only the tooltip. base.Dispose disposes the child controls, and
            // fonts created by scaling are released in FormClosed instead.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusRight = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.panelContent = new System.Windows.Forms.Panel();
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.groupFlexure = new System.Windows.Forms.GroupBox();
            this.flexureLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblFlexureArea = new System.Windows.Forms.Label();
            this.txtFlexureArea = new System.Windows.Forms.TextBox();
            this.lblFlexureDiameter = new System.Windows.Forms.Label();
            this.txtFlexureDiameter = new System.Windows.Forms.TextBox();
            this.lblFlexureResult = new System.Windows.Forms.Label();
            this.groupQuantity = new System.Windows.Forms.GroupBox();
            this.quantityLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblRebarLength = new System.Windows.Forms.Label();
            this.txtRebarLength = new System.Windows.Forms.TextBox();
            this.lblRebarSpacing = new System.Windows.Forms.Label();
            this.txtRebarSpacing = new System.Windows.Forms.TextBox();
            this.lblRebarQuantityResult = new System.Windows.Forms.Label();
            this.groupShear = new System.Windows.Forms.GroupBox();
            this.shearLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblShearAreaPerMeter = new System.Windows.Forms.Label();
            this.txtShearAreaPerMeter = new System.Windows.Forms.TextBox();
            this.lblShearDiameter = new System.Windows.Forms.Label();
            this.txtShearDiameter = new System.Windows.Forms.TextBox();
            this.lblShearLegs = new System.Windows.Forms.Label();
            this.txtShearLegs = new System.Windows.Forms.TextBox();
            this.lblShearResult = new System.Windows.Forms.Label();
            this.groupSpacing = new System.Windows.Forms.GroupBox();
            this.spacingLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblSpacingArea = new System.Windows.Forms.Label();
            this.txtSpacingArea = new System.Windows.Forms.TextBox();
            this.cmbSpacingAreaUnit = new System.Windows.Forms.ComboBox();
            this.lblSpacingDiameter = new System.Windows.Forms.Label();
            this.txtSpacingDiameter = new System.Windows.Forms.TextBox();
            this.lblSpacingResult = new System.Windows.Forms.Label();
            this.groupAreaPerMeter = new System.Windows.Forms.GroupBox();
            this.areaPerMeterLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblAreaSingle = new System.Windows.Forms.Label();
            this.txtAreaSingle = new System.Windows.Forms.TextBox();
            this.lblAreaSpacing = new System.Windows.Forms.Label();
            this.txtAreaSpacing = new System.Windows.Forms.TextBox();
            this.lblAreaPerMeterResult = new System.Windows.Forms.Label();
            this.groupAreaFromQuantity = new System.Windows.Forms.GroupBox();
            this.areaFromQuantityLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblAreaDiameter = new System.Windows.Forms.Label();
            this.txtAreaDiameter = new System.Windows.Forms.TextBox();
            this.lblAreaQuantity = new System.Windows.Forms.Label();
            this.txtAreaQuantity = new System.Windows.Forms.TextBox();
            this.lblAreaFromQuantityResult = new System.Windows.Forms.Label();
            this.groupUnitWeight = new System.Windows.Forms.GroupBox();
            this.unitWeightLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblUnitWeightDiameter = new System.Windows.Forms.Label();
            this.txtUnitWeightDiameter = new System.Windows.Forms.TextBox();
            this.lblUnitWeightResult = new System.Windows.Forms.Label();
            this.groupCombineShear = new System.Windows.Forms.GroupBox();
            this.combineLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblMainSpacing = new System.Windows.Forms.Label();
            this.txtMainSpacing = new System.Windows.Forms.TextBox();
            this.lblMainDiameter = new System.Windows.Forms.Label();
            this.txtMainDiameter = new System.Windows.Forms.TextBox();
            this.lblMainLegs = new System.Windows.Forms.Label();
            this.txtMainLegs = new System.Windows.Forms.TextBox();
            this.lblAddSpacing = new System.Windows.Forms.Label();
            this.txtAddSpacing = new System.Windows.Forms.TextBox();
            this.lblAddDiameter = new System.Windows.Forms.Label();
            this.txtAddDiameter = new System.Windows.Forms.TextBox();
            this.lblAddLegs = new System.Windows.Forms.Label();
            this.txtAddLegs = new System.Windows.Forms.TextBox();
            this.lblTargetDiameter = new System.Windows.Forms.Label();
            this.txtTargetDiameter = new System.Windows.Forms.TextBox();
            this.lblTargetSpacing = new System.Windows.Forms.Label();
            this.txtTargetSpacing = new System.Windows.Forms.TextBox();
            this.lblCombineResult = new System.Windows.Forms.Label();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.headerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblCalculatorGroup = new System.Windows.Forms.Label();
            this.cmbCalculatorGroup = new System.Windows.Forms.ComboBox();
            this.statusStrip1.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.tableLayout.SuspendLayout();
            this.groupFlexure.SuspendLayout();
            this.flexureLayout.SuspendLayout();
            this.groupQuantity.SuspendLayout();
            this.quantityLayout.SuspendLayout();
            this.groupShear.SuspendLayout();
            this.shearLayout.SuspendLayout();
            this.groupSpacing.SuspendLayout();
            this.spacingLayout.SuspendLayout();
            this.groupAreaPerMeter.SuspendLayout();
            this.areaPerMeterLayout.SuspendLayout();
            this.groupAreaFromQuantity.SuspendLayout();
            this.areaFromQuantityLayout.SuspendLayout();
            this.groupUnitWeight.SuspendLayout();
            this.unitWeightLayout.SuspendLayout();
            this.groupCombineShear.SuspendLayout();
            this.combineLayout.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.headerLayout.SuspendLayout();
            this.SuspendLayout();
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusRight});
            this.statusStrip1.Location = new System.Drawing.Point(0, 589);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 1;
            //
            // toolStripStatusLabel1
            //
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel1.Text = "Ready";
            //
            // toolStripStatusRight
            //
            this.toolStripStatusRight.Name = "toolStripStatusRight";
            this.toolStripStatusRight.Size = new System.Drawing.Size(930, 17);
            this.toolStripStatusRight.Spring = true;
            this.toolStripStatusRight.Text = "Auto-calculate enabled  |  Change inputs to update results";
            this.toolStripStatusRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // panelContainer
            //
            this.panelContainer.Controls.Add(this.panelContent);
            this.panelContainer.Controls.Add(this.panelHeader);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Padding = new System.Windows.Forms.Padding(10);
            this.panelContainer.Size = new System.Drawing.Size(984, 589);
            this.panelContainer.TabIndex = 0;
            //
            // panelContent
            //
            this.panelContent.AutoScroll = true;
            this.panelContent.Controls.Add(this.tableLayout);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(10, 42);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(964, 537);
            this.panelContent.TabIndex = 1;
            //
            // tableLayout
            //
            this.tableLayout.AutoSize = true;
            this.tableLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayout.ColumnCount = 2;
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayout.Controls.Add(this.groupFlexure, 0, 0);
            this.tableLayout.Controls.Add(this.groupQuantity, 1, 0);
            this.tableLayout.Controls.Add(this.groupShear, 0, 1);
            this.tableLayout.Controls.Add(this.groupSpacing, 1, 1);
            this.tableLayout.Controls.Add(this.groupAreaPerMeter, 0, 2);
            this.tableLayout.Controls.Add(this.groupAreaFromQuantity, 1, 2);
            this.tableLayout.Controls.Add(this.groupUnitWeight, 0, 3);
            this.tableLayout.Controls.Add(this.groupCombineShear, 1, 3);
            this.tableLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayout.Location = new System.Drawing.Point(0, 0);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 4;
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout.Size = new System.Drawing.Size(947, 824);
            this.tableLayout.TabIndex = 0;
            //
            // groupFlexure
            //
            this.groupFlexure.Controls.Add(this.flexureLayout);
            this.groupFlexure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupFlexure.Location = new System.Drawing.Point(3, 3);
            this.groupFlexure.Name = "groupFlexure";
            this.groupFlexure.Size = new System.Drawing.Size(467, 200);
            this.groupFlexure.TabIndex = 0;
            this.groupFlexure.TabStop = false;
            this.groupFlexure.Text = "Flexure reinforcement";
            //
            // flexureLayout
            //
            this.flexureLayout.ColumnCount = 2;
            this.flexureLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.flexureLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.flexureLayout.Controls.Add(this.lblFlexureArea, 0, 0);
            this.flexureLayout.Controls.Add(this.txtFlexureArea, 1, 0);
            this.flexureLayout.Controls.Add(this.lblFlexureDiameter, 0, 1);
            this.flexureLayout.Controls.Add(this.txtFlexureDiameter, 1, 1);
            this.flexureLayout.Controls.Add(this.lblFlexureResult, 0, 2);
            this.flexureLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexureLayout.Location = new System.Drawing.Point(3, 25);
            this.flexureLayout.Name = "flexureLayout";
            this.flexureLayout.RowCount = 3;
            this.flexureLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.flexureLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.flexureLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flexureLayout.Size = new System.Drawing.Size(461, 172);
            this.flexureLayout.TabIndex = 0;
            //
            // lblFlexureArea
            //
            this.lblFlexureArea.AutoSize = true;
            this.lblFlexureArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFlexureArea.Location = new System.Drawing.Point(3, 0);
            this.lblFlexureArea.Name = "lblFlexureArea";
            this.lblFlexureArea.Size = new System.Drawing.Size(201, 30);
            this.lblFlexureArea.TabIndex = 0;
            this.lblFlexureArea.Text = "Rebar area (mm²)";
            this.lblFlexureArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtFlexureArea
            //
            this.txtFlexureArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFlexureArea.Location = new System.Drawing.Point(210, 3);
            this.txtFlexureArea.Name = "txtFlexureArea";
            this.txtFlexureArea.Size = new System.Drawing.Size(248, 29);
            this.txtFlexureArea.TabIndex = 1;
            this.txtFlexureArea.Text = "800";
            //
            // lblFlexureDiameter
            //
            this.lblFlexureDiameter.AutoSize = true;
            this.lblFlexureDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFlexureDiameter.Location = new System.Drawing.Point(3, 30);
            this.lblFlexureDiameter.Name = "lblFlexureDiameter";
            this.lblFlexureDiameter.Size = new System.Drawing.Size(201, 30);
            this.lblFlexureDiameter.TabIndex = 2;
            this.lblFlexureDiameter.Text = "Bar diameter (mm)";
            this.lblFlexureDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtFlexureDiameter
            //
            this.txtFlexureDiameter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFlexureDiameter.Location = new System.Drawing.Point(210, 33);
            this.txtFlexureDiameter.Name = "txtFlexureDiameter";
            this.txtFlexureDiameter.Size = new System.Drawing.Size(248, 29);
            this.txtFlexureDiameter.TabIndex = 3;
            this.txtFlexureDiameter.Text = "16";
            //
            // lblFlexureResult
            //
            this.lblFlexureResult.AutoSize = true;
            this.flexureLayout.SetColumnSpan(this.lblFlexureResult, 2);
            this.lblFlexureResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFlexureResult.Font = new System.Drawing.Font("Segoe UI", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlexureResult.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblFlexureResult.Location = new System.Drawing.Point(3, 60);
            this.lblFlexureResult.Name = "lblFlexureResult";
            this.lblFlexureResult.Size = new System.Drawing.Size(455, 112);
            this.lblFlexureResult.TabIndex = 5;
            this.lblFlexureResult.Text = "Quantity will appear here";
            this.lblFlexureResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupQuantity
            //
            this.groupQuantity.Controls.Add(this.quantityLayout);
            this.groupQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupQuantity.Location = new System.Drawing.Point(476, 3);
            this.groupQuantity.Name = "groupQuantity";
            this.groupQuantity.Size = new System.Drawing.Size(468, 200);
            this.groupQuantity.TabIndex = 1;
            this.groupQuantity.TabStop = false;
            this.groupQuantity.Text = "Rebar quantity";
            //
            // quantityLayout
            //
            this.quantityLayout.ColumnCount = 2;
            this.quantityLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.quantityLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.quantityLayout.Controls.Add(this.lblRebarLength, 0, 0);
            this.quantityLayout.Controls.Add(this.txtRebarLength, 1, 0);
            this.quantityLayout.Controls.Add(this.lblRebarSpacing, 0, 1);
            this.quantityLayout.Controls.Add(this.txtRebarSpacing, 1, 1);
            this.quantityLayout.Controls.Add(this.lblRebarQuantityResult, 0, 2);
            this.quantityLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quantityLayout.Location = new System.Drawing.Point(3, 25);
            this.quantityLayout.Name = "quantityLayout";
            this.quantityLayout.RowCount = 3;
            this.quantityLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.quantityLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.quantityLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.quantityLayout.Size = new System.Drawing.Size(462, 172);
            this.quantityLayout.TabIndex = 0;
            //
            // lblRebarLength
            //
            this.lblRebarLength.AutoSize = true;
            this.lblRebarLength.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRebarLength.Location = new System.Drawing.Point(3, 0);
            this.lblRebarLength.Name = "lblRebarLength";
            this.lblRebarLength.Size = new System.Drawing.Size(201, 30);
            this.lblRebarLength.TabIndex = 0;
            this.lblRebarLength.Text = "Length (mm)";
            this.lblRebarLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtRebarLength
            //
            this.txtRebarLength.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRebarLength.Location = new System.Drawing.Point(210, 3);
            this.txtRebarLength.Name = "txtRebarLength";
            this.txtRebarLength.Size = new System.Drawing.Size(249, 29);
            this.txtRebarLength.TabIndex = 1;
            this.txtRebarLength.Text = "3000";
            //
            // lblRebarSpacing
            //
            this.lblRebarSpacing.AutoSize = true;
            this.lblRebarSpacing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRebarSpacing.Location = new System.Drawing.Point(3, 30);
            this.lblRebarSpacing.Name = "lblRebarSpacing";
            this.lblRebarSpacing.Size = new System.Drawing.Size(201, 30);
            this.lblRebarSpacing.TabIndex = 2;
            this.lblRebarSpacing.Text = "Spacing (mm)";
            this.lblRebarSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtRebarSpacing
            //
            this.txtRebarSpacing.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRebarSpacing.Location = new System.Drawing.Point(210, 33);
            this.txtRebarSpacing.Name = "txtRebarSpacing";
            this.txtRebarSpacing.Size = new System.Drawing.Size(249, 29);
            this.txtRebarSpacing.TabIndex = 3;
            this.txtRebarSpacing.Text = "150";
            //
            // lblRebarQuantityResult
            //
            this.lblRebarQuantityResult.AutoSize = true;
            this.quantityLayout.SetColumnSpan(this.lblRebarQuantityResult, 2);
            this.lblRebarQuantityResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRebarQuantityResult.Font = new System.Drawing.Font("Segoe UI", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRebarQuantityResult.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblRebarQuantityResult.Location = new System.Drawing.Point(3, 60);
            this.lblRebarQuantityResult.Name = "lblRebarQuantityResult";
            this.lblRebarQuantityResult.Size = new System.Drawing.Size(456, 112);
            this.lblRebarQuantityResult.TabIndex = 5;
            this.lblRebarQuantityResult.Text = "Quantity will appear here";
            this.lblRebarQuantityResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupShear
            //
            this.groupShear.Controls.Add(this.shearLayout);
            this.groupShear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupShear.Location = new System.Drawing.Point(3, 209);
            this.groupShear.Name = "groupShear";
            this.groupShear.Size = new System.Drawing.Size(467, 200);
            this.groupShear.TabIndex = 2;
            this.groupShear.TabStop = false;
            this.groupShear.Text = "Shear reinforcement";
            //
            // shearLayout
            //
            this.shearLayout.ColumnCount = 2;
            this.shearLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.shearLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.shearLayout.Controls.Add(this.lblShearAreaPerMeter, 0, 0);
            this.shearLayout.Controls.Add(this.txtShearAreaPerMeter, 1, 0);
            this.shearLayout.Controls.Add(this.lblShearDiameter, 0, 1);
            this.shearLayout.Controls.Add(this.txtShearDiameter, 1, 1);
            this.shearLayout.Controls.Add(this.lblShearLegs, 0, 2);
            this.shearLayout.Controls.Add(this.txtShearLegs, 1, 2);
            this.shearLayout.Controls.Add(this.lblShearResult, 0, 3);
            this.shearLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shearLayout.Location = new System.Drawing.Point(3, 25);
            this.shearLayout.Name = "shearLayout";
            this.shearLayout.RowCount = 4;
            this.shearLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.shearLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.shearLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.shearLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.shearLayout.Size = new System.Drawing.Size(461, 172);
            this.shearLayout.TabIndex = 0;
            //
            // lblShearAreaPerMeter
            //
            this.lblShearAreaPerMeter.AutoSize = true;
            this.lblShearAreaPerMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblShearAreaPerMeter.Location = new System.Drawing.Point(3, 0);
            this.lblShearAreaPerMeter.Name = "lblShearAreaPerMeter";
            this.lblShearAreaPerMeter.Size = new System.Drawing.Size(201, 30);
            this.lblShearAreaPerMeter.TabIndex = 0;
            this.lblShearAreaPerMeter.Text = "Rebar area (mm²/m)";
            this.lblShearAreaPerMeter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtShearAreaPerMeter
            //
            this.txtShearAreaPerMeter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtShearAreaPerMeter.Location = new System.Drawing.Point(210, 3);
            this.txtShearAreaPerMeter.Name = "txtShearAreaPerMeter";
            this.txtShearAreaPerMeter.Size = new System.Drawing.Size(248, 29);
            this.txtShearAreaPerMeter.TabIndex = 1;
            this.txtShearAreaPerMeter.Text = "350";
            //
            // lblShearDiameter
            //
            this.lblShearDiameter.AutoSize = true;
            this.lblShearDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblShearDiameter.Location = new System.Drawing.Point(3, 30);
            this.lblShearDiameter.Name = "lblShearDiameter";
            this.lblShearDiameter.Size = new System.Drawing.Size(201, 30);
            this.lblShearDiameter.TabIndex = 2;
            this.lblShearDiameter.Text = "Bar diameter (mm)";
            this.lblShearDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtShearDiameter
            //
            this.txtShearDiameter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtShearDiameter.Location = new System.Drawing.Point(210, 33);
            this.txtShearDiameter.Name = "txtShearDiameter";
            this.txtShearDiameter.Size = new System.Drawing.Size(248, 29);
            this.txtShearDiameter.TabIndex = 3;
            this.txtShearDiameter.Text = "10";
            //
            // lblShearLegs
            //
            this.lblShearLegs.AutoSize = true;
            this.lblShearLegs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblShearLegs.Location = new System.Drawing.Point(3, 60);
            this.lblShearLegs.Name = "lblShearLegs";
            this.lblShearLegs.Size = new System.Drawing.Size(201, 30);
            this.lblShearLegs.TabIndex = 4;
            this.lblShearLegs.Text = "Number of legs";
            this.lblShearLegs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtShearLegs
            //
            this.txtShearLegs.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtShearLegs.Location = new System.Drawing.Point(210, 63);
            this.txtShearLegs.Name = "txtShearLegs";
            this.txtShearLegs.Size = new System.Drawing.Size(248, 29);
            this.txtShearLegs.TabIndex = 5;
            this.txtShearLegs.Text = "2";
            //
            // lblShearResult
            //
            this.lblShearResult.AutoSize = true;
            this.shearLayout.SetColumnSpan(this.lblShearResult, 2);
            this.lblShearResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblShearResult.Font = new System.Drawing.Font("Segoe UI", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShearResult.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblShearResult.Location = new System.Drawing.Point(3, 90);
            this.lblShearResult.Name = "lblShearResult";
            this.lblShearResult.Size = new System.Drawing.Size(455, 82);
            this.lblShearResult.TabIndex = 7;
            this.lblShearResult.Text = "Target stirrup will appear here";
            this.lblShearResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupSpacing
            //
            this.groupSpacing.Controls.Add(this.spacingLayout);
            this.groupSpacing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupSpacing.Location = new System.Drawing.Point(476, 209);
            this.groupSpacing.Name = "groupSpacing";
            this.groupSpacing.Size = new System.Drawing.Size(468, 200);
            this.groupSpacing.TabIndex = 3;
            this.groupSpacing.TabStop = false;
            this.groupSpacing.Text = "Rebar spacing";
            //
            // spacingLayout
            //
            this.spacingLayout.ColumnCount = 2;
            this.spacingLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.spacingLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.spacingLayout.Controls.Add(this.lblSpacingArea, 0, 0);
            this.spacingLayout.Controls.Add(this.txtSpacingArea, 1, 0);
            this.spacingLayout.Controls.Add(this.cmbSpacingAreaUnit, 1, 1);
            this.spacingLayout.Controls.Add(this.lblSpacingDiameter, 0, 2);
            this.spacingLayout.Controls.Add(this.txtSpacingDiameter, 1, 2);
            this.spacingLayout.Controls.Add(this.lblSpacingResult, 0, 3);
            this.spacingLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spacingLayout.Location = new System.Drawing.Point(3, 25);
            this.spacingLayout.Name = "spacingLayout";
            this.spacingLayout.RowCount = 4;
            this.spacingLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.spacingLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.spacingLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.spacingLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.spacingLayout.Size = new System.Drawing.Size(462, 172);
            this.spacingLayout.TabIndex = 0;
            //
            // lblSpacingArea
            //
            this.lblSpacingArea.AutoSize = true;
            this.lblSpacingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSpacingArea.Location = new System.Drawing.Point(3, 0);
            this.lblSpacingArea.Name = "lblSpacingArea";
            this.lblSpacingArea.Size = new System.Drawing.Size(201, 30);
            this.lblSpacingArea.TabIndex = 0;
            this.lblSpacingArea.Text = "Rebar area value";
            this.lblSpacingArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtSpacingArea
            //
            this.txtSpacingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSpacingArea.Location = new System.Drawing.Point(210, 3);
            this.txtSpacingArea.Name = "txtSpacingArea";
            this.txtSpacingArea.Size = new System.Drawing.Size(249, 29);
            this.txtSpacingArea.TabIndex = 1;
            this.txtSpacingArea.Text = "350";
            //
            // cmbSpacingAreaUnit
            //
            this.cmbSpacingAreaUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbSpacingAreaUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpacingAreaUnit.FormattingEnabled = true;
            this.cmbSpacingAreaUnit.Items.AddRange(new object[] {
            "mm²/m",
            "mm²/mm"});
            this.cmbSpacingAreaUnit.Location = new System.Drawing.Point(210, 33);
            this.cmbSpacingAreaUnit.Name = "cmbSpacingAreaUnit";
            this.cmbSpacingAreaUnit.Size = new System.Drawing.Size(249, 29);
            this.cmbSpacingAreaUnit.TabIndex = 2;
            //
            // lblSpacingDiameter
            //
            this.lblSpacingDiameter.AutoSize = true;
            this.lblSpacingDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSpacingDiameter.Location = new System.Drawing.Point(3, 60);
            this.lblSpacingDiameter.Name = "lblSpacingDiameter";
            this.lblSpacingDiameter.Size = new System.Drawing.Size(201, 30);
            this.lblSpacingDiameter.TabIndex = 3;
            this.lblSpacingDiameter.Text = "Bar diameter (mm)";
            this.lblSpacingDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtSpacingDiameter
            //
            this.txtSpacingDiameter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSpacingDiameter.Location = new System.Drawing.Point(210, 63);
            this.txtSpacingDiameter.Name = "txtSpacingDiameter";
            this.txtSpacingDiameter.Size = new System.Drawing.Size(249, 29);
            this.txtSpacingDiameter.TabIndex = 4;
            this.txtSpacingDiameter.Text = "16";
            //
            // lblSpacingResult
            //
            this.lblSpacingResult.AutoSize = true;
            this.spacingLayout.SetColumnSpan(this.lblSpacingResult, 2);
            this.lblSpacingResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSpacingResult.Font = new System.Drawing.Font("Segoe UI", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpacingResult.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblSpacingResult.Location = new System.Drawing.Point(3, 90);
            this.lblSpacingResult.Name = "lblSpacingResult";
            this.lblSpacingResult.Size = new System.Drawing.Size(456, 82);
            this.lblSpacingResult.TabIndex = 6;
            this.lblSpacingResult.Text = "Spacing will appear here";
            this.lblSpacingResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupAreaPerMeter
            //
            this.groupAreaPerMeter.Controls.Add(this.areaPerMeterLayout);
            this.groupAreaPerMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupAreaPerMeter.Location = new System.Drawing.Point(3, 415);
            this.groupAreaPerMeter.Name = "groupAreaPerMeter";
            this.groupAreaPerMeter.Size = new System.Drawing.Size(467, 200);
            this.groupAreaPerMeter.TabIndex = 4;
            this.groupAreaPerMeter.TabStop = false;
            this.groupAreaPerMeter.Text = "Rebar area (per meter)";
            //
            // areaPerMeterLayout
            //
            this.areaPerMeterLayout.ColumnCount = 2;
            this.areaPerMeterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.areaPerMeterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.areaPerMeterLayout.Controls.Add(this.lblAreaSingle, 0, 0);
            this.areaPerMeterLayout.Controls.Add(this.txtAreaSingle, 1, 0);
            this.areaPerMeterLayout.Controls.Add(this.lblAreaSpacing, 0, 1);
            this.areaPerMeterLayout.Controls.Add(this.txtAreaSpacing, 1, 1);
            this.areaPerMeterLayout.Controls.Add(this.lblAreaPerMeterResult, 0, 2);
            this.areaPerMeterLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaPerMeterLayout.Location = new System.Drawing.Point(3, 25);
            this.areaPerMeterLayout.Name = "areaPerMeterLayout";
            this.areaPerMeterLayout.RowCount = 3;
            this.areaPerMeterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.areaPerMeterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.areaPerMeterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.areaPerMeterLayout.Size = new System.Drawing.Size(461, 172);
            this.areaPerMeterLayout.TabIndex = 0;
            //
            // lblAreaSingle
            //
            this.lblAreaSingle.AutoSize = true;
            this.lblAreaSingle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAreaSingle.Location = new System.Drawing.Point(3, 0);
            this.lblAreaSingle.Name = "lblAreaSingle";
            this.lblAreaSingle.Size = new System.Drawing.Size(201, 30);
            this.lblAreaSingle.TabIndex = 0;
            this.lblAreaSingle.Text = "Rebar area (mm²)";
            this.lblAreaSingle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtAreaSingle
            //
            this.txtAreaSingle.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAreaSingle.Location = new System.Drawing.Point(210, 3);
            this.txtAreaSingle.Name = "txtAreaSingle";
            this.txtAreaSingle.Size = new System.Drawing.Size(248, 29);
            this.txtAreaSingle.TabIndex = 1;
            this.txtAreaSingle.Text = "350";
            //
            // lblAreaSpacing
            //
            this.lblAreaSpacing.AutoSize = true;
            this.lblAreaSpacing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAreaSpacing.Location = new System.Drawing.Point(3, 30);
            this.lblAreaSpacing.Name = "lblAreaSpacing";
            this.lblAreaSpacing.Size = new System.Drawing.Size(201, 30);
            this.lblAreaSpacing.TabIndex = 2;
            this.lblAreaSpacing.Text = "Spacing (m)";
            this.lblAreaSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtAreaSpacing
            //
            this.txtAreaSpacing.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAreaSpacing.Location = new System.Drawing.Point(210, 33);
            this.txtAreaSpacing.Name = "txtAreaSpacing";
            this.txtAreaSpacing.Size = new System.Drawing.Size(248, 29);
            this.txtAreaSpacing.TabIndex = 3;
            this.txtAreaSpacing.Text = "0.2";
            //
            // lblAreaPerMeterResult
            //
            this.lblAreaPerMeterResult.AutoSize = true;
            this.areaPerMeterLayout.SetColumnSpan(this.lblAreaPerMeterResult, 2);
            this.lblAreaPerMeterResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAreaPerMeterResult.Font = new System.Drawing.Font("Segoe UI", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAreaPerMeterResult.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblAreaPerMeterResult.Location = new System.Drawing.Point(3, 60);
            this.lblAreaPerMeterResult.Name = "lblAreaPerMeterResult";
            this.lblAreaPerMeterResult.Size = new System.Drawing.Size(455, 112);
            this.lblAreaPerMeterResult.TabIndex = 5;
            this.lblAreaPerMeterResult.Text = "Rebar area per meter will appear here";
            this.lblAreaPerMeterResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupAreaFromQuantity
            //
            this.groupAreaFromQuantity.Controls.Add(this.areaFromQuantityLayout);
            this.groupAreaFromQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupAreaFromQuantity.Location = new System.Drawing.Point(476, 415);
            this.groupAreaFromQuantity.Name = "groupAreaFromQuantity";
            this.groupAreaFromQuantity.Size = new System.Drawing.Size(468, 200);
            this.groupAreaFromQuantity.TabIndex = 5;
            this.groupAreaFromQuantity.TabStop = false;
            this.groupAreaFromQuantity.Text = "Rebar area (from quantity)";
            //
            // areaFromQuantityLayout
            //
            this.areaFromQuantityLayout.ColumnCount = 2;
            this.areaFromQuantityLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.areaFromQuantityLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.areaFromQuantityLayout.Controls.Add(this.lblAreaDiameter, 0, 0);
            this.areaFromQuantityLayout.Controls.Add(this.txtAreaDiameter, 1, 0);
            this.areaFromQuantityLayout.Controls.Add(this.lblAreaQuantity, 0, 1);
            this.areaFromQuantityLayout.Controls.Add(this.txtAreaQuantity, 1, 1);
            this.areaFromQuantityLayout.Controls.Add(this.lblAreaFromQuantityResult, 0, 2);
            this.areaFromQuantityLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaFromQuantityLayout.Location = new System.Drawing.Point(3, 25);
            this.areaFromQuantityLayout.Name = "areaFromQuantityLayout";
            this.areaFromQuantityLayout.RowCount = 3;
            this.areaFromQuantityLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.areaFromQuantityLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.areaFromQuantityLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.areaFromQuantityLayout.Size = new System.Drawing.Size(462, 172);
            this.areaFromQuantityLayout.TabIndex = 0;
            //
            // lblAreaDiameter
            //
            this.lblAreaDiameter.AutoSize = true;
            this.lblAreaDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAreaDiameter.Location = new System.Drawing.Point(3, 0);
            this.lblAreaDiameter.Name = "lblAreaDiameter";
            this.lblAreaDiameter.Size = new System.Drawing.Size(201, 30);
            this.lblAreaDiameter.TabIndex = 0;
            this.lblAreaDiameter.Text = "Bar diameter (mm)";
            this.lblAreaDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtAreaDiameter
            //
            this.txtAreaDiameter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAreaDiameter.Location = new System.Drawing.Point(210, 3);
            this.txtAreaDiameter.Name = "txtAreaDiameter";
            this.txtAreaDiameter.Size = new System.Drawing.Size(249, 29);
            this.txtAreaDiameter.TabIndex = 1;
            this.txtAreaDiameter.Text = "16";
            //
            // lblAreaQuantity
            //
            this.lblAreaQuantity.AutoSize = true;
            this.lblAreaQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAreaQuantity.Location = new System.Drawing.Point(3, 30);
            this.lblAreaQuantity.Name = "lblAreaQuantity";
            this.lblAreaQuantity.Size = new System.Drawing.Size(201, 30);
            this.lblAreaQuantity.TabIndex = 2;
            this.lblAreaQuantity.Text = "Quantity (pcs)";
            this.lblAreaQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtAreaQuantity
            //
            this.txtAreaQuantity.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAreaQuantity.Location = new System.Drawing.Point(210, 33);
            this.txtAreaQuantity.Name = "txtAreaQuantity";
            this.txtAreaQuantity.Size = new System.Drawing.Size(249, 29);
            this.txtAreaQuantity.TabIndex = 3;
            this.txtAreaQuantity.Text = "2";
            //
            // lblAreaFromQuantityResult
            //
            this.lblAreaFromQuantityResult.AutoSize = true;
            this.areaFromQuantityLayout.SetColumnSpan(this.lblAreaFromQuantityResult, 2);
            this.lblAreaFromQuantityResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAreaFromQuantityResult.Font = new System.Drawing.Font("Segoe UI", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAreaFromQuantityResult.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblAreaFromQuantityResult.Location = new System.Drawing.Point(3, 60);
            this.lblAreaFromQuantityResult.Name = "lblAreaFromQuantityResult";
            this.lblAreaFromQuantityResult.Size = new System.Drawing.Size(456, 112);
            this.lblAreaFromQuantityResult.TabIndex = 5;
            this.lblAreaFromQuantityResult.Text = "Rebar area will appear here";
            this.lblAreaFromQuantityResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupUnitWeight
            //
            this.groupUnitWeight.Controls.Add(this.unitWeightLayout);
            this.groupUnitWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupUnitWeight.Location = new System.Drawing.Point(3, 621);
            this.groupUnitWeight.Name = "groupUnitWeight";
            this.groupUnitWeight.Size = new System.Drawing.Size(467, 200);
            this.groupUnitWeight.TabIndex = 6;
            this.groupUnitWeight.TabStop = false;
            this.groupUnitWeight.Text = "Rebar unit weight";
            //
            // unitWeightLayout
            //
            this.unitWeightLayout.ColumnCount = 2;
            this.unitWeightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.unitWeightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.unitWeightLayout.Controls.Add(this.lblUnitWeightDiameter, 0, 0);
            this.unitWeightLayout.Controls.Add(this.txtUnitWeightDiameter, 1, 0);
            this.unitWeightLayout.Controls.Add(this.lblUnitWeightResult, 0, 2);
            this.unitWeightLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unitWeightLayout.Location = new System.Drawing.Point(3, 25);
            this.unitWeightLayout.Name = "unitWeightLayout";
            this.unitWeightLayout.RowCount = 3;
            this.unitWeightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.unitWeightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.unitWeightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.unitWeightLayout.Size = new System.Drawing.Size(461, 172);
            this.unitWeightLayout.TabIndex = 0;
            //
            // lblUnitWeightDiameter
            //
            this.lblUnitWeightDiameter.AutoSize = true;
            this.lblUnitWeightDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUnitWeightDiameter.Location = new System.Drawing.Point(3, 0);
            this.lblUnitWeightDiameter.Name = "lblUnitWeightDiameter";
            this.lblUnitWeightDiameter.Size = new System.Drawing.Size(201, 30);
            this.lblUnitWeightDiameter.TabIndex = 0;
            this.lblUnitWeightDiameter.Text = "Bar diameter (mm)";
            this.lblUnitWeightDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtUnitWeightDiameter
            //
            this.txtUnitWeightDiameter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtUnitWeightDiameter.Location = new System.Drawing.Point(210, 3);
            this.txtUnitWeightDiameter.Name = "txtUnitWeightDiameter";
            this.txtUnitWeightDiameter.Size = new System.Drawing.Size(248, 29);
            this.txtUnitWeightDiameter.TabIndex = 1;
            this.txtUnitWeightDiameter.Text = "16";
            //
            // lblUnitWeightResult
            //
            this.lblUnitWeightResult.AutoSize = true;
            this.unitWeightLayout.SetColumnSpan(this.lblUnitWeightResult, 2);
            this.lblUnitWeightResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUnitWeightResult.Font = new System.Drawing.Font("Segoe UI", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitWeightResult.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblUnitWeightResult.Location = new System.Drawing.Point(3, 30);
            this.lblUnitWeightResult.Name = "lblUnitWeightResult";
            this.lblUnitWeightResult.Size = new System.Drawing.Size(455, 30);
            this.lblUnitWeightResult.TabIndex = 3;
            this.lblUnitWeightResult.Text = "Unit weight will appear here";
            this.lblUnitWeightResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupCombineShear
            //
            this.groupCombineShear.Controls.Add(this.combineLayout);
            this.groupCombineShear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupCombineShear.Location = new System.Drawing.Point(476, 621);
            this.groupCombineShear.Name = "groupCombineShear";
            this.groupCombineShear.Size = new System.Drawing.Size(468, 200);
            this.groupCombineShear.TabIndex = 7;
            this.groupCombineShear.TabStop = false;
            this.groupCombineShear.Text = "Combine shear rebar";
            //
            // combineLayout
            //
            this.combineLayout.ColumnCount = 4;
            this.combineLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.combineLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.combineLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.combineLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.combineLayout.Controls.Add(this.lblMainSpacing, 0, 0);
            this.combineLayout.Controls.Add(this.txtMainSpacing, 1, 0);
            this.combineLayout.Controls.Add(this.lblMainDiameter, 0, 1);
            this.combineLayout.Controls.Add(this.txtMainDiameter, 1, 1);
            this.combineLayout.Controls.Add(this.lblMainLegs, 0, 2);
            this.combineLayout.Controls.Add(this.txtMainLegs, 1, 2);
            this.combineLayout.Controls.Add(this.lblAddSpacing, 2, 0);
            this.combineLayout.Controls.Add(this.txtAddSpacing, 3, 0);
            this.combineLayout.Controls.Add(this.lblAddDiameter, 2, 1);
            this.combineLayout.Controls.Add(this.txtAddDiameter, 3, 1);
            this.combineLayout.Controls.Add(this.lblAddLegs, 2, 2);
            this.combineLayout.Controls.Add(this.txtAddLegs, 3, 2);
            this.combineLayout.Controls.Add(this.lblTargetDiameter, 0, 3);
            this.combineLayout.Controls.Add(this.txtTargetDiameter, 1, 3);
            this.combineLayout.Controls.Add(this.lblTargetSpacing, 2, 3);
            this.combineLayout.Controls.Add(this.txtTargetSpacing, 3, 3);
            this.combineLayout.Controls.Add(this.lblCombineResult, 0, 4);
            this.combineLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.combineLayout.Location = new System.Drawing.Point(3, 25);
            this.combineLayout.Name = "combineLayout";
            this.combineLayout.RowCount = 5;
            this.combineLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.combineLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.combineLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.combineLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.combineLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.combineLayout.Size = new System.Drawing.Size(462, 172);
            this.combineLayout.TabIndex = 0;
            //
            // lblMainSpacing
            //
            this.lblMainSpacing.AutoSize = true;
            this.lblMainSpacing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMainSpacing.Location = new System.Drawing.Point(3, 0);
            this.lblMainSpacing.Name = "lblMainSpacing";
            this.lblMainSpacing.Size = new System.Drawing.Size(109, 30);
            this.lblMainSpacing.TabIndex = 0;
            this.lblMainSpacing.Text = "Main spacing (mm)";
            this.lblMainSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtMainSpacing
            //
            this.txtMainSpacing.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtMainSpacing.Location = new System.Drawing.Point(118, 3);
            this.txtMainSpacing.Name = "txtMainSpacing";
            this.txtMainSpacing.Size = new System.Drawing.Size(109, 29);
            this.txtMainSpacing.TabIndex = 1;
            this.txtMainSpacing.Text = "150";
            //
            // lblMainDiameter
            //
            this.lblMainDiameter.AutoSize = true;
            this.lblMainDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMainDiameter.Location = new System.Drawing.Point(3, 30);
            this.lblMainDiameter.Name = "lblMainDiameter";
            this.lblMainDiameter.Size = new System.Drawing.Size(109, 30);
            this.lblMainDiameter.TabIndex = 2;
            this.lblMainDiameter.Text = "Main diameter (mm)";
            this.lblMainDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtMainDiameter
            //
            this.txtMainDiameter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtMainDiameter.Location = new System.Drawing.Point(118, 33);
            this.txtMainDiameter.Name = "txtMainDiameter";
            this.txtMainDiameter.Size = new System.Drawing.Size(109, 29);
            this.txtMainDiameter.TabIndex = 3;
            this.txtMainDiameter.Text = "12";
            //
            // lblMainLegs
            //
            this.lblMainLegs.AutoSize = true;
            this.lblMainLegs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMainLegs.Location = new System.Drawing.Point(3, 60);
            this.lblMainLegs.Name = "lblMainLegs";
            this.lblMainLegs.Size = new System.Drawing.Size(109, 30);
            this.lblMainLegs.TabIndex = 4;
            this.lblMainLegs.Text = "Main legs";
            this.lblMainLegs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtMainLegs
            //
            this.txtMainLegs.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtMainLegs.Location = new System.Drawing.Point(118, 63);
            this.txtMainLegs.Name = "txtMainLegs";
            this.txtMainLegs.Size = new System.Drawing.Size(109, 29);
            this.txtMainLegs.TabIndex = 5;
            this.txtMainLegs.Text = "2";
            //
            // lblAddSpacing
            //
            this.lblAddSpacing.AutoSize = true;
            this.lblAddSpacing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddSpacing.Location = new System.Drawing.Point(233, 0);
            this.lblAddSpacing.Name = "lblAddSpacing";
            this.lblAddSpacing.Size = new System.Drawing.Size(109, 30);
            this.lblAddSpacing.TabIndex = 6;
            this.lblAddSpacing.Text = "Additional spacing (mm)";
            this.lblAddSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtAddSpacing
            //
            this.txtAddSpacing.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAddSpacing.Location = new System.Drawing.Point(348, 3);
            this.txtAddSpacing.Name = "txtAddSpacing";
            this.txtAddSpacing.Size = new System.Drawing.Size(111, 29);
            this.txtAddSpacing.TabIndex = 7;
            this.txtAddSpacing.Text = "300";
            //
            // lblAddDiameter
            //
            this.lblAddDiameter.AutoSize = true;
            this.lblAddDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddDiameter.Location = new System.Drawing.Point(233, 30);
            this.lblAddDiameter.Name = "lblAddDiameter";
            this.lblAddDiameter.Size = new System.Drawing.Size(109, 30);
            this.lblAddDiameter.TabIndex = 8;
            this.lblAddDiameter.Text = "Additional diameter (mm)";
            this.lblAddDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtAddDiameter
            //
            this.txtAddDiameter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAddDiameter.Location = new System.Drawing.Point(348, 33);
            this.txtAddDiameter.Name = "txtAddDiameter";
            this.txtAddDiameter.Size = new System.Drawing.Size(111, 29);
            this.txtAddDiameter.TabIndex = 9;
            this.txtAddDiameter.Text = "10";
            //
            // lblAddLegs
            //
            this.lblAddLegs.AutoSize = true;
            this.lblAddLegs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddLegs.Location = new System.Drawing.Point(233, 60);
            this.lblAddLegs.Name = "lblAddLegs";
            this.lblAddLegs.Size = new System.Drawing.Size(109, 30);
            this.lblAddLegs.TabIndex = 10;
            this.lblAddLegs.Text = "Additional legs";
            this.lblAddLegs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtAddLegs
            //
            this.txtAddLegs.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAddLegs.Location = new System.Drawing.Point(348, 63);
            this.txtAddLegs.Name = "txtAddLegs";
            this.txtAddLegs.Size = new System.Drawing.Size(111, 29);
            this.txtAddLegs.TabIndex = 11;
            this.txtAddLegs.Text = "1";
            //
            // lblTargetDiameter
            //
            this.lblTargetDiameter.AutoSize = true;
            this.lblTargetDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTargetDiameter.Location = new System.Drawing.Point(3, 90);
            this.lblTargetDiameter.Name = "lblTargetDiameter";
            this.lblTargetDiameter.Size = new System.Drawing.Size(109, 30);
            this.lblTargetDiameter.TabIndex = 12;
            this.lblTargetDiameter.Text = "Target diameter (mm)";
            this.lblTargetDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtTargetDiameter
            //
            this.txtTargetDiameter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTargetDiameter.Location = new System.Drawing.Point(118, 93);
            this.txtTargetDiameter.Name = "txtTargetDiameter";
            this.txtTargetDiameter.Size = new System.Drawing.Size(109, 29);
            this.txtTargetDiameter.TabIndex = 13;
            this.txtTargetDiameter.Text = "12";
            //
            // lblTargetSpacing
            //
            this.lblTargetSpacing.AutoSize = true;
            this.lblTargetSpacing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTargetSpacing.Location = new System.Drawing.Point(233, 90);
            this.lblTargetSpacing.Name = "lblTargetSpacing";
            this.lblTargetSpacing.Size = new System.Drawing.Size(109, 30);
            this.lblTargetSpacing.TabIndex = 14;
            this.lblTargetSpacing.Text = "Target spacing (mm)";
            this.lblTargetSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtTargetSpacing
            //
            this.txtTargetSpacing.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTargetSpacing.Location = new System.Drawing.Point(348, 93);
            this.txtTargetSpacing.Name = "txtTargetSpacing";
            this.txtTargetSpacing.Size = new System.Drawing.Size(111, 29);
            this.txtTargetSpacing.TabIndex = 15;
            this.txtTargetSpacing.Text = "150";
            //
            // lblCombineResult
            //
            this.combineLayout.SetColumnSpan(this.lblCombineResult, 4);
            this.lblCombineResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCombineResult.Font = new System.Drawing.Font("Segoe UI", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCombineResult.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblCombineResult.Location = new System.Drawing.Point(3, 120);
            this.lblCombineResult.Name = "lblCombineResult";
            this.lblCombineResult.Size = new System.Drawing.Size(456, 52);
            this.lblCombineResult.TabIndex = 13;
            this.lblCombineResult.Text = "Equivalent stirrup will appear here";
            this.lblCombineResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // panelHeader
            //
            this.panelHeader.Controls.Add(this.headerLayout);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(10, 10);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(964, 32);
            this.panelHeader.TabIndex = 0;
            //
            // headerLayout
            //
            this.headerLayout.ColumnCount = 2;
            this.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerLayout.Controls.Add(this.lblCalculatorGroup, 0, 0);
            this.headerLayout.Controls.Add(this.cmbCalculatorGroup, 1, 0);
            this.headerLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerLayout.Location = new System.Drawing.Point(0, 0);
            this.headerLayout.Name = "headerLayout";
            this.headerLayout.RowCount = 1;
            this.headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerLayout.Size = new System.Drawing.Size(964, 32);
            this.headerLayout.TabIndex = 0;
            //
            // lblCalculatorGroup
            //
            this.lblCalculatorGroup.AutoSize = true;
            this.lblCalculatorGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalculatorGroup.Location = new System.Drawing.Point(3, 0);
            this.lblCalculatorGroup.Name = "lblCalculatorGroup";
            this.lblCalculatorGroup.Size = new System.Drawing.Size(74, 32);
            this.lblCalculatorGroup.TabIndex = 0;
            this.lblCalculatorGroup.Text = "Section:";
            this.lblCalculatorGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // cmbCalculatorGroup
            //
            this.cmbCalculatorGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbCalculatorGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCalculatorGroup.FormattingEnabled = true;
            this.cmbCalculatorGroup.Location = new System.Drawing.Point(83, 3);
            this.cmbCalculatorGroup.Name = "cmbCalculatorGroup";
            this.cmbCalculatorGroup.Size = new System.Drawing.Size(878, 29);
            this.cmbCalculatorGroup.TabIndex = 1;
            //
            // ReinforcementCalculatorForm
            //
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 611);
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ReinforcementCalculatorForm";
            this.Text = "Reinforcement Calculator";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelContainer.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.tableLayout.ResumeLayout(false);
            this.groupFlexure.ResumeLayout(false);
            this.flexureLayout.ResumeLayout(false);
            this.flexureLayout.PerformLayout();
            this.groupQuantity.ResumeLayout(false);
            this.quantityLayout.ResumeLayout(false);
            this.quantityLayout.PerformLayout();
            this.groupShear.ResumeLayout(false);
            this.shearLayout.ResumeLayout(false);
            this.shearLayout.PerformLayout();
            this.groupSpacing.ResumeLayout(false);
            this.spacingLayout.ResumeLayout(false);
            this.spacingLayout.PerformLayout();
            this.groupAreaPerMeter.ResumeLayout(false);
            this.areaPerMeterLayout.ResumeLayout(false);
            this.areaPerMeterLayout.PerformLayout();
            this.groupAreaFromQuantity.ResumeLayout(false);
            this.areaFromQuantityLayout.ResumeLayout(false);
            this.areaFromQuantityLayout.PerformLayout();
            this.groupUnitWeight.ResumeLayout(false);
            this.unitWeightLayout.ResumeLayout(false);
            this.unitWeightLayout.PerformLayout();
            this.groupCombineShear.ResumeLayout(false);
            this.combineLayout.ResumeLayout(false);
            this.combineLayout.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.headerLayout.ResumeLayout(false);
            this.headerLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
