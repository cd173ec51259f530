/*
 * Windows form that loads a beam cross-section from either a Concise text file or a DWG file,
 * previews it, and writes it out in the other format. The radio buttons set the mode flag, which
 * picks both the reader LoadFile calls and the writer the action button runs, and switching mode
 * discards any loaded section. A successful load stores the section in _section, enables the
 * action button and repaints the preview panel. The panel's Paint handler rotates and offsets each
 * polygon instance, fits their combined bounds into the panel and draws concrete beneath rebar.
 * Load and save errors are caught and reported in a message box and the status label.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors;

namespace ConciseSectionToDwg
{
    /// <summary>
    /// Main form: bidirectional converter between Concise .txt and .dwg formats
    /// </summary>
    public class Form1 : XtraForm
    {
        /// <summary>
        /// Section held since the last successful LoadFile; null when nothing is loaded, after a
        /// mode switch or after a failed load, and both btnAction_Click and the preview painter
        /// check for that.
        /// </summary>
        private ConciseSection _section;
        /// <summary>
        /// Path from the browse dialog, set before the load is attempted, so it still holds the
        /// path when parsing fails.
        /// </summary>
        private string _inputFilePath;
        /// <summary>
        /// True for text-to-DWG, false for DWG-to-text; starts true to match rbTxtToDwg being
        /// checked in InitializeComponent, and is re-read from that radio button on every change.
        /// </summary>
        private bool _isTxtToDwgMode = true;
        /// <summary>
        /// Container released in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls created and laid out in InitializeComponent; both radio buttons share one
        /// CheckedChanged handler.
        /// </summary>
        private RadioButton rbTxtToDwg;
        private RadioButton rbDwgToTxt;
        private LabelControl lblInputFile;
        private TextEdit txtInputFile;
        private SimpleButton btnBrowseInput;
        private SimpleButton btnAction;
        private Panel panelPreview;
        private LabelControl lblStatus;
        private LabelControl lblSectionInfo;
        private GroupControl groupControlInput;
        private GroupControl groupControlPreview;

        /// <summary>
        /// UpdateModeUI writes to controls, so InitializeComponent must create them first.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            UpdateModeUI();
        }

        /// <summary>
        /// Both radio buttons raise CheckedChanged when the choice flips, one turning off and one
        /// on, so this runs twice per switch; every step only resets state, so the second run gives
        /// the same result.
        /// </summary>
        private void rbMode_CheckedChanged(object sender, EventArgs e)
        {
            _isTxtToDwgMode = rbTxtToDwg.Checked;
            // The loaded section came from the old mode's reader, so it is dropped and the action
            // button disabled until a file is loaded in the new mode.
            _section = null;
            _inputFilePath = null;
            txtInputFile.Text = "";
            lblSectionInfo.Text = "";
            btnAction.Enabled = false;
            lblStatus.Text = "Ready";
            // The repaint now shows the empty-state hint because _section is null.
            panelPreview.Invalidate();
            UpdateModeUI();
        }

        /// <summary>
        /// Only the label and button captions differ between modes; both branches make the same
        /// controls visible.
        /// </summary>
        private void UpdateModeUI()
        {
            if (_isTxtToDwgMode)
            {
                lblInputFile.Text = "Concise Section File:";
                btnAction.Text = "Export to DWG";
                lblInputFile.Visible = true;
                txtInputFile.Visible = true;
                btnBrowseInput.Visible = true;
                btnAction.Visible = true;
                lblSectionInfo.Visible = true;
            }
            else
            {
                lblInputFile.Text = "DWG File:";
                btnAction.Text = "Convert to TXT";
                lblInputFile.Visible = true;
                txtInputFile.Visible = true;
                btnBrowseInput.Visible = true;
                btnAction.Visible = true;
                lblSectionInfo.Visible = true;
            }
        }

        private void btnBrowseInput_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (_isTxtToDwgMode)
                {
                    dlg.Title = "Select Concise Beam Section File";
                    dlg.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
                }
                else
                {
                    dlg.Title = "Select DWG File";
                    dlg.Filter = "DWG Files (*.dwg)|*.dwg|All Files (*.*)|*.*";
                }
                // FilterIndex is 1-based, so this selects the .txt or .dwg filter rather than All
                // Files.
                dlg.FilterIndex = 1;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _inputFilePath = dlg.FileName;
                    txtInputFile.Text = _inputFilePath;
                    // Loading starts as soon as a file is chosen; cancelling the dialog leaves the
                    // previous file and section untouched.
                    LoadFile(_inputFilePath);
                }
            }
        }

        /// <summary>
        /// Reads the file with the current mode's reader and shows its summary. Any exception from
        /// the reader or from reading the section's properties lands in the catch, which clears the
        /// section so the form never keeps a half-loaded one.
        /// </summary>
        private void LoadFile(string filePath)
        {
            try
            {
                if (_isTxtToDwgMode)
                {
                    _section = ConciseSectionParser.Parse(filePath);
                }
                else
                {
                    _section = DwgToTxtConverter.ReadDwg(filePath);
                }

                // Area uses N0, so it is rounded with group separators and no decimals; for
                // example 125000.6 shows as 125,001 in a culture with comma separators, followed
                // by the unit label and a superscript two.
                lblSectionInfo.Text = string.Format(
                    "Section: {0}  |  Polygons: {1}  |  Units: {2}  |  Area: {3:N0} {4}²",
                    _section.SectionName,
                    _section.PolygonCount,
                    _section.UnitLabel,
                    _section.Area,
                    _section.UnitLabel);

                btnAction.Enabled = true;
                lblStatus.Text = string.Format("Loaded: {0}", Path.GetFileName(filePath));
                panelPreview.Invalidate();
            }
            catch (Exception ex)
            {
                // This also discards any section loaded earlier, so after a failed load there is
                // nothing to export.
                _section = null;
                btnAction.Enabled = false;
                lblSectionInfo.Text = "";
                lblStatus.Text = "Error loading file.";
                MessageBox.Show(
                    string.Format("Failed to load file:\n{0}", ex.Message),
                    "Load Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                panelPreview.Invalidate();
            }
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            // Guards against a click with no loaded section; the button is otherwise kept disabled
            // in that state.
            if (_section == null) return;

            if (_isTxtToDwgMode)
            {
                ExportToDwg();
            }
            else
            {
                ConvertToTxt();
            }
        }

        /// <summary>
        /// Asks for a target path and hands the loaded section to DwgExporter. Cancelling the
        /// dialog does nothing, and an export error only updates the status and shows a message, so
        /// the loaded section stays available for another try.
        /// </summary>
        private void ExportToDwg()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "Export Section as DWG";
                dlg.Filter = "DWG Files (*.dwg)|*.dwg";
                // The suggested file name is the section name plus the extension.
                dlg.FileName = _section.SectionName + ".dwg";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        DwgExporter.Export(_section, dlg.FileName);
                        lblStatus.Text = string.Format("Exported: {0}", Path.GetFileName(dlg.FileName));
                        MessageBox.Show(
                            string.Format("Section exported successfully to:\n{0}\n\n" +
                                "This DWG file can be opened directly in AutoCAD, BricsCAD, or any CAD application.",
                                dlg.FileName),
                            "Export Complete",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        lblStatus.Text = "Export failed.";
                        MessageBox.Show(
                            string.Format("Failed to export DWG:\n{0}", ex.Message),
                            "Export Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as ExportToDwg in the other direction: the section read from the DWG is
        /// written as text by DwgToTxtConverter.WriteTxt.
        /// </summary>
        private void ConvertToTxt()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "Save as Concise Section TXT";
                dlg.Filter = "Text Files (*.txt)|*.txt";
                dlg.FileName = _section.SectionName + ".txt";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        DwgToTxtConverter.WriteTxt(_section, dlg.FileName);
                        lblStatus.Text = string.Format("Converted: {0}", Path.GetFileName(dlg.FileName));
                        MessageBox.Show(
                            string.Format("DWG converted successfully to:\n{0}", dlg.FileName),
                            "Conversion Complete",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        lblStatus.Text = "Conversion failed.";
                        MessageBox.Show(
                            string.Format("Failed to write TXT file:\n{0}", ex.Message),
                            "Write Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Paints in two passes. The first finds the world-space bounding box of every rotated and
        /// offset polygon instance. The second maps each instance into the panel with one uniform
        /// scale, so the whole section fits, centred, inside a 30-pixel margin.
        /// </summary>
        private void panelPreview_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Color.White);

            // With no section or no polygons there are no bounds to fit, so only a centred hint is
            // drawn.
            if (_section == null || _section.Polygons.Count == 0)
            {
                using (Font f = new Font("Tahoma", 10, FontStyle.Italic))
                using (SolidBrush brush = new SolidBrush(Color.Gray))
                {
                    string hint = "Load a Concise section .txt file to preview";
                    SizeF sz = g.MeasureString(hint, f);
                    g.DrawString(hint, f, brush,
                        (panelPreview.Width - sz.Width) / 2,
                        (panelPreview.Height - sz.Height) / 2);
                }
                return;
            }

            // Compute bounding box of all transformed polygons
            float minX = float.MaxValue, minY = float.MaxValue;
            // Bounds start at the opposite extremes so the first transformed node replaces all
            // four.
            float maxXVal = float.MinValue, maxY = float.MinValue;

            foreach (PolygonForm poly in _section.Polygons)
            {
                foreach (PolygonInstance inst in poly.Instances)
                {
                    // Rotation is stored in degrees; 90 becomes pi/2, giving cos 0 and sin 1, so a
                    // node at (10, 0) moves to (0, 10) before the offset.
                    double rotRad = inst.Rotation * Math.PI / 180.0;
                    double cosR = Math.Cos(rotRad);
                    double sinR = Math.Sin(rotRad);
                    foreach (PointF node in poly.Nodes)
                    {
                        // The bounds use the rotated node coordinates plus the instance offset,
                        // so they are in the same world frame that TransformPoints maps from.
                        float wx = (float)(node.X * cosR - node.Y * sinR + inst.X);
                        float wy = (float)(node.X * sinR + node.Y * cosR + inst.Y);
                        if (wx < minX) minX = wx;
                        if (wy < minY) minY = wy;
                        if (wx > maxXVal) maxXVal = wx;
                        if (wy > maxY) maxY = wy;
                    }
                }
            }

            float spanX = maxXVal - minX;
            float spanY = maxY - minY;
            // A zero span, as when every node lies on one horizontal or vertical line, would
            // divide by zero in the scale, so painting stops after the white clear.
            if (spanX <= 0 || spanY <= 0) return;

            float margin = 30;
            float availW = panelPreview.Width - 2 * margin;
            float availH = panelPreview.Height - 2 * margin;
            // Worked case: a 712 by 396 panel leaves 652 by 336 inside the margin; a section 400
            // wide and 800 tall gets scale min(1.63, 0.42) = 0.42, so it is drawn 168 by 336, with
            // offsetX = 30 + (652 - 168) / 2 = 272 and offsetY = 30.
            float scale = Math.Min(availW / spanX, availH / spanY);
            float offsetX = margin + (availW - spanX * scale) / 2;
            float offsetY = margin + (availH - spanY * scale) / 2;

            // Draw concrete polygons first (type 0)
            using (Pen concretePen = new Pen(Color.FromArgb(50, 50, 50), 2.0f))
            using (Pen rebarPen = new Pen(Color.FromArgb(0, 128, 0), 1.5f))
            using (SolidBrush concreteFill = new SolidBrush(Color.FromArgb(230, 230, 240)))
            using (SolidBrush rebarFill = new SolidBrush(Color.White))
            {
                // Concrete
                foreach (PolygonForm poly in _section.Polygons)
                {
                    // Type 0 gets its own pass before type 1, so rebar is painted over the
                    // concrete fill; polygons of any other type are not drawn.
                    if (poly.PolygonType != 0) continue;
                    foreach (PolygonInstance inst in poly.Instances)
                    {
                        PointF[] pts = TransformPoints(
                            poly.Nodes, inst, minX, maxY, scale, offsetX, offsetY);
                        // An instance with fewer than three nodes encloses no area and is skipped.
                        if (pts.Length < 3) continue;
                        g.FillPolygon(concreteFill, pts);
                        g.DrawPolygon(concretePen, pts);
                    }
                }

                // Rebar
                foreach (PolygonForm poly in _section.Polygons)
                {
                    // Rebar is filled white over the concrete, so each bar shows as a white shape
                    // with a green outline.
                    if (poly.PolygonType != 1) continue;
                    foreach (PolygonInstance inst in poly.Instances)
                    {
                        PointF[] pts = TransformPoints(
                            poly.Nodes, inst, minX, maxY, scale, offsetX, offsetY);
                        if (pts.Length < 3) continue;
                        g.FillPolygon(rebarFill, pts);
                        g.DrawPolygon(rebarPen, pts);
                    }
                }
            }

            // Draw section name label
            using (Font nameFont = new Font("Tahoma", 9, FontStyle.Bold))
            using (SolidBrush textBrush = new SolidBrush(Color.FromArgb(60, 60, 60)))
            {
                string sectionLabel = _section.SectionName;
                SizeF lblSize = g.MeasureString(sectionLabel, nameFont);
                // The name sits in the bottom margin, 5 pixels below the drawing area, centred
                // horizontally.
                g.DrawString(sectionLabel, nameFont, textBrush,
                    (panelPreview.Width - lblSize.Width) / 2,
                    panelPreview.Height - margin + 5);
            }
        }

        /// <summary>
        /// Applies the same rotation and offset as the bounds pass in panelPreview_Paint, so the
        /// points land inside the fitted area; minX, maxY, scale and the offsets must all come from
        /// that pass.
        /// </summary>
        private PointF[] TransformPoints(
            System.Collections.Generic.List<PointF> nodes, PolygonInstance inst,
            float minX, float maxY, float scale, float offsetX, float offsetY)
        {
            double rotRad = inst.Rotation * Math.PI / 180.0;
            double cosR = Math.Cos(rotRad);
            double sinR = Math.Sin(rotRad);

            PointF[] result = new PointF[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
            {
                // Apply rotation then offset
                double rx = nodes[i].X * cosR - nodes[i].Y * sinR;
                double ry = nodes[i].X * sinR + nodes[i].Y * cosR;
                // Screen y grows downward, so the flip measures from maxY: a point at wy = maxY
                // lands at offsetY, the top of the fitted area, and one at minY lands spanY *
                // scale pixels lower.
                double wx = rx + inst.X;
                double wy = ry + inst.Y;

                // Flip Y for screen coordinates
                result[i] = new PointF(
                    (float)((wx - minX) * scale + offsetX),
                    (float)((maxY - wy) * scale + offsetY));
            }
            return result;
        }

        /// <summary>
        /// Releases the container when disposing, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. rbTxtToDwg is checked before its CheckedChanged
        /// handler is attached, so no reset runs during construction. The fill-docked preview group
        /// is added to the form first, so the bottom status label and top input group claim their
        /// edges before it takes the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbTxtToDwg = new System.Windows.Forms.RadioButton();
            this.rbDwgToTxt = new System.Windows.Forms.RadioButton();
            this.lblInputFile = new DevExpress.XtraEditors.LabelControl();
            this.txtInputFile = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowseInput = new DevExpress.XtraEditors.SimpleButton();
            this.btnAction = new DevExpress.XtraEditors.SimpleButton();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.lblSectionInfo = new DevExpress.XtraEditors.LabelControl();
            this.groupControlInput = new DevExpress.XtraEditors.GroupControl();
            this.groupControlPreview = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtInputFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInput)).BeginInit();
            this.groupControlInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPreview)).BeginInit();
            this.groupControlPreview.SuspendLayout();
            this.SuspendLayout();
            //
            // rbTxtToDwg
            //
            this.rbTxtToDwg.AutoSize = true;
            this.rbTxtToDwg.Checked = true;
            this.rbTxtToDwg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.rbTxtToDwg.Location = new System.Drawing.Point(14, 30);
            this.rbTxtToDwg.Name = "rbTxtToDwg";
            this.rbTxtToDwg.Size = new System.Drawing.Size(96, 18);
            this.rbTxtToDwg.TabIndex = 0;
            this.rbTxtToDwg.TabStop = true;
            this.rbTxtToDwg.Text = "TXT → DWG";
            this.rbTxtToDwg.CheckedChanged += new System.EventHandler(this.rbMode_CheckedChanged);
            //
            // rbDwgToTxt
            //
            this.rbDwgToTxt.AutoSize = true;
            this.rbDwgToTxt.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.rbDwgToTxt.Location = new System.Drawing.Point(180, 30);
            this.rbDwgToTxt.Name = "rbDwgToTxt";
            this.rbDwgToTxt.Size = new System.Drawing.Size(96, 18);
            this.rbDwgToTxt.TabIndex = 1;
            this.rbDwgToTxt.Text = "DWG → TXT";
            this.rbDwgToTxt.CheckedChanged += new System.EventHandler(this.rbMode_CheckedChanged);
            //
            // lblInputFile
            //
            this.lblInputFile.Location = new System.Drawing.Point(14, 60);
            this.lblInputFile.Name = "lblInputFile";
            this.lblInputFile.Size = new System.Drawing.Size(98, 13);
            this.lblInputFile.TabIndex = 2;
            this.lblInputFile.Text = "Concise Section File:";
            //
            // txtInputFile
            //
            this.txtInputFile.Location = new System.Drawing.Point(127, 57);
            this.txtInputFile.Name = "txtInputFile";
            this.txtInputFile.Properties.ReadOnly = true;
            this.txtInputFile.Size = new System.Drawing.Size(490, 20);
            this.txtInputFile.TabIndex = 3;
            //
            // btnBrowseInput
            //
            this.btnBrowseInput.Location = new System.Drawing.Point(623, 55);
            this.btnBrowseInput.Name = "btnBrowseInput";
            this.btnBrowseInput.Size = new System.Drawing.Size(80, 23);
            this.btnBrowseInput.TabIndex = 4;
            this.btnBrowseInput.Text = "Browse...";
            this.btnBrowseInput.Click += new System.EventHandler(this.btnBrowseInput_Click);
            //
            // btnAction
            //
            this.btnAction.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnAction.Appearance.Options.UseFont = true;
            this.btnAction.Enabled = false;
            this.btnAction.Location = new System.Drawing.Point(14, 88);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(160, 28);
            this.btnAction.TabIndex = 5;
            this.btnAction.Text = "Export to DWG";
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            //
            // panelPreview
            //
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPreview.BackColor = System.Drawing.Color.White;
            this.panelPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreview.Location = new System.Drawing.Point(4, 25);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(712, 396);
            this.panelPreview.TabIndex = 6;
            this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
            //
            // lblStatus
            //
            this.lblStatus.Appearance.Options.UseFont = true;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblStatus.Location = new System.Drawing.Point(0, 555);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.lblStatus.Size = new System.Drawing.Size(47, 21);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.Text = "Ready";
            //
            // lblSectionInfo
            //
            this.lblSectionInfo.Appearance.Options.UseFont = true;
            this.lblSectionInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSectionInfo.Location = new System.Drawing.Point(190, 93);
            this.lblSectionInfo.Name = "lblSectionInfo";
            this.lblSectionInfo.Size = new System.Drawing.Size(513, 0);
            this.lblSectionInfo.TabIndex = 8;
            //
            // groupControlInput
            //
            this.groupControlInput.Controls.Add(this.rbTxtToDwg);
            this.groupControlInput.Controls.Add(this.rbDwgToTxt);
            this.groupControlInput.Controls.Add(this.lblInputFile);
            this.groupControlInput.Controls.Add(this.txtInputFile);
            this.groupControlInput.Controls.Add(this.btnBrowseInput);
            this.groupControlInput.Controls.Add(this.btnAction);
            this.groupControlInput.Controls.Add(this.lblSectionInfo);
            this.groupControlInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControlInput.Location = new System.Drawing.Point(0, 0);
            this.groupControlInput.Name = "groupControlInput";
            this.groupControlInput.Size = new System.Drawing.Size(720, 130);
            this.groupControlInput.TabIndex = 9;
            this.groupControlInput.Text = "Conversion Mode";
            //
            // groupControlPreview
            //
            this.groupControlPreview.Controls.Add(this.panelPreview);
            this.groupControlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlPreview.Location = new System.Drawing.Point(0, 130);
            this.groupControlPreview.Name = "groupControlPreview";
            this.groupControlPreview.Padding = new System.Windows.Forms.Padding(2);
            this.groupControlPreview.Size = new System.Drawing.Size(720, 425);
            this.groupControlPreview.TabIndex = 10;
            this.groupControlPreview.Text = "Section Preview";
            //
            // Form1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 576);
            this.Controls.Add(this.groupControlPreview);
            this.Controls.Add(this.groupControlInput);
            this.Controls.Add(this.lblStatus);
            this.MinimumSize = new System.Drawing.Size(600, 480);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Concise Beam Section DWG Converter";
            ((System.ComponentModel.ISupportInitialize)(this.txtInputFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInput)).EndInit();
            this.groupControlInput.ResumeLayout(false);
            this.groupControlInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPreview)).EndInit();
            this.groupControlPreview.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
