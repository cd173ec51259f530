#pragma warning disable CS8618

namespace corbeldesigner
{
    partial class Form1
    {
        #region Colors
        private static readonly System.Drawing.Color AccentBlue  = System.Drawing.Color.FromArgb(37, 99, 235);
        private static readonly System.Drawing.Color LightBlue    = System.Drawing.Color.FromArgb(59, 130, 246);
        private static readonly System.Drawing.Color SuccessGreen = System.Drawing.Color.FromArgb(22, 163, 74);
        private static readonly System.Drawing.Color DangerRed    = System.Drawing.Color.FromArgb(220, 38, 38);
        private static readonly System.Drawing.Color NeutralGray  = System.Drawing.Color.FromArgb(107, 114, 128);
        private static readonly System.Drawing.Color TextDark     = System.Drawing.Color.FromArgb(55, 65, 81);
        private static readonly System.Drawing.Color CardWhite    = System.Drawing.Color.White;
        private static readonly System.Drawing.Color SurfaceBg    = System.Drawing.Color.FromArgb(243, 244, 246);
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxGeometry;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.TextBox txtProjection;
        private System.Windows.Forms.TextBox txtDepth;
        private System.Windows.Forms.TextBox txtBearingLength;
        private System.Windows.Forms.TextBox txtCover;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBoxMaterials;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtBarSizeAh;
        private System.Windows.Forms.TextBox txtBarSizeAn;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFy;
        private System.Windows.Forms.TextBox txtFc;
        private System.Windows.Forms.GroupBox groupBoxLoads;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtNuc;
        private System.Windows.Forms.TextBox txtVu;
        private System.Windows.Forms.GroupBox groupBoxResults;
        private System.Windows.Forms.TextBox txtResults;
        private System.Windows.Forms.Button btnDetailedReport;
        private System.Windows.Forms.GroupBox groupBox3DView;
        private DoubleBufferedPanel panel3D;
        private System.Windows.Forms.TrackBar trackBarTransparency;
        private System.Windows.Forms.Label lblTransparency;
        private System.Windows.Forms.GroupBox groupBoxDrawings;
        private DoubleBufferedPanel panelPlan;
        private DoubleBufferedPanel panelFrontElevation;
        private DoubleBufferedPanel panelSideElevation;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusRight;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.ToolTip toolTip1;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusRight = new System.Windows.Forms.ToolStripStatusLabel();
            btnReset = new System.Windows.Forms.Button();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            groupBoxGeometry = new System.Windows.Forms.GroupBox();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            txtCover = new System.Windows.Forms.TextBox();
            txtBearingLength = new System.Windows.Forms.TextBox();
            txtDepth = new System.Windows.Forms.TextBox();
            txtProjection = new System.Windows.Forms.TextBox();
            txtWidth = new System.Windows.Forms.TextBox();
            groupBoxMaterials = new System.Windows.Forms.GroupBox();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            txtBarSizeAn = new System.Windows.Forms.TextBox();
            txtBarSizeAh = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            txtFy = new System.Windows.Forms.TextBox();
            txtFc = new System.Windows.Forms.TextBox();
            groupBoxLoads = new System.Windows.Forms.GroupBox();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            txtNuc = new System.Windows.Forms.TextBox();
            txtVu = new System.Windows.Forms.TextBox();
            groupBoxResults = new System.Windows.Forms.GroupBox();
            txtResults = new System.Windows.Forms.TextBox();
            btnDetailedReport = new System.Windows.Forms.Button();
            groupBox3DView = new System.Windows.Forms.GroupBox();
            panel3D = new DoubleBufferedPanel();
            trackBarTransparency = new System.Windows.Forms.TrackBar();
            lblTransparency = new System.Windows.Forms.Label();
            groupBoxDrawings = new System.Windows.Forms.GroupBox();
            panelPlan = new DoubleBufferedPanel();
            panelFrontElevation = new DoubleBufferedPanel();
            panelSideElevation = new DoubleBufferedPanel();
            ((System.ComponentModel.ISupportInitialize)trackBarTransparency).BeginInit();
            statusStrip1.SuspendLayout();
            groupBoxGeometry.SuspendLayout();
            groupBoxMaterials.SuspendLayout();
            groupBoxLoads.SuspendLayout();
            groupBoxResults.SuspendLayout();
            groupBox3DView.SuspendLayout();
            groupBoxDrawings.SuspendLayout();
            SuspendLayout();

