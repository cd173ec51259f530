using System.Drawing;
using System.Windows.Forms;

namespace torteZa
{
    partial class SlabDesign
    {
        private void InitializeComponent()
        {
            this.tableLayoutMain     = new TableLayoutPanel();
            this.panelInputs         = new Panel();
            this.panelButtons        = new FlowLayoutPanel();
            this.btnCalculate        = new Button();
            this.btnExportPDF        = new Button();
            this.btnReset            = new Button();
            this.groupBoxColumn      = new GroupBox();
            this.txtColC2            = new TextBox();
            this.lblColC2            = new Label();
            this.txtColC1            = new TextBox();
            this.lblColC1            = new Label();
            this.groupBoxReinforcement = new GroupBox();
            this.cboDistBarSize      = new ComboBox();
            this.lblDistBarSize      = new Label();
            this.cboMainBarSize      = new ComboBox();
            this.lblMainBarSize      = new Label();
            this.groupBoxLoading     = new GroupBox();
            this.txtLiveLoad         = new TextBox();
            this.lblLiveLoad         = new Label();
            this.txtDeadLoad         = new TextBox();
            this.lblDeadLoad         = new Label();
            this.groupBoxSupport     = new GroupBox();
            this.chkDropPanel        = new CheckBox();
            this.cboPanelType        = new ComboBox();
            this.lblPanelType        = new Label();
            this.cboSupportCondition = new ComboBox();
            this.lblSupportCondition = new Label();
            this.groupBoxMaterials   = new GroupBox();
            this.txtFy               = new TextBox();
            this.lblFy               = new Label();
            this.txtFc               = new TextBox();
            this.lblFc               = new Label();
            this.groupBoxGeometry    = new GroupBox();
            this.txtCover            = new TextBox();
            this.lblCover            = new Label();
            this.txtSpanL2           = new TextBox();
            this.lblSpanL2           = new Label();
            this.txtSpanL1           = new TextBox();
            this.lblSpanL1           = new Label();
            this.txtThickness        = new TextBox();
            this.lblThickness        = new Label();
            this.groupBoxSlabType    = new GroupBox();
            this.rdoTwoWay           = new RadioButton();
            this.rdoOneWay           = new RadioButton();
            this.panelVisualization  = new TableLayoutPanel();
            this.groupBoxCrossSection = new GroupBox();
            this.pnlCrossSection     = new Panel();
            this.groupBoxMomentDiagram = new GroupBox();
            this.pnlMomentDiagram    = new Panel();
            this.groupBoxResults     = new GroupBox();
            this.txtResults          = new RichTextBox();
            this.statusStrip1        = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusRight  = new ToolStripStatusLabel();
            this.tableLayoutMain.SuspendLayout();
            this.panelInputs.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.groupBoxColumn.SuspendLayout();
            this.groupBoxReinforcement.SuspendLayout();
            this.groupBoxLoading.SuspendLayout();
            this.groupBoxSupport.SuspendLayout();
            this.groupBoxMaterials.SuspendLayout();
            this.groupBoxGeometry.SuspendLayout();
            this.groupBoxSlabType.SuspendLayout();
            this.panelVisualization.SuspendLayout();
            this.groupBoxCrossSection.SuspendLayout();
            this.groupBoxMomentDiagram.SuspendLayout();
            this.groupBoxResults.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();

            // tableLayoutMain
            this.tableLayoutMain.ColumnCount = 2;
            this.tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 390F));
            this.tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutMain.Controls.Add(this.panelInputs, 0, 0);
            this.tableLayoutMain.Controls.Add(this.panelVisualization, 1, 0);
            this.tableLayoutMain.Controls.Add(this.groupBoxResults, 0, 1);
            this.tableLayoutMain.Dock = DockStyle.Fill;
            this.tableLayoutMain.Location = new Point(0, 0);
            this.tableLayoutMain.Name = "tableLayoutMain";
            this.tableLayoutMain.RowCount = 2;
            this.tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 220F));
            this.tableLayoutMain.Size = new Size(1100, 678);
            this.tableLayoutMain.SetColumnSpan(this.groupBoxResults, 2);
            this.tableLayoutMain.TabIndex = 0;

            // panelInputs
            this.panelInputs.AutoScroll = true;
            this.panelInputs.Controls.Add(this.panelButtons);
            this.panelInputs.Controls.Add(this.groupBoxColumn);
            this.panelInputs.Controls.Add(this.groupBoxReinforcement);
            this.panelInputs.Controls.Add(this.groupBoxLoading);
            this.panelInputs.Controls.Add(this.groupBoxSupport);
            this.panelInputs.Controls.Add(this.groupBoxMaterials);
            this.panelInputs.Controls.Add(this.groupBoxGeometry);
            this.panelInputs.Controls.Add(this.groupBoxSlabType);
            this.panelInputs.Dock = DockStyle.Fill;
            this.panelInputs.Location = new Point(3, 3);
            this.panelInputs.Name = "panelInputs";
            this.panelInputs.Padding = new Padding(4);
            this.panelInputs.Size = new Size(384, 452);
            this.panelInputs.TabIndex = 0;

            // panelButtons
            this.panelButtons.Controls.Add(this.btnCalculate);
            this.panelButtons.Controls.Add(this.btnExportPDF);
            this.panelButtons.Controls.Add(this.btnReset);
            this.panelButtons.Dock = DockStyle.Top;
            this.panelButtons.Location = new Point(4, 620);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new Padding(0, 4, 0, 4);
            this.panelButtons.Size = new Size(359, 42);
            this.panelButtons.TabIndex = 7;

            // btnCalculate
            this.btnCalculate.FlatStyle = FlatStyle.Flat;
            this.btnCalculate.Font = new Font("Segoe UI Semibold", 9F);
            this.btnCalculate.Location = new Point(3, 7);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new Size(100, 28);
            this.btnCalculate.TabIndex = 0;
            this.btnCalculate.Text = "Calculate (F5)";
            this.btnCalculate.UseVisualStyleBackColor = false;

            // btnExportPDF
            this.btnExportPDF.FlatStyle = FlatStyle.Flat;
            this.btnExportPDF.Font = new Font("Segoe UI Semibold", 9F);
            this.btnExportPDF.Location = new Point(109, 7);
            this.btnExportPDF.Name = "btnExportPDF";
            this.btnExportPDF.Size = new Size(110, 28);
            this.btnExportPDF.TabIndex = 1;
            this.btnExportPDF.Text = "Export PDF (Ctrl+S)";
            this.btnExportPDF.UseVisualStyleBackColor = false;

            // btnReset
            this.btnReset.FlatStyle = FlatStyle.Flat;
            this.btnReset.Font = new Font("Segoe UI Semibold", 9F);
            this.btnReset.Location = new Point(225, 7);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(90, 28);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "Reset (Ctrl+R)";
            this.btnReset.UseVisualStyleBackColor = false;

            // groupBoxColumn
            this.groupBoxColumn.Controls.Add(this.txtColC2);
            this.groupBoxColumn.Controls.Add(this.lblColC2);
            this.groupBoxColumn.Controls.Add(this.txtColC1);
            this.groupBoxColumn.Controls.Add(this.lblColC1);
            this.groupBoxColumn.Dock = DockStyle.Top;
            this.groupBoxColumn.Font = new Font("Segoe UI Semibold", 9F);
            this.groupBoxColumn.Location = new Point(4, 534);
            this.groupBoxColumn.Name = "groupBoxColumn";
            this.groupBoxColumn.Padding = new Padding(8, 4, 8, 4);
            this.groupBoxColumn.Size = new Size(359, 86);
            this.groupBoxColumn.TabIndex = 6;
            this.groupBoxColumn.TabStop = false;
            this.groupBoxColumn.Text = "Column Dimensions (Two-Way)";

            // txtColC2
            this.txtColC2.Location = new Point(160, 50);
            this.txtColC2.Name = "txtColC2";
            this.txtColC2.Size = new Size(170, 23);
            this.txtColC2.TabIndex = 3;
            this.txtColC2.Text = "400";

            // lblColC2
            this.lblColC2.AutoSize = true;
            this.lblColC2.Location = new Point(15, 53);
            this.lblColC2.Name = "lblColC2";
            this.lblColC2.Size = new Size(106, 15);
            this.lblColC2.TabIndex = 2;
            this.lblColC2.Text = "Column c2 (mm):";

            // txtColC1
            this.txtColC1.Location = new Point(160, 22);
            this.txtColC1.Name = "txtColC1";
            this.txtColC1.Size = new Size(170, 23);
            this.txtColC1.TabIndex = 1;
            this.txtColC1.Text = "400";

            // lblColC1
            this.lblColC1.AutoSize = true;
            this.lblColC1.Location = new Point(15, 25);
            this.lblColC1.Name = "lblColC1";
            this.lblColC1.Size = new Size(105, 15);
            this.lblColC1.TabIndex = 0;
            this.lblColC1.Text = "Column c1 (mm):";

            // groupBoxReinforcement
            this.groupBoxReinforcement.Controls.Add(this.cboDistBarSize);
            this.groupBoxReinforcement.Controls.Add(this.lblDistBarSize);
            this.groupBoxReinforcement.Controls.Add(this.cboMainBarSize);
            this.groupBoxReinforcement.Controls.Add(this.lblMainBarSize);
            this.groupBoxReinforcement.Dock = DockStyle.Top;
            this.groupBoxReinforcement.Font = new Font("Segoe UI Semibold", 9F);
            this.groupBoxReinforcement.Location = new Point(4, 448);
            this.groupBoxReinforcement.Name = "groupBoxReinforcement";
            this.groupBoxReinforcement.Padding = new Padding(8, 4, 8, 4);
            this.groupBoxReinforcement.Size = new Size(359, 86);
            this.groupBoxReinforcement.TabIndex = 5;
            this.groupBoxReinforcement.TabStop = false;
            this.groupBoxReinforcement.Text = "Reinforcement";

            // cboDistBarSize
            this.cboDistBarSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDistBarSize.Location = new Point(160, 50);
            this.cboDistBarSize.Name = "cboDistBarSize";
            this.cboDistBarSize.Size = new Size(170, 23);
            this.cboDistBarSize.TabIndex = 3;

            // lblDistBarSize
            this.lblDistBarSize.AutoSize = true;
            this.lblDistBarSize.Location = new Point(15, 53);
            this.lblDistBarSize.Name = "lblDistBarSize";
            this.lblDistBarSize.Size = new Size(125, 15);
            this.lblDistBarSize.TabIndex = 2;
            this.lblDistBarSize.Text = "Dist./T&&S Bar (mm):";

            // cboMainBarSize
            this.cboMainBarSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboMainBarSize.Location = new Point(160, 22);
            this.cboMainBarSize.Name = "cboMainBarSize";
            this.cboMainBarSize.Size = new Size(170, 23);
            this.cboMainBarSize.TabIndex = 1;

            // lblMainBarSize
            this.lblMainBarSize.AutoSize = true;
            this.lblMainBarSize.Location = new Point(15, 25);
            this.lblMainBarSize.Name = "lblMainBarSize";
            this.lblMainBarSize.Size = new Size(104, 15);
            this.lblMainBarSize.TabIndex = 0;
            this.lblMainBarSize.Text = "Main Bar (mm):";

            // groupBoxLoading
            this.groupBoxLoading.Controls.Add(this.txtLiveLoad);
            this.groupBoxLoading.Controls.Add(this.lblLiveLoad);
            this.groupBoxLoading.Controls.Add(this.txtDeadLoad);
            this.groupBoxLoading.Controls.Add(this.lblDeadLoad);
            this.groupBoxLoading.Dock = DockStyle.Top;
            this.groupBoxLoading.Font = new Font("Segoe UI Semibold", 9F);
            this.groupBoxLoading.Location = new Point(4, 362);
            this.groupBoxLoading.Name = "groupBoxLoading";
            this.groupBoxLoading.Padding = new Padding(8, 4, 8, 4);
            this.groupBoxLoading.Size = new Size(359, 86);
            this.groupBoxLoading.TabIndex = 4;
            this.groupBoxLoading.TabStop = false;
            this.groupBoxLoading.Text = "Loading (Unfactored)";

            // txtLiveLoad
            this.txtLiveLoad.Location = new Point(160, 50);
            this.txtLiveLoad.Name = "txtLiveLoad";
            this.txtLiveLoad.Size = new Size(170, 23);
            this.txtLiveLoad.TabIndex = 3;
            this.txtLiveLoad.Text = "2.4";

            // lblLiveLoad
            this.lblLiveLoad.AutoSize = true;
            this.lblLiveLoad.Location = new Point(15, 53);
            this.lblLiveLoad.Name = "lblLiveLoad";
            this.lblLiveLoad.Size = new Size(105, 15);
            this.lblLiveLoad.TabIndex = 2;
            this.lblLiveLoad.Text = "Live Load (kPa):";

            // txtDeadLoad
            this.txtDeadLoad.Location = new Point(160, 22);
            this.txtDeadLoad.Name = "txtDeadLoad";
            this.txtDeadLoad.Size = new Size(170, 23);
            this.txtDeadLoad.TabIndex = 1;
            this.txtDeadLoad.Text = "5.0";

            // lblDeadLoad
            this.lblDeadLoad.AutoSize = true;
            this.lblDeadLoad.Location = new Point(15, 25);
            this.lblDeadLoad.Name = "lblDeadLoad";
            this.lblDeadLoad.Size = new Size(112, 15);
            this.lblDeadLoad.TabIndex = 0;
            this.lblDeadLoad.Text = "Dead Load (kPa):";

            // groupBoxSupport
            this.groupBoxSupport.Controls.Add(this.chkDropPanel);
            this.groupBoxSupport.Controls.Add(this.cboPanelType);
            this.groupBoxSupport.Controls.Add(this.lblPanelType);
            this.groupBoxSupport.Controls.Add(this.cboSupportCondition);
            this.groupBoxSupport.Controls.Add(this.lblSupportCondition);
            this.groupBoxSupport.Dock = DockStyle.Top;
            this.groupBoxSupport.Font = new Font("Segoe UI Semibold", 9F);
            this.groupBoxSupport.Location = new Point(4, 276);
            this.groupBoxSupport.Name = "groupBoxSupport";
            this.groupBoxSupport.Padding = new Padding(8, 4, 8, 4);
            this.groupBoxSupport.Size = new Size(359, 86);
            this.groupBoxSupport.TabIndex = 3;
            this.groupBoxSupport.TabStop = false;
            this.groupBoxSupport.Text = "Support / Panel Condition";

            // chkDropPanel
            this.chkDropPanel.AutoSize = true;
            this.chkDropPanel.Location = new Point(160, 53);
            this.chkDropPanel.Name = "chkDropPanel";
            this.chkDropPanel.Size = new Size(90, 19);
            this.chkDropPanel.TabIndex = 4;
            this.chkDropPanel.Text = "Drop Panel";
            this.chkDropPanel.UseVisualStyleBackColor = true;

            // cboPanelType
            this.cboPanelType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPanelType.Location = new Point(160, 22);
            this.cboPanelType.Name = "cboPanelType";
            this.cboPanelType.Size = new Size(170, 23);
            this.cboPanelType.TabIndex = 3;

            // lblPanelType
            this.lblPanelType.AutoSize = true;
            this.lblPanelType.Location = new Point(15, 25);
            this.lblPanelType.Name = "lblPanelType";
            this.lblPanelType.Size = new Size(102, 15);
            this.lblPanelType.TabIndex = 2;
            this.lblPanelType.Text = "Panel Location:";

            // cboSupportCondition
            this.cboSupportCondition.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSupportCondition.Location = new Point(160, 22);
            this.cboSupportCondition.Name = "cboSupportCondition";
            this.cboSupportCondition.Size = new Size(170, 23);
            this.cboSupportCondition.TabIndex = 1;

            // lblSupportCondition
            this.lblSupportCondition.AutoSize = true;
            this.lblSupportCondition.Location = new Point(15, 25);
            this.lblSupportCondition.Name = "lblSupportCondition";
            this.lblSupportCondition.Size = new Size(121, 15);
            this.lblSupportCondition.TabIndex = 0;
            this.lblSupportCondition.Text = "Support Condition:";

            // groupBoxMaterials
            this.groupBoxMaterials.Controls.Add(this.txtFy);
            this.groupBoxMaterials.Controls.Add(this.lblFy);
            this.groupBoxMaterials.Controls.Add(this.txtFc);
            this.groupBoxMaterials.Controls.Add(this.lblFc);
            this.groupBoxMaterials.Dock = DockStyle.Top;
            this.groupBoxMaterials.Font = new Font("Segoe UI Semibold", 9F);
            this.groupBoxMaterials.Location = new Point(4, 190);
            this.groupBoxMaterials.Name = "groupBoxMaterials";
            this.groupBoxMaterials.Padding = new Padding(8, 4, 8, 4);
            this.groupBoxMaterials.Size = new Size(359, 86);
            this.groupBoxMaterials.TabIndex = 2;
            this.groupBoxMaterials.TabStop = false;
            this.groupBoxMaterials.Text = "Materials";

            // txtFy
            this.txtFy.Location = new Point(160, 50);
            this.txtFy.Name = "txtFy";
            this.txtFy.Size = new Size(170, 23);
            this.txtFy.TabIndex = 3;
            this.txtFy.Text = "420";

            // lblFy
            this.lblFy.AutoSize = true;
            this.lblFy.Location = new Point(15, 53);
            this.lblFy.Name = "lblFy";
            this.lblFy.Size = new Size(62, 15);
            this.lblFy.TabIndex = 2;
            this.lblFy.Text = "fy (MPa):";

            // txtFc
            this.txtFc.Location = new Point(160, 22);
            this.txtFc.Name = "txtFc";
            this.txtFc.Size = new Size(170, 23);
            this.txtFc.TabIndex = 1;
            this.txtFc.Text = "28";

            // lblFc
            this.lblFc.AutoSize = true;
            this.lblFc.Location = new Point(15, 25);
            this.lblFc.Name = "lblFc";
            this.lblFc.Size = new Size(66, 15);
            this.lblFc.TabIndex = 0;
            this.lblFc.Text = "f'c (MPa):";

            // groupBoxGeometry
            this.groupBoxGeometry.Controls.Add(this.txtCover);
            this.groupBoxGeometry.Controls.Add(this.lblCover);
            this.groupBoxGeometry.Controls.Add(this.txtSpanL2);
            this.groupBoxGeometry.Controls.Add(this.lblSpanL2);
            this.groupBoxGeometry.Controls.Add(this.txtSpanL1);
            this.groupBoxGeometry.Controls.Add(this.lblSpanL1);
            this.groupBoxGeometry.Controls.Add(this.txtThickness);
            this.groupBoxGeometry.Controls.Add(this.lblThickness);
            this.groupBoxGeometry.Dock = DockStyle.Top;
            this.groupBoxGeometry.Font = new Font("Segoe UI Semibold", 9F);
            this.groupBoxGeometry.Location = new Point(4, 50);
            this.groupBoxGeometry.Name = "groupBoxGeometry";
            this.groupBoxGeometry.Padding = new Padding(8, 4, 8, 4);
            this.groupBoxGeometry.Size = new Size(359, 140);
            this.groupBoxGeometry.TabIndex = 1;
            this.groupBoxGeometry.TabStop = false;
            this.groupBoxGeometry.Text = "Geometry";

            // txtCover
            this.txtCover.Location = new Point(160, 106);
            this.txtCover.Name = "txtCover";
            this.txtCover.Size = new Size(170, 23);
            this.txtCover.TabIndex = 7;
            this.txtCover.Text = "20";

            // lblCover
            this.lblCover.AutoSize = true;
            this.lblCover.Location = new Point(15, 109);
            this.lblCover.Name = "lblCover";
            this.lblCover.Size = new Size(112, 15);
            this.lblCover.TabIndex = 6;
            this.lblCover.Text = "Clear Cover (mm):";

            // txtSpanL2
            this.txtSpanL2.Location = new Point(160, 78);
            this.txtSpanL2.Name = "txtSpanL2";
            this.txtSpanL2.Size = new Size(170, 23);
            this.txtSpanL2.TabIndex = 5;
            this.txtSpanL2.Text = "5000";

            // lblSpanL2
            this.lblSpanL2.AutoSize = true;
            this.lblSpanL2.Location = new Point(15, 81);
            this.lblSpanL2.Name = "lblSpanL2";
            this.lblSpanL2.Size = new Size(102, 15);
            this.lblSpanL2.TabIndex = 4;
            this.lblSpanL2.Text = "Span L2 (mm):";

            // txtSpanL1
            this.txtSpanL1.Location = new Point(160, 50);
            this.txtSpanL1.Name = "txtSpanL1";
            this.txtSpanL1.Size = new Size(170, 23);
            this.txtSpanL1.TabIndex = 3;
            this.txtSpanL1.Text = "5000";

            // lblSpanL1
            this.lblSpanL1.AutoSize = true;
            this.lblSpanL1.Location = new Point(15, 53);
            this.lblSpanL1.Name = "lblSpanL1";
            this.lblSpanL1.Size = new Size(101, 15);
            this.lblSpanL1.TabIndex = 2;
            this.lblSpanL1.Text = "Span L1 (mm):";

            // txtThickness
            this.txtThickness.Location = new Point(160, 22);
            this.txtThickness.Name = "txtThickness";
            this.txtThickness.Size = new Size(170, 23);
            this.txtThickness.TabIndex = 1;
            this.txtThickness.Text = "200";

            // lblThickness
            this.lblThickness.AutoSize = true;
            this.lblThickness.Location = new Point(15, 25);
            this.lblThickness.Name = "lblThickness";
            this.lblThickness.Size = new Size(115, 15);
            this.lblThickness.TabIndex = 0;
            this.lblThickness.Text = "Thickness h (mm):";

            // groupBoxSlabType
            this.groupBoxSlabType.Controls.Add(this.rdoTwoWay);
            this.groupBoxSlabType.Controls.Add(this.rdoOneWay);
            this.groupBoxSlabType.Dock = DockStyle.Top;
            this.groupBoxSlabType.Font = new Font("Segoe UI Semibold", 9F);
            this.groupBoxSlabType.Location = new Point(4, 4);
            this.groupBoxSlabType.Name = "groupBoxSlabType";
            this.groupBoxSlabType.Padding = new Padding(8, 4, 8, 4);
            this.groupBoxSlabType.Size = new Size(359, 46);
            this.groupBoxSlabType.TabIndex = 0;
            this.groupBoxSlabType.TabStop = false;
            this.groupBoxSlabType.Text = "Slab Type";

            // rdoTwoWay
            this.rdoTwoWay.AutoSize = true;
            this.rdoTwoWay.Location = new Point(180, 20);
            this.rdoTwoWay.Name = "rdoTwoWay";
            this.rdoTwoWay.Size = new Size(120, 19);
            this.rdoTwoWay.TabIndex = 1;
            this.rdoTwoWay.Text = "Two-Way Slab";
            this.rdoTwoWay.UseVisualStyleBackColor = true;

            // rdoOneWay
            this.rdoOneWay.AutoSize = true;
            this.rdoOneWay.Checked = true;
            this.rdoOneWay.Location = new Point(15, 20);
            this.rdoOneWay.Name = "rdoOneWay";
            this.rdoOneWay.Size = new Size(118, 19);
            this.rdoOneWay.TabIndex = 0;
            this.rdoOneWay.TabStop = true;
            this.rdoOneWay.Text = "One-Way Slab";
            this.rdoOneWay.UseVisualStyleBackColor = true;

            // panelVisualization
            this.panelVisualization.ColumnCount = 1;
            this.panelVisualization.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.panelVisualization.Controls.Add(this.groupBoxCrossSection, 0, 0);
            this.panelVisualization.Controls.Add(this.groupBoxMomentDiagram, 0, 1);
            this.panelVisualization.Dock = DockStyle.Fill;
            this.panelVisualization.Location = new Point(393, 3);
            this.panelVisualization.Name = "panelVisualization";
            this.panelVisualization.RowCount = 2;
            this.panelVisualization.RowStyles.Add(new RowStyle(SizeType.Percent, 45F));
            this.panelVisualization.RowStyles.Add(new RowStyle(SizeType.Percent, 55F));
            this.panelVisualization.Size = new Size(704, 452);
            this.panelVisualization.TabIndex = 1;

            // groupBoxCrossSection
            this.groupBoxCrossSection.Controls.Add(this.pnlCrossSection);
            this.groupBoxCrossSection.Dock = DockStyle.Fill;
            this.groupBoxCrossSection.Font = new Font("Segoe UI Semibold", 9F);
            this.groupBoxCrossSection.Location = new Point(3, 3);
            this.groupBoxCrossSection.Name = "groupBoxCrossSection";
            this.groupBoxCrossSection.Padding = new Padding(6);
            this.groupBoxCrossSection.Size = new Size(698, 197);
            this.groupBoxCrossSection.TabIndex = 0;
            this.groupBoxCrossSection.TabStop = false;
            this.groupBoxCrossSection.Text = "Cross Section";

            // pnlCrossSection
            this.pnlCrossSection.BackColor = Color.White;
            this.pnlCrossSection.Dock = DockStyle.Fill;
            this.pnlCrossSection.Location = new Point(6, 22);
            this.pnlCrossSection.Name = "pnlCrossSection";
            this.pnlCrossSection.Size = new Size(686, 169);
            this.pnlCrossSection.TabIndex = 0;

            // groupBoxMomentDiagram
            this.groupBoxMomentDiagram.Controls.Add(this.pnlMomentDiagram);
            this.groupBoxMomentDiagram.Dock = DockStyle.Fill;
            this.groupBoxMomentDiagram.Font = new Font("Segoe UI Semibold", 9F);
            this.groupBoxMomentDiagram.Location = new Point(3, 206);
            this.groupBoxMomentDiagram.Name = "groupBoxMomentDiagram";
            this.groupBoxMomentDiagram.Padding = new Padding(6);
            this.groupBoxMomentDiagram.Size = new Size(698, 243);
            this.groupBoxMomentDiagram.TabIndex = 1;
            this.groupBoxMomentDiagram.TabStop = false;
            this.groupBoxMomentDiagram.Text = "Moment Diagram";

            // pnlMomentDiagram
            this.pnlMomentDiagram.BackColor = Color.White;
            this.pnlMomentDiagram.Dock = DockStyle.Fill;
            this.pnlMomentDiagram.Location = new Point(6, 22);
            this.pnlMomentDiagram.Name = "pnlMomentDiagram";
            this.pnlMomentDiagram.Size = new Size(686, 215);
            this.pnlMomentDiagram.TabIndex = 0;

            // groupBoxResults
            this.groupBoxResults.Controls.Add(this.txtResults);
            this.groupBoxResults.Dock = DockStyle.Fill;
            this.groupBoxResults.Font = new Font("Segoe UI Semibold", 9F);
            this.groupBoxResults.Location = new Point(3, 461);
            this.groupBoxResults.Name = "groupBoxResults";
            this.groupBoxResults.Padding = new Padding(6);
            this.groupBoxResults.Size = new Size(1094, 214);
            this.groupBoxResults.TabIndex = 2;
            this.groupBoxResults.TabStop = false;
            this.groupBoxResults.Text = "Design Results";

            // txtResults
            this.txtResults.BackColor = Color.White;
            this.txtResults.Dock = DockStyle.Fill;
            this.txtResults.Font = new Font("Consolas", 8.5F);
            this.txtResults.Location = new Point(6, 22);
            this.txtResults.Name = "txtResults";
            this.txtResults.ReadOnly = true;
            this.txtResults.ScrollBars = RichTextBoxScrollBars.Both;
            this.txtResults.Size = new Size(1082, 186);
            this.txtResults.TabIndex = 0;
            this.txtResults.Text = "";
            this.txtResults.WordWrap = false;

            // statusStrip1
            this.statusStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.toolStripStatusLabel1,
                this.toolStripStatusRight
            });
            this.statusStrip1.Location = new Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1100, 22);
            this.statusStrip1.TabIndex = 1;

            // toolStripStatusLabel1
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(1021, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "Ready";
            this.toolStripStatusLabel1.TextAlign = ContentAlignment.MiddleLeft;

            // toolStripStatusRight
            this.toolStripStatusRight.Name = "toolStripStatusRight";
            this.toolStripStatusRight.Size = new Size(64, 17);
            this.toolStripStatusRight.Text = "ACI 318-25";

            // SlabDesign
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1100, 700);
            this.Controls.Add(this.tableLayoutMain);
            this.Controls.Add(this.statusStrip1);
            this.MinimumSize = new Size(900, 600);
            this.Name = "SlabDesign";
            this.Text = "Slab Design - ACI 318-25";
            this.tableLayoutMain.ResumeLayout(false);
            this.panelInputs.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.groupBoxColumn.ResumeLayout(false);
            this.groupBoxColumn.PerformLayout();
            this.groupBoxReinforcement.ResumeLayout(false);
            this.groupBoxReinforcement.PerformLayout();
            this.groupBoxLoading.ResumeLayout(false);
            this.groupBoxLoading.PerformLayout();
            this.groupBoxSupport.ResumeLayout(false);
            this.groupBoxSupport.PerformLayout();
            this.groupBoxMaterials.ResumeLayout(false);
            this.groupBoxMaterials.PerformLayout();
            this.groupBoxGeometry.ResumeLayout(false);
            this.groupBoxGeometry.PerformLayout();
            this.groupBoxSlabType.ResumeLayout(false);
            this.groupBoxSlabType.PerformLayout();
            this.panelVisualization.ResumeLayout(false);
            this.groupBoxCrossSection.ResumeLayout(false);
            this.groupBoxMomentDiagram.ResumeLayout(false);
            this.groupBoxResults.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