            // ── Geometry GroupBox ──
            groupBoxGeometry.Controls.Add(label5);
            groupBoxGeometry.Controls.Add(label4);
            groupBoxGeometry.Controls.Add(label3);
            groupBoxGeometry.Controls.Add(label2);
            groupBoxGeometry.Controls.Add(label1);
            groupBoxGeometry.Controls.Add(txtCover);
            groupBoxGeometry.Controls.Add(txtBearingLength);
            groupBoxGeometry.Controls.Add(txtDepth);
            groupBoxGeometry.Controls.Add(txtProjection);
            groupBoxGeometry.Controls.Add(txtWidth);
            groupBoxGeometry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            groupBoxGeometry.Location = new System.Drawing.Point(10, 10);
            groupBoxGeometry.Name = "groupBoxGeometry";
            groupBoxGeometry.Size = new System.Drawing.Size(240, 173);
            groupBoxGeometry.TabIndex = 0;
            groupBoxGeometry.TabStop = false;
            groupBoxGeometry.Text = "Geometry (mm)";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(13, 125);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(84, 13);
            label5.TabIndex = 9;
            label5.Text = "Cover to Center:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(13, 100);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(82, 13);
            label4.TabIndex = 8;
            label4.Text = "Bearing Length:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(13, 75);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(54, 13);
            label3.TabIndex = 7;
            label3.Text = "Depth (h):";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(13, 49);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(72, 13);
            label2.TabIndex = 6;
            label2.Text = "Projection (a):";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(13, 24);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 13);
            label1.TabIndex = 5;
            label1.Text = "Width (b):";
            // 
            // txtCover
            // 
            txtCover.Location = new System.Drawing.Point(129, 122);
            txtCover.Name = "txtCover";
            txtCover.Size = new System.Drawing.Size(103, 20);
            txtCover.TabIndex = 4;
            // 
            // txtBearingLength
            // 
            txtBearingLength.Location = new System.Drawing.Point(129, 97);
            txtBearingLength.Name = "txtBearingLength";
            txtBearingLength.Size = new System.Drawing.Size(103, 20);
            txtBearingLength.TabIndex = 3;
            // 
            // txtDepth
            // 
            txtDepth.Location = new System.Drawing.Point(129, 72);
            txtDepth.Name = "txtDepth";
            txtDepth.Size = new System.Drawing.Size(103, 20);
            txtDepth.TabIndex = 2;
            // 
            // txtProjection
            // 
            txtProjection.Location = new System.Drawing.Point(129, 47);
            txtProjection.Name = "txtProjection";
            txtProjection.Size = new System.Drawing.Size(103, 20);
            txtProjection.TabIndex = 1;
            // 
            // txtWidth
            // 
            txtWidth.Location = new System.Drawing.Point(129, 22);
            txtWidth.Name = "txtWidth";
            txtWidth.Size = new System.Drawing.Size(103, 20);
            txtWidth.TabIndex = 0;

            // ── Materials GroupBox ──
            groupBoxMaterials.Controls.Add(label11);
            groupBoxMaterials.Controls.Add(label10);
            groupBoxMaterials.Controls.Add(txtBarSizeAh);
            groupBoxMaterials.Controls.Add(txtBarSizeAn);
            groupBoxMaterials.Controls.Add(label7);
            groupBoxMaterials.Controls.Add(label6);
            groupBoxMaterials.Controls.Add(txtFy);
            groupBoxMaterials.Controls.Add(txtFc);
            groupBoxMaterials.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            groupBoxMaterials.Location = new System.Drawing.Point(255, 10);
            groupBoxMaterials.Name = "groupBoxMaterials";
            groupBoxMaterials.Size = new System.Drawing.Size(240, 173);
            groupBoxMaterials.TabIndex = 1;
            groupBoxMaterials.TabStop = false;
            groupBoxMaterials.Text = "Material Properties";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(13, 125);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(110, 13);
            label11.TabIndex = 7;
            label11.Text = "Horizontal Ties (mm):";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(13, 100);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(118, 13);
            label10.TabIndex = 6;
            label10.Text = "Primary Tension (mm):";
            // 
            // txtBarSizeAh
            // 
            txtBarSizeAh.Location = new System.Drawing.Point(145, 122);
            txtBarSizeAh.Name = "txtBarSizeAh";
            txtBarSizeAh.Size = new System.Drawing.Size(87, 20);
            txtBarSizeAh.TabIndex = 5;
            // 
            // txtBarSizeAn
            // 
            txtBarSizeAn.Location = new System.Drawing.Point(145, 97);
            txtBarSizeAn.Name = "txtBarSizeAn";
            txtBarSizeAn.Size = new System.Drawing.Size(87, 20);
            txtBarSizeAn.TabIndex = 4;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(13, 49);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(96, 13);
            label7.TabIndex = 3;
            label7.Text = "fy (Reinforcement):";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(13, 24);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(73, 13);
            label6.TabIndex = 2;
            label6.Text = "f'c (Concrete):";
            // 
            // txtFy
            // 
            txtFy.Location = new System.Drawing.Point(129, 47);
            txtFy.Name = "txtFy";
            txtFy.Size = new System.Drawing.Size(103, 20);
            txtFy.TabIndex = 1;
            // 
            // txtFc
            // 
            txtFc.Location = new System.Drawing.Point(129, 22);
            txtFc.Name = "txtFc";
            txtFc.Size = new System.Drawing.Size(103, 20);
            txtFc.TabIndex = 0;

            // ── Loads GroupBox ──
            groupBoxLoads.Controls.Add(label9);
            groupBoxLoads.Controls.Add(label8);
            groupBoxLoads.Controls.Add(txtNuc);
            groupBoxLoads.Controls.Add(txtVu);
            groupBoxLoads.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            groupBoxLoads.Location = new System.Drawing.Point(10, 189);
            groupBoxLoads.Name = "groupBoxLoads";
            groupBoxLoads.Size = new System.Drawing.Size(240, 81);
            groupBoxLoads.TabIndex = 2;
            groupBoxLoads.TabStop = false;
            groupBoxLoads.Text = "Loads (kN)";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(13, 49);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(86, 13);
            label9.TabIndex = 3;
            label9.Text = "Nuc (Horizontal):";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(13, 24);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(67, 13);
            label8.TabIndex = 2;
            label8.Text = "Vu (Vertical):";
            // 
            // txtNuc
            // 
            txtNuc.Location = new System.Drawing.Point(129, 47);
            txtNuc.Name = "txtNuc";
            txtNuc.Size = new System.Drawing.Size(103, 20);
            txtNuc.TabIndex = 1;
            // 
            // txtVu
            // 
            txtVu.Location = new System.Drawing.Point(129, 22);
            txtVu.Name = "txtVu";
            txtVu.Size = new System.Drawing.Size(103, 20);
            txtVu.TabIndex = 0;

            // ── Results GroupBox ──
            groupBoxResults.Controls.Add(btnReset);
            groupBoxResults.Controls.Add(btnDetailedReport);
            groupBoxResults.Controls.Add(txtResults);
            groupBoxResults.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            groupBoxResults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            groupBoxResults.Location = new System.Drawing.Point(10, 276);
            groupBoxResults.Name = "groupBoxResults";
            groupBoxResults.Size = new System.Drawing.Size(485, 436);
            groupBoxResults.TabIndex = 5;
            groupBoxResults.TabStop = false;
            groupBoxResults.Text = "Design Results (ACI 318-25)";
            // 
            // txtResults
            // 
            txtResults.Font = new System.Drawing.Font("Consolas", 9F);
            txtResults.Location = new System.Drawing.Point(5, 19);
            txtResults.Multiline = true;
            txtResults.Name = "txtResults";
            txtResults.ReadOnly = true;
            txtResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtResults.Size = new System.Drawing.Size(472, 380);
            txtResults.TabIndex = 0;
            txtResults.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // btnDetailedReport
            // 
            btnDetailedReport.Location = new System.Drawing.Point(5, 405);
            btnDetailedReport.Name = "btnDetailedReport";
            btnDetailedReport.Size = new System.Drawing.Size(190, 23);
            btnDetailedReport.TabIndex = 1;
            btnDetailedReport.Text = "Detailed Calculation Report";
            btnDetailedReport.UseVisualStyleBackColor = true;
            btnDetailedReport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnDetailedReport.Click += btnDetailedReport_Click;
            // 
            // btnReset
            // 
            btnReset.Location = new System.Drawing.Point(205, 405);
            btnReset.Name = "btnReset";
            btnReset.Size = new System.Drawing.Size(100, 23);
            btnReset.TabIndex = 2;
            btnReset.Text = "Reset";
            btnReset.UseVisualStyleBackColor = true;
            btnReset.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnReset.Click += btnReset_Click;

            // ── StatusStrip ──
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel1, toolStripStatusRight });
            statusStrip1.Location = new System.Drawing.Point(0, 700);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(879, 22);
            statusStrip1.TabIndex = 8;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new System.Drawing.Size(39, 17);
            toolStripStatusLabel1.Text = "Ready";
            // 
            // toolStripStatusRight
            // 
            toolStripStatusRight.Name = "toolStripStatusRight";
            toolStripStatusRight.Size = new System.Drawing.Size(825, 17);
            toolStripStatusRight.Spring = true;
            toolStripStatusRight.Text = "F5: Calculate | Ctrl+R: Reset | Ctrl+P: Report";
            toolStripStatusRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // ── 3D View GroupBox ──
            groupBox3DView.Controls.Add(lblTransparency);
            groupBox3DView.Controls.Add(trackBarTransparency);
            groupBox3DView.Controls.Add(panel3D);
            groupBox3DView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox3DView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            groupBox3DView.Location = new System.Drawing.Point(501, 10);
            groupBox3DView.Name = "groupBox3DView";
            groupBox3DView.Size = new System.Drawing.Size(366, 702);
            groupBox3DView.TabIndex = 6;
            groupBox3DView.TabStop = false;
            groupBox3DView.Text = "3D Model Visualization";
            // 
            // panelFrontElevation
            // 
            panelFrontElevation.BackColor = System.Drawing.Color.White;
            panelFrontElevation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            panelFrontElevation.Location = new System.Drawing.Point(291, 19);
            panelFrontElevation.Name = "panelFrontElevation";
            panelFrontElevation.Size = new System.Drawing.Size(280, 175);
            panelFrontElevation.TabIndex = 1;
            panelFrontElevation.Paint += new System.Windows.Forms.PaintEventHandler(panelFrontElevation_Paint);
            // 
            // panelSideElevation
            // 
            panelSideElevation.BackColor = System.Drawing.Color.White;
            panelSideElevation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            panelSideElevation.Location = new System.Drawing.Point(577, 19);
            panelSideElevation.Name = "panelSideElevation";
            panelSideElevation.Size = new System.Drawing.Size(275, 175);
            panelSideElevation.TabIndex = 2;
            panelSideElevation.Paint += new System.Windows.Forms.PaintEventHandler(panelSideElevation_Paint);
            // 
            // panelPlan
            // 
            panelPlan.BackColor = System.Drawing.Color.White;
            panelPlan.BorderStyle = System.Windows.Forms.BorderStyle.None;
            panelPlan.Location = new System.Drawing.Point(5, 19);
            panelPlan.Name = "panelPlan";
            panelPlan.Size = new System.Drawing.Size(280, 175);
            panelPlan.TabIndex = 0;
            panelPlan.Paint += new System.Windows.Forms.PaintEventHandler(panelPlan_Paint);
            // 
            // panel3D
            // 
            panel3D.BackColor = System.Drawing.Color.White;
            panel3D.BorderStyle = System.Windows.Forms.BorderStyle.None;
            panel3D.Location = new System.Drawing.Point(5, 19);
            panel3D.Name = "panel3D";
            panel3D.Size = new System.Drawing.Size(355, 642);
            panel3D.TabIndex = 0;
            panel3D.TabStop = true;
            panel3D.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel3D.Paint += new System.Windows.Forms.PaintEventHandler(panel3D_Paint);
            // 
            // trackBarTransparency
            // 
            trackBarTransparency.Location = new System.Drawing.Point(5, 667);
            trackBarTransparency.Maximum = 255;
            trackBarTransparency.Name = "trackBarTransparency";
            trackBarTransparency.Size = new System.Drawing.Size(220, 30);
            trackBarTransparency.TabIndex = 1;
            trackBarTransparency.TickFrequency = 25;
            trackBarTransparency.Value = 50;
            trackBarTransparency.Minimum = 50;
            trackBarTransparency.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            trackBarTransparency.ValueChanged += new System.EventHandler(trackBarTransparency_ValueChanged);
            // 
            // lblTransparency
            // 
            lblTransparency.AutoSize = true;
            lblTransparency.Location = new System.Drawing.Point(232, 672);
            lblTransparency.Name = "lblTransparency";
            lblTransparency.Size = new System.Drawing.Size(49, 13);
            lblTransparency.TabIndex = 2;
            lblTransparency.Text = "Opacity: 50";
            lblTransparency.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;

            // ── Drawings GroupBox ──
            groupBoxDrawings.Controls.Add(panelSideElevation);
            groupBoxDrawings.Controls.Add(panelFrontElevation);
            groupBoxDrawings.Controls.Add(panelPlan);
            groupBoxDrawings.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBoxDrawings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            groupBoxDrawings.Location = new System.Drawing.Point(10, 603);
            groupBoxDrawings.Name = "groupBoxDrawings";
            groupBoxDrawings.Size = new System.Drawing.Size(857, 200);
            groupBoxDrawings.TabIndex = 7;
            groupBoxDrawings.TabStop = false;
            groupBoxDrawings.Text = "Plan and Elevations";
            groupBoxDrawings.Visible = false;
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(879, 722);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            Controls.Add(statusStrip1);
            Controls.Add(groupBoxDrawings);
            Controls.Add(groupBox3DView);
            Controls.Add(groupBoxResults);
            Controls.Add(groupBoxLoads);
            Controls.Add(groupBoxMaterials);
            Controls.Add(groupBoxGeometry);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            MaximizeBox = true;
            MinimumSize = new System.Drawing.Size(895, 761);
            Name = "Form1";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Column Corbel Designer - ACI 318-25";
            Load += new System.EventHandler(Form1_Load);
            groupBoxGeometry.ResumeLayout(false);
            groupBoxGeometry.PerformLayout();
            groupBoxMaterials.ResumeLayout(false);
            groupBoxMaterials.PerformLayout();
            groupBoxLoads.ResumeLayout(false);
            groupBoxLoads.PerformLayout();
            groupBoxResults.ResumeLayout(false);
            groupBoxResults.PerformLayout();
            groupBox3DView.ResumeLayout(false);
            groupBox3DView.PerformLayout();
            groupBoxDrawings.ResumeLayout(false);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)trackBarTransparency).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
